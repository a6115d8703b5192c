/*
 * Shows an order's returned-goods totals: ShowData sums its return records into a quantity and an
 * amount, both negative, and writes them to two labels.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.Child.ReturnInfo
{
    public partial class SummaryPanel : UserControl
    {
        /// <summary>
        /// The owning detail form, whose loaded order ShowData checks first.
        /// </summary>
        private FrmDetail mainForm ;

        public SummaryPanel(FrmDetail _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
            SetEnabled();
        }

        public void ShowData(SaleOrderData _orderData)
        {
            // Nothing changes while the owning form has no order loaded; the totals themselves
            // come from the argument.
            if (mainForm.processor.Bean.OrderData == null)
            {
                return;
            }

            List<ReturnInfoData> ri = _orderData.ReturnInfoList;
            // A null return list counts as empty, so both labels show "0".
            if (_orderData.ReturnInfoList == null)
            {
                ri = new List<ReturnInfoData>();
            }
            decimal returnCount = 0m;
            decimal returnMoney = 0m;
            foreach (ReturnInfoData rdata in ri)
            {
                // Records with SaleFlag "2" are skipped, and the others add their negated absolute
                // values, so quantities 2 and -1 give -3.
                if (rdata.SaleFlag != "2")
                {
                    returnCount += -Math.Abs(rdata.Quantity);
                    returnMoney += -Math.Abs(rdata.SaleMoney);
                }
            }
            txtSumQuantity.Text = returnCount.ToString();
            // The "0.##" format carries no currency sign and replaces the designer's "￥0.00" text.
            txtSumAmount.Text = returnMoney.ToString("0.##");
        }

        public void SetEnabled()
        {
        }

        private void InitFace()
        {
        }

    }
}
