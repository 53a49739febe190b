/*
 * Setup control that hosts a WindowSettingsControl and exposes its WindowSettings directly,
 * localizing its text after the designer builds the controls.
 */
using System.Windows.Forms;
using DRAREREX.LocalizationForm;
using DRAREREX.Misc.UICtrl;

namespace WebViewerMdl.UI
{
	internal partial class SetupPanel : UserControl
	{
		public SetupPanel()
		{
			InitializeComponent();
			UILocalizer.Get().Localize(this);
		}

		#region Properties

		public WindowSettings WindowSettings
		{
			get { return windowSettingsControl1.WindowSettings; }
			set { windowSettingsControl1.WindowSettings = value; }
		}

		#endregion
	}
}
