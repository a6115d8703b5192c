using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.RoundNavigate
{
    partial class RoundItem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Microsoft.WinControls.Base.SysLabel Label;
        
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
            this.Label = new Microsoft.WinControls.Base.SysLabel();
            this.SuspendLayout();
            // 
            // Label
            // 
            this.Label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Label.Location = new System.Drawing.Point(0, 0);
            this.Label.Margin = new System.Windows.Forms.Padding(0);
            this.Label.Name = "Label";
            this.Label.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.Label.Size = new System.Drawing.Size(244, 38);
            this.Label.TabIndex = 0;
            this.Label.Text = "<noset>";
            this.Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label.CustomMouseDown = new MouseEventHandler(label_mousedown);
            this.Label.CustomMouseUp = new MouseEventHandler(label_mouseup);
            this.Label.CustomMouseLeave = new EventHandler(label_mouseLeave);
            this.Label.CustomMouseEnter = new EventHandler(label_mouseEnter);
            // 
            // ScrollItemRound
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Label);
            this.Name = "ScrollItemRound";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
