/*
 * Second stage of the fluent query. The constructor copies the FROM text, and each Join appends
 * "<kind> [table] AS [alias] ON <column> = ", leaving the right side open for the following On to
 * supply. Each Join therefore needs exactly one On after it. For example,
 * Join<Item,int>(JoinType.Inner, i => i.OrderId).On<Order,int>(o => o.Id) appends "INNER JOIN
 * [ItemTable] AS [i] ON [i].[OrderIdCol] = [o].[IdCol] ", with table and column names taken from
 * the mappings.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System.Linq.Expressions;

namespace EVMETOR.Food.Branch.Core.Data
{
    /// <summary>
    /// 包含join子句
    /// </summary>
    public class JoinClause : SqlGenerator
    {

        #region 构造
        /// <summary>
        /// 初始化JoinClause构造子
        /// </summary>
        /// <param name="from">join子句的from子句</param>
        public JoinClause(FromClause from)
            : base()
        {
            // The FROM text is copied at this point, so anything appended to the FromClause
            // afterwards does not reach this buffer.
            this.From = from;
            _sql.AppendFormat(from.ToString());
        }
        #endregion


        /// <summary>
        /// From子句
        /// </summary>
        public FromClause From { get; private set; }

        /// <summary>
        /// Join表达式
        /// 保存表达式信息
        /// </summary>
        /// <typeparam name="JoinEntity"></typeparam>
        /// <typeparam name="JoinProperty"></typeparam>
        /// <param name="type"></param>
        /// <param name="joinExp"></param>
        /// <returns></returns>
        public JoinClause Join<JoinEntity, JoinProperty>(JoinType type, Expression<System.Func<JoinEntity, JoinProperty>> joinExp)
            where JoinEntity : BaseEntity
        {
            EntityMapping eMapping = EntityMappingCollection.Mappings[typeof(JoinEntity).FullName];
            string eAlias = joinExp.Parameters[0].Name;
            // Registers the alias in the FROM clause's shared collection. An alias already used by
            // FROM or by an earlier join makes Dictionary.Add throw, so a self-join needs a
            // different lambda parameter name.
            this.From.QueryEntityCollection.Add(eAlias, typeof(JoinEntity));

            // The left side of the ON condition is a column of the joined entity itself.
            string joinField = SqlGeneratorExtensions.ResolveProperty<JoinEntity, JoinProperty>(joinExp);

            _sql.AppendFormat("{0} [{1}] AS [{2}] ON {3} = ", GetJoin(type), eMapping.TableName, eAlias, joinField);
            return this;
        }

        /// <summary>
        /// 保存表达式信息
        /// </summary>
        /// <typeparam name="OnEntity"></typeparam>
        /// <typeparam name="OnProperty"></typeparam>
        /// <param name="onExp"></param>
        /// <returns></returns>
        public JoinClause On<OnEntity, OnProperty>(Expression<System.Func<OnEntity, OnProperty>> onExp)
            where OnEntity : BaseEntity
        {
            string onField = SqlGeneratorExtensions.ResolveProperty<OnEntity, OnProperty>(onExp);
            // The trailing space separates this condition from the next JOIN.
            _sql.AppendFormat("{0} ", onField);
            return this;
        }

        /// <summary>
        /// 根据join类型获取join字符串
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetJoin(JoinType type)
        {
            switch (type)
            {
                case JoinType.Left:
                    return "LEFT JOIN";
                case JoinType.Right:
                    return "RIGHT JOIN";
                case JoinType.Inner:
                    return "INNER JOIN";
                case JoinType.LeftOuter:
                    return "LEFT OUTER JOIN";
                case JoinType.RightOuter:
                    return "RIGHT OUTER JOIN";
                default:
                    // Any other JoinType value falls back to a plain JOIN.
                    return "JOIN";
            }
        }
    }
}
