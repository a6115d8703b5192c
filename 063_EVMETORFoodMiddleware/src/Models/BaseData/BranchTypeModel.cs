using System;


namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
	/// 门店类型实体类 
	/// </summary>	
	[Serializable]
	public class BranchTypeModel : BaseViewModel
	{


		/// <summary>
        /// 门店类型编号
		/// </summary>		
		public virtual string TypeNo {get;set;}
		/// <summary>
        /// 门店类型名称
		/// </summary>		
		public virtual string TypeName {get;set;}
		/// <summary>
		/// 大区
		/// </summary>		
		public virtual string AreaNo {get;set;}
		
	}//end BranchType
}
