/*
 * Holds a takeaway bill's data: its amounts, the customer's contact and delivery details, order
 * and delivery times, payment and upload flags, and references to the settlement record and to an
 * external order. It is a plain entity of virtual auto-properties with no logic. Every amount
 * except Allowance is nullable, and so are both times, so null can be told apart from a recorded
 * zero or time.
 */
using System;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 外带
    /// </summary>
    [Serializable]
    public  class UTempTogo  : BaseEntity
    {
        /// <summary>
        /// 单号
        /// </summary>
        public virtual string ChBillno
        {
            // The bill number is a plain string; this class declares no key or length for it.
            get;
            set;
        }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual Nullable<decimal> NumCost
        {
            // Nullable, so C# arithmetic involving an unset NumCost, such as NumCost -
            // NumDiscount, yields null rather than a number.
            get;
            set;
        }
        /// <summary>
        /// 折扣
        /// </summary>
        public virtual Nullable<decimal> NumDiscount
        {
            get;
            set;
        }
        /// <summary>
        /// 赠送
        /// </summary>
        public virtual Nullable<decimal> NumPresent
        {
            get;
            set;
        }
        /// <summary>
        /// 使用优惠卷
        /// </summary>
        public virtual decimal Allowance
        {
            // Allowance is the one non-nullable amount, so it reads as 0 when never set and can
            // never be null.
            get;
            set;
        }
        /// <summary>
        /// 积分
        /// </summary>
        public virtual Nullable<decimal> NumBlotout
        {
            get;
            set;
        }
        /// <summary>
        /// 差异
        /// </summary>
        public virtual Nullable<decimal> NumIntend
        {
            get;
            set;
        }
        /// <summary>
        /// 预订外带时，预订人
        /// </summary>
        public virtual string VchTogoOperID
        {
            get;
            set;
        }
        /// <summary>
        /// 送货地址
        /// </summary>
        public virtual string VchAddress
        {
            get;
            set;
        }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public virtual string VchPerson
        {
            get;
            set;
        }
        /// <summary>
        /// 联系方式
        /// </summary>
        public virtual string VchTel
        {
            get;
            set;
        }
        /// <summary>
        /// 单据的操作人
        /// </summary>
        public virtual string VchOperID
        {
            get;
            set;
        }
        /// <summary>
        /// 交易时间
        /// </summary>
        public virtual Nullable<DateTime> DtOperdate
        {
            // Both timestamps are nullable; an order with no delivery time keeps DtDeliver null
            // rather than a default date.
            get;
            set;
        }
        /// <summary>
        /// 交货时间
        /// </summary>
        public virtual Nullable<DateTime> DtDeliver
        {
            get;
            set;
        }
        /// <summary>
        /// 支付标志
        /// </summary>
        public virtual string ChPayflag
        {
            get;
            set;
        }
        /// <summary>
        /// 结算主表交易流水号
        /// </summary>
        public virtual string ChPayno
        {
            get;
            set;
        }
        /// <summary>
        /// 上传标识
        /// </summary>
        public virtual string ChUpflag
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string VchMemo
        {
            get;
            set;
        }
        /// <summary>
        /// 关联微信外卖订单
        /// </summary>
        public virtual string ChWxpayno
        {
            get;
            set;
        }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string ChState
        {
            get;
            set;
        }
        /// <summary>
        /// 微生订单标志
        /// </summary>
        public virtual string WsFlag
        {
            get;
            set;
        }
        /// <summary>
        /// 订单来源
        /// </summary>
        public virtual string ChOrigin
        {
            get;
            set;
        }
        /// <summary>
        /// DaySeq carries no description and no constraint in this class beyond being a string.
        /// </summary>
        public virtual string DaySeq
        {
            get;
            set;
        }
    }
}
