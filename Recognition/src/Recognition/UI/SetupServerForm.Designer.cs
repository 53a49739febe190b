namespace Recognition.UI
{
    partial class SetupServerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupServerForm));
            this.label1 = new System.Windows.Forms.Label();
            this.comboPlugins = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.dbSettingsControl1 = new Recognition.UI.DBSettingsControl();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboPlugins
            // 
            resources.ApplyResources(this.comboPlugins, "comboPlugins");
            this.comboPlugins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPlugins.FormattingEnabled = true;
            this.comboPlugins.Name = "comboPlugins";
            this.comboPlugins.SelectedIndexChanged += new System.EventHandler(this.comboPlugins_SelectedIndexChanged);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // dbSettingsControl1
            // 
            resources.ApplyResources(this.dbSettingsControl1, "dbSettingsControl1");
            this.dbSettingsControl1.CleanTime = new System.DateTime(2010, 12, 14, 0, 0, 0, 0);
            this.dbSettingsControl1.DaysToKeep = 0;
            this.dbSettingsControl1.Name = "dbSettingsControl1";
            // 
            // SetupServerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dbSettingsControl1);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.comboPlugins);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupServerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetupServerForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboPlugins;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private DBSettingsControl dbSettingsControl1;
    }
}
