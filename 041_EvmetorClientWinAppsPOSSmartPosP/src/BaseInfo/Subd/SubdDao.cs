/*
 * Reads small categories from the Subds table, aliased a, either as a single row or as a list.
 * Both reads go through GetSQL, which adds the WHERE text and parameters from GetFilter and then
 * an ORDER BY. The SQL runs on a connection opened for the call and disposed in finally, and rows
 * are converted into SubdData using m_subdMapping. Exceptions raised during a query are reported
 * in ErrMessage rather than thrown.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.Common;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Subd
{
    /// <summary>
    /// Created Comments: 小分类数据访问类
    /// </summary>
    public class SubdDao
    {
        /// <summary>
        /// Renames Subds columns to SubdData members, for example Id to SubdId and Name to
        /// SubdName. Both read methods pass it to the conversion helpers.
        /// </summary>
        private string m_subdMapping = @"tenantId as TenantId,
        Id as SubdId,
        CategoryId as CategoryId,
        Name as SubdName,
        IsCoupon as IsCoupon,
        IsMember as IsMember,
        sortno as SortNo";
        private string m_subdSQL = @"select a.* from Subds a ";
        /// <summary>
        /// Created Comments: 小分类数据访问类构造函数
        /// </summary>
        public SubdDao()
        {
        }
        /// <summary>
        /// Created Comments: 根据小分类查询条件获取一条数据
        /// </summary>
        /// <param name="_subdQuery">小分类查询条件</param>
        /// <returns>返回小分类数据</returns>
        public SQLResult<SubdData> SelectById(SubdQuery _subdQuery)
        {
            SQLResult<SubdData> _result = new SQLResult<SubdData>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlData = this.GetSQL(_subdQuery, _conn);
                // Only the helper's single Row is converted, even when several categories match,
                // for example when only CategoryId is set.
                DataRow _dr = ComEntitySQL.Select(sqlData.SQL, sqlData.Parameters, _conn).Row;
                _result.Data = Table.ConvertRowToData<SubdData>(_dr, this.m_subdMapping);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from SubdDao.SelectById():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }
        /// <summary>
        /// Created Comments: 获取分类列表
        /// </summary>
        /// <param name="_subdQuery">请求数据</param>
        /// <returns>返回分类列表</returns>
        public SQLResult<List<SubdData>> Select(SubdQuery _subdQuery)
        {
            SQLResult<List<SubdData>> _result = new SQLResult<List<SubdData>>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlData = GetSQL(_subdQuery, _conn);
                DataTable _tb = ComEntityNpgsql.Select(sqlData.SQL, sqlData.Parameters, _conn).Table;
                // Every matching row becomes one SubdData, in the order set by GetSQL.
                _result.Data = Table.ConvertTableToList<SubdData>(_tb, this.m_subdMapping);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from SubdDao.Select():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// Created Comments: 根据小分类参数获取返回sql
        /// </summary>
        /// <param name="_subdQuery">小分类参数</param>
        /// <returns>返回sql字符串</returns>
        private SQLStatementData GetSQL(SubdQuery _subdQuery, DbConnection _conn)
        {
            string _sql = string.Format(this.m_subdSQL, _subdQuery.TenantId);
            SQLFilterData sqlFilterData = this.GetFilter(_subdQuery, _conn);
            if (sqlFilterData != null && !string.IsNullOrEmpty(sqlFilterData.Where))
            {
                _sql = _sql + " WHERE " + sqlFilterData.Where;
            }
            // A caller-supplied OrderBy is appended as given. Without one, rows come back ordered
            // by Id.
            if (_subdQuery != null && !String.IsNullOrEmpty(_subdQuery.OrderBy))
            {
                _sql = _sql + " Order By " + _subdQuery.OrderBy;
            }
            else
            {
                _sql = _sql + " Order By a.Id";
            }
          
            SQLStatementData sqlData = new SQLStatementData();
            sqlData.SQL = _sql;
            if (sqlFilterData != null)
            {
                sqlData.Parameters = sqlFilterData.Parameters;
            }
            return sqlData;
        }

        /// <summary>
        /// Created Comments: 根据小分类参数获查询条件
        /// </summary>
        /// <param name="_subdQuery">小分类参数.</param>
        /// <returns>返回sql字符串</returns>
        private SQLFilterData GetFilter(SubdQuery _subdQuery, DbConnection _conn)
        {
            if (_subdQuery == null)
            {
                return null;
            }

            SQLFilterData result = new SQLFilterData();
            StringBuilder _where = new StringBuilder();
            // The caller's Where text is copied in as raw SQL, prefixed with " and" like every
            // other fragment.
            if (!string.IsNullOrEmpty(_subdQuery.Where))
            {
                _where.Append(" and " + _subdQuery.Where);
            }
            // The tenant condition is added on every query, even when TenantId is 0. An unset
            // TenantId is not replaced, and rows of other tenants, including tenant 0, are never
            // mixed in.
            result.Parameters.Add(new NpgsqlParameter("@tenantId", _subdQuery.TenantId));
            _where.Append(" and a.tenantId = @tenantId");
            // Category and single-id conditions apply only to positive values, so 0 leaves that
            // field unfiltered.
            if (_subdQuery.CategoryId > 0)
            {
                result.Parameters.Add(new NpgsqlParameter("@categoryId", _subdQuery.CategoryId));
                _where.Append(" and a.CategoryId = @categoryId");
            }
            if (_subdQuery.SubdId > 0)
            {
                result.Parameters.Add(new NpgsqlParameter("@subdId", _subdQuery.SubdId));
                _where.Append(" and a.Id = @subdId");
            }
            // SubdIds is a comma-separated list. Each piece is trimmed of spaces and single quotes
            // and kept only if it parses as a long, so "'12', 7,x" yields 12 and 7.
            if (!string.IsNullOrWhiteSpace(_subdQuery.SubdIds))
            {
                List<long> _subdIds = new List<long>();
                foreach (string _id in _subdQuery.SubdIds.Split(','))
                {
                    long _value;
                    if (long.TryParse(_id.Trim().Trim('\''), out _value))
                    {
                        _subdIds.Add(_value);
                    }
                }
                // The ids go in as one array parameter matched with ANY, so any number of ids
                // needs only a single placeholder. If no piece parses, the array is empty and no
                // row matches.
                result.Parameters.Add(new NpgsqlParameter("@subdIds", _subdIds.ToArray()));
                _where.Append(" and a.Id = ANY(@subdIds)");
            }
            if (!string.IsNullOrEmpty(_subdQuery.SubdName))
            {
                // Spaces are removed and % is appended, giving a prefix match: "Soft Drink"
                // becomes "SoftDrink%".
                result.Parameters.Add(new NpgsqlParameter("@subdName", _subdQuery.SubdName.Replace(" ", "") + "%"));
                _where.Append(" and a.Name like @subdName");
            }

            // This is always appended, so the row with Id 0 is excluded and the WHERE is never
            // empty for a non-null query. Substring(4) then removes the first fragment's leading "
            // and".
            _where.Append(" and (a.Id != 0)");
            string _where2 = _where.ToString();
            if (_where2 != "")
            {
                _where2 = _where2.Substring(4);
            }
            result.Where = _where2;
            return result;
        }
    }
}
