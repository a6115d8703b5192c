/*
 * Shows a sale order's totals as stacked rows (original total and quantity, discount,
 * rounding-off, amount received) and resizes its parent so only the rows that apply take space.
 * ShowData computes the figures and stores each numeric value in the Tag of its value label.
 * ResetHeight then reads those Tags to choose which rows to show, so ShowData must run before it.
 * OnLoad calls SetEnabled, which sizes the original-amount label by refund mode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System.Drawing.Printing;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.Child.SaleInfo
{
    /// <summary>
    /// 汇总区
    /// </summary>
    public partial class SummaryPanel : UserControl
    {
        //主窗体
        private FrmDetail mainForm;

        public SummaryPanel(FrmDetail _mainForm)
        {
            this.InitializeComponent();
            mainForm = _mainForm;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.InitFace();

            this.SetEnabled();
        }

        /// <summary>
        /// 显示订单数据
        /// </summary>
        public void ShowData(SaleOrderData _orderData)
        {
            // The order comes from the main form's processor, not from the parameter; with no
            // order, the panel keeps whatever it showed before.
            SaleOrderData orderData = mainForm.processor.Bean.OrderData;
            if (orderData == null)
            {
                return;
            }

            // Tags are reset to 0 so a previous order's discount or rounding-off does not keep its
            // row visible in ResetHeight.
            txtOdd.Tag = 0;
            txtDiscountAmount.Tag = 0;
            decimal saleQty = 0;
            foreach (SaleItemData item in orderData.ItemList)
            {
                //销售数量
                saleQty += item.SaleQuantity;
            }
            decimal odd = 0;//本单抹零
            string paySummary = "";//支付明细
            decimal payAmount = 0;//实收
            foreach (PayItemData payItem in orderData.PayList)
            {
                // Rounding-off items go only into odd; they count toward neither the received
                // amount nor the pay summary.
                if (payItem.PayMode.PayModeCode == "ODD")//抹零
                {
                    odd += payItem.PayAmount;
                    continue;
                }
                // Change is subtracted by absolute value whatever its sign, so a 100 payment plus
                // a change item of 20 or -20 gives payAmount 80.
                if (payItem.PayAction == PayAction.REAL_CHANGE)//实找零
                {
                    paySummary = paySummary + "找零:" + payItem.PayAmount.ToString("0.##");
                    payAmount -= Math.Abs(payItem.PayAmount);
                    continue;
                }
                //实付
                paySummary = paySummary + payItem.PayMode.PayModeName + ":" + payItem.PayAmount.ToString("0.##");
                payAmount += payItem.PayAmount;
            }

            this.txtSaleQuantity.Text = saleQty.ToString();
            this.txtOriginalAmount.Text = orderData.OriginalAmount.ToString("0.##");

            // Order-level discount is the gap left after rounding-off: original 100, sale 90, odd
            // 0.5 gives 9.5, shown as "-9.5".
            if (orderData.DiscountType > 0)
            {
                //订单优惠金额
                decimal discountAmount = orderData.OriginalAmount - orderData.SaleAmount - odd;
                this.txtDiscountAmount.Text = (-Math.Abs(discountAmount)).ToString("0.##");
                txtDiscountAmount.Tag = discountAmount;
            }
            else
            {
                //明细优惠折扣
                if (orderData.ItemList.Any(f => f.DiscountType > 0)
                    && orderData.SaleAmount > -0.01m)
                {
                    // Item-level discounts count only when the sale amount is not below -0.01;
                    // otherwise the Tag stays 0 and the discount row is hidden.
                    decimal discountAmount = orderData.OriginalAmount - Math.Abs(orderData.SaleAmount) - odd;
                    this.txtDiscountAmount.Text = (-Math.Abs(discountAmount)).ToString("0.##");
                    txtDiscountAmount.Tag = discountAmount;
                }
            }

            // Rounding-off is shown negated, as a reduction.
            this.txtOdd.Text = (-odd).ToString("0.##");
            txtOdd.Tag = odd;

            this.txtPayAmount.Text = payAmount.ToString("0.##");
            txtPayAmount.Tag = payAmount;

            // A summary of exactly 28 characters also gets "...". An empty summary clears the
            // label's text.
            if (paySummary.Length >= 28)
            {
                paySummary = paySummary.Substring(0, 28) + "...";
            }
            if (!string.IsNullOrEmpty(paySummary))
            {
                this.lblPaySummary.Text = "(" + paySummary + ")";
            }
            else
            {
                this.lblPaySummary.Text = "";
            }

            this.ResetHeight();
        }

        /// <summary>
        /// Refund mode gives the original-amount label 160 pixels of width; otherwise it gets 162.
        /// </summary>
        public void SetEnabled()
        {
            if (mainForm.IsRefundMode)
            {
                this.txtOriginalAmount.Width = 160;
                return;
            }

            this.txtOriginalAmount.Width = 162;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {

        }

        /// <summary>
        /// With every row docked to the top, the order of the BringToFront calls fixes the order of
        /// the rows: sale first, then discount and rounding-off when shown, and pay last.
        /// </summary>
        private void ResetHeight()
        {
            // Starts from the control's current Height and adds 30 for the sale row and 30 for
            // each other row that is shown.
            int height = this.Height;

            this.trSale.BringToFront();
            height += 30;

            if (this.txtDiscountAmount.Tag != null && decimal.Parse(txtDiscountAmount.Tag.ToString()) != 0)
            {
                height += 30;
                this.trDiscount.Visible = true;
                this.trDiscount.BringToFront();
            }
            else
            {
                this.trDiscount.Visible = false;
            }

            if (decimal.Parse(txtOdd.Tag.ToString()) != 0)
            {
                height += 30;
                this.trOdd.Visible = true;
                this.trOdd.BringToFront();
            }
            else
            {
                this.trOdd.Visible = false;
            }

            // Sets the parent's height, not this control's, so the panel must already be placed in
            // a parent.
            this.Parent.Height = height + 8;

            this.trPay.BringToFront();
        }
    }
}
