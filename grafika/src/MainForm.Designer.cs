namespace grafika
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelP2score;
        private System.Windows.Forms.Label labelP1score;
        private System.Windows.Forms.Timer timer1;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
				graphics.Dispose();
				myPen1.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelP1score = new System.Windows.Forms.Label();
            this.labelP2score = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 25;
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // labelP1score
            // 
            this.labelP1score.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelP1score.ForeColor = System.Drawing.Color.Red;
            this.labelP1score.Location = new System.Drawing.Point(171, 9);
            this.labelP1score.Name = "labelP1score";
            this.labelP1score.Size = new System.Drawing.Size(35, 42);
            this.labelP1score.TabIndex = 0;
            this.labelP1score.Text = "0";
            // 
            // labelP2score
            // 
            this.labelP2score.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelP2score.ForeColor = System.Drawing.Color.Blue;
            this.labelP2score.Location = new System.Drawing.Point(328, 9);
            this.labelP2score.Name = "labelP2score";
            this.labelP2score.Size = new System.Drawing.Size(35, 42);
            this.labelP2score.TabIndex = 1;
            this.labelP2score.Text = "0";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(519, 268);
            this.Controls.Add(this.labelP2score);
            this.Controls.Add(this.labelP1score);
            this.Name = "MainForm";
            this.Text = "grafika";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainFormKeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainFormKeyUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MainFormPreviewKeyDown);
            this.ResumeLayout(false);

		}
	}
}
