/*
 * Reads member categories from the memberCategories table as MemberTypeData, returned as a single
 * entity, a full list or one page of results. All three public methods build their statement
 * through GetSQL. GetSQL takes the WHERE clause and parameters from GetFilter, then adds either
 * the query's own ORDER BY text or a default order by tenant, then id. Each call opens its own
 * connection, disposes it in finally, and reports failures through ErrMessage on the returned
 * result rather than throwing.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Npgsql;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.MemberType
{
    /// <summary>
    /// 数据访问类:MemberTypeDao
    /// </summary>
    public class MemberTypeDao
    {
        /// <summary>
        /// Column-to-property aliases for MemberTypeData; for example, the table's name column is
        /// read into MemberTypeName. The alias list is shared by the single-row, list and page
        /// conversions.
        /// </summary>
        private string m_memberTypeMapping = @"tenantId as TenantId,
        id as MemberTypeId,
        name as MemberTypeName,
        discountRate as DiscountRate,
        isCountScore as IsCountScore,
        isSaving as IsSaving";

        private string m_memberTypeSQL = @"select a.* 
        from memberCategories a";

        #region 构造函数
        public MemberTypeDao()
        {
        }
        #endregion

        /// <summary>
        /// 得到一个memberCategories表的数据实体
        /// </summary>
        /// <returns>返回自定义结构对象MemberType</returns>
        public SQLResult<MemberTypeData> SelectById(MemberTypeQuery _memberTypeQuery)
        {
            SQLResult<MemberTypeData> _result = new SQLResult<MemberTypeData>();
            // The connection is opened per call and always disposed below, including when the
            // query throws.
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sQLStatementData = GetSQL(_memberTypeQuery, _conn);
                // When MemberTypeId is positive, GetFilter adds an id condition, which lets this
                // call target one category.
                DataRow _dr = ComEntityNpgsql.Select(_sQLStatementData.SQL, _sQLStatementData.Parameters, _conn).Row;
                _result.Data = Table.ConvertRowToData<MemberTypeData>(_dr, m_memberTypeMapping);
            }
            catch (Exception _error)
            {
                // The failure is returned as text, and Data is left unset.
                _result.ErrMessage = "error from MemberTypeDao.SelectById():" + _error.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// 得到一个memberCategories表的数据实体的List
        /// </summary>
        /// <returns>返回自定义结构对象MemberTypeList</returns>
        public SQLResult<System.Collections.Generic.List<MemberTypeData>> Select(MemberTypeQuery _memberTypeQuery)
        {
            SQLResult<System.Collections.Generic.List<MemberTypeData>> _result = new SQLResult<System.Collections.Generic.List<MemberTypeData>>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sQLStatementData = GetSQL(_memberTypeQuery, _conn);
                // The full result table is mapped using the same aliases as the single-row path.
                DataTable _dt = ComEntityBase.Select(_sQLStatementData.SQL, _sQLStatementData.Parameters, _conn).Table;
                _result.Data = Table.ConvertTableToList<MemberTypeData>(_dt, m_memberTypeMapping);
            }
            catch (Exception _error)
            {
                _result.ErrMessage = "error from MemberTypeDao.Select():" + _error.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// 得到一个memberCategories的数据分页实体的List
        /// </summary>
        /// <returns>返回自定义结构对象MemberTypeList</returns>
        public PaginationResult<System.Collections.Generic.List<MemberTypeData>> SelectPage(MemberTypeQuery _memberTypeQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<System.Collections.Generic.List<MemberTypeData>> _paginationResult = new PaginationResult<System.Collections.Generic.List<MemberTypeData>>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                SQLStatementData _sQLStatementData = GetSQL(_memberTypeQuery, _conn);
                // The paging helper receives the page index, the page size and whether to count
                // the total number of records. Its result is converted to MemberTypeData pages
                // with the same alias list.
                _paginationResult = ComEntityNpgsql.SelectPage(_sQLStatementData.SQL, _sQLStatementData.Parameters, _pageIndex, _pageSize, _isGetRecCount, _conn).ConvertToPaginationResult<MemberTypeData>(m_memberTypeMapping);
            }
            catch (Exception _error)
            {
                // If running the query or converting the page throws, the result returned is the
                // empty one created above, carrying only this message.
                _paginationResult.ErrMessage = "error from MemberTypeDao.SelectPage():" + _error.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _paginationResult;
        }

        private SQLStatementData GetSQL(MemberTypeQuery _memberTypeQuery, System.Data.Common.DbConnection _conn)
        {
            string _sqlStatement = string.Format(m_memberTypeSQL, _memberTypeQuery.TenantId);

            SQLFilterData _sQLFilterData = GetFilter(_memberTypeQuery, _conn);
            if (_sQLFilterData != null && !string.IsNullOrEmpty(_sQLFilterData.Where))
            {
                _sqlStatement += " WHERE " + _sQLFilterData.Where;
            }

            // A caller-supplied OrderBy replaces the default entirely and is inserted as text.
            // Without it, rows are sorted by tenant and then by id.
            if ((_memberTypeQuery != null) && (!string.IsNullOrEmpty(_memberTypeQuery.OrderBy)))
            {
                _sqlStatement += " Order By " + _memberTypeQuery.OrderBy;
            }
            else
            {
                _sqlStatement += " Order By a.tenantId,a.Id";
            }

            SQLStatementData _sQLStatementData = new SQLStatementData();
            _sQLStatementData.SQL = _sqlStatement;
            if (_sQLFilterData != null)
            {
                _sQLStatementData.Parameters = _sQLFilterData.Parameters;
            }

            return _sQLStatementData;
        }

        private SQLFilterData GetFilter(MemberTypeQuery _memberTypeQuery, System.Data.Common.DbConnection _conn)
        {
            // A null query yields no filter, and GetSQL then leaves out both the WHERE and the
            // parameters.
            if (_memberTypeQuery == null)
                return null;

            SQLFilterData _sQLFilterData = new SQLFilterData();
            StringBuilder _whereBuilder = new StringBuilder();

            if (!string.IsNullOrEmpty(_memberTypeQuery.Where)) _whereBuilder.Append(" and " + _memberTypeQuery.Where);

            // The tenant condition is added for every non-null query whatever TenantId holds, so a
            // TenantId of 0 matches only rows whose tenantId is 0.
            _sQLFilterData.Parameters.Add(new NpgsqlParameter("@tenantId", _memberTypeQuery.TenantId));
            _whereBuilder.Append(" and a.tenantId = @tenantId");

            // Only a positive MemberTypeId narrows the result to that single category.
            if (_memberTypeQuery.MemberTypeId > 0)
            {
                _sQLFilterData.Parameters.Add(new NpgsqlParameter("@memberTypeId", _memberTypeQuery.MemberTypeId));
                _whereBuilder.Append(" and a.id = @memberTypeId");
            }

            string _where = _whereBuilder.ToString();
            // The tenant fragment is always present, so the text is never empty at this point.
            // Dropping the leading " and" turns " and a.tenantId = @tenantId and a.id =
            // @memberTypeId" into " a.tenantId = @tenantId and a.id = @memberTypeId".
            if (_where != "") _where = _where.Substring(4);
            _sQLFilterData.Where = _where;

            return _sQLFilterData;
        }

    }
}
