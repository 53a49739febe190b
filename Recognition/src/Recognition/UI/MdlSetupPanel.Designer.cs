namespace Recognition.UI
{
    partial class MdlSetupPanel
    {
        private const int PERCENTS = 100;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdlSetupPanel));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chooseElements = new Recognition.UI.ChooseElements();
            this.btnSetupServer = new System.Windows.Forms.Button();
            this.numericSimilarity = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkWriteOnCompletion = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSimilarity)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chooseElements);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chooseElements
            // 
            resources.ApplyResources(this.chooseElements, "chooseElements");
            this.chooseElements.AvailableItem = ((System.Collections.Generic.List<object>)(resources.GetObject("chooseElements.AvailableItem")));
            this.chooseElements.Name = "chooseElements";
            this.chooseElements.SelectedItems = ((System.Collections.Generic.List<object>)(resources.GetObject("chooseElements.SelectedItems")));
            // 
            // btnSetupServer
            // 
            resources.ApplyResources(this.btnSetupServer, "btnSetupServer");
            this.btnSetupServer.Name = "btnSetupServer";
            this.btnSetupServer.UseVisualStyleBackColor = true;
            this.btnSetupServer.Click += new System.EventHandler(this.btnSetupServer_Click);
            // 
            // numericSimilarity
            // 
            resources.ApplyResources(this.numericSimilarity, "numericSimilarity");
            this.numericSimilarity.Name = "numericSimilarity";
            this.toolTip1.SetToolTip(this.numericSimilarity, resources.GetString("numericSimilarity.ToolTip"));
            this.numericSimilarity.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 100;
            // 
            // chkWriteOnCompletion
            // 
            resources.ApplyResources(this.chkWriteOnCompletion, "chkWriteOnCompletion");
            this.chkWriteOnCompletion.Name = "chkWriteOnCompletion";
            this.chkWriteOnCompletion.UseVisualStyleBackColor = true;
            // 
            // MdlSetupPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.chkWriteOnCompletion);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericSimilarity);
            this.Controls.Add(this.btnSetupServer);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "MdlSetupPanel";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericSimilarity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ChooseElements chooseElements;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSetupServer;
        private System.Windows.Forms.NumericUpDown numericSimilarity;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkWriteOnCompletion;
    }
}
