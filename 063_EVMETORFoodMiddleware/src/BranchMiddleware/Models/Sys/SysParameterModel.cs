using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys
{
	/// <summary>
	/// SysParameterModel	数据实体层
	/// </summary>
	[Serializable]
	public class SysParameterModel
	{
		public SysParameterModel()
		{
		}
		/// <summary>
		///参数变量名
		/// </summary>
		public virtual string VchParameter
		{
			// Parameter name, used as the key. Its value is read from VchValue.
			get;
			set;
		}
		/// <summary>
		///取值
		/// </summary>
		public virtual string VchValue
		{
			get;
			set;
		}
		/// <summary>
		///项目中文说明
		/// </summary>
		public virtual string VchExplain
		{
			get;
			set;
		}
		/// <summary>
		///横坐标位置
		/// </summary>
		public virtual string VchX
		{
			// Position, size and font fields are strings, so readers must parse them.
			get;
			set;
		}
		/// <summary>
		///纵坐标位置
		/// </summary>
		public virtual string VchY
		{
			get;
			set;
		}
		/// <summary>
		///文本宽度
		/// </summary>
		public virtual string VchWidth
		{
			get;
			set;
		}
		/// <summary>
		///文本高度
		/// </summary>
		public virtual string VchHeight
		{
			get;
			set;
		}
		/// <summary>
		///字体大小
		/// </summary>
		public virtual string VchFontsize
		{
			get;
			set;
		}
		/// <summary>
		///是否粗体
		/// </summary>
		public virtual string VchFontweight
		{
			get;
			set;
		}
		/// <summary>
		///对齐方式
		/// </summary>
		public virtual string VchAlignment
		{
			get;
			set;
		}
		/// <summary>
		///参数类型
		/// </summary>
		public virtual string VchType
		{
			get;
			set;
		}
		/// <summary>
		///参数分组[1-10创建部门,11-20通用资料]
		/// </summary>
		public virtual string VchGroup
		{
			// Groups 1–10 are for creating departments and 11–20 for common data.
			get;
			set;
		}
		/// <summary>
		///文件路径
		/// </summary>
		public virtual string VchFile
		{
			get;
			set;
		}
	}
}
