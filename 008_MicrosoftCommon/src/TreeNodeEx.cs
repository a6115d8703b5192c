using System.Collections.Generic;

namespace Microsoft.Common
{
    /// <summary>
    /// 书节点扩展类
    /// </summary>
    public class TreeNodeEx
    {
        /// <summary>
        /// 指针，说明当前指向数据源中的行号
        /// </summary>
        public int Pointer { get; set; }
        /// <summary>
        /// 绑定的源对象
        /// </summary>
        public object Tag { get; set; }
        /// <summary>
        /// 父亲节点
        /// </summary>
        public TreeNodeEx Parent { get; set; }
        /// <summary>
        /// 次级子节点
        /// </summary>
        public List<TreeNodeEx> Nodes { get; set; }
    }
}
