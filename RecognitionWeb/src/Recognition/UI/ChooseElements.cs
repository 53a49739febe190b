/*
 * A two-list picker: four buttons move items between the available and chosen list boxes, either
 * all at once or only the highlighted ones. The SelectedItems and AvailableItem setters replace a
 * box's contents. Their getters return a fresh copy, so editing the returned list does not change
 * the boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DRAREREX.LocalizationForm;

namespace Recognition.UI
{
	public partial class ChooseElements : UserControl

	{
		public ChooseElements ()
		{
			InitializeComponent ();

			UILocalizer.Get ().Localize (this);
		}
		private void moveAll (ListBox dest, ListBox source)
		{
			// Items are added to dest before source is cleared; clearing first would leave nothing
			// to copy.
			dest.Items.AddRange (source.Items);
			source.Items.Clear ();
		}
		private void moveChoose (ListBox dest, ListBox source)

		{
			// Selected items are copied first because removing them from the source would change
			// SelectedItems while it is being read.
			var selectedItems = createList <Object> (source.SelectedItems);
			dest.Items.AddRange (selectedItems.ToArray ());
			selectedItems.ForEach (item => source.Items.Remove (item));
		}
		private void btnChooseAll_Click (object sender, EventArgs e)

		{
			moveAll (listChooseItems, listAvailableItems);
		}
		private void btnChooseSelected_Click (object sender, EventArgs e)

		{
			moveChoose (listChooseItems, listAvailableItems);
		}
		public List <Object> SelectedItems
		{
			get
			{
				return createList <Object> (listChooseItems.Items);
			}
			set
			{
				fillList (listChooseItems, value);
			}
		}
		private List <T> createList <T> (IEnumerable items)
		{
			var selectedItems = new List <T> ();
			if (items != null)
				foreach (T item in items)
					selectedItems.Add (item);
			return selectedItems;
		}
		public List <Object> AvailableItem
		{
			get
			{
				return createList <Object> (listAvailableItems.Items);
			}
			set
			{
				fillList (listAvailableItems, value);
			}
		}
		private void fillList (ListBox listBox, List<Object> value)
		{
			listBox.Items.Clear ();
			// A null list just leaves the box empty.
			if (value != null)
				value.ForEach (o => listBox.Items.Add (o));
		}

		private void btnAvailableAll_Click (object sender, EventArgs e)

		{
			moveAll (listAvailableItems, listChooseItems);
		}

		private void btnAvailableSelected_Click (object sender, EventArgs e)

		{
			moveChoose (listAvailableItems, listChooseItems);
		}
	}
}
