/*
 * Reads chronography configuration from the local PostgreSQL database. Two ItemIsChronography
 * overloads report whether any given item matches, through its subdid, a chronographyconfigs row
 * whose config is not null. Select returns configuration rows filtered by tenant and, optionally,
 * by category and subd. Select gets its statement from GetSQL, which takes the WHERE text and
 * Npgsql parameters from GetFilter and then appends an ordering. Each public method opens its own
 * connection, disposes it on exit, and reports failures through ErrMessage on the returned
 * SQLResult instead of throwing.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.ChronographyConfig
{
    /// <summary>
    /// Holds no per-call state; the two string fields are the only values shared by Select, GetSQL
    /// and GetFilter.
    /// </summary>
    public class ChronographyConfigDao
    {
        /// <summary>
        /// 计时商品结构
        /// </summary>
        private string m_chronograpyMapping =
            @"
        
        ";

        /// <summary>
        /// 语句语句
        /// </summary>
        private string m_chronograpySQL = "select a.* from ChronographyConfigs as a ";

        
        /// <summary>
        /// 构造函数
        /// </summary>
        public ChronographyConfigDao()
        {

        }

        /// <summary>
        /// 判断商品是不是计时商品
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> ItemIsChronography(long itemId)
        {
            // Data stays false unless the query succeeds and returns at least one row.
            SQLResult<bool> result = new SQLResult<bool>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // The LEFT JOIN together with c.config IS NOT NULL keeps only items whose
                    // subdid has a config holding a value, so an item with no matching config row
                    // yields zero rows.
                    DataTable tbl = ComEntityNpgsql.Select(string.Format(
                        "SELECT * FROM items left join chronographyconfigs c on items.subdid=c.subdid where items.id={0} AND c.config IS NOT NULL",itemId), conn).Table;

                    // When tbl or Rows is null, the lifted comparison null > 0 evaluates to false,
                    // so Data becomes false and no exception is raised.
                    result.Data = tbl?.Rows?.Count > 0;
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from ChronographyConfigDao.ItemIsChronography():" + ex.Message;
                }
            }
            return result;
        }


        /// <summary>
        /// List overload: true when at least one of the given ids is a chronography item, e.g. ids
        /// 5 and 9 give true if only item 9 has a config.
        /// </summary>
        public SQLResult<bool> ItemIsChronography(List<long> itemIdList)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            // string.Join renders the ids as comma-separated numbers, e.g. [5, 9] becomes "5,9";
            // an empty list yields IN (), which PostgreSQL rejects, so the catch fills ErrMessage
            // and Data stays false.
            string whereItem = string.Join(",", itemIdList);
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    DataTable tbl = ComEntityNpgsql.Select("SELECT * FROM items left join chronographyconfigs c on items.subdid=c.subdid where items.id IN (" + whereItem + ") " +
                        " AND c.config IS NOT NULL",conn).Table;

                    result.Data = tbl?.Rows?.Count > 0;
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from ChronographyConfigDao.ItemIsChronography():" + ex.Message;
                }
            }
            return result;
        }


        /// <summary>
        /// 根据分账类型获取多条记录
        /// </summary>
        /// <param name="query">查询条件</param>
        /// <returns>返回出雷数据列表</returns>
        public SQLResult<List<ChronographyConfigData>> Select(ChronographyConfigQuery query)
        {
            SQLResult<List<ChronographyConfigData>> result = new SQLResult<List<ChronographyConfigData>>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // GetSQL returns both the statement text and its parameters, and they must be
                    // passed together so the @ placeholders from GetFilter get bound.
                    SQLStatementData sqlData = GetSQL(query, conn);
                    DataTable dt = ComEntityNpgsql.Select(sqlData.SQL, sqlData.Parameters, conn).Table;
                    // Rows are converted with m_chronograpyMapping; an exception from the query or
                    // the conversion leaves Data unset and fills ErrMessage.
                    result.Data = Table.ConvertTableToList<ChronographyConfigData>(dt, m_chronograpyMapping);                  
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from ChronographyConfigDao.Select():" + ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取查询语句
        /// </summary>
        /// <param name="_query">查询对象</param>
        /// <param name="_conn">连接对象</param>
        /// <returns>返回SQLStatementData包</returns>
        private SQLStatementData GetSQL(ChronographyConfigQuery _query, DbConnection _conn)
        {
            // The format string holds no placeholders, so this yields the base select unchanged.
            string strSQL = string.Format(m_chronograpySQL);
            SQLFilterData sqlFilter = GetFilter(_query, _conn);

            if (sqlFilter != null && !string.IsNullOrEmpty(sqlFilter.Where))
            {
                strSQL = strSQL + " WHERE " + sqlFilter.Where;
            }


            // A caller-supplied OrderBy replaces the default a.Id ordering entirely.
            if (_query != null && !string.IsNullOrEmpty(_query.OrderBy))
            {
                strSQL = strSQL + " Order By " + _query.OrderBy;
            }
            else
            {
                strSQL = strSQL + " Order By a.Id";
            }

            SQLStatementData sql = new SQLStatementData();
            sql.SQL = strSQL;


            // With a null query there is no filter, so the statement has no WHERE and Parameters
            // keeps its default.
            if (sqlFilter != null)
            {
                sql.Parameters = sqlFilter.Parameters;
            }

            return sql;
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <param name="_query">查询对象</param>
        /// <param name="_conn">连接对象</param>
        /// <returns>返回SQLFilterData包</returns>
        private SQLFilterData GetFilter(ChronographyConfigQuery _query, DbConnection _conn)
        {
            // A null query means no filtering at all; GetSQL then emits the base select ordered by
            // a.Id.
            if (_query == null)
            {
                return null;
            }

            SQLFilterData sqlFilter = new SQLFilterData();
            StringBuilder stringBuilder = new StringBuilder();

            // Where is appended as raw SQL text, so it must be a complete condition written
            // against alias a.
            if (!string.IsNullOrEmpty(_query.Where))
            {
                stringBuilder.Append(" and " + _query.Where);
            }

            sqlFilter.Parameters.Add(new NpgsqlParameter("@tenantId", _query.TenantId));
            stringBuilder.Append(" and a.tenantId = @tenantId");

            // A CategoryId or SubdId of zero or less adds no condition on that column.
            if (_query.CategoryId > 0)
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@categoryId", _query.CategoryId));
                stringBuilder.Append(" and a.categoryid=@categoryId");
            }

            if (_query.SubdId > 0)
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@subdId", _query.SubdId));
                stringBuilder.Append(" and a.subdid=@subdId");
            }

            // Because the tenant and Id conditions are always appended, a non-null query always
            // yields a non-empty filter and every result is limited to one tenant.
            stringBuilder.Append(" and (a.Id != 0)");

            string str = stringBuilder.ToString();

            if (str != "")
            {
                // Substring(4) strips the leading " and" so the text can follow WHERE, e.g. " and
                // a.tenantId = @tenantId and (a.Id != 0)" becomes " a.tenantId = @tenantId and
                // (a.Id != 0)".
                str = str.Substring(4);
            }

            sqlFilter.Where = str;

            return sqlFilter;
        }
    }
}
