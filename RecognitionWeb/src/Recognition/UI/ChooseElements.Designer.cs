using DRAREREX.LocalizationForm;

namespace Recognition.UI
{
	partial class ChooseElements

	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblAvailableItems;

		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (ChooseElements));
			this.lblAvailableItems = new System.Windows.Forms.Label ();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel ();
			this.listChooseItems = new System.Windows.Forms.ListBox ();
			this.lblChooseItems = new System.Windows.Forms.Label ();
			this.listAvailableItems = new System.Windows.Forms.ListBox ();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel ();
			this.btnChooseAll = new System.Windows.Forms.Button ();
			this.btnChooseSelected = new System.Windows.Forms.Button ();
			this.btnAvailableSelected = new System.Windows.Forms.Button ();
			this.btnAvailableAll = new System.Windows.Forms.Button ();
			this.tableLayoutPanel1.SuspendLayout ();
			this.tableLayoutPanel2.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// lblAvailableItems
			// 
			resources.ApplyResources (this.lblAvailableItems, "lblAvailableItems");
			this.lblAvailableItems.Name = "lblAvailableItems";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (206)))), ((int) (((byte) (206)))), ((int) (((byte) (255)))));
			resources.ApplyResources (this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add (this.listChooseItems, 2, 1);
			this.tableLayoutPanel1.Controls.Add (this.lblChooseItems, 2, 0);
			this.tableLayoutPanel1.Controls.Add (this.lblAvailableItems, 0, 0);
			this.tableLayoutPanel1.Controls.Add (this.listAvailableItems, 0, 1);
			this.tableLayoutPanel1.Controls.Add (this.tableLayoutPanel2, 1, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// listChooseItems
			// 
			this.listChooseItems.FormattingEnabled = true;
			resources.ApplyResources (this.listChooseItems, "listChooseItems");
			this.listChooseItems.Name = "listChooseItems";
			this.listChooseItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			// 
			// lblChooseItems
			// 
			resources.ApplyResources (this.lblChooseItems, "lblChooseItems");
			this.lblChooseItems.Name = "lblChooseItems";
			// 
			// listAvailableItems
			// 
			this.listAvailableItems.FormattingEnabled = true;
			resources.ApplyResources (this.listAvailableItems, "listAvailableItems");
			this.listAvailableItems.Name = "listAvailableItems";
			this.listAvailableItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources (this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add (this.btnChooseAll, 0, 1);
			this.tableLayoutPanel2.Controls.Add (this.btnChooseSelected, 0, 2);
			this.tableLayoutPanel2.Controls.Add (this.btnAvailableSelected, 0, 3);
			this.tableLayoutPanel2.Controls.Add (this.btnAvailableAll, 0, 4);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// btnChooseAll
			// 
			resources.ApplyResources (this.btnChooseAll, "btnChooseAll");
			this.btnChooseAll.Name = "btnChooseAll";
			this.btnChooseAll.UseVisualStyleBackColor = true;
			this.btnChooseAll.Click += new System.EventHandler (this.btnChooseAll_Click);
			// 
			// btnChooseSelected
			// 
			resources.ApplyResources (this.btnChooseSelected, "btnChooseSelected");
			this.btnChooseSelected.Name = "btnChooseSelected";
			this.btnChooseSelected.UseVisualStyleBackColor = true;
			this.btnChooseSelected.Click += new System.EventHandler (this.btnChooseSelected_Click);
			// 
			// btnAvailableSelected
			// 
			resources.ApplyResources (this.btnAvailableSelected, "btnAvailableSelected");
			this.btnAvailableSelected.Name = "btnAvailableSelected";
			this.btnAvailableSelected.UseVisualStyleBackColor = true;
			this.btnAvailableSelected.Click += new System.EventHandler (this.btnAvailableSelected_Click);
			// 
			// btnAvailableAll
			// 
			resources.ApplyResources (this.btnAvailableAll, "btnAvailableAll");
			this.btnAvailableAll.Name = "btnAvailableAll";
			this.btnAvailableAll.UseVisualStyleBackColor = true;
			this.btnAvailableAll.Click += new System.EventHandler (this.btnAvailableAll_Click);
			// 
			// ChooseElements
			// 
			resources.ApplyResources (this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.tableLayoutPanel1);
			this.Name = "ChooseElements";
			this.tableLayoutPanel1.ResumeLayout (false);
			this.tableLayoutPanel1.PerformLayout ();
			this.tableLayoutPanel2.ResumeLayout (false);
			this.ResumeLayout (false);
		}
		#endregion
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblChooseItems;
		private System.Windows.Forms.ListBox listAvailableItems;
		private System.Windows.Forms.ListBox listChooseItems;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Button btnChooseAll;
		private System.Windows.Forms.Button btnChooseSelected;
		private System.Windows.Forms.Button btnAvailableSelected;
		private System.Windows.Forms.Button btnAvailableAll;
	}
}
