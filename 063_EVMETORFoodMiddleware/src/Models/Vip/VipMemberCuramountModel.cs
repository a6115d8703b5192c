/*
 * Carries a member's current balances (stored value, hang amount, points and visit count) and
 * today's running total, plus the front-desk operator, the date and the store. Amount and
 * RealAmount are strings, each with a separate decimal companion; nothing here converts between
 * them, so each pair must be set on its own. ImportVipMemberCuramountModel is a flat import row
 * whose numeric fields are all kept as text.
 */
using System;
namespace EVMETOR.Food.Middleware.Models.Vip
{
    [Serializable]
    public class VipMemberCuramountModel:BaseViewModel
    {
        #region "Attributes"

        /// <summary>
        /// 会员编码
        /// </summary>
        public virtual String Memberno
        {
            get;
            set;
        }

        /// <summary>
        /// 储值余额
        /// </summary>
        public virtual String Amount
        {
            get;
            set;
        }

        /// <summary>
        /// This is an independent auto-property: writing Amount does not change it, and writing it
        /// does not change Amount.
        /// </summary>
        public virtual Decimal AmountDecimal{ get; set; }

        /// <summary>
        /// 挂账余额
        /// </summary>
        public virtual String Hangamount
        {
            get;
            set;
        }

        /// <summary>
        /// 积分余额
        /// </summary>
        public virtual Decimal? Point
        {
            get;
            set;
        }

        /// <summary>
        /// 前台操作员(充值、付款、积分消费操作员)
        /// </summary>
        public virtual String OperID
        {
            get;
            set;
        }

        /// <summary>
        /// 前台操作日期(充值消费)
        /// </summary>
        public virtual DateTime? Operdate
        {
            get;
            set;
        }

        /// <summary>
        /// 交易门店编码（某门店新增会员）
        /// </summary>
        public virtual String Branchno
        {
            get;
            set;
        }

        /// <summary>
        /// 消费次数
        /// </summary>
        public virtual Decimal? Mcount
        {
            get;
            set;
        }

        /// <summary>
        /// 今天的累计消费额：用于交易优惠限额的计算依据(每天清零，来自交易支付表)
        /// </summary>
        public virtual String RealAmount { get; set; }

        /// <summary>
        /// Like AmountDecimal, this is kept apart from the string RealAmount and is not refreshed
        /// by it.
        /// </summary>
        public virtual Decimal RealAmountDecimal { get; set; }

        #endregion
    }
    /// <summary>
    /// This class does not derive from BaseViewModel and uses snake_case names. Every field is a
    /// string, including the point and amount values, so a malformed number is not rejected when it
    /// is assigned.
    /// </summary>
    [Serializable]
    public class ImportVipMemberCuramountModel
    {
        /// <summary>
        /// 会员编码
        /// </summary>
        public virtual String member_no
        {
            get;
            set;
        }
        /// <summary>
        /// No format is enforced for is_valid, and invalid_reason is just another free string.
        /// </summary>
        public virtual String is_valid
        {
            get;
            set;
        }
        public virtual String invalid_reason
        {
            get;
            set;
        }
        public virtual String oper_id
        {
            get;
            set;
        }
        public virtual String oper_date
        {
            get;
            set;
        }
        public virtual String note
        {
            get;
            set;
        }
        public virtual String uuid
        {
            get;
            set;
        }
        /// <summary>
        /// 积分余额
        /// </summary>
        public virtual String num_point_str
        {
            get;
            set;
        }
        /// <summary>
        /// 计划充值金额
        /// </summary>
        public virtual String num_amt_str
        {
            get;
            set;
        }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public String present_amt { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public virtual String num_real_amt_str
        {
            get;
            set;
        }
        /// <summary>
        /// is_save is free text like the other fields, and nothing here ties it to is_valid.
        /// </summary>
        public virtual String is_save
        {
            get;
            set;
        }

    }
}
