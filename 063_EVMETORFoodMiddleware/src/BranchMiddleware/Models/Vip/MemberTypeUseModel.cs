using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
	/// <summary>
	/// 会员类型使用门店
	/// </summary>
	[Serializable]
    public class MemberTypeUseModel
    {
		/// <summary>
		/// 门店编号
		/// </summary>
		public virtual string Branchno{get;set;}
		/// <summary>
		/// 会员类型编号
		/// </summary>
		public virtual string TypeNo{get;set;}
		/// <summary>
		/// 会员类型使用状态
		/// </summary>
		public virtual string Flag{get;set;}
    }
}
