/*
 * Holds the sale orders behind the main trade window, extending the base form bean that supplies
 * shared values such as the tenant id.
 */
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade
{
    /// <summary>
    /// 主窗体后台数据Bean
    /// </summary>
    public class FrmMainBean :Evmetor.Client.WinApps.POS.SysBase.Base.FrmBaseBean
    {
        /// <summary>
        /// 表单数据
        /// </summary>
        private List<SaleOrderData> m_orderData;

        /// <summary>
        /// The list is exposed as-is, so callers that change it change the bean's stored list.
        /// </summary>
        public List<SaleOrderData> OrderData
        {
            get { return m_orderData; }
            set { m_orderData = value; }
        }

    }
}
