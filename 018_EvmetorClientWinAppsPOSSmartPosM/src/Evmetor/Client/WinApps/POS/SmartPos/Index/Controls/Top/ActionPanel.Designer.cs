namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Top {
    partial class ActionPanel {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnMin = new System.Windows.Forms.Label();
            this.btnRestore = new System.Windows.Forms.Label();
            this.btnMax = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Label();
            this.btnNet = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Label();
            this.btnUpload = new System.Windows.Forms.Label();
            this.btnLockScreen = new System.Windows.Forms.Label();
            this.btnMoneyBox = new System.Windows.Forms.Label();
            this.btnKeyboard = new System.Windows.Forms.Label();
            this.btnSwitchView = new System.Windows.Forms.Label();
            this.btnSwitchWeight = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnMin
            // 
            this.btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMin.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMin.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.最小化;
            this.btnMin.Location = new System.Drawing.Point(374, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(35, 39);
            this.btnMin.TabIndex = 10;
            this.btnMin.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnRestore
            // 
            this.btnRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRestore.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRestore.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.Restore;
            this.btnRestore.Location = new System.Drawing.Point(409, 0);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(35, 39);
            this.btnRestore.TabIndex = 11;
            this.btnRestore.Visible = false;
            this.btnRestore.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnMax
            // 
            this.btnMax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMax.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMax.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.最大化;
            this.btnMax.Location = new System.Drawing.Point(444, 0);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(35, 39);
            this.btnMax.TabIndex = 9;
            this.btnMax.Visible = false;
            this.btnMax.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnClose
            // 
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.关闭;
            this.btnClose.Location = new System.Drawing.Point(479, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(35, 39);
            this.btnClose.TabIndex = 8;
            this.btnClose.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnNet
            // 
            this.btnNet.Cursor = System.Windows.Forms.Cursors.No;
            this.btnNet.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNet.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.信号强;
            this.btnNet.Location = new System.Drawing.Point(245, 0);
            this.btnNet.Name = "btnNet";
            this.btnNet.Size = new System.Drawing.Size(35, 39);
            this.btnNet.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnNet, "网络状态");
            this.btnNet.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnHelp
            // 
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHelp.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.问题;
            this.btnHelp.Location = new System.Drawing.Point(210, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(35, 39);
            this.btnHelp.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnHelp, "帮助");
            this.btnHelp.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnUpload
            // 
            this.btnUpload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpload.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnUpload.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.上下传;
            this.btnUpload.Location = new System.Drawing.Point(175, 0);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(35, 39);
            this.btnUpload.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnUpload, "上传更新资料");
            this.btnUpload.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnLockScreen
            // 
            this.btnLockScreen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLockScreen.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnLockScreen.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.锁屏;
            this.btnLockScreen.Location = new System.Drawing.Point(140, 0);
            this.btnLockScreen.Name = "btnLockScreen";
            this.btnLockScreen.Size = new System.Drawing.Size(35, 39);
            this.btnLockScreen.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnLockScreen, "锁屏");
            this.btnLockScreen.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnMoneyBox
            // 
            this.btnMoneyBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMoneyBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMoneyBox.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.钱箱;
            this.btnMoneyBox.Location = new System.Drawing.Point(105, 0);
            this.btnMoneyBox.Name = "btnMoneyBox";
            this.btnMoneyBox.Size = new System.Drawing.Size(35, 39);
            this.btnMoneyBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnMoneyBox, "钱箱");
            this.btnMoneyBox.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnKeyboard.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnKeyboard.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.键盘;
            this.btnKeyboard.Location = new System.Drawing.Point(70, 0);
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Size = new System.Drawing.Size(35, 39);
            this.btnKeyboard.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnKeyboard, "键盘");
            this.btnKeyboard.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnSwitchView
            // 
            this.btnSwitchView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSwitchView.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSwitchView.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.切换模式;
            this.btnSwitchView.Location = new System.Drawing.Point(35, 0);
            this.btnSwitchView.Name = "btnSwitchView";
            this.btnSwitchView.Size = new System.Drawing.Size(35, 39);
            this.btnSwitchView.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnSwitchView, "切换视图");
            this.btnSwitchView.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnSwitchWeight
            // 
            this.btnSwitchWeight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSwitchWeight.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSwitchWeight.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.计价秤;
            this.btnSwitchWeight.Location = new System.Drawing.Point(0, 0);
            this.btnSwitchWeight.Name = "btnSwitchWeight";
            this.btnSwitchWeight.Size = new System.Drawing.Size(35, 39);
            this.btnSwitchWeight.TabIndex = 8;
            this.toolTip1.SetToolTip(this.btnSwitchWeight, "实时计重");
            this.btnSwitchWeight.Click += new System.EventHandler(this.buttons_click);
            // 
            // ActionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnMax);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNet);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnLockScreen);
            this.Controls.Add(this.btnMoneyBox);
            this.Controls.Add(this.btnKeyboard);
            this.Controls.Add(this.btnSwitchView);
            this.Controls.Add(this.btnSwitchWeight);
            this.Name = "ActionPanel";
            this.Size = new System.Drawing.Size(514, 39);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label btnSwitchView;
        private System.Windows.Forms.Label btnKeyboard;
        private System.Windows.Forms.Label btnMoneyBox;
        private System.Windows.Forms.Label btnLockScreen;
        private System.Windows.Forms.Label btnUpload;
        private System.Windows.Forms.Label btnHelp;
        private System.Windows.Forms.Label btnNet;
        private System.Windows.Forms.Label btnClose;
        private System.Windows.Forms.Label btnMin;
        private System.Windows.Forms.Label btnMax;
        private System.Windows.Forms.Label btnRestore;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label btnSwitchWeight;
    }
}
