/*
 * Holds one payment way's code, name, flags, rate, default amount and memo, plus an IsNew marker
 * and a shallow Clone. pay_flag starts at "0", rate at 1 and default_amt at 0, while every other
 * field starts null or false. Setters store values unchanged, with no checks.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    [Serializable]
    public class t_bd_payment_info : BaseEntity, ICloneable
    {
        /// <summary>
        /// 支付方式编号
        /// </summary>
        private string _pay_way;
        /// <summary>
        /// 支付方式编号
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 收付标志
        /// </summary>
        private string _pay_flag = "0";
        /// <summary>
        /// 收付标志
        /// </summary>
        public string pay_flag
        {
            // Assigning null replaces the "0" default with null, so readers cannot count on a
            // value being present.
            set { _pay_flag = value; }
            get { return _pay_flag; }
        }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        private string _pay_name;
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string pay_name
        {
            set { _pay_name = value; }
            get { return _pay_name; }
        }
        /// <summary>
        /// 兑换比率
        /// </summary>
        private decimal? _rate = 1;
        /// <summary>
        /// 兑换比率
        /// </summary>
        public decimal? rate
        {
            // rate starts at 1 but, being nullable, can still be set to null, so readers must
            // handle both a number and null.
            set { _rate = value; }
            get { return _rate; }
        }
        /// <summary>
        /// 默认金额
        /// </summary>
        private decimal _default_amt = 0;
        /// <summary>
        /// 默认金额
        /// </summary>
        public decimal default_amt
        {
            // Unlike rate this is a plain decimal, so it can never be null and reads 0 until set.
            set { _default_amt = value; }
            get { return _default_amt; }
        }
        /// <summary>
        /// 资金账户
        /// </summary>
        private string _ralvibex_flag;
        /// <summary>
        /// 资金账户
        /// </summary>
        public string ralvibex_flag
        {
            // Has no initializer, so it reads null until set.
            set { _ralvibex_flag = value; }
            get { return _ralvibex_flag; }
        }
        /// <summary>
        /// 积分标志
        /// </summary>
        private string _jf_flag;
        /// <summary>
        /// 积分标志
        /// </summary>
        public string jf_flag
        {
            set { _jf_flag = value; }
            get { return _jf_flag; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _pay_memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string pay_memo
        {
            set { _pay_memo = value; }
            get { return _pay_memo; }
        }
        /// <summary>
        /// Not given a starting value, so a new instance reads false until a caller sets it.
        /// </summary>
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #region 克隆

        public object Clone()
        {
            // Shallow copy through MemberwiseClone: every field, including _isNew and those from
            // BaseEntity, carries over to the new object.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
