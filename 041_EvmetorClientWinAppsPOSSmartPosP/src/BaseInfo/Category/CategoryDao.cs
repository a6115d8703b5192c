/*
 * Reads product categories from the local PostgreSQL database and attaches each category's subd
 * records. GetFilter turns a CategoryQuery into a parameterised condition, GetSQL wraps it with
 * the base select, the visibility clause and the ordering, and the public Select methods run the
 * result and convert rows through one shared column-alias string. Subds come from SubdDao through
 * GetSubds, which always uses the logged-in operator's tenant. Every public method opens its own
 * connection, disposes it in finally, and reports failures in ErrMessage rather than throwing.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Subd;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;
using System;
using System.Collections.Generic;
using System.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Category
{
    public class CategoryDao
    {
        /// <summary>
        /// Alias list handed to the row and table converters so that database column names land on
        /// CategoryData properties; both Select paths depend on it.
        /// </summary>
        string m_categoryMapping = @"tenantId as TenantId,
        Id as CategoryId,
        Code as CategoryCode,
        Name as CategoryName,
        type as CategoryType,
        isDisabled as IsDisabled,
        parentId as ParentId,
        parentId as ParentName,
        createTime as CreateTime,
        updateTime as UpdateTime,
        isVisiable as IsVisiable";
        /// <summary>
        /// Base statement with alias a, which every appended condition and the default ordering
        /// refer to.
        /// </summary>
        string m_categorySQL = @"select a.*
                                         from Categories a ";
            
        public CategoryDao()
        {
        }

        /// <summary>
        /// Runs the same filtered, ordered query as Select but converts only a single row, then
        /// loads subds for that category alone. Set CategoryId on the query to pin the category you
        /// want.
        /// </summary>
        public Microsoft.Common.SQLResult<CategoryData> SelectById(CategoryQuery _categoryQuery)
        {
            Microsoft.Common.SQLResult<CategoryData> _result = new Microsoft.Common.SQLResult<CategoryData>();
            System.Data.Common.DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                Microsoft.Common.SQLStatementData _sustatement = GetSQL(_categoryQuery, _conn);              
                System.Data.DataRow _datarow = Microsoft.Common.ComEntitySQL.Select(_sustatement.SQL, _sustatement.Parameters, _conn).Row;
                _result.Data = Microsoft.Common.Table.ConvertRowToData<CategoryData>(_datarow, m_categoryMapping);
                _result.Data.Subds=GetSubds(_result.Data.CategoryId);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from CategoryDao.SelectById():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// Returns all matching categories and fills their Subds from one subd lookup done up
        /// front, rather than one lookup per category.
        /// </summary>
        public Microsoft.Common.SQLResult<List<CategoryData>> Select(CategoryQuery _categoryQuery)
        {
            Microsoft.Common.SQLResult<List<CategoryData>> _result = new Microsoft.Common.SQLResult<List<CategoryData>>();
            System.Data.Common.DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                Microsoft.Common.SQLStatementData _sustatement = GetSQL(_categoryQuery, _conn);
                System.Data.DataTable _dataTable = Microsoft.Common.ComEntityNpgsql.Select(_sustatement.SQL, _sustatement.Parameters, _conn).Table;
                _result.Data = Microsoft.Common.Table.ConvertTableToList<CategoryData>(_dataTable, m_categoryMapping);
                // Category id 0 is passed here, and the rows that come back are then split in
                // memory by tenant and category.
                List<SubdData> _subdList = GetSubds(0);
                if (_subdList != null && _subdList.Any())
                {
                    _result.Data.ForEach(_catR =>
                    {
                        // Categories whose Subds already hold items get the matches appended; a
                        // null or empty list is replaced by the matches.
                        if (_catR.Subds != null && _catR.Subds.Any())
                        {
                            _catR.Subds.AddRange(_subdList.Where(p => p.TenantId == _catR.TenantId && p.CategoryId == _catR.CategoryId).ToList());
                            return;
                        }
                        _catR.Subds = _subdList.Where(p => p.TenantId == _catR.TenantId && p.CategoryId == _catR.CategoryId).ToList();

                    });
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from CategoryDao.Select():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        public Microsoft.Common.PaginationResult<List<CategoryData>> SelectPage(CategoryQuery _categoryQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            Microsoft.Common.PaginationResult<List<CategoryData>> _result = new Microsoft.Common.PaginationResult<List<CategoryData>>();
            System.Data.Common.DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                Microsoft.Common.SQLStatementData _sustatement = GetSQL(_categoryQuery, _conn);
                System.Data.DataTable _dataTable = Microsoft.Common.ComEntitySQL.Select(_sustatement.SQL, _sustatement.Parameters, _conn).Table;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from CategoryDao.SelectPage():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        #region SQL

        /// <summary>
        /// Builds the final statement: base select, then " WHERE " plus the filter, then the
        /// visibility condition, then the ordering. Parameters are copied from the filter so the
        /// placeholders resolve.
        /// </summary>
        private Microsoft.Common.SQLStatementData GetSQL(CategoryQuery _categoryQuery, System.Data.Common.DbConnection _conn)
        {
            string _sql = string.Format(m_categorySQL, _categoryQuery.TenantId);
            Microsoft.Common.SQLFilterData _sqlfilter = GetFilter(_categoryQuery, _conn);
            if (_sqlfilter != null && !string.IsNullOrEmpty(_sqlfilter.Where))
            {
                _sql = _sql + " WHERE " + _sqlfilter.Where;
            }
            // For a non-null query the filter always contains the tenant condition, so WHERE is
            // present and this "and" continues it.
            _sql = _sql + " and a.IsVisiable<>'N'";

            // OrderBy is appended verbatim; without it, rows come back in Id order.
            if (_categoryQuery != null && !string.IsNullOrEmpty(_categoryQuery.OrderBy))
            {
                _sql = _sql + " Order By " + _categoryQuery.OrderBy;
            }
            else
            {
                _sql = _sql + " Order By a.Id";
            }

            Microsoft.Common.SQLStatementData _sustatement = new Microsoft.Common.SQLStatementData();
            _sustatement.SQL = _sql;
            if (_sqlfilter != null)
            {
                _sustatement.Parameters = _sqlfilter.Parameters;
            }
            return _sustatement;
        }

        /// <summary>
        /// Collects conditions, each prefixed with " and ", beside the matching Npgsql parameters,
        /// then strips the first prefix. A null query returns null and adds no conditions.
        /// </summary>
        private Microsoft.Common.SQLFilterData GetFilter(CategoryQuery _categoryQuery, System.Data.Common.DbConnection _conn)
        {
            if (_categoryQuery == null)
            {
                return null;
            }
            Microsoft.Common.SQLFilterData _sqlfilter = new Microsoft.Common.SQLFilterData();
            System.Text.StringBuilder _sqlWhere = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(_categoryQuery.Where))
            {
                // The caller's raw Where text goes in first and unparameterised, so it must
                // already be valid SQL that uses the alias a.
                _sqlWhere.Append(" and " + _categoryQuery.Where);
            }
            //TenantId
            _sqlfilter.Parameters.Add(new NpgsqlParameter("@tenantId", _categoryQuery.TenantId));
            _sqlWhere.Append(" and a.tenantId = @tenantId");

            //CategoryId
            if (_categoryQuery.CategoryId > 0)
            {
                _sqlfilter.Parameters.Add(new NpgsqlParameter("@categoryId", _categoryQuery.CategoryId));
                _sqlWhere.Append(" and a.Id = @categoryId");
            }
            //CategoryCode
            if (!string.IsNullOrEmpty(_categoryQuery.CategoryCode))
            {
                // Spaces are removed and "%" is appended to make a prefix match, for example "AB
                // 1" becomes "AB1%".
                _sqlfilter.Parameters.Add(new NpgsqlParameter("@categoryCode", _categoryQuery.CategoryCode.Replace(" ", "") + "%"));
                _sqlWhere.Append(" and a.Code like @categoryCode");
            }
            //CategoryName
            if (!string.IsNullOrEmpty(_categoryQuery.CategoryName))
            {
                _sqlfilter.Parameters.Add(new NpgsqlParameter("@categoryName", _categoryQuery.CategoryName.Replace(" ", "") + "%"));
                _sqlWhere.Append(" and a.Name like @categoryName");
            }
            //IsDisabled
            if (!string.IsNullOrEmpty(_categoryQuery.IsDisabled))
            {
                _sqlfilter.Parameters.Add(new NpgsqlParameter("@isDisabled", _categoryQuery.IsDisabled));
                _sqlWhere.Append(" and a.IsDisabled = @isDisabled");
            }

            // Rows with Id 0 are always excluded from the results.
            _sqlWhere.Append(" and (a.Id != 0)");

            string _sqlW = _sqlWhere.ToString();
            // Substring(4) drops the leading " and"; for example " and a.tenantId = @tenantId and
            // (a.Id != 0)" becomes " a.tenantId = @tenantId and (a.Id != 0)".
            if (_sqlW != "")
            {
                _sqlW = _sqlW.Substring(4);
            }
            _sqlfilter.Where = _sqlW;

            return _sqlfilter;
        }
        #endregion

        #region 方法扩展 GetSubds
        /// <summary>
        /// Fetches subds for one category, ordered by SortNo and then Id, and returns an empty list
        /// rather than null when the lookup reports an error.
        /// </summary>
        private List<SubdData> GetSubds(long _categoryId)
        {
            List<SubdData> subdList = new List<SubdData>();
            SubdDao m_subdDao = new SubdDao();

            SubdQuery _subdQuery = new SubdQuery();

            // The tenant comes from the current login, not from the category being filled.
            _subdQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _subdQuery.CategoryId = _categoryId;
            _subdQuery.OrderBy = " a.SortNo,a.Id ";
            Microsoft.Common.SQLResult<List<SubdData>> _subdResult = m_subdDao.Select(_subdQuery);
            // On error the message is dropped and the empty list from the start is returned, so
            // callers cannot tell a failed lookup from a category that has no subds.
            if (string.IsNullOrEmpty(_subdResult.ErrMessage))
            {
                subdList = _subdResult.Data;
            }
            return subdList;
        }
        #endregion
    }
}
