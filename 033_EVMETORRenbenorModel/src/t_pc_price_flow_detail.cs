/*
 * Serializable row object for one item line of a price-change sheet, carrying the item, a price
 * type, a date and time window, a week string, and the old and new value of the main price and of
 * numbered price, VIP and base price levels, plus discount, buy, limit and stock quantities.
 * Properties only store and return their fields; nothing compares old with new or checks the
 * window. Most nullable decimals start at 0 rather than null, so HasValue is true on a fresh
 * object until null is assigned; discount and dec_rate start null.
 */
using System;

namespace EVMETOR.Renbenor.Model 
{
	/// <summary>
	/// t_pc_price_flow_detail
	/// </summary>
	[Serializable]
	public class t_pc_price_flow_detail:BaseEntity, ICloneable
	{
		public t_pc_price_flow_detail()
		{}
		#region Model
		private decimal _flow_id;
		private string _sheet_no;
		private string _item_no;
		/// <summary>
		/// Defaults to the string "1", not null, so a fresh line already has a price type.
		/// </summary>
		private string _price_type="1";
		/// <summary>
		/// Both dates start null; nothing here requires start_date to come before end_date.
		/// </summary>
		private DateTime? _start_date;
		private DateTime? _end_date;
		/// <summary>
		/// Times are kept as strings and start null; their format is whatever the caller stores.
		/// </summary>
		private string _begin_time;
		private string _end_time;
		/// <summary>
		/// Seven characters, all '1', the same default the master row's week uses, so a detail
		/// built with defaults matches a master built with defaults.
		/// </summary>
		private string _week="1111111";
		/// <summary>
		/// Nullable but set to 0: old_price reads 0 with HasValue true on a new object, so a null
		/// check does not show whether the caller assigned it.
		/// </summary>
		private decimal? _old_price=0;
		private decimal? _new_price=0;
		/// <summary>
		/// No initializer, so discount starts null unlike the price fields around it.
		/// </summary>
		private decimal? _discount;
		/// <summary>
		/// buy_qty, limited_qty and stock_qty start at 0 as well.
		/// </summary>
		private decimal? _buy_qty=0;
		private decimal? _limited_qty=0;
		private decimal? _stock_qty=0;
		/// <summary>
		/// dec_rate also starts null.
		/// </summary>
		private decimal? _dec_rate;
		private string _memo;
		/// <summary>
		/// Price levels 2 to 4, VIP levels 1 to 5 and base levels 1 to 8 follow the same pattern:
		/// an old and a new value per level, each starting at 0.
		/// </summary>
		private decimal? _old_price2=0;
		private decimal? _new_price2=0;
		private decimal? _old_price3=0;
		private decimal? _new_price3=0;
		private decimal? _old_price4=0;
		private decimal? _new_price4=0;
		private decimal? _old_vip1=0;
		private decimal? _new_vip1=0;
		private decimal? _old_vip2=0;
		private decimal? _new_vip2=0;
		private decimal? _old_vip3=0;
		private decimal? _new_vip3=0;
		private decimal? _old_vip4=0;
		private decimal? _new_vip4=0;
		private decimal? _old_vip5=0;
		private decimal? _new_vip5=0;
		private string _group_no;
		private decimal? _old_base1=0;
		private decimal? _new_base1=0;
		private decimal? _old_base2=0;
		private decimal? _new_base2=0;
		private decimal? _old_base3=0;
		private decimal? _new_base3=0;
		private decimal? _old_base4=0;
		private decimal? _new_base4=0;
		private decimal? _old_base5=0;
		private decimal? _new_base5=0;
		private decimal? _old_base6=0;
		private decimal? _new_base6=0;
		private decimal? _old_base7=0;
		private decimal? _new_base7=0;
		private decimal? _old_base8=0;
		private decimal? _new_base8=0;
		/// <summary>
		/// Starts false; nothing in this class sets it.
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
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		public string price_type
		{
			set{ _price_type=value;}
			get{return _price_type;}
		}
		public DateTime? start_date
		{
			set{ _start_date=value;}
			get{return _start_date;}
		}
		public DateTime? end_date
		{
			set{ _end_date=value;}
			get{return _end_date;}
		}
		public string begin_time
		{
			set{ _begin_time=value;}
			get{return _begin_time;}
		}
		public string end_time
		{
			set{ _end_time=value;}
			get{return _end_time;}
		}
		public string week
		{
			set{ _week=value;}
			get{return _week;}
		}
		/// <summary>
		/// The setter accepts null, overwriting the 0 default.
		/// </summary>
		public decimal? old_price
		{
			set{ _old_price=value;}
			get{return _old_price;}
		}
		public decimal? new_price
		{
			set{ _new_price=value;}
			get{return _new_price;}
		}
		public decimal? discount
		{
			set{ _discount=value;}
			get{return _discount;}
		}
		public decimal? buy_qty
		{
			set{ _buy_qty=value;}
			get{return _buy_qty;}
		}
		public decimal? limited_qty
		{
			set{ _limited_qty=value;}
			get{return _limited_qty;}
		}
		public decimal? stock_qty
		{
			set{ _stock_qty=value;}
			get{return _stock_qty;}
		}
		public decimal? dec_rate
		{
			set{ _dec_rate=value;}
			get{return _dec_rate;}
		}
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		public decimal? old_price2
		{
			set{ _old_price2=value;}
			get{return _old_price2;}
		}
		public decimal? new_price2
		{
			set{ _new_price2=value;}
			get{return _new_price2;}
		}
		public decimal? old_price3
		{
			set{ _old_price3=value;}
			get{return _old_price3;}
		}
		public decimal? new_price3
		{
			set{ _new_price3=value;}
			get{return _new_price3;}
		}
		public decimal? old_price4
		{
			set{ _old_price4=value;}
			get{return _old_price4;}
		}
		public decimal? new_price4
		{
			set{ _new_price4=value;}
			get{return _new_price4;}
		}
		public decimal? old_vip1
		{
			set{ _old_vip1=value;}
			get{return _old_vip1;}
		}
		public decimal? new_vip1
		{
			set{ _new_vip1=value;}
			get{return _new_vip1;}
		}
		public decimal? old_vip2
		{
			set{ _old_vip2=value;}
			get{return _old_vip2;}
		}
		public decimal? new_vip2
		{
			set{ _new_vip2=value;}
			get{return _new_vip2;}
		}
		public decimal? old_vip3
		{
			set{ _old_vip3=value;}
			get{return _old_vip3;}
		}
		public decimal? new_vip3
		{
			set{ _new_vip3=value;}
			get{return _new_vip3;}
		}
		public decimal? old_vip4
		{
			set{ _old_vip4=value;}
			get{return _old_vip4;}
		}
		public decimal? new_vip4
		{
			set{ _new_vip4=value;}
			get{return _new_vip4;}
		}
		public decimal? old_vip5
		{
			set{ _old_vip5=value;}
			get{return _old_vip5;}
		}
		public decimal? new_vip5
		{
			set{ _new_vip5=value;}
			get{return _new_vip5;}
		}
		public string group_no
		{
			set{ _group_no=value;}
			get{return _group_no;}
		}
		public decimal? old_base1
		{
			set{ _old_base1=value;}
			get{return _old_base1;}
		}
		public decimal? new_base1
		{
			set{ _new_base1=value;}
			get{return _new_base1;}
		}
		public decimal? old_base2
		{
			set{ _old_base2=value;}
			get{return _old_base2;}
		}
		public decimal? new_base2
		{
			set{ _new_base2=value;}
			get{return _new_base2;}
		}
		public decimal? old_base3
		{
			set{ _old_base3=value;}
			get{return _old_base3;}
		}
		public decimal? new_base3
		{
			set{ _new_base3=value;}
			get{return _new_base3;}
		}
		public decimal? old_base4
		{
			set{ _old_base4=value;}
			get{return _old_base4;}
		}
		public decimal? new_base4
		{
			set{ _new_base4=value;}
			get{return _new_base4;}
		}
		public decimal? old_base5
		{
			set{ _old_base5=value;}
			get{return _old_base5;}
		}
		public decimal? new_base5
		{
			set{ _new_base5=value;}
			get{return _new_base5;}
		}
		public decimal? old_base6
		{
			set{ _old_base6=value;}
			get{return _old_base6;}
		}
		public decimal? new_base6
		{
			set{ _new_base6=value;}
			get{return _new_base6;}
		}
		public decimal? old_base7
		{
			set{ _old_base7=value;}
			get{return _old_base7;}
		}
		public decimal? new_base7
		{
			set{ _new_base7=value;}
			get{return _new_base7;}
		}
		public decimal? old_base8
		{
			set{ _old_base8=value;}
			get{return _old_base8;}
		}
		public decimal? new_base8
		{
			set{ _new_base8=value;}
			get{return _new_base8;}
		}
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// Shallow MemberwiseClone: every declared field is a value type, a nullable value or a
        /// string, so the copy's prices and dates can be changed without touching the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
		#endregion Model

	}
}
