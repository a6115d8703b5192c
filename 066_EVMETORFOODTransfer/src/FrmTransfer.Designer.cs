namespace EVMETOR.FOOD.Transfer
{
    partial class FrmTransfer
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnInc = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnAll = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.panelFrameEx2 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.panelFrameTitleEx1 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pbSingle = new System.Windows.Forms.ProgressBar();
            this.panelFrameTitleEx2 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.lbMain = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.panelFrameEx2.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(540, 35);
            this.lbTitle.Text = "数据传输";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panelFrameEx2);
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Size = new System.Drawing.Size(540, 341);
            // 
            // btnEsc
            // 
            this.btnEsc.Enabled = false;
            this.btnEsc.Location = new System.Drawing.Point(447, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(12, 15);
            this.btnOK.Visible = false;
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.btnInc);
            this.plBottom.Controls.Add(this.btnAll);
            this.plBottom.Location = new System.Drawing.Point(0, 376);
            this.plBottom.Size = new System.Drawing.Size(540, 50);
            this.plBottom.Controls.SetChildIndex(this.btnAll, 0);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.btnInc, 0);
            // 
            // btnInc
            // 
            this.btnInc.Enabled = false;
            this.btnInc.ForeColor = System.Drawing.Color.Transparent;
            this.btnInc.Location = new System.Drawing.Point(357, 15);
            this.btnInc.Name = "btnInc";
            this.btnInc.Size = new System.Drawing.Size(75, 23);
            this.btnInc.TabIndex = 3;
            this.btnInc.Text = "同步下载";
            this.btnInc.UseVisualStyleBackColor = true;
            this.btnInc.Click += new System.EventHandler(this.btnInc_Click);
            // 
            // btnAll
            // 
            this.btnAll.Enabled = false;
            this.btnAll.ForeColor = System.Drawing.Color.Transparent;
            this.btnAll.Location = new System.Drawing.Point(276, 15);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(75, 23);
            this.btnAll.TabIndex = 2;
            this.btnAll.Text = "全部下载";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // panelFrameEx2
            // 
            this.panelFrameEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx2.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx2.Controls.Add(this.txtInfo);
            this.panelFrameEx2.Controls.Add(this.panelFrameTitleEx1);
            this.panelFrameEx2.Location = new System.Drawing.Point(17, 126);
            this.panelFrameEx2.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.Name = "panelFrameEx2";
            this.panelFrameEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.ShowBorder = true;
            this.panelFrameEx2.Size = new System.Drawing.Size(505, 197);
            this.panelFrameEx2.TabIndex = 1;
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(503, 19);
            this.panelFrameTitleEx1.TabIndex = 1;
            this.panelFrameTitleEx1.Text = "传输信息";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtInfo
            // 
            this.txtInfo.BackColor = System.Drawing.Color.White;
            this.txtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInfo.Location = new System.Drawing.Point(1, 20);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInfo.Size = new System.Drawing.Size(503, 176);
            this.txtInfo.TabIndex = 0;
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.lbMain);
            this.panelFrameEx1.Controls.Add(this.pbSingle);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx2);
            this.panelFrameEx1.Location = new System.Drawing.Point(17, 19);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(505, 91);
            this.panelFrameEx1.TabIndex = 0;
            // 
            // pbSingle
            // 
            this.pbSingle.Location = new System.Drawing.Point(24, 50);
            this.pbSingle.Name = "pbSingle";
            this.pbSingle.Size = new System.Drawing.Size(457, 25);
            this.pbSingle.TabIndex = 3;
            // 
            // panelFrameTitleEx2
            // 
            this.panelFrameTitleEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx2.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx2.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx2.Name = "panelFrameTitleEx2";
            this.panelFrameTitleEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx2.Size = new System.Drawing.Size(503, 19);
            this.panelFrameTitleEx2.TabIndex = 2;
            this.panelFrameTitleEx2.Text = "传输过程";
            this.panelFrameTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMain
            // 
            this.lbMain.AutoSize = true;
            this.lbMain.BackColor = System.Drawing.Color.Transparent;
            this.lbMain.Location = new System.Drawing.Point(22, 25);
            this.lbMain.Name = "lbMain";
            this.lbMain.Size = new System.Drawing.Size(65, 12);
            this.lbMain.TabIndex = 5;
            this.lbMain.Text = "正在下载表";
            this.lbMain.UserProperty = "";
            // 
            // FrmTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 426);
            this.Name = "FrmTransfer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmTransfer";
            this.Load += new System.EventHandler(this.FrmTransfer_Load);
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.panelFrameEx2.ResumeLayout(false);
            this.panelFrameEx2.PerformLayout();
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnInc;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAll;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx2;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelFrameTitleEx1;
        private System.Windows.Forms.TextBox txtInfo;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx1;
        private System.Windows.Forms.ProgressBar pbSingle;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelFrameTitleEx2;
        private EVMETOR.Win.Controls.LabelEx lbMain;
    }
}
