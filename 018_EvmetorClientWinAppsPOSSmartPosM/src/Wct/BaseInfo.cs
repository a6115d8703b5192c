/*
 * Shows the header of a scanned order (table, diner count, source, sale type) in labels laid out
 * by the designer part. The constructor keeps the main form, whose Tableno supplies the table
 * number, so ShowData must run after construction to replace the designer's sample texts.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Windows.Forms;
using WCT3.PBWebBrowser;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct
{
    public partial class BaseInfo : UserControl
    {
        private FrmMain mainForm = null;

        public BaseInfo(FrmMain _mainForm)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
            SetEnabled();
        }


        public void ShowData(ScanCodeOrderMasterModel _orderData)
        {
            // A null or empty Tableno shows "无" rather than a blank label.
            this.txtDesk.Text = string.IsNullOrEmpty(this.mainForm.Tableno) ? "无" : this.mainForm.Tableno;
            // A null personnum is shown as 1; a value of 4 shows "4".
            this.txtConsumerCount.Text = (_orderData.personnum ?? 1).ToString();
            this.txtOrderFromType.Text = "扫码点餐";
            this.txtOrderType.Text = "销售";

        }
        public void SetEnabled()
        {
        }

        private void InitFace()
        {
        }

        /// <summary>
        /// Maps SaleType to its label, and a type outside the four cases gives "". Any entry in
        /// ReturnInfoList then overrides the label, so a Consume order with one return line reads
        /// "退款".
        /// </summary>
        private string TransOrderState(SaleOrderData _order)
        {
            string strOrderType = "";
            switch (_order.SaleType)
            {
                case OrderType.Consume:
                    strOrderType = "销售";
                    break;
                case OrderType.Return:
                    strOrderType = "退款";
                    break;
                case OrderType.Present:
                    strOrderType = "赠送";
                    break;
                case OrderType.Backout:
                    strOrderType = "重结";
                    break;
            }
            if (_order.ReturnInfoList.Count > 0)
                strOrderType = "退款";
            return strOrderType;
        }

        private string TransOrderFrom(OrderFromType _fromType)
        {
            return SaleOrderTool.GetFromTypeText(_fromType);
        }
    }
}
