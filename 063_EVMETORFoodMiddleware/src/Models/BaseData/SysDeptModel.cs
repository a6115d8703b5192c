using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
	/// 档口信息
	/// </summary>	
	[Serializable]
	public class SysDeptModel : BaseViewModel
	{
		/// <summary>
		/// 部门代码
		/// </summary>		
		public virtual string Deptno {get;set;}
		/// <summary>
		/// 部门名称
		/// </summary>		
		public virtual string Deptname {get;set;}
		/// <summary>
		/// 仓部门
		/// </summary>		
		public virtual string Stockflag {get;set;}
         /// <summary>
        /// 配送中心号
        /// </summary>		
        public virtual string DcNo { get; set; }
        /// <summary>
        /// 配送中心名称
        /// </summary>		
        public virtual string DcName { get; set; }
	}
}
