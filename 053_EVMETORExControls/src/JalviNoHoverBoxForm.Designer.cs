namespace EVMETOR.ExControls
{
    partial class JalviNoHoverBoxForm<TModel, TResult>
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private EvmetorButton btnCancel;
        private EvmetorButton btnOperation;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new EvmetorButton(this.components);
            this.btnOperation = new EvmetorButton(this.components);
            this.panelMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMiddle
            // 
            this.panelMiddle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMiddle.Controls.Add(this.btnOperation);
            this.panelMiddle.Location = new System.Drawing.Point(19, 24);
            this.panelMiddle.Size = new System.Drawing.Size(501, 75);
            this.panelMiddle.Controls.SetChildIndex(this.loading, 0);
            this.panelMiddle.Controls.SetChildIndex(this.lblMessageTitle, 0);
            this.panelMiddle.Controls.SetChildIndex(this.btnOperation, 0);
            // 
            // loading
            // 
            this.loading.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.loading.Location = new System.Drawing.Point(431, 23);
            this.loading.Size = new System.Drawing.Size(31, 27);
            // 
            // lblMessageTitle
            // 
            this.lblMessageTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMessageTitle.Dock = System.Windows.Forms.DockStyle.None;
            this.lblMessageTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMessageTitle.Location = new System.Drawing.Point(0, 18);
            this.lblMessageTitle.Size = new System.Drawing.Size(236, 38);
            this.lblMessageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnCancel.BorderColor = System.Drawing.Color.Empty;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(225)))));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.ImagePart = true;
            this.btnCancel.ImageWidth = 0;
            this.btnCancel.Inflate = 0;
            this.btnCancel.Location = new System.Drawing.Point(306, 42);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressBorderColor = System.Drawing.Color.Empty;
            this.btnCancel.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(118)))), ((int)(((byte)(179)))));
            this.btnCancel.Radius = 5;
            this.btnCancel.Size = new System.Drawing.Size(100, 38);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消查询";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOperation
            // 
            this.btnOperation.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOperation.BackColor = System.Drawing.Color.Transparent;
            this.btnOperation.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnOperation.BorderColor = System.Drawing.Color.Empty;
            this.btnOperation.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOperation.ForeColor = System.Drawing.Color.White;
            this.btnOperation.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(225)))));
            this.btnOperation.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOperation.ImagePart = true;
            this.btnOperation.ImageWidth = 0;
            this.btnOperation.Inflate = 0;
            this.btnOperation.Location = new System.Drawing.Point(394, 18);
            this.btnOperation.Name = "btnOperation";
            this.btnOperation.PressBorderColor = System.Drawing.Color.Empty;
            this.btnOperation.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(118)))), ((int)(((byte)(179)))));
            this.btnOperation.Radius = 5;
            this.btnOperation.Size = new System.Drawing.Size(100, 38);
            this.btnOperation.TabIndex = 11;
            this.btnOperation.TabStop = false;
            this.btnOperation.Text = "操作";
            this.btnOperation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOperation.Click += new System.EventHandler(this.BtnOperation_Click);
            // 
            // JalviNoHoverBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(532, 122);
            this.Controls.Add(this.btnCancel);
            this.Name = "JalviNoHoverBoxForm";
            this.Load += new System.EventHandler(this.JalviNoHoverBoxForm_Load);
            this.Controls.SetChildIndex(this.panelMiddle, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.panelMiddle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
