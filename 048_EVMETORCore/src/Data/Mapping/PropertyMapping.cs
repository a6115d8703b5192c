using System;
using System.Reflection;
using System.Linq.Expressions;

namespace EVMETOR.Core.Data.Mapping
{
    /// <summary>
    /// 属性和数据库字段的映射
    /// </summary>
    public class PropertyMapping
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        public string PropertyName
        {
            get;
            set;
        }

        /// <summary>
        /// 数据库字段名称
        /// </summary>
        public string ColumnName
        {
            get;
            set;
        }

        public bool IsPrimaryKey
        {
            get;
            set;
        }

        public bool IsIdentity
        {
            get;
            set;
        }

        public int MaxLength
        {
            get;
            set;
        }

        public bool IsNullable
        {
            get;
            set;
        }

        /// <summary>
        /// 数值列的小数位数(未指定为null)
        /// </summary>
        public byte? Scale
        {
            get;
            set;
        }

        public EntityMapping EntityMapping
        {
            get;
            set;
        }


        public MemberExpression PropertyExpression
        {
            get;
            internal set;
        }

        public PropertyInfo Property
        {
            get
            {
                // This is null when the member is a field rather than a property, and it throws if
                // PropertyExpression was never set.
                return  PropertyExpression.Member as PropertyInfo;
            }
        }

        public PropertyMapping()
        {
            // Columns are nullable until HasRequired(true) or HasPrimaryKey is called.
            IsNullable = true;
        }

        /// <summary>
        /// 自动注册到关系
        /// </summary>
        public void AddToEntityMapping()
        {
            if (this.EntityMapping == null)
            {
                throw new InvalidOperationException("未初始化:EntityMapping属性!");
            }
            // Property(...) has already registered the column; a second call adds nothing.
            if (!this.EntityMapping.PropertyMappingCollection.Contains(this))
            {
                this.EntityMapping.PropertyMappingCollection.Add(this);
            }
        }

        /// <summary>
        /// 最后的处理
        /// </summary>
        public void FinalPass()
        {
            // Only the names are checked here. EntityMapping.FinalPass calls this for each column
            // before building SQL.
            if (string.IsNullOrWhiteSpace(PropertyName))
            {
                throw new InvalidOperationException("没有映射属性名!");
            }

            if (string.IsNullOrWhiteSpace(ColumnName))
            {
                throw new InvalidOperationException("没有映射列名!");
            }
        }
    }
}
