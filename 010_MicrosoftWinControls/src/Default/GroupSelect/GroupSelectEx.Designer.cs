namespace Microsoft.WinControls.Default.GroupSelect
{
    partial class GroupSelectEx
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
            this.SuspendLayout();
            // 
            // GroupSelectEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GroupSelectEx";
            this.Size = new System.Drawing.Size(567, 105);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
