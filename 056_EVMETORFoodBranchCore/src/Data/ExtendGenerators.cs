/*
 * Builds SQL text through fluent chains. SwitchClause assembles a CASE expression from one field
 * and its WHEN/ELSE pairs. WhereClause assembles a SELECT with conditions, optional ordering and
 * ROW_NUMBER paging around FROM text taken from a SelectClause. ResolveProperty turns property
 * expressions into column text, and each bound value becomes a DbParameter named @p0, @p1 and so
 * on, numbered by the current count of Parameters. Each fluent call appends at once, so call order
 * is text order; OrderBy must come before SetPagination, and ToString renders the final statement.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using EVMETOR.Food.Branch.Core;
using EVMETOR.Core;

namespace EVMETOR.Food.Branch.Core.Data
{
    /// <summary>
    /// Switch 语法生成器
    /// </summary>
    public class SwitchClause : SqlGenerator
    {
        /// <summary>
        /// Switch,知道当前的Switch的字段名称
        /// </summary>
        private string _switchField = "";

        /// <summary>
        /// 存储所有的条件条件语句
        /// </summary>
        internal IDictionary<string, string> Condictions { get; private set; }


        public SwitchClause()
        {
            Condictions = new Dictionary<string, string>();
        }

        /// <summary>
        /// Switch(也即:Select)字段名称
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="switchBody"></param>
        /// <returns></returns>
        public SwitchClause Swtich<TEntity, TProperty>(Expression<Func<TEntity, TProperty>> switchBody)
        {
            // A second call replaces the field set by an earlier one.
            var fieldName = switchBody.ResolveProperty();
            _switchField = fieldName;

            return this;
        }

        /// <summary>
        /// Case 条件变现
        /// </summary>
        /// <param name="condiction"></param>
        /// <param name="caseValue">比较变量</param>
        /// <returns></returns>
        public SwitchClause Case(string condiction, string caseValue)
        {
            // Empty conditions are skipped because string.Empty is the ELSE key, and a null
            // condition never reaches ContainsKey or Add.
            if (string.IsNullOrEmpty(condiction))
            {
                return this;
            }

            // The first value stored for a condition wins; a repeated Case with the same condition
            // returns without replacing it and without the exception that Add would raise.
            if (this.Condictions.ContainsKey(condiction))
            {
                return this;
            }

            this.Condictions.Add(condiction, caseValue);

            return this;
        }

        /// <summary>
        /// Else处理
        /// </summary>
        /// <param name="elseValue"></param>
        /// <returns></returns>
        public SwitchClause Else(string elseValue)
        {
            // A null ELSE value is rejected, while an empty string is accepted and stored as is.
            if (elseValue == null)
            {
                throw new ArgumentNullException("参数elseValue,不能为null.");
            }

            // Only the first Else call takes effect, whichever overload was used; later calls
            // return without changing the stored ELSE value.
            if (Condictions.ContainsKey(string.Empty))
            {
                return this;
            }

            Condictions.Add(string.Empty, elseValue);

            return this;
        }

        /// <summary>
        /// Else处理
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="elseField"></param>
        /// <returns></returns>
        public SwitchClause Else<TEntity, TProperty>(Expression<Func<TEntity, TProperty>> elseField)
        {
            // The expression is resolved before the duplicate check, so it is evaluated even when
            // an ELSE already exists.
            var elseValue = elseField.ResolveProperty();
            if (Condictions.ContainsKey(string.Empty))
            {
                return this;
            }

            Condictions.Add(string.Empty, elseValue);

            return this;
        }

        /// <summary>
        /// Case条件表达式的其中一种
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="condiction"></param>
        /// <param name="caseExp">Then比较的表达式,比如: => p.Name</param>
        /// <returns></returns>
        public SwitchClause Case<TEntity, TProperty>(string condiction, Expression<Func<TEntity, TProperty>> caseExp)
        {
            if (string.IsNullOrEmpty(condiction))
            {
                return this;
            }

            if (Condictions.ContainsKey(condiction))
            {
                return this;
            }

            // Unlike the string overload, the THEN value here is the column text of the
            // expression, so matching rows yield that column's value.
            var caseValue = caseExp.ResolveProperty();
            Condictions.Add(condiction, caseValue);

            return this;
        }

        /// <summary>
        /// SQL的Switch函数表达式
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The builder is recreated on every call, so repeated ToString calls do not accumulate
            // text from earlier renders.
            _sql = new StringBuilder();
            _sql.AppendFormat("(CASE {0} ", _switchField);
            // For example, Case("1", "'A'") plus Else("'B'") gives "(CASE <field> WHEN 1 THEN 'A'
            // ELSE 'B' END)". WHEN entries keep the dictionary's enumeration order, and ELSE is written last.
            foreach (var condiction in Condictions.Keys.OrderBy(k => string.IsNullOrEmpty(k)))
            {
                if (string.IsNullOrEmpty(condiction))
                {
                    _sql.AppendFormat("ELSE {0} ", Condictions[condiction]);
                }
                else
                {
                    _sql.AppendFormat("WHEN {0} THEN {1} ", condiction, Condictions[condiction]);
                }
            }
            _sql.AppendFormat("END)");

            return _sql.ToString();
        }
    }


    /// <summary>
    /// where语句生成器
    /// </summary>
    public class WhereClause : SqlGenerator
    {
        public IList<System.Data.Common.DbParameter> Parameters
        {
            get;
            private set;
        }

        public SelectClause Selector
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds the condition text exactly as the calls append it; no connectors are inserted
        /// automatically, so callers place AND, OR and groups themselves.
        /// </summary>
        private StringBuilder _where = null;
        private IDatabaseHelper _dbHelper = null;
        /// <summary>
        /// Select list shared by reference with the caller. SetPagination adds the RowId column to
        /// this same list, and MakeGroup and OrderBy(string, string) look fields up in it by Alias.
        /// </summary>
        private IList<SelectClause.Field> _fields = null;

        /// <summary>
        /// select 子句
        /// </summary>
        private string _from = null;

        /// <summary>
        /// 当前页码
        /// </summary>
        private int _pageIndex = 0;
        /// <summary>
        /// 分页大小
        /// </summary>
        private int _pageSize = 0;

        /// <summary>
        /// 排序
        /// </summary>
        private string _orderBy = null;

        /// <summary>
        /// The FROM text is captured once here as a string, so later changes to the SelectClause
        /// are not reflected.
        /// </summary>
        public WhereClause(SelectClause select, IList<SelectClause.Field> fields, IDatabaseHelper dbHelper)
        {
            _dbHelper = dbHelper;
            Selector = select;
            _from = select.ToString();
            _fields = fields;
            _where = new StringBuilder();
            Parameters = new List<System.Data.Common.DbParameter>();
        }


        /// <summary>
        /// 开始一个组
        /// </summary>
        /// <returns></returns>
        public WhereClause BeginGroup()
        {
            // Parentheses are neither counted nor checked, so each BeginGroup needs a matching
            // EndGroup.
            _where.Append("(");

            return this;
        }


        /// <summary>
        /// 结束一个组
        /// </summary>
        /// <returns></returns>
        public WhereClause EndGroup()
        {
            _where.Append(")");
            return this;
        }



        /// <summary>
        /// 
        /// 实体属性 运算符 参数：
        /// 比如说：
        /// => p.Name Equal Object.Name; 
        /// => p.Name LIKE %Object.Name%
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="op"></param>
        /// <param name="whereExp"></param>
        /// <returns></returns>
        public WhereClause Where<TEntity, TProperty>(WhereOperator op, TEntity entity, Expression<Func<TEntity, TProperty>> whereExp)
        {
            // One expression serves three purposes: ResolveProperty gives the left-hand column,
            // GetPropertyMapping gives its database type, and compiling and invoking the
            // expression on entity reads the property's current value as the bound value.
            var dbOp = GetOperator(op);
            var leftValue = whereExp.ResolveProperty();
            var dbType = whereExp.GetPropertyMapping();

            var rightFunc = whereExp.Compile();
            var rightValue = rightFunc.Invoke(entity);

            // Naming by count keeps names unique across the overloads that bind parameters; with
            // two parameters already bound, this one becomes @p2.
            var paramName = string.Format("@p{0}", Parameters.Count.ToString());

            var dbParam = _dbHelper.CreateParameter(paramName, rightValue, System.Data.ParameterDirection.Input, dbType);

            Parameters.Add(dbParam);
            _where.AppendFormat("{0} {1} {2}", leftValue, dbOp, paramName);

            return this;
        }

        /// <summary>
        /// 实体属性 运算符 实体属性
        /// 比如说: => p.Name like (q.Name+"%")
        /// </summary>
        /// <typeparam name="E1"></typeparam>
        /// <typeparam name="E2"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="op"></param>
        /// <param name="leftExp"></param>
        /// <param name="rightExp"></param>
        /// <returns></returns>
        public WhereClause Where<E1, E2, T>(WhereOperator op, Expression<Func<E1, T>> leftExp, Expression<Func<E2, T>> rightExp)
        {
            // Both sides are column texts, so no parameter is created and the condition compares
            // two columns directly.
            var dbOp = GetOperator(op);
            var leftValue = leftExp.ResolveProperty();
            var rightValue = rightExp.ResolveProperty();

            _where.AppendFormat("{0} {1} {2}", leftValue, dbOp, rightValue);

            return this;
        }

        /// <summary>
        /// 左运算元素 运算符 右运算元素
        /// </summary>
        /// <param name="op"></param>
        /// <param name="leftSql"></param>
        /// <param name="rightSql"></param>
        /// <returns></returns>
        public WhereClause Where(WhereOperator op, string leftSql, string rightSql)
        {
            // Both operands are inserted verbatim around the operator, without parameters.
            var dbOp = GetOperator(op);
            _where.AppendFormat("{0} {1} {2}", leftSql, dbOp, rightSql);

            return this;
        }

        /// <summary>
        /// 追加一段条件SQL(原样写入)
        /// </summary>
        public WhereClause Where(string whereSql)
        {
            _where.Append(whereSql);
            return this;
        }

        /// <summary>
        /// AND操作支持
        /// </summary>
        /// <returns></returns>
        public WhereClause AND()
        {
            // The surrounding spaces let AND and OR sit between conditions without extra padding;
            // a leading AND is stripped later in ToString.
            _where.AppendFormat(" AND ");
            return this;
        }

        /// <summary>
        /// OR操作支持
        /// </summary>
        /// <returns></returns>
        public WhereClause OR()
        {
            _where.AppendFormat(" OR ");
            return this;
        }


        /// <summary>
        /// 根据规则:内置方向表达式,一般内部网格使用
        /// </summary>
        /// <param name="rules"></param>
        /// <returns></returns>
        public WhereClause Where(IList<CondictionRule> rules)
        {
            // A null list leaves the clause unchanged. Rules with a negative Index are dropped,
            // and if none remain the clause is also unchanged.
            if (rules == null)
                return this;


            var appended = false;
            rules = rules.Where(r => r.Index >= 0).ToList();
            if (rules.Count == 0)
                return this;


            // Rules are split by Group and emitted in ascending group order, each group as one
            // parenthesized block. Consecutive blocks are joined by the Connector of the later
            // group's first rule; for example, groups 1 and 2, where group 2's first rule has
            // Connector OR, give "(a) OR (b)".
            var group = rules.Where(r => r.Index >= 0).GroupBy(r => r.Group).OrderBy(g => g.Key);
            foreach (var g in group)
            {
                var sql = MakeGroup(g);
                // A group whose rules all name unknown fields renders as "()". It is skipped so
                // that neither empty parentheses nor a dangling connector are written.
                if (sql.Equals("()"))
                {
                    continue;
                }

                if (appended)
                {
                    _where.AppendFormat(" {0} ", g.First().Connector);
                }

                _where.Append(sql);
                appended = true;
            }

            return this;
        }

        /// <summary>
        /// 规则分组生成SQL
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        private string MakeGroup(System.Linq.IGrouping<int, CondictionRule> g)
        {
            var sb = new StringBuilder();
            // Rules in a group are ordered by Index. Each rule's connector joins it to the
            // previously written rule, so the first written rule's connector is not used inside
            // the group.
            var list = g.OrderBy(r => r.Index).ToList();
            var appended = false;

            sb.Append("(");
            foreach (var rule in list)
            {
                // Rules whose Field matches no select-list Alias are skipped, so only listed
                // fields can be filtered.
                if (_fields.Any(f => f.Alias.Equals(rule.Field)) == false)
                {
                    continue;
                }

                if (appended)
                {
                    sb.AppendFormat(" {0} ", rule.Connector);
                }

                var field = _fields.Where(f => f.Alias.Equals(rule.Field)).FirstOrDefault();
                // Parameters.Count is read before the add, so numbering continues from the
                // parameters already bound.
                var paramName = string.Format("@p{0}", Parameters.Count.ToString());
                var op = rule.GetCompareOperator();

                // For LIKE, a missing trailing % is appended, making the rule a prefix match:
                // "abc" becomes "abc%". The rule object's own Value is changed.
                if (op.Equals("like", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!rule.Value.EndsWith("%"))
                    {
                        rule.Value = rule.Value + "%";
                    }
                }

                // Size is the mapped MaxLength plus 2, and the type comes from the property's CLR
                // type via ToSqlDbType, so a matched field needs a non-null Mapping.
                var dbparam = new System.Data.SqlClient.SqlParameter(paramName, rule.Value)
                { Size = field.Mapping.MaxLength + 2/* define的时候有数据问题,先酱紫来弥补下*/, SqlDbType = field.Mapping.Property.PropertyType.ToSqlDbType() };


                Parameters.Add(dbparam);
                // The column name, not the alias, is written, because SQL cannot refer to SELECT
                // aliases in WHERE.
                sb.AppendFormat("{0} {1} {2}", field.ColumnName, op, paramName);

                appended = true;
            }

            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// 分页设置
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public WhereClause SetPagination(int pageIndex, int pageSize)
        {
            // ROW_NUMBER needs an ordering, so this call does nothing until an OrderBy overload
            // has set one.
            if (string.IsNullOrEmpty(_orderBy))
            {
                return this;
            }

            // Pages are 1-based; a zero or negative index or size leaves paging off.
            if (pageIndex <= 0 || pageSize <= 0)
            {
                return this;
            }

            _pageIndex = pageIndex;
            _pageSize = pageSize;


            // The RowId column is added at most once, detected by its ROW_NUMBER prefix, so later
            // calls keep the ordering captured by the first call even if OrderBy changed since.
            if ((_fields.Any(f => f.ColumnName.StartsWith("ROW_NUMBER() OVER(ORDER BY")) == false))
            {
                _fields.Add(new SelectClause.Field()
                {
                    ColumnName = string.Format("ROW_NUMBER() OVER(ORDER BY {0})", _orderBy),
                    Alias = "RowId",
                    Mapping = null
                });
            }

            return this;
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <typeparam name="OrderEntity"></typeparam>
        /// <typeparam name="OrderProperty"></typeparam>
        /// <param name="sort"></param>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereClause OrderBy<OrderEntity, OrderProperty>(SortDirection sort, Expression<Func<OrderEntity, OrderProperty>> exp) where OrderEntity : BaseEntity
        {
            // Replaces any earlier ordering, so only one sort column is kept.
            var orders = exp.ResolveProperty();
            _orderBy = string.Format("{0} {1}", orders, sort == SortDirection.Asc ? "ASC" : "DESC");

            return this;
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="orderBy"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        public WhereClause OrderBy(string orderBy, string dir)
        {
            // orderBy is matched against aliases, not column names; an unknown alias leaves the
            // current ordering unchanged.
            var field = _fields.Where(f => f.Alias.Equals(orderBy)).FirstOrDefault();
            if (field == null)
            {
                return this;
            }

            // Any direction other than DESC (trimmed, case-insensitive), including null, becomes
            // ASC.
            var direction = dir != null && dir.Trim().Equals("DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            _orderBy = string.Format("{0} {1}", field.ColumnName, direction);
            return this;
        }

        /// <summary>
        /// 获取SQL的操作符
        /// </summary>
        /// <param name="op"></param>
        /// <returns></returns>
        public string GetOperator(WhereOperator op)
        {
            // An unlisted enum value throws InvalidCastException.
            switch (op)
            {
                case WhereOperator.Equal: return "=";
                case WhereOperator.NotEqual: return "<>";
                case WhereOperator.GreaterThan: return ">";
                case WhereOperator.GreaterEqual: return ">=";
                case WhereOperator.LessThan: return "<";
                case WhereOperator.LessEqual: return "<=";
                case WhereOperator.Like: return "LIKE";
                case WhereOperator.In: return "IN";
                case WhereOperator.NotIn: return "NOT IN";
                default: throw new InvalidCastException("未知的SQL操作符");
            }
        }


        /// <summary>
        /// 获取总数量
        /// </summary>
        public string GetTotalRecordCountSql
        {
            // Assigned only by ToString when paging is active; until then it is null.
            get;
            private set;
        }


        /// <summary>
        /// to sql
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The fields are joined with commas; Aggregate throws on an empty sequence, so at
            // least one field is required.
            var select = string.Format("SELECT {0}", _fields.Select(f => f.ToString()).Aggregate((s1, s2) => { return s1 + ", " + s2; }));
            var where = _where.ToString().TrimStart(' ').TrimEnd(' ');
            // A leading AND, left when a chain starts with AND(), is removed by dropping its first
            // three characters.
            if (where.StartsWith("and ", StringComparison.CurrentCultureIgnoreCase) || where.Equals("and", StringComparison.CurrentCultureIgnoreCase))
            {
                where = where.Substring(3);
            }
            // The WHERE keyword is added only when conditions remain.
            if (!string.IsNullOrEmpty(where))
            {
                where = string.Format(" WHERE {0} ", where);
            }


            var sql = string.Format("{0} {1} {2}", select, this._from, where);
            if (this._pageIndex > 0 && this._pageSize > 0 && !string.IsNullOrEmpty(_orderBy))
            {
                // Example: page 3 with a size of 20 gives startIndex 41 and endIndex 60, and
                // BETWEEN includes both.
                var startIndex = (this._pageIndex - 1) * this._pageSize + 1;
                var endIndex = this._pageIndex * this._pageSize;

                // The count query wraps the unpaged SQL. The page query and the count query are
                // returned as one batch separated by a newline, so the page rows come back first
                // and the total second.
                this.GetTotalRecordCountSql = string.Format("SELECT COUNT(0) FROM ({0}) AS t", sql);
                sql = string.Format("SELECT * FROM ({0}) AS t WHERE t.RowId BETWEEN {1} AND {2}", sql, startIndex.ToString(), endIndex.ToString());
                sql =  string.Format("{0} {1} {2}", sql, Environment.NewLine, GetTotalRecordCountSql);
            }

            return sql;
        }
    }
}
