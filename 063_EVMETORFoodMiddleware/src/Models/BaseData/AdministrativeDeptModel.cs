namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
	/// 行政小组
	/// </summary>
	public class AdministrativeDeptModel : BaseViewModel
	{
		/// <summary>
        /// 行政部门代码
		/// </summary>
		public virtual string DeptNo {get;set;}
		/// <summary>
        /// 行政部门名称
		/// </summary>
		public virtual string DeptName {get;set;}

        /// <summary>
        /// Parent department key, kept as a string like DeptNo; a top-level department may leave it
        /// null.
        /// </summary>
        public string ParentId { get; set; } 

		/// <summary>
		/// An empty constructor leaves every field null.
		/// </summary>
		public AdministrativeDeptModel(){}
	}
}
