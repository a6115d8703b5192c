/*
 * Holds the state for the in-sale report processor. It extends FrmBaseBean, which supplies the
 * TenantId the processor puts in its query, and adds a settable list of sale orders.
 */
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    /// <summary>
    /// 销售
    /// </summary>
    public class FrmMainBean : FrmBaseBean
    {
        #region --字段--
        /// <summary>
        /// 数据集
        /// </summary>
        private List<SaleOrderData> m_orderData;
        #endregion

        #region --属性--
        /// <summary>
        /// 数据集
        /// </summary>
        public List<SaleOrderData> OrderData { get => m_orderData; set => m_orderData = value; }
        #endregion

        public FrmMainBean() : base() { }
    }
}
