/*
 * Carries one t_pm_sheet_detail line as a serializable entity with plain get/set properties and a
 * Master reference to a t_pm_sheet_master. Clone makes a shallow copy, so a copy points to the
 * same Master object as the original.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
	[Serializable]
	public class t_pm_sheet_detail: BaseEntity, System.ICloneable
	{
		
		private decimal _flow_id;
		private string _sheet_no;
		private string _item_no;
		private decimal _order_qty;
		private decimal _real_qty;
		private decimal _large_qty;
		private decimal _orgi_price;
		private decimal _valid_price;
		private decimal _sub_amt;
		/// <summary>
		/// tax and come_num are nullable and start null, unlike the other amounts, which start at
		/// 0.
		/// </summary>
		private Nullable<decimal> _tax;
		private decimal _send_qty;
		private decimal _sale_price;
		private Nullable<decimal> _come_num;
		private string _memo;
        /// <summary>
        /// produce_date is separate from the product_date property below; each holds its own value,
        /// and setting one leaves the other unchanged.
        /// </summary>
        private Nullable<System.DateTime> _produce_date;
        private Nullable<System.DateTime> _expire_date;
        private decimal _base_price;
        private bool _isNew;
		public decimal flow_id
		{
			set{ this._flow_id=value;}
			get{return _flow_id;}
		}
		public string sheet_no
		{
			set{ this._sheet_no=value;}
			get{return _sheet_no;}
		}
		public string item_no
		{
			set{ this._item_no=value;}
			get{return _item_no;}
		}
		public decimal order_qty
		{
			set{ this._order_qty=value;}
			get{return _order_qty;}
		}
		public decimal real_qty
		{
			set{ this._real_qty=value;}
			get{return _real_qty;}
		}
		public decimal large_qty
		{
			set{ this._large_qty=value;}
			get{return _large_qty;}
		}
        
		public decimal orgi_price
		{
			set{ this._orgi_price=value;}
			get{return _orgi_price;}
		}
		public decimal valid_price
		{
			set{ this._valid_price=value;}
			get{return _valid_price;}
		}
		public decimal sub_amt
		{
			set{ this._sub_amt=value;}
			get{return _sub_amt;}
		}
		public Nullable<decimal> tax
		{
			set{ this._tax=value;}
			get{return _tax;}
		}
		public decimal send_qty
		{
			set{ this._send_qty=value;}
			get{return _send_qty;}
		}
		public decimal sale_price
		{
			set{ this._sale_price=value;}
			get{return _sale_price;}
		}
		public Nullable<decimal> come_num
		{
			set{ this._come_num=value;}
			get{return _come_num;}
		}
		public string memo
		{
			set{ this._memo=value;}
			get{return _memo;}
		}
        public Nullable<System.DateTime> produce_date
        {
            set { this._produce_date = value; }
            get { return _produce_date; }
        }
        public Nullable<System.DateTime> expire_date
        {
            set { this._expire_date = value; }
            get { return _expire_date; }
        }
        public decimal base_price
        {
            set { this._base_price = value; }
            get { return _base_price; }
        }

        /// <summary>
        /// 生产日期
        /// </summary>
        public Nullable<System.DateTime> product_date { get; set; }

        /// <summary>
        /// 批号
        /// </summary>
        public string ph { get; set; }
        /// <summary>多单位：包装单位编码与单位（线B采购、退货单）</summary>
        public string item_unitcode { get; set; }
        /// <summary>
        /// Has no field and no default, so it reads null until it is set.
        /// </summary>
        public string unit_no2 { get; set; }

        /// <summary>
        /// Starts false; this class never changes it on its own.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// Virtual, so a derived type can override how Master is read or written; it is null until
        /// assigned.
        /// </summary>
        public virtual t_pm_sheet_master Master { get; set; }

        /// <summary>
        /// The copy shares the Master instance with the original, so changes made through either
        /// one's Master are seen by both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
