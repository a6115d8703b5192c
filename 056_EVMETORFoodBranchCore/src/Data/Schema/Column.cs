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

        public bool IsPrimaryKey { get; set; }

        public bool IsIdentity { get; set; }

        public bool IsNullable { get; set; }

        /// <summary>
        /// 字段的默认值定义,没有时为null
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// 字段对应的C#类型名(string、DateTime、int、decimal...)
        /// </summary>
        public string CSharpType { get; set; }

        /// <summary>
        /// 字符字段的最大长度
        /// </summary>
        public int Size { get; set; }

        public int Precision { get; set; }

        public int Scale { get; set; }
    }
}
