using EVMETOR.Food.Branch.Core.Data.Mapping;
using System.Linq;
using System.Linq.Expressions;

namespace EVMETOR.Food.Branch.Core.Data
{
    public static class EntityMappingExtension
    {
        /// <summary>
        /// 根据实体属性获取列名
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="entityMapping">The entity mapping.</param>
        /// <param name="exp">The exp.</param>
        /// <returns>System.String.</returns>
        public static string Column<TEntity, TProperty>(this EntityMapping entityMapping, Expression<System.Func<TEntity, TProperty>> exp)
            where TEntity : BaseEntity
        {
            // Only a direct property access such as e => e.Name gives a MemberExpression. Any
            // other lambda body gives null, and the lookup below then throws.
            MemberExpression propExp = exp.Body as MemberExpression;
            string columnName = exp.Parameters[0].Name;
            PropertyMapping propertyMapping = entityMapping.PropertyMappingCollection
                .Where(m => m.PropertyName.Equals(propExp.Member.Name))
                .SingleOrDefault();
            // Returns the bare column name without a table alias. It throws NullReferenceException
            // when no mapping matches the property.
            return propertyMapping.ColumnName;
        }
    }
}
