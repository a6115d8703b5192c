namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.PrintPreView
{
    partial class SelectNum
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.lblSub = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSub
            // 
            this.lblSub.BackColor = System.Drawing.SystemColors.Control;
            this.lblSub.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSub.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSub.Location = new System.Drawing.Point(0, 0);
            this.lblSub.Name = "lblSub";
            this.lblSub.Size = new System.Drawing.Size(30, 30);
            this.lblSub.TabIndex = 1;
            this.lblSub.Text = "-";
            this.lblSub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSub.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Label_MouseDown);
            this.lblSub.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
            // 
            // lblAdd
            // 
            this.lblAdd.BackColor = System.Drawing.SystemColors.Control;
            this.lblAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblAdd.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblAdd.Location = new System.Drawing.Point(90, 0);
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Size = new System.Drawing.Size(30, 30);
            this.lblAdd.TabIndex = 3;
            this.lblAdd.Text = " +";
            this.lblAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAdd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Label_MouseDown);
            this.lblAdd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.Color.White;
            this.lblText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblText.Location = new System.Drawing.Point(30, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(60, 30);
            this.lblText.TabIndex = 4;
            this.lblText.Text = " 0";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SelectNum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblAdd);
            this.Controls.Add(this.lblSub);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(30, 0);
            this.Name = "SelectNum";
            this.Size = new System.Drawing.Size(120, 30);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblSub;
        private System.Windows.Forms.Label lblAdd;
        private System.Windows.Forms.Label lblText;
    }
}
