/*
 * Holds one line of a business document, linked to its sheet by sheet_no: item, original and
 * special price, ordered and actual quantities, conversion factor, amount, tax, cost, send
 * quantities, promotion price and memo. It inherits BaseEntity, is [Serializable], and adds an
 * IsNew flag and a shallow Clone. Every value is stored as given, and none is computed from the
 * others.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 业务单据表体
    /// </summary>
    [Serializable]
    public class t_wm_sheet_detail : BaseEntity, ICloneable
    {
        #region Model
        private decimal _flow_id;
        private string _sheet_no;
        private string _item_no;
        /// <summary>
        /// orgi_price and valid_price are separate, so a line can carry a valid_price above
        /// orgi_price without any check.
        /// </summary>
        private decimal _orgi_price;
        private decimal _valid_price;
        private decimal _order_qty;
        /// <summary>
        /// order_qty and real_qty start at 0 and are never compared, so a real_qty of 12 against an
        /// order_qty of 10 is kept as given.
        /// </summary>
        private decimal _real_qty;
        /// <summary>
        /// large_qty is only stored; no other quantity here is scaled by it.
        /// </summary>
        private decimal _large_qty;
        /// <summary>
        /// sub_amt is not derived. With valid_price 2.5 and real_qty 4 it stays 0 until a caller
        /// assigns it, for instance 10.
        /// </summary>
        private decimal _sub_amt;
        private decimal _tax;
        private decimal _cost_price;
        /// <summary>
        /// send_qty, send_large_qty and sale_price are nullable and start null, unlike the
        /// non-nullable decimals above, which start at 0.
        /// </summary>
        private decimal? _send_qty;
        private decimal? _send_large_qty;
        private decimal? _sale_price;
        private string _memo;
        /// <summary>
        /// ID
        /// </summary>
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 货号
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal orgi_price
        {
            set { _orgi_price = value; }
            get { return _orgi_price; }
        }
        /// <summary>
        /// 特价
        /// </summary>
        public decimal valid_price
        {
            set { _valid_price = value; }
            get { return _valid_price; }
        }
        /// <summary>
        /// 订单数量
        /// </summary>
        public decimal order_qty
        {
            set { _order_qty = value; }
            get { return _order_qty; }
        }
        /// <summary>
        /// 实际数量
        /// </summary>
        public decimal real_qty
        {
            set { _real_qty = value; }
            get { return _real_qty; }
        }
        /// <summary>
        /// 交易单位换算系数
        /// </summary>
        public decimal large_qty
        {
            set { _large_qty = value; }
            get { return _large_qty; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal sub_amt
        {
            set { _sub_amt = value; }
            get { return _sub_amt; }
        }
        /// <summary>
        /// 增值税
        /// </summary>
        public decimal tax
        {
            set { _tax = value; }
            get { return _tax; }
        }
        /// <summary>
        /// t_plu_price.cost_price
        /// </summary>
        public decimal cost_price
        {
            set { _cost_price = value; }
            get { return _cost_price; }
        }
        /// <summary>
        /// send_qty
        /// </summary>
        public decimal? send_qty
        {
            set { _send_qty = value; }
            get { return _send_qty; }
        }
        /// <summary>
        /// send_large_qty
        /// </summary>
        public decimal? send_large_qty
        {
            set { _send_large_qty = value; }
            get { return _send_large_qty; }
        }
        /// <summary>
        /// 促销价 取t_plu_price.sale_price
        /// </summary>
        public decimal? sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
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
        /// Makes a shallow copy through MemberwiseClone. The fields here are strings and value
        /// types, so the copy's line values change independently of the source. The result is
        /// returned as object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
