using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys
{
	/// <summary>
	/// 台区打印机
	/// </summary>
	[Serializable]
	public class CpTablePrintModel
	{

		/// <summary>
		///id
		/// </summary>
		public virtual int Id
		{
			get;
			set;
		}
		/// <summary>
		///打印方案名
		/// </summary>
		public virtual int ProjectName
		{
			// Typed int despite the name, so it holds a plan number rather than a text name.
			get;
			set;
		}

		public CpTablePrintModel()
		{
		}
	}
}
