namespace FaceRecognitionProxy {
    partial class FaceRecognitionProxyMainForm {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaceRecognitionProxyMainForm));
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Face recognition server proxy";
            // 
            // FaceRecognitionProxyMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(910, 462);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FaceRecognitionProxyMainForm";
            this.Text = "Face recognition server proxy";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FaceRecognitionProxyMainForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
