/*
 * Loads small-saving promotion sheets from SmallSavingSheets and returns them as SmallSavingData
 * inside SQLResult, either as the row the select helper exposes or as a list of every matching
 * row. Both public methods follow the same sequence: open a connection, let GetSQL build the
 * statement from a fixed base query plus the clause GetFilter produces, execute it, map columns
 * through m_savingGiftMapping, and dispose the connection. Errors are caught and handed back as
 * text on the result.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Npgsql;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.SmallSaving.SmallSavingData;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.MemberPromotion
{
    /// <summary>
    /// 数据访问类:SmallSavingDao
    /// </summary>
    public class SmallSavingDao
    {
        /// <summary>
        /// Column-to-property aliases used when SmallSavingSheets rows are mapped into
        /// SmallSavingData; for example, floatRate is read into FloatRate and minimumAmount into
        /// MinimumAmount.
        /// </summary>
        private string m_savingGiftMapping = @"tenantId as TenantId,
        id as SmallSavingId,
        name as Name,
        memberCategoryId as MemberCategoryId,
        beginDate as BeginDate,
        endDate as EndDate,
        status as Status,
        operId as OperId,
        operDate as OperDate,
        memo as Memo,
        isOnline as IsOnline,
        rowNo as RowNo,
        floatRate as FloatRate,
        giftRate as GiftRate,
        minimumAmount as MinimumAmount";

        private string m_regularSQL = @"select a.*
        from SmallSavingSheets a";

        #region 构造函数
        public SmallSavingDao()
        {
        }
        #endregion

        /// <summary>
        /// 得到一个SmallSavingSheets表的数据实体
        /// </summary>
        /// <returns>返回自定义结构对象SmallSavingData</returns>
        public SQLResult<SmallSavingData> SelectById(RegularQuery _regularQuery)
        {
            SQLResult<SmallSavingData> _result = new SQLResult<SmallSavingData>();
            // The call owns this connection, and the finally block disposes it even when building
            // or running the statement throws.
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sQLStatementData = GetSQL(_regularQuery, _conn);
                // The filter only adds a tenant condition, so reaching one particular sheet
                // depends on the query's Where text.
                DataRow _dr = ComEntitySQL.Select(_sQLStatementData.SQL, _sQLStatementData.Parameters, _conn).Row;
                _result.Data = Table.ConvertRowToData<SmallSavingData>(_dr, m_savingGiftMapping);
            }
            catch (Exception _error)
            {
                // The exception text goes into ErrMessage, the caller sees no exception, and Data
                // stays unset.
                _result.ErrMessage = "error from SavingGiftrDao.SelectById():" + _error.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// 得到一个SmallSavingSheets表的数据实体的List
        /// </summary>
        /// <returns>返回自定义结构对象SmallSavingDataList</returns>
        public SQLResult<System.Collections.Generic.List<SmallSavingData>> Select(RegularQuery _regularQuery)
        {
            SQLResult<System.Collections.Generic.List<SmallSavingData>> _result = new SQLResult<System.Collections.Generic.List<SmallSavingData>>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sQLStatementData = GetSQL(_regularQuery, _conn);
                DataTable _dt = ComEntitySQL.Select(_sQLStatementData.SQL, _sQLStatementData.Parameters, _conn).Table;
                // Every returned row is converted, in ascending id order.
                _result.Data = Table.ConvertTableToList<SmallSavingData>(_dt, m_savingGiftMapping);
            }
            catch (Exception _error)
            {
                _result.ErrMessage = "error from SavingGiftrDao.Select():" + _error.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        private SQLStatementData GetSQL(RegularQuery _regularQuery, System.Data.Common.DbConnection _conn)
        {
            string _sqlStatement = string.Format(m_regularSQL, _regularQuery.TenantId);

            SQLFilterData _sQLFilterData = GetFilter(_regularQuery, _conn);
            // An empty clause, or the null filter returned for a null query, leaves the base
            // statement without a WHERE.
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

        private SQLFilterData GetFilter(RegularQuery _regularQuery, System.Data.Common.DbConnection _conn)
        {
            if (_regularQuery == null)
                return null;

            SQLFilterData _sQLFilterData = new SQLFilterData();
            StringBuilder _whereBuilder = new StringBuilder();

            // The caller's raw condition text comes first and the parameterised tenant condition
            // second, each prefixed with " and".
            if (!string.IsNullOrEmpty(_regularQuery.Where)) _whereBuilder.Append(" and " + _regularQuery.Where);

            // Tenant filtering applies only when TenantId is positive; with 0, sheets from all
            // tenants are read.
            if (_regularQuery.TenantId > 0)
            {
                _sQLFilterData.Parameters.Add(new NpgsqlParameter("@tenantId", _regularQuery.TenantId));
                _whereBuilder.Append(" and (a.tenantId = @tenantId)");
            }

            string _where = _whereBuilder.ToString();
            // Strips the leading " and" from the first fragment. With Where "a.status = 1" and
            // TenantId 5, " and a.status = 1 and (a.tenantId = @tenantId)" becomes " a.status = 1
            // and (a.tenantId = @tenantId)".
            if (_where != "") _where = _where.Substring(4);
            _sQLFilterData.Where = _where;

            return _sQLFilterData;
        }
    }
}
