using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Exchange
{
    /// <summary>
    /// Face数据对象
    /// </summary>
    public class FrmExchangeBean : FrmBaseBean
    {
        #region 属性
        /// <summary>
        /// 订单数据
        /// </summary>
        private SaleOrderData m_orderData;
        #endregion
    }
}
