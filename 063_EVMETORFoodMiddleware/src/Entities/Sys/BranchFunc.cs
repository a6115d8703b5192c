/*
 * Entity for one function entry, with its code, name, type, module and sort order, stored through
 * BranchFuncMap.
 */
using System;
using EVMETOR.Core.Data;

using EVMETOR.Food.Middleware.Entities;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    [Serializable]
    public class BranchFunc:BaseEntity
    {
        /// <summary>
        /// 功能代号
        /// </summary>
        public virtual string FuncNo { get; set; }
        /// <summary>
        /// 功能名称
        /// </summary>
        public virtual string FuncName { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// Module has no column of its own name; BranchFuncMap stores it in vch_memo, up to 40
        /// characters.
        /// </summary>
        public virtual string Module { get; set; }
        /// <summary>
        /// 排列顺序
        /// </summary>
        public virtual decimal Order { get; set; }
    }
}
