/*
 * Holds one line of a stock-count sheet: the item, the count date, prices, and the counted,
 * recounted and book quantities, tied to its sheet by sheet_no. It inherits BaseEntity, is
 * [Serializable], and offers an IsNew flag and a shallow Clone. The properties only store values,
 * and no quantity or price is derived here.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 盘点表格
    /// </summary>
    [Serializable]
    public class t_im_check_detail:BaseEntity,ICloneable
    {
        #region Model
        private decimal _flow_id;
        private string _sheet_no;
        private string _item_no;
        /// <summary>
        /// check_date is nullable and starts null.
        /// </summary>
        private DateTime? _check_date;
        /// <summary>
        /// in_price is nullable but starts at 0, so it reads null only after an explicit null
        /// assignment. sale_price, unlike it, cannot be null.
        /// </summary>
        private decimal? _in_price = 0;
        private decimal _sale_price;
        /// <summary>
        /// real_qty, recheck_qty and purchase_qty are independent decimals that start at 0. The
        /// class keeps no link between them, so callers must work out any difference themselves,
        /// such as 12 counted against 10 on the books.
        /// </summary>
        private decimal _real_qty;
        private decimal _recheck_qty;
        private string _memo;
        private decimal _purchase_qty;
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 盘点日期
        /// </summary>
        public DateTime? check_date
        {
            set { _check_date = value; }
            get { return _check_date; }
        }
        /// <summary>
        /// 进价
        /// </summary>
        public decimal? in_price
        {
            set { _in_price = value; }
            get { return _in_price; }
        }
        /// <summary>
        /// 零售价
        /// </summary>
        public decimal sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }
        /// <summary>
        /// 盘点数num1
        /// </summary>
        public decimal real_qty
        {
            set { _real_qty = value; }
            get { return _real_qty; }
        }
        /// <summary>
        /// 复盘数num2
        /// </summary>
        public decimal recheck_qty
        {
            set { _recheck_qty = value; }
            get { return _recheck_qty; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// 账面数
        /// </summary>
        public decimal purchase_qty
        {
            set { _purchase_qty = value; }
            get { return _purchase_qty; }
        }
        #endregion Model

        #region 序列化模型不能保存的属性
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        #endregion

        #region ICloneable 成员
        /// <summary>
        /// Makes a shallow copy of every field, IsNew included, and returns it as object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
