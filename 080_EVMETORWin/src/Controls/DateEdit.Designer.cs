namespace EVMETOR.Win.Controls
{
    partial class DateEdit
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

        private void InitializeComponent()
        {
            this.lblCaption = new System.Windows.Forms.Label();
            this.dtpEdit = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(3, 6);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(59, 12);
            this.lblCaption.TabIndex = 2;
            this.lblCaption.Text = "Caption：";
            // 
            // dtpEdit
            // 
            this.dtpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEdit.Location = new System.Drawing.Point(65, 2);
            this.dtpEdit.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dtpEdit.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpEdit.Name = "dtpEdit";
            this.dtpEdit.Size = new System.Drawing.Size(126, 21);
            this.dtpEdit.TabIndex = 1;
            // 
            // DateEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.dtpEdit);
            this.Name = "DateEdit";
            this.Size = new System.Drawing.Size(195, 27);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCaption;
        public System.Windows.Forms.DateTimePicker dtpEdit;
    }
}
