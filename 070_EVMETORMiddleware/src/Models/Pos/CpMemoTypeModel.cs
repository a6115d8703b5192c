/*
 * Holds a dish remark type with no logic of its own: its number, its name, its sheet-memo and
 * multi-select codes, and whether it is a memo sheet.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 菜肴备注类型
    /// </summary>
    [Serializable]
    public class CpMemoTypeModel
    {
        public virtual string ChTypeno { get; set; }

        public virtual string VchTypename { get; set; }

        public virtual string ChSheetmemo { get; set; }

        public virtual string ChMultiSelect { get; set; }

        /// <summary>
        /// 是否是备忘单
        /// </summary>
        public bool IsMemo { get; set; }
    }
}
