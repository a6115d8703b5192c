/*
 * Holds the sale order for the detail form. Its order number drives the lookup in
 * FrmDetailProcessor, which then replaces the whole object with the fetched order.
 */
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail
{
    public class FrmDetailBean : FrmBaseBean
    {
        /// <summary>
        /// 订单资料
        /// </summary>
        private SaleOrderData m_orderData;

        public FrmDetailBean()
        {
        
        }

        public SaleOrderData OrderData
        {
            get { return m_orderData; }
            set { m_orderData = value; }
        }
    }
}
