using System;
using System.Data;

namespace Microsoft.Common
{
    /// <summary>
    /// 分页查询结果（数据为DataTable）
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class PaginationData : PaginationResult<DataTable>
    {
        // 当前页数据
        public DataTable Table {
            get { return Data; }
            set { Data = value; }
        }
    }
}
