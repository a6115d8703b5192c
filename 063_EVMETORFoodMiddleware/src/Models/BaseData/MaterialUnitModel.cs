using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
	/// 物料单位
	/// </summary>	
	[Serializable]
	public class MaterialUnitModel : BaseViewModel
	{
		/// <summary>
		/// 单位代码
		/// </summary>		
		public virtual string MaterialUnitNo {get;set;}
		/// <summary>
		/// 单位名称
		/// </summary>		
		public virtual string MaterialUnitName {get;set;}
	}
}
