using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.AmoutSummary
{
    /// <summary>
    /// 购物车底部的金额汇总：数量、原价、优惠、应收（无单时清空）
    /// </summary>
    public class OrderAmountSummaryPanel : Panel
    {
        private readonly Label lblSummary = new Label();

        public OrderAmountSummaryPanel()
        {
            lblSummary.Dock = DockStyle.Fill;
            lblSummary.TextAlign = ContentAlignment.MiddleRight;
            this.Controls.Add(lblSummary);
        }

        /// <summary>
        /// 计算并显示单据的汇总：应收按菜品计算（退菜即时扣除），优惠为原价与应收之差（表格只在有单时刷新）
        /// </summary>
        public void ShowData(SaleOrderData order, DataGridView dg)
        {
            if (order == null || order.ItemList == null || order.ItemList.Count == 0)
            {
                lblSummary.Text = string.Empty;
                return;
            }
            decimal saleAmount = SaleOrderTool.CalculateOrderSaleAmount(order);
            lblSummary.Text = string.Format("数量:{0:0.##}  原价:{1:0.00}  优惠:{2:0.00}  应收:{3:0.00}",
                order.ItemSaleQty, order.OriginalAmount, order.NewOriginalAmount - saleAmount, saleAmount);
            if (dg != null) dg.Refresh();
        }
    }
}
