/*
 * One detail row of a sheet, with identifiers, prices, quantities, an amount, tax, cost, units and
 * a production date as plain properties. No property is derived from another, so sub_amt is not
 * computed from price and quantity and must be written by the caller. Clone returns a shallow
 * copy.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
	/// <summary>
	/// t_wm_sheet_detail:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class t_wm_sheet_detail:BaseEntity,ICloneable
	{
		public t_wm_sheet_detail()
		{}
		#region Model
		private decimal _flow_id;
		private string _sheet_no;
		private string _item_no;
		/// <summary>
		/// The explicit =0 initializers match decimal's own default, and these non-nullable fields
		/// can never be null.
		/// </summary>
		private decimal _orgi_price=0;
		private decimal _valid_price=0;
		private decimal _order_qty=0;
		private decimal _real_qty=0;
		private decimal _large_qty=0;
		private decimal _sub_amt=0;
		private decimal _tax=0;
		private decimal _cost_price=0;
		/// <summary>
		/// send_qty and sale_price are nullable and start as null, unlike the other quantities and
		/// prices.
		/// </summary>
		private decimal? _send_qty;
		private decimal? _sale_price;
		private string _memo;

        /// <summary>
        /// Starts at 1, not 0, so a new row reads 1 here and 0 for come_num.
        /// </summary>
        private decimal? _num1 = 1;
        public decimal? num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }

        private decimal? _come_num = 0;
        public decimal? come_num
        {
            set { _come_num = value; }
            get { return _come_num; }
        }

		private string _memo1;

        private bool _isNew = false;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
		public decimal flow_id
		{
			set{ _flow_id=value;}
			get{return _flow_id;}
		}
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		public decimal orgi_price
		{
			set{ _orgi_price=value;}
			get{return _orgi_price;}
		}
		public decimal valid_price
		{
			set{ _valid_price=value;}
			get{return _valid_price;}
		}
		public decimal order_qty
		{
			set{ _order_qty=value;}
			get{return _order_qty;}
		}
		public decimal real_qty
		{
			set{ _real_qty=value;}
			get{return _real_qty;}
		}
		public decimal large_qty
		{
			set{ _large_qty=value;}
			get{return _large_qty;}
		}
		public decimal sub_amt
		{
			set{ _sub_amt=value;}
			get{return _sub_amt;}
		}
		public decimal tax
		{
			set{ _tax=value;}
			get{return _tax;}
		}
		public decimal cost_price
		{
			set{ _cost_price=value;}
			get{return _cost_price;}
		}
		public decimal? send_qty
		{
			set{ _send_qty=value;}
			get{return _send_qty;}
		}
		public decimal? sale_price
		{
			set{ _sale_price=value;}
			get{return _sale_price;}
		}
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		public string memo1
		{
			set{ _memo1=value;}
			get{return _memo1;}
		}

        /// <summary>
        /// item_unitcode and unit_no2 are auto-properties with no initializer, so they read null
        /// until set.
        /// </summary>
        public string item_unitcode
        {
            get;
            set;
        }

        /// <summary>
        /// 基本单位
        /// </summary>
        public string unit_no2
        {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable and null until set, so a row without a production date keeps null here.
        /// </summary>
        private DateTime? _product_date;
        /// <summary>
        /// 生产日期
        /// </summary>
        public DateTime? product_date
        {
            set { _product_date = value; }
            get { return _product_date; }
        }
		#endregion Model

        /// <summary>
        /// 克隆方法
        /// </summary>
        public object Clone()
        {
            // The fields declared here are strings, decimals, nullable values and a bool, so the
            // copy holds no mutable object in common with the original.
            return this.MemberwiseClone();
        }

    }
}
