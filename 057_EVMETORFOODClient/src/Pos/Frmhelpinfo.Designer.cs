namespace EVMETOR.FOOD.Client.Pos
{
    partial class FrmHelpInfo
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.plFuncBack = new System.Windows.Forms.Panel();
            this.plFunc = new System.Windows.Forms.Panel();
            this.lblHelpFunc = new System.Windows.Forms.Label();
            this.plTopBack = new System.Windows.Forms.Panel();
            this.plTop = new System.Windows.Forms.Panel();
            this.lblHelpInfo = new System.Windows.Forms.Label();
            this.lblVersionID = new System.Windows.Forms.Label();
            this.picLog = new System.Windows.Forms.PictureBox();
            this.btnExit = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.plBack = new System.Windows.Forms.Panel();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.plFuncBack.SuspendLayout();
            this.plFunc.SuspendLayout();
            this.plTopBack.SuspendLayout();
            this.plTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).BeginInit();
            this.plBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // plFuncBack
            // 
            this.plFuncBack.BackColor = System.Drawing.Color.White;
            this.plFuncBack.Controls.Add(this.plFunc);
            this.plFuncBack.Location = new System.Drawing.Point(22, 166);
            this.plFuncBack.Name = "plFuncBack";
            this.plFuncBack.Padding = new System.Windows.Forms.Padding(3);
            this.plFuncBack.Size = new System.Drawing.Size(415, 214);
            this.plFuncBack.TabIndex = 23;
            // 
            // plFunc
            // 
            this.plFunc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(139)))));
            this.plFunc.Controls.Add(this.lblHelpFunc);
            this.plFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plFunc.Location = new System.Drawing.Point(3, 3);
            this.plFunc.Name = "plFunc";
            this.plFunc.Size = new System.Drawing.Size(409, 208);
            this.plFunc.TabIndex = 15;
            // 
            // lblHelpFunc
            // 
            this.lblHelpFunc.BackColor = System.Drawing.Color.Transparent;
            this.lblHelpFunc.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHelpFunc.Location = new System.Drawing.Point(18, 33);
            this.lblHelpFunc.Name = "lblHelpFunc";
            this.lblHelpFunc.Size = new System.Drawing.Size(388, 165);
            this.lblHelpFunc.TabIndex = 5;
            this.lblHelpFunc.Text = "快捷键显示";
            // 
            // plTopBack
            // 
            this.plTopBack.BackColor = System.Drawing.Color.White;
            this.plTopBack.Controls.Add(this.plTop);
            this.plTopBack.Location = new System.Drawing.Point(22, 83);
            this.plTopBack.Name = "plTopBack";
            this.plTopBack.Padding = new System.Windows.Forms.Padding(3);
            this.plTopBack.Size = new System.Drawing.Size(415, 80);
            this.plTopBack.TabIndex = 22;
            // 
            // plTop
            // 
            this.plTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(139)))));
            this.plTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.plTop.Controls.Add(this.lblHelpInfo);
            this.plTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plTop.Location = new System.Drawing.Point(3, 3);
            this.plTop.Name = "plTop";
            this.plTop.Size = new System.Drawing.Size(409, 74);
            this.plTop.TabIndex = 14;
            // 
            // lblHelpInfo
            // 
            this.lblHelpInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblHelpInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHelpInfo.Location = new System.Drawing.Point(15, 8);
            this.lblHelpInfo.MinimumSize = new System.Drawing.Size(300, 0);
            this.lblHelpInfo.Name = "lblHelpInfo";
            this.lblHelpInfo.Size = new System.Drawing.Size(390, 59);
            this.lblHelpInfo.TabIndex = 4;
            this.lblHelpInfo.Text = "F1帮助信息";
            // 
            // lblVersionID
            // 
            this.lblVersionID.AutoSize = true;
            this.lblVersionID.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionID.ForeColor = System.Drawing.Color.Blue;
            this.lblVersionID.Location = new System.Drawing.Point(324, 58);
            this.lblVersionID.Name = "lblVersionID";
            this.lblVersionID.Size = new System.Drawing.Size(113, 12);
            this.lblVersionID.TabIndex = 21;
            this.lblVersionID.Text = "版本ID:V4 20120705";
            // 
            // picLog
            // 
            this.picLog.BackColor = System.Drawing.Color.Transparent;
            this.picLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picLog.Location = new System.Drawing.Point(25, 386);
            this.picLog.Name = "picLog";
            this.picLog.Size = new System.Drawing.Size(233, 42);
            this.picLog.TabIndex = 20;
            this.picLog.TabStop = false;
            this.picLog.Visible = false;
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.ForeColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(362, 386);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 24;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // plBack
            // 
            this.plBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(139)))));
            this.plBack.Controls.Add(this.labelEx1);
            this.plBack.Controls.Add(this.picLog);
            this.plBack.Controls.Add(this.btnExit);
            this.plBack.Controls.Add(this.lblVersionID);
            this.plBack.Controls.Add(this.plFuncBack);
            this.plBack.Controls.Add(this.plTopBack);
            this.plBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plBack.Location = new System.Drawing.Point(3, 3);
            this.plBack.Name = "plBack";
            this.plBack.Size = new System.Drawing.Size(461, 423);
            this.plBack.TabIndex = 25;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.labelEx1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(23, 10);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(413, 44);
            this.labelEx1.TabIndex = 44;
            this.labelEx1.Text = "星辰秤心管家门店管理系统 3";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.UserProperty = "";
            // 
            // FrmHelpInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(467, 429);
            this.Controls.Add(this.plBack);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmHelpInfo";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "FrmHelpInfo";
            this.Load += new System.EventHandler(this.FrmHelpInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmHelpInfo_KeyDown);
            this.plFuncBack.ResumeLayout(false);
            this.plFunc.ResumeLayout(false);
            this.plTopBack.ResumeLayout(false);
            this.plTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).EndInit();
            this.plBack.ResumeLayout(false);
            this.plBack.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plFuncBack;
        private System.Windows.Forms.Panel plFunc;
        private System.Windows.Forms.Label lblHelpFunc;
        private System.Windows.Forms.Panel plTopBack;
        private System.Windows.Forms.Panel plTop;
        private System.Windows.Forms.Label lblHelpInfo;
        private System.Windows.Forms.Label lblVersionID;
        private System.Windows.Forms.PictureBox picLog;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnExit;
        private System.Windows.Forms.Panel plBack;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
    }
}
