using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
	/// 做法类别实体类
	/// </summary>	
	[Serializable]
	public class MemoTypeModel : BaseViewModel
	{
		/// <summary>
		/// 上级类别
		/// </summary>		
		public virtual string PID {get;set;}
		/// <summary>
		/// 编码
		/// </summary>		
		public virtual string Typeno {get;set;}
		/// <summary>
		/// 名称
		/// </summary>		
		public virtual string Typename {get;set;}
		/// <summary>
		/// 备注
		/// </summary>		
		public virtual string Sheetmemo {get;set;}

        /// <summary>
        /// 菜品点餐是否默认多选
        /// </summary>		
        public virtual string MultiSelect { get; set; }
        /// <summary>
        /// 菜品是否默认选中点餐
        /// </summary>		
        public virtual string IsSetDefault { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        /// <returns></returns>
        public virtual string Type
        {
            get
            {
                return "做法";
            }
            set { }
        }

       

	}
}
