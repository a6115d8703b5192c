using System.Collections.Generic;
using System.Data.SqlClient;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Query;
using EVMETOR.Food.Middleware.Models;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    public class HeadOfficeFilterTests
    {
        // A report's grid filters wrap the report query; "li" searches inside the text, quotes in
        // the value stay literal, and rules that are no filters (group other than -9999) are left out.
        [Fact]
        public void GridFiltersWrapTheReportQuery()
        {
            var rules = new List<CondictionRule>
            {
                new CondictionRule { Group = -9999, Index = 1, Field = "ch_branchno", Operator = "eq", Value = "0001", Connector = "and" },
                new CondictionRule { Group = -9999, Index = 0, Field = "vch_name", Operator = "li", Value = "O'Neil" },
                new CondictionRule { Group = 0, Index = 2, Field = "isExport", Operator = "eq", Value = "1" },
            };
            var paras = new List<SqlParameter>();

            string sql = "select * from t_bt_dish".MergeFilterQuery(paras, rules);

            Assert.Equal("SELECT * FROM (select * from t_bt_dish) AS T WHERE  [vch_name] LIKE '%O''Neil%' and  [ch_branchno] = '0001' ", sql);
            Assert.Equal("1", rules.GetQueryCondiction<string>("isExport"));
        }

        // A report query that already holds a parameter keeps it when a grid filter wraps it.
        [Fact]
        public void GridFiltersKeepTheReportQueryParameters()
        {
            var rules = new List<CondictionRule>
            {
                new CondictionRule { Group = -9999, Index = 0, Field = "ch_branchno", Operator = "eq", Value = "0001", Connector = "and" },
            };
            var paras = new List<SqlParameter>();
            var query = "select * from t_bt_dish where ch_typeno = ".AsCPQuery(true) + "01".AsQueryParameter();

            var sql = query.MergeFilterQuery(paras, rules);

            Assert.Equal("SELECT * FROM (select * from t_bt_dish where ch_typeno = @p0) AS T WHERE  [ch_branchno] = '0001' ", sql.ToString());
            var p0 = Assert.Single(paras);
            Assert.Equal("@p0", p0.ParameterName);
            Assert.Equal("01", p0.Value);
        }
    }
}
