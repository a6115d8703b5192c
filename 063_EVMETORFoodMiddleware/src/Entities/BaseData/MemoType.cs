/*
 * Holds one memo category row: a code, a name and three flag strings, whose columns MemoTypeMap
 * sizes at 1, 1 and 2 characters.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class MemoType : EVMETOR.Core.Data.BaseEntity
    {
        /// <summary>
        /// 类别编号
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 类别名称
        /// </summary>
        public virtual string Typename { get; set; }

        public virtual string Sheetmemo { get; set; }

        public virtual string MultiSelect { get; set; }

        public virtual string IsSetDefault { get; set; }
    }
}
