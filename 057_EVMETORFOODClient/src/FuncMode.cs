using System;
namespace EVMETOR.FOOD.Client
{
	/// <summary>
	/// 菜单的功能属性列表
	/// </summary>
	public class FuncMode : ICloneable
	{
		/// <summary>
		/// 功能编号
		/// </summary>
		public string FuncId;
		/// <summary>
		/// 功能名称
		/// </summary>
		public string FuncName;
		/// <summary>
		/// 功能类型
		/// </summary>
		public string FuncType;
		/// <summary>
		/// 功能界面名称
		/// </summary>
		public string FuncFrm;
		/// <summary>
		/// 功能界面附带值
		/// </summary> 
		public string FuncParam;
		/// <summary>
		/// 普通业务标志
		/// </summary>
		public string NormalFlag;
		/// <summary>
		/// 菜单结点指向
		/// </summary>
		public int SelectNode;
		/// <summary>
		/// 窗体打开标志
		/// </summary>
		public string OpenType;
		/// <summary>
		/// 上级功能
		/// </summary>
		public string SuperFunc;

		#region 权限标志
		/// <summary>
		/// 浏览权
		/// </summary>
		public bool GrantOpen;
		/// <summary>
		/// 编辑权
		/// </summary>
		public bool GrantEdit;
		/// <summary>
		/// 删改权
		/// </summary>
		public bool GrantDelete;
		/// <summary>
		/// 输出打印
		/// </summary>
		public bool GrantPrint;
		/// <summary>
		/// 系统设置
		/// </summary>
		public bool GrantSetting;
		/// <summary>
		/// 审核权
		/// </summary>
		public bool GrantApprove;
		/// <summary>
		/// 改价权
		/// </summary>
		public bool GrantChangePrice;
		/// <summary>
		/// 导出Excel
		/// </summary>
		public bool GrantExcel;
		/// <summary>
		/// 排序号
		/// </summary>
		public int SortNo;
		#endregion

		#region 拷贝本身
		/// <summary>
		/// 拷贝本身
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion
	}

}
