/*
 * A bank-card settlement screen for the POS that lets the user pick one of three operations
 * (sign-in, settlement printing, reprint) from a tab strip and run it with a confirm button. A
 * confirm click first checks that the tenant has the "GH" pay mode configured. Only then does Run
 * map the selected tab to a TransType and show a modal FrmICBCWait dialog. For the two print
 * operations, a successful dialog is followed by printing the text file at filePath. The tab names
 * set in InitializeComponent must match the strings compared in dtpTransType_ItemClick and Run.
 */
using Microsoft.Common;
using Microsoft.WinControls.Default.TabHeader;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.ICBCMis;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.Card.Home
{
    public partial class FrmBankCard : Form
    {
        /// <summary>
        /// Shared by Run, which deletes it before the dialog, and by PrintICBCSheet, which reads it
        /// afterwards. The path is built once, from the working directory at the time the class is
        /// first used.
        /// </summary>
        private static string filePath = Directory.GetCurrentDirectory() + "\\ICBCMIS\\P_TackSingle.txt";
        /// <summary>
        /// 设计器容器
        /// </summary>
        private IContainer components;
        public Panel bannerWork;
        private Panel bannerTop;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReturn;
        private Panel line;
        private Microsoft.WinControls.LineSpeator lineTop;
        private Label lblCaption;
        private Microsoft.WinControls.Default.PanelEx panel1;
        private Panel panel2;
        private TabHeaderControl dtpTransType;
        public Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private Microsoft.WinControls.Default.TextBoxUC txtReference;

        public FrmBankCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitFace runs after the base load, so the tab control is already built when a current
        /// item is selected.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        private void btnBack_click(object sender, EventArgs e)
        {
            this.Visible = false;
            this.Close();
        }

        /// <summary>
        /// The pay-mode lookup happens before the switch on the button name, so an error or an
        /// empty result stops the click before Run is reached. Only btnConfirm is wired to this
        /// handler in InitializeComponent.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog($@"点击[{((Control)sender).Name}]按钮[{((Control)sender).Text}]:{nameof(FrmBankCard)}", GLogEnum.Info);
            var button = sender as Microsoft.WinControls.Default.Buttons.ButtonEx;
            if (button == null) return;
            // Looks up pay mode "GH" for the logged-in tenant; a non-empty ErrMessage or zero rows
            // each show a message and return.
            PayModeQuery query = new PayModeQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.PayModeCode = "GH";
            var select = new PayModeProxy().Select(query);
            if (!string.IsNullOrEmpty(select.ErrMessage))
            {
                Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor.ShowErrorMessage(select.ErrMessage);
                return;
            }
            if (select.Data.Count <= 0)
            {
                Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor.ShowPrompt("操作失败", "请联系管理员授权工行支付");
                return;
            }
            string btnName = ((Control)sender).Name;
            switch (btnName)
            {
                case "btnConfirm":
                    Run();
                    break;
            }
        }

        /// <summary>
        /// The reference box is hidden first and shown again only for rePrint, so leaving that tab
        /// always hides it.
        /// </summary>
        private void dtpTransType_ItemClick(object sender, EventArgs e)
        {
            var tab = sender as TabHeaderBar;
            if (tab == null) return;
            txtReference.Enabled = false;
            txtReference.Visible = false;
            switch (tab.Name)
            {
                case "signIn":
                    break;
                case "printAmount":
                    break;
                case "rePrint":
                    txtReference.Enabled = true;
                    txtReference.Visible = true;
                    break;
                default:
                    break;
            }
        }

        private void InitFace()
        {
            // Selects the tab whose text is 签到, the first item, so Run reads CurBar.Name with a
            // selection in place.
            dtpTransType.SetCurrentItem("签到");
        }

        /// <summary>
        /// Any exception, from the lookup of CurBar to printing, falls to the catch block. That
        /// block logs it and shows it, and the form stays open.
        /// </summary>
        private void Run()
        {
            try
            {
                TransType transe = TransType.签到;
                InputModel model = new InputModel();
                switch (dtpTransType.CurBar.Name)
                {
                    case "signIn":
                        transe = TransType.签到;
                        break;
                    case "printAmount":
                        transe = TransType.结算打印;
                        break;
                    case "rePrint":
                        transe = TransType.重印打印;
                        // A blank or whitespace entry becomes "00000000". Otherwise the trimmed
                        // text is used, so " 123 " becomes "123".
                        model.old_reference = string.IsNullOrWhiteSpace(txtReference.Text) ? "00000000" : txtReference.Text.Trim();
                        break;
                    default:
                        transe = TransType.签到;
                        break;
                }
                // Deleting first means a file found at filePath after the dialog was not left over
                // from an earlier run.
                if (File.Exists(filePath)) File.Delete(filePath);
                FrmICBCWait wait = new FrmICBCWait(transe);
                wait.request = model;
                // On OK, sign-in goes straight to the completion prompt. On any other result, the
                // dialog's errorMsg is shown.
                if (wait.ShowDialog() == DialogResult.OK)
                {
                    // Only the two print operations read and print the file, and a print error
                    // returns before the completion prompt.
                    if (transe == TransType.重印打印 || transe == TransType.结算打印)
                    {
                        var setting = new PrintTemplate();
                        var reval = setting.PrintICBCSheet(filePath);
                        if (!string.IsNullOrEmpty(reval.ErrMessage))
                        {
                            Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor.ShowErrorMessage(reval.ErrMessage);
                            return;
                        }
                    }
                    Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor.ShowPrompt("操作完成！");
                }
                else
                {
                    Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor.ShowPrompt("操作失败", wait.errorMsg);
                }

            }
            catch (Exception ex)
            {
                // Any exception, including from the dialog or printing, is logged and shown.
                GLog.Instance.WriteLog(ex.Message, GLogEnum.Error);
                Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor.ShowErrorMessage(ex.Message);
            }
        }

        public void SetEnabled()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while all properties are set and resumed at the end. The same method
        /// wires btnReturn to btnBack_click, btnConfirm to buttons_click, and tab clicks to
        /// dtpTransType_ItemClick.
        /// </summary>
        private void InitializeComponent()
        {
            var itemData = new TabHeaderData();
            var itemData2 = new TabHeaderData();
            var itemData3 = new TabHeaderData();
            var markData = new TabHeaderMarkData();
            bannerTop = new System.Windows.Forms.Panel();
            btnReturn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            lineTop = new Microsoft.WinControls.LineSpeator();
            line = new System.Windows.Forms.Panel();
            lblCaption = new System.Windows.Forms.Label();
            bannerWork = new System.Windows.Forms.Panel();
            panel1 = new Microsoft.WinControls.Default.PanelEx();
            panel2 = new System.Windows.Forms.Panel();
            txtReference = new Microsoft.WinControls.Default.TextBoxUC();
            btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            dtpTransType = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            bannerTop.SuspendLayout();
            bannerWork.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // bannerTop
            // 
            bannerTop.BackColor = System.Drawing.Color.FromArgb(255, 252, 225);
            bannerTop.Controls.Add(btnReturn);
            bannerTop.Controls.Add(lineTop);
            bannerTop.Controls.Add(line);
            bannerTop.Controls.Add(lblCaption);
            bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            bannerTop.Location = new System.Drawing.Point(0, 0);
            bannerTop.Name = "bannerTop";
            bannerTop.Size = new System.Drawing.Size(1022, 53);
            bannerTop.TabIndex = 63;
            // 
            // btnReturn
            // 
            btnReturn.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnReturn.BackColor = System.Drawing.Color.Transparent;
            btnReturn.BorderColor = System.Drawing.Color.Transparent;
            btnReturn.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            btnReturn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            btnReturn.CornerTip.ForeColor = System.Drawing.Color.White;
            btnReturn.CornerTip.Height = 20;
            btnReturn.CornerTip.MinValue = 99;
            btnReturn.CornerTip.OffsetY = 0;
            btnReturn.CornerTip.OffseX = 0;
            btnReturn.CornerTip.Value = 0;
            btnReturn.CornerTip.Width = 25;
            btnReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            btnReturn.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            btnReturn.DisabledBorderColor = System.Drawing.Color.Silver;
            btnReturn.DisableForeColor = System.Drawing.SystemColors.GrayText;
            btnReturn.Dock = System.Windows.Forms.DockStyle.Left;
            btnReturn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            btnReturn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnReturn.FocusBackColor = System.Drawing.Color.Transparent;
            btnReturn.FocusBorderColor = System.Drawing.Color.Transparent;
            btnReturn.FocusForeColor = System.Drawing.Color.Black;
            btnReturn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnReturn.ForeColor = System.Drawing.Color.Black;
            btnReturn.IgnoreFocused = false;
            btnReturn.IgnoreMouseOver = true;
            btnReturn.IgnoreMouseOverOffset = false;
            btnReturn.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrowBack;
            btnReturn.ImageGrayLevelWhenDisable = (byte)60;
            btnReturn.ImageOffsetX = 6;
            btnReturn.ImageOffsetY = 0;
            btnReturn.IsAloneLayoutImage = false;
            btnReturn.IsCallMouseDownWhenEnter = true;
            btnReturn.IsHideVriticalBorder = false;
            btnReturn.IsIgnoreBrushBorder = false;
            btnReturn.IsIgnoreEnter = false;
            btnReturn.IsProcessImageWhenDisable = true;
            btnReturn.IsProcessTransparentBackground = true;
            btnReturn.IsShowTip = false;
            btnReturn.Location = new System.Drawing.Point(0, 2);
            btnReturn.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            btnReturn.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            btnReturn.MouseOverBorderColor = System.Drawing.Color.Empty;
            btnReturn.MouseOverForeColor = System.Drawing.Color.White;
            btnReturn.Name = "btnReturn";
            btnReturn.Radius = 0;
            btnReturn.Size = new System.Drawing.Size(88, 50);
            btnReturn.TabIndex = 65;
            btnReturn.Text = "  返回";
            btnReturn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btnReturn.TextOffsetX = 0;
            btnReturn.TextOffsetY = 0;
            btnReturn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            btnReturn.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            btnReturn.Tip.Count = 0;
            btnReturn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            btnReturn.Tip.ForeColor = System.Drawing.Color.White;
            btnReturn.Tip.OffsetY = 0;
            btnReturn.Tip.OffseX = 0;
            btnReturn.Tip.Radius = 8;
            btnReturn.UseVisualStyleBackColor = false;
            btnReturn.Click += new System.EventHandler(btnBack_click);
            // 
            // lineTop
            // 
            lineTop.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            lineTop.Dock = System.Windows.Forms.DockStyle.Top;
            lineTop.LineColorA = System.Drawing.Color.FromArgb(201, 201, 201);
            lineTop.LineColorB = System.Drawing.Color.White;
            lineTop.LinePattern = null;
            lineTop.Location = new System.Drawing.Point(0, 0);
            lineTop.Name = "lineTop";
            lineTop.OffsetLength = 0;
            lineTop.ShadowColor = System.Drawing.Color.Empty;
            lineTop.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            lineTop.ShadowWidth = 1;
            lineTop.Size = new System.Drawing.Size(1022, 2);
            lineTop.TabIndex = 13;
            // 
            // line
            // 
            line.BackColor = System.Drawing.Color.Silver;
            line.Dock = System.Windows.Forms.DockStyle.Bottom;
            line.Location = new System.Drawing.Point(0, 52);
            line.Name = "line";
            line.Size = new System.Drawing.Size(1022, 1);
            line.TabIndex = 64;
            // 
            // lblCaption
            // 
            lblCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblCaption.BackColor = System.Drawing.Color.Transparent;
            lblCaption.Cursor = System.Windows.Forms.Cursors.Arrow;
            lblCaption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblCaption.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblCaption.ForeColor = System.Drawing.Color.Black;
            lblCaption.Location = new System.Drawing.Point(96, 0);
            lblCaption.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new System.Drawing.Size(784, 52);
            lblCaption.TabIndex = 66;
            lblCaption.Text = "银行卡";
            lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bannerWork
            // 
            bannerWork.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            bannerWork.Controls.Add(panel1);
            bannerWork.Location = new System.Drawing.Point(0, 52);
            bannerWork.Name = "bannerWork";
            bannerWork.Size = new System.Drawing.Size(1022, 643);
            bannerWork.TabIndex = 10;
            // 
            // panel1
            // 
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel1.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel1.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            panel1.ArrowHeight = 0;
            panel1.ArrowOffset = 50;
            panel1.ArrowWidth = 0;
            panel1.BackColor = System.Drawing.Color.White;
            panel1.BorderColor = System.Drawing.Color.FromArgb(232, 232, 232);
            panel1.BottomBorderIndent = 0;
            panel1.Controls.Add(panel2);
            panel1.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Move;
            panel1.HeaderBackColor = System.Drawing.Color.Empty;
            panel1.HeaderBottomLineColor = System.Drawing.Color.Empty;
            panel1.HeaderBottomLineOffsetWidth = 0;
            panel1.HeaderBottomLineOffsetX = 0;
            panel1.HeaderBottomLineOffsetY = 0;
            panel1.HeaderBottomLineVisible = false;
            panel1.HeaderHeight = 0;
            panel1.HeaderWidth = 0;
            panel1.IsHideBottomBorder = false;
            panel1.IsHideLeftBorder = false;
            panel1.IsHideRightBorder = false;
            panel1.IsHideTopBorder = false;
            panel1.IsIgnoreBorder = false;
            panel1.IsIgnoreFillHeaderBackColor = false;
            panel1.LeftBorderIndent = 0;
            panel1.Location = new System.Drawing.Point(3, 0);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(1);
            panel1.Radius = 10;
            panel1.RightBorderIndent = 0;
            panel1.ShadowColor = System.Drawing.Color.Empty;
            panel1.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.BottomRight;
            panel1.ShadowWidth = 0;
            panel1.Size = new System.Drawing.Size(1019, 643);
            panel1.TabIndex = 59;
            // 
            // panel2
            // 
            panel2.Controls.Add(txtReference);
            panel2.Controls.Add(btnConfirm);
            panel2.Controls.Add(dtpTransType);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(1, 1);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1017, 229);
            panel2.TabIndex = 0;
            // 
            // txtReference
            // 
            txtReference.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            txtReference.BorderColor = System.Drawing.Color.Gainsboro;
            txtReference.ClearButtonClickWidth = 40;
            txtReference.ClearButtonForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            txtReference.ClearButtonOffsetX = -12;
            txtReference.ClearButtonOffsetY = -1;
            txtReference.ClearButtonSize = 12;
            txtReference.CustomPadding = new System.Windows.Forms.Padding(2);
            txtReference.DecimalPlaces = 2;
            txtReference.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtReference.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            txtReference.IsAutoModifyEmptyToZero = true;
            txtReference.IsInputOnlyInputChinese = false;
            txtReference.IsOnlyInputNumeric = false;
            txtReference.IsSelectTextWhenEnter = true;
            txtReference.IsShowClearButton = false;
            txtReference.IsShowZero = false;
            txtReference.IsTrimTailZero = false;
            txtReference.KeyBoardIcon = null;
            txtReference.Location = new System.Drawing.Point(351, 80);
            txtReference.Margin = new System.Windows.Forms.Padding(0);
            txtReference.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            txtReference.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            txtReference.Name = "txtReference";
            txtReference.Padding = new System.Windows.Forms.Padding(2, 10, 3, 10);
            txtReference.Radius = 16;
            txtReference.Size = new System.Drawing.Size(263, 43);
            txtReference.TabIndex = 187;
            txtReference.Tail = "";
            txtReference.TailOffsetX = 0;
            txtReference.TailOffsetY = 0;
            txtReference.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // btnConfirm
            // 
            btnConfirm.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnConfirm.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            btnConfirm.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            btnConfirm.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            btnConfirm.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            btnConfirm.CornerTip.ForeColor = System.Drawing.Color.White;
            btnConfirm.CornerTip.Height = 20;
            btnConfirm.CornerTip.MinValue = 99;
            btnConfirm.CornerTip.OffsetY = 0;
            btnConfirm.CornerTip.OffseX = 0;
            btnConfirm.CornerTip.Value = 0;
            btnConfirm.CornerTip.Width = 25;
            btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            btnConfirm.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            btnConfirm.DisabledBorderColor = System.Drawing.Color.Silver;
            btnConfirm.DisableForeColor = System.Drawing.SystemColors.GrayText;
            btnConfirm.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnConfirm.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            btnConfirm.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            btnConfirm.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            btnConfirm.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnConfirm.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            btnConfirm.IgnoreFocused = false;
            btnConfirm.IgnoreMouseOver = true;
            btnConfirm.IgnoreMouseOverOffset = false;
            btnConfirm.Image = null;
            btnConfirm.ImageGrayLevelWhenDisable = (byte)60;
            btnConfirm.ImageOffsetX = 6;
            btnConfirm.ImageOffsetY = 3;
            btnConfirm.IsAloneLayoutImage = false;
            btnConfirm.IsCallMouseDownWhenEnter = true;
            btnConfirm.IsHideVriticalBorder = false;
            btnConfirm.IsIgnoreBrushBorder = false;
            btnConfirm.IsIgnoreEnter = false;
            btnConfirm.IsProcessImageWhenDisable = true;
            btnConfirm.IsProcessTransparentBackground = true;
            btnConfirm.IsShowTip = false;
            btnConfirm.Location = new System.Drawing.Point(433, 147);
            btnConfirm.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            btnConfirm.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            btnConfirm.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            btnConfirm.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            btnConfirm.Name = "btnConfirm";
            btnConfirm.Radius = 8;
            btnConfirm.Size = new System.Drawing.Size(110, 39);
            btnConfirm.TabIndex = 174;
            btnConfirm.Text = "确定";
            btnConfirm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btnConfirm.TextOffsetX = 0;
            btnConfirm.TextOffsetY = 0;
            btnConfirm.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            btnConfirm.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            btnConfirm.Tip.Count = 0;
            btnConfirm.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            btnConfirm.Tip.ForeColor = System.Drawing.Color.White;
            btnConfirm.Tip.OffsetY = 0;
            btnConfirm.Tip.OffseX = 0;
            btnConfirm.Tip.Radius = 8;
            btnConfirm.UseVisualStyleBackColor = false;
            btnConfirm.Click += new System.EventHandler(buttons_click);
            // 
            // dtpTransType
            // 
            dtpTransType.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            dtpTransType.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            dtpTransType.CurBar = null;
            dtpTransType.DefaultIndex = 0;
            dtpTransType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dtpTransType.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dtpTransType.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.Balance;
            itemData.Data = null;
            itemData.Form = null;
            itemData.Icon = null;
            itemData.IsCanClose = true;
            itemData.LinkCtrl = null;
            itemData.LinkNode = null;
            itemData.LinkParentNode = null;
            itemData.Name = "signIn";
            itemData.Tag = null;
            itemData.Text = "签到";
            itemData2.Data = null;
            itemData2.Form = null;
            itemData2.Icon = null;
            itemData2.IsCanClose = true;
            itemData2.LinkCtrl = null;
            itemData2.LinkNode = null;
            itemData2.LinkParentNode = null;
            itemData2.Name = "printAmount";
            itemData2.Tag = null;
            itemData2.Text = "结算";
            itemData3.Data = null;
            itemData3.Form = null;
            itemData3.Icon = null;
            itemData3.IsCanClose = true;
            itemData3.LinkCtrl = null;
            itemData3.LinkNode = null;
            itemData3.LinkParentNode = null;
            itemData3.Name = "rePrint";
            itemData3.Tag = null;
            itemData3.Text = "重打印";
            dtpTransType.Items.Add(itemData);
            dtpTransType.Items.Add(itemData2);
            dtpTransType.Items.Add(itemData3);
            dtpTransType.ItemWidth = 100;
            dtpTransType.LastIndex = -100;
            dtpTransType.Location = new System.Drawing.Point(351, 28);
            dtpTransType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            markData.BackColor = System.Drawing.Color.Green;
            markData.Font = new System.Drawing.Font("Arial", 9F);
            markData.ForeColor = System.Drawing.Color.White;
            markData.IndentX = 30;
            markData.IndentY = 30;
            markData.LinkCtrl = null;
            markData.TextOffsetX = 12;
            markData.TextOffsetY = 3;
            dtpTransType.MarkData = markData;
            dtpTransType.Name = "dtpTransType";
            dtpTransType.Padding = new System.Windows.Forms.Padding(1);
            dtpTransType.SelectedBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            dtpTransType.SelectedForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dtpTransType.Size = new System.Drawing.Size(263, 38);
            dtpTransType.TabIndex = 170;
            dtpTransType.ItemClick += new System.EventHandler(dtpTransType_ItemClick);
            // 
            // FrmBankCard
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(1022, 695);
            Controls.Add(bannerTop);
            Controls.Add(bannerWork);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            KeyPreview = true;
            Name = "FrmBankCard";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "FrmDeskSub_Subscribe";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            bannerTop.ResumeLayout(false);
            bannerWork.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
