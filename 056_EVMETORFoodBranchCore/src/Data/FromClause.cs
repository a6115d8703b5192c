/*
 * Starts a fluent SQL query by writing a FROM fragment into the buffer inherited from
 * SqlGenerator. It also records the table alias with its entity type in QueryEntityCollection,
 * which the join stage adds to later. The alias is the lambda parameter name, so From<Order>(o =>
 * o) writes "FROM [table] AS [o] ", with the table name taken from the entity mapping. Only the
 * first From call has any effect, and JoinClause copies ToString when it is constructed, so From
 * must be called before MakeJoin.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Branch.Core.Data
{
    /// <summary>
    /// From子句
    /// </summary>
    public class FromClause : SqlGenerator
    {
        /// <summary>
        /// 查询的实体集合
        /// </summary>
        public IDictionary<string, Type> QueryEntityCollection { get; private set; }

        /// <summary>
        /// 查询使用的排序规则
        /// </summary>
        private string _orderBy = string.Empty;

        /// <summary>
        /// 是否已经开始
        /// </summary>
        private bool _hasBegined = false;

        /// <summary>
        /// The collection is keyed by alias, so each alias can be registered only once across FROM
        /// and the later joins.
        /// </summary>
        public FromClause()
            : base()
        {
            // 初始化查询实体集合
            this.QueryEntityCollection = new Dictionary<string, Type>();
        }

        /// <summary>
        /// From子句
        /// </summary>
        /// <typeparam name="FromEntity">From实体类型</typeparam>
        /// <param name="exp">From表达式</param>
        /// <returns></returns>
        public FromClause From<FromEntity>(Expression<Func<FromEntity, FromEntity>> exp) where FromEntity : BaseEntity
        {
            // A second From call, even for another entity or a view, is ignored and the first FROM
            // stays.
            if (_hasBegined == true)
            {
                return this;
            }

            EntityMapping fromEntityMapping = EntityMappingCollection.Mappings[typeof(FromEntity).FullName];
            string fromEntityAlias = exp.Parameters[0].Name;
            this.QueryEntityCollection.Add(fromEntityAlias, typeof(FromEntity));

            // The trailing space lets the next fragment be appended directly.
            _sql.AppendFormat("FROM [{0}] AS [{1}] ", fromEntityMapping.TableName, fromEntityAlias);

            _hasBegined = true;

            return this;
        }

        /// <summary>
        /// 从view从子句
        /// </summary>
        /// <typeparam name="FromEntity"></typeparam>
        /// <param name="viewName"></param>
        /// <param name="exp"></param>
        /// <returns></returns>
        public FromClause From<FromEntity>(string viewName, Expression<Func<FromEntity, FromEntity>> exp) where FromEntity : BaseEntity
        {
            if (_hasBegined == true)
            {
                return this;
            }
            // Unlike the other overload, this one looks up no mapping; the caller's view name is
            // written inside brackets as given.
            string fromEntityAlias = exp.Parameters[0].Name;
            this.QueryEntityCollection.Add(fromEntityAlias, typeof(FromEntity));

            _sql.AppendFormat("FROM [{0}] AS [{1}] ", viewName, fromEntityAlias);

            _hasBegined = true;

            return this;
        }

        /// <summary>
        /// To the string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _sql.ToString();
        }
    }


}
