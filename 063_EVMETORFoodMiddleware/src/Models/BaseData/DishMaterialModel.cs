using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
	/// 菜品加料
	/// </summary>	
	[Serializable]
	public class DishMaterialModel : BaseViewModel
	{
		/// <summary>
		/// 菜品代码
		/// </summary>		
		public virtual string Dishno {get;set;}
		/// <summary>
		/// 物料代码
		/// </summary>		
		public virtual string Materialno {get;set;}
		/// <summary>
		/// 系数
		/// </summary>		
		public virtual decimal? Num {get;set;}

		/// <summary>
		/// 加料加钱 2013/09/14 新加 取菜谱表的主料物料数量
		/// </summary>		
		public virtual decimal? Amount {get;set;}
		/// <summary>
		/// 扣库否
		/// </summary>		
		public virtual string Master {get;set;}
		/// <summary>
		/// 计算方式
		/// </summary>		
		public virtual string Numtype {get;set;}
		/// <summary>
		/// 出库部门
		/// </summary>		
		public virtual string Deptno {get;set;}
		/// <summary>
		/// 小规格数量
		/// </summary>		
		public virtual decimal? Real {get;set;}
		/// <summary>
		/// 减料标志
		/// </summary>		
		public virtual string Reduceflag {get;set;}
		/// <summary>
		/// 规格代码
		/// </summary>		
		public virtual string Spec {get;set;}

        /// <summary>
        /// Display names filled by joins; they are not part of the dish-to-material link itself.
        /// </summary>
        public string Materialname { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unitno { get; set; }
        /// <summary>
        /// 单位值
        /// </summary>
        public string Unitname { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
	}
}
