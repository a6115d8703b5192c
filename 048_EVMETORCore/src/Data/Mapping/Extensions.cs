/*
 * Fluent setters for a PropertyMapping. Each one writes one or two of its flags or values and
 * returns the same instance, so calls can be chained. Nullability is shared state: HasRequired,
 * IsRequired, IsNullAllowed and HasPrimaryKey all write IsNullable, so the last such call in a
 * chain decides it. The generic overloads ignore TProperty and forward to the plain versions.
 */
using System;

namespace EVMETOR.Core.Data.Mapping
{
    /// <summary>
    /// Mapping的扩展方法
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// 指示属性是否允许为空
        /// </summary>
        /// <param name="propertyMapping">调用扩展方法参数</param>
        /// <param name="hasRequired">指示属性是否必须有值</param>
        /// <returns>调用扩展方法参数</returns>
        public static PropertyMapping HasRequired(this PropertyMapping propertyMapping, bool hasRequired = true)
        {
            // Required and nullable are opposites here: HasRequired() gives IsNullable false, and
            // HasRequired(false) gives true.
            propertyMapping.IsNullable = !hasRequired;
            return propertyMapping;
        }

        /// <summary>
        /// 指示属性是否是自动编号
        /// </summary>
        /// <param name="propertyMapping">调用扩展方法参数</param>
        /// <returns>调用扩展方法参数</returns>
        public static PropertyMapping HasIdentity(this PropertyMapping propertyMapping)
        {
            propertyMapping.IsIdentity = true;
            return propertyMapping;
        }

        /// <summary>
        /// 指示属性是否是主键
        /// </summary>
        /// <param name="propertyMapping">调用扩展方法参数</param>
        /// <returns>调用扩展方法参数</returns>
        public static PropertyMapping HasPrimaryKey(this PropertyMapping propertyMapping)
        {
            propertyMapping.IsPrimaryKey = true;
            //设置为全键(主键字段不能为空)
            propertyMapping.IsNullable = false;
            return propertyMapping;
        }

        /// <summary>
        /// 指示属性是否是主键(指明属性类型的写法)
        /// </summary>
        public static PropertyMapping HasPrimaryKey<TProperty>(this PropertyMapping propertyMapping)
        {
            // TProperty plays no part; the call resolves to the non-generic overload.
            return propertyMapping.HasPrimaryKey();
        }

        /// <summary>
        /// 指示属性是否允许为空(指明属性类型的写法)
        /// </summary>
        public static PropertyMapping HasRequired<TProperty>(this PropertyMapping propertyMapping, bool hasRequired = true)
        {
            return propertyMapping.HasRequired(hasRequired);
        }

        /// <summary>
        /// 指示属性是否是自动编号(指明属性类型的写法)
        /// </summary>
        public static PropertyMapping HasIdentity<TProperty>(this PropertyMapping propertyMapping)
        {
            return propertyMapping.HasIdentity();
        }

        /// <summary>
        /// 数值列的小数位数
        /// </summary>
        public static PropertyMapping HasPrecision(this PropertyMapping propertyMapping, int scale)
        {
            // In the default unchecked context, the explicit cast keeps only the low eight bits,
            // so 300 becomes 44 and -1 becomes 255.
            propertyMapping.Scale = (byte)scale;
            return propertyMapping;
        }

        /// <summary>
        /// 字符串的最大长度
        /// </summary>
        /// <param name="propertyMapping">调用扩展方法参数</param>
        /// <param name="maxLength">字符串的最大长度</param>
        /// <returns>调用扩展方法参数</returns>
        public static PropertyMapping HasMaxLength(this PropertyMapping propertyMapping, int maxLength)
        {
            // Any negative length is replaced by 10, while zero is kept as given.
            if (maxLength < 0)
            {
                maxLength = 10;
            }
            propertyMapping.MaxLength = maxLength;

            return propertyMapping;
        }

        /// <summary>
        /// 指定属性映射到数据库中的列名
        /// </summary>
        /// <param name="propertyMapping">调用扩展方法参数</param>
        /// <param name="columnName">属性映射到数据库中的列名</param>
        /// <returns>调用扩展方法参数</returns>
        public static PropertyMapping HasColumnName(this PropertyMapping propertyMapping, string columnName)
        {
            // Null, empty and whitespace names throw before ColumnName is touched, so the mapping
            // keeps its previous name.
            if (string.IsNullOrWhiteSpace(columnName))
            {
                throw new ArgumentException("参数:columnName不是有效的值!");
            }
            propertyMapping.ColumnName = columnName;
            return propertyMapping;
        }

        /// <summary>
        /// 指示属性是否必须有值(同HasRequired)
        /// </summary>
        public static PropertyMapping IsRequired(this PropertyMapping propertyMapping, bool isRequired = true)
        {
            // Has the same effect as HasRequired, including the default of true.
            return propertyMapping.HasRequired(isRequired);
        }

        /// <summary>
        /// 指示属性是否允许为空
        /// </summary>
        public static PropertyMapping IsNullAllowed(this PropertyMapping propertyMapping, bool isNullAllowed)
        {
            // Unlike HasRequired, this takes the nullable flag directly and has no default, so
            // IsNullAllowed(true) matches HasRequired(false).
            propertyMapping.IsNullable = isNullAllowed;
            return propertyMapping;
        }
    }
}
