/*
 * Footer bar for an order-detail form: a default panel (print-mode combo, print, re-settle,
 * refund), a refund panel (cancel, whole-order refund, confirm refund), and up/down buttons that
 * scroll a panel owned by the form. Every button feeds one click handler, which logs the press and
 * dispatches on the control's Name. Most actions are refused while the environment is offline. All
 * state lives on the owning form: IsRefundMode drives ResetFace, the bodyicc offset and the
 * visible info area drive the arrows, and the order data drives SetEnabled.
 */
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail
{
    public class ButtonsFooter : UserControl
    {
        private FrmDetail mainForm;
        private IContainer components;
        private Panel pnlRefund;
        private ButtonEx brnConfirmRefund;
        private ButtonEx btnOrderRefund;
        private ButtonEx btnCancelRefund;
        private Panel pnlDefault;
        private ButtonEx btnRefund;
        private ButtonEx btnResetAccount;
        private ButtonEx btnPrint;
        private Panel areaLeft;
        private Panel areaRight;
        private ButtonEx btnPrevious;
        private ButtonEx btnNext;
        public ComboBoxUC cmbPrintMode;

        /// <summary>
        /// The form reference is stored after InitializeComponent, so it is not yet set during
        /// designer setup; the methods that use it run from OnLoad or later.
        /// </summary>
        public ButtonsFooter(FrmDetail _mainForm)
        {
            this.InitializeComponent();
            this.mainForm = _mainForm;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
            this.SetEnabled();
        }
        /// <summary>
        /// Returns true and shows a prompt when offline; callers skip their action on true.
        /// </summary>
        private bool IsBreakNetwork()
        {
            if (SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPrompt("提示", "当前为断网状态，不能对需同步的数据进行操作！", 0, 0, 0, null, false);
                return true;
            }
            return false;
        }
        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Trade.Detail.ButtonsFooter", (sender as Control).Name, (sender as Control).Text), GLogEnum.PressEvent);
            // Dispatch is by Name string, so a renamed control (including the "brnConfirmRefund"
            // spelling) must be renamed in the cases below too.
            string name = (sender as Control).Name;
            switch (name)
            {
                // Printing is the only action not blocked offline.
                case "btnPrint":
                    this.mainForm.PrintOrder();
                    break;
                case "btnResetAccount":
                    if (!this.IsBreakNetwork())
                    {
                        this.mainForm.ResetAccount();
                    }
                    break;
                case "btnRefund":
                case "btnCancelRefund":
                    if (!this.IsBreakNetwork())
                    {
                        this.mainForm.SwitchWorkMode();
                    }
                    break;
                case "btnOrderRefund":
                    // This differs from the confirm case only in the first OrderRefund argument
                    // (false here, true there); the form closes only when OrderRefund returns
                    // true.
                    if (!this.IsBreakNetwork() && this.mainForm.OrderRefund(false, true, true, true))
                    {
                        this.mainForm.Close();
                    }
                    break;
                case "brnConfirmRefund":
                    if (!this.IsBreakNetwork() && this.mainForm.OrderRefund(true, true, true, true))
                    {
                        this.mainForm.Close();
                    }
                    break;
                case "btnPrevious":
                    if (!this.IsBreakNetwork())
                    {
                        this.ScrollUp();
                    }
                    break;
                case "btnNext":
                    if (!this.IsBreakNetwork())
                    {
                        this.ScrollDown();
                    }
                    break;
            }
        }
        /// <summary>
        /// Call after the form changes IsRefundMode. Entering refund mode resets the print-mode
        /// selection to index 0, so the combo must hold at least one item by then.
        /// </summary>
        public void ResetFace()
        {
            if (this.mainForm.IsRefundMode)
            {
                this.cmbPrintMode.Visible = false;
                this.cmbPrintMode.comboBox.SelectedIndex = 0;
                this.pnlDefault.Visible = false;
                this.pnlRefund.Visible = true;
                return;
            }
            this.pnlDefault.Visible = true;
            this.pnlRefund.Visible = false;
            this.cmbPrintMode.Visible = true;
        }
        public void SetEnabled()
        {
            // bodyicc.Top is 0 at rest and goes negative as the content scrolls up. For example,
            // with Top -40, area.Bottom 500 and parent height 400: 460 > 400 enables Next, and -40
            // < 0 enables Previous.
            Panel bodyicc = this.mainForm.bodyicc;
            Panel area = this.mainForm.ccReturnInfo.Visible ? this.mainForm.ccReturnInfo : this.mainForm.ccSaleInfo;
            this.btnNext.Enabled = (bodyicc.Top + area.Bottom > bodyicc.Parent.Height);
            this.btnPrevious.Enabled = (bodyicc.Top < 0);
            SaleOrderData saleData = this.mainForm.Bean.OrderData;
            // Refund and re-settle are both disabled for direct-refund orders, when offline, for
            // certain external order sources, and when any payment uses that pay-mode code.
            if (saleData.SaleType == OrderType.直接退款 || SysEnvironment.IsBreakNetwork || saleData.FromType == OrderFromType.饿了么 || saleData.FromType == OrderFromType.美团 || saleData.FromType.ToString().ToLower().Contains( "candao") ||
                saleData.PayList.Any((PayItemData f) => f.PayMode.PayModeCode.Equals("MEITUAN")))
            {
                this.btnRefund.Enabled = false;
                this.btnResetAccount.Enabled = false;
            }
            else
            {
                // When returns already exist, refund stays enabled only while the returned total
                // differs from the sold total. Return quantities may be negative, hence Math.Abs:
                // sold 3 with returns -1 and -2 gives |−3| = 3, so refund is disabled.
                if (saleData.ReturnInfoList != null && saleData.ReturnInfoList.Count > 0)
                {
                    decimal saleQuantity = saleData.ItemList.Sum((SaleItemData f) => f.SaleQuantity);
                    decimal returnQuantity = saleData.ReturnInfoList.Sum((ReturnInfoData f) => f.Quantity);
                    if (Math.Abs(returnQuantity) == saleQuantity)
                    {
                        this.btnRefund.Enabled = false;
                    }
                    else
                    {
                        this.btnRefund.Enabled = true;
                    }
                }
                else
                {
                    this.btnRefund.Enabled = true;
                    this.btnResetAccount.Enabled = true;
                }
            }
            // Re-settle is decided again here and overrides what the branch above set; any
            // existing return also disables it.
            if (saleData.SaleType == OrderType.直接退款 || (saleData.ReturnInfoList != null && saleData.ReturnInfoList.Count > 0) || saleData.FromType == OrderFromType.饿了么 || saleData.FromType == OrderFromType.美团 || saleData.FromType.ToString().ToLower().Contains( "candao") ||
                saleData.PayList.Any((PayItemData f) => f.PayMode.PayModeCode.Equals("MEITUAN")))
            {
                this.btnResetAccount.Enabled = false;
            }
            else
            {
                this.btnResetAccount.Enabled = true;
            }
            // This check runs last so it wins. It reads a per-operator parameter keyed by user id.
            // If that parameter exists and the order ended before the stored time, both actions
            // are disabled.
            object systemParm = SystemParmProxy.GetValue("TransferShiftTime_" + SysEnvironment.LoginData.OperatorData.UserId, -1L, null);
            if (systemParm != null && DateTime.Compare(DateTime.Parse(saleData.EndBillDate), DateTime.Parse(SystemParmProxy.GetValue("TransferShiftTime_" + SysEnvironment.LoginData.OperatorData.UserId, -1L, null).KeyValue)) < 0)
            {
                this.btnResetAccount.Enabled = false;
                this.btnRefund.Enabled = false;
            }
        }
        private void InitFace()
        {
            // Items are bound through their Text and Value properties, and the drop-down style
            // forbids typed input.
            this.cmbPrintMode.comboBox.DisplayMember = "Text";
            this.cmbPrintMode.comboBox.ValueMember = "Value";
            this.cmbPrintMode.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }
        /// <summary>
        /// Moves the content down by 40 pixels while it is scrolled, then reruns SetEnabled to
        /// refresh the arrows (which also reapplies the order rules).
        /// </summary>
        private void ScrollUp()
        {
            Panel bodyicc = this.mainForm.bodyicc;
            if (bodyicc.Top < 0)
            {
                bodyicc.Top += 40;
            }
            this.SetEnabled();
        }
        private void ScrollDown()
        {
            Panel bodyicc = this.mainForm.bodyicc;
            Panel area = this.mainForm.ccReturnInfo.Visible ? this.mainForm.ccReturnInfo : this.mainForm.ccSaleInfo;
            // Same test that enables btnNext: scroll only while the area's bottom, shifted by Top,
            // is still below the parent's height.
            if (area.Bottom + bodyicc.Top > bodyicc.Parent.Height)
            {
                bodyicc.Top -= 40;
            }
            this.SetEnabled();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// areaLeft is docked left and holds the arrows. areaRight fills the rest, with pnlDefault
        /// docked top and pnlRefund docked bottom and initially hidden. Every button's Click is
        /// wired to buttons_click.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlRefund = new Panel();
            this.brnConfirmRefund = new ButtonEx();
            this.btnOrderRefund = new ButtonEx();
            this.btnCancelRefund = new ButtonEx();
            this.pnlDefault = new Panel();
            this.btnRefund = new ButtonEx();
            this.btnResetAccount = new ButtonEx();
            this.btnPrint = new ButtonEx();
            this.areaLeft = new Panel();
            this.btnPrevious = new ButtonEx();
            this.btnNext = new ButtonEx();
            this.areaRight = new Panel();
            this.cmbPrintMode = new ComboBoxUC();
            this.pnlRefund.SuspendLayout();
            this.pnlDefault.SuspendLayout();
            this.areaLeft.SuspendLayout();
            this.areaRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRefund
            // 
            this.pnlRefund.Controls.Add(this.brnConfirmRefund);
            this.pnlRefund.Controls.Add(this.btnOrderRefund);
            this.pnlRefund.Controls.Add(this.btnCancelRefund);
            this.pnlRefund.Dock = DockStyle.Bottom;
            this.pnlRefund.Location = new Point(0, 75);
            this.pnlRefund.Name = "pnlRefund";
            this.pnlRefund.Size = new Size(491, 75);
            this.pnlRefund.TabIndex = 181;
            this.pnlRefund.Visible = false;
            // 
            // brnConfirmRefund
            // 
            this.brnConfirmRefund.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.brnConfirmRefund.BackColor = Color.FromArgb(255, 195, 0);
            this.brnConfirmRefund.BorderColor = Color.FromArgb(255, 195, 0);
            this.brnConfirmRefund.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.brnConfirmRefund.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
            this.brnConfirmRefund.CornerTip.ForeColor = Color.White;
            this.brnConfirmRefund.CornerTip.Height = 20;
            this.brnConfirmRefund.CornerTip.MinValue = 99;
            this.brnConfirmRefund.CornerTip.OffsetY = 0;
            this.brnConfirmRefund.CornerTip.OffseX = 0;
            this.brnConfirmRefund.CornerTip.Value = 0;
            this.brnConfirmRefund.CornerTip.Width = 25;
            this.brnConfirmRefund.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.brnConfirmRefund.DisabledBorderColor = Color.Silver;
            this.brnConfirmRefund.DisableForeColor = SystemColors.GrayText;
            this.brnConfirmRefund.FaltStyle = FlatStyle.Flat;
            this.brnConfirmRefund.FlatStyle = FlatStyle.Flat;
            this.brnConfirmRefund.FocusBackColor = Color.FromArgb(255, 195, 0);
            this.brnConfirmRefund.FocusBorderColor = Color.FromArgb(255, 195, 0);
            this.brnConfirmRefund.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.brnConfirmRefund.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.brnConfirmRefund.ForeColor = Color.FromArgb(40, 40, 40);
            this.brnConfirmRefund.IgnoreFocused = false;
            this.brnConfirmRefund.IgnoreMouseOver = true;
            this.brnConfirmRefund.IgnoreMouseOverOffset = false;
            this.brnConfirmRefund.Image = null;
            this.brnConfirmRefund.ImageGrayLevelWhenDisable = 60;
            this.brnConfirmRefund.ImageOffsetX = 0;
            this.brnConfirmRefund.ImageOffsetY = 0;
            this.brnConfirmRefund.IsAloneLayoutImage = false;
            this.brnConfirmRefund.IsCallMouseDownWhenEnter = true;
            this.brnConfirmRefund.IsHideVriticalBorder = false;
            this.brnConfirmRefund.IsIgnoreBrushBorder = false;
            this.brnConfirmRefund.IsIgnoreEnter = false;
            this.brnConfirmRefund.IsProcessImageWhenDisable = true;
            this.brnConfirmRefund.IsProcessTransparentBackground = true;
            this.brnConfirmRefund.IsShowTip = false;
            this.brnConfirmRefund.Location = new Point(381, 8);
            this.brnConfirmRefund.Margin = new Padding(0);
            this.brnConfirmRefund.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.brnConfirmRefund.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            this.brnConfirmRefund.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.brnConfirmRefund.Name = "brnConfirmRefund";
            this.brnConfirmRefund.Radius = 10;
            this.brnConfirmRefund.Size = new Size(101, 55);
            this.brnConfirmRefund.TabIndex = 35;
            this.brnConfirmRefund.TabStop = false;
            this.brnConfirmRefund.Text = "确定退款";
            this.brnConfirmRefund.TextOffsetX = 0;
            this.brnConfirmRefund.TextOffsetY = 0;
            this.brnConfirmRefund.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.brnConfirmRefund.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.brnConfirmRefund.Tip.Count = 0;
            this.brnConfirmRefund.Tip.Font = new Font("微软雅黑", 9f);
            this.brnConfirmRefund.Tip.ForeColor = Color.White;
            this.brnConfirmRefund.Tip.OffsetY = 0;
            this.brnConfirmRefund.Tip.OffseX = 0;
            this.brnConfirmRefund.Tip.Radius = 8;
            this.brnConfirmRefund.UseVisualStyleBackColor = false;
            this.brnConfirmRefund.Click += new EventHandler(this.buttons_click);
            // 
            // btnOrderRefund
            // 
            this.btnOrderRefund.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnOrderRefund.BackColor = Color.FromArgb(255, 252, 225);
            this.btnOrderRefund.BorderColor = Color.FromArgb(255, 66, 54);
            this.btnOrderRefund.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnOrderRefund.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
            this.btnOrderRefund.CornerTip.ForeColor = Color.White;
            this.btnOrderRefund.CornerTip.Height = 20;
            this.btnOrderRefund.CornerTip.MinValue = 99;
            this.btnOrderRefund.CornerTip.OffsetY = 0;
            this.btnOrderRefund.CornerTip.OffseX = 0;
            this.btnOrderRefund.CornerTip.Value = 0;
            this.btnOrderRefund.CornerTip.Width = 25;
            this.btnOrderRefund.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnOrderRefund.DisabledBorderColor = Color.Silver;
            this.btnOrderRefund.DisableForeColor = SystemColors.GrayText;
            this.btnOrderRefund.FaltStyle = FlatStyle.Flat;
            this.btnOrderRefund.FlatStyle = FlatStyle.Flat;
            this.btnOrderRefund.FocusBackColor = Color.FromArgb(255, 252, 225);
            this.btnOrderRefund.FocusBorderColor = Color.FromArgb(255, 66, 54);
            this.btnOrderRefund.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnOrderRefund.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnOrderRefund.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnOrderRefund.IgnoreFocused = false;
            this.btnOrderRefund.IgnoreMouseOver = true;
            this.btnOrderRefund.IgnoreMouseOverOffset = false;
            this.btnOrderRefund.Image = null;
            this.btnOrderRefund.ImageGrayLevelWhenDisable = 60;
            this.btnOrderRefund.ImageOffsetX = 0;
            this.btnOrderRefund.ImageOffsetY = 0;
            this.btnOrderRefund.IsAloneLayoutImage = false;
            this.btnOrderRefund.IsCallMouseDownWhenEnter = true;
            this.btnOrderRefund.IsHideVriticalBorder = false;
            this.btnOrderRefund.IsIgnoreBrushBorder = false;
            this.btnOrderRefund.IsIgnoreEnter = false;
            this.btnOrderRefund.IsProcessImageWhenDisable = true;
            this.btnOrderRefund.IsProcessTransparentBackground = true;
            this.btnOrderRefund.IsShowTip = false;
            this.btnOrderRefund.Location = new Point(272, 8);
            this.btnOrderRefund.Margin = new Padding(0);
            this.btnOrderRefund.MouseOverBackColor = Color.FromArgb(255, 252, 225);
            this.btnOrderRefund.MouseOverBorderColor = Color.FromArgb(255, 66, 54);
            this.btnOrderRefund.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnOrderRefund.Name = "btnOrderRefund";
            this.btnOrderRefund.Radius = 10;
            this.btnOrderRefund.Size = new Size(101, 55);
            this.btnOrderRefund.TabIndex = 34;
            this.btnOrderRefund.TabStop = false;
            this.btnOrderRefund.Text = "整单退款";
            this.btnOrderRefund.TextOffsetX = 0;
            this.btnOrderRefund.TextOffsetY = 0;
            this.btnOrderRefund.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnOrderRefund.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnOrderRefund.Tip.Count = 0;
            this.btnOrderRefund.Tip.Font = new Font("微软雅黑", 9f);
            this.btnOrderRefund.Tip.ForeColor = Color.White;
            this.btnOrderRefund.Tip.OffsetY = 0;
            this.btnOrderRefund.Tip.OffseX = 0;
            this.btnOrderRefund.Tip.Radius = 8;
            this.btnOrderRefund.UseVisualStyleBackColor = false;
            this.btnOrderRefund.Click += new EventHandler(this.buttons_click);
            // 
            // btnCancelRefund
            // 
            this.btnCancelRefund.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnCancelRefund.BackColor = Color.FromArgb(232, 233, 238);
            this.btnCancelRefund.BorderColor = Color.FromArgb(201, 201, 201);
            this.btnCancelRefund.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnCancelRefund.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
            this.btnCancelRefund.CornerTip.ForeColor = Color.White;
            this.btnCancelRefund.CornerTip.Height = 20;
            this.btnCancelRefund.CornerTip.MinValue = 99;
            this.btnCancelRefund.CornerTip.OffsetY = 0;
            this.btnCancelRefund.CornerTip.OffseX = 0;
            this.btnCancelRefund.CornerTip.Value = 0;
            this.btnCancelRefund.CornerTip.Width = 25;
            this.btnCancelRefund.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnCancelRefund.DisabledBorderColor = Color.Silver;
            this.btnCancelRefund.DisableForeColor = SystemColors.GrayText;
            this.btnCancelRefund.FaltStyle = FlatStyle.Flat;
            this.btnCancelRefund.FlatStyle = FlatStyle.Flat;
            this.btnCancelRefund.FocusBackColor = Color.FromArgb(232, 233, 238);
            this.btnCancelRefund.FocusBorderColor = Color.FromArgb(201, 201, 201);
            this.btnCancelRefund.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnCancelRefund.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnCancelRefund.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnCancelRefund.IgnoreFocused = false;
            this.btnCancelRefund.IgnoreMouseOver = true;
            this.btnCancelRefund.IgnoreMouseOverOffset = false;
            this.btnCancelRefund.Image = null;
            this.btnCancelRefund.ImageGrayLevelWhenDisable = 60;
            this.btnCancelRefund.ImageOffsetX = 0;
            this.btnCancelRefund.ImageOffsetY = 0;
            this.btnCancelRefund.IsAloneLayoutImage = false;
            this.btnCancelRefund.IsCallMouseDownWhenEnter = true;
            this.btnCancelRefund.IsHideVriticalBorder = false;
            this.btnCancelRefund.IsIgnoreBrushBorder = false;
            this.btnCancelRefund.IsIgnoreEnter = false;
            this.btnCancelRefund.IsProcessImageWhenDisable = true;
            this.btnCancelRefund.IsProcessTransparentBackground = true;
            this.btnCancelRefund.IsShowTip = false;
            this.btnCancelRefund.Location = new Point(163, 8);
            this.btnCancelRefund.Margin = new Padding(0);
            this.btnCancelRefund.MouseOverBackColor = Color.FromArgb(232, 233, 238);
            this.btnCancelRefund.MouseOverBorderColor = Color.FromArgb(201, 201, 201);
            this.btnCancelRefund.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnCancelRefund.Name = "btnCancelRefund";
            this.btnCancelRefund.Radius = 10;
            this.btnCancelRefund.Size = new Size(101, 55);
            this.btnCancelRefund.TabIndex = 33;
            this.btnCancelRefund.TabStop = false;
            this.btnCancelRefund.Text = "取消";
            this.btnCancelRefund.TextOffsetX = 0;
            this.btnCancelRefund.TextOffsetY = 0;
            this.btnCancelRefund.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnCancelRefund.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnCancelRefund.Tip.Count = 0;
            this.btnCancelRefund.Tip.Font = new Font("微软雅黑", 9f);
            this.btnCancelRefund.Tip.ForeColor = Color.White;
            this.btnCancelRefund.Tip.OffsetY = 0;
            this.btnCancelRefund.Tip.OffseX = 0;
            this.btnCancelRefund.Tip.Radius = 8;
            this.btnCancelRefund.UseVisualStyleBackColor = false;
            this.btnCancelRefund.Click += new EventHandler(this.buttons_click);
            // 
            // pnlDefault
            // 
            this.pnlDefault.Controls.Add(this.cmbPrintMode);
            this.pnlDefault.Controls.Add(this.btnRefund);
            this.pnlDefault.Controls.Add(this.btnResetAccount);
            this.pnlDefault.Controls.Add(this.btnPrint);
            this.pnlDefault.Dock = DockStyle.Top;
            this.pnlDefault.Location = new Point(0, 0);
            this.pnlDefault.Name = "pnlDefault";
            this.pnlDefault.Size = new Size(491, 75);
            this.pnlDefault.TabIndex = 180;
            // 
            // btnRefund
            // 
            this.btnRefund.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnRefund.BackColor = Color.FromArgb(255, 252, 225);
            this.btnRefund.BorderColor = Color.FromArgb(255, 66, 54);
            this.btnRefund.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnRefund.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
            this.btnRefund.CornerTip.ForeColor = Color.White;
            this.btnRefund.CornerTip.Height = 20;
            this.btnRefund.CornerTip.MinValue = 99;
            this.btnRefund.CornerTip.OffsetY = 0;
            this.btnRefund.CornerTip.OffseX = 0;
            this.btnRefund.CornerTip.Value = 0;
            this.btnRefund.CornerTip.Width = 25;
            this.btnRefund.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnRefund.DisabledBorderColor = Color.Silver;
            this.btnRefund.DisableForeColor = SystemColors.GrayText;
            this.btnRefund.FaltStyle = FlatStyle.Flat;
            this.btnRefund.FlatStyle = FlatStyle.Flat;
            this.btnRefund.FocusBackColor = Color.FromArgb(255, 252, 225);
            this.btnRefund.FocusBorderColor = Color.FromArgb(255, 66, 54);
            this.btnRefund.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnRefund.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnRefund.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnRefund.IgnoreFocused = false;
            this.btnRefund.IgnoreMouseOver = true;
            this.btnRefund.IgnoreMouseOverOffset = false;
            this.btnRefund.Image = null;
            this.btnRefund.ImageGrayLevelWhenDisable = 60;
            this.btnRefund.ImageOffsetX = 0;
            this.btnRefund.ImageOffsetY = 0;
            this.btnRefund.IsAloneLayoutImage = false;
            this.btnRefund.IsCallMouseDownWhenEnter = true;
            this.btnRefund.IsHideVriticalBorder = false;
            this.btnRefund.IsIgnoreBrushBorder = false;
            this.btnRefund.IsIgnoreEnter = false;
            this.btnRefund.IsProcessImageWhenDisable = true;
            this.btnRefund.IsProcessTransparentBackground = true;
            this.btnRefund.IsShowTip = false;
            this.btnRefund.Location = new Point(380, 9);
            this.btnRefund.Margin = new Padding(0);
            this.btnRefund.MouseOverBackColor = Color.FromArgb(255, 252, 225);
            this.btnRefund.MouseOverBorderColor = Color.FromArgb(255, 66, 54);
            this.btnRefund.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.Radius = 10;
            this.btnRefund.Size = new Size(101, 55);
            this.btnRefund.TabIndex = 35;
            this.btnRefund.TabStop = false;
            this.btnRefund.Text = "退款";
            this.btnRefund.TextOffsetX = 0;
            this.btnRefund.TextOffsetY = 0;
            this.btnRefund.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnRefund.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnRefund.Tip.Count = 0;
            this.btnRefund.Tip.Font = new Font("微软雅黑", 9f);
            this.btnRefund.Tip.ForeColor = Color.White;
            this.btnRefund.Tip.OffsetY = 0;
            this.btnRefund.Tip.OffseX = 0;
            this.btnRefund.Tip.Radius = 8;
            this.btnRefund.UseVisualStyleBackColor = false;
            this.btnRefund.Click += new EventHandler(this.buttons_click);
            // 
            // btnResetAccount
            // 
            this.btnResetAccount.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnResetAccount.BackColor = Color.FromArgb(255, 252, 225);
            this.btnResetAccount.BorderColor = Color.FromArgb(255, 66, 54);
            this.btnResetAccount.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnResetAccount.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
            this.btnResetAccount.CornerTip.ForeColor = Color.White;
            this.btnResetAccount.CornerTip.Height = 20;
            this.btnResetAccount.CornerTip.MinValue = 99;
            this.btnResetAccount.CornerTip.OffsetY = 0;
            this.btnResetAccount.CornerTip.OffseX = 0;
            this.btnResetAccount.CornerTip.Value = 0;
            this.btnResetAccount.CornerTip.Width = 25;
            this.btnResetAccount.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnResetAccount.DisabledBorderColor = Color.Silver;
            this.btnResetAccount.DisableForeColor = SystemColors.GrayText;
            this.btnResetAccount.FaltStyle = FlatStyle.Flat;
            this.btnResetAccount.FlatStyle = FlatStyle.Flat;
            this.btnResetAccount.FocusBackColor = Color.FromArgb(255, 252, 225);
            this.btnResetAccount.FocusBorderColor = Color.FromArgb(255, 66, 54);
            this.btnResetAccount.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnResetAccount.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnResetAccount.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnResetAccount.IgnoreFocused = false;
            this.btnResetAccount.IgnoreMouseOver = true;
            this.btnResetAccount.IgnoreMouseOverOffset = false;
            this.btnResetAccount.Image = null;
            this.btnResetAccount.ImageGrayLevelWhenDisable = 60;
            this.btnResetAccount.ImageOffsetX = 0;
            this.btnResetAccount.ImageOffsetY = 0;
            this.btnResetAccount.IsAloneLayoutImage = false;
            this.btnResetAccount.IsCallMouseDownWhenEnter = true;
            this.btnResetAccount.IsHideVriticalBorder = false;
            this.btnResetAccount.IsIgnoreBrushBorder = false;
            this.btnResetAccount.IsIgnoreEnter = false;
            this.btnResetAccount.IsProcessImageWhenDisable = true;
            this.btnResetAccount.IsProcessTransparentBackground = true;
            this.btnResetAccount.IsShowTip = false;
            this.btnResetAccount.Location = new Point(271, 9);
            this.btnResetAccount.Margin = new Padding(0);
            this.btnResetAccount.MouseOverBackColor = Color.FromArgb(255, 252, 225);
            this.btnResetAccount.MouseOverBorderColor = Color.FromArgb(255, 66, 54);
            this.btnResetAccount.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnResetAccount.Name = "btnResetAccount";
            this.btnResetAccount.Radius = 10;
            this.btnResetAccount.Size = new Size(101, 55);
            this.btnResetAccount.TabIndex = 34;
            this.btnResetAccount.TabStop = false;
            this.btnResetAccount.Text = "重新结账";
            this.btnResetAccount.TextOffsetX = 0;
            this.btnResetAccount.TextOffsetY = 0;
            this.btnResetAccount.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnResetAccount.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnResetAccount.Tip.Count = 0;
            this.btnResetAccount.Tip.Font = new Font("微软雅黑", 9f);
            this.btnResetAccount.Tip.ForeColor = Color.White;
            this.btnResetAccount.Tip.OffsetY = 0;
            this.btnResetAccount.Tip.OffseX = 0;
            this.btnResetAccount.Tip.Radius = 8;
            this.btnResetAccount.UseVisualStyleBackColor = false;
            this.btnResetAccount.Click += new EventHandler(this.buttons_click);
            // 
            // btnPrint
            // 
            this.btnPrint.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnPrint.BackColor = Color.FromArgb(255, 252, 225);
            this.btnPrint.BorderColor = Color.FromArgb(255, 66, 54);
            this.btnPrint.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnPrint.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
            this.btnPrint.CornerTip.ForeColor = Color.White;
            this.btnPrint.CornerTip.Height = 20;
            this.btnPrint.CornerTip.MinValue = 99;
            this.btnPrint.CornerTip.OffsetY = 0;
            this.btnPrint.CornerTip.OffseX = 0;
            this.btnPrint.CornerTip.Value = 0;
            this.btnPrint.CornerTip.Width = 25;
            this.btnPrint.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnPrint.DisabledBorderColor = Color.Silver;
            this.btnPrint.DisableForeColor = SystemColors.GrayText;
            this.btnPrint.FaltStyle = FlatStyle.Flat;
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.FocusBackColor = Color.FromArgb(255, 252, 225);
            this.btnPrint.FocusBorderColor = Color.FromArgb(255, 66, 54);
            this.btnPrint.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnPrint.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnPrint.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnPrint.IgnoreFocused = false;
            this.btnPrint.IgnoreMouseOver = true;
            this.btnPrint.IgnoreMouseOverOffset = false;
            this.btnPrint.Image = null;
            this.btnPrint.ImageGrayLevelWhenDisable = 60;
            this.btnPrint.ImageOffsetX = 0;
            this.btnPrint.ImageOffsetY = 0;
            this.btnPrint.IsAloneLayoutImage = false;
            this.btnPrint.IsCallMouseDownWhenEnter = true;
            this.btnPrint.IsHideVriticalBorder = false;
            this.btnPrint.IsIgnoreBrushBorder = false;
            this.btnPrint.IsIgnoreEnter = false;
            this.btnPrint.IsProcessImageWhenDisable = true;
            this.btnPrint.IsProcessTransparentBackground = true;
            this.btnPrint.IsShowTip = false;
            this.btnPrint.Location = new Point(162, 9);
            this.btnPrint.Margin = new Padding(0);
            this.btnPrint.MouseOverBackColor = Color.FromArgb(255, 252, 225);
            this.btnPrint.MouseOverBorderColor = Color.FromArgb(255, 66, 54);
            this.btnPrint.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Radius = 10;
            this.btnPrint.Size = new Size(101, 55);
            this.btnPrint.TabIndex = 33;
            this.btnPrint.TabStop = false;
            this.btnPrint.Text = "打印";
            this.btnPrint.TextOffsetX = 0;
            this.btnPrint.TextOffsetY = 0;
            this.btnPrint.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnPrint.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnPrint.Tip.Count = 0;
            this.btnPrint.Tip.Font = new Font("微软雅黑", 9f);
            this.btnPrint.Tip.ForeColor = Color.White;
            this.btnPrint.Tip.OffsetY = 0;
            this.btnPrint.Tip.OffseX = 0;
            this.btnPrint.Tip.Radius = 8;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.buttons_click);
            // 
            // areaLeft
            // 
            this.areaLeft.Controls.Add(this.btnPrevious);
            this.areaLeft.Controls.Add(this.btnNext);
            this.areaLeft.Dock = DockStyle.Left;
            this.areaLeft.Location = new Point(0, 0);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Size = new Size(186, 150);
            this.areaLeft.TabIndex = 182;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPrevious.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnPrevious.BackColor = Color.FromArgb(232, 233, 238);
            this.btnPrevious.BorderColor = Color.FromArgb(201, 201, 201);
            this.btnPrevious.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnPrevious.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
            this.btnPrevious.CornerTip.ForeColor = Color.White;
            this.btnPrevious.CornerTip.Height = 20;
            this.btnPrevious.CornerTip.MinValue = 99;
            this.btnPrevious.CornerTip.OffsetY = 0;
            this.btnPrevious.CornerTip.OffseX = 0;
            this.btnPrevious.CornerTip.Value = 0;
            this.btnPrevious.CornerTip.Width = 25;
            this.btnPrevious.Cursor = Cursors.Hand;
            this.btnPrevious.DisabledBackColor = Color.FromArgb(240, 240, 240);
            this.btnPrevious.DisabledBorderColor = Color.Silver;
            this.btnPrevious.DisableForeColor = SystemColors.GrayText;
            this.btnPrevious.FaltStyle = FlatStyle.Flat;
            this.btnPrevious.FlatStyle = FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = Color.FromArgb(232, 233, 238);
            this.btnPrevious.FocusBorderColor = Color.FromArgb(201, 201, 201);
            this.btnPrevious.FocusForeColor = Color.Silver;
            this.btnPrevious.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnPrevious.ForeColor = Color.White;
            this.btnPrevious.IgnoreFocused = false;
            this.btnPrevious.IgnoreMouseOver = true;
            this.btnPrevious.IgnoreMouseOverOffset = false;
            this.btnPrevious.Image = Properties.Resources.arrow_s0_up;
            this.btnPrevious.ImageGrayLevelWhenDisable = 60;
            this.btnPrevious.ImageOffsetX = 0;
            this.btnPrevious.ImageOffsetY = 3;
            this.btnPrevious.IsAloneLayoutImage = false;
            this.btnPrevious.IsCallMouseDownWhenEnter = true;
            this.btnPrevious.IsHideVriticalBorder = false;
            this.btnPrevious.IsIgnoreBrushBorder = false;
            this.btnPrevious.IsIgnoreEnter = false;
            this.btnPrevious.IsProcessImageWhenDisable = true;
            this.btnPrevious.IsProcessTransparentBackground = true;
            this.btnPrevious.IsShowTip = false;
            this.btnPrevious.Location = new Point(9, 9);
            this.btnPrevious.Margin = new Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = Color.FromArgb(232, 233, 238);
            this.btnPrevious.MouseOverBorderColor = Color.FromArgb(201, 201, 201);
            this.btnPrevious.MouseOverForeColor = Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new Size(82, 55);
            this.btnPrevious.TabIndex = 65;
            this.btnPrevious.TextAlign = ContentAlignment.BottomCenter;
            this.btnPrevious.TextOffsetX = 2;
            this.btnPrevious.TextOffsetY = 1;
            this.btnPrevious.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnPrevious.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new Font("微软雅黑", 9f);
            this.btnPrevious.Tip.ForeColor = Color.White;
            this.btnPrevious.Tip.OffsetY = 0;
            this.btnPrevious.Tip.OffseX = 0;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new EventHandler(this.buttons_click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnNext.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnNext.BackColor = Color.FromArgb(232, 233, 238);
            this.btnNext.BorderColor = Color.FromArgb(201, 201, 201);
            this.btnNext.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnNext.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
            this.btnNext.CornerTip.ForeColor = Color.White;
            this.btnNext.CornerTip.Height = 20;
            this.btnNext.CornerTip.MinValue = 99;
            this.btnNext.CornerTip.OffsetY = 0;
            this.btnNext.CornerTip.OffseX = 0;
            this.btnNext.CornerTip.Value = 0;
            this.btnNext.CornerTip.Width = 25;
            this.btnNext.Cursor = Cursors.Hand;
            this.btnNext.DisabledBackColor = Color.FromArgb(240, 240, 240);
            this.btnNext.DisabledBorderColor = Color.Silver;
            this.btnNext.DisableForeColor = SystemColors.GrayText;
            this.btnNext.FaltStyle = FlatStyle.Flat;
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.FocusBackColor = Color.FromArgb(232, 233, 238);
            this.btnNext.FocusBorderColor = Color.FromArgb(201, 201, 201);
            this.btnNext.FocusForeColor = Color.Silver;
            this.btnNext.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnNext.ForeColor = Color.White;
            this.btnNext.IgnoreFocused = false;
            this.btnNext.IgnoreMouseOver = true;
            this.btnNext.IgnoreMouseOverOffset = false;
            this.btnNext.Image = Properties.Resources.arrow_s0_down;
            this.btnNext.ImageGrayLevelWhenDisable = 60;
            this.btnNext.ImageOffsetX = 0;
            this.btnNext.ImageOffsetY = 3;
            this.btnNext.IsAloneLayoutImage = false;
            this.btnNext.IsCallMouseDownWhenEnter = true;
            this.btnNext.IsHideVriticalBorder = false;
            this.btnNext.IsIgnoreBrushBorder = false;
            this.btnNext.IsIgnoreEnter = false;
            this.btnNext.IsProcessImageWhenDisable = true;
            this.btnNext.IsProcessTransparentBackground = true;
            this.btnNext.IsShowTip = false;
            this.btnNext.Location = new Point(100, 9);
            this.btnNext.Margin = new Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = Color.FromArgb(232, 233, 238);
            this.btnNext.MouseOverBorderColor = Color.FromArgb(201, 201, 201);
            this.btnNext.MouseOverForeColor = Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new Size(82, 55);
            this.btnNext.TabIndex = 64;
            this.btnNext.TextAlign = ContentAlignment.BottomCenter;
            this.btnNext.TextOffsetX = 2;
            this.btnNext.TextOffsetY = 1;
            this.btnNext.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnNext.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new Font("微软雅黑", 9f);
            this.btnNext.Tip.ForeColor = Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new EventHandler(this.buttons_click);
            // 
            // areaRight
            // 
            this.areaRight.Controls.Add(this.pnlRefund);
            this.areaRight.Controls.Add(this.pnlDefault);
            this.areaRight.Dock = DockStyle.Fill;
            this.areaRight.Location = new Point(186, 0);
            this.areaRight.Name = "areaRight";
            this.areaRight.Size = new Size(491, 150);
            this.areaRight.TabIndex = 183;
            // 
            // cmbPrintMode
            // 
            this.cmbPrintMode.ArrowStyle = (ArrowStyle)2;
            this.cmbPrintMode.BackColor = Color.White;
            this.cmbPrintMode.BorderColor = Color.Silver;
            this.cmbPrintMode.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.cmbPrintMode.ForeColor = Color.FromArgb(75, 75, 75);
            this.cmbPrintMode.Location = new Point(16, 9);
            this.cmbPrintMode.Margin = new Padding(4);
            this.cmbPrintMode.Name = "cmbPrintMode";
            this.cmbPrintMode.OffsetY = 2;
            this.cmbPrintMode.Padding = new Padding(0, 2, 0, 0);
            this.cmbPrintMode.Radius = 12;
            this.cmbPrintMode.Size = new Size(133, 36);
            this.cmbPrintMode.TabIndex = 167;
            // 
            // ButtonsFooter
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.areaRight);
            this.Controls.Add(this.areaLeft);
            this.Name = "ButtonsFooter";
            this.Size = new Size(677, 150);
            this.pnlRefund.ResumeLayout(false);
            this.pnlDefault.ResumeLayout(false);
            this.areaLeft.ResumeLayout(false);
            this.areaRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
