using EVMETOR.Renbenor.Client.POS.Bll.Base;
namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmAccount : EVMETOR.FOOD.Base.FrmChild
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlItemList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlItem = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.listBox = new System.Windows.Forms.ListBox();
            this.pneClsInfo = new EVMETOR.Renbenor.ExControls.PanelFrameTitleEx(this.components);
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.rbClassType = new System.Windows.Forms.RadioButton();
            this.rbItem = new System.Windows.Forms.RadioButton();
            this.rbRalvibex = new System.Windows.Forms.RadioButton();
            this.chkCashBox = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.btnCance = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnAccount = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnPrint = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnQuery = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.panelFrameTitleEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameTitleEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.pnlItemList.SuspendLayout();
            this.pnlItem.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(502, 35);
            this.lbTitle.Text = "收银对账";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 509);
            this.plBottom.Size = new System.Drawing.Size(502, 0);
            // 
            // plMain
            // 
            this.plMain.AutoScroll = true;
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Controls.Add(this.pnlItemList);
            this.plMain.Size = new System.Drawing.Size(502, 474);
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(43, 6);
            this.dtpFrom.MinDate = new System.DateTime(2001, 1, 1, 0, 0, 0, 0);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(154, 21);
            this.dtpFrom.TabIndex = 0;
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpTo.Enabled = false;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(243, 6);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(153, 21);
            this.dtpTo.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "开始:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(203, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "结束:";
            // 
            // pnlItemList
            // 
            this.pnlItemList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlItemList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItemList.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlItemList.Controls.Add(this.pnlItem);
            this.pnlItemList.Controls.Add(this.pneClsInfo);
            this.pnlItemList.Location = new System.Drawing.Point(2, 109);
            this.pnlItemList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemList.Name = "pnlItemList";
            this.pnlItemList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemList.ShowBorder = true;
            this.pnlItemList.Size = new System.Drawing.Size(500, 362);
            this.pnlItemList.TabIndex = 4;
            // 
            // pnlItem
            // 
            this.pnlItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItem.Controls.Add(this.listBox);
            this.pnlItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItem.Location = new System.Drawing.Point(1, 21);
            this.pnlItem.Margin = new System.Windows.Forms.Padding(0);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.pnlItem.Size = new System.Drawing.Size(498, 340);
            this.pnlItem.TabIndex = 5;
            // 
            // listBox
            // 
            this.listBox.FormattingEnabled = true;
            this.listBox.ItemHeight = 12;
            this.listBox.Location = new System.Drawing.Point(4, 4);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(492, 352);
            this.listBox.TabIndex = 0;
            // 
            // pneClsInfo
            // 
            this.pneClsInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pneClsInfo.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pneClsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pneClsInfo.Location = new System.Drawing.Point(1, 1);
            this.pneClsInfo.Name = "pneClsInfo";
            this.pneClsInfo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pneClsInfo.Size = new System.Drawing.Size(498, 20);
            this.pneClsInfo.TabIndex = 2;
            this.pneClsInfo.Text = "对账单(断网模式下不统计后台储值卡充值金额及挂账回款金额)";
            this.pneClsInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.panelEx1);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx1);
            this.panelFrameEx1.Location = new System.Drawing.Point(1, 1);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(501, 106);
            this.panelFrameEx1.TabIndex = 5;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.rbClassType);
            this.panelEx1.Controls.Add(this.rbItem);
            this.panelEx1.Controls.Add(this.rbRalvibex);
            this.panelEx1.Controls.Add(this.chkCashBox);
            this.panelEx1.Controls.Add(this.btnCance);
            this.panelEx1.Controls.Add(this.btnAccount);
            this.panelEx1.Controls.Add(this.btnPrint);
            this.panelEx1.Controls.Add(this.btnQuery);
            this.panelEx1.Controls.Add(this.dtpFrom);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.dtpTo);
            this.panelEx1.Controls.Add(this.label2);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(1, 21);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.panelEx1.Size = new System.Drawing.Size(499, 84);
            this.panelEx1.TabIndex = 5;
            // 
            // rbClassType
            // 
            this.rbClassType.AutoSize = true;
            this.rbClassType.Location = new System.Drawing.Point(205, 63);
            this.rbClassType.Name = "rbClassType";
            this.rbClassType.Size = new System.Drawing.Size(71, 16);
            this.rbClassType.TabIndex = 11;
            this.rbClassType.TabStop = true;
            this.rbClassType.Text = "类别对账";
            this.rbClassType.UseVisualStyleBackColor = true;
            this.rbClassType.CheckedChanged += new System.EventHandler(this.rbClassType_CheckedChanged);
            // 
            // rbItem
            // 
            this.rbItem.AutoSize = true;
            this.rbItem.Location = new System.Drawing.Point(111, 63);
            this.rbItem.Name = "rbItem";
            this.rbItem.Size = new System.Drawing.Size(71, 16);
            this.rbItem.TabIndex = 10;
            this.rbItem.TabStop = true;
            this.rbItem.Text = "商品对账";
            this.rbItem.UseVisualStyleBackColor = true;
            this.rbItem.CheckedChanged += new System.EventHandler(this.rbItem_CheckedChanged);
            // 
            // rbRalvibex
            // 
            this.rbRalvibex.AutoSize = true;
            this.rbRalvibex.Location = new System.Drawing.Point(10, 63);
            this.rbRalvibex.Name = "rbRalvibex";
            this.rbRalvibex.Size = new System.Drawing.Size(71, 16);
            this.rbRalvibex.TabIndex = 9;
            this.rbRalvibex.TabStop = true;
            this.rbRalvibex.Text = "收银对账";
            this.rbRalvibex.UseVisualStyleBackColor = true;
            this.rbRalvibex.CheckedChanged += new System.EventHandler(this.rbRalvibex_CheckedChanged);
            // 
            // chkCashBox
            // 
            this.chkCashBox.AutoSize = true;
            this.chkCashBox.BackColor = System.Drawing.Color.Transparent;
            this.chkCashBox.Location = new System.Drawing.Point(10, 41);
            this.chkCashBox.Name = "chkCashBox";
            this.chkCashBox.Size = new System.Drawing.Size(168, 16);
            this.chkCashBox.TabIndex = 5;
            this.chkCashBox.Text = "打印对账单后打开钱箱(F5)";
            this.chkCashBox.UseVisualStyleBackColor = true;
            // 
            // btnCance
            // 
            this.btnCance.ForeColor = System.Drawing.Color.Transparent;
            this.btnCance.Location = new System.Drawing.Point(415, 38);
            this.btnCance.Name = "btnCance";
            this.btnCance.Size = new System.Drawing.Size(75, 23);
            this.btnCance.TabIndex = 8;
            this.btnCance.Text = "退出(ESC)";
            this.btnCance.UseVisualStyleBackColor = true;
            this.btnCance.Click += new System.EventHandler(this.btnCance_Click);
            // 
            // btnAccount
            // 
            this.btnAccount.ForeColor = System.Drawing.Color.Transparent;
            this.btnAccount.Location = new System.Drawing.Point(243, 38);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new System.Drawing.Size(74, 23);
            this.btnAccount.TabIndex = 7;
            this.btnAccount.Text = "对账(F4)";
            this.btnAccount.UseVisualStyleBackColor = true;
            this.btnAccount.Click += new System.EventHandler(this.btnAccount_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(321, 38);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "打印(F2)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(415, 6);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 4;
            this.btnQuery.Text = "查询(F3)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(499, 20);
            this.panelFrameTitleEx1.TabIndex = 2;
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 509);
            this.Name = "FrmAccount";
            this.Text = "收银对账";
            this.Shown += new System.EventHandler(this.FrmAccount_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAccount_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.pnlItemList.ResumeLayout(false);
            this.pnlItem.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private ExControls.PanelFrameEx panelFrameEx1;
        private ExControls.PanelEx panelEx1;
        private ExControls.PanelFrameTitleEx panelFrameTitleEx1;
        private ExControls.PanelFrameEx pnlItemList;
        private ExControls.PanelEx pnlItem;
        private ExControls.PanelFrameTitleEx pneClsInfo;
        private ExControls.ButtonEx btnQuery;
        private ExControls.ButtonEx btnCance;
        private ExControls.ButtonEx btnAccount;
        private ExControls.ButtonEx btnPrint;
        private ExControls.CheckBoxEx chkCashBox;
        private System.Windows.Forms.ListBox listBox;
        private System.Windows.Forms.RadioButton rbItem;
        private System.Windows.Forms.RadioButton rbRalvibex;
        private System.Windows.Forms.RadioButton rbClassType;
    }
}
