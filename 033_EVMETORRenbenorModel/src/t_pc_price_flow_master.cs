/*
 * Serializable header row of a price-change sheet: sheet, branch and transaction codes, VIP type,
 * operator and confirmer, dates, flags, supplier, amount, week string, reach and add values,
 * branch and class lists, print count and three free text fields. Properties only store and return
 * their fields, and sheet_no is the field it shares with t_pc_price_flow_detail; nothing here
 * keeps the two in step or totals sheet_amt from detail lines.
 */
using System;

namespace EVMETOR.Renbenor.Model 
{
	/// <summary>
	/// t_pc_price_flow_master
	/// </summary>
	[Serializable]
	public class t_pc_price_flow_master:BaseEntity, ICloneable
	{
		public t_pc_price_flow_master()
		{}
		#region Model
		private string _sheet_no;
		private string _branch_no;
		private string _trans_no;
		private string _vip_type;
		private DateTime? _oper_date;
		private string _oper_id;
		private string _confirm_man;
		private DateTime? _work_date;
		private DateTime? _valid_date;
		/// <summary>
		/// valid_flag and com_flag default to the string "0", while approve_flag, branch_flag and
		/// cls_flag start null, so code comparing flags must handle both.
		/// </summary>
		private string _valid_flag="0";
		private string _approve_flag;
		private string _supcust_no;
		/// <summary>
		/// sheet_amt is non-nullable and starts at 0.
		/// </summary>
		private decimal _sheet_amt;
		private DateTime? _end_date;
		private string _branch_flag;
		/// <summary>
		/// Seven '1' characters, the same default as the detail row's week.
		/// </summary>
		private string _week="1111111";
		/// <summary>
		/// reach_val and add_val start null, but reach_vip below starts at 0.
		/// </summary>
		private decimal? _reach_val;
		private decimal? _add_val;
		private string _branch_list;
		private string _com_flag="0";
		private string _memo;
		/// <summary>
		/// print_num is int? with no initializer, so it starts null rather than 0; add to it with
		/// GetValueOrDefault, since null + 1 stays null.
		/// </summary>
		private int? _print_num;
		private decimal? _reach_vip=0;
		private string _branch_list2;
		private string _cls_flag;
		private string _cls_list;
		private string _other1;
		private string _other2;
		private string _other3;
		/// <summary>
		/// Starts false; nothing in this class sets it.
		/// </summary>
		private bool _isNew=false;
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
		public string trans_no
		{
			set{ _trans_no=value;}
			get{return _trans_no;}
		}
		public string vip_type
		{
			set{ _vip_type=value;}
			get{return _vip_type;}
		}
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		public string confirm_man
		{
			set{ _confirm_man=value;}
			get{return _confirm_man;}
		}
		public DateTime? work_date
		{
			set{ _work_date=value;}
			get{return _work_date;}
		}
		public DateTime? valid_date
		{
			set{ _valid_date=value;}
			get{return _valid_date;}
		}
		public string valid_flag
		{
			set{ _valid_flag=value;}
			get{return _valid_flag;}
		}
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}
		public string supcust_no
		{
			set{ _supcust_no=value;}
			get{return _supcust_no;}
		}
		public decimal sheet_amt
		{
			set{ _sheet_amt=value;}
			get{return _sheet_amt;}
		}
		public DateTime? end_date
		{
			set{ _end_date=value;}
			get{return _end_date;}
		}
		public string branch_flag
		{
			set{ _branch_flag=value;}
			get{return _branch_flag;}
		}
        public string week
		{
			set{ _week=value;}
			get{return _week;}
		}
		public decimal? reach_val
		{
			set{ _reach_val=value;}
			get{return _reach_val;}
		}
		public decimal? add_val
		{
			set{ _add_val=value;}
			get{return _add_val;}
		}
		public string branch_list
		{
			set{ _branch_list=value;}
			get{return _branch_list;}
		}
		public string com_flag
		{
			set{ _com_flag=value;}
			get{return _com_flag;}
		}
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		public int? print_num
		{
			set{ _print_num=value;}
			get{return _print_num;}
		}
		public decimal? reach_vip
		{
			set{ _reach_vip=value;}
			get{return _reach_vip;}
		}
		public string branch_list2
		{
			set{ _branch_list2=value;}
			get{return _branch_list2;}
		}
		public string cls_flag
		{
			set{ _cls_flag=value;}
			get{return _cls_flag;}
		}
		public string cls_list
		{
			set{ _cls_list=value;}
			get{return _cls_list;}
		}
		public string other1
		{
			set{ _other1=value;}
			get{return _other1;}
		}
		public string other2
		{
			set{ _other2=value;}
			get{return _other2;}
		}
		public string other3
		{
			set{ _other3=value;}
			get{return _other3;}
		}
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// MemberwiseClone gives a shallow copy; the list fields are strings, so assigning a new
        /// branch_list on the copy leaves the original's unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
		#endregion Model

	}
}
