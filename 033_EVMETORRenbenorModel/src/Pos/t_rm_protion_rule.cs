/*
 * Holds one promotion rule as a plain record. Every value lives in a private field behind a
 * get/set pair, and no setter checks, converts or links one value to another. The members say
 * where the rule applies (branch, item class, sheet), what it gives (discount, rate, limits, give
 * type), when it runs (start and end dates) and who entered and approved it. Clone returns a
 * shallow copy made by MemberwiseClone.
 */
using System;
using System.Data.SqlClient;

namespace EVMETOR.Renbenor.Model.Pos
{
	/// <summary>
	/// 促销规则表
	/// </summary>
	[Serializable]
	public class t_rm_protion_rule
	{
        #region 属性	
	 /// <summary>
     /// 流水号
     /// </summary>	
		private decimal _flow_no;
		public decimal flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}

        /// <summary>
        /// 门店号
        /// </summary>	
		private string _branch_no;
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
        /// <summary>
        /// 特殊类型
        /// </summary>	
		private string _special_type;
		public string special_type
		{
			set{ _special_type=value;}
			get{return _special_type;}
		}
		/// <summary>
        /// 单据号
        /// </summary>	
		private string _sheet_no;
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
        /// <summary>
        /// 促销说明	
        /// </summary>
		private string _pro_des;
		public string pro_des
		{
			set{ _pro_des=value;}
			get{return _pro_des;}
		}

        /// <summary>
        /// 折扣	
        /// </summary>
		private decimal _discount;
		/// <summary>
		/// discount and dec_rate are stored side by side with nothing tying them together. Setting
		/// one leaves the other as it was, and both read 0 on a fresh object.
		/// </summary>
		public decimal discount
		{
			set{ _discount=value;}
			get{return _discount;}
		}

        /// <summary>
        /// 限额
        /// </summary>	
		private decimal _limit_amt;
		/// <summary>
		/// limit_amt and limit_qty start at 0 and accept any decimal, negatives included. Nothing
		/// in the class gives 0 a special meaning such as "no limit".
		/// </summary>
		public decimal limit_amt
		{
			set{ _limit_amt=value;}
			get{return _limit_amt;}
		}

        /// <summary>
        /// 限量	
        /// </summary>
		private decimal _limit_qty;
		public decimal limit_qty
		{
			set{ _limit_qty=value;}
			get{return _limit_qty;}
		}
        /// <summary>
        /// 优惠方式	
        /// </summary>
		private string _give_type;
		public string give_type
		{
			set{ _give_type=value;}
			get{return _give_type;}
		}

        /// <summary>
        /// 开始日期	
        /// </summary>
		private DateTime _start_date;
		/// <summary>
		/// An unset start_date or end_date reads DateTime.MinValue. The two setters never compare
		/// their values, so a range whose end comes before its start is stored as given.
		/// </summary>
		public DateTime start_date
		{
			set{ _start_date=value;}
			get{return _start_date;}
		}

        /// <summary>
        /// 结束日期	 
        /// </summary>
		private DateTime _end_date;
		public DateTime end_date
		{
			set{ _end_date=value;}
			get{return _end_date;}
		}

        /// <summary>
        /// 折扣率	
        /// </summary>
		private decimal _dec_rate;
		public decimal dec_rate
		{
			set{ _dec_rate=value;}
			get{return _dec_rate;}
		}
		/// <summary>
        /// 操作员	
        /// </summary>
		private string _oper_id;
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
        /// 操作日期	
        /// </summary>
		private DateTime _oper_date;
		public DateTime oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
        /// <summary>
        /// 审批标识	
        /// </summary>
		private string _approve_flag;
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}
        /// <summary>
        /// 审批员	
        /// </summary>
		private string _approve_id;
		public string approve_id
		{
			set{ _approve_id=value;}
			get{return _approve_id;}
		}

        /// <summary>
        /// 审核时间
        /// </summary>
		private DateTime _approve_time;
		/// <summary>
		/// approve_time also reads DateTime.MinValue until assigned, while approve_flag and
		/// approve_id read null, so a fresh rule carries no approval values at all.
		/// </summary>
		public DateTime approve_time
		{
			set{ _approve_time=value;}
			get{return _approve_time;}
		}

        /// <summary>
        /// 修改日期	
        /// </summary>
		private string _modify_date;
		/// <summary>
		/// modify_date is a string, unlike the DateTime fields above. It is stored exactly as the
		/// caller formats it and is never parsed here.
		/// </summary>
		public string modify_date
		{
			set{ _modify_date=value;}
			get{return _modify_date;}
		}
        /// <summary>
        /// 完成标识	
        /// </summary>
		private string _com_flag;
		public string com_flag
		{
			set{ _com_flag=value;}
			get{return _com_flag;}
		}

        /// <summary>
        /// 商品类型编码	
        /// </summary>
		private string _item_clsno;
		public string item_clsno
		{
			set{ _item_clsno=value;}
			get{return _item_clsno;}
		}

        /// <summary>
        /// 上市计划类型	
        /// </summary>
		private string _clspp_flag;
		public string clspp_flag
		{
			set{ _clspp_flag=value;}
			get{return _clspp_flag;}
		}
		#endregion

        #region ICloneable 成员

        /// <summary>
        /// Every field is a decimal, DateTime or string, so the MemberwiseClone copy can be changed
        /// through its setters without touching the source rule. The result is typed object and
        /// must be cast back to t_rm_protion_rule.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
