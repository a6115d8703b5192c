using System;
using System.Linq.Expressions;

namespace EVMETOR.Core.Data.Mapping
{
    /// <summary>
    /// 实体与数据库表的映射配置。子类在构造函数中调用Table、Property(...)(属性即登记到表映射),
    /// 最后调用AddToEntityMapping()将映射登记到EntityMappingCollection
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    public abstract class EntityMappingConfiguration<T> where T : BaseEntity
    {
        protected EntityMappingConfiguration()
        {
            this.EntityMapping = new EntityMapping { EntityType = typeof(T) };
        }

        /// <summary>
        /// 正在配置的表映射
        /// </summary>
        public EntityMapping EntityMapping { get; private set; }

        /// <summary>
        /// 指定表名
        /// </summary>
        public EntityMappingConfiguration<T> Table(string tableName)
        {
            if (string.IsNullOrWhiteSpace(tableName))
            {
                throw new ArgumentException("参数:tableName不是有效的值!");
            }
            this.EntityMapping.TableName = tableName;
            return this;
        }

        /// <summary>
        /// 开始映射一个属性,列名默认为属性名
        /// </summary>
        public PropertyMapping Property<TProperty>(Expression<Func<T, TProperty>> property)
        {
            return this.CreatePropertyMapping(property);
        }

        /// <summary>
        /// 映射一个属性到指定列,由configure设置主键、长度等,然后登记到表映射
        /// </summary>
        public PropertyMapping Property<TEntity>(Expression<Func<TEntity, object>> property, string columnName, Action<PropertyMapping> configure) where TEntity : T
        {
            PropertyMapping mapping = this.CreatePropertyMapping(property).HasColumnName(columnName);
            if (configure != null)
            {
                configure(mapping);
            }
            mapping.AddToEntityMapping();
            return mapping;
        }

        private PropertyMapping CreatePropertyMapping(LambdaExpression property)
        {
            MemberExpression member = property.Body as MemberExpression;
            if (member == null && property.Body is UnaryExpression)
            {
                member = ((UnaryExpression)property.Body).Operand as MemberExpression;
            }
            if (member == null)
            {
                throw new ArgumentException("表达式必须是属性访问!");
            }
            var mapping = new PropertyMapping
            {
                PropertyName = member.Member.Name,
                ColumnName = member.Member.Name,
                PropertyExpression = member,
                EntityMapping = this.EntityMapping,
            };
            // Maps that end with AddToEntityMapping() alone (ProceedMap, OrderdishMap...) rely on
            // every mapped property being registered.
            mapping.AddToEntityMapping();
            return mapping;
        }

        /// <summary>
        /// 映射一个属性到指定列并登记到表映射
        /// </summary>
        public PropertyMapping Property<TProperty>(Expression<Func<T, TProperty>> property, string columnName)
        {
            PropertyMapping mapping = this.Property(property).HasColumnName(columnName);
            mapping.AddToEntityMapping();
            return mapping;
        }

        /// <summary>
        /// 校验映射,生成SQL并登记(同一实体再次登记时替换原映射)
        /// </summary>
        public void AddToEntityMapping()
        {
            this.EntityMapping.FinalPass();
            lock (EntityMappingCollection.Mappings)
            {
                EntityMappingCollection.Mappings[typeof(T).FullName] = this.EntityMapping;
            }
        }
    }
}
