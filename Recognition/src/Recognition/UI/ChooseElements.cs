/*
 * Two multi-select list boxes hold available and chosen items, and four buttons move all items or
 * only the selected ones between them. Items keep their object identity as they move, so callers
 * get back the same objects they put in. The SelectedItems and AvailableItem getters return copied
 * lists. Their setters replace a list box's contents, and a null value leaves the box empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DRAREREX.LocalizationForm;
using System.Collections;

namespace Recognition.UI
{
	public partial class ChooseElements : UserControl
	{
		public ChooseElements()
		{
			InitializeComponent();
			UILocalizer.Get().Localize(this);
		}

		/// <summary>
		/// All items are copied to dest, then source is cleared.
		/// </summary>
		void moveAll(ListBox dest, ListBox source)
		{
			dest.Items.AddRange(source.Items);
			source.Items.Clear();
		}

		void moveChoose(ListBox dest, ListBox source)
		{
			// The selection is copied before removal, because removing items from source changes
			// its SelectedItems collection.
			var list = createList<object>(source.SelectedItems);
			dest.Items.AddRange(list.ToArray());
			list.ForEach(item => source.Items.Remove(item));
		}

		private void btnChooseAll_Click(object sender, EventArgs e)
		{
			moveAll(listChooseItems, listAvailableItems);
		}

		private void btnChooseSelected_Click(object sender, EventArgs e)
		{
			moveChoose(listChooseItems, listAvailableItems);
		}

		public List<object> SelectedItems
		{
			get
			{
				return createList<object>(listChooseItems.Items);
			}
			set
			{
				fillList(listChooseItems, value);
			}
		}

		List<T> createList<T>(IEnumerable items)
		{
			var result = new List<T>();
			// Each item is cast to T, which throws if an item is not a T. A null collection gives
			// an empty list.
			if (items != null) foreach (T item in items) result.Add(item);
			return result;
		}

		public List<object> AvailableItem
		{
			get
			{
				return createList<object>(listAvailableItems.Items);
			}
			set
			{
				fillList(listAvailableItems, value);
			}
		}

		private void fillList(ListBox listBox, List<object> value)
		{
			listBox.Items.Clear();
			if (value != null) value.ForEach(o => listBox.Items.Add(o));
		}

		private void btnAvailableAll_Click(object sender, EventArgs e)
		{
			moveAll(listAvailableItems, listChooseItems);
		}

		private void btnAvailableSelected_Click(object sender, EventArgs e)
		{
			moveChoose(listAvailableItems, listChooseItems);
		}
	}
}
