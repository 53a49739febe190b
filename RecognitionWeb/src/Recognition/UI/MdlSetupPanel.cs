/*
 * Hosts a ChooseElements picker inside a group box and adapts it to detector objects. Configure
 * fills the chosen list, then the available list, each replacing earlier contents.
 * SelectedDetectors casts the chosen items back to FaceCaptureBaseObject. The rest is designer
 * layout: resources apply localized text and sizes, and the panel and group box share one RGB back
 * colour.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using DRAREREX.LocalizationForm;
using Recognition.Setting;

namespace Recognition.UI
{
	public partial class MdlSetupPanel : UserControl
	{
		public MdlSetupPanel ()
		{
			InitializeComponent ();

			UILocalizer.Get ().Localize (this);
		}

		public void Configure (List <FaceCaptureBaseObject> availableFaceCap, List <FaceCaptureBaseObject> chooseItem)
		{
			// Cast then ToList builds new lists, so later moves in the picker leave the caller's
			// lists unchanged. A null argument throws here.
			chooseElements.SelectedItems = chooseItem.Cast <object> ().ToList ();
			chooseElements.AvailableItem = availableFaceCap.Cast <object> ().ToList ();
		}

		public List <FaceCaptureBaseObject> SelectedDetectors
		{
			get
			{
				// Cast throws InvalidCastException for any item that is not a
				// FaceCaptureBaseObject.
				return chooseElements.SelectedItems.Cast <FaceCaptureBaseObject> ().ToList ();
			}
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdlSetupPanel));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chooseElements = new Recognition.UI.ChooseElements();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
			this.groupBox1.Controls.Add(this.chooseElements);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// chooseElements
			// 
			resources.ApplyResources(this.chooseElements, "chooseElements");
			// Both lists start from the resource file, and Configure later overwrites them. A null
			// resource value just leaves the list empty.
			this.chooseElements.AvailableItem = ((System.Collections.Generic.List<object>)(resources.GetObject("chooseElements.AvailableItem")));
			this.chooseElements.Name = "chooseElements";
			this.chooseElements.SelectedItems = ((System.Collections.Generic.List<object>)(resources.GetObject("chooseElements.SelectedItems")));
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			// The tooltip appears 100 ms after hover and reshows after 100 ms when moving between
			// controls; AutoPopDelay above hides it after 5000 ms.
			this.toolTip1.InitialDelay = 100;
			this.toolTip1.ReshowDelay = 100;
			// 
			// MdlSetupPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
			this.Controls.Add(this.groupBox1);
			this.DoubleBuffered = true;
			this.Name = "MdlSetupPanel";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.GroupBox groupBox1;
		private ChooseElements chooseElements;
		private System.Windows.Forms.ToolTip toolTip1;
		#endregion
	}
}
