using System;
namespace EVMETOR.Middleware.Models.Sys
{
	/// <summary>
	/// 操作员权限
	/// </summary>
	[Serializable]
	public class OperPurviewModel
	{

		/// <summary>
		///操作员ID
		/// </summary>
		public virtual string VchOperID
		{
			get;
			set;
		}
		/// <summary>
		///权限编号
		/// </summary>
		public virtual string ChPurviewno
		{
			get;
			set;
		}
		/// <summary>
		///有无此权限
		/// </summary>
		public virtual string ChDetailflag
		{
			// Holds whether the operator has the right as a string code, not a bool.
			get;
			set;
		}

        /// <summary>
        /// 顾管功能代码
        /// </summary>
        public virtual string MobilePosV3_Function_Key { get; set; }

        /// <summary>
        /// 顾管功能是否开启
        /// </summary>
        public virtual bool IsOpen_MobilePosV3_Function { get; set; }

        public OperPurviewModel()
		{
		}
	}
}
