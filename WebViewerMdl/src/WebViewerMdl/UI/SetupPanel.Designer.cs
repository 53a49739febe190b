namespace WebViewerMdl.UI
{
    partial class SetupPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DRAREREX.Misc.UICtrl.WindowSettingsControl windowSettingsControl1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupPanel));
            this.windowSettingsControl1 = new DRAREREX.Misc.UICtrl.WindowSettingsControl();
            this.SuspendLayout();
            // 
            // windowSettingsControl1
            // 
            this.windowSettingsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.windowSettingsControl1.EnableShow = false;
            resources.ApplyResources(this.windowSettingsControl1, "windowSettingsControl1");
            this.windowSettingsControl1.MaximumSize = new System.Drawing.Size(0, 97);
            this.windowSettingsControl1.MinimumSize = new System.Drawing.Size(250, 97);
            this.windowSettingsControl1.Name = "windowSettingsControl1";
            // 
            // SetupPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.windowSettingsControl1);
            this.Name = "SetupPanel";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
