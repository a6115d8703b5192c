/*
 * Turns lists of CondictionRule into typed lookups and SQL filters. GetQueryCondiction reads one
 * rule's Value as a typed value. The MergeFilterQuery overloads keep only rules whose Group is
 * -9999, sort them by Index and append them as a WHERE condition. The string and CPQuery overloads
 * wrap the given SQL as derived table T and build the condition in MergeFilterQueryWhere, which
 * inlines each value as an escaped literal; the WhereClause overload binds each value as a
 * numbered SqlParameter instead. Each filter path quotes fields through QuoteField and maps
 * connectors through GetConnector, which reject blank fields and anything but and/or.
 */
using EVMETOR.Core.Data;
using WhereClause = EVMETOR.Food.Branch.Core.Data.WhereClause;
using EVMETOR.Core.Data.Query;
using EVMETOR.Food.Middleware.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace EVMETOR.Food.Middleware.Models
{
    public static class WebRequestModelExtensions
    {
        /// <summary>
        /// Returns default(T) when rules is null or no rule has Field equal to key; only the first
        /// matching rule is read, and the match is case-sensitive.
        /// </summary>
        public static T GetQueryCondiction<T>(this IList<CondictionRule> rules, string key, bool exceptZeroIndex = false)
        {
            if (rules == null)
            {
                return default(T);
            }
            if (exceptZeroIndex)
            {
                // With exceptZeroIndex set, only rules whose Index is negative stay in the search.
                rules = rules.Where(r => r.Index < 0).ToList();
            }
            var condiction = rules.Where(r => r.Field.Equals(key)).FirstOrDefault();
            if (condiction == null)
            {
                return default(T);
            }
            else if (typeof(T) == typeof(string))
            {
                // For string, the raw Value is returned as is, with no JSON parsing.
                return (T)Convert.ChangeType(condiction.Value, typeof(T));
            }
            else if (typeof(T) == typeof(System.DateTime))
            {
                // DateTime goes through JavaScriptSerializer.ConvertToType rather than Json.NET.
                var result = new JavaScriptSerializer().ConvertToType<T>(condiction.Value); //System.DateTime
                return result;
            }
            else
            {
                // Every other T is parsed as JSON, so Value "5" gives 5 for int and ["a","b"]
                // gives a two-item list for List<string>.
                var result = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(condiction.Value);
                return result;
            }

        }

        /// <summary>
        /// Group -9999 is the marker every MergeFilterQuery overload uses to pick filter rules.
        /// </summary>
        public static bool IsFilter(this IList<CondictionRule> rules)
        {
            return rules.Any(r => r.Group == -9999);
        }

        /// <summary>
        /// 增加过滤条件
        /// </summary>
        /// <param name="querySql"></param>
        /// <param name="paras"></param>
        /// <param name="rules"></param>
        public static string MergeFilterQuery(this string querySql, List<SqlParameter> paras, IList<CondictionRule> rules)
        {
            // Blank SQL yields an empty string even when filter rules exist.
            if (string.IsNullOrWhiteSpace(querySql))
            {
                return string.Empty;
            }
            if (rules == null)
            {
                return querySql;
            }

            // Sorting by Index fixes the order of conditions and so which rule's connector joins
            // each pair.
            rules = rules
                .Where(r => r.Group == -9999)
                .OrderBy(r => r.Index).ToList();
            if (rules.Count == 0)
            {
                return querySql;
            }

            // Wrapping the query as a derived table lets the filter refer to the inner query's
            // output columns by name.
            var sql = $@"SELECT * FROM ({querySql}) AS T WHERE ".AsCPQuery(true);

            sql = MergeFilterQueryWhere(sql, rules);

            // The merged query's parameters are added to the caller's list, which the caller must
            // use when running the returned SQL.
            foreach (var p in sql.GetQueryParamters())
            {
                paras.Add((SqlParameter)p);
            }
            var result = sql.ToString();
            return result;
        }

        /// <summary>
        /// Copies the query's parameters into paras on every path, even when no filter applies, so
        /// callers can always run the result with paras.
        /// </summary>
        public static CPQuery MergeFilterQuery(this CPQuery query, List<SqlParameter> paras, IList<CondictionRule> rules)
        {
            if (rules == null)
            {
                foreach (var p in query.GetQueryParamters())
                {
                    // When a parameter's Value is itself a SqlParameter, its inner value and
                    // SqlDbType are unwrapped into the new parameter.
                    if (p.Value.GetType() == typeof(SqlParameter))
                    {
                        paras.Add(new SqlParameter(p.ParameterName, ((SqlParameter)p.Value).Value) { SqlDbType = ((SqlParameter)p.Value).SqlDbType });
                    }
                    else
                    {
                        paras.Add(new SqlParameter(p.ParameterName, p.Value) { SqlDbType = ((SqlParameter)p).SqlDbType });
                    }
                }

                return query;
            }
            rules = rules
              .Where(r => r.Group == -9999)
              .OrderBy(r => r.Index).ToList();
            if (rules.Count == 0)
            {
                foreach (var p in query.GetQueryParamters())
                {
                    if (p.Value.GetType() == typeof(SqlParameter))
                    {
                        paras.Add(new SqlParameter(p.ParameterName, ((SqlParameter)p.Value).Value) { SqlDbType = ((SqlParameter)p.Value).SqlDbType });
                    }
                    else
                    {
                        paras.Add(new SqlParameter(p.ParameterName, p.Value) { SqlDbType = ((SqlParameter)p).SqlDbType });
                    }
                }

                return query;
            }

            // The inner query's parameters are passed on, so placeholders inside the wrapped SQL
            // stay bound.
            var sql = $@"SELECT * FROM ({query.ToString()}) AS T WHERE ".AsCPQuery(query.QueryParameters, true);
            sql = MergeFilterQueryWhere(sql, rules);

            foreach (var p in sql.GetQueryParamters())
            {
                if (p.Value.GetType() == typeof(SqlParameter))
                {
                    paras.Add(new SqlParameter(p.ParameterName, ((SqlParameter)p.Value).Value) { SqlDbType = ((SqlParameter)p.Value).SqlDbType });
                }
                else
                {
                    paras.Add(new SqlParameter(p.ParameterName, p.Value) { SqlDbType = ((SqlParameter)p).SqlDbType });
                }
            }

            return sql;
        }

        /// <summary>
        /// Same flow as the CPQuery overload above, except that the last loop enumerates the
        /// incoming query's parameters.
        /// </summary>
        public static CPQuery MergeFilterQuery2(this CPQuery query, List<SqlParameter> paras, IList<CondictionRule> rules)
        {
            if (rules == null)
            {
                foreach (var p in query.GetQueryParamters())
                {
                    if (p.Value.GetType() == typeof(SqlParameter))
                    {
                        paras.Add(new SqlParameter(p.ParameterName, ((SqlParameter)p.Value).Value) { SqlDbType = ((SqlParameter)p.Value).SqlDbType });
                    }
                    else
                    {
                        paras.Add(new SqlParameter(p.ParameterName, p.Value) { SqlDbType = ((SqlParameter)p).SqlDbType });
                    }
                }

                return query;
            }
            rules = rules
              .Where(r => r.Group == -9999)
              .OrderBy(r => r.Index).ToList();
            if (rules.Count == 0)
            {
                foreach (var p in query.GetQueryParamters())
                {
                    if (p.Value.GetType() == typeof(SqlParameter))
                    {
                        paras.Add(new SqlParameter(p.ParameterName, ((SqlParameter)p.Value).Value) { SqlDbType = ((SqlParameter)p.Value).SqlDbType });
                    }
                    else
                    {
                        paras.Add(new SqlParameter(p.ParameterName, p.Value) { SqlDbType = ((SqlParameter)p).SqlDbType });
                    }
                }

                return query;
            }

            var sql = $@"SELECT * FROM ({query.ToString()}) AS T WHERE ".AsCPQuery(query.QueryParameters, true);
            sql = MergeFilterQueryWhere(sql, rules);

            foreach (var p in query.GetQueryParamters())
            {
                if (p.Value.GetType() == typeof(SqlParameter))
                {
                    paras.Add(new SqlParameter(p.ParameterName, ((SqlParameter)p.Value).Value) { SqlDbType = ((SqlParameter)p.Value).SqlDbType });
                }
                else
                {
                    paras.Add(new SqlParameter(p.ParameterName, p.Value) { SqlDbType = ((SqlParameter)p).SqlDbType });
                }
            }

            return sql;
        }

        /// <summary>
        /// Builds the filtered query without copying parameters into a list; it returns the input
        /// unchanged when there are no filter rules.
        /// </summary>
        public static CPQuery MergeFilterQuery(this CPQuery query, IList<CondictionRule> rules)
        {
            if (rules == null)
            {
                return query;
            }
            rules = rules
              .Where(r => r.Group == -9999)
              .OrderBy(r => r.Index).ToList();
            if (rules.Count == 0)
            {
                return query;
            }

            var sql = $@"SELECT * FROM ({query.ToString()}) AS T WHERE ".AsCPQuery(query.QueryParameters, true);
            sql = MergeFilterQueryWhere(sql, rules);

            return sql;
        }

        /// <summary>
        /// Returns the same WhereClause it receives, with the filter condition and its parameters
        /// added to it.
        /// </summary>
        public static WhereClause MergeFilterQuery(this WhereClause query, IList<CondictionRule> rules)
        {
            if (query == null)
            {
                return query;
            }

            if (rules == null)
            {
                return query;
            }
            rules = rules
              .Where(r => r.Group == -9999)
              .OrderBy(r => r.Index).ToList();
            if (rules.Count == 0)
            {
                return query;
            }

            StringBuilder sbWhere = new StringBuilder();
            bool IsNeedAppend = false;
            // Rules are grouped in one parenthesised block joined by " and ", so their own
            // or-connectors cannot escape into the existing clause.
            sbWhere.Append(" and (");
            foreach (var rule in rules)
            {
                var compareOperator = rule.GetCompareOperator();
                // Rule values are changed in place: bw turns "abc" into "abc%", li and ni into
                // "%abc%", and ni also switches the operator to not like. Passing the same rule
                // objects again adds the wildcards a second time.
                if (rule.Operator.ToLower() == "bw")
                {
                    rule.Value = rule.Value + "%";

                }
                else if (rule.Operator.ToLower() == "li")
                {
                    rule.Value = "%" + rule.Value + "%";
                }
                else if (rule.Operator.ToLower() == "ni")
                {
                    compareOperator = "not like";
                    rule.Value = "%" + rule.Value + "%";

                }

                // The connector is read only from the second rule on, so the first rule's
                // connector is never checked.
                if (IsNeedAppend == true)
                {
                    sbWhere.AppendFormat(" {0} ", GetConnector(rule.Connector));
                }

                // Names come from the current parameter count: with two parameters present, the
                // first rule gets @p2 and the next @p3, and each name stays unique because the
                // parameter is added before the next rule.
                string ParameterName = string.Format("@p{0}", query.Parameters.Count.ToString());
                SqlParameter SqlParam = new SqlParameter(ParameterName, rule.Value);

                sbWhere.Append(QuoteField(rule.Field) + " " + compareOperator + " " + ParameterName + " ");
                query.Parameters.Add(SqlParam);
                IsNeedAppend = true;
            }
            sbWhere.Append(")");
            // For two rules the text passed is " and ([A] = @p2 or [B] like @p3 )".
            query.Where(sbWhere.ToString());

            return query;
        }

        /// <summary>
        /// Rebuilds the CPQuery after each rule, always carrying QueryParameters forward. Wildcards
        /// are added to rule values in place, as in the WhereClause overload.
        /// </summary>
        private static CPQuery MergeFilterQueryWhere(this CPQuery query, IList<CondictionRule> filterRules)
        {
            int index = 0;
            foreach (var rule in filterRules)
            {
                // No connector goes before the first condition, which follows the trailing WHERE
                // directly.
                if (index > 0)
                {
                    query = query + GetConnector(rule.Connector) + " ";
                }

                var compareOperator = rule.GetCompareOperator();

                if (rule.Operator.ToLower() == "bw")
                {
                    rule.Value = rule.Value + "%";

                }
                else if (rule.Operator.ToLower() == "li")
                {
                    rule.Value = "%" + rule.Value + "%";
                }
                else if (rule.Operator.ToLower() == "ni")
                {
                    compareOperator = "not like";
                    rule.Value = "%" + rule.Value + "%";

                }

                // The value is inlined as a quoted literal: null becomes '' and each apostrophe is
                // doubled, so O'Neil becomes 'O''Neil'.
                query = (query.ToString() + " " + QuoteField(rule.Field) + " " + compareOperator + " " + string.Format("'{0}'", (rule.Value ?? string.Empty).Replace("'", "''")) + " ").AsCPQuery(query.QueryParameters, true);
                index++;
            }

            return query;
        }

        /// <summary>
        /// Connectors are trimmed and matched ignoring case, so " OR " gives "or"; null, empty or
        /// any other text throws.
        /// </summary>
        private static string GetConnector(string connector)
        {
            var value = (connector ?? string.Empty).Trim();
            if (value.Equals("or", StringComparison.OrdinalIgnoreCase))
            {
                return "or";
            }
            if (value.Equals("and", StringComparison.OrdinalIgnoreCase))
            {
                return "and";
            }
            throw new ArgumentException("Invalid filter connector.");
        }

        /// <summary>
        /// Each dot-separated part is trimmed, unquoted and then bracket-quoted, so "dbo.Name"
        /// gives "[dbo].[Name]" and an already quoted "[Name]" stays "[Name]".
        /// </summary>
        private static string QuoteField(string field)
        {
            if (string.IsNullOrWhiteSpace(field))
            {
                throw new ArgumentException("Invalid filter field.");
            }
            using (var builder = new SqlCommandBuilder())
            {
                return string.Join(".", field.Split('.')
                    .Select(part => builder.QuoteIdentifier(builder.UnquoteIdentifier(part.Trim()))));
            }
        }



    }
}
