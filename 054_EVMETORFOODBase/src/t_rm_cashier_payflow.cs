using System;

namespace EVMETOR.FOOD.Base
{
	/// <summary>
	/// 实体类 t_rm_cashier_payflow 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class t_rm_cashier_payflow
	{
		/// <summary>
		/// Payment line of a cashier flow record. Every field is a plain get/set with no
		/// validation, so any value, including null strings, is stored as given.
		/// </summary>
		private decimal _com_no;
		private decimal _flow_id;
		private string _flow_no;
        private decimal _sale_amount;
		private string _branch_no;
		private string _pay_way;
        /// <summary>
        /// sell_way starts as "A" on every new instance. All other string fields start as null, and
        /// numeric and date fields start as zero and DateTime.MinValue.
        /// </summary>
        private string _sell_way = "A";
		private string _card_no;
		private string _card_id;
		private string _vip_no;
		private string _coin_no;
		/// <summary>
		/// coin_rate and pay_amount are stored independently. Nothing here derives one from the
		/// other.
		/// </summary>
		private decimal _coin_rate;
        private decimal _pay_amount;
		/// <summary>
		/// oper_date has no default, so a record that is never assigned a date keeps
		/// DateTime.MinValue.
		/// </summary>
		private DateTime _oper_date;
		private string _oper_id ;
		private string _counter_no;
		private string _sale_man;
		private string _cashier_no;
		private string _memo;
		private string _voucher_no;
		private string _shift_no;
		/// <summary>
		/// com_flag is free text. No set of allowed values is enforced in this class.
		/// </summary>
		private string _com_flag;
		/// <summary>
		/// com_N
		/// </summary>		
		public decimal com_no
		{
			set{ _com_no=value;}
			get{return _com_no;}
		}
		/// <summary>
		/// flow_id
		/// </summary>		
		public decimal flow_id
		{
			set{ _flow_id=value;}
			get{return _flow_id;}
		}
		/// <summary>
		/// flow_No
		/// </summary>		
		public string flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}
		/// <summary>
		/// sale_amount
		/// </summary>		
        public decimal sale_amount
		{
			set{ _sale_amount=value;}
			get{return _sale_amount;}
		}
		/// <summary>
		/// branch_no
		/// </summary>		
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// pay_way
		/// </summary>		
		public string pay_way
		{
			set{ _pay_way=value;}
			get{return _pay_way;}
		}
        /// <summary>
        /// sell_way
        /// </summary>		
       public string sell_way
        {
            set { _sell_way = value; }
            get { return _sell_way; }
        }
		/// <summary>
		/// card_no
		/// </summary>		
		public string card_no
		{
			set{ _card_no=value;}
			get{return _card_no;}
		}
		/// <summary>
		/// card_id
		/// </summary>		
		public string card_id
		{
			set{ _card_id=value;}
			get{return _card_id;}
		}
		/// <summary>
		/// vip_no
		/// </summary>		
		public string vip_no
		{
			set{ _vip_no=value;}
			get{return _vip_no;}
		}
		/// <summary>
		/// coin_no
		/// </summary>		
		public string coin_no
		{
			set{ _coin_no=value;}
			get{return _coin_no;}
		}
		/// <summary>
		/// coin_rate
		/// </summary>		
		public decimal coin_rate
		{
			set{ _coin_rate=value;}
			get{return _coin_rate;}
		}
		/// <summary>
		/// pay_amount
		/// </summary>		
        public decimal pay_amount
		{
			set{ _pay_amount=value;}
			get{return _pay_amount;}
		}
		/// <summary>
		/// oper_date
		/// </summary>		
		public DateTime oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// oper_id
		/// </summary>		
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// counter_no
		/// </summary>		
		public string counter_no
		{
			set{ _counter_no=value;}
			get{return _counter_no;}
		}
		/// <summary>
		/// sale_man
		/// </summary>		
		public string sale_man
		{
			set{ _sale_man=value;}
			get{return _sale_man;}
		}
		/// <summary>
		/// cashier_no
		/// </summary>		
		public string cashier_no
		{
			set{ _cashier_no=value;}
			get{return _cashier_no;}
		}
		/// <summary>
		/// Memo
		/// </summary>		
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		/// <summary>
		/// voucher_no
		/// </summary>		
		public string voucher_no
		{
			set{ _voucher_no=value;}
			get{return _voucher_no;}
		}
		/// <summary>
		/// shift_no
		/// </summary>		
		public string shift_no
		{
			set{ _shift_no=value;}
			get{return _shift_no;}
		}
		/// <summary>
		/// com_flag
		/// </summary>		
		public string com_flag
		{
			set{ _com_flag=value;}
			get{return _com_flag;}
		}
	}
}
