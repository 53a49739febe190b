/*
 * Wraps a time-only picker and a day counter limited to 0 through 10000 by the designer.
 */
using System;
using System.Windows.Forms;
using DRAREREX.LocalizationForm;

namespace Recognition.UI
{
	public partial class DBSettingsControl : UserControl
	{
		public DBSettingsControl()
		{
			InitializeComponent();

			UILocalizer.Get().Localize(this);
		}

		public DateTime CleanTime
		{
			get
			{
				return dateClean.Value;
			}
			set
			{
				dateClean.Value = value;
			}
		}

		public int DaysToKeep
		{
			get
			{
				return (int)numericDays.Value;
			}
			set
			{
				// Values outside the NumericUpDown's Minimum and Maximum throw
				// ArgumentOutOfRangeException.
				numericDays.Value = value;
			}
		}
	}
}
