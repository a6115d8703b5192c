/*
 * Holds one item line of a sheet. It pairs a counted check_qty with the book quantity ref_qty,
 * alongside the supplier, the item and its unit, in and sale prices, a reference sheet number and
 * tracking values such as flow_id, uptime and iPDANo. Each value is a private field behind a
 * pass-through property with no checks, and Clone gives a shallow copy.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 明确进销存领用单
    /// </summary>
    [Serializable]
    public class t_im_pdjin : BaseEntity,ICloneable
    {
        private string _sheet_no;
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        private string _sup_no;
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }

        private string _item_no;
        /// <summary>
        /// 材料号
        /// </summary>
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        private string _item_name;
        /// <summary>
        /// 材料名称
        /// </summary>
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        /// <summary>
        /// Nullable int, so a line with no item flag reads null rather than 0.
        /// </summary>
        private Nullable<int> _item_flag;
        /// <summary>
        /// 商品标记
        /// </summary>
        public Nullable<int> item_flag
        {
            get { return _item_flag; }
            set { _item_flag = value; }
        }

        private string  _item_unit_no;
        /// <summary>
        /// 单位
        /// </summary>
        public string  item_unit_no
        {
            get { return _item_unit_no; }
            set { _item_unit_no = value; }
        }

        private string  _check_flag;
        /// <summary>
        /// 盘点标记
        /// </summary>
        public string  check_flag
        {
            get { return _check_flag; }
            set { _check_flag = value; }
        }

        /// <summary>
        /// check_qty and ref_qty are stored apart and nothing here computes their difference; both
        /// are nullable, so either one can be missing.
        /// </summary>
        private Nullable<decimal> _check_qty;
        /// <summary>
        /// 单击数量
        /// </summary>
        public Nullable<decimal> check_qty
        {
            get { return _check_qty; }
            set { _check_qty = value; }
        }

        private Nullable<decimal> _ref_qty;
        /// <summary>
        /// 账面数量
        /// </summary>
        public Nullable<decimal> ref_qty
        {
            get { return _ref_qty; }
            set { _ref_qty = value; }
        }

        private string _sheet_flag;
        public string sheet_flag
        {
            get { return _sheet_flag; }
            set { _sheet_flag = value; }
        }

        /// <summary>
        /// item_inprice and item_saleprice are nullable and independent of the quantities; no
        /// amount is derived from them here.
        /// </summary>
        private Nullable<decimal> _item_inprice;
        /// <summary>
        /// 进价
        /// </summary>
        public Nullable<decimal> item_inprice
        {
            get { return _item_inprice; }
            set { _item_inprice = value; }
        }

        private Nullable<decimal> _item_saleprice;
        /// <summary>
        /// 售价
        /// </summary>
        public Nullable<decimal> item_saleprice
        {
            get { return _item_saleprice; }
            set { _item_saleprice = value; }
        }

        /// <summary>
        /// A plain string; nothing here links it to another loaded sheet or checks that the sheet
        /// exists.
        /// </summary>
        private string _ref_sheetno;
        /// <summary>
        /// 二次单据
        /// </summary>
        public string ref_sheetno
        {
            get { return _ref_sheetno; }
            set { _ref_sheetno = value; }
        }

        /// <summary>
        /// Non-nullable, so an unset line reads 0.
        /// </summary>
        private decimal _flow_id;
        /// <summary>
        /// 流水号
        /// </summary>
        public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }

        /// <summary>
        /// Nullable and never set by the class, so it stays null until a caller stamps it.
        /// </summary>
        private Nullable<DateTime> _uptime;
        /// <summary>
        /// UpTime
        /// </summary>
        public Nullable<DateTime> uptime
        {
            get { return _uptime; }
            set { _uptime = value; }
        }

        private string _ipdano;
        /// <summary>
        /// IPDANo
        /// </summary>
        public string iPDANo
        {
            get { return _ipdano; }
            set { _ipdano = value; }
        }

        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        private string _branch_no;
        /// <summary>
        /// 所属分店
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        /// <summary>
        /// Starts false; Clone copies it, so the copy carries the same flag as its source.
        /// </summary>
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #region ICloneable 成员

        /// <summary>
        /// Returns a MemberwiseClone typed as object. Every field declared here is a string or a
        /// value type, so changing a property on the copy does not change the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
