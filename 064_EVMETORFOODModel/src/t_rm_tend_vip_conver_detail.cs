/*
 * Holds one detail line as get/set properties over private fields. flow_id is a non-nullable
 * decimal starting at 0. Most nullable decimals (sale_price, remain_qty, remain_amt, num1,
 * old_qty, old_amt) start at 0, but real_qty, other_amt and spec_price start as null, as do both
 * dates. No property derives another, so remain_qty and remain_amt are not computed from real_qty
 * or sale_price. Clone returns a shallow MemberwiseClone copy.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// t_rm_tend_vip_conver_detail:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_rm_tend_vip_conver_detail : BaseEntity,ICloneable
    {
        #region Model

        public t_rm_tend_vip_conver_detail()
        { }

        private decimal _flow_id;

        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }

        private string _sheet_no;

        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }

        private string _item_no;

        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }

        /// <summary>
        /// No initializer, so unlike its neighbours it starts as null; arithmetic on a fresh line
        /// such as real_qty * sale_price gives null, not 0.
        /// </summary>
        private decimal? _real_qty;

        public decimal? real_qty
        {
            set { _real_qty = value; }
            get { return _real_qty; }
        }

        /// <summary>
        /// Starts at 0 rather than null, so it can be multiplied on a fresh line without a HasValue
        /// check unless a caller assigns null.
        /// </summary>
        private decimal? _sale_price = 0;//默认为0

        public decimal? sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }

        /// <summary>
        /// remain_qty and remain_amt are stored as given; nothing here reduces them or keeps them
        /// in step with each other.
        /// </summary>
        private decimal? _remain_qty = 0;//默认为0

        public decimal? remain_qty
        {
            set { _remain_qty = value; }
            get { return _remain_qty; }
        }

        private decimal? _remain_amt = 0;//默认为0

        public decimal? remain_amt
        {
            set { _remain_amt = value; }
            get { return _remain_amt; }
        }

        private decimal? _num1 = 0;//默认为0

        public decimal? num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }

        private string _comments;

        public string comments
        {
            set { _comments = value; }
            get { return _comments; }
        }

        /// <summary>
        /// old_qty and old_amt start at 0 and are never filled from the current values by this
        /// class; a caller must copy them explicitly.
        /// </summary>
        private decimal? _old_qty = 0;//默认为0

        public decimal? old_qty
        {
            set { _old_qty = value; }
            get { return _old_qty; }
        }

        private decimal? _old_amt = 0;//默认为0

        public decimal? old_amt
        {
            set { _old_amt = value; }
            get { return _old_amt; }
        }

        /// <summary>
        /// other_amt and spec_price have no initializer and start as null, unlike the
        /// zero-initialized amounts above.
        /// </summary>
        private decimal? _other_amt;

        public decimal? other_amt
        {
            set { _other_amt = value; }
            get { return _other_amt; }
        }

        private decimal? _spec_price;

        public decimal? spec_price
        {
            set { _spec_price = value; }
            get { return _spec_price; }
        }

        /// <summary>
        /// Both dates are nullable and start empty; nothing checks that begin_date comes before
        /// real_operdate.
        /// </summary>
        private DateTime? _real_operdate;

        public DateTime? real_operdate
        {
            set { _real_operdate = value; }
            get { return _real_operdate; }
        }
        private DateTime? _begin_date;

        public DateTime? begin_date
        {
            set { _begin_date = value; }
            get { return _begin_date; }
        }
        /// <summary>
        /// 判断是否是新增实体对象
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// False on construction and never set here.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #endregion Model

        /// <summary>
        /// Clone
        /// </summary>
        public object Clone()
        {
            // Each field declared here is a value type or string, so editing the copy leaves the
            // source line unchanged.
            return this.MemberwiseClone();
        }
    }
}
