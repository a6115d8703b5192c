/*
 * Shows the header of an order detail: source, flow number, order number, receiver, address,
 * arrival time and pay state, all read from the order held in mainForm.Bean.OrderData. The owner
 * calls RefreshData whenever the current order changes. That call fills or clears the labels,
 * enables or disables the two buttons, and grows the parent so every row stays visible. Both
 * buttons route through one click handler: Copy puts the order number on the clipboard and starts
 * a data upload, and Print passes the current order to TakeawayProxy.PrintOrder.
 */
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Net
{
    public class NetHeader : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Source of the current order. Every action, and RefreshData, reads
        /// mainForm.Bean.OrderData fresh each time rather than caching it.
        /// </summary>
        private FrmMain mainForm;
        /// <summary>
        /// Read only when no order is selected, to show the name of the order list's current
        /// source.
        /// </summary>
        private DefaultView view;
        private NetDetail detail;

        public NetHeader(FrmMain _mainForm, DefaultView _view, NetDetail _detail)
        {
            this.InitializeComponent();
            this.mainForm = _mainForm;
            this.view = _view;
            this.detail = _detail;
            this.btnPrint.Visible = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
            this.SetEnabled();
        }

        /// <summary>
        /// Shared handler for both buttons, dispatched on the control's Name. Renaming a button in
        /// the designer silently stops its action. With no current order it returns before logging
        /// anything.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            if (this.mainForm == null || this.mainForm.Bean.OrderData == null)
            {
                return;
            }
            // The click is logged with the button name, its text and the order number before the
            // action runs.
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]单据[{2}]:{3}", new object[]
			{
				(sender as System.Windows.Forms.Control).Name,
				(sender as System.Windows.Forms.Control).Text,
				this.mainForm.Bean.OrderData.OrderNo,
				"NetHeader"
			}), GLogEnum.User);
            string name = (sender as System.Windows.Forms.Control).Name;
            if (name == "btnCopy")
            {
                this.Copy();
                return;
            }
            // A sender with any other name is ignored.
            if (!(name == "btnPrint"))
            {
                return;
            }
            this.Print();
        }

        /// <summary>
        /// When there is no order, the source label shows the order list's current source name,
        /// every value label is cleared and both buttons are disabled.
        /// </summary>
        public void RefreshData()
        {
            SaleOrderData orderData = this.mainForm.Bean.OrderData;
            // The caption is reset on each call because the self-take branch below may relabel it;
            // without this reset, a pick-up caption would stay on the next delivery order.
            this.lblArriveAddress.Text = "收货地址:";
            if (orderData != null)
            {
                this.lblFromType.Text = SaleOrderTool.GetFromTypeText(orderData.FromType);
                this.txtFlowNo.Text = orderData.ThirdFlowNo;

                this.txtOrderNo.Text = orderData.OrderNo;
                this.txtCustomerName.Text = orderData.CustomerInfo.CustomerName;
                this.txtTelephone.Text = orderData.CustomerInfo.Telephone;
                this.txtArriveAddress.Text = orderData.CustomerInfo.ArriveAddress;
                // For XiaoeTongSelf self-take orders, the address row shows CardNo under a pick-up
                // caption instead of the address.
                if (orderData.FromType == OrderFromType.XiaoeTongSelf && orderData.OrderDeliverType == OrderDeliverType.SelfTake)
                {
                    this.lblArriveAddress.Text = "取餐号:";
                    this.txtArriveAddress.Text = orderData.CardNo;
                }
                string arriveTimeHint = "尽快送达";
                if (orderData.OrderDeliverType == OrderDeliverType.SelfTake)
                {
                    arriveTimeHint = "现在下单";
                }
                // An ArriveNote starting with "1900" counts as having no set time, so a hint is
                // shown: "尽快送达" for delivery or "现在下单" for self-take.
                this.txtArriveTime.Text = (orderData.CustomerInfo.ArriveNote.StartsWith("1900") ? arriveTimeHint : orderData.CustomerInfo.ArriveNote);
                this.txtPayState.Text = SaleOrderTool.GetPayStateText(orderData.PayState);

                btnCopy.Enabled = true;
                btnPrint.Enabled = true;
            }
            else
            {
                this.lblFromType.Text = view.orderList.sourceList.CurrentData.OrderSourceName;
                this.txtFlowNo.Text = "";
                this.txtOrderNo.Text = "";
                this.txtCustomerName.Text = "";
                this.txtTelephone.Text = "";
                this.txtArriveAddress.Text = "";
                this.txtArriveTime.Text = "";
                this.txtPayState.Text = "";

                btnCopy.Enabled = false;
                btnPrint.Enabled = false;
            }
            // The address row is resized to fit its text, using the order-number row height as the
            // base. Because the rows dock to the top, the rows below it shift down.
            this.trArriveAddress.Height = UIAssistor.GetControlAutoHeight(this.txtArriveAddress, this.trOrderNo.Height);
            // The parent only grows here. Example: the address row goes from 30 to 60, so
            // trPayState's bottom moves from 180 to 210 and a parent shorter than 220 becomes 220.
            if (this.trPayState.Bottom + 10 > this.Parent.Height)
            {
                this.Parent.Height = this.trPayState.Bottom + 10;
            }
            this.SetEnabled();
        }
        private void InitFace()
        {
        }

        /// <summary>
        /// Does nothing when no order number is shown. Exceptions are logged and not rethrown.
        /// </summary>
        private void Copy()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.txtOrderNo.Text))
                {
                    System.Windows.Forms.Clipboard.SetDataObject(this.txtOrderNo.Text);
                    // The prompt names the field from its caption with colons removed, e.g. "订单编号:
                    // " becomes "订单编号".
                    SysUIAssistor.ShowPrompt(string.Format("成功复制{0}[{1}]", this.lblOrderNo.Text.Replace(":", "").Trim(), this.txtOrderNo.Text), "", 0, 0, 0, null, false);
                    new DataExchangeProxy().UploadData(true);
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog("error from NetHeader.Copy(),原因:" + e.Message, GLogEnum.System);
            }
        }

        private void Print()
        {
            try
            {
                // Takes the order current at click time. buttons_click has already returned if it
                // is null. Exceptions are logged and not rethrown.
                SaleOrderData orderData = this.mainForm.Bean.OrderData;
                TakeawayProxy TakeawayProxy = new TakeawayProxy();
                TakeawayProxy.PrintOrder(orderData);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog("error from NetHeader.Print(),原因:" + e.Message, GLogEnum.System);
            }
        }

        public void SetEnabled()
        {
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows docked Top stack in reverse order of Controls.Add, so trTitle, added last among
        /// them, sits at the top. spLine docks to the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFlowNo = new System.Windows.Forms.Label();
            this.lblFromType = new System.Windows.Forms.Label();
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.txtPayState = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.Label();
            this.lblPayState = new System.Windows.Forms.Label();
            this.lblCustomerName = new System.Windows.Forms.Label();
            this.txtArriveTime = new System.Windows.Forms.Label();
            this.txtCustomerName = new System.Windows.Forms.Label();
            this.lblArriveTime = new System.Windows.Forms.Label();
            this.lblArriveAddress = new System.Windows.Forms.Label();
            this.txtArriveAddress = new System.Windows.Forms.Label();
            this.txtFlowNo = new System.Windows.Forms.Label();
            this.txtTelephone = new System.Windows.Forms.Label();
            this.trTitle = new System.Windows.Forms.Panel();
            this.btnPrint = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.trOrderNo = new System.Windows.Forms.Panel();
            this.btnCopy = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.trReceiver = new System.Windows.Forms.Panel();
            this.trArriveAddress = new System.Windows.Forms.Panel();
            this.trArriveTime = new System.Windows.Forms.Panel();
            this.trPayState = new System.Windows.Forms.Panel();
            this.spLine = new Microsoft.WinControls.LineSpeator();
            this.trTitle.SuspendLayout();
            this.trOrderNo.SuspendLayout();
            this.trReceiver.SuspendLayout();
            this.trArriveAddress.SuspendLayout();
            this.trArriveTime.SuspendLayout();
            this.trPayState.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFlowNo
            // 
            this.lblFlowNo.AutoSize = true;
            this.lblFlowNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFlowNo.Location = new System.Drawing.Point(1, 6);
            this.lblFlowNo.Name = "lblFlowNo";
            this.lblFlowNo.Size = new System.Drawing.Size(74, 22);
            this.lblFlowNo.TabIndex = 15;
            this.lblFlowNo.Text = "订单流水";
            // 
            // lblFromType
            // 
            this.lblFromType.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblFromType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFromType.ForeColor = System.Drawing.Color.FromArgb(255, 114, 104);
            this.lblFromType.Location = new System.Drawing.Point(250, 0);
            this.lblFromType.Name = "lblFromType";
            this.lblFromType.Size = new System.Drawing.Size(74, 30);
            this.lblFromType.TabIndex = 17;
            this.lblFromType.Text = "美团外卖";
            this.lblFromType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOrderNo.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderNo.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.lblOrderNo.Location = new System.Drawing.Point(0, 0);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(77, 30);
            this.lblOrderNo.TabIndex = 17;
            this.lblOrderNo.Text = "订单编号: ";
            this.lblOrderNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPayState
            // 
            this.txtPayState.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtPayState.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayState.Location = new System.Drawing.Point(77, 0);
            this.txtPayState.Name = "txtPayState";
            this.txtPayState.Size = new System.Drawing.Size(213, 30);
            this.txtPayState.TabIndex = 26;
            this.txtPayState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtOrderNo.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderNo.Location = new System.Drawing.Point(77, 0);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(213, 30);
            this.txtOrderNo.TabIndex = 18;
            this.txtOrderNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPayState
            // 
            this.lblPayState.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPayState.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayState.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.lblPayState.Location = new System.Drawing.Point(0, 0);
            this.lblPayState.Name = "lblPayState";
            this.lblPayState.Size = new System.Drawing.Size(77, 30);
            this.lblPayState.TabIndex = 25;
            this.lblPayState.Text = "支付状态: ";
            this.lblPayState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCustomerName
            // 
            this.lblCustomerName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCustomerName.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCustomerName.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.lblCustomerName.Location = new System.Drawing.Point(0, 0);
            this.lblCustomerName.Name = "lblCustomerName";
            this.lblCustomerName.Size = new System.Drawing.Size(77, 30);
            this.lblCustomerName.TabIndex = 19;
            this.lblCustomerName.Text = "收货人: ";
            this.lblCustomerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtArriveTime
            // 
            this.txtArriveTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtArriveTime.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtArriveTime.Location = new System.Drawing.Point(77, 0);
            this.txtArriveTime.Name = "txtArriveTime";
            this.txtArriveTime.Size = new System.Drawing.Size(213, 30);
            this.txtArriveTime.TabIndex = 24;
            this.txtArriveTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCustomerName
            // 
            this.txtCustomerName.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtCustomerName.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCustomerName.Location = new System.Drawing.Point(77, 0);
            this.txtCustomerName.Name = "txtCustomerName";
            this.txtCustomerName.Size = new System.Drawing.Size(142, 30);
            this.txtCustomerName.TabIndex = 20;
            this.txtCustomerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblArriveTime
            // 
            this.lblArriveTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblArriveTime.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblArriveTime.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.lblArriveTime.Location = new System.Drawing.Point(0, 0);
            this.lblArriveTime.Name = "lblArriveTime";
            this.lblArriveTime.Size = new System.Drawing.Size(77, 30);
            this.lblArriveTime.TabIndex = 23;
            this.lblArriveTime.Text = "送达时间: ";
            this.lblArriveTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblArriveAddress
            // 
            this.lblArriveAddress.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblArriveAddress.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblArriveAddress.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.lblArriveAddress.Location = new System.Drawing.Point(0, 0);
            this.lblArriveAddress.Name = "lblArriveAddress";
            this.lblArriveAddress.Size = new System.Drawing.Size(77, 30);
            this.lblArriveAddress.TabIndex = 21;
            this.lblArriveAddress.Text = "收货地址: ";
            this.lblArriveAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtArriveAddress
            // 
            this.txtArriveAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtArriveAddress.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtArriveAddress.Location = new System.Drawing.Point(77, 0);
            this.txtArriveAddress.Name = "txtArriveAddress";
            this.txtArriveAddress.Size = new System.Drawing.Size(300, 30);
            this.txtArriveAddress.TabIndex = 22;
            this.txtArriveAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFlowNo
            // 
            this.txtFlowNo.AutoSize = true;
            this.txtFlowNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtFlowNo.Location = new System.Drawing.Point(78, 6);
            this.txtFlowNo.Name = "txtFlowNo";
            this.txtFlowNo.Size = new System.Drawing.Size(60, 22);
            this.txtFlowNo.TabIndex = 27;
            this.txtFlowNo.Text = "#0001";
            // 
            // txtTelephone
            // 
            this.txtTelephone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.txtTelephone.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTelephone.Location = new System.Drawing.Point(237, 0);
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new System.Drawing.Size(140, 30);
            this.txtTelephone.TabIndex = 28;
            this.txtTelephone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trTitle
            // 
            this.trTitle.Controls.Add(this.lblFromType);
            this.trTitle.Controls.Add(this.btnPrint);
            this.trTitle.Controls.Add(this.lblFlowNo);
            this.trTitle.Controls.Add(this.txtFlowNo);
            this.trTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.trTitle.Location = new System.Drawing.Point(0, 0);
            this.trTitle.Name = "trTitle";
            this.trTitle.Size = new System.Drawing.Size(377, 30);
            this.trTitle.TabIndex = 50;
            // 
            // btnPrint
            // 
            this.btnPrint.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrint.BackColor = System.Drawing.Color.White;
            this.btnPrint.BorderColor = System.Drawing.Color.Silver;
            this.btnPrint.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnPrint.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrint.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPrint.CornerTip.Height = 20;
            this.btnPrint.CornerTip.MinValue = 99;
            this.btnPrint.CornerTip.OffsetY = 0;
            this.btnPrint.CornerTip.OffseX = 0;
            this.btnPrint.CornerTip.Value = 0;
            this.btnPrint.CornerTip.Width = 25;
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.DisabledBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPrint.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrint.DisableForeColor = System.Drawing.Color.Gray;
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPrint.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.FocusBackColor = System.Drawing.Color.White;
            this.btnPrint.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnPrint.FocusForeColor = System.Drawing.Color.Black;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.IgnoreFocused = false;
            this.btnPrint.IgnoreMouseOver = true;
            this.btnPrint.IgnoreMouseOverOffset = false;
            this.btnPrint.Image = null;
            this.btnPrint.ImageGrayLevelWhenDisable = 60;
            this.btnPrint.ImageOffsetX = 6;
            this.btnPrint.ImageOffsetY = 3;
            this.btnPrint.IsAloneLayoutImage = false;
            this.btnPrint.IsCallMouseDownWhenEnter = true;
            this.btnPrint.IsHideVriticalBorder = false;
            this.btnPrint.IsIgnoreBrushBorder = false;
            this.btnPrint.IsIgnoreEnter = false;
            this.btnPrint.IsProcessImageWhenDisable = true;
            this.btnPrint.IsProcessTransparentBackground = true;
            this.btnPrint.IsShowTip = false;
            this.btnPrint.Location = new System.Drawing.Point(324, 0);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(8, 2, 2, 8);
            this.btnPrint.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnPrint.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPrint.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Radius = 8;
            this.btnPrint.Size = new System.Drawing.Size(53, 30);
            this.btnPrint.TabIndex = 79;
            this.btnPrint.Text = "重印";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrint.TextOffsetX = 0;
            this.btnPrint.TextOffsetY = 2;
            this.btnPrint.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPrint.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnPrint.Tip.Count = 0;
            this.btnPrint.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrint.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Tip.OffsetY = 0;
            this.btnPrint.Tip.OffseX = 0;
            this.btnPrint.Tip.Radius = 8;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.buttons_click);
            // 
            // trOrderNo
            // 
            this.trOrderNo.Controls.Add(this.btnCopy);
            this.trOrderNo.Controls.Add(this.txtOrderNo);
            this.trOrderNo.Controls.Add(this.lblOrderNo);
            this.trOrderNo.Dock = System.Windows.Forms.DockStyle.Top;
            this.trOrderNo.Location = new System.Drawing.Point(0, 30);
            this.trOrderNo.Name = "trOrderNo";
            this.trOrderNo.Size = new System.Drawing.Size(377, 30);
            this.trOrderNo.TabIndex = 51;
            // 
            // btnCopy
            // 
            this.btnCopy.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnCopy.BackColor = System.Drawing.Color.White;
            this.btnCopy.BorderColor = System.Drawing.Color.Silver;
            this.btnCopy.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnCopy.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCopy.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCopy.CornerTip.Height = 20;
            this.btnCopy.CornerTip.MinValue = 99;
            this.btnCopy.CornerTip.OffsetY = 0;
            this.btnCopy.CornerTip.OffseX = 0;
            this.btnCopy.CornerTip.Value = 0;
            this.btnCopy.CornerTip.Width = 25;
            this.btnCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCopy.DisabledBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCopy.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCopy.DisableForeColor = System.Drawing.Color.Gray;
            this.btnCopy.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCopy.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopy.FocusBackColor = System.Drawing.Color.White;
            this.btnCopy.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnCopy.FocusForeColor = System.Drawing.Color.Black;
            this.btnCopy.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCopy.ForeColor = System.Drawing.Color.Black;
            this.btnCopy.IgnoreFocused = false;
            this.btnCopy.IgnoreMouseOver = true;
            this.btnCopy.IgnoreMouseOverOffset = false;
            this.btnCopy.Image = null;
            this.btnCopy.ImageGrayLevelWhenDisable = 60;
            this.btnCopy.ImageOffsetX = 6;
            this.btnCopy.ImageOffsetY = 3;
            this.btnCopy.IsAloneLayoutImage = false;
            this.btnCopy.IsCallMouseDownWhenEnter = true;
            this.btnCopy.IsHideVriticalBorder = false;
            this.btnCopy.IsIgnoreBrushBorder = false;
            this.btnCopy.IsIgnoreEnter = false;
            this.btnCopy.IsProcessImageWhenDisable = true;
            this.btnCopy.IsProcessTransparentBackground = true;
            this.btnCopy.IsShowTip = false;
            this.btnCopy.Location = new System.Drawing.Point(324, 0);
            this.btnCopy.Margin = new System.Windows.Forms.Padding(8, 2, 2, 8);
            this.btnCopy.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnCopy.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnCopy.MouseOverForeColor = System.Drawing.Color.White;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Radius = 8;
            this.btnCopy.Size = new System.Drawing.Size(53, 30);
            this.btnCopy.TabIndex = 79;
            this.btnCopy.Text = "复制";
            this.btnCopy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCopy.TextOffsetX = 0;
            this.btnCopy.TextOffsetY = 2;
            this.btnCopy.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCopy.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnCopy.Tip.Count = 0;
            this.btnCopy.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCopy.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCopy.Tip.OffsetY = 0;
            this.btnCopy.Tip.OffseX = 0;
            this.btnCopy.Tip.Radius = 8;
            this.btnCopy.UseVisualStyleBackColor = false;
            this.btnCopy.Click += new System.EventHandler(this.buttons_click);
            // 
            // trReceiver
            // 
            this.trReceiver.Controls.Add(this.txtTelephone);
            this.trReceiver.Controls.Add(this.txtCustomerName);
            this.trReceiver.Controls.Add(this.lblCustomerName);
            this.trReceiver.Dock = System.Windows.Forms.DockStyle.Top;
            this.trReceiver.Location = new System.Drawing.Point(0, 60);
            this.trReceiver.Name = "trReceiver";
            this.trReceiver.Size = new System.Drawing.Size(377, 30);
            this.trReceiver.TabIndex = 52;
            // 
            // trArriveAddress
            // 
            this.trArriveAddress.Controls.Add(this.txtArriveAddress);
            this.trArriveAddress.Controls.Add(this.lblArriveAddress);
            this.trArriveAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.trArriveAddress.Location = new System.Drawing.Point(0, 90);
            this.trArriveAddress.Name = "trArriveAddress";
            this.trArriveAddress.Size = new System.Drawing.Size(377, 30);
            this.trArriveAddress.TabIndex = 53;
            // 
            // trArriveTime
            // 
            this.trArriveTime.Controls.Add(this.txtArriveTime);
            this.trArriveTime.Controls.Add(this.lblArriveTime);
            this.trArriveTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.trArriveTime.Location = new System.Drawing.Point(0, 120);
            this.trArriveTime.Name = "trArriveTime";
            this.trArriveTime.Size = new System.Drawing.Size(377, 30);
            this.trArriveTime.TabIndex = 54;
            // 
            // trPayState
            // 
            this.trPayState.Controls.Add(this.txtPayState);
            this.trPayState.Controls.Add(this.lblPayState);
            this.trPayState.Dock = System.Windows.Forms.DockStyle.Top;
            this.trPayState.Location = new System.Drawing.Point(0, 150);
            this.trPayState.Name = "trPayState";
            this.trPayState.Size = new System.Drawing.Size(377, 30);
            this.trPayState.TabIndex = 55;
            // 
            // spLine
            // 
            this.spLine.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.spLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.spLine.LineColorA = System.Drawing.Color.Gainsboro;
            this.spLine.LineColorB = System.Drawing.Color.White;
            this.spLine.LinePattern = null;
            this.spLine.Location = new System.Drawing.Point(0, 188);
            this.spLine.Name = "spLine";
            this.spLine.OffsetLength = 0;
            this.spLine.ShadowColor = System.Drawing.Color.Empty;
            this.spLine.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.spLine.ShadowWidth = 0;
            this.spLine.Size = new System.Drawing.Size(377, 2);
            this.spLine.TabIndex = 48;
            // 
            // NetHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.trPayState);
            this.Controls.Add(this.trArriveTime);
            this.Controls.Add(this.trArriveAddress);
            this.Controls.Add(this.trReceiver);
            this.Controls.Add(this.trOrderNo);
            this.Controls.Add(this.trTitle);
            this.Controls.Add(this.spLine);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NetHeader";
            this.Size = new System.Drawing.Size(377, 190);
            this.trTitle.ResumeLayout(false);
            this.trTitle.PerformLayout();
            this.trOrderNo.ResumeLayout(false);
            this.trReceiver.ResumeLayout(false);
            this.trArriveAddress.ResumeLayout(false);
            this.trArriveTime.ResumeLayout(false);
            this.trPayState.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblFlowNo;
        private System.Windows.Forms.Label lblFromType;
        private System.Windows.Forms.Label lblOrderNo;
        private System.Windows.Forms.Label txtPayState;
        private System.Windows.Forms.Label txtOrderNo;
        private System.Windows.Forms.Label lblPayState;
        private System.Windows.Forms.Label lblCustomerName;
        private System.Windows.Forms.Label txtArriveTime;
        private System.Windows.Forms.Label txtCustomerName;
        private System.Windows.Forms.Label lblArriveTime;
        private System.Windows.Forms.Label lblArriveAddress;
        private System.Windows.Forms.Label txtArriveAddress;
        private System.Windows.Forms.Label txtFlowNo;
        private System.Windows.Forms.Label txtTelephone;
        private Microsoft.WinControls.LineSpeator spLine;
        private System.Windows.Forms.Panel trTitle;
        private System.Windows.Forms.Panel trOrderNo;
        private System.Windows.Forms.Panel trReceiver;
        private System.Windows.Forms.Panel trArriveAddress;
        private System.Windows.Forms.Panel trArriveTime;
        private System.Windows.Forms.Panel trPayState;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrint;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCopy;
    }
}
