/*
 * A sale-screen control with four payment buttons: a generic checkout button and three buttons for
 * specific pay-mode codes. A click logs the button, calls cart.Pay (with the button's code, or
 * with no arguments for btnPay), then refreshes this panel and the cart and gives focus back to
 * the cart. SetEnabled decides which buttons are usable from the cart's return status, the grid's
 * current row, and the enabled pay modes fetched for the logged-in tenant. It runs at load and
 * after every click.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public class ActionBottomPanel : UserControl
    {
        private FrmMain mainForm;
        private Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose.ChooseView view;
        /// <summary>
        /// The sale cart this panel drives; its grid, return status, Pay, SetEnabled and SetFocus
        /// are all used here.
        /// </summary>
        private SaleCart cart;
        private System.ComponentModel.IContainer components;

        #region 控件
        private System.Windows.Forms.TableLayoutPanel tblOrder;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPay;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnWeiXinPay;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAliPay;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnJalviNoPay;
        #endregion

        #region 构造
        /// <summary>
        /// InitializeComponent runs first so the button fields exist; the first state refresh waits
        /// until OnLoad.
        /// </summary>
        public ActionBottomPanel(FrmMain _mainForm, Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose.ChooseView _view, SaleCart _cart)
        {
            InitializeComponent();
            mainForm = _mainForm;
            view = _view;
            cart = _cart;
        } 
        #endregion
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The first refresh replaces the designer's enabled states and the btnPay label.
            SetEnabled();
        }
        #region 按钮事件
        /// <summary>
        /// Shared Click handler for all four buttons. It dispatches on the control's Name, so a
        /// button renamed without updating its case string only logs and refreshes.
        /// </summary>
        void buttons_click(object sender, EventArgs e)
        {
            string btnName = ((Control)sender).Name;
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", ((Control)sender).Name, ((Control)sender).Text), GLogEnum.FuncUse);


            switch (btnName)
            {
                case "btnJalviNoPay":
                    cart.Pay("SXP", "");
                    break;
                case "btnWeiXinPay":
                    cart.Pay("WX", "");
                    break;

                case "btnAliPay":
                    cart.Pay("ZFB", "");
                    break;

                case "btnPay":
                    cart.Pay();
                    break;

            }

            // Refreshing after Pay lets the buttons reflect any change Pay made to the cart's rows
            // or return mode.
            SetEnabled();
            cart.SetEnabled();
            cart.SetFocus();
        }
        #endregion

        /// <summary>
        /// 按钮启用
        /// </summary>
        public void SetEnabled()
        {
            var dg = cart.cartList.dg;
            // A current row whose bound item is not SaleItemData counts as no selection.
            var row = dg.CurrentRow == null ? null : dg.CurrentRow.DataBoundItem as SaleItemData;
            this.btnPay.Text = cart.IsReturnStatus ? "退款" : "结账";

            // The pay-mode buttons start disabled; with no selected line or in return mode they stay
            // so, and btnPay is enabled only for a refund.
            btnJalviNoPay.Enabled = false;
            btnWeiXinPay.Enabled = false;
            btnAliPay.Enabled = false;
            btnPay.Enabled = cart.IsReturnStatus;
            if (row == null || cart.IsReturnStatus)
            {
                return;
            }

            // Example: in a normal sale with a selected row, if the query returns ["WX"], only
            // btnPay and btnWeiXinPay end up enabled. If the query fails, it returns null and only
            // btnPay stays enabled.
            btnPay.Enabled = true;

            // The pay modes are queried again on every refresh, so each click repeats the lookup.
            var results = SelectPayMode();

            if (results != null && results.Count > 0)
            {
                if (results.Contains("SXP"))
                {
                    btnJalviNoPay.Enabled = true;
                }

                if (results.Contains("WX"))
                {
                    btnWeiXinPay.Enabled = true;
                }

                if (results.Contains("ZFB"))
                {
                    btnAliPay.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Returns the PayModeCode of each enabled pay mode for the operator's tenant. When
        /// ErrMessage is non-empty, it shows the message and returns null. Duplicate codes do no
        /// harm because callers only use Contains.
        /// </summary>
        private List<string> SelectPayMode()
        {
            var rt = new Microsoft.Common.SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode.PayModeData>>();

            string action = "trade-search";
            var query = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode.PayModeQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                Action = action,
                Where = " IsEnable='1' "
            };

            var ppt = new PayModeProxy();
            // This result replaces the empty SQLResult created above.
            rt = ppt.Select(query);

            if (!string.IsNullOrEmpty(rt.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(rt.ErrMessage);
                return null;
            }

            return rt.Data.Select(f => f.PayModeCode).ToList();
        }

        #region 默认代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose (disposing true); the
            // base class is disposed in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tblOrder = new System.Windows.Forms.TableLayoutPanel();
            this.btnPay = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnWeiXinPay = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnAliPay = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnJalviNoPay = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.tblOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblOrder
            // 
            this.tblOrder.ColumnCount = 4;
            this.tblOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tblOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21F));
            this.tblOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21F));
            this.tblOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tblOrder.Controls.Add(this.btnPay, 3, 0);
            this.tblOrder.Controls.Add(this.btnWeiXinPay, 1, 0);
            this.tblOrder.Controls.Add(this.btnAliPay, 2, 0);
            this.tblOrder.Controls.Add(this.btnJalviNoPay, 0, 0);
            this.tblOrder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tblOrder.Location = new System.Drawing.Point(5, 1);
            this.tblOrder.Margin = new System.Windows.Forms.Padding(0);
            this.tblOrder.Name = "tblOrder";
            this.tblOrder.RowCount = 1;
            this.tblOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblOrder.Size = new System.Drawing.Size(346, 60);
            this.tblOrder.TabIndex = 29;
            // 
            // btnPay
            // 
            this.btnPay.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPay.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPay.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPay.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnPay.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPay.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPay.CornerTip.Height = 20;
            this.btnPay.CornerTip.MinValue = 99;
            this.btnPay.CornerTip.OffsetY = 0;
            this.btnPay.CornerTip.OffseX = 0;
            this.btnPay.CornerTip.Value = 0;
            this.btnPay.CornerTip.Width = 25;
            this.btnPay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPay.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnPay.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPay.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPay.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPay.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPay.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPay.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnPay.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnPay.IgnoreFocused = false;
            this.btnPay.IgnoreMouseOver = true;
            this.btnPay.IgnoreMouseOverOffset = false;
            this.btnPay.Image = null;
            this.btnPay.ImageGrayLevelWhenDisable = 60;
            this.btnPay.ImageOffsetX = 0;
            this.btnPay.ImageOffsetY = 0;
            this.btnPay.IsAloneLayoutImage = false;
            this.btnPay.IsCallMouseDownWhenEnter = true;
            this.btnPay.IsHideVriticalBorder = false;
            this.btnPay.IsIgnoreBrushBorder = false;
            this.btnPay.IsIgnoreEnter = false;
            this.btnPay.IsProcessImageWhenDisable = true;
            this.btnPay.IsProcessTransparentBackground = true;
            this.btnPay.IsShowTip = false;
            this.btnPay.Location = new System.Drawing.Point(227, 0);
            this.btnPay.Margin = new System.Windows.Forms.Padding(0);
            this.btnPay.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPay.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPay.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnPay.Name = "btnPay";
            this.btnPay.Radius = 10;
            this.btnPay.Size = new System.Drawing.Size(119, 60);
            this.btnPay.TabIndex = 31;
            this.btnPay.TabStop = false;
            this.btnPay.Text = "结  账";
            this.btnPay.TextOffsetX = 0;
            this.btnPay.TextOffsetY = 0;
            this.btnPay.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPay.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnPay.Tip.Count = 0;
            this.btnPay.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPay.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPay.Tip.OffsetY = 0;
            this.btnPay.Tip.OffseX = 0;
            this.btnPay.Tip.Radius = 8;
            this.btnPay.UseVisualStyleBackColor = false;
            this.btnPay.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnWeiXinPay
            // 
            this.btnWeiXinPay.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.btnWeiXinPay.BackColor = System.Drawing.Color.Transparent;
            this.btnWeiXinPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnWeiXinPay.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnWeiXinPay.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnWeiXinPay.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnWeiXinPay.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnWeiXinPay.CornerTip.Height = 20;
            this.btnWeiXinPay.CornerTip.MinValue = 99;
            this.btnWeiXinPay.CornerTip.OffsetY = 0;
            this.btnWeiXinPay.CornerTip.OffseX = 0;
            this.btnWeiXinPay.CornerTip.Value = 0;
            this.btnWeiXinPay.CornerTip.Width = 25;
            this.btnWeiXinPay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWeiXinPay.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnWeiXinPay.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnWeiXinPay.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnWeiXinPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWeiXinPay.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWeiXinPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWeiXinPay.FocusBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btnWeiXinPay.FocusBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnWeiXinPay.FocusForeColor = System.Drawing.Color.White;
            this.btnWeiXinPay.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWeiXinPay.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnWeiXinPay.IgnoreFocused = false;
            this.btnWeiXinPay.IgnoreMouseOver = true;
            this.btnWeiXinPay.IgnoreMouseOverOffset = false;
            this.btnWeiXinPay.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.pay_wxpay;
            this.btnWeiXinPay.ImageGrayLevelWhenDisable = 60;
            this.btnWeiXinPay.ImageOffsetX = 25;
            this.btnWeiXinPay.ImageOffsetY = -10;
            this.btnWeiXinPay.IsAloneLayoutImage = false;
            this.btnWeiXinPay.IsCallMouseDownWhenEnter = true;
            this.btnWeiXinPay.IsHideVriticalBorder = true;
            this.btnWeiXinPay.IsIgnoreBrushBorder = false;
            this.btnWeiXinPay.IsIgnoreEnter = false;
            this.btnWeiXinPay.IsProcessImageWhenDisable = true;
            this.btnWeiXinPay.IsProcessTransparentBackground = true;
            this.btnWeiXinPay.IsShowTip = false;
            this.btnWeiXinPay.Location = new System.Drawing.Point(83, 0);
            this.btnWeiXinPay.Margin = new System.Windows.Forms.Padding(0);
            this.btnWeiXinPay.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnWeiXinPay.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnWeiXinPay.MouseOverForeColor = System.Drawing.Color.White;
            this.btnWeiXinPay.Name = "btnWeiXinPay";
            this.btnWeiXinPay.Radius = 0;
            this.btnWeiXinPay.Size = new System.Drawing.Size(72, 60);
            this.btnWeiXinPay.TabIndex = 30;
            this.btnWeiXinPay.TabStop = false;
            this.btnWeiXinPay.Text = "微信";
            this.btnWeiXinPay.TextOffsetX = 0;
            this.btnWeiXinPay.TextOffsetY = 15;
            this.btnWeiXinPay.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnWeiXinPay.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnWeiXinPay.Tip.Count = 0;
            this.btnWeiXinPay.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnWeiXinPay.Tip.ForeColor = System.Drawing.Color.White;
            this.btnWeiXinPay.Tip.OffsetY = 0;
            this.btnWeiXinPay.Tip.OffseX = 0;
            this.btnWeiXinPay.Tip.Radius = 8;
            this.btnWeiXinPay.UseVisualStyleBackColor = false;
            this.btnWeiXinPay.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnAliPay
            // 
            this.btnAliPay.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAliPay.BackColor = System.Drawing.Color.Transparent;
            this.btnAliPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAliPay.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnAliPay.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnAliPay.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnAliPay.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnAliPay.CornerTip.Height = 20;
            this.btnAliPay.CornerTip.MinValue = 99;
            this.btnAliPay.CornerTip.OffsetY = 0;
            this.btnAliPay.CornerTip.OffseX = 0;
            this.btnAliPay.CornerTip.Value = 0;
            this.btnAliPay.CornerTip.Width = 25;
            this.btnAliPay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAliPay.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnAliPay.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnAliPay.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnAliPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAliPay.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAliPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAliPay.FocusBackColor = System.Drawing.Color.FromArgb(83, 90, 108);
            this.btnAliPay.FocusBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnAliPay.FocusForeColor = System.Drawing.Color.White;
            this.btnAliPay.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAliPay.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnAliPay.IgnoreFocused = false;
            this.btnAliPay.IgnoreMouseOver = true;
            this.btnAliPay.IgnoreMouseOverOffset = false;
            this.btnAliPay.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.pay_alipay;
            this.btnAliPay.ImageGrayLevelWhenDisable = 60;
            this.btnAliPay.ImageOffsetX = 30;
            this.btnAliPay.ImageOffsetY = -10;
            this.btnAliPay.IsAloneLayoutImage = false;
            this.btnAliPay.IsCallMouseDownWhenEnter = true;
            this.btnAliPay.IsHideVriticalBorder = false;
            this.btnAliPay.IsIgnoreBrushBorder = false;
            this.btnAliPay.IsIgnoreEnter = false;
            this.btnAliPay.IsProcessImageWhenDisable = true;
            this.btnAliPay.IsProcessTransparentBackground = true;
            this.btnAliPay.IsShowTip = false;
            this.btnAliPay.Location = new System.Drawing.Point(155, 0);
            this.btnAliPay.Margin = new System.Windows.Forms.Padding(0);
            this.btnAliPay.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnAliPay.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnAliPay.MouseOverForeColor = System.Drawing.Color.White;
            this.btnAliPay.Name = "btnAliPay";
            this.btnAliPay.Radius = 0;
            this.btnAliPay.Size = new System.Drawing.Size(72, 60);
            this.btnAliPay.TabIndex = 29;
            this.btnAliPay.TabStop = false;
            this.btnAliPay.Text = "支付宝";
            this.btnAliPay.TextOffsetX = 0;
            this.btnAliPay.TextOffsetY = 15;
            this.btnAliPay.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnAliPay.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnAliPay.Tip.Count = 0;
            this.btnAliPay.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnAliPay.Tip.ForeColor = System.Drawing.Color.White;
            this.btnAliPay.Tip.OffsetY = 0;
            this.btnAliPay.Tip.OffseX = 0;
            this.btnAliPay.Tip.Radius = 8;
            this.btnAliPay.UseVisualStyleBackColor = false;
            this.btnAliPay.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnJalviNoPay
            // 
            this.btnJalviNoPay.ArcAnchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnJalviNoPay.BackColor = System.Drawing.Color.Transparent;
            this.btnJalviNoPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnJalviNoPay.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnJalviNoPay.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnJalviNoPay.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnJalviNoPay.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnJalviNoPay.CornerTip.Height = 20;
            this.btnJalviNoPay.CornerTip.MinValue = 99;
            this.btnJalviNoPay.CornerTip.OffsetY = 0;
            this.btnJalviNoPay.CornerTip.OffseX = 0;
            this.btnJalviNoPay.CornerTip.Value = 0;
            this.btnJalviNoPay.CornerTip.Width = 25;
            this.btnJalviNoPay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJalviNoPay.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnJalviNoPay.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnJalviNoPay.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnJalviNoPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJalviNoPay.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnJalviNoPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnJalviNoPay.FocusBackColor = System.Drawing.Color.FromArgb(59, 123, 246);
            this.btnJalviNoPay.FocusBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnJalviNoPay.FocusForeColor = System.Drawing.Color.White;
            this.btnJalviNoPay.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnJalviNoPay.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnJalviNoPay.IgnoreFocused = false;
            this.btnJalviNoPay.IgnoreMouseOver = true;
            this.btnJalviNoPay.IgnoreMouseOverOffset = false;
            this.btnJalviNoPay.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.pay_sixunpay;
            this.btnJalviNoPay.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnJalviNoPay.ImageGrayLevelWhenDisable = 60;
            this.btnJalviNoPay.ImageOffsetX = 35;
            this.btnJalviNoPay.ImageOffsetY = -10;
            this.btnJalviNoPay.IsAloneLayoutImage = false;
            this.btnJalviNoPay.IsCallMouseDownWhenEnter = true;
            this.btnJalviNoPay.IsHideVriticalBorder = false;
            this.btnJalviNoPay.IsIgnoreBrushBorder = false;
            this.btnJalviNoPay.IsIgnoreEnter = false;
            this.btnJalviNoPay.IsProcessImageWhenDisable = true;
            this.btnJalviNoPay.IsProcessTransparentBackground = true;
            this.btnJalviNoPay.IsShowTip = false;
            this.btnJalviNoPay.Location = new System.Drawing.Point(0, 0);
            this.btnJalviNoPay.Margin = new System.Windows.Forms.Padding(0);
            this.btnJalviNoPay.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnJalviNoPay.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnJalviNoPay.MouseOverForeColor = System.Drawing.Color.White;
            this.btnJalviNoPay.Name = "btnJalviNoPay";
            this.btnJalviNoPay.Padding = new System.Windows.Forms.Padding(3, 0, 10, 0);
            this.btnJalviNoPay.Radius = 10;
            this.btnJalviNoPay.Size = new System.Drawing.Size(83, 60);
            this.btnJalviNoPay.TabIndex = 28;
            this.btnJalviNoPay.TabStop = false;
            this.btnJalviNoPay.Text = "思迅Pay";
            this.btnJalviNoPay.TextOffsetX = 0;
            this.btnJalviNoPay.TextOffsetY = 15;
            this.btnJalviNoPay.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnJalviNoPay.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnJalviNoPay.Tip.Count = 0;
            this.btnJalviNoPay.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnJalviNoPay.Tip.ForeColor = System.Drawing.Color.White;
            this.btnJalviNoPay.Tip.OffsetY = 0;
            this.btnJalviNoPay.Tip.OffseX = 0;
            this.btnJalviNoPay.Tip.Radius = 8;
            this.btnJalviNoPay.UseVisualStyleBackColor = false;
            this.btnJalviNoPay.Click += new System.EventHandler(this.buttons_click);
            // 
            // ActionBottomPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblOrder);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ActionBottomPanel";
            this.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.Size = new System.Drawing.Size(351, 61);
            this.tblOrder.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
