using System;

namespace EVMETOR.Food.Branch.Core.Data.Schema
{
    /// <summary>
    /// 数据库表的字段字典
    /// </summary>
    [Serializable]
    public class Column
    {
        public string ColumnName { get; set; }

        public string ColumnDescription { get; set; }
    }
}
