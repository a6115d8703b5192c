namespace Microsoft.WinControls.PrintBrowser
{
    partial class PrintPaper
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.assistorButton = new System.Windows.Forms.Button();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSelectAll,
            this.toolStripSeparator1,
            this.miCopy,
            this.miPaste});
            this.contextMenu.Name = "contextMenuStrip1";
            this.contextMenu.Size = new System.Drawing.Size(146, 76);
            // 
            // miSelectAll
            // 
            this.miSelectAll.Name = "miSelectAll";
            this.miSelectAll.Size = new System.Drawing.Size(145, 22);
            this.miSelectAll.Text = "全选(Ctrl+A)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(142, 6);
            // 
            // miCopy
            // 
            this.miCopy.Image = global::Microsoft.WinControls.Properties.Resources.copy1;
            this.miCopy.Name = "miCopy";
            this.miCopy.Size = new System.Drawing.Size(145, 22);
            this.miCopy.Text = "复制(Ctrl+C)";
            // 
            // miPaste
            // 
            this.miPaste.Image = global::Microsoft.WinControls.Properties.Resources.paste1;
            this.miPaste.Name = "miPaste";
            this.miPaste.Size = new System.Drawing.Size(145, 22);
            this.miPaste.Text = "粘贴(Ctrl+V)";
            // 
            // assistorButton
            // 
            this.assistorButton.FlatAppearance.BorderSize = 0;
            this.assistorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.assistorButton.Location = new System.Drawing.Point(-1, -1);
            this.assistorButton.Name = "assistorButton";
            this.assistorButton.Size = new System.Drawing.Size(1, 1);
            this.assistorButton.TabIndex = 2;
            this.assistorButton.UseVisualStyleBackColor = true;
            // 
            // PrintPaper
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.assistorButton);
            this.Name = "Paper";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 6);
            this.Size = new System.Drawing.Size(428, 236);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem miCopy;
        private System.Windows.Forms.ToolStripMenuItem miPaste;
        private System.Windows.Forms.ToolStripMenuItem miSelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.Button assistorButton;
    }
}
