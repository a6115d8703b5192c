/*
 * Carries one t_fm_recpay_flow record as a serializable entity whose properties each read and
 * write a private field with no checks. Some fields start with set values rather than type
 * defaults. Clone returns a shallow copy made by MemberwiseClone.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
	[Serializable]
	public class t_fm_recpay_flow : BaseEntity, System.ICloneable
	{
		
		private decimal _flow_id;
        /// <summary>
        /// Starts at 1 rather than 0, so a new record has pay_type 1 unless it is set.
        /// </summary>
        private int _pay_type = 1;
		private string _voucher_no;
		private string _trans_no;
		/// <summary>
		/// Starts as "RMB" instead of null.
		/// </summary>
		private string _coin_no = "RMB";
		private decimal _discount;
		private decimal _sheet_amt;
		private decimal _should_amt;
		private decimal _already_amt;
		private string _paid_sheetno;
		private decimal _tax_amt;
		private string _pay_way;
		private string _sale_way;
		private decimal _pay_percent;
        /// <summary>
        /// The three dates are nullable and start as null.
        /// </summary>
        private Nullable<System.DateTime> _oper_date;
        private Nullable<System.DateTime> _ralvibex_date;
        private Nullable<System.DateTime> _pay_date;
        /// <summary>
        /// Starts as the string "0", not a number.
        /// </summary>
        private string _settle_flag = "0";
		private string _supcust_no;
		private string _memo;
		private string _com_flag;
		/// <summary>
		/// Starts as "ALL" instead of null.
		/// </summary>
		private string _branch_no = "ALL";
		private string _ralvibex_type;
        /// <summary>
        /// Nullable but starts at 0, so other_amt reads 0, not null, until a caller assigns null.
        /// </summary>
        private Nullable<decimal> _other_amt = 0;
        /// <summary>
        /// Starts false; nothing in this class sets it, so callers decide when a record counts as
        /// new.
        /// </summary>
        private bool _isNew;
		
		public decimal flow_id
		{
			set
			{
				this._flow_id = value;
			}
			get{return _flow_id;}
		}
		public int pay_type
		{
			set
			{
				this._pay_type = value;
			}
			get{return _pay_type;}
		}
		public string voucher_no
		{
			set
			{
				this._voucher_no = value;
			}
			get{return _voucher_no;}
		}
		public string trans_no
		{
			set
			{
				this._trans_no = value;
			}
			get{return _trans_no;}
		}
		public string coin_no
		{
			set
			{
				this._coin_no = value;
			}
			get{return _coin_no;}
		}
		public decimal discount
		{
			set
			{
				this._discount = value;
			}
			get{return _discount;}
		}
		public decimal sheet_amt
		{
			set
			{
				this._sheet_amt = value;
			}
			get{return _sheet_amt;}
		}
		public decimal should_amt
		{
			set
			{
				this._should_amt = value;
			}
			get{return _should_amt;}
		}
		public decimal already_amt
		{
			set
			{
				this._already_amt = value;
			}
			get{return _already_amt;}
		}
		public string paid_sheetno
		{
			set
			{
				this._paid_sheetno = value;
			}
			get{return _paid_sheetno;}
		}
		public decimal tax_amt
		{
			set
			{
				this._tax_amt = value;
			}
			get{return _tax_amt;}
		}
		public string pay_way
		{
			set
			{
				this._pay_way = value;
			}
			get{return _pay_way;}
		}
		public string sale_way
		{
			set
			{
				this._sale_way = value;
			}
			get{return _sale_way;}
		}
		public decimal pay_percent
		{
			set
			{
				this._pay_percent = value;
			}
			get{return _pay_percent;}
		}
		public Nullable<System.DateTime> oper_date
		{
			set
			{
				this._oper_date = value;
			}
			get{return _oper_date;}
		}
		public Nullable<System.DateTime> ralvibex_date
		{
			set
			{
				this._ralvibex_date = value;
			}
			get{return _ralvibex_date;}
		}
		public Nullable<System.DateTime> pay_date
		{
			set
			{
				this._pay_date = value;
			}
			get{return _pay_date;}
		}
		public string settle_flag
		{
			set
			{
				this._settle_flag = value;
			}
			get{return _settle_flag;}
		}
		public string supcust_no
		{
			set
			{
				this._supcust_no = value;
			}
			get{return _supcust_no;}
		}
		public string memo
		{
			set
			{
				this._memo = value;
			}
			get{return _memo;}
		}
		public string com_flag
		{
			set
			{
				this._com_flag = value;
			}
			get{return _com_flag;}
		}
		public string branch_no
		{
			set
			{
				this._branch_no = value;
			}
			get{return _branch_no;}
		}
		public string ralvibex_type
		{
			set
			{
				this._ralvibex_type = value;
			}
			get{return _ralvibex_type;}
		}
		public Nullable<decimal> other_amt
		{
			set
			{
				this._other_amt = value;
			}
			get{return _other_amt;}
		}

        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// Returns a field-by-field copy typed as object, so callers cast it back to
        /// t_fm_recpay_flow; fields declared in BaseEntity are copied the same way.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
