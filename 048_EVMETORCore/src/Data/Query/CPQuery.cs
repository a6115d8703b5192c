using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace EVMETOR.Core.Data.Query
{
    /// <summary>
    /// 参数化查询:文本与参数一起拼接,参数值不进入SQL文本。
    /// 例: "SELECT * FROM t WHERE id = ".AsCPQuery(true) + 5.AsQueryParameter() 得到 "... id = @p0",参数@p0=5
    /// </summary>
    public sealed class CPQuery
    {
        private readonly StringBuilder _sql = new StringBuilder();
        private readonly bool _autoDiscoverParameters;

        public CPQuery(string text, bool autoDiscoverParameters)
            : this(text, null, autoDiscoverParameters)
        {
        }

        public CPQuery(string text, IEnumerable<SqlParameter> parameters, bool autoDiscoverParameters)
        {
            _sql.Append(text);
            _autoDiscoverParameters = autoDiscoverParameters;
            Parameters = new List<SqlParameter>();
            if (parameters != null)
            {
                Parameters.AddRange(parameters);
            }
        }

        /// <summary>
        /// 查询参数
        /// </summary>
        public List<SqlParameter> Parameters { get; private set; }

        /// <summary>
        /// 查询参数(同Parameters)
        /// </summary>
        public List<SqlParameter> QueryParameters
        {
            get { return Parameters; }
        }

        public SqlParameter[] GetQueryParamters()
        {
            return Parameters.ToArray();
        }

        /// <summary>
        /// 追加条件文本
        /// </summary>
        public CPQuery Where(string condition)
        {
            _sql.Append(condition);
            return this;
        }

        private void AddParameter(QueryParameter p)
        {
            if (!_autoDiscoverParameters)
            {
                throw new InvalidOperationException("未启用参数自动发现,不能拼接参数!");
            }
            string name = "@p" + Parameters.Count.ToString();
            Parameters.Add(new SqlParameter(name, p.Value ?? DBNull.Value));
            _sql.Append(name);
        }

        public static CPQuery operator +(CPQuery query, string text)
        {
            query._sql.Append(text);
            return query;
        }

        public static CPQuery operator +(CPQuery query, QueryParameter p)
        {
            query.AddParameter(p);
            return query;
        }

        public override string ToString()
        {
            return _sql.ToString();
        }
    }
}
