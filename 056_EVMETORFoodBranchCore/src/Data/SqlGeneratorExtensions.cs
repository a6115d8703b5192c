/*
 * Turns property lambdas such as o => o.Name into mapped column text and supplies the factory
 * steps of the fluent query chain. ResolveProperty and GetPropertyMapping look the entity up in
 * EntityMappingCollection and find the property's mapping by name. MakeJoin, MakeSelect and
 * MakeWhere each wrap one stage in the next, in the order from, join, select, where, so a query
 * reads from.MakeJoin().MakeSelect().MakeWhere(helper).
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System.Linq;
using System.Linq.Expressions;

namespace EVMETOR.Food.Branch.Core.Data
{
    /// <summary>
    /// Linq表达式解析辅助
    /// </summary>
    public static class SqlGeneratorExtensions
    {
        /// <summary>
        /// 从表达式中解析查询列
        /// </summary>
        /// <typeparam name="TEntity">实体类型</typeparam>
        /// <typeparam name="TProperty">属性类型</typeparam>
        /// <param name="memberExpression">表达式</param>
        /// <returns>查询列名</returns>
        public static string ResolveProperty<TEntity, TProperty>(this Expression<System.Func<TEntity, TProperty>> memberExpression)
        {
            PropertyMapping propMapping = GetPropertyMapping<TEntity, TProperty>(memberExpression);

            string entityAlias = memberExpression.Parameters[0].Name;

            // The lambda parameter becomes the table alias: o => o.Name mapped to column NameCol
            // gives [o].[NameCol].
            string field = string.Format("[{0}].[{1}]", entityAlias, propMapping.ColumnName);
            return field;
        }
        /// <summary>
        /// 从表达式中解析查询列
        /// </summary>
        /// <typeparam name="TEntity">实体类型</typeparam>
        /// <typeparam name="TProperty">属性类型</typeparam>
        /// <param name="memberExpression">表达式</param>
        /// <returns>查询列名</returns>
        public static PropertyMapping GetPropertyMapping<TEntity, TProperty>(this Expression<System.Func<TEntity, TProperty>> memberExpression)
        {
            // The body must be a direct member access. A lambda that adds a conversion, such as an
            // int property typed as object, gives null here, and the lookup below then fails.
            MemberExpression propExp = memberExpression.Body as System.Linq.Expressions.MemberExpression;

            EntityMapping eMapping = EntityMappingCollection.Mappings[typeof(TEntity).FullName];
            // Names match exactly and case-sensitively. An unmapped property gives null, and more
            // than one mapping with the same name throws.
            PropertyMapping propMapping = eMapping.PropertyMappingCollection
                .Where(m => m.PropertyName.Equals(propExp.Member.Name))
                .SingleOrDefault();
            return propMapping;
        }

        /// <summary>
        /// 生成join子句
        /// </summary>
        /// <param name="from">from子句</param>
        /// <returns>join子句</returns>
        public static JoinClause MakeJoin(this FromClause from)
        {
            return new JoinClause(from);
        }

        /// <summary>
        /// 生成where子句
        /// </summary>
        /// <param name="selector">select子句</param>
        /// <param name="dbHelper"></param>
        /// <returns>where子句</returns>
        public static WhereClause MakeWhere(this SelectClause selector, IDatabaseHelper dbHelper)
        {
            // The where stage receives the select clause together with its collected field list
            // and the database helper.
            return new WhereClause(selector, selector.Fields, dbHelper);
        }

        /// <summary>
        /// 生成select子句
        /// </summary>
        /// <param name="join">join子句</param>
        /// <returns>select子句</returns>
        public static SelectClause MakeSelect(this JoinClause join)
        {
            return new SelectClause(join);
        }
    }
}
