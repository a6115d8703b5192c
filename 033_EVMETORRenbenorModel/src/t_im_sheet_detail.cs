/*
 * Serializable row object for a sheet detail line: sheet and item codes, ordered, real and large
 * quantities, original and valid prices, subtotal, tax, an optional sale price and a memo.
 * Properties only store and return their fields; sub_amt and tax are not computed from quantity
 * and price here.
 */
using System;

namespace EVMETOR.Renbenor.Model 
{
	/// <summary>
	/// t_im_sheet_detail
	/// </summary>
	[Serializable]
	public class t_im_sheet_detail:BaseEntity, ICloneable
	{
		public t_im_sheet_detail()
		{}
		#region Model
		private decimal _flow_id;
		private string _sheet_no;
		private string _item_no;
		private decimal _order_qty;
		private decimal _real_qty;
		private decimal _large_qty;
		private decimal _orgi_price;
		private decimal _valid_price;
		private decimal _sub_amt;
		private decimal _tax;
		/// <summary>
		/// The only nullable field, so sale_price starts null while every other numeric field
		/// starts 0; read it with HasValue or GetValueOrDefault.
		/// </summary>
		private decimal? _sale_price;
		private string _memo;
		private bool _isNew=false;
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
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// Shallow copy by MemberwiseClone; all declared fields are values or strings, so changing
        /// the copy's properties leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
		#endregion Model

	}
}
