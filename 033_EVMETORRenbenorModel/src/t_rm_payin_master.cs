/*
 * Represents the header of a pay-in sheet. It holds the sheet and transaction numbers, the branch,
 * the trade, creation, pay-in and work dates, the operator, cashier and approver, and a total. It
 * also holds amounts per payment kind (cheque, consumer card, prepaid card, gift certificate, cash
 * and other), plus spare text and number fields and two flags. The per-kind amounts and the total
 * are stored independently, and nothing here sums them into sheet_amt. IsNew is set by the caller,
 * and Clone returns a shallow copy.
 */
using System;
using System.Data.Common;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// 实体类t_rm_payin_master 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
    public class t_rm_payin_master : BaseEntity, ICloneable
	{
		public t_rm_payin_master()
		{}
		#region Model
		private string _sheet_no;
		private string _trans_no;
		private string _branch_no;
		/// <summary>
		/// The four dates are nullable and have no initializer, so each starts as null.
		/// </summary>
		private DateTime? _selldate;
        private string _approve_flag;
        private DateTime? _oper_date;
		private DateTime? _payin_date;
		/// <summary>
		/// sheet_amt starts at 0 rather than null, as do the per-kind amounts, num1 and num2.
		/// Assigning null is still allowed and replaces the zero.
		/// </summary>
		private decimal? _sheet_amt = 0 ;
		private string _oper_id;
		private string _casher_id;
		private string _cashier_name;
		private string _confirm_man;
		private DateTime? _work_date;		
		private string _posid;
		/// <summary>
		/// If a caller sets only oncd to 100 and cheque to 50, then ccard, fcard, gcert and opay
		/// read 0. sheet_amt also stays 0 until the caller sets it to 150.
		/// </summary>
		private decimal? _cheque = 0;
		private decimal? _ccard = 0;
        private decimal? _fcard = 0;
        private decimal? _gcert = 0;
		private decimal? _oncd =0;
		private decimal? _opay = 0 ;
		/// <summary>
		/// other1 to other3 are free strings, and num1 and num2 are free numbers. The class
		/// attaches no check to any of them.
		/// </summary>
		private string _other1;
		private string _other2;
		private string _other3;
		private string _memo;
		private decimal? _num1 = 0;
		private decimal? _num2 = 0;
		private string _branch_flag;
		/// <summary>
		/// com_flag is the only string with a default, "0"; every other string starts as null.
		/// </summary>
		private string _com_flag = "0";
		/// <summary>
		/// 上缴单号
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 交易流水号
		/// </summary>
		public string trans_no
		{
			set{ _trans_no=value;}
			get{return _trans_no;}
		}
		/// <summary>
		/// 门店代码
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 交易日
		/// </summary>
		public DateTime? selldate
		{
			set{ _selldate=value;}
			get{return _selldate;}
		}
		/// <summary>
		/// 审批状态
		/// </summary>
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}
		/// <summary>
		/// 制单日期
		/// </summary>
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		public DateTime? payin_date
		{
			set{ _payin_date=value;}
			get{return _payin_date;}
		}
		/// <summary>
		/// 总额
		/// </summary>
		public decimal? sheet_amt
		{
			set{ _sheet_amt=value;}
			get{return _sheet_amt;}
		}
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// POS机号 
		/// </summary>
		public string casher_id
		{
			set{ _casher_id=value;}
			get{return _casher_id;}
		}
		/// <summary>
		/// 营业员
		/// </summary>
		public string cashier_name
		{
			set{ _cashier_name=value;}
			get{return _cashier_name;}
		}
		/// <summary>
		/// 审批人
		/// </summary>
		public string confirm_man
		{
			set{ _confirm_man=value;}
			get{return _confirm_man;}
		}
		/// <summary>
		/// 业务日期
		/// </summary>
		public DateTime? work_date
		{
			set{ _work_date=value;}
			get{return _work_date;}
		}
		/// <summary>
		/// 其他方式 
		/// </summary>
		public string posid
		{
			set{ _posid=value;}
			get{return _posid;}
		}
		/// <summary>
		/// 支票 
		/// </summary>
		public decimal? cheque
		{
			set{ _cheque=value;}
			get{return _cheque;}
		}
		/// <summary>
		/// 消费卡 
		/// </summary>
		public decimal? ccard
		{
			set{ _ccard=value;}
			get{return _ccard;}
		}
        /// <summary>
        /// 充值卡 
        /// </summary>
        public decimal? fcard
        {
            set { _fcard = value; }
            get { return _fcard; }
        }
		/// <summary>
		/// 礼品代金券
		/// </summary>
		public decimal? gcert
		{
			set{ _gcert=value;}
			get{return _gcert;}
		}
		/// <summary>
		/// 现金
		/// </summary>
		public decimal? oncd
		{
			set{ _oncd=value;}
			get{return _oncd;}
		}
		/// <summary>
		/// 其他
		/// </summary>
		public decimal? opay
		{
			set{ _opay=value;}
			get{return _opay;}
		}
		/// <summary>
		/// 其他方式1 
		/// </summary>
		public string other1
		{
			set{ _other1=value;}
			get{return _other1;}
		}
		/// <summary>
		/// 其他方式2 
		/// </summary>
		public string other2
		{
			set{ _other2=value;}
			get{return _other2;}
		}
		/// <summary>
		/// 其他方式3 
		/// </summary>
		public string other3
		{
			set{ _other3=value;}
			get{return _other3;}
		}
		/// <summary>
		/// 备注 
		/// </summary>
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		/// <summary>
		/// 备用1 
		/// </summary>
		public decimal? num1
		{
			set{ _num1=value;}
			get{return _num1;}
		}
		/// <summary>
		/// 备用2 
		/// </summary>
		public decimal? num2
		{
			set{ _num2=value;}
			get{return _num2;}
		}
		/// <summary>
		/// 总部是否确认
		/// </summary>
		public string branch_flag
		{
			set{ _branch_flag=value;}
			get{return _branch_flag;}
		}
		/// <summary>
		/// 总部是否传送
		/// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }

        /// <summary>
        /// _isNew starts false, and no member here sets it.
        /// </summary>
        private bool _isNew;

        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// 实现Clone
        /// </summary>
        /// <returns>返回Object对象</returns>
        public object Clone()
        {
            // The copy gets its own nullable values and string references, so changing an amount
            // on it leaves the original unchanged. _isNew is copied too.
            return this.MemberwiseClone();
        }

        #endregion Model

    }
}
