/*
 * Serializable row object for a stock-check summary line, holding sheet, branch and item codes,
 * two prices, stock, check and balance quantities, a status string and a memo. Each property only
 * reads or writes its field, so nothing derives balance_qty from the other quantities or validates
 * any value.
 */
using System;

namespace EVMETOR.Renbenor.Model 
{
	/// <summary>
	/// t_im_check_sum
	/// </summary>
	[Serializable]
	public class t_im_check_sum:BaseEntity, ICloneable
	{
		public t_im_check_sum()
		{}
		#region Model
		private decimal _flow_id;
		private string _sheet_no;
		private string _branch_no;
		private string _item_no;
		private decimal _in_price;
		private decimal _sale_price;
		private decimal _stock_qty;
		private decimal _check_qty;
		private decimal _balance_qty;
		private string _process_status;
		private string _memo;
		/// <summary>
		/// Starts false and nothing in this class changes it; callers set IsNew themselves.
		/// </summary>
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
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		public decimal in_price
		{
			set{ _in_price=value;}
			get{return _in_price;}
		}
		public decimal sale_price
		{
			set{ _sale_price=value;}
			get{return _sale_price;}
		}
		public decimal stock_qty
		{
			set{ _stock_qty=value;}
			get{return _stock_qty;}
		}
		public decimal check_qty
		{
			set{ _check_qty=value;}
			get{return _check_qty;}
		}
		public decimal balance_qty
		{
			set{ _balance_qty=value;}
			get{return _balance_qty;}
		}
		public string process_status
		{
			set{ _process_status=value;}
			get{return _process_status;}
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
        /// MemberwiseClone gives a shallow copy; since every field declared here is a value type or
        /// a string, assigning the copy's properties leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
		#endregion Model

	}
}
