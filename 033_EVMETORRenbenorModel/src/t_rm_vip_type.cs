/*
 * Holds one member type definition as plain get/set properties with no logic. The definition
 * covers the pricing mode and discount, points and stored-value flags, card kind, purchase limits
 * and update amounts. The three flags start as "0", and other strings and the nullable numbers
 * start as null. Non-nullable decimals start at 0. Clone makes a shallow copy that keeps IsNew,
 * and the Serializable attribute covers the private fields.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// t_rm_vip_type:会员类型信息表
    /// </summary>
    [Serializable]
    public class t_rm_vip_type : BaseEntity,ICloneable
    {
        private string _type_id;
        private string _type_name;
        private string _sale_way;
        /// <summary>
        /// A plain decimal with no range check, so a new type reads 0 until set.
        /// </summary>
        private decimal _discount;
        private string _oper_id;
        private DateTime? _oper_date;
        /// <summary>
        /// ralvibex_flag, saving_flag and item_flag start as "0", not null, so a new type has these
        /// flags set to "0" before anything is assigned.
        /// </summary>
        private string _ralvibex_flag="0";
        private decimal _ralvibex_amt;
        private decimal _sale_amt;
        /// <summary>
        /// A decimal? used as a count, so it can hold fractions such as 2.5, and null on a new type
        /// stays distinct from a limit of 0.
        /// </summary>
        private decimal? _limit_times;
        private string _card_type;
        private string _ic_type;
        private string _saving_flag="0";
        private string _memo;
        /// <summary>
        /// price_type, update_ralvibex and update_amt are nullable and start as null, unlike ralvibex_amt and
        /// sale_amt, which start at 0.
        /// </summary>
        private int? _price_type;
        private string _item_flag="0";
        private decimal? _update_ralvibex;
        private decimal? _update_amt;
        public string type_id
        {
            set { _type_id = value; }
            get { return _type_id; }
        }
        public string type_name
        {
            set { _type_name = value; }
            get { return _type_name; }
        }
        /// <summary>
        /// 1折扣、2限价、3特价
        /// </summary>
        public string sale_way
        {
            set { _sale_way = value; }
            get { return _sale_way; }
        }
        /// <summary>
        /// Holds a value even when sale_way is not the discount mode, since the setter accepts
        /// anything.
        /// </summary>
        public decimal discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 无、购物金额累积、会员储值增加
        /// </summary>
        public string ralvibex_flag
        {
            set { _ralvibex_flag = value; }
            get { return _ralvibex_flag; }
        }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal ralvibex_amt
        {
            set { _ralvibex_amt = value; }
            get { return _ralvibex_amt; }
        }
        public decimal sale_amt
        {
            set { _sale_amt = value; }
            get { return _sale_amt; }
        }
        /// <summary>
        /// 最大购物次数
        /// </summary>
        public decimal? limit_times
        {
            set { _limit_times = value; }
            get { return _limit_times; }
        }
        /// <summary>
        /// 未选定、介质卡、IC卡
        /// </summary>
        public string card_type
        {
            set { _card_type = value; }
            get { return _card_type; }
        }
        public string ic_type
        {
            set { _ic_type = value; }
            get { return _ic_type; }
        }
        public string saving_flag
        {
            set { _saving_flag = value; }
            get { return _saving_flag; }
        }
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// A nullable int, unlike the string codes sale_way and card_type, so a new type has no
        /// price type until one is assigned.
        /// </summary>
        public int? price_type
        {
            set { _price_type = value; }
            get { return _price_type; }
        }
        public string item_flag
        {
            set { _item_flag = value; }
            get { return _item_flag; }
        }
        public decimal? update_ralvibex
        {
            set { _update_ralvibex = value; }
            get { return _update_ralvibex; }
        }
        public decimal? update_amt
        {
            set { _update_amt = value; }
            get { return _update_amt; }
        }
        /// <summary>
        /// 单据维护用的是否是新增
        /// </summary>
        public bool IsNew { get { return _isNew; } set { _isNew = value; } }
        /// <summary>
        /// Defaults to false and is copied by Clone, so a clone of a new type is also marked new.
        /// </summary>
        private bool _isNew;
        #region ICloneable 成员

        /// <summary>
        /// Returns object that callers cast to t_rm_vip_type. Every field is a string or a value
        /// type, so changing the copy's properties leaves the source unchanged.
        /// </summary>
        public object Clone()
        {
           return  this.MemberwiseClone();
           
        }

        #endregion
    }
}
