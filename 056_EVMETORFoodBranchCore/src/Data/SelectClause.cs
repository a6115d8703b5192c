/*
 * Third stage of the fluent query. The constructor copies the FROM and JOIN text, and the Select
 * overloads collect Field entries instead of writing SQL. Each Field keeps its column text, alias,
 * optional mapping and optional switch expression, and its ToString renders it as a select-list
 * item. MakeWhere hands the field list to the where stage, while this class's own ToString returns
 * only the copied FROM and JOIN text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Branch.Core.Data
{
    /// <summary>
    /// select子句
    /// </summary>
    public class SelectClause : SqlGenerator
    {


        /// <summary>
        /// 初始化SelectClause
        /// </summary>
        /// <param name="join">join子句</param>
        public SelectClause(JoinClause join)
            : base()
        {
            this.Join = join;
            _sql.Append(join.ToString());
            this.Fields = new List<Field>();
        }

        /// <summary>
        /// 查询列集合
        /// </summary>
        public IList<Field> Fields { get; private set; }

        /// <summary>
        /// join子句
        /// </summary>
        public JoinClause Join { get; private set; }


        /// <summary>
        /// select子句表达式
        /// </summary>
        /// <typeparam name="SelectEntity"></typeparam>
        /// <typeparam name="SelectProperty"></typeparam>
        /// <param name="exp"></param>
        /// <returns></returns>
        public SelectClause Select<SelectEntity, SelectProperty>(string aliasPropertyName, Expression<System.Func<SelectEntity, SelectProperty>> exp, SwitchClause switchCase = null)
            where SelectEntity : BaseEntity
        {
            //如果已经存在该索引,则跳过
            if (Fields.Any(f => f.Alias.Equals(aliasPropertyName)))
            {
                // The first field added under an alias wins; aliases are compared
                // case-sensitively.
                return this;
            }
            string field = SqlGeneratorExtensions.ResolveProperty<SelectEntity, SelectProperty>(exp);
            // The mapping is kept so that Field.ToString can tell whether the property is a
            // string.
            PropertyMapping property = SqlGeneratorExtensions.GetPropertyMapping<SelectEntity, SelectProperty>(exp);
            Fields.Add(new Field { Alias = aliasPropertyName, SwitchCase = switchCase, ColumnName = field, Mapping = property });
            return this;
        }
        /// <summary>
        /// 允许自定义查询列集合
        /// </summary>
        /// <param name="fieldSql"></param>
        /// <returns></returns>
        public SelectClause Select(string fieldSql, string aliasPropertyName = "")
        {
            // Custom SQL is stored verbatim and skips the duplicate-alias check. With the default
            // empty alias it renders as the bare text.
            Fields.Add(new Field { Alias = aliasPropertyName, ColumnName = fieldSql });
            return this;
        }

        /// <summary>
        /// select子句表达式
        /// </summary>
        /// <typeparam name="SelectEntity"></typeparam>
        /// <param name="exp"></param>
        /// <returns></returns>
        public SelectClause Select<SelectEntity>(Expression<System.Func<SelectEntity, SelectEntity>> exp)
            where SelectEntity : BaseEntity
        {
            // The lambda parameter name becomes the table alias, so it must match the alias given
            // in From or Join for the column references to resolve.
            string alias = exp.Parameters[0].Name;
            EntityMapping selectEntityMapping = EntityMappingCollection.Mappings[typeof(SelectEntity).FullName];
            foreach (var item in selectEntityMapping.PropertyMappingCollection)
            {
                // A property whose alias already exists is skipped, and the remaining properties
                // of the entity are still added.
                if (Fields.Any(f => f.Alias.Equals(item.PropertyName)))
                {
                    continue;
                }
                // Each column is written as [alias].[column] and aliased by its property name; a
                // string property then renders as RTRIM([o].[NameCol]) AS [Name].
                Fields.Add(new Field { Mapping = item, ColumnName = string.Format("[{0}].[{1}]", alias, item.ColumnName), Alias = item.PropertyName });
            }

            return this;
        }

        public override string ToString()
        {
            return _sql.ToString();
        }

        public class Field
        {

            /// <summary>
            /// 列名
            /// </summary>
            public string ColumnName { get; set; }

            /// <summary>
            /// 列别名
            /// </summary>
            public string Alias { get; set; }

            /// <summary>
            /// 映射
            /// </summary>
            public PropertyMapping Mapping { get; set; }

            /// <summary>
            /// 搜索
            /// </summary>
            public SwitchClause SwitchCase { get; set; }

            /// <summary>
            /// 转换为字符串
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Without a switch expression, an empty alias returns the column text unchanged,
                // even for strings. Otherwise string properties are wrapped in RTRIM: [o].[Name]
                // with alias Name gives RTRIM([o].[Name]) AS [Name], while an int column gives
                // [o].[Id] AS [Id].
                if (SwitchCase == null)
                {
                    if (string.IsNullOrEmpty(this.Alias))
                    {
                        return this.ColumnName;
                    }
                    return string.Format("{0} AS [{1}]",
                        this.Mapping != null && this.Mapping.Property.PropertyType == typeof(string) ? string.Format("RTRIM({0})", ColumnName) : ColumnName
                        , this.Alias);
                }
                string strSwitchCase = SwitchCase.ToString();
                // With a switch expression, RTRIM wraps the whole rendered expression when the
                // mapped property is a string, and the alias is always appended.
                strSwitchCase = this.Mapping != null && this.Mapping.Property.PropertyType == typeof(string) ? string.Format("RTRIM({0}) AS [{1}]", strSwitchCase, Alias) : string.Format("{0} AS [{1}]", strSwitchCase, Alias);
                return strSwitchCase;
            }
        }

    }
}
