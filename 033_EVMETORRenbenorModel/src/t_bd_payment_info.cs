/*
 * Describes one payment method, with extra display values for card name, card number, memo and
 * member name, and a change balance for multi-currency payments. Each value is stored in a private
 * field behind a get/set property, except _remain_amt. That field is public, and remain_amt also
 * reads and writes it, so both routes change the same value.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 结算方式表
    /// </summary>
    [Serializable]
    public class t_bd_payment_info : BaseEntity, ICloneable
    {
        #region Model

        private string _pay_way;
        private string _pay_flag = "0";
        private string _pay_name;
        /// <summary>
        /// Starts at 1 rather than 0, so a rate that was never set reads 1, not 0.
        /// </summary>
        private decimal _rate = 1;
        private decimal _default_amt;
        private string _ralvibex_flag;
        private string _jf_flag;
        private string _pay_memo;
        private bool _isNew;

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
        /// Backs PayMemo, while pay_memo is a different property backed by _pay_memo, so the two
        /// memos are stored separately. A new instance returns "" from PayMemo but null from
        /// pay_memo.
        /// </summary>
        private string _memo = "";
        public string PayMemo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        /// <summary>
        /// Has no access modifier, so this field is private like the others.
        /// </summary>
        string _vipName = "";
        public string VipName
        {
            get { return _vipName; }
            set { _vipName = value; }
        }

        /// <summary>
        /// Public, so code can bypass remain_amt and set the value directly; for example, setting
        /// _remain_amt to 2.5 makes remain_amt return 2.5.
        /// </summary>
        public decimal _remain_amt;
        /// <summary>
        /// 多币种币种找零余额
        /// </summary>
        public decimal remain_amt
        {
            get { return _remain_amt; }
            set { _remain_amt = value; }
        }

        /// <summary>
        /// 结算方式求值
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 结算方式类型
        /// </summary>
        public string pay_flag
        {
            set { _pay_flag = value; }
            get { return _pay_flag; }
        }
        /// <summary>
        /// 结算方式名称
        /// </summary>
        public string pay_name
        {
            set { _pay_name = value; }
            get { return _pay_name; }
        }
        /// <summary>
        /// 汇率
        /// </summary>
        public decimal rate
        {
            set { _rate = value; }
            get { return _rate; }
        }
        /// <summary>
        /// 自动转账的金额，主要是小数记差价
        /// </summary>
        public decimal default_amt
        {
            set { _default_amt = value; }
            get { return _default_amt; }
        }
        /// <summary>
        /// 会记标志
        /// </summary>
        public string ralvibex_flag
        {
            set { _ralvibex_flag = value; }
            get { return _ralvibex_flag; }
        }
        /// <summary>
        /// 是否计积分
        /// </summary>
        public string jf_flag
        {
            set { _jf_flag = value; }
            get { return _jf_flag; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string pay_memo
        {
            set { _pay_memo = value; }
            get { return _pay_memo; }
        }

        /// <summary>
        /// 是否为新
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }

        #endregion Model

        /// <summary>
        /// MemberwiseClone copies every field into a new object, including the public _remain_amt
        /// and IsNew; the result is typed object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

    }
}
