/*
 * Serializable record of one stored-value or consumption entry, whose kind is held in ItemType. It
 * carries the card number, amount, bonus amount, resulting balance, operator, time, payment mode,
 * order references, an upload flag, a GID and an operation count. Every property reads and writes
 * its field directly, so nothing here keeps RemainAmount consistent with Amount and RewardAmount;
 * the balance is whatever the caller computed and stored.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode;
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// 储值、消费项
    /// </summary>
    [Serializable]
    public class StoreValueItem : BaseData
    {
        #region 成员变量
        
        /// <summary>
        /// This field and m_itemType are public, so they can be read and written directly as well
        /// as through StoreValueItemId and ItemType; both paths reach the same storage.
        /// </summary>
        public long m_storeValueItemId;                 // 储值Id
        public SotreValueItemType m_itemType;           // 类别
        private string m_orderId;                       // 单据Id
        private string m_payCardNo;                     // 卡号
        private decimal m_amount;                       // 金额
        private decimal m_rewardAmount;                 // 赠送金额
        private decimal m_remainAmount;                 // 余额
        private UserData m_operatorData;                // 操作员
        /// <summary>
        /// Operation time is kept as a string rather than a DateTime, so its format is whatever the
        /// caller wrote and no parsing or validation happens here.
        /// </summary>
        private string m_operateTime;                   // 操作时间
        /// <summary>
        /// Created eagerly so PayMode is non-null on a new instance unless a caller replaces it
        /// with null.
        /// </summary>
        private PayModeData m_payMode = new PayModeData(); // 支付模式信息
        /// <summary>
        /// OrderNo and Memo start as empty strings, while OrderId, PayCardNo, GID and OperateTime
        /// start as null, so emptiness checks differ between them.
        /// </summary>
        private string m_orderNo = string.Empty;        // 订单号
        private string m_memo = string.Empty;           // 备注
        /// <summary>
        /// Starts as the string "0"; no member here changes it after construction, so flipping it
        /// is up to the caller.
        /// </summary>
        private string m_isUpload = "0";                // 是否已经上传
        private string m_gid;                           // 操作时间生成GID
        /// <summary>
        /// Starts at zero; nothing here increments it, so any counting is done by the caller.
        /// </summary>
        private int m_frequency;                        // 操作次数
        #endregion

        #region 构造函数

        public StoreValueItem()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 储值Id
        /// </summary>
        public long StoreValueItemId
        {
            get { return m_storeValueItemId; }
            set { m_storeValueItemId = value; }
        }

        /// <summary>
        /// 储值类别
        /// </summary>
        public SotreValueItemType ItemType
        {
            get { return m_itemType; }
            set { m_itemType = value; }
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
        /// 卡号
        /// </summary>
        public string PayCardNo
        {
            get { return m_payCardNo; }
            set { m_payCardNo = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount
        {
            get { return m_amount; }
            set { m_amount = value; }
        }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal RewardAmount
        {
            get { return m_rewardAmount; }
            set { m_rewardAmount = value; }
        }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal RemainAmount
        {
            get { return m_remainAmount; }
            set { m_remainAmount = value; }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public UserData OperatorData
        {
            get { return m_operatorData; }
            set { m_operatorData = value; }
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string OperateTime
        {
            get { return m_operateTime; }
            set { m_operateTime = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        /// <summary>
        /// 是否已经上传
        /// </summary>
        public string IsUpload
        {
            get { return m_isUpload; }
            set { m_isUpload = value; }
        }

        /// <summary>
        /// 操作时间 GID
        /// </summary>
        public string GID
        {
            get { return m_gid; }
            set { m_gid = value; }
        }

        /// <summary>
        /// 操作次数
        /// </summary>
        public int Frequency
        {
            get { return m_frequency; }
            set { m_frequency = value; }
        }
        #endregion
    }
}
