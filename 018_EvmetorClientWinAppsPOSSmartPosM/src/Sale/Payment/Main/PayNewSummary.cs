using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Odd;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Microsoft.WinControls.Default;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main
{
    /// <summary>
    /// 结账页右侧：应收、已付、抹零、未付、找零，收款输入框、支付明细和数字键盘
    /// </summary>
    public class PayNewSummary : UserControl
    {
        private FrmPay mainForm;

        public TextBoxUC txtCash;
        private Label lblSaleAmount;
        private Label lblPayAmount;
        private Label lblOddAmount;
        private Label lblUnPaid;
        private Label lblChange;
        private ListBox lstPay;
        private NumKeyBoard numKeyBoard;

        public PayNewSummary(FrmPay _mainForm)
        {
            this.mainForm = _mainForm;
            InitializeComponent();
        }

        private SaleOrderData Order
        {
            get { return mainForm.Bean.SaleOrder; }
        }

        /// <summary>
        /// 未付金额
        /// </summary>
        public decimal UnPaidAmount
        {
            get
            {
                var _order = Order;
                decimal unpaid = Math.Round(_order.SaleAmount - _order.PayAmount, 2);
                return unpaid > 0 ? unpaid : 0M;
            }
        }

        #region 界面

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = Color.White;

            TableLayoutPanel tlpAmount = new TableLayoutPanel();
            tlpAmount.ColumnCount = 2;
            tlpAmount.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            tlpAmount.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            tlpAmount.Dock = DockStyle.Top;
            tlpAmount.Height = 200;
            lblSaleAmount = AddAmountRow(tlpAmount, "应收金额", Color.FromArgb(255, 87, 34));
            lblPayAmount = AddAmountRow(tlpAmount, "已付金额", Color.FromArgb(70, 70, 70));
            lblOddAmount = AddAmountRow(tlpAmount, "抹零", Color.FromArgb(70, 70, 70));
            lblUnPaid = AddAmountRow(tlpAmount, "未付金额", Color.FromArgb(255, 87, 34));
            lblChange = AddAmountRow(tlpAmount, "找零", Color.FromArgb(0, 150, 136));

            Panel pnlCash = new Panel();
            pnlCash.Dock = DockStyle.Top;
            pnlCash.Height = 56;
            pnlCash.Padding = new Padding(0, 8, 0, 8);
            Label lblCash = new Label();
            lblCash.Text = "收款";
            lblCash.Dock = DockStyle.Left;
            lblCash.Width = 80;
            lblCash.TextAlign = ContentAlignment.MiddleLeft;
            lblCash.Font = new Font("微软雅黑", 14F);
            txtCash = new TextBoxUC();
            txtCash.Name = "txtCash";
            txtCash.Dock = DockStyle.Fill;
            txtCash.Font = new Font("微软雅黑", 18F, FontStyle.Bold);
            txtCash.TextBox.TextChanged += txtCash_TextChanged;
            pnlCash.Controls.Add(txtCash);
            pnlCash.Controls.Add(lblCash);

            numKeyBoard = new NumKeyBoard();
            numKeyBoard.Dock = DockStyle.Bottom;
            numKeyBoard.Height = 240;
            numKeyBoard.ConfirmText = "结账";
            numKeyBoard.CancelText = "返回";

            lstPay = new ListBox();
            lstPay.Name = "lstPay";
            lstPay.Dock = DockStyle.Fill;
            lstPay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lstPay.Font = new Font("微软雅黑", 12F);
            lstPay.IntegralHeight = false;

            this.Controls.Add(lstPay);
            this.Controls.Add(numKeyBoard);
            this.Controls.Add(pnlCash);
            this.Controls.Add(tlpAmount);
            this.Name = "PayNewSummary";
            this.ResumeLayout(false);
        }

        private static Label AddAmountRow(TableLayoutPanel _panel, string _caption, Color _valueColor)
        {
            int row = _panel.RowCount;
            _panel.RowCount = row + 1;
            _panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            Label caption = new Label();
            caption.Text = _caption;
            caption.Dock = DockStyle.Fill;
            caption.TextAlign = ContentAlignment.MiddleLeft;
            caption.Font = new Font("微软雅黑", 14F);
            Label value = new Label();
            value.Text = "0.00";
            value.Dock = DockStyle.Fill;
            value.TextAlign = ContentAlignment.MiddleRight;
            value.Font = new Font("微软雅黑", 16F, FontStyle.Bold);
            value.ForeColor = _valueColor;
            _panel.Controls.Add(caption, 0, row);
            _panel.Controls.Add(value, 1, row);
            return value;
        }

        public void InitFace()
        {
            numKeyBoard.AcceptControl = txtCash.TextBox;
        }

        public void RefreshFace()
        {
            this.ShowData(false);
        }

        /// <summary>
        /// 清空收款和找零
        /// </summary>
        public void ClearContent()
        {
            this.ClearCash();
            lblChange.Text = "0.00";
            lstPay.Items.Clear();
        }

        public void ClearCash()
        {
            txtCash.Text = "";
        }

        public void SetFocus()
        {
            txtCash.TextBox.Focus();
            txtCash.TextBox.SelectAll();
        }

        /// <summary>
        /// 显示订单金额和支付明细，收款框默认为未付金额
        /// </summary>
        /// <param name="_isTrimOdd">金额变动后(折扣、免单)重新计算抹零</param>
        public void ShowData(bool _isTrimOdd)
        {
            var _order = Order;
            if (_order == null)
            {
                return;
            }
            if (_isTrimOdd && _order.SaleType != OrderType.RETURN && _order.PayList != null)
            {
                mainForm.Bean.OddAmount = CreatPayItem_Odd(OddFace.TrimOdd(_order));
            }

            lblSaleAmount.Text = _order.SaleAmount.ToString("0.00");
            lblPayAmount.Text = _order.PayAmount.ToString("0.00");
            lblOddAmount.Text = (_order.PayList == null ? 0M : _order.PayList.Where(f => f.PayAction == PayAction.ODD).Sum(f => f.PayAmount)).ToString("0.00");
            lblUnPaid.Text = UnPaidAmount.ToString("0.00");
            lblChange.Text = "0.00";

            lstPay.Items.Clear();
            if (_order.PayList != null)
            {
                foreach (var pay in _order.PayList)
                {
                    string name = pay.PayMode == null ? "" : pay.PayMode.PayModeName;
                    lstPay.Items.Add(string.Format("{0}  {1}", name, pay.PayAmount.ToString("0.00")));
                }
            }
            txtCash.Text = UnPaidAmount.ToString("0.00");
        }

        private void txtCash_TextChanged(object sender, EventArgs e)
        {
            decimal cash;
            if (decimal.TryParse(txtCash.TextBox.Text, out cash) && cash > UnPaidAmount && !IsScanCode(txtCash.TextBox.Text))
            {
                lblChange.Text = (cash - UnPaidAmount).ToString("0.00");
            }
            else
            {
                lblChange.Text = "0.00";
            }
        }

        /// <summary>
        /// 扫描的支付码、会员码(16位以上数字)不是金额
        /// </summary>
        private static bool IsScanCode(string _text)
        {
            return _text.Length >= 16 && _text.All(char.IsDigit);
        }

        #endregion

        #region 支付

        /// <summary>
        /// 结账前检查收款：收款不是金额时不能结账，为空时按未付金额收取
        /// </summary>
        public bool ReturnCash()
        {
            string text = txtCash.TextBox.Text.Trim();
            if (text == "")
            {
                txtCash.Text = UnPaidAmount.ToString("0.00");
                return true;
            }
            if (IsScanCode(text))
            {
                return true;
            }
            decimal cash;
            if (!decimal.TryParse(text, out cash) || cash < 0)
            {
                SysUIAssistor.ShowPrompt("请输入正确的收款金额！");
                this.SetFocus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 按收款框金额加入现金支付，多收部分记为找零
        /// </summary>
        public void PayItemByCash()
        {
            var _order = Order;
            decimal cash;
            if (!decimal.TryParse(txtCash.TextBox.Text.Trim(), out cash))
            {
                cash = UnPaidAmount;
            }
            decimal unpaid = UnPaidAmount;
            decimal change = 0M;
            if (_order.SaleType != OrderType.RETURN && cash > unpaid)
            {
                change = cash - unpaid;
                cash = unpaid;
            }
            if (cash == 0M && _order.SaleAmount != 0M)
            {
                return;
            }

            PayItemData cashItem = _order.PayList.FirstOrDefault(f => f.PayAction == PayAction.Pay && f.PayMode != null && f.PayMode.PayModeCode == "CAS");
            if (cashItem != null)
            {
                cashItem.PayAmount += cash;
                cashItem.ReturnAmount += change;
            }
            else
            {
                cashItem = CreatePayItem(mainForm.GetPayMode("CAS"), cash, "", true, false, "", false, "", "");
                cashItem.ReturnAmount = change;
            }
            this.ShowData(false);
            lblChange.Text = change.ToString("0.00");
        }

        /// <summary>
        /// 创建支付项
        /// </summary>
        /// <param name="_payMode">支付方式</param>
        /// <param name="_amount">支付金额</param>
        /// <param name="_tradeNo">交易号(卡号)</param>
        /// <param name="_isAddToOrder">加入订单支付列表</param>
        /// <param name="_isDeposit">押金</param>
        /// <param name="_memo">备注</param>
        /// <param name="_isShow">刷新显示</param>
        public PayItemData CreatePayItem(PayModeData _payMode, decimal _amount, string _tradeNo, bool _isAddToOrder, bool _isDeposit, string _memo, bool _isShow, string _qrCode, string _referenceNo, string _terminalNo = "")
        {
            var _order = Order;
            PayItemData item = new PayItemData();
            item.OrderId = _order.OrderId;
            item.OrderNo = _order.OrderNo;
            item.TenantId = SysEnvironment.TenantData.TenantId;
            item.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            item.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
            item.PayAction = PayAction.Pay;
            item.PayMode = _payMode;
            item.PayAmount = _amount;
            item.PayCardNo = _tradeNo ?? "";
            item.IsDeposit = _isDeposit;
            item.Memo = _memo ?? "";
            item.PayQrCode = _qrCode ?? "";
            item.ReferenceNo = _referenceNo ?? "";
            item.TerminalNo = _terminalNo ?? "";
            item.MemberId = _order.MemberId;
            item.PayFromType = _order.FromType.ConvertToPayFrom();
            if (_isAddToOrder)
            {
                _order.PayList.Add(item);
            }
            if (_isShow)
            {
                this.ShowData(false);
            }
            return item;
        }

        /// <summary>
        /// 创建抹零支付项，订单只保留一条抹零
        /// </summary>
        /// <param name="_odd">抹零金额</param>
        /// <param name="_isAuto">自动抹零：true；手动抹零：false，与已有的手动抹零累加</param>
        /// <returns>抹零金额</returns>
        public decimal CreatPayItem_Odd(decimal _odd, bool _isAuto = true, SaleOrderData _order = null)
        {
            if (_order == null)
            {
                _order = Order;
            }
            bool isManual = !_isAuto;
            for (int i = 0; i < _order.PayList.Count; i++)
            {
                if (_order.PayList[i].PayAction == PayAction.ODD)
                {
                    if (!_isAuto || (_order.PayList[i].Memo ?? "").Contains("手动抹零"))
                    {
                        _odd += _order.PayList[i].PayAmount;
                        isManual = true;
                    }
                    _order.PayList.RemoveAt(i);
                    break;
                }
            }
            if (_odd == 0M)
            {
                return 0M;
            }

            PayModeData payMode = SystemParmProxy.payModeDataList == null ? null : SystemParmProxy.payModeDataList.FirstOrDefault(x => x.PayModeCode == "ODD");
            if (payMode == null)
            {
                payMode = new PayModeData() { PayModeCode = "ODD", PayModeName = "抹零" };
            }
            PayItemData item = CreatePayItem(payMode, _odd, "", true, false, isManual ? "手动抹零" : "", false, "", "");
            item.PayAction = PayAction.ODD;
            return _odd;
        }

        /// <summary>
        /// 结账验证：销售单须付足应收金额
        /// </summary>
        public bool ValidateData()
        {
            var _order = Order;
            if (_order == null)
            {
                SysUIAssistor.ShowPrompt("没有要结账的订单！");
                return false;
            }
            if (_order.SaleType != OrderType.RETURN && Math.Round(_order.SaleAmount - _order.PayAmount, 2) > 0M)
            {
                SysUIAssistor.ShowPrompt("支付金额不足，还需支付" + UnPaidAmount.ToString("0.00"));
                this.SetFocus();
                return false;
            }
            return true;
        }

        #endregion
    }
}
