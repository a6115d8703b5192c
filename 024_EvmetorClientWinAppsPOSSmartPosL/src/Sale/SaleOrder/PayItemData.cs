/*
 * Serializable record of one payment line on a sale order: the order it belongs to, its row
 * number, the payment action and mode, the amounts paid, given back as change and granted as a
 * bonus, plus card, points, memo and online payment references. All members are plain accessors
 * over fields or auto-properties with no cross-checks, so nothing here ties PayAmount,
 * ReturnAmount and RewardAmount together. Any totals are computed by the code that fills or reads
 * these objects.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// 支付项信息
    /// </summary>
    [Serializable]
    public class PayItemData : BaseData
    {
        #region 成员变量
        private string m_orderId;                                         // 单据Id
        /// <summary>
        /// PayId and RowNo both start at 0; nothing here assigns them or checks them for
        /// uniqueness.
        /// </summary>
        private int m_payId;                                              // 支付项ID
        private int m_rowNo;                                              // 行号
        private PayAction m_payAction;                                    // 支付方式
        /// <summary>
        /// Created eagerly so PayMode is never null on a new instance; it becomes null only if a
        /// caller assigns null.
        /// </summary>
        private PayModeData m_payMode = new PayModeData();                // 支付模式信息
        /// <summary>
        /// Starts as an empty string, whereas OrderId starts as null, so the two identifiers need
        /// different emptiness checks.
        /// </summary>
        private string m_orderNo = string.Empty;                          // 订单号
        private decimal m_payAmount;                                      // 支付金额
        private decimal m_returnAmount;                                   // 找零金额
        private decimal m_giveAmount;                                     // 赠送金额
        private string m_isHuang = "0";                                   // 是否套用，0：不是，1：是
        #endregion

        #region 构造函数

        public PayItemData()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 单据Id
        /// </summary>
        public string OrderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }

        /// <summary>
        /// 支付单ID
        /// </summary>
        public int PayId
        {
            get { return m_payId; }
            set { m_payId = value; }
        }

        /// <summary>
        /// 行号
        /// </summary>
        public int RowNo
        {
            get { return m_rowNo; }
            set { m_rowNo = value; }
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        public PayAction PayAction
        {
            get { return m_payAction; }
            set { m_payAction = value; }
        }

        /// <summary>
        /// 支付模式信息
        /// </summary>
        public PayModeData PayMode
        {
            get { return m_payMode; }
            set { m_payMode = value; }
        }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PayAmount
        {
            get { return m_payAmount; }
            set { m_payAmount = value; }
        }

        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal ReturnAmount
        {
            get { return m_returnAmount; }
            set { m_returnAmount = value; }
        }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal RewardAmount
        {
            // RewardAmount is backed by m_giveAmount; the property and field names differ but
            // refer to the same value.
            get { return m_giveAmount; }
            set { m_giveAmount = value; }
        }

        /// <summary>
        /// 支付物品标识
        /// </summary>
        public string PayCardNo { get; set; }

        /// <summary>
        /// 支付时产生的积分
        /// </summary>
        public int PayScore { get; set; }

        /// <summary>
        /// Auto-properties such as Memo start as null or zero, since none of the field initialisers
        /// above cover them.
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 网上支付单号
        /// </summary>
        public string PayOrderNo { get; set; }
        #endregion
    }
}
