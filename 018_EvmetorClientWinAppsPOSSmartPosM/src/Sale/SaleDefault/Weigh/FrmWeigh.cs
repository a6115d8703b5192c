/*
 * Shows a weighing dialog: the weight comes from a pricing scale or is typed in, and the amount
 * for the item is shown beside it. Each timer tick calls GetWeighValue, which writes the reading
 * into txtWeight. That text change runs SetItemData, which sets Value and the item's SaleQuantity
 * and fills txtPrice. Confirm, reached from the confirm button or Return, checks the typed weight
 * and the remaining sell-off quantity before the dialog closes with OK. InitFace hides
 * ModuleCache.WeightInfoMode while the dialog is open, and FrmWeigh_FormClosing puts the saved
 * value back.
 */
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DropDownIcon;
using Microsoft.WinControls.Default.SelectControl;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Weigh
{
	public class FrmWeigh : FlatDialogBase
	{
        private SaleItemData saleItemData;
        /// <summary>
        /// Last weight read from the scale; the finally block in GetWeighValue writes it back into
        /// txtWeight.
        /// </summary>
        private decimal m_decwgt = 0.00M;
        private bool m_durableFlag;
        private decimal m_value = 0.00M;

        private SellOffProxy sellOffProxy = new SellOffProxy();

		/// <summary>
		/// When null, SetItemData only records Value, and Confirm accepts without any check.
		/// </summary>
		public SaleItemData ItemData { get { return saleItemData; } set { saleItemData = value; } }
        /// <summary>
        /// ModuleCache.WeightInfoMode as it was before InitFace hid it, restored on closing.
        /// </summary>
        private WeightInfoMode weightInfoMode;

        private IContainer components;
        private Label label1;
        private Panel panel3;
        private Panel panel2;
        private Panel panel1;
        private LineSpeator lineSpeatorH;
        private ButtonEx btnconfirm;
        private ButtonEx btncancel;
        private WinSelect txtWeight;
        private LineSpeator lineSpeator1;
        private ButtonEx btnWeight;
        private WinSelect txtPrice;
        private Label label3;
        private Label label2;
        private Label lbhint;
        private System.Windows.Forms.Timer timer;
        private Label label5;
        private Label lblItemName;

        public FrmWeigh(SaleItemData _saleItemData = null)
		{
            InitializeComponent();

            Control.CheckForIllegalCrossThreadCalls = false;
            saleItemData = _saleItemData;
            lblItemName.Text = _saleItemData == null ? "无" : _saleItemData.PrintItemName;
        }

		/// <summary>
		/// Set by SetItemData on every weight change and overwritten by the parse in Confirm.
		/// </summary>
		public decimal Value
		{
			get { return m_value; }
            set { m_value = value; }
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitFace();
        }

        //按钮点击事件
        private void button_Click(object sender, EventArgs e)
        {
            #region 记录日志
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmWeigh", (sender as ButtonEx).Name, (sender as ButtonEx).Text));
            #endregion

            ButtonEx btn = sender as ButtonEx;
            if (btn == null)
                return;
            // Dispatch is by control Name, so the case labels must match the names set in
            // InitializeComponent.
            switch (btn.Name)
            {
                case "btnconfirm":
                    if (Confirm())
                    {
                        // Disposing the timer stops further scale polling before the dialog result
                        // closes the form.
                        timer.Dispose();
                        DialogResult = DialogResult.OK;
                    }
                    break;
                case "btncancel":
                    timer.Dispose();
                    DialogResult = DialogResult.Cancel;
                    break;
                case "btnWeight":
                    // With continuous reading the timer is already running, so a second start is
                    // skipped.
                    if (!timer.Enabled)
                        timer.Start();
                    break;
                default:
                    break;
            }
        }

        //获取重量
        private void timer_tick(object sender, EventArgs e)
        {
            GetWeighValue();
        }

        //设置商品金额
        void TextBox_TextChanged(object sender, EventArgs e)
        {
            decimal wgt = 0.00M;
            // Text that does not parse leaves wgt at 0, so the amount is recalculated as for zero
            // weight.
            decimal.TryParse(txtWeight.Text, out wgt);
            SetItemData(wgt);
        }


        //Esc关闭当前窗体
        protected override bool ProcessCmdKey(ref Message _msg, Keys _keyData)
        {
            IntPtr dc = WinApi.GetWindowDC(_msg.HWnd);
            WinApi.ReleaseDC(_msg.HWnd, dc);
            bool handled = false;
            switch (_keyData)
            {
                // Return runs the same validation as the confirm button; handled keys return true
                // so the focused control does not also process them.
                case Keys.Return:
                    if (Confirm())
                    {
                        timer.Dispose();
                        DialogResult = DialogResult.OK;
                    }

                    handled = true;
                    break;
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    handled = true;
                    break;
            }

            return handled;
        }

        private void FrmWeigh_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (timer.Enabled)
            {
                timer.Dispose();
            }

            // Restores the mode saved in InitFace, whichever way the dialog closes.
            ModuleCache.WeightInfoMode = weightInfoMode;
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        private void InitFace()
        {
            // Save first, then hide, so FrmWeigh_FormClosing can restore the earlier mode.
            weightInfoMode = ModuleCache.WeightInfoMode;
            ModuleCache.WeightInfoMode = WeightInfoMode.hidden;
            System.Threading.Thread.Sleep(100);
            this.txtWeight.TextBox.TextAlign = HorizontalAlignment.Center;
            // Hooked here so both typed input and scale readings pass through SetItemData.
            this.txtWeight.TextBox.TextChanged += TextBox_TextChanged;
            this.txtPrice.TextBox.TextAlign = HorizontalAlignment.Center;
            // Only the value "Y" starts polling on open; otherwise polling waits for btnWeight.
            SystemParmData bValue = SystemParmProxy.GetValue("PricingscaleContisGetWgt");
            if (bValue != null && bValue.KeyValue == "Y")
                timer.Start();//自动获取重量
        }

        /// <summary>
        /// 获取重量
        /// </summary>
        private void GetWeighValue()
        {
            try
            {
                BalanceProxy.InitFace();
                // Stopping the timer ends repeated polling of a closed balance; the finally block
                // still writes the current m_decwgt.
                if (!BalanceProxy.IsOpen)
                {
                    this.timer.Stop();
                    return;
                }
                //读取电子秤重量
                BalanceProxy.GetData(BalanceProxy.GetEnums(SystemParmProxy.GetValue("PricingscaleName", "NONE")), out m_decwgt, out m_durableFlag);
                SetItemData(m_decwgt);
            }
            catch
            {
                // A failed read shows zero weight together with the error hint.
                m_decwgt = 0.00M;
                this.lbhint.Text = "获取重量时出现错误，请检查是否设置正确";
                this.lbhint.Visible = true;
            }
            finally
            {
                // Formats with up to three decimals, so 1.2500 shows as "1.25"; this is skipped
                // once the form is disposed.
                if (!this.IsDisposed)
                    this.txtWeight.TextBox.Text = m_decwgt.ToString("0.###");
            }
        }

        /// <summary>
        /// 设置商品金额
        /// </summary>
        private void SetItemData(decimal value)
        {
            Value = value;
            lbhint.Visible = false;
            if (ItemData == null)
                return;

            decimal retailPrice = 0m;

            // With an assist unit, the weight is divided by the conversion: weight 500 with
            // UnitConversion 1000 gives SaleQuantity 0.5, and a RetailPrice of 20 gives 10.
            if (!string.IsNullOrEmpty(saleItemData.ItemData.AssistUnit) && saleItemData.ItemData.UnitConversion != 0)
            {
                decimal saleQuantity = value / saleItemData.ItemData.UnitConversion;
                saleItemData.SaleQuantity = saleQuantity;
                retailPrice = saleItemData.ItemData.PriceData.RetailPrice * saleQuantity;
            }
            else
            {
                retailPrice = saleItemData.ItemData.PriceData.RetailPrice * value;
                saleItemData.SaleQuantity = value;
            }
            // Math.Round on decimal rounds half to even, so 12.345 becomes 12.34.
            txtPrice.Text = Math.Round(retailPrice, 2).ToString("#.##");
        }

        private bool Confirm()
        {
            if (saleItemData == null)
                return true;
            // Re-parses the text box instead of trusting Value, so typed input is checked as
            // entered.
            if (!decimal.TryParse(txtWeight.TextBox.Text, out m_value))
            {
                lbhint.Text = "请输入有效数值！";
                lbhint.Visible = true;
                return false;
            }

            if (m_value <= 0)
            {
                lbhint.Text = "请输入大于0的数值！";
                lbhint.Visible = true;
                return false;
            }

            //检测沽清
            var sellOffQty = sellOffProxy.SelectById(new SellOffQuery { ItemId = saleItemData.ItemId });
            // With no sell-off record for the item there is no limit; otherwise the entered value
            // itself is compared with RemainQuantity.
            if (sellOffQty.Data != null)
            {
                var remainQty = sellOffQty.Data.RemainQuantity;
                if (m_value > remainQty)
                {
                    lbhint.Text = "数量不足！";
                    lbhint.Visible = true;
                    return false;
                }
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The timer was created in components, so it is disposed here too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 is docked top, panel2 bottom and panel3 fills the rest; all three buttons share
        /// button_Click, and the timer keeps its default interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.btnconfirm = new ButtonEx();
            this.btncancel = new ButtonEx();
            this.panel3 = new Panel();
            this.label5 = new Label();
            this.lblItemName = new Label();
            this.lbhint = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.txtPrice = new WinSelect();
            this.btnWeight = new ButtonEx();
            this.txtWeight = new WinSelect();
            this.lineSpeatorH = new LineSpeator();
            this.lineSpeator1 = new LineSpeator();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.contentPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lineSpeator1);
            this.contentPanel.Controls.Add(this.lineSpeatorH);
            this.contentPanel.Controls.Add(this.panel3);
            this.contentPanel.Controls.Add(this.panel2);
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Location = new Point(10, 10);
            this.contentPanel.Padding = new Padding(5);
            this.contentPanel.Size = new Size(359, 372);
            this.contentPanel.Controls.SetChildIndex(this.panel1, 0);
            this.contentPanel.Controls.SetChildIndex(this.panel2, 0);
            this.contentPanel.Controls.SetChildIndex(this.panel3, 0);
            this.contentPanel.Controls.SetChildIndex(this.lineSpeatorH, 0);
            this.contentPanel.Controls.SetChildIndex(this.lineSpeator1, 0);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("微软雅黑", 15F);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(148, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(52, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "计重";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(349, 70);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnconfirm);
            this.panel2.Controls.Add(this.btncancel);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(5, 291);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(349, 76);
            this.panel2.TabIndex = 3;
            // 
            // btnconfirm
            // 
            this.btnconfirm.Anchor = AnchorStyles.Right;
            this.btnconfirm.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnconfirm.BackColor = Color.FromArgb(255, 195, 0);
            this.btnconfirm.BorderColor = Color.FromArgb(255, 195, 0);
            this.btnconfirm.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnconfirm.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnconfirm.CornerTip.ForeColor = Color.White;
            this.btnconfirm.CornerTip.Height = 20;
            this.btnconfirm.CornerTip.MinValue = 99;
            this.btnconfirm.CornerTip.OffsetY = 0;
            this.btnconfirm.CornerTip.OffseX = 0;
            this.btnconfirm.CornerTip.Value = 0;
            this.btnconfirm.CornerTip.Width = 25;
            this.btnconfirm.DisabledBackColor = Color.FromArgb(232, 233, 238);
            this.btnconfirm.DisabledBorderColor = Color.Silver;
            this.btnconfirm.DisableForeColor = Color.FromArgb(40, 40, 40);
            this.btnconfirm.FaltStyle = FlatStyle.Flat;
            this.btnconfirm.FlatStyle = FlatStyle.Flat;
            this.btnconfirm.FocusBackColor = Color.FromArgb(255, 195, 0);
            this.btnconfirm.FocusBorderColor = Color.FromArgb(255, 195, 0);
            this.btnconfirm.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnconfirm.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnconfirm.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnconfirm.IgnoreFocused = false;
            this.btnconfirm.IgnoreMouseOver = true;
            this.btnconfirm.IgnoreMouseOverOffset = false;
            this.btnconfirm.Image = null;
            this.btnconfirm.ImageGrayLevelWhenDisable = 60;
            this.btnconfirm.ImageOffsetX = 0;
            this.btnconfirm.ImageOffsetY = 0;
            this.btnconfirm.IsAloneLayoutImage = false;
            this.btnconfirm.IsCallMouseDownWhenEnter = true;
            this.btnconfirm.IsHideVriticalBorder = false;
            this.btnconfirm.IsIgnoreBrushBorder = false;
            this.btnconfirm.IsIgnoreEnter = false;
            this.btnconfirm.IsProcessImageWhenDisable = true;
            this.btnconfirm.IsProcessTransparentBackground = true;
            this.btnconfirm.IsShowTip = false;
            this.btnconfirm.Location = new Point(174, 14);
            this.btnconfirm.Margin = new Padding(0);
            this.btnconfirm.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.btnconfirm.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            this.btnconfirm.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnconfirm.Name = "btnconfirm";
            this.btnconfirm.Radius = 10;
            this.btnconfirm.Size = new Size(158, 48);
            this.btnconfirm.TabIndex = 37;
            this.btnconfirm.TabStop = false;
            this.btnconfirm.Text = "确定";
            this.btnconfirm.TextOffsetX = 0;
            this.btnconfirm.TextOffsetY = 0;
            this.btnconfirm.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnconfirm.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnconfirm.Tip.Count = 0;
            this.btnconfirm.Tip.Font = new Font("微软雅黑", 9F);
            this.btnconfirm.Tip.ForeColor = Color.White;
            this.btnconfirm.Tip.OffsetY = 0;
            this.btnconfirm.Tip.OffseX = 0;
            this.btnconfirm.Tip.Radius = 8;
            this.btnconfirm.UseVisualStyleBackColor = false;
            this.btnconfirm.Click += new EventHandler(this.button_Click);
            // 
            // btncancel
            // 
            this.btncancel.Anchor = AnchorStyles.Left;
            this.btncancel.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btncancel.BackColor = Color.FromArgb(232, 233, 238);
            this.btncancel.BorderColor = Color.FromArgb(201, 201, 201);
            this.btncancel.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btncancel.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btncancel.CornerTip.ForeColor = Color.White;
            this.btncancel.CornerTip.Height = 20;
            this.btncancel.CornerTip.MinValue = 99;
            this.btncancel.CornerTip.OffsetY = 0;
            this.btncancel.CornerTip.OffseX = 0;
            this.btncancel.CornerTip.Value = 0;
            this.btncancel.CornerTip.Width = 25;
            this.btncancel.DisabledBackColor = Color.FromArgb(232, 233, 238);
            this.btncancel.DisabledBorderColor = Color.Silver;
            this.btncancel.DisableForeColor = Color.FromArgb(40, 40, 40);
            this.btncancel.FaltStyle = FlatStyle.Flat;
            this.btncancel.FlatStyle = FlatStyle.Flat;
            this.btncancel.FocusBackColor = Color.FromArgb(232, 233, 238);
            this.btncancel.FocusBorderColor = Color.FromArgb(201, 201, 201);
            this.btncancel.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btncancel.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btncancel.ForeColor = Color.FromArgb(40, 40, 40);
            this.btncancel.IgnoreFocused = false;
            this.btncancel.IgnoreMouseOver = true;
            this.btncancel.IgnoreMouseOverOffset = false;
            this.btncancel.Image = null;
            this.btncancel.ImageGrayLevelWhenDisable = 60;
            this.btncancel.ImageOffsetX = 0;
            this.btncancel.ImageOffsetY = 0;
            this.btncancel.IsAloneLayoutImage = false;
            this.btncancel.IsCallMouseDownWhenEnter = true;
            this.btncancel.IsHideVriticalBorder = false;
            this.btncancel.IsIgnoreBrushBorder = false;
            this.btncancel.IsIgnoreEnter = false;
            this.btncancel.IsProcessImageWhenDisable = true;
            this.btncancel.IsProcessTransparentBackground = true;
            this.btncancel.IsShowTip = false;
            this.btncancel.Location = new Point(8, 14);
            this.btncancel.Margin = new Padding(0);
            this.btncancel.MouseOverBackColor = Color.FromArgb(232, 233, 238);
            this.btncancel.MouseOverBorderColor = Color.FromArgb(201, 201, 201);
            this.btncancel.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btncancel.Name = "btncancel";
            this.btncancel.Radius = 10;
            this.btncancel.Size = new Size(158, 48);
            this.btncancel.TabIndex = 36;
            this.btncancel.TabStop = false;
            this.btncancel.Text = "取消";
            this.btncancel.TextOffsetX = 0;
            this.btncancel.TextOffsetY = 0;
            this.btncancel.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btncancel.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btncancel.Tip.Count = 0;
            this.btncancel.Tip.Font = new Font("微软雅黑", 9F);
            this.btncancel.Tip.ForeColor = Color.White;
            this.btncancel.Tip.OffsetY = 0;
            this.btncancel.Tip.OffseX = 0;
            this.btncancel.Tip.Radius = 8;
            this.btncancel.UseVisualStyleBackColor = false;
            this.btncancel.Click += new EventHandler(this.button_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(247, 248, 248);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.lblItemName);
            this.panel3.Controls.Add(this.lbhint);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.txtPrice);
            this.panel3.Controls.Add(this.btnWeight);
            this.panel3.Controls.Add(this.txtWeight);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(5, 75);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(349, 216);
            this.panel3.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("微软雅黑", 12F);
            this.label5.Location = new Point(20, 5);
            this.label5.Name = "label5";
            this.label5.Size = new Size(42, 21);
            this.label5.TabIndex = 153;
            this.label5.Text = "菜品";
            // 
            // lblItemName
            // 
            this.lblItemName.Anchor = AnchorStyles.None;
            this.lblItemName.AutoSize = true;
            this.lblItemName.BackColor = Color.Transparent;
            this.lblItemName.Font = new Font("微软雅黑", 10F);
            this.lblItemName.ForeColor = Color.Black;
            this.lblItemName.Location = new Point(68, 5);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new Size(23, 20);
            this.lblItemName.TabIndex = 152;
            this.lblItemName.Text = "无";
            // 
            // lbhint
            // 
            this.lbhint.AutoSize = true;
            this.lbhint.ForeColor = Color.Red;
            this.lbhint.Location = new Point(71, 188);
            this.lbhint.Name = "lbhint";
            this.lbhint.Size = new Size(233, 12);
            this.lbhint.TabIndex = 151;
            this.lbhint.Text = "获取重量时出现错误，请检查是否设置正确";
            this.lbhint.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 12F);
            this.label3.Location = new Point(19, 140);
            this.label3.Name = "label3";
            this.label3.Size = new Size(42, 21);
            this.label3.TabIndex = 150;
            this.label3.Text = "金额";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 12F);
            this.label2.Location = new Point(19, 83);
            this.label2.Name = "label2";
            this.label2.Size = new Size(42, 21);
            this.label2.TabIndex = 149;
            this.label2.Text = "重量";
            // 
            // txtPrice
            // 
            this.txtPrice.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPrice.BackColor = Color.White;
            this.txtPrice.Binder.DisplayMember = null;
            this.txtPrice.Binder.ListName = null;
            this.txtPrice.Binder.TailMemeber = null;
            this.txtPrice.Binder.ValueMemeber = null;
            this.txtPrice.BorderColor = Color.FromArgb(210, 210, 210);
            this.txtPrice.Config = null;
            this.txtPrice.Data = null;
            this.txtPrice.DelaySearchSpan = 250;
            this.txtPrice.DialogPresentPosition = DialogPresentPosition.Bottom;
            this.txtPrice.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.txtPrice.DisabledBorderColor = Color.Silver;
            this.txtPrice.DisableForeColor = SystemColors.GrayText;
            this.txtPrice.EnterText = "";
            this.txtPrice.EnterValue = "";
            this.txtPrice.FocusBackColor = Color.FromArgb(108, 139, 211);
            this.txtPrice.FocusBorderColor = Color.Empty;
            this.txtPrice.FocusForeColor = Color.White;
            this.txtPrice.Font = new Font("微软雅黑", 15F);
            this.txtPrice.ForeColor = Color.Silver;
            this.txtPrice.IsClearTextWhenEnter = false;
            this.txtPrice.IsClearTextWhenEsc = true;
            this.txtPrice.IsManualPopupFrom = true;
            this.txtPrice.IsSelectTextWhenEnter = true;
            this.txtPrice.IsSendTabWhenEnter = true;
            this.txtPrice.Location = new Point(71, 129);
            this.txtPrice.Margin = new Padding(4, 3, 4, 3);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.NoFoundPrompt = null;
            this.txtPrice.Padding = new Padding(7, 14, 5, 14);
            this.txtPrice.PreviousText = "";
            this.txtPrice.PreviousValue = "";
            this.txtPrice.Prompt = null;
            this.txtPrice.Radius = 5;
            this.txtPrice.ReadOnly = true;
            this.txtPrice.SearchHandler = null;
            this.txtPrice.SearchMode = default(SearchDialogPresentMode);
            this.txtPrice.SelectButtonStyle = default(SelectButtonStyle);
            this.txtPrice.SelectForm = null;
            this.txtPrice.Size = new Size(258, 48);
            this.txtPrice.TabIndex = 148;
            this.txtPrice.tag = null;
            this.txtPrice.Value = "";
            // 
            // btnWeight
            // 
            this.btnWeight.ArcAnchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnWeight.BackColor = Color.FromArgb(255, 195, 0);
            this.btnWeight.BorderColor = Color.FromArgb(255, 195, 0);
            this.btnWeight.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnWeight.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnWeight.CornerTip.ForeColor = Color.White;
            this.btnWeight.CornerTip.Height = 20;
            this.btnWeight.CornerTip.MinValue = 99;
            this.btnWeight.CornerTip.OffsetY = 0;
            this.btnWeight.CornerTip.OffseX = 0;
            this.btnWeight.CornerTip.Value = 0;
            this.btnWeight.CornerTip.Width = 25;
            this.btnWeight.DisabledBackColor = Color.Empty;
            this.btnWeight.DisabledBorderColor = Color.Empty;
            this.btnWeight.DisableForeColor = Color.Empty;
            this.btnWeight.FaltStyle = FlatStyle.Flat;
            this.btnWeight.FlatStyle = FlatStyle.Flat;
            this.btnWeight.FocusBackColor = Color.FromArgb(255, 195, 0);
            this.btnWeight.FocusBorderColor = Color.FromArgb(255, 195, 0);
            this.btnWeight.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnWeight.Font = new Font("微软雅黑", 11F);
            this.btnWeight.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnWeight.IgnoreFocused = false;
            this.btnWeight.IgnoreMouseOver = true;
            this.btnWeight.IgnoreMouseOverOffset = false;
            this.btnWeight.Image = null;
            this.btnWeight.ImageGrayLevelWhenDisable = 60;
            this.btnWeight.ImageOffsetX = 0;
            this.btnWeight.ImageOffsetY = 0;
            this.btnWeight.IsAloneLayoutImage = false;
            this.btnWeight.IsCallMouseDownWhenEnter = true;
            this.btnWeight.IsHideVriticalBorder = false;
            this.btnWeight.IsIgnoreBrushBorder = false;
            this.btnWeight.IsIgnoreEnter = false;
            this.btnWeight.IsProcessImageWhenDisable = true;
            this.btnWeight.IsProcessTransparentBackground = true;
            this.btnWeight.IsShowTip = false;
            this.btnWeight.Location = new Point(265, 70);
            this.btnWeight.Margin = new Padding(0);
            this.btnWeight.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.btnWeight.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            this.btnWeight.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnWeight.Name = "btnWeight";
            this.btnWeight.Radius = 10;
            this.btnWeight.Size = new Size(64, 48);
            this.btnWeight.TabIndex = 38;
            this.btnWeight.TabStop = false;
            this.btnWeight.Text = "取重";
            this.btnWeight.TextOffsetX = 0;
            this.btnWeight.TextOffsetY = 0;
            this.btnWeight.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnWeight.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnWeight.Tip.Count = 0;
            this.btnWeight.Tip.Font = new Font("微软雅黑", 9F);
            this.btnWeight.Tip.ForeColor = Color.White;
            this.btnWeight.Tip.OffsetY = 0;
            this.btnWeight.Tip.OffseX = 0;
            this.btnWeight.Tip.Radius = 8;
            this.btnWeight.UseVisualStyleBackColor = false;
            this.btnWeight.Click += new EventHandler(this.button_Click);
            // 
            // txtWeight
            // 
            this.txtWeight.BackColor = Color.White;
            this.txtWeight.Binder.DisplayMember = null;
            this.txtWeight.Binder.ListName = null;
            this.txtWeight.Binder.TailMemeber = null;
            this.txtWeight.Binder.ValueMemeber = null;
            this.txtWeight.BorderColor = Color.FromArgb(210, 210, 210);
            this.txtWeight.Config = null;
            this.txtWeight.Data = null;
            this.txtWeight.DelaySearchSpan = 250;
            this.txtWeight.DialogPresentPosition = DialogPresentPosition.Bottom;
            this.txtWeight.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.txtWeight.DisabledBorderColor = Color.Silver;
            this.txtWeight.DisableForeColor = SystemColors.GrayText;
            this.txtWeight.EnterText = "";
            this.txtWeight.EnterValue = "";
            this.txtWeight.FocusBackColor = Color.FromArgb(108, 139, 211);
            this.txtWeight.FocusBorderColor = Color.Empty;
            this.txtWeight.FocusForeColor = Color.White;
            this.txtWeight.Font = new Font("微软雅黑", 15F);
            this.txtWeight.ForeColor = Color.Silver;
            this.txtWeight.IsClearTextWhenEnter = false;
            this.txtWeight.IsClearTextWhenEsc = true;
            this.txtWeight.IsManualPopupFrom = true;
            this.txtWeight.IsSelectTextWhenEnter = true;
            this.txtWeight.IsSendTabWhenEnter = true;
            this.txtWeight.Location = new Point(71, 70);
            this.txtWeight.Margin = new Padding(4, 3, 4, 3);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.NoFoundPrompt = null;
            this.txtWeight.Padding = new Padding(7, 14, 5, 14);
            this.txtWeight.PreviousText = "";
            this.txtWeight.PreviousValue = "";
            this.txtWeight.Prompt = null;
            this.txtWeight.Radius = 5;
            this.txtWeight.ReadOnly = false;
            this.txtWeight.SearchHandler = null;
            this.txtWeight.SearchMode = default(SearchDialogPresentMode);
            this.txtWeight.SelectButtonStyle = default(SelectButtonStyle);
            this.txtWeight.SelectForm = null;
            this.txtWeight.Size = new Size(258, 48);
            this.txtWeight.TabIndex = 147;
            this.txtWeight.tag = null;
            this.txtWeight.Value = "";
            // 
            // lineSpeatorH
            // 
            this.lineSpeatorH.Direction = default(SplitLineDirection);
            this.lineSpeatorH.Dock = DockStyle.Top;
            this.lineSpeatorH.LineColorA = Color.FromArgb(225, 226, 226);
            this.lineSpeatorH.LineColorB = Color.White;
            this.lineSpeatorH.LinePattern = null;
            this.lineSpeatorH.Location = new Point(5, 75);
            this.lineSpeatorH.Name = "lineSpeatorH";
            this.lineSpeatorH.OffsetLength = 0;
            this.lineSpeatorH.ShadowColor = Color.Empty;
            this.lineSpeatorH.ShadowType = default(SplitShadowType);
            this.lineSpeatorH.ShadowWidth = 0;
            this.lineSpeatorH.Size = new Size(349, 2);
            this.lineSpeatorH.TabIndex = 175;
            // 
            // lineSpeator1
            // 
            this.lineSpeator1.Direction = default(SplitLineDirection);
            this.lineSpeator1.Dock = DockStyle.Bottom;
            this.lineSpeator1.LineColorA = Color.FromArgb(225, 226, 226);
            this.lineSpeator1.LineColorB = Color.White;
            this.lineSpeator1.LinePattern = null;
            this.lineSpeator1.Location = new Point(5, 289);
            this.lineSpeator1.Name = "lineSpeator1";
            this.lineSpeator1.OffsetLength = 0;
            this.lineSpeator1.ShadowColor = Color.Empty;
            this.lineSpeator1.ShadowType = default(SplitShadowType);
            this.lineSpeator1.ShadowWidth = 0;
            this.lineSpeator1.Size = new Size(349, 2);
            this.lineSpeator1.TabIndex = 176;
            // 
            // timer
            // 
            this.timer.Tick += new EventHandler(this.timer_tick);
            // 
            // FrmWeigh
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(379, 392);
            this.Name = "FrmWeigh";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmWeigh";
            this.FormClosing += new FormClosingEventHandler(this.FrmWeigh_FormClosing);
            this.contentPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
