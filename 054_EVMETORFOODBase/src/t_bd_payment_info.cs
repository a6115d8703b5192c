/*
 * Serializable, cloneable record of one payment method, plus per-payment details: card name, card
 * number, memo, holder name and remaining amount. The first group of members matches the columns
 * PayBll.DataRowToIEntity reads. The later members are not set by that mapping and start as empty
 * strings or zero.
 */
using System;

namespace EVMETOR.FOOD.Base
{
	/// <summary>
	/// 实体类t_bd_payment 。(属性说明自动提取数据库字段的描述信息)
	/// 支付方式
	/// </summary>
    [Serializable]
    public class t_bd_payment_info : ICloneable
    {
        #region Model

        private string _pay_way;
        /// <summary>
        /// A new instance starts with pay_flag "0" and rate 1 instead of null and zero.
        /// </summary>
        private string _pay_flag = "0";
        private string _pay_name;
        private decimal _rate = 1m;
        private decimal _default_amt;
        private string _ralvibex_flag;
        private string _jf_flag;
        private string _pay_memo;
        /// <summary>
        /// available starts false and is not set by the column mapping.
        /// </summary>
        private bool _available;

        /// <summary>
        /// 
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }

        /// <summary>
        /// 消费方式类型，0：现金，1：银联卡，2：购物券，3：储值卡，4：礼品券,
        /// </summary>
        public string pay_flag
        {
            set { _pay_flag = value; }
            get { return _pay_flag; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string pay_name
        {
            set { _pay_name = value; }
            get { return _pay_name; }
        }

        /// <summary>
        /// 
        /// </summary>
        public decimal rate
        {
            set { _rate = value; }
            get { return _rate; }
        }

        /// <summary>
        /// 
        /// </summary>
        public decimal default_amt
        {
            set { _default_amt = value; }
            get { return _default_amt; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string ralvibex_flag
        {
            set { _ralvibex_flag = value; }
            get { return _ralvibex_flag; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string jf_flag
        {
            set { _jf_flag = value; }
            get { return _jf_flag; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string pay_memo
        {
            set { _pay_memo = value; }
            get { return _pay_memo; }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool available
        {
            set { _available = value; }
            get { return _available; }
        }

        #endregion Model

        #region ICloneable 成员

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy: value fields are copied, and string fields
            // refer to the same string instances.
            return MemberwiseClone();
        }

        #endregion

        private string _payCardName = "";

        public string PayCardName
        {
            get { return _payCardName; }
            set { _payCardName = value; }
        }
        private string _payCardNo = "";

        public string PayCardNo
        {
            get { return _payCardNo; }
            set { _payCardNo = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string PayMemo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// PayMemo stores into this field, not into _pay_memo, so PayMemo and pay_memo are two
        /// separate values; DataRowToIEntity fills only pay_memo.
        /// </summary>
        private string _memo = "";

        /// <summary>
        /// 挂失人名称
        /// </summary>
        public string VipName
        {
            get { return _vipName; }
            set { _vipName = value;}
        }
        private string _vipName = "";

        /// <summary>
        /// This field is public and also backs remain_amt, so writing either one changes the same
        /// value.
        /// </summary>
        public decimal _remain_amt;

        public decimal remain_amt
        {
            get { return _remain_amt; }
            set { _remain_amt = value; }
        }
    }
}
