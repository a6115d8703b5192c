using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys
{
	/// <summary>
	/// 强制退出门店日志
	/// </summary>
	[Serializable]
	public class ForceLogoutLogModel
	{
		#region 自增编号
		/// <summary>
		/// 自增编号
		/// </summary>
		public int IntFlowId { get; set; }
		#endregion

		#region 门店编号
		/// <summary>
		/// 门店编号
		/// </summary>
		public string BranchNo { get; set; }
		#endregion

		#region 操作员编号
		/// <summary>
		/// 操作员编号
		/// </summary>
		public string OperId { get; set; }
		#endregion

		#region 操作员姓名
		/// <summary>
		/// 操作员姓名
		/// </summary>
		public string OperName { get; set; }
		#endregion

		#region 强制退出操作员编号
		/// <summary>
		/// 强制退出操作员编号
		/// </summary>
		public string LogoutOperId { get; set; }
		#endregion

		#region 强制退出操作员姓名
		/// <summary>
		/// 强制退出操作员姓名
		/// </summary>
		public string LogoutOperName { get; set; }
		#endregion

		#region OnlineType : 在线类型
		/// <summary>
		/// OnlineType : 在线类型
		/// </summary>
		public string OnlineType { get; set; }
		#endregion

		#region 记录说明
		/// <summary>
		/// 记录说明
		/// </summary>
		public string Description { get; set; }
		#endregion

		#region 会员强制退出时间
		/// <summary>
		/// 会员强制退出时间
		/// </summary>
		public string WebOperdate { get; set; }
		#endregion

		#region 门店接收强制退出时间
		/// <summary>
		/// 门店接收退出时间
		/// </summary>
		public string BranchLogoutDate { get; set; }
		#endregion

		#region 门店是否强制退出标识
		/// <summary>
		/// 门店是否有强制退出 0无 1有
		/// </summary>
		public string BranchLogoutFlag { get; set; }
		#endregion
	}
}
