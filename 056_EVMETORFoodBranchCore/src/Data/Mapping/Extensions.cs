/*
 * Fluent extension methods that set the flags and sizes of a PropertyMapping and return the same
 * mapping, so calls can be chained when describing a column.
 */
using System;

namespace EVMETOR.Food.Branch.Core.Data.Mapping
{
    /// <summary>
    /// 流式描述表结构关系
    /// </summary>
    public static class Extensions
    {
        public static PropertyMapping HasMaxLength(this PropertyMapping propertyMapping, int maxLength)
        {
            // A negative length is replaced by 10 rather than rejected, while zero is kept.
            if (maxLength < 0)
            {
                maxLength = 10;
            }

            propertyMapping.MaxLength = maxLength;
            return propertyMapping;
        }

        public static PropertyMapping HasColumnName(this PropertyMapping propertyMapping, string columnName)
        {
            // A blank name fails here, when the mapping is described, instead of later in
            // FinalPass.
            if (string.IsNullOrWhiteSpace(columnName))
            {
                throw new ArgumentException("参数:columnName不是有效的值!");
            }
            propertyMapping.ColumnName = columnName;
            return propertyMapping;
        }

        /// <summary>
        /// 是否必填字段
        /// </summary>
        /// <param name="propertyMapping"></param>
        /// <param name="hasRequired"></param>
        /// <returns></returns>
        public static PropertyMapping HasRequired(this PropertyMapping propertyMapping, bool hasRequired)
        {
            // HasRequired(true) makes the column non-nullable; unlike IsRequired, it leaves
            // AllowBlank untouched.
            propertyMapping.IsNullable = !hasRequired;
            return propertyMapping;
        }

        /// <summary>
        /// 自动增加字段
        /// </summary>
        /// <param name="propertyMapping"></param>
        /// <returns></returns>
        public static PropertyMapping HasIdentity(this PropertyMapping propertyMapping)
        {
            propertyMapping.IsIdentity = true;
            return propertyMapping;
        }

        /// <summary>
        /// 主键
        /// </summary>
        /// <param name="propertyMapping"></param>
        /// <returns></returns>
        public static PropertyMapping HasPrimaryKey(this PropertyMapping propertyMapping)
        {
            // A key column is forced to be non-nullable as well.
            propertyMapping.IsPrimaryKey = true;
            propertyMapping.IsNullable = false;
            
            return propertyMapping;
        }

        /// <summary>
        /// 是否必填字段;必填时allowBlank指示是否允许空字符串
        /// </summary>
        public static PropertyMapping IsRequired(this PropertyMapping propertyMapping, bool required = true, bool allowBlank = false)
        {
            propertyMapping.IsNullable = !required;
            // AllowBlank can only be true for a required column: IsRequired(false, true) still
            // leaves it false.
            propertyMapping.AllowBlank = required && allowBlank;
            return propertyMapping;
        }

        /// <summary>
        /// 标记为导出到CSV的数据列
        /// </summary>
        public static PropertyMapping IsCsvData(this PropertyMapping propertyMapping)
        {
            propertyMapping.CsvData = true;
            return propertyMapping;
        }

        /// <summary>
        /// 字符列是否为Unicode
        /// </summary>
        public static PropertyMapping IsUnicode(this PropertyMapping propertyMapping, bool isUnicode = true)
        {
            propertyMapping.Unicode = isUnicode;
            return propertyMapping;
        }

        /// <summary>
        /// 字段长度与小数位数:length为null时不改变最大长度,scale为数值参数的小数位数
        /// </summary>
        public static PropertyMapping HasLength(this PropertyMapping propertyMapping, int? length, int scale)
        {
            // A null length keeps the current MaxLength; any other value goes through
            // HasMaxLength, so a negative length becomes 10.
            if (length.HasValue)
            {
                propertyMapping.HasMaxLength(length.Value);
            }
            // Scale is set even when length is null, and scale must fit in 0 to 255 for the byte
            // cast.
            propertyMapping.Scale = (byte)scale;
            return propertyMapping;
        }
    }
}
