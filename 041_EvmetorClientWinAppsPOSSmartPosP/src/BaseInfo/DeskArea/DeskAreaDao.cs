/*
 * Reads and writes desk area records in the tableAreas table of a PostgreSQL database through
 * Npgsql and shared entity helpers. The three read methods get their SQL from GetSQL, which joins
 * a base select, a WHERE text from GetFilter and an ORDER BY, and then map the rows to
 * DeskAreaData using the column mapping and an empty collapse list. Insert and Update build a full
 * row with CreateDeskAreaRow inside a transaction, and Delete removes a row by tenant and area id.
 * Each public method opens its own connection and disposes it before returning. Exceptions raised
 * inside their try blocks are reported through ErrMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea;
using Npgsql;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.DeskArea
{
    public class DeskAreaDao
    {
        /// <summary>
        /// Pairs tableAreas columns with DeskAreaData properties; every read method passes it to
        /// the conversion helper, so renaming a column or a property means editing this text too.
        /// </summary>
        private string m_deskAreaMapping = "tenantId as TenantId,\r\n        branchId as BranchId,\r\n        id as AreaId,\r\n        name as AreaName";
        /// <summary>
        /// The alias a is relied on by GetFilter's conditions and by the default ORDER BY. The text
        /// has no format placeholder, so the string.Format in GetSQL returns it unchanged and the
        /// tenant is applied only as a parameter.
        /// </summary>
        private string m_deskAreaSQL = "select a.*        \r\n        from tableAreas a";

        public DeskAreaDao() { }

        /// <summary>
        /// Takes a single DataRow from the result, so the query should narrow to one area, normally
        /// by setting AreaId above zero; the tenant clause alone can match many rows. On an
        /// exception Data is not assigned and ErrMessage holds the text.
        /// </summary>
        public SQLResult<DeskAreaData> SelectById(DeskAreaQuery _deskAreaQuery) {
            SQLResult<DeskAreaData> _deskAreaResult = new SQLResult<DeskAreaData>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try {
                // 配置需要自动展开字段的参数              
                List<CollapseData> _collapseDataList = GetCollapseConfig();

                SQLStatementData _sqlStatementData = GetSQL(_deskAreaQuery, _conn);
                DataRow _dr = ComEntityNpgsql.Select(_sqlStatementData.SQL, _sqlStatementData.Parameters, _conn).Row;
                _deskAreaResult.Data = Table.ConvertRowToData<DeskAreaData>(_dr, m_deskAreaMapping, null, _collapseDataList);
            }
            catch (Exception _exc) {
                _deskAreaResult.ErrMessage = "error from DeskAreaDao.SelectById():" + _exc.Message;
            }
            finally {
                _conn.Dispose();
            }
            return _deskAreaResult;
        }

        /// <summary>
        /// Same SQL and mapping as SelectById, but the whole DataTable is converted into a list,
        /// through ComEntityBase.Select rather than the Npgsql variant.
        /// </summary>
        public SQLResult<List<DeskAreaData>> Select(DeskAreaQuery _deskAreaQuery) {
            SQLResult<List<DeskAreaData>> _deskAreaResult = new SQLResult<List<DeskAreaData>>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try {
                // 配置需要自动展开字段的参数              
                List<CollapseData> _collapseDataList = GetCollapseConfig();

                SQLStatementData _sqlStatementData = GetSQL(_deskAreaQuery, _conn);
                DataTable _dt = ComEntityBase.Select(_sqlStatementData.SQL, _sqlStatementData.Parameters, _conn, false).Table;
                _deskAreaResult.Data = Table.ConvertTableToList<DeskAreaData>(_dt, m_deskAreaMapping, null, _collapseDataList);
            }
            catch (Exception _exc) {
                _deskAreaResult.ErrMessage = "error from DeskAreaDao.Select():" + _exc.Message;
            }
            finally {
                _conn.Dispose();
            }
            return _deskAreaResult;
        }

        /// <summary>
        /// Page index, page size and the record-count flag go unchanged to
        /// ComEntityNpgsql.SelectPage; the fixed ORDER BY from GetSQL keeps page boundaries
        /// consistent between calls.
        /// </summary>
        public PaginationResult<List<DeskAreaData>> SelectPage(DeskAreaQuery _deskAreaQuery, int _pageIndex, int _pageSize, bool _isGetRecCount) {
            PaginationResult<List<DeskAreaData>> _deskAreaResult = new PaginationResult<List<DeskAreaData>>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try {
                // 配置需要自动展开字段的参数              
                List<CollapseData> _collapseDataList = GetCollapseConfig();

                SQLStatementData _sqlStatementData = GetSQL(_deskAreaQuery, _conn);
                _deskAreaResult = Entity.ConvertToPaginationResult<DeskAreaData>(ComEntityNpgsql.SelectPage(_sqlStatementData.SQL, _sqlStatementData.Parameters,
                    _pageIndex, _pageSize, _isGetRecCount, _conn), m_deskAreaMapping, _collapseDataList);
            }
            catch (Exception _exc) {
                // If the conversion call failed, _deskAreaResult is still the empty object created
                // at the top of the method, so only ErrMessage is filled.
                _deskAreaResult.ErrMessage = "error from DeskAreaDao.SelectPage():" + _exc.Message;
            }
            finally {
                _conn.Dispose();
            }
            return _deskAreaResult;
        }

        // 插入一笔桌位区域数据
        public SQLResult<DeskAreaData> Insert(DeskAreaData _deskAreaData) {
            SQLResult<DeskAreaData> _sqlResult = new SQLResult<DeskAreaData>();
            // The connection and the transaction are created outside the try, so a failure there
            // reaches the caller as an exception instead of an ErrMessage.
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql()) {
                using (NpgsqlTransaction _trans = (NpgsqlTransaction)_conn.BeginTransaction()) {
                    try {
                        //生成一笔数据行
                        DataRow _dr = CreateDeskAreaRow(_deskAreaData, "",null,_trans);
                        //插入保存此数据行
                        ComEntityNpgsql.Insert(_dr, _trans);
                        //提交事务
                        _trans.Commit();
                        // Data echoes the input only after Commit has returned, so callers should
                        // test ErrMessage to tell success from failure.
                        _sqlResult.Data = _deskAreaData;
                    }
                    catch (Exception _exc) {
                        //回滚事务
                        if (_trans != null)
                            _trans.Rollback();
                        _sqlResult.ErrMessage = "error from DeskAreaDao.Insert()" + _exc.Message;
                    }
                    finally {
                        if (_trans != null)
                            _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return _sqlResult;
        }

        // 更新桌位区域数据
        public SQLResult<DeskAreaData> Update(DeskAreaData _deskAreaData) {
            SQLResult<DeskAreaData> _sqlResult = new SQLResult<DeskAreaData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql()) {
                using (NpgsqlTransaction _trans = (NpgsqlTransaction)_conn.BeginTransaction()) {
                    try {
                        // Key for the update, e.g. TenantId 3 and AreaId 12 give "tenantId=3 and
                        // id=12"; BranchId is written to the row but is not part of the key.
                        string _strFilter = string.Format("tenantId={0} and id={1}", _deskAreaData.TenantId, _deskAreaData.AreaId);

                        //生成一笔数据行
                        DataRow _dr = CreateDeskAreaRow(_deskAreaData, "",null, _trans);

                        //更新保存此数据行
                        ComEntityBase.Update(_dr, _strFilter, _trans);

                        //提交事务
                        _trans.Commit();
                        _sqlResult.Data = _deskAreaData;
                    }
                    catch (Exception _exc) {
                        _sqlResult.ErrMessage = "error from DeskAreaDao.Update()" + _exc.Message;
                    }
                    finally {
                        if (_trans != null)
                            _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return _sqlResult;
        }

        // 删除一笔桌位区域数据
        public SQLResult<DeskAreaData> Delete(DeskAreaData _deskAreaData) {
            SQLResult<DeskAreaData> _sqlResult = new SQLResult<DeskAreaData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql()) {
                using (NpgsqlTransaction _trans = (NpgsqlTransaction)_conn.BeginTransaction()) {
                    try {
                        // Same tenant and id key as Update, so one call removes the area for that
                        // tenant whatever its branch.
                        string _strFilter = string.Format("tenantId={0} and id={1}", _deskAreaData.TenantId, _deskAreaData.AreaId);

                        // 删除桌位区域数据
                        ComEntityBase.Delete("TableAreas", _strFilter, _trans);

                        // Data is set before Commit, so if Commit throws the result carries both
                        // the input in Data and an ErrMessage.
                        _sqlResult.Data = _deskAreaData;
                        //提交事务成功
                        _trans.Commit();
                    }
                    catch (Exception _exc) {
                        //回滚
                        _trans.Rollback();
                       _sqlResult.ErrMessage = "error from DeskAreaDao.Delete()" + _exc.Message;
                    }
                    finally {
                        if (_trans != null)
                            _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return _sqlResult;
        }

        // 根据参数构造SQL语句
        private SQLStatementData GetSQL(DeskAreaQuery _deskAreaQuery, System.Data.Common.DbConnection _conn) {
            // Formatting has no effect on the base text; the tenant filter comes only from the
            // @tenantId parameter added in GetFilter.
            string _sql = string.Format(m_deskAreaSQL, _deskAreaQuery.TenantId);
            SQLFilterData _filterData = GetFilter(_deskAreaQuery, _conn);
            // The filter is null only when no query object was given; otherwise its Where always
            // holds at least the tenant clause.
            if (_filterData != null && !string.IsNullOrEmpty(_filterData.Where)) {
                _sql = _sql + " WHERE " + _filterData.Where;
            }
            // A caller's OrderBy is inserted as raw SQL and must use the alias a for any column it
            // names.
            if (_deskAreaQuery != null && !string.IsNullOrEmpty(_deskAreaQuery.OrderBy)) {
                _sql = _sql + " Order By " + _deskAreaQuery.OrderBy;
            }
            else {
                // Default order is SortNo, then tenant, then id; with equal SortNo, shared rows of
                // tenant 0 come before a positive tenant's own rows.
                _sql = _sql + " Order By a.SortNo, a.tenantId,a.Id";
            }
            SQLStatementData _sqlCommand = new SQLStatementData();
            _sqlCommand.SQL = _sql;
            if (_filterData != null) {
                // Parameters stay unset when there is no filter, matching a SQL text that has no
                // WHERE clause.
                _sqlCommand.Parameters = _filterData.Parameters;
            }
            return _sqlCommand;
        }

        // 根据桌位区域ID配置查询参数
        private SQLFilterData GetFilter(DeskAreaQuery _deskAreaQuery, System.Data.Common.DbConnection _conn) {
            if (_deskAreaQuery == null)
                return null;

            SQLFilterData _filterData = new SQLFilterData();
            StringBuilder _builder = new StringBuilder();
            // The caller's Where is added as raw SQL text ahead of the built conditions, so it
            // must be valid against alias a.
            if (!string.IsNullOrEmpty(_deskAreaQuery.Where))
                _builder.Append(" and " + _deskAreaQuery.Where);
            // 租户过滤                
            _filterData.Parameters.Add(new NpgsqlParameter("@tenantId", _deskAreaQuery.TenantId));
            // Rows with tenantId 0 are treated as shared and returned for every tenant alongside
            // the tenant's own rows.
            _builder.Append(" and (a.tenantId = @tenantId or a.tenantId=0)");

            // 根据桌位区域ID过滤
            if (_deskAreaQuery.AreaId > 0) {
                // An AreaId of zero or below adds no id condition, giving all areas visible to the
                // tenant.
                _filterData.Parameters.Add(new NpgsqlParameter("@deskAreaId", _deskAreaQuery.AreaId));
                _builder.Append(" and a.id = @deskAreaId");
            }
            string _strWhere = _builder.ToString();
            if (_strWhere != "") {
                // Drops the leading " and" (four characters) that every appended condition starts
                // with, e.g. " and (a.tenantId = @tenantId or a.tenantId=0)" becomes " (a.tenantId
                // = @tenantId or a.tenantId=0)".
                _strWhere = _strWhere.Substring(4);
            }
            _filterData.Where = _strWhere;
            return _filterData;
        }

        // 需要自动展开配置
        private List<CollapseData> GetCollapseConfig() {
            // No fields are configured for expansion, so the list passed to every read conversion
            // is empty.
            List<CollapseData> _collapseDataList = new List<CollapseData>();
            return _collapseDataList;
        }

        // 创建桌位区域数据行
        private DataRow CreateDeskAreaRow(DeskAreaData _deskAreaData, string _exFields, SqlConnection _conn, System.Data.Common.DbTransaction _trans) {
            // Builds a blank row shaped like the TableAreas table; both current callers pass a
            // null connection and supply only the transaction.
            DataRow _dr = ComEntityBase.CreateRow("TableAreas",_conn, _trans);
            // _exFields names columns to remove from the row before saving; both callers pass an
            // empty string, so nothing is removed.
            SysTool.RemoveColumns(_dr.Table, _exFields);
            Table.SetValue(_dr, "TenantId", _deskAreaData.TenantId);
            Table.SetValue(_dr, "BranchId", _deskAreaData.BranchId);
            Table.SetValue(_dr, "Id", _deskAreaData.AreaId);
            Table.SetValue(_dr, "Name", _deskAreaData.AreaName);
            // Revision is written as 0 on every insert and on every update, replacing any stored
            // value.
            Table.SetValue(_dr, "Revision", 0);   //默认0
            return _dr;
        }
    }
}
