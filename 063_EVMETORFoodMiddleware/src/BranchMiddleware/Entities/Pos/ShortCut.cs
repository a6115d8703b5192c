using System;

using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// 快捷键表
    /// </summary>
    [Serializable]
    public class ShortCut : BaseEntity
    {
        /// <summary>
        /// 按键
        /// </summary>
       public virtual string VchBtnName { get; set; }
        /// <summary>
        /// 功能描述
        /// </summary>
       public virtual string ChFuncDesc { get; set; }
        /// <summary>
        /// 当前快捷键
        /// </summary>
       public virtual string ChCurrentShortCut { get; set; }
        /// <summary>
        /// 当前快捷键参数值
        /// </summary>
       public virtual string IntCurrentShortCutV { get; set; }
        /// <summary>
        /// 默认快捷键
        /// </summary>
       public virtual string ChDefaultShortCut { get; set; }
        /// <summary>
        /// 默认快捷键参数值
        /// </summary>
       public virtual string IntDefaultShortCutV { get; set; }
        /// <summary>
        /// UseType has no description. It maps to the optional useType column, capped at 20
        /// characters.
        /// </summary>
        public virtual string UseType { get; set; }
    }
}
