using System;

namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    /// 操作员权限表实体类
    /// </summary>
    public class SysOperGrantModel: ICloneable
    {
        #region 构造函数

        /// <summary>
        /// Members are public fields, not properties. Every grant flag starts false and SelectNode
        /// starts at 0 until something sets them.
        /// </summary>
        public SysOperGrantModel()
        {
        }

        #endregion 构造函数

        #region 实体成员

        /// <summary>
        /// 菜单项标识
        /// </summary>
        public string FuncId;

        /// <summary>
        /// 菜单项名称
        /// </summary>
        public string FuncName;

        /// <summary>
        /// 菜单项类型： 0-菜单，1-菜单，2-工具，3-其它，4-工具项
        /// </summary>
        public string FuncType;

        /// <summary>
        /// 菜单项窗体
        /// </summary>
        public string FuncFrm;

        /// <summary>
        /// 菜单项参数
        /// </summary>
        public string FuncParam;

        /// <summary>
        /// 树节选中标记： 0-不选，1-选中。
        /// </summary>
        public int SelectNode;

        /// <summary>
        /// 打开方式：0：双击，1：F3.
        /// </summary>
        public string OpenType;

        /// <summary>
        /// 菜单上级功能
        /// </summary>
        public string SuperFunc;

        /// <summary>
        /// 菜单查询权限
        /// </summary>
        public bool GrantOpen;

        /// <summary>
        /// 菜单编辑权限
        /// </summary>
        public bool GrantEdit;

        /// <summary>
        /// 菜单删除权限
        /// </summary>
        public bool GrantDelete;

        /// <summary>
        /// 菜单打印权限
        /// </summary>
        public bool GrantPrint;

        /// <summary>
        /// 菜单设置权限
        /// </summary>
        public bool GrantSetting;

        /// <summary>
        /// 菜单审核权限
        /// </summary>
        public bool GrantApprove;

        /// <summary>
        /// 菜单改价权限
        /// </summary>
        public bool GrantChangePrice;

        /// <summary>
        /// 菜单导出权限
        /// </summary>
        public bool GrantExcel;

        /// <summary>
        /// 实现Clone
        /// </summary>
        /// <returns>返回Object对象</returns>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy. Every member is a string, int or bool, so the
            // copy shares no mutable state with the source. A clone's grant flags can be changed
            // without touching the original.
            return this.MemberwiseClone();
        }

        #endregion 实体成员
    }
}
