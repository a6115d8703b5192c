using System;
namespace EVMETOR.FOOD.Client
{
	/// <summary>
	/// 菜单的功能属性列表: line A's function entry and grants (029 EVMETOR.Renbenor.Client.FormBase.FuncMode:
	/// FuncId, FuncName, FuncType, FuncFrm, FuncParam, SelectNode, OpenType, SuperFunc, the Grant*
	/// flags, Clone), joined by deriving from it, with what line B adds
	/// </summary>
	public class FuncMode : EVMETOR.Renbenor.Client.FormBase.FuncMode
	{
		/// <summary>
		/// 普通业务标志
		/// </summary>
		public string NormalFlag;

		/// <summary>
		/// 排序号
		/// </summary>
		public int SortNo;
	}

}
