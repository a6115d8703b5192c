/*
 * Holds one line of an item sheet as get/set properties over private fields. Quantities, prices,
 * sub_amt and tax are non-nullable decimals starting at 0, while sale_price and product_date are
 * nullable and start empty. No property computes another. For example, setting real_qty to 3 and
 * valid_price to 2.5 leaves sub_amt at whatever was last assigned, 0 on a new line, until a caller
 * sets it. Clone returns a shallow MemberwiseClone copy.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// t_im_sheet_detail:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_im_sheet_detail : BaseEntity, ICloneable
    {
        #region Model

        public t_im_sheet_detail()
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
        /// order_qty, real_qty and large_qty are independent fields; none is derived from another
        /// or checked against another, and negative values are accepted as given.
        /// </summary>
        private decimal _order_qty;

        public decimal order_qty
        {
            set { _order_qty = value; }
            get { return _order_qty; }
        }

        private decimal _real_qty;

        public decimal real_qty
        {
            set { _real_qty = value; }
            get { return _real_qty; }
        }

        private decimal _large_qty;

        public decimal large_qty
        {
            set { _large_qty = value; }
            get { return _large_qty; }
        }

        /// <summary>
        /// orgi_price and valid_price are stored separately and never compared or copied into each
        /// other here.
        /// </summary>
        private decimal _orgi_price;

        public decimal orgi_price
        {
            set { _orgi_price = value; }
            get { return _orgi_price; }
        }

        private decimal _valid_price;

        public decimal valid_price
        {
            set { _valid_price = value; }
            get { return _valid_price; }
        }

        /// <summary>
        /// Not recalculated from quantity and price, and tax is not applied to it; it stays
        /// whatever the caller set.
        /// </summary>
        private decimal _sub_amt;

        public decimal sub_amt
        {
            set { _sub_amt = value; }
            get { return _sub_amt; }
        }

        private decimal _tax;

        public decimal tax
        {
            set { _tax = value; }
            get { return _tax; }
        }

        /// <summary>
        /// Nullable, unlike the other prices, so a line with no sale price reads null instead of 0.
        /// </summary>
        private decimal? _sale_price;

        public decimal? sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }

        private string _memo;

        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        private string _item_unitcode;

        public string item_unitcode
        {
            set { _item_unitcode = value; }
            get { return _item_unitcode; }
        }

        private string _unit_no2;

        public string unit_no2
        {
            set { _unit_no2 = value; }
            get { return _unit_no2; }
        }
        /// <summary>
        /// 判断是否是新增实体对象
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// False on construction and never set by this class.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// Nullable with no initializer, so a line without a date reads null.
        /// </summary>
        private DateTime? _product_date;
        /// <summary>
        /// 生产日期
        /// </summary>
        public DateTime? product_date 
        {
            get { return _product_date; }
            set { _product_date = value; }
        }
        #endregion Model
        /// <summary>
        /// Clone
        /// </summary>
        public object Clone()
        {
            // The copy keeps IsNew and product_date; reassigning any property on it leaves the
            // source line unchanged.
            return this.MemberwiseClone();
        }
    }
}
