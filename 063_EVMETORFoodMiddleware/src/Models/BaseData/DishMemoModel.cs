using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
	/// 菜品做法实体类
	/// </summary>	
	[Serializable]
	public class DishMemoModel : BaseViewModel
	{
		/// <summary>
		/// 菜品代码
		/// </summary>		
		public virtual string DishNo {get;set;}
		/// <summary>
		/// 做法名称
		/// </summary>		
		public virtual string Memo {get;set;}
		/// <summary>
		/// 价格
		/// </summary>		
		public virtual decimal? Price {get;set;}
		/// <summary>
		/// 编号
		/// </summary>		
		public virtual string MemoNo {get;set;}
		/// <summary>
		/// 做法类别
		/// </summary>		
		public virtual string Type {get;set;}

        /// <summary>
        /// 配方代码
        /// </summary>
        public virtual string RecipeCode { get; set; }
        /// <summary>
        /// 类别名称
        /// </summary>
        public virtual string TypeNoName { get; set; }
        /// <summary>
        /// 默认标记
        /// </summary>
        public virtual string IsDefault { get; set; }
	}
}
