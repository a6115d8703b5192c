/*
 * Header record of a check sheet, with identifiers, branch, operator and approver fields, dates,
 * an amount and a print count, each a plain get/set property. No property checks its value or
 * derives it from another field. Clone returns a shallow MemberwiseClone copy.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
	/// <summary>
	/// t_im_check_master:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class t_im_check_master:BaseEntity,ICloneable
	{
		public t_im_check_master()
		{}
		#region Model
		private string _sheet_no;
		private string _check_no;
		private string _trans_no;
		private string _branch_no;
		/// <summary>
		/// oper_range and dup_process are free strings, and the class sets no list of allowed
		/// values for them.
		/// </summary>
		private string _oper_range;
		private string _dup_process;
		private string _oper_id;
		/// <summary>
		/// oper_date and work_date are nullable and start as null, so anything that reads them must
		/// handle a header with no dates yet.
		/// </summary>
		private DateTime? _oper_date;
		private string _confirm_man;
		private DateTime? _work_date;
		private string _approve_flag;
		private string _check_cls;
		/// <summary>
		/// The field and its property are both spelled meno, while the sibling detail classes use
		/// memo, so binding by name must use meno here.
		/// </summary>
		private string _meno;
		/// <summary>
		/// Non-nullable, so it reads 0 until set and can never hold null.
		/// </summary>
		private decimal _sheet_amt;
		private string _branch_flag;

        /// <summary>
        /// Defaults to "0", while every other string field in this class starts as null.
        /// </summary>
        private string _com_flag = "0";
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }

		/// <summary>
		/// Nullable, so an unset print_num is null, which is a different state from 0.
		/// </summary>
		private int? _print_num;
		private string _other1;

        private bool _isNew = false;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		public string check_no
		{
			set{ _check_no=value;}
			get{return _check_no;}
		}
		public string trans_no
		{
			set{ _trans_no=value;}
			get{return _trans_no;}
		}
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		public string oper_range
		{
			set{ _oper_range=value;}
			get{return _oper_range;}
		}
		public string dup_process
		{
			set{ _dup_process=value;}
			get{return _dup_process;}
		}
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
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
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}
		public string check_cls
		{
			set{ _check_cls=value;}
			get{return _check_cls;}
		}
		public string meno
		{
			set{ _meno=value;}
			get{return _meno;}
		}
		public decimal sheet_amt
		{
			set{ _sheet_amt=value;}
			get{return _sheet_amt;}
		}
		public string branch_flag
		{
			set{ _branch_flag=value;}
			get{return _branch_flag;}
		}
		public int? print_num
		{
			set{ _print_num=value;}
			get{return _print_num;}
		}
		public string other1
		{
			set{ _other1=value;}
			get{return _other1;}
		}
		#endregion Model

        /// <summary>
        /// 克隆方法
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
	}
}
