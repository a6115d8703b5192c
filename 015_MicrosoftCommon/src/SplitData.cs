using System.Data;


namespace Microsoft.Common
{
    /// <summary>
    /// 拆分后的数据（插入、更新、删除）
    /// </summary>
    public class SplitData
    {
        /// <summary>
        /// 需要插入的表
        /// </summary>
        public DataTable InsertTable { get; set; }
        /// <summary>
        /// 需要更新的表
        /// </summary>
        public DataTable UpdateTable { get; set; }
        /// <summary>
        /// 需要删除的表
        /// </summary>
        public DataTable DeleteTable { get; set; }
    }


}
