/*
 * Defines the response shapes for three group-purchase coupon calls: redeeming coupon codes,
 * reversing a redemption and looking up a deal. Each response wraps an int code and a message
 * around a typed data object. Every member is an auto-property with no default, so strings and
 * objects stay null and numbers stay zero until a deserializer or caller fills them.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.SxWm
{
    #region 核销券码
    /// <summary>
    /// Besides code, message and data, this response also carries result, dealId, dealTitle and
    /// poiid at its own level, beside the data object rather than inside it.
    /// </summary>
    public class SxTakeawayGroupConsumeResponse
    {
        public int code
        {
            get;
            set;
        }
        public string message
        {
            get;
            set;
        }
        public SxTakeawayGroupConsumeData data
        {
            get;
            set;
        }
        public int result
        {
            get;
            set;
        }

        public long dealId
        {
            get;
            set;
        }
        public string dealTitle
        {
            get;
            set;
        }
        public long poiid
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Lists the redeemed coupon codes; the list is null, not empty, when nothing assigns it.
    /// </summary>
    public class SxTakeawayGroupConsumeData
    {
        public List<string> couponCodes
        {
            get;
            set;
        }
    }
    #endregion

    #region 撤销核销
    /// <summary>
    /// If data is never filled, the data property is null, so check it before reading its message
    /// or result.
    /// </summary>
    public class SxTakeawayTicketCancelConsumeResponse
    {
        public int code
        {
            get;
            set;
        }
        public string message
        {
            get;
            set;
        }
        public SxTakeawayGroupCancelConsumeData data
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Nests its own message and result, separate from the outer response's code and message.
    /// </summary>
    public class SxTakeawayGroupCancelConsumeData
    {
        public string message
        {
            get;
            set;
        }
        public int result
        {
            get;
            set;
        }
    }
    #endregion

    #region 查询团购信息
    public class SxTakeawayGroupPurchaseResponse
    {
        public int code
        {
            get;
            set;
        }
        public string message
        {
            get;
            set;
        }
        public SxTakeawayGroupPurchaseData data
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Money fields here use decimal, so values such as 0.1 are exact, unlike the float amounts in
    /// the other takeaway models.
    /// </summary>
    public class SxTakeawayGroupPurchaseData
    {
        /// <summary>
        /// 团购活动的开始时间，yyyy-mm-dd hh:mm:ss
        /// </summary>
        public string dealBeginTime
        {
            get;
            set;
        }
        /// <summary>
        /// 团购活动的套餐组控制编号
        /// </summary>
        public long SuitNo
        {
            get;
            set;
        }
        public decimal dealValue
        {
            get;
            set;
        }
        public string dealTitle
        {
            get;
            set;
        }
        public int count
        {
            get;
            set;
        }
        public decimal singleValue
        {
            get;
            set;
        }
        public decimal dealPrice
        {
            get;
            set;
        }
        public string message
        {
            get;
            set;
        }
        public int minConsume
        {
            get;
            set;
        }
        /// <summary>
        /// 验证码对应的优惠券过期时间
        /// </summary>
        public string couponEndTime
        {
            // An expiry kept as a string in whatever format it arrives; nothing here parses or
            // compares it.
            get;
            set;
        }
        public int volume
        {
            get;
            set;
        }
        public int result
        {
            get;
            set;
        }
        public decimal couponBuyPrice
        {
            get;
            set;
        }
        /// <summary>
        /// 验证码
        /// </summary>
        public string couponCode
        {
            get;
            set;
        }
        /// <summary>
        /// 优惠券是否使用，true优惠券已经使用， false优惠券暂未使用
        /// </summary>
        public bool isVoucher
        {
            // An unset bool reads as false, the same value the summary gives for an unused coupon.
            get;
            set;
        }
    }
    #endregion
}
