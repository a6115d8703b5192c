/*
 * Holds one sales channel's totals for a shift: the original dish price, the dish income without
 * the delivery fee, the channel, the delivery fee and the order count. It takes BaseData from the
 * ShopERP server model namespace.
 */
using Evmetor.ShopERP.Server.ModelData.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew
{
    /// <summary>
    /// The class is serializable, so it can travel inside TransferShiftData, which keeps a list of
    /// these in ChannelStatsList.
    /// </summary>
    [System.Serializable]
    public class ChannelStatsData : BaseData
    {
        /// <summary>
        /// The constructor only chains to BaseData. All amounts and the order count start at 0.
        /// </summary>
        public ChannelStatsData()
            :base()
        {
        }

        #region 原价
        /// <summary>
        /// 菜品原价
        /// </summary>
        public decimal OriginalPrice { get; set; }
        #endregion
        #region 菜品收入
        /// <summary>
        /// 实收菜品金额(不含配送费)
        /// </summary>
        public decimal IncomeMoney { get; set; }
        #endregion
        #region 销售渠道
        /// <summary>
        /// 销售渠道
        /// </summary>
        public OrderFromType FromType { get; set; }
        #endregion
        #region 配送费
        /// <summary>
        /// 配送费
        /// </summary>
        public decimal DeliveryPrice { get; set; }
        #endregion
        #region 订单数量
        /// <summary>
        /// 订单数量
        /// </summary>
        public long OrderCount { get; set; }
        #endregion
    }
}
