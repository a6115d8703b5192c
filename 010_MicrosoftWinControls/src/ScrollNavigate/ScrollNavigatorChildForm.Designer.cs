namespace Microsoft.WinControls.Default.ScrollNavigate
{
    partial class ScrollNavigatorChildForm
    {
        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the unmanaged resources used by the form and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.icc = new System.Windows.Forms.FlowLayoutPanel();
            this.occ = new System.Windows.Forms.Panel();
            this.maskPanel = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            this.occ.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.maskPanel);
            this.contentPanel.Controls.Add(this.occ);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(5);
            this.contentPanel.Size = new System.Drawing.Size(700, 138);
            // 
            // icc
            // 
            this.icc.AutoSize = true;
            this.icc.BackColor = System.Drawing.Color.White;
            this.icc.Dock = System.Windows.Forms.DockStyle.Top;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Margin = new System.Windows.Forms.Padding(0);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(690, 0);
            this.icc.TabIndex = 1;
            // 
            // occ
            // 
            this.occ.BackColor = System.Drawing.Color.White;
            this.occ.Controls.Add(this.icc);
            this.occ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occ.Location = new System.Drawing.Point(5, 5);
            this.occ.Name = "occ";
            this.occ.Size = new System.Drawing.Size(690, 128);
            this.occ.TabIndex = 9;
            // 
            // maskPanel
            // 
            this.maskPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maskPanel.Location = new System.Drawing.Point(-8, -24);
            this.maskPanel.Name = "maskPanel";
            this.maskPanel.Size = new System.Drawing.Size(723, 179);
            this.maskPanel.TabIndex = 10;
            // 
            // ScrollNavigatorChildForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 138);
            this.Name = "ScrollNavigatorChildForm";
            this.Text = "ScrollNavigatorChildForm";
            this.contentPanel.ResumeLayout(false);
            this.occ.ResumeLayout(false);
            this.occ.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FlowLayoutPanel icc;
        private System.Windows.Forms.Panel occ;
        private System.Windows.Forms.Panel maskPanel;
    }
}
