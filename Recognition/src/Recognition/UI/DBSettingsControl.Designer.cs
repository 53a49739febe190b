namespace Recognition.UI
{
	partial class DBSettingsControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBSettingsControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dateClean = new System.Windows.Forms.DateTimePicker();
			this.numericDays = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericDays)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.dateClean);
			this.groupBox1.Controls.Add(this.numericDays);
			this.groupBox1.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// dateClean
			// 
			resources.ApplyResources(this.dateClean, "dateClean");
			this.dateClean.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateClean.Name = "dateClean";
			this.dateClean.ShowUpDown = true;
			this.dateClean.Value = new System.DateTime(2010, 12, 14, 0, 0, 0, 0);
			// 
			// numericDays
			// 
			resources.ApplyResources(this.numericDays, "numericDays");
			this.numericDays.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numericDays.Name = "numericDays";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// DBSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "DBSettingsControl";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericDays)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.NumericUpDown numericDays;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateClean;
		private System.Windows.Forms.Label label2;
	}
}
