/*
 * Describes a VIP card used as a payment tender: card ids, item, quantity and amount limits,
 * price, rates, usage and an IsNew flag that tells whether the record is new or being modified.
 * Properties only store and return fields, so no limit is checked here. Clone makes a shallow
 * copy. Every field is a string, decimal, nullable value or bool, so the copy shares no mutable
 * state with the original.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 付款类型VIP卡信息表
    /// </summary>
    public class t_rm_tend_vip_info : ICloneable
    {
        /// <summary>
        /// VIP卡管理号
        /// </summary>
        private string _card_id;
        /// <summary>
        /// VIP卡号
        /// </summary>
        private string _card_no;

        /// <summary>
        /// 如果是商品卡 则为商品代码
        /// </summary>
        private string _item_no;

        /// <summary>
        /// 可使用数量(一般是商品消费卡根据此字段校验)
        /// </summary>
        private decimal? _limit_qty=0;

        /// <summary>
        /// 可使用数量(一般是商品消费卡根据此字段校验)
        /// </summary>
        private decimal? _real_qty=0;

        /// <summary>
        /// 折扣单价
        /// </summary>
        private decimal _sale_price;

        /// <summary>
        /// 可使用额度
        /// </summary>
        private decimal? _limit_amt=0;

        /// <summary>
        /// 备注
        /// </summary>
        private string _comments;
        private string _com_flag;

        /// <summary>
        /// real_operdate has no initializer, so it is null until set.
        /// </summary>
        private DateTime? _real_operdate;

        /// <summary>
        /// true:新建,false:修改
        /// </summary>
        private bool _isNew;

        /// <summary>
        /// vip卡管理号
        /// </summary>
        public string card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }
        /// <summary>
        /// vip卡号
        /// </summary>
        public string card_no
        {
            get { return _card_no; }
            set { _card_no = value; }
        }

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        /// <summary>
        /// limit_qty, real_qty and limit_amt are nullable but start at 0. A new instance reads 0
        /// rather than null until a caller sets null explicitly.
        /// </summary>
        public decimal? limit_qty
        {
            get { return _limit_qty; }
            set { _limit_qty = value; }
        }

        public decimal? real_qty
        {
            get { return _real_qty; }
            set { _real_qty = value; }
        }
        
        /// <summary>
        /// sale_price, unlike the limits, is not nullable and defaults to 0.
        /// </summary>
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        public decimal? limit_amt
        {
            get { return _limit_amt; }
            set { _limit_amt = value; }
        }

        public string comments
        {
            get { return _comments; }
            set { _comments = value; }
        }

        public string com_flag
        {
            get { return _com_flag; }
            set { _com_flag = value; }
        }

        public DateTime? real_operdate
        {
            get { return _real_operdate; }
            set { _real_operdate = value; }
        }

        /// <summary>
        /// Defaults to false, so a new instance counts as a modification unless IsNew is set to
        /// true.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// sale_id starts as an empty string, while the other string fields start as null.
        /// </summary>
        private string sale_id = string.Empty;
        public string Sale_ID
        {
            get { return sale_id; }
            set { sale_id = value; }
        }
        /// <summary>
        /// return_rate and sale_duty_rate have no initializer and default to 0.
        /// </summary>
        private decimal return_rate ;
        public decimal Return_Rate
        {
            get { return return_rate; }
            set { return_rate = value; }
        }
        private decimal sale_duty_rate ;
        public decimal Sale_Duty_Rate
        {
            get { return sale_duty_rate; }
            set { sale_duty_rate = value; }
        }
        #region Model

        /// <summary>
        /// _use_moeny backs Use_Money, and like use_qty it is a plain decimal that defaults to 0.
        /// </summary>
        private decimal _use_qty;
        private decimal _use_moeny;
        public decimal use_qty
        {
            get { return _use_qty; }
            set { _use_qty = value; }
        }
        public decimal Use_Money
        {
            get { return _use_moeny; }
            set { _use_moeny = value; }
        }
        #endregion
    }
}
