namespace WebViewerMdl.UI
{
    partial class FaceRecognitionViewerSetupPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboRecognitionServers;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaceRecognitionViewerSetupPanel));
            this.label1 = new System.Windows.Forms.Label();
            this.comboRecognitionServers = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboRecognitionServers
            // 
            this.comboRecognitionServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRecognitionServers.FormattingEnabled = true;
            resources.ApplyResources(this.comboRecognitionServers, "comboRecognitionServers");
            this.comboRecognitionServers.Name = "comboRecognitionServers";
            this.comboRecognitionServers.Sorted = true;
            // 
            // FaceRecognitionViewerSetupPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboRecognitionServers);
            this.Name = "FaceRecognitionViewerSetupPanel";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
