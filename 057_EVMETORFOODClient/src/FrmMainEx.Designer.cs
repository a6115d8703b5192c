namespace EVMETOR.FOOD.Client
{
    partial class FrmMainEx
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainEx));
            this.timerIdle = new System.Windows.Forms.Timer(this.components);
            this.tblMain = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.tblTop = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.ucWinStatus = new EVMETOR.Renbenor.Client.UControls.UCWinStatus2();
            this.plTopLeft = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.lbDemo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucMode = new EVMETOR.FOOD.Client.UControls.UCModelList();
            this.tblBottom = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.lbCompay = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbTime = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.plBottomOper = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.lbOperator = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.plCenter = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.tpMain = new EVMETOR.Renbenor.ExControls.TabControlEx();
            this.tpFlow = new System.Windows.Forms.TabPage();
            this.tbMainTab = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.ucAlert = new EVMETOR.Renbenor.Client.UControls.UCOtherFunc();
            this.plFlow = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.ucFunc = new EVMETOR.Renbenor.Client.UControls.UCOtherFunc();
            this.ucMenu = new EVMETOR.Renbenor.Client.UControls.UCMenuList();
            this.tblMain.SuspendLayout();
            this.tblTop.SuspendLayout();
            this.plTopLeft.SuspendLayout();
            this.tblBottom.SuspendLayout();
            this.plBottomOper.SuspendLayout();
            this.plCenter.SuspendLayout();
            this.tpMain.SuspendLayout();
            this.tpFlow.SuspendLayout();
            this.tbMainTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerIdle
            // 
            this.timerIdle.Tick += new System.EventHandler(this.timerIdle_Tick);
            // 
            // tblMain
            // 
            this.tblMain.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.tblTop, 0, 0);
            this.tblMain.Controls.Add(this.tblBottom, 0, 2);
            this.tblMain.Controls.Add(this.plCenter, 0, 1);
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 3;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tblMain.Size = new System.Drawing.Size(904, 647);
            this.tblMain.TabIndex = 0;
            // 
            // tblTop
            // 
            this.tblTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tblTop.ColumnCount = 3;
            this.tblTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.tblTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tblTop.Controls.Add(this.ucWinStatus, 2, 0);
            this.tblTop.Controls.Add(this.plTopLeft, 0, 0);
            this.tblTop.Controls.Add(this.ucMode, 1, 0);
            this.tblTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblTop.Location = new System.Drawing.Point(0, 0);
            this.tblTop.Margin = new System.Windows.Forms.Padding(0);
            this.tblTop.Name = "tblTop";
            this.tblTop.RowCount = 1;
            this.tblTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblTop.Size = new System.Drawing.Size(904, 82);
            this.tblTop.TabIndex = 0;
            // 
            // ucWinStatus
            // 
            this.ucWinStatus.BackColor = System.Drawing.Color.Transparent;
            this.ucWinStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucWinStatus.Location = new System.Drawing.Point(840, 0);
            this.ucWinStatus.Margin = new System.Windows.Forms.Padding(0);
            this.ucWinStatus.Name = "ucWinStatus";
            this.ucWinStatus.Size = new System.Drawing.Size(64, 25);
            this.ucWinStatus.TabIndex = 17;
            this.ucWinStatus.StautsClick += new System.EventHandler(this.ucWinStatus_StautsClick);
            // 
            // plTopLeft
            // 
            this.plTopLeft.BackColor = System.Drawing.Color.Transparent;
            this.plTopLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("plTopLeft.BackgroundImage")));
            this.plTopLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.plTopLeft.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plTopLeft.BorderType = System.Windows.Forms.DockStyle.None;
            this.plTopLeft.Controls.Add(this.lbDemo);
            this.plTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plTopLeft.Location = new System.Drawing.Point(0, 0);
            this.plTopLeft.Margin = new System.Windows.Forms.Padding(0);
            this.plTopLeft.Name = "plTopLeft";
            this.plTopLeft.Size = new System.Drawing.Size(400, 82);
            this.plTopLeft.TabIndex = 0;
            // 
            // lbDemo
            // 
            this.lbDemo.BackColor = System.Drawing.Color.Transparent;
            this.lbDemo.Font = new System.Drawing.Font("宋体", 13.6F, System.Drawing.FontStyle.Bold);
            this.lbDemo.ForeColor = System.Drawing.Color.White;
            this.lbDemo.Location = new System.Drawing.Point(326, 47);
            this.lbDemo.Name = "lbDemo";
            this.lbDemo.Size = new System.Drawing.Size(72, 19);
            this.lbDemo.TabIndex = 16;
            this.lbDemo.Text = "演示版";
            this.lbDemo.UserProperty = "";
            this.lbDemo.Visible = false;
            // 
            // ucMode
            // 
            this.ucMode.BackColor = System.Drawing.Color.Transparent;
            this.ucMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.ucMode.Location = new System.Drawing.Point(400, 0);
            this.ucMode.Margin = new System.Windows.Forms.Padding(0);
            this.ucMode.Name = "ucMode";
            this.ucMode.Size = new System.Drawing.Size(336, 82);
            this.ucMode.TabIndex = 11;
            this.ucMode.FuncClick += new System.EventHandler(this.tlMain_NavClick);
            // 
            // tblBottom
            // 
            this.tblBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tblBottom.BackgroundImage")));
            this.tblBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tblBottom.ColumnCount = 3;
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblBottom.Controls.Add(this.lbCompay, 0, 0);
            this.tblBottom.Controls.Add(this.lbTime, 1, 0);
            this.tblBottom.Controls.Add(this.plBottomOper, 0, 0);
            this.tblBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblBottom.Location = new System.Drawing.Point(0, 623);
            this.tblBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tblBottom.Name = "tblBottom";
            this.tblBottom.RowCount = 1;
            this.tblBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblBottom.Size = new System.Drawing.Size(904, 24);
            this.tblBottom.TabIndex = 1;
            // 
            // lbCompay
            // 
            this.lbCompay.BackColor = System.Drawing.Color.Transparent;
            this.lbCompay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCompay.ForeColor = System.Drawing.Color.White;
            this.lbCompay.Location = new System.Drawing.Point(350, 0);
            this.lbCompay.Name = "lbCompay";
            this.lbCompay.Size = new System.Drawing.Size(204, 24);
            this.lbCompay.TabIndex = 3;
            this.lbCompay.Text = "示例软件有限公司版权所有";
            this.lbCompay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbCompay.UserProperty = "";
            // 
            // lbTime
            // 
            this.lbTime.BackColor = System.Drawing.Color.Transparent;
            this.lbTime.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbTime.ForeColor = System.Drawing.Color.White;
            this.lbTime.Location = new System.Drawing.Point(560, 0);
            this.lbTime.Margin = new System.Windows.Forms.Padding(3, 0, 15, 0);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(329, 24);
            this.lbTime.TabIndex = 1;
            this.lbTime.Text = "2013-01-04 星期五 傍晚 18:00:00";
            this.lbTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbTime.UserProperty = "";
            // 
            // plBottomOper
            // 
            this.plBottomOper.BackColor = System.Drawing.Color.Transparent;
            this.plBottomOper.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plBottomOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.plBottomOper.Controls.Add(this.lbOperator);
            this.plBottomOper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plBottomOper.ForeColor = System.Drawing.Color.White;
            this.plBottomOper.Location = new System.Drawing.Point(0, 0);
            this.plBottomOper.Margin = new System.Windows.Forms.Padding(0);
            this.plBottomOper.Name = "plBottomOper";
            this.plBottomOper.Size = new System.Drawing.Size(347, 24);
            this.plBottomOper.TabIndex = 2;
            // 
            // lbOperator
            // 
            this.lbOperator.AutoSize = true;
            this.lbOperator.BackColor = System.Drawing.Color.Transparent;
            this.lbOperator.Font = new System.Drawing.Font("宋体", 9F);
            this.lbOperator.Image = ((System.Drawing.Image)(resources.GetObject("lbOperator.Image")));
            this.lbOperator.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbOperator.Location = new System.Drawing.Point(28, 6);
            this.lbOperator.Name = "lbOperator";
            this.lbOperator.Size = new System.Drawing.Size(113, 12);
            this.lbOperator.TabIndex = 0;
            this.lbOperator.Text = "    管理员，下午好";
            this.lbOperator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbOperator.UserProperty = "";
            // 
            // plCenter
            // 
            this.plCenter.BackColor = System.Drawing.Color.WhiteSmoke;
            this.plCenter.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plCenter.BorderType = System.Windows.Forms.DockStyle.None;
            this.plCenter.Controls.Add(this.tpMain);
            this.plCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plCenter.Location = new System.Drawing.Point(0, 82);
            this.plCenter.Margin = new System.Windows.Forms.Padding(0);
            this.plCenter.Name = "plCenter";
            this.plCenter.Size = new System.Drawing.Size(904, 541);
            this.plCenter.TabIndex = 2;
            // 
            // tpMain
            // 
            this.tpMain.BaseColor = System.Drawing.Color.FromArgb(149, 204, 123);
            this.tpMain.BorderColor = System.Drawing.Color.FromArgb(149, 204, 123);
            this.tpMain.Controls.Add(this.tpFlow);
            this.tpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpMain.Font = new System.Drawing.Font("宋体", 9F);
            this.tpMain.HotTrack = true;
            this.tpMain.ItemSize = new System.Drawing.Size(104, 25);
            this.tpMain.Location = new System.Drawing.Point(0, 0);
            this.tpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tpMain.Multiline = true;
            this.tpMain.MyLogoImg = ((System.Drawing.Image)(resources.GetObject("tpMain.MyLogoImg")));
            this.tpMain.Name = "tpMain";
            this.tpMain.SelectedIndex = 0;
            this.tpMain.ShowCloser = true;
            this.tpMain.Size = new System.Drawing.Size(904, 541);
            this.tpMain.TabIndex = 1;
            this.tpMain.DoubleClick += new System.EventHandler(this.tpMain_DoubleClick);
            this.tpMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tpMain_KeyDown);
            this.tpMain.ClosingTabPage += new EVMETOR.ExControls.ClosingTabPageEventHandler(this.tpMain_ClosingTabPage);
            // 
            // tpFlow
            // 
            this.tpFlow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpFlow.Controls.Add(this.tbMainTab);
            this.tpFlow.Location = new System.Drawing.Point(4, 29);
            this.tpFlow.Margin = new System.Windows.Forms.Padding(0);
            this.tpFlow.Name = "tpFlow";
            this.tpFlow.Size = new System.Drawing.Size(896, 508);
            this.tpFlow.TabIndex = 0;
            this.tpFlow.Text = "导航-POS销售";
            // 
            // tbMainTab
            // 
            this.tbMainTab.ColumnCount = 4;
            this.tbMainTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbMainTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tbMainTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tbMainTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tbMainTab.Controls.Add(this.ucAlert, 2, 1);
            this.tbMainTab.Controls.Add(this.plFlow, 0, 0);
            this.tbMainTab.Controls.Add(this.ucFunc, 2, 0);
            this.tbMainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMainTab.Location = new System.Drawing.Point(0, 0);
            this.tbMainTab.Name = "tbMainTab";
            this.tbMainTab.RowCount = 2;
            this.tbMainTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbMainTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbMainTab.Size = new System.Drawing.Size(896, 508);
            this.tbMainTab.TabIndex = 2;
            // 
            // ucAlert
            // 
            this.ucAlert.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucAlert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucAlert.Location = new System.Drawing.Point(679, 257);
            this.ucAlert.Name = "ucAlert";
            this.ucAlert.Size = new System.Drawing.Size(204, 248);
            this.ucAlert.TabIndex = 2;
            this.ucAlert.Title = "每日提醒";
            this.ucAlert.ClientClick += new System.EventHandler(this.Func_Click);
            // 
            // plFlow
            // 
            this.plFlow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.plFlow.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plFlow.BorderType = System.Windows.Forms.DockStyle.None;
            this.plFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plFlow.Font = new System.Drawing.Font("宋体", 9F);
            this.plFlow.Location = new System.Drawing.Point(0, 0);
            this.plFlow.Margin = new System.Windows.Forms.Padding(0);
            this.plFlow.Name = "plFlow";
            this.tbMainTab.SetRowSpan(this.plFlow, 2);
            this.plFlow.Size = new System.Drawing.Size(666, 508);
            this.plFlow.TabIndex = 1;
            // 
            // ucFunc
            // 
            this.ucFunc.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFunc.Location = new System.Drawing.Point(679, 3);
            this.ucFunc.Name = "ucFunc";
            this.ucFunc.Size = new System.Drawing.Size(204, 248);
            this.ucFunc.TabIndex = 2;
            this.ucFunc.Title = "更多功能";
            this.ucFunc.ClientClick += new System.EventHandler(this.Func_Click);
            // 
            // ucMenu
            // 
            this.ucMenu.BackColor = System.Drawing.Color.Transparent;
            this.ucMenu.Location = new System.Drawing.Point(887, 12);
            this.ucMenu.Name = "ucMenu";
            this.ucMenu.Size = new System.Drawing.Size(125, 108);
            this.ucMenu.TabIndex = 1;
            this.ucMenu.FuncClick += new System.EventHandler(this.ucMenu_Click);
            this.ucMenu.Click += new System.EventHandler(this.ucMenu_Click);
            // 
            // FrmMainEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.ucMenu);
            this.Controls.Add(this.tblMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMainEx";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmMainEx";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMainEx_Load);
            this.SizeChanged += new System.EventHandler(this.FrmMainEx_SizeChanged);
            this.tblMain.ResumeLayout(false);
            this.tblTop.ResumeLayout(false);
            this.plTopLeft.ResumeLayout(false);
            this.tblBottom.ResumeLayout(false);
            this.plBottomOper.ResumeLayout(false);
            this.plBottomOper.PerformLayout();
            this.plCenter.ResumeLayout(false);
            this.tpMain.ResumeLayout(false);
            this.tpFlow.ResumeLayout(false);
            this.tbMainTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tblMain;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tblTop;
        private EVMETOR.Renbenor.ExControls.PanelEx plTopLeft;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tblBottom;
        private EVMETOR.Renbenor.ExControls.PanelEx plCenter;
        private EVMETOR.Renbenor.ExControls.TabControlEx tpMain;
        private System.Windows.Forms.TabPage tpFlow;
        private EVMETOR.Renbenor.ExControls.PanelEx plFlow;
        private EVMETOR.Win.Controls.LabelEx lbOperator;
        private EVMETOR.Win.Controls.LabelEx lbTime;
        private EVMETOR.Renbenor.ExControls.PanelEx plBottomOper;
        private EVMETOR.Win.Controls.LabelEx lbCompay;
        private System.Windows.Forms.Timer timerIdle;
        private EVMETOR.Win.Controls.LabelEx lbDemo;
        private EVMETOR.Renbenor.Client.UControls.UCOtherFunc ucFunc;
        private EVMETOR.Renbenor.Client.UControls.UCOtherFunc ucAlert;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tbMainTab;
        private EVMETOR.FOOD.Client.UControls.UCModelList ucMode;
        private EVMETOR.Renbenor.Client.UControls.UCWinStatus2 ucWinStatus;
        private EVMETOR.Renbenor.Client.UControls.UCMenuList ucMenu;
    }
}
