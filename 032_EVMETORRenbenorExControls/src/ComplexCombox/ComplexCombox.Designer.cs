using EVMETOR.Win.Controls.ComplexCombox;

namespace EVMETOR.Renbenor.ExControls.ComplexCombox
{
    partial class ComplexCombox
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.txtEdit = new System.Windows.Forms.TextBox();
            this.btnShow = new ScrollArrowButton();
            this.lblCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtEdit
            // 
            this.txtEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtEdit.Location = new System.Drawing.Point(68, 0);
            this.txtEdit.Name = "txtEdit";
            this.txtEdit.Size = new System.Drawing.Size(111, 21);
            this.txtEdit.TabIndex = 106;
            // 
            // btnShow
            // 
            this.btnShow.ButtonType = System.Windows.Forms.ScrollButton.Down;
            this.btnShow.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnShow.Location = new System.Drawing.Point(179, 0);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(21, 21);
            this.btnShow.TabIndex = 105;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(2, 6);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(59, 12);
            this.lblCaption.TabIndex = 104;
            this.lblCaption.Text = "Caption：";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComplexCombox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.txtEdit);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.lblCaption);
            this.Name = "ComplexCombox";
            this.Size = new System.Drawing.Size(200, 21);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtEdit;
        private ScrollArrowButton btnShow;
        private System.Windows.Forms.Label lblCaption;
    }
}
