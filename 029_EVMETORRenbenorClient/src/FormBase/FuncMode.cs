using System;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.FormBase
{
	/// <summary>
	/// 存放功能的参数
	/// </summary>
	public class FuncMode : ICloneable 
	{
        /// <summary>
        /// Plain record of one function entry and the current user's rights to it.
        /// </summary>
        public string FuncId;//功能序号
        public string FuncName;//功能名称
        public string FuncType;//功能类型
        public string FuncFrm;//打开窗体
        public string FuncParam;//功能参数
        public int SelectNode;//功能树转移时需要选择的节点序号
        public string OpenType;//打开窗体的类型：dialog  mdichild
        /// <summary>
        /// Groups of ids separated by commas, each id ended by "|", as the format note shows.
        /// </summary>
        public string SuperFunc;//上级功能，格式：“功能id1|功能id2|...|,功能id1|功能id2|...|”

        #region 权限选项
        /// <summary>
        /// 张开
        /// </summary>
        public bool GrantOpen;
        /// <summary>
        /// 编辑
        /// </summary>
        public bool GrantEdit;
        /// <summary>
        /// 删除
        /// </summary>
        public bool GrantDelete;
        /// <summary>
        /// 打印
        /// </summary>
        public bool GrantPrint;
        /// <summary>
        /// 设置
        /// </summary>
        public bool GrantSetting;
        /// <summary>
        /// 审核
        /// </summary>
        public bool GrantApprove;
        /// <summary>
        /// 改价
        /// </summary>
        public bool GrantChangePrice;
        /// <summary>
        /// excel导入\导出
        /// </summary>
        public bool GrantExcel;
        #endregion

        #region ICloneable 成员

        public object Clone()
        {
            // Shallow copy: all fields are strings, ints or bools, so changing a copy's field does
            // not touch the original.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
