/*
 * Carries one delivery order record: customer name, contact, address and phone, three spare text
 * fields, deposit, delivery clerk, payment flag, order amount, entry operator and date, actual
 * delivery date, and an IsNew marker. Each property reads and writes its own backing field with no
 * checks, so nulls and any strings pass through unchanged. The class is Serializable and partial,
 * and Clone gives a shallow copy of every field, IsNew included.
 */
using System;

namespace EVMETOR.Renbenor.Model.Pos
{
	/// <summary>
	/// t_rm_salecust_send:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public partial class t_rm_salecust_send:ICloneable
	{
         private string   _flow_no;
         private string   _branch_no;
         private string   _cust_name;
         private string   _cust_man;
         private string   _cust_addr;
         private string   _cust_tel;
         private string   _cust_other1;
         private string   _cust_other2;
         private string   _cust_other3;
         /// <summary>
         /// _take_change and _sale_amt are nullable, so an unset amount stays null rather than 0,
         /// and callers that add them up must handle null.
         /// </summary>
         private decimal?   _take_change;
         private string   _send_oper;
         /// <summary>
         /// Starts as "0", which the pay_flag summary defines as unpaid, so a new order reads
         /// unpaid until it is set to "1".
         /// </summary>
         private string _pay_flag = "0";
         private decimal?   _sale_amt;
         private string   _oper_id;
         /// <summary>
         /// Both dates are nullable, and real_date stays null until a delivery date is assigned.
         /// </summary>
         private DateTime?   _oper_date;
         private DateTime?   _real_date;
        /// <summary>
        /// Defaults to false and is a plain field like the rest, so callers must set it themselves
        /// to mark a record as added.
        /// </summary>
        private bool _isNew;


		/// <summary>
		/// 单号
		/// </summary>
		public string flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}
		/// <summary>
		/// 分店号
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 客户姓名
		/// </summary>
		public string cust_name
		{
			set{ _cust_name=value;}
			get{return _cust_name;}
		}
		/// <summary>
		/// 联系人
		/// </summary>
		public string cust_man
		{
			set{ _cust_man=value;}
			get{return _cust_man;}
		}
		/// <summary>
		/// 送货地址
		/// </summary>
		public string cust_addr
		{
			set{ _cust_addr=value;}
			get{return _cust_addr;}
		}
		/// <summary>
		/// 联系人电话
		/// </summary>
		public string cust_tel
		{
			set{ _cust_tel=value;}
			get{return _cust_tel;}
		}
		/// <summary>
		/// 备用1
		/// </summary>
		public string cust_other1
		{
			set{ _cust_other1=value;}
			get{return _cust_other1;}
		}
		/// <summary>
		/// 备用2
		/// </summary>
		public string cust_other2
		{
			set{ _cust_other2=value;}
			get{return _cust_other2;}
		}
		/// <summary>
		/// 备用3
		/// </summary>
		public string cust_other3
		{
			set{ _cust_other3=value;}
			get{return _cust_other3;}
		}
		/// <summary>
		/// 送货定金(预付款)
		/// </summary>
		public decimal? take_change
		{
			set{ _take_change=value;}
			get{return _take_change;}
		}
		/// <summary>
		/// 送货员
		/// </summary>
		public string send_oper
		{
			set{ _send_oper=value;}
			get{return _send_oper;}
		}
        /// <summary>
		/// 0 ：未支付 1：已支付（付款完成）
		/// </summary>
		public string pay_flag
		{
			// No check is made that the value is "0" or "1", so any string is stored.
			set{ _pay_flag=value;}
			get{return _pay_flag;}
		}
		/// <summary>
		/// 订单金额
		/// </summary>
		public decimal? sale_amt
		{
			set{ _sale_amt=value;}
			get{return _sale_amt;}
		}
		/// <summary>
		/// 录入员
		/// </summary>
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// 录入日期
		/// </summary>
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// 实际送货日期
		/// </summary>
		public DateTime? real_date
		{
			set{ _real_date=value;}
			get{return _real_date;}
		}

        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }

        /// <summary>
        /// 复制对象方法
        /// </summary>
        /// <returns>对象副本</returns>
        public object Clone()
        {
            // Every field is a string, a nullable value or a bool, so the copy shares only
            // immutable strings, and setting a property on the copy never changes the original.
            return this.MemberwiseClone();
        }
	}
}
