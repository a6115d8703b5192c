using System;
namespace EVMETOR.Middleware.Models.Sys
{
	/// <summary>
	/// 员工
	/// </summary>
	[Serializable]
	public class SysEmpModel
	{

		public SysEmpModel()
		{
			// Number and name start as empty strings, not null, so display and compare code can
			// use them without null checks. Other fields start null.
			Empno = string.Empty;
			Empname = string.Empty;
		}
		/// <summary>
		///员工编号
		/// </summary>
		public virtual string Empno
		{
			get;
			set;
		}
		/// <summary>
		///员工姓名
		/// </summary>
		public virtual string Empname
		{
			get;
			set;
		}
		/// <summary>
		///部门编号
		/// </summary>
		public virtual string Deptno
		{
			get;
			set;
		}
		/// <summary>
		///职务
		/// </summary>
		public virtual string Duty
		{
			get;
			set;
		}
		/// <summary>
		///电话
		/// </summary>
		public virtual string Tel
		{
			get;
			set;
		}
		/// <summary>
		///性别
		/// </summary>
		public virtual string Sex
		{
			get;
			set;
		}
		/// <summary>
		///生日
		/// </summary>
		public virtual DateTime? Birthday
		{
			// Nullable, so an unknown birthday stays null.
			get;
			set;
		}
		/// <summary>
		///证件号
		/// </summary>
		public virtual string Id
		{
			// Id holds an ID document number as a string, not a numeric key.
			get;
			set;
		}
		/// <summary>
		///地址
		/// </summary>
		public virtual string Address
		{
			get;
			set;
		}
		/// <summary>
		///证件地址
		/// </summary>
		public virtual string Idaddress
		{
			get;
			set;
		}
		/// <summary>
		///电子邮件
		/// </summary>
		public virtual string Email
		{
			get;
			set;
		}
		/// <summary>
		///状态
		/// </summary>
		public virtual string State
		{
			get;
			set;
		}
		/// <summary>
		///备注
		/// </summary>
		public virtual string Memo
		{
			get;
			set;
		}
		/// <summary>
		///操作员ID
		/// </summary>
		public virtual string OperID
		{
			get;
			set;
		}
		/// <summary>
		///操作日期
		/// </summary>
		public virtual DateTime? Operdate
		{
			get;
			set;
		}
		/// <summary>
		///服务员标志
		/// </summary>
		public virtual string Waiterflag
		{
			get;
			set;
		}
		/// <summary>
		///部门标志
		/// </summary>
		public virtual string Saleflag
		{
			get;
			set;
		}
		/// <summary>
		///送碟员标志
		/// </summary>
		public virtual string Outflag
		{
			get;
			set;
		}
		/// <summary>
		///订位员标志
		/// </summary>
		public virtual string Markflag
		{
			get;
			set;
		}
		/// <summary>
		///优惠操作员
		/// </summary>
		public virtual string Operflag
		{
			get;
			set;
		}
		/// <summary>
		///联系手机
		/// </summary>
		public virtual string Handtel
		{
			get;
			set;
		}
		/// <summary>
		///库管
		/// </summary>
		public virtual string Storeflag
		{
			get;
			set;
		}
		/// <summary>
		///采购
		/// </summary>
		public virtual string Stockflag
		{
			get;
			set;
		}
        /// <summary>
        /// 点菜提成比例
        /// </summary>
        public virtual int? TogoRate { get; set; }

        /// <summary>
        /// 部门类型名称
        /// </summary>
        public virtual string DeptName { get; set; }

		/// <summary>
		/// 磁卡号
		/// </summary>
        public virtual string Card { get; set; }

        /// <summary>
        /// 结算员
        /// </summary>
        public virtual string SettlerFlag { get; set; }
	}
}
