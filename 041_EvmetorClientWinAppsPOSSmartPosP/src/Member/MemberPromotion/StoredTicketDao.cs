/*
 * Fetches member stored-ticket sheets from MemberStoredTicketSheets for a StoredTicketQuery and
 * returns them as StoredTicketData, singly or as a list, inside SQLResult. GetSQL joins a fixed
 * base query, the WHERE clause GetFilter builds and a fixed ordering by id. The public methods run
 * that statement on a connection they open and dispose themselves. Besides tenant and free-text
 * conditions, the filter can limit rows to one branch. Exceptions become ErrMessage text instead
 * of reaching the caller.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Npgsql;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberPromotion.SavingGiftQuery;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.SmallSaving.SavingGiftData;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.MemberPromotion
{
    /// <summary>
    /// 数据访问类:StoredTicketDao
    /// </summary>
    public class StoredTicketDao
    {
        /// <summary>
        /// Aliases from MemberStoredTicketSheets columns to StoredTicketData properties, for
        /// example price read into Price. The same string is passed to both the row and the table
        /// conversion helpers.
        /// </summary>
        private string m_storedTicketMapping = @"tenantId as TenantId,
        id as StoredTicketId,
        name as Name,
        memberCategoryId as MemberCategoryId,
        beginDate as BeginDate,
        endDate as EndDate,
        week as Week,
        status as Status,
        operId as OperId,
        operDate as OperDate,
        memo as Memo,
        rowNo as RowNo,
        price as Price,
        giftMoney as GiftMoney,
        giftScore as GiftScore,
        stopManId as StopManId,
        stopDate as StopDate,";

        private string m_regularSQL = @"select a.*
        from MemberStoredTicketSheets a";

        #region 构造函数
        public StoredTicketDao()
        {
        }
        #endregion

        /// <summary>
        /// 得到一个MemberStoredTicketSheets表的数据实体
        /// </summary>
        /// <returns>返回自定义结构对象StoredTicketData</returns>
        public SQLResult<StoredTicketData> SelectById(StoredTicketQuery storedTicketQuery)
        {
            SQLResult<StoredTicketData> _result = new SQLResult<StoredTicketData>();
            // A new connection is taken for every call and disposed in the finally block, so no
            // connection outlives the method.
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sQLStatementData = GetSQL(storedTicketQuery, _conn);
                // The filter has no id condition, so selecting one particular ticket sheet relies
                // on the query's Where text together with the tenant and branch values.
                DataRow _dr = ComEntitySQL.Select(_sQLStatementData.SQL, _sQLStatementData.Parameters, _conn).Row;
                _result.Data = Table.ConvertRowToData<StoredTicketData>(_dr, m_storedTicketMapping);
            }
            catch (Exception _error)
            {
                // Any failure, in building the SQL, running it or mapping the row, is reported
                // only through this message.
                _result.ErrMessage = "error from StoredTicketDao.SelectById():" + _error.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// 得到一个MemberStoredTicketSheets表的数据实体的List
        /// </summary>
        /// <returns>返回自定义结构对象StoredTicketDataList</returns>
        public SQLResult<System.Collections.Generic.List<StoredTicketData>> Select(StoredTicketQuery storedTicketQuery)
        {
            SQLResult<System.Collections.Generic.List<StoredTicketData>> _result = new SQLResult<System.Collections.Generic.List<StoredTicketData>>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sQLStatementData = GetSQL(storedTicketQuery, _conn);
                DataTable _dt = ComEntitySQL.Select(_sQLStatementData.SQL, _sQLStatementData.Parameters, _conn).Table;
                // All matching rows are mapped into the list, sorted by id.
                _result.Data = Table.ConvertTableToList<StoredTicketData>(_dt, m_storedTicketMapping);
            }
            catch (Exception _error)
            {
                _result.ErrMessage = "error from StoredTicketDao.Select():" + _error.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        private SQLStatementData GetSQL(StoredTicketQuery storedTicketQuery, System.Data.Common.DbConnection _conn)
        {
            string _sqlStatement = string.Format(m_regularSQL, storedTicketQuery.TenantId);

            SQLFilterData _sQLFilterData = GetFilter(storedTicketQuery, _conn);
            // With a null query, or a query that sets no Where, no positive TenantId and no
            // positive BranchId, no WHERE is appended and the whole table is read.
            if (_sQLFilterData != null && !string.IsNullOrEmpty(_sQLFilterData.Where))
            {
                _sqlStatement += " WHERE " + _sQLFilterData.Where;
            }

            _sqlStatement += " Order By a.Id";

            SQLStatementData _sQLStatementData = new SQLStatementData();
            _sQLStatementData.SQL = _sqlStatement;
            if (_sQLFilterData != null)
            {
                _sQLStatementData.Parameters = _sQLFilterData.Parameters;
            }

            return _sQLStatementData;
        }

        private SQLFilterData GetFilter(StoredTicketQuery storedTicketQuery, System.Data.Common.DbConnection _conn)
        {
            if (storedTicketQuery == null)
                return null;

            SQLFilterData _sQLFilterData = new SQLFilterData();
            StringBuilder _whereBuilder = new StringBuilder();

            // Free-text conditions from the query go in first, as written, followed by the
            // parameterised tenant and branch conditions.
            if (!string.IsNullOrEmpty(storedTicketQuery.Where)) _whereBuilder.Append(" and " + storedTicketQuery.Where);

            // Only a positive TenantId adds the tenant parameter and condition.
            if (storedTicketQuery.TenantId > 0)
            {
                _sQLFilterData.Parameters.Add(new NpgsqlParameter("@tenantId", storedTicketQuery.TenantId));
                _whereBuilder.Append(" and (a.tenantId = @tenantId)");
            }

            // A positive BranchId adds a second parameter and a condition on a.branchId. At zero
            // or below, tickets from every branch are included.
            if (storedTicketQuery.BranchId > 0)
            {
                _sQLFilterData.Parameters.Add(new NpgsqlParameter("@branchId", storedTicketQuery.BranchId));
                _whereBuilder.Append(" and (a.branchId = @branchId)");
            }

            string _where = _whereBuilder.ToString();
            // Removes the leading " and". With both ids set, " and (a.tenantId = @tenantId) and
            // (a.branchId = @branchId)" becomes " (a.tenantId = @tenantId) and (a.branchId =
            // @branchId)".
            if (_where != "") _where = _where.Substring(4);
            _sQLFilterData.Where = _where;

            return _sQLFilterData;
        }
    }
}
