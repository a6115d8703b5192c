using System;

namespace Microsoft.Common
{
    /// <summary>
    /// 树数据协助信息类
    /// </summary>
    public class TreeTableAssistInfo
    {
        /// <summary>
        /// 协助写入的字段名
        /// </summary>
        public string DesColumn { get; set; }
        /// <summary>
        /// 协助写入的值，根据ValueType不同而不同，一般绑定到具体的字段值，如Name，Value等
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// Value表达的意思
        /// </summary>
        public TreeTableValueType ValueType { get; set; }
        /// <summary>
        /// 协助信息注解
        /// </summary>
        public string Tag { get; set; }
    }
}
