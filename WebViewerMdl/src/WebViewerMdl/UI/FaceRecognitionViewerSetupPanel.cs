/*
 * Setup control that lists recognition servers in a sorted drop-down, displayed by name through
 * RecognitionServerItem.ToString. The selection is exposed as the whole item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DRAREREX.LocalizationForm;

namespace WebViewerMdl.UI
{
	internal partial class FaceRecognitionViewerSetupPanel : UserControl
	{
		public FaceRecognitionViewerSetupPanel()
		{
			InitializeComponent();
			// Runs after InitializeComponent so the controls already exist when they are
			// localized.
			UILocalizer.Get().Localize(this);
		}

		public RecognitionServerItem[] AvailableServers
		{
			set
			{
				comboRecognitionServers.Items.Clear();
				if (value != null)
				{
					comboRecognitionServers.Items.AddRange(value);
				}
			}
		}

		public String SelectedServerId
		{
			set
			{
				// An id matching no item clears the selection. When ids repeat, the first item in
				// sorted order wins.
				comboRecognitionServers.SelectedItem = comboRecognitionServers.Items.Cast<RecognitionServerItem>()
					.Where(item => item.Id == value).FirstOrDefault();
			}
		}

		public RecognitionServerItem SelectedServer
		{
			get { return comboRecognitionServers.SelectedItem as RecognitionServerItem; }
		}
	}


	internal class RecognitionServerItem
	{
		public override string ToString()
		{
			return Name;
		}

		public String Id;
		public String Name;
	}
}
