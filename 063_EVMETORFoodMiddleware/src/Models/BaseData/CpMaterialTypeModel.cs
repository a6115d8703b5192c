using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
	/// 辅料类别(加料)实体类 
	/// </summary>	
	[Serializable]
	public class CpMaterialTypeModel : BaseViewModel
	{
		/// <summary>
        /// 上级类别
		/// </summary>		
		public virtual string PID { get; set; }
		/// <summary>
        /// 编码
		/// </summary>		
		public virtual string Typeno { get; set; }
		/// <summary>
        /// 名称
		/// </summary>		
		public virtual string Typename { get; set; }
		/// <summary>
        /// 备注
		/// </summary>		
		public virtual string Sheetmemo { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        /// <returns></returns>
        public virtual string Type
        {
            get
            {
                return "加料";
            }
            set { }
        }
	}
}
