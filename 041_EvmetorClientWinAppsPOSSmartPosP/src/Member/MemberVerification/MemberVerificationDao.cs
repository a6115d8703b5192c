/*
 * Reads and writes rows of the SavingExceptionFlows table in a local PostgreSQL database through
 * Npgsql and the ComEntity helpers. Each method returns an SQLResult or PaginationResult that
 * carries either data or an error message instead of throwing. Query methods build their statement
 * through GetSQL and GetFilter, convert rows with the shared column mapping and collapse
 * configuration, and can attach member records via AttachMemberInfo. Write methods each open their
 * own connection and transaction; Insert also updates the member's remaining saving amount in that
 * transaction, and Save picks Insert or Update by checking the GUID first. Each method that opens
 * a connection disposes it before returning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Evmetor.Client.WinApps.POS.Common;
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.MemberVerification
{
    /// <summary>
    /// Holds no state beyond three SQL string fields, so one instance can serve many calls; every
    /// database call gets its own connection from SysConnection.
    /// </summary>
    public class MemberVerificationDao
    {
        /// <summary>
        /// Bracketed column list handed to the row, table and page converters and to the collapse
        /// configuration; it is separate from the column names SetStoredValueRow writes, so a
        /// change to one is not reflected in the other.
        /// </summary>
        private string m_storedValueMapping = "[TenantId], \n        [BranchId], \n        [PaymentId], \n        [PayCardNo], \n        [SavingAmount], \n        [RealAmount], \n        [OperId], \n        [OperDate], \n        [Memo], \n        [GUID], \n        [IsUpload], \n        [Frequency],\n        [RewardAmount],\n        [RewardScore],\n        [RefundState],\n        [State],\n        [ErrorMsg],\n        [OnlineId],\n        [DepositPaymentId],\n        [DepositPaymentName],\n        [DepositAmount]";
        /// <summary>
        /// Base query for the "online" action; it reads flows alone under alias a, so the
        /// conditions from GetFilter apply unchanged.
        /// </summary>
        private string m_flowSQL = "select a.* from SavingExceptionFlows a ";
        /// <summary>
        /// Base query for every other action; the LEFT join to Members as b keeps flows that have
        /// no member, while the filters still refer only to alias a.
        /// </summary>
        private string m_savingExceptionSQL = "select a.* from SavingExceptionFlows a LEFT Join Members b ON a.Memberid=b.Id ";
        public MemberVerificationDao()
        {
        }
        /// <summary>
        /// Runs the statement from GetSQL and converts the row returned by ComEntityBase.Select
        /// into a StoredValueData. Member info is attached only when IsAttachMemberInfo is the
        /// string "1". Because attaching runs after Data is set, a failed member lookup can leave
        /// both Data and ErrMessage filled.
        /// </summary>
        public SQLResult<StoredValueData> SelectById(StoredValueQuery _storedValueQuery)
        {
            SQLResult<StoredValueData> result = new SQLResult<StoredValueData>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                List<CollapseData> collapseConfig = GetCollapseConfig();
                SQLStatementData sql = GetSQL(_storedValueQuery, conn);
                DataRow row = ComEntityBase.Select(sql.SQL, sql.Parameters, conn).Row;
                result.Data = Microsoft.Common.Table.ConvertRowToData<StoredValueData>(row, m_storedValueMapping, null, collapseConfig);
                if (_storedValueQuery.IsAttachMemberInfo == "1")
                {
                    AttachMemberInfo(_storedValueQuery, result.Data, null, conn);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberVerificationDao.SelectById():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Looks up one flow by bill number within a tenant and branch. The two ids are formatted
        /// as numbers; billNo goes into a quoted literal with quotes doubled by EscapeSqlValue,
        /// e.g. O'1 becomes 'O''1'.
        /// </summary>
        public SQLResult<StoredValueData> SelectByNo(string billNo, Int64 tenantId, Int64 branchId)
        {
            SQLResult<StoredValueData> result = new SQLResult<StoredValueData>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = String.Format(@"select * from SavingExceptionFlows where billno='{0}' and tenantid={1} and branchid={2} limit 1", EscapeSqlValue(billNo), tenantId, branchId);

                DataRow row = ComEntitySQL.Select(sql, conn).Row;
                // Unlike SelectById, no mapping or collapse configuration is passed to the
                // converter.
                result.Data = Microsoft.Common.Table.ConvertRowToData<StoredValueData>(row, null, null);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberVerificationDao.SelectByNo():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// List form of SelectById: same statement, mapping and collapse configuration, the whole
        /// table is converted, and member info for all rows comes from one member query.
        /// </summary>
        public SQLResult<List<StoredValueData>> Select(StoredValueQuery _storedValueQuery)
        {
            SQLResult<List<StoredValueData>> result = new SQLResult<List<StoredValueData>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                List<CollapseData> collapseConfig = GetCollapseConfig();
                SQLStatementData sql = GetSQL(_storedValueQuery, conn);
                DataTable table = ComEntityBase.Select(sql.SQL, sql.Parameters, conn).Table;
                result.Data = Microsoft.Common.Table.ConvertTableToList<StoredValueData>(table, m_storedValueMapping, null, collapseConfig);

                if (_storedValueQuery.IsAttachMemberInfo == "1")
                {
                    AttachMemberInfo(_storedValueQuery, null, result.Data, conn);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberVerificationDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Paged form: the full statement from GetSQL, including its ORDER BY and any limit, goes
        /// to ComEntityNpgsql.SelectPage with the page index, size and _isGetRecCount passed
        /// through. If that call throws, the catch writes into the PaginationResult created at the
        /// start.
        /// </summary>
        public PaginationResult<List<StoredValueData>> SelectPage(StoredValueQuery _storedValueQuery, Int32 _pageIndex, Int32 _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<StoredValueData>> result = new PaginationResult<List<StoredValueData>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                List<CollapseData> collapseConfig = GetCollapseConfig();
                SQLStatementData sql = GetSQL(_storedValueQuery, conn);
                result = ComEntityNpgsql.SelectPage(sql.SQL, sql.Parameters, _pageIndex, _pageSize, _isGetRecCount, conn).ConvertToPaginationResult<StoredValueData>(m_storedValueMapping, collapseConfig);

                if (_storedValueQuery.IsAttachMemberInfo == "1")
                {
                    AttachMemberInfo(_storedValueQuery, null, result.Data, conn);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberVerificationDao.SelectPage():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Data is true when at least one row carries the GUID. On any failure Data is false and
        /// ErrMessage holds the GUID and the cause, so a caller that reads only Data, like Save,
        /// treats a failed check as not found.
        /// </summary>
        public SQLResult<bool> Exist(string _guid)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = false;
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = "select count(1) from SavingExceptionFlows where guid=@guid";
                // A null GUID is sent as an empty string, so it matches only rows whose GUID is
                // empty.
                List<DbParameter> parameters = new List<DbParameter> { new NpgsqlParameter("@guid", _guid ?? String.Empty) };
                // count(1) comes back as one row with one column, parsed from its text form.
                int count = Int32.Parse(ComEntityBase.Select(sql, parameters, conn).Table.Rows[0][0].ToString());
                if (count > 0)
                    result.Data = true;
            }
            catch (Exception ex)
            {
                result.Data = false;
                result.ErrMessage = string.Format("根据GUID获取订单是否存在[{0}]失败，原因:{1}", _guid, ex.Message);
            }
            finally
            {
                conn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Writes a new flow and updates the member's remaining saving amount in one transaction,
        /// so either both changes stay or, after rollback, neither does.
        /// _storedValueData.MemberInfo must be set, because UpdateMemberRemainAmount reads it
        /// directly.
        /// </summary>
        public SQLResult<StoredValueData> Insert(StoredValueData _storedValueData)
        {
            SQLResult<StoredValueData> result = new SQLResult<StoredValueData>();
            // BeginTransaction is called at once, so the connection from SysConnection must
            // already be open.
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // An empty exclusion list keeps every column; an Id of 0 makes
                    // CreateStoredValueRow stamp CreateTime as well as UpdateTime.
                    DataRow newRow = CreateStoredValueRow(_storedValueData, String.Empty, null, trans);
                    ComEntityNpgsql.Insert(newRow, trans);

                    // Runs after the flow insert on the same transaction and throws on failure, so
                    // the catch below rolls back the insert too.
                    UpdateMemberRemainAmount(_storedValueData, trans);

                    trans.Commit();
                    result.Data = _storedValueData;
                }
                catch (Exception ex)
                {
                    if (trans != null)
                    {
                        trans.Rollback();
                    }
                    result.ErrMessage = "error from MemberVerificationDao.Insert()" + ex.Message;
                }
                finally
                {
                    if (trans != null)
                    {
                        trans.Dispose();
                    }
                    conn.Dispose();
                }
            }
            return result;
        }


        /// <summary>
        /// Batch write: builds a table shaped like SavingExceptionFlows with one new row per flow
        /// and saves it with ComEntityBase.SaveTable in a single transaction. The populated table
        /// is returned as Data. Unlike Insert, it does not touch member balances.
        /// </summary>
        public SQLResult<DataTable> Save(List<StoredValueData> _flows)
        {
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            // Null or empty input returns at once with Data null and no error, without opening a
            // connection.
            if (_flows == null || _flows.Count == 0)
            {
                return result;
            }

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // The table structure is read inside the same transaction that saves it.
                    DataTable table = CreateStoredValueDataTable(_flows, trans);

                    ComEntityBase.SaveTable(table, trans);
                    result.Data = table;

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans != null)
                    {
                        trans.Rollback();
                    }
                    result.ErrMessage = "error from MemberVerificationDao.Save()" + ex.Message;
                }
                finally
                {
                    if (trans != null)
                    {
                        trans.Dispose();
                    }
                    conn.Dispose();
                }

            }

            return result;
        }
        /// <summary>
        /// Upserts by GUID: Exist decides between Update and Insert. The check and the write use
        /// separate connections and transactions, so they do not run as one unit. A null argument
        /// returns an empty result without touching the database.
        /// </summary>
        public SQLResult<StoredValueData> Save(StoredValueData _storedValueData)
        {
            SQLResult<StoredValueData> result = new SQLResult<StoredValueData>();
            if (_storedValueData == null)
            {
                return result;
            }

            // Only Data is read; if Exist itself fails, Data is false and the record takes the
            // Insert path.
            if (this.Exist(_storedValueData.Guid).Data)
            {
                result = this.Update(_storedValueData);
            }
            else
            {
                result = this.Insert(_storedValueData);
            }

            return result;
        }
        /// <summary>
        /// Rewrites the row matched by tenant and GUID with the entity's values. CreateTime is
        /// removed from the row before the update, so the stored creation time is not part of what
        /// is written. Failures are reported through ErrMessage.
        /// </summary>
        public SQLResult<StoredValueData> Update(StoredValueData _storedValueData)
        {
            SQLResult<StoredValueData> result = new SQLResult<StoredValueData>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // TenantId is numeric; the GUID becomes a quoted literal with its quotes
                    // doubled.
                    string where = string.Format("tenantId={0} and guid='{1}'",
                        _storedValueData.TenantId,
                        EscapeSqlValue(_storedValueData.Guid));
                    // Passing "CreateTime" as the exclusion list is what keeps that column out of
                    // the update.
                    ComEntityBase.Update(CreateStoredValueRow(_storedValueData, "CreateTime", null, trans), where, trans);
                    trans.Commit();
                    result.Data = _storedValueData;
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from MemberVerificationDao.Update()" + ex.Message;
                }
                finally
                {
                    if (trans != null)
                    {
                        trans.Dispose();
                    }
                    conn.Dispose();
                }
            }
            return result;
        }
        /// <summary>
        /// Deletes the flows matching tenant and GUID; on failure the transaction is rolled back
        /// and the message returned. On success the passed object comes back unchanged as Data.
        /// </summary>
        public SQLResult<StoredValueData> Delete(StoredValueData _storedValueData)
        {
            SQLResult<StoredValueData> result = new SQLResult<StoredValueData>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    string where = string.Format("tenantId={0} and guid='{1}'",
                        _storedValueData.TenantId,
                        EscapeSqlValue(_storedValueData.Guid));
                    ComEntityBase.Delete("SavingExceptionFlows", where, trans);
                    result.Data = _storedValueData;
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    result.ErrMessage = "error from MemberVerificationDao.Delete()" + ex.Message;
                }
                finally
                {
                    if (trans != null)
                    {
                        trans.Dispose();
                    }
                    conn.Dispose();
                }
            }
            return result;
        }
        /// <summary>
        /// Sets UploadState and adds one to Frequency for every GUID listed in
        /// _storedValueData.Guid, which may hold several comma-separated values, within the row's
        /// tenant and branch. Frequency is the column GetFilter compares with 10 when a query sets
        /// Frequency.
        /// </summary>
        public SQLResult<StoredValueData> UpdateUploadState(StoredValueData _storedValueData)
        {
            SQLResult<StoredValueData> result = new SQLResult<StoredValueData>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    List<NpgsqlParameter> parameters = new List<NpgsqlParameter>();
                    // Turns the GUID list into numbered parameters, e.g. "'a', b" yields @guid0=a,
                    // @guid1=b and the text "@guid0,@guid1". A null or empty list yields an empty
                    // IN list, which PostgreSQL rejects, so the error comes back in ErrMessage.
                    string guidList = BuildGuidParameters(_storedValueData.Guid, parameters);
                    // Tenant, branch and state are formatted into the text as numbers; only the
                    // GUIDs travel as parameters.
                    string sql = String.Format(@"update SavingExceptionFlows set UploadState = {3},Frequency = Frequency+1 where  tenantId={0} and branchId={1} and Guid in ({2})"
                        , _storedValueData.TenantId, _storedValueData.BranchId, guidList, (int)_storedValueData.UploadState);
                    using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn, trans))
                    {
                        cmd.Parameters.AddRange(parameters.ToArray());
                        cmd.ExecuteNonQuery();
                    }
                    trans.Commit();
                    result.Data = _storedValueData;
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from MemberVerificationDao.UpdateUploadState()" + ex.Message;
                }
                finally
                {
                    if (trans != null)
                    {
                        trans.Dispose();
                    }
                    conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Sets RefundState for the single flow with the given tenant, branch and GUID. Here the
        /// GUID is one quoted literal, not a list as in UpdateUploadState.
        /// </summary>
        public SQLResult<StoredValueData> UpdateRefundState(StoredValueData _storedValueData)
        {
            SQLResult<StoredValueData> result = new SQLResult<StoredValueData>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    string sql = String.Format(@"update SavingExceptionFlows set RefundState = {3} where  tenantId={0} and branchId={1} and Guid='{2}'"
                        , _storedValueData.TenantId, _storedValueData.BranchId, EscapeSqlValue(_storedValueData.Guid), (int)_storedValueData.RefundState);
                    ComEntityBase.Execute(sql, trans);
                    trans.Commit();
                    result.Data = _storedValueData;
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from MemberVerificationDao.UpdateUploadState()" + ex.Message;
                }
                finally
                {
                    if (trans != null)
                    {
                        trans.Dispose();
                    }
                    conn.Dispose();
                }
            }
            return result;
        }
        #region SQL
        /// <summary>
        /// Combines a base query with the filter, an ORDER BY and an optional LIMIT, and returns
        /// the text with its parameters. The query must not be null, since Action is read before
        /// any null check.
        /// </summary>
        private SQLStatementData GetSQL(StoredValueQuery _storedValueQuery, DbConnection _conn)
        {
            string sql = "";
            // Only the exact string "online" selects the flows-only query; any other value,
            // including null, uses the query joined with Members.
            if (_storedValueQuery.Action == "online")
            {
                sql = string.Format(m_flowSQL);
            }
            else
            {
                sql = string.Format(m_savingExceptionSQL);
            }

            SQLFilterData sqlfilter = GetFilter(_storedValueQuery, _conn);
            // GetFilter adds the tenant condition for every non-null query, so a WHERE clause is
            // always present here.
            if (sqlfilter != null && !string.IsNullOrEmpty(sqlfilter.Where))
            {
                sql = sql + " WHERE " + sqlfilter.Where;
            }
            // OrderBy is inserted as raw text; without it, rows sort by tenant and then operation
            // date.
            if (_storedValueQuery != null && !string.IsNullOrEmpty(_storedValueQuery.OrderBy))
            {
                sql = sql + " Order By " + _storedValueQuery.OrderBy;
            }
            else
            {
                sql += " Order By a.tenantId,a.operdate";
            }
            if (_storedValueQuery != null)
            {
                // The limit follows ORDER BY, e.g. Limit 50 gives "... Order By
                // a.tenantId,a.operdate limit 50".
                if (_storedValueQuery.Limit != null)
                {
                    sql = sql + " limit " + _storedValueQuery.Limit.Value.ToString();
                }
            }
            SQLStatementData result = new SQLStatementData();
            result.SQL = sql;
            if (sqlfilter != null)
            {
                result.Parameters = sqlfilter.Parameters;
            }
            return result;
        }
        /// <summary>
        /// Builds the WHERE text and its Npgsql parameters from the fields set on the query. Each
        /// condition is appended with a leading " and ", and the first connector is cut off at the
        /// end. Returns null for a null query.
        /// </summary>
        private SQLFilterData GetFilter(StoredValueQuery _storedValueQuery, DbConnection _conn)
        {
            if (_storedValueQuery == null)
            {
                return null;
            }

            SQLFilterData result = new SQLFilterData();
            StringBuilder where = new StringBuilder();

            // Where is inserted as raw text ahead of every other condition.
            if (!String.IsNullOrEmpty(_storedValueQuery.Where))
            {
                where.Append(" and " + _storedValueQuery.Where);
            }
            // The tenant condition is added whatever TenantId holds, so every filtered query is
            // scoped to one tenant.
            result.Parameters.Add(new NpgsqlParameter("@tenantId", _storedValueQuery.TenantId));
            where.Append(" and a.tenantId = @tenantId");

            if (!string.IsNullOrEmpty(_storedValueQuery.BillNo))
            {
                result.Parameters.Add(new NpgsqlParameter("@billNo", _storedValueQuery.BillNo));
                where.Append(String.Format(" and a.BillNo = @{0}", "billNo"));
            }
            if (!string.IsNullOrEmpty(_storedValueQuery.PayCardNo))
            {
                result.Parameters.Add(new NpgsqlParameter("@payCardNo", _storedValueQuery.PayCardNo));
                where.Append(String.Format(" and a.PayCardNo = @{0}", "payCardNo"));
            }
            if (!string.IsNullOrEmpty(_storedValueQuery.MemberId))
            {
                result.Parameters.Add(new NpgsqlParameter("@memberId", _storedValueQuery.MemberId));
                where.Append(String.Format(" and a.MemberId = @{0}", "memberId"));
            }
            if (!String.IsNullOrEmpty(_storedValueQuery.TransType))
            {
                result.Parameters.Add(new NpgsqlParameter("@transType", _storedValueQuery.TransType));
                where.Append(" and a.TransType = @transType");
            }

            if (_storedValueQuery.OperId != null)
            {
                result.Parameters.Add(new NpgsqlParameter("@operId", _storedValueQuery.OperId.Value));
                where.Append(String.Format(" and a.operId = @{0}", "operId"));
            }

            // A negative UploadState means no upload-state filter; zero and above filter on that
            // value as an integer.
            if (_storedValueQuery.UploadState >= 0)
            {
                result.Parameters.Add(new NpgsqlParameter("@status", (int)_storedValueQuery.UploadState));
                where.Append(" and a.UploadState = @status");
            }
            // Frequency acts as a switch: any positive value adds the fixed cap 10, e.g. Frequency
            // 3 still gives frequency <= 10.
            if (_storedValueQuery.Frequency > 0)
            {
                where.Append(" and a.frequency <= 10");
            }

            // Restricts the result to rows with a positive OnlineId.
            if (_storedValueQuery.IsOnlineData)
            {
                where.Append(" and a.onlineid > 0");
            }

            // Both dates are compared as quoted literals with their quotes doubled, so they must
            // be text PostgreSQL can compare with operdate; both bounds are inclusive.
            if (!string.IsNullOrEmpty(_storedValueQuery.FromDate))
            {
                where.AppendFormat(" and a.operdate >= '{0}' ", EscapeSqlValue(_storedValueQuery.FromDate));
            }
            if (!string.IsNullOrEmpty(_storedValueQuery.ToDate))
            {
                where.AppendFormat(" and a.operdate <= '{0}' ", EscapeSqlValue(_storedValueQuery.ToDate));
            }
            // With only the tenant set, " and a.tenantId = @tenantId" becomes " a.tenantId =
            // @tenantId"; the leading space is harmless once GetSQL puts " WHERE " before it.
            string filter = where.ToString();
            if (filter != "")
            {
                filter = filter.Substring(4); //去掉开始的 " and "
            }
            result.Where = filter;
            return result;
        }
        #endregion
        #region 辅助方法
        /// <summary>
        /// Builds a fresh one-entry collapse list on each call, pairing the StoredValueTypeData
        /// property with the shared mapping and Id = 0 as the empty marker. Every converter call in
        /// the query methods receives it.
        /// </summary>
        private List<CollapseData> GetCollapseConfig()
        {
            List<CollapseData> result = new List<CollapseData>
            {
                new CollapseData{ PropertyName="StoredValueTypeData", Mapping=m_storedValueMapping, EmptyField="Id", EmptyValue="0"}
            };
            return result;
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' literal, e.g. it's becomes
        /// it''s; null stays null.
        /// </summary>
        private static string EscapeSqlValue(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }
        /// <summary>
        /// Splits a comma-separated GUID string, strips spaces and surrounding single quotes from
        /// each piece, and skips empty pieces. It adds one parameter per remaining value and
        /// returns the parameter names joined by commas.
        /// </summary>
        private static string BuildGuidParameters(string _guids, List<NpgsqlParameter> _parameters)
        {
            List<string> names = new List<string>();
            foreach (string item in (_guids ?? String.Empty).Split(','))
            {
                // Trimming spaces, then quotes, then spaces again turns a piece like " 'abc' "
                // into abc.
                string value = item.Trim().Trim('\'').Trim();
                if (value.Length == 0)
                {
                    continue;
                }
                // Names follow the count of accepted values, so skipped pieces leave no gaps:
                // "a,,b" gives @guid0 and @guid1.
                string name = "@guid" + names.Count;
                _parameters.Add(new NpgsqlParameter(name, value));
                names.Add(name);
            }
            return String.Join(",", names.ToArray());
        }
        /// <summary>
        /// Reads the SavingExceptionFlows structure in the given transaction and adds one new row
        /// per flow, filled by SetStoredValueRow. Unlike CreateStoredValueRow, it does not set
        /// CreateTime or UpdateTime.
        /// </summary>
        private DataTable CreateStoredValueDataTable(List<StoredValueData> _flows, NpgsqlTransaction trans)
        {
            DataTable result = ComEntityBase.GetTableStruct("SavingExceptionFlows", trans);


            if (_flows.Count > 0)
            {
                for (int i = 0; i < _flows.Count; i++)
                {
                    DataRow newRow = result.NewRow();
                    SetStoredValueRow(newRow, _flows[i]);
                    result.Rows.Add(newRow);
                }
            }
            return result;
        }
        /// <summary>
        /// Creates a SavingExceptionFlows row for the entity's AuxData.Fields, stamps the
        /// timestamps on the entity, removes the columns named in _exFields, then copies the values
        /// in.
        /// </summary>
        private DataRow CreateStoredValueRow(StoredValueData _storedValueData, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            DataRow result = ComEntityBase.CreateRow("SavingExceptionFlows", _storedValueData.AuxData.Fields, _conn, _trans);
            // An Id of 0 marks a new record, so only then is CreateTime set. UpdateTime is stamped
            // on every call; both use local time as "yyyy-MM-dd HH:mm:ss".
            if (_storedValueData.Id == 0)
            {
                _storedValueData.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            _storedValueData.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            SysTool.RemoveColumns(result.Table, _exFields);
            SetStoredValueRow(result, _storedValueData);
            return result;
        }
        /// <summary>
        /// Copies each entity field onto the column of the same name. Insert, Update and the batch
        /// Save all fill their rows here, so a new column must be added here for all three to write
        /// it.
        /// </summary>
        private void SetStoredValueRow(DataRow _row, StoredValueData _storedValueData)
        {
            Microsoft.Common.Table.SetValue(_row, "Id", _storedValueData.Id);
            Microsoft.Common.Table.SetValue(_row, "TenantId", _storedValueData.TenantId);
            Microsoft.Common.Table.SetValue(_row, "BranchId", _storedValueData.BranchId);
            Microsoft.Common.Table.SetValue(_row, "MemberId", _storedValueData.MemberId);
            Microsoft.Common.Table.SetValue(_row, "TransType", _storedValueData.TransType);
            Microsoft.Common.Table.SetValue(_row, "PaymentId", _storedValueData.PaymentId);
            Microsoft.Common.Table.SetValue(_row, "PaymentName", _storedValueData.PaymentName);
            Microsoft.Common.Table.SetValue(_row, "PayCardNo", _storedValueData.PayCardNo);
            Microsoft.Common.Table.SetValue(_row, "RefId", _storedValueData.RefId);
            Microsoft.Common.Table.SetValue(_row, "SavingAmount", _storedValueData.SavingAmount);
            Microsoft.Common.Table.SetValue(_row, "RealAmount", _storedValueData.RealAmount);
            Microsoft.Common.Table.SetValue(_row, "RemainSavingAmount", _storedValueData.RemainSavingAmount);
            Microsoft.Common.Table.SetValue(_row, "OperId", _storedValueData.OperId);
            Microsoft.Common.Table.SetValue(_row, "OperDate", _storedValueData.OperDate);
            Microsoft.Common.Table.SetValue(_row, "Memo", _storedValueData.Memo);
            Microsoft.Common.Table.SetValue(_row, "BillNo", _storedValueData.BillNo);
            Microsoft.Common.Table.SetValue(_row, "GUID", _storedValueData.Guid);
            Microsoft.Common.Table.SetValue(_row, "UploadState", _storedValueData.UploadState);
            Microsoft.Common.Table.SetValue(_row, "Frequency", _storedValueData.Frequency);

            Microsoft.Common.Table.SetValue(_row, "RewardAmount", _storedValueData.RewardAmount);
            Microsoft.Common.Table.SetValue(_row, "RewardScore", _storedValueData.RewardScore);
            Microsoft.Common.Table.SetValue(_row, "RewardCoupon", _storedValueData.RewardCoupon);
            Microsoft.Common.Table.SetValue(_row, "RewardCouponStr", _storedValueData.RewardCouponStr);
            Microsoft.Common.Table.SetValue(_row, "RefundState", _storedValueData.RefundState);
            Microsoft.Common.Table.SetValue(_row, "State", _storedValueData.State);
            Microsoft.Common.Table.SetValue(_row, "ErrorMsg", _storedValueData.ErrorMsg);
            Microsoft.Common.Table.SetValue(_row, "OnlineId", _storedValueData.OnlineId);
            Microsoft.Common.Table.SetValue(_row, "DepositPaymentId", _storedValueData.DepositPaymentId);
            Microsoft.Common.Table.SetValue(_row, "DepositPaymentName", _storedValueData.DepositPaymentName);
            Microsoft.Common.Table.SetValue(_row, "DepositAmount", _storedValueData.DepositAmount);
            Microsoft.Common.Table.SetValue(_row, "Price", _storedValueData.Price);
            Microsoft.Common.Table.SetValue(_row, "SavingType", _storedValueData.SavingType);
        }

        /// <summary>
        /// Sets the member's field list to TenantId, Id and SavingRemainAmt before handing it to
        /// MemberDao.Update in the caller's transaction. This changes AuxData.Fields on the
        /// caller's MemberInfo object. Any error message is rethrown as an exception so that Insert
        /// rolls back.
        /// </summary>
        private SQLResult<MemberData> UpdateMemberRemainAmount(StoredValueData _storedValueData, NpgsqlTransaction _trans)
        {
            MemberData member = _storedValueData.MemberInfo;
            member.AuxData.Fields = "TenantId,Id,SavingRemainAmt";
            MemberDao memberDao = new MemberDao();
            SQLResult<MemberData> result = memberDao.Update(member, _trans);
            if (!String.IsNullOrWhiteSpace(result.ErrMessage))
            {
                throw new Exception(result.ErrMessage);
            }
            return result;
        }

        /// <summary>
        /// Fills MemberInfo on a single record or on a list with one MemberDao query scoped to the
        /// query's tenant. It throws on a member query error, which the calling Select methods
        /// catch into ErrMessage.
        /// </summary>
        public void AttachMemberInfo(StoredValueQuery query, StoredValueData data, List<StoredValueData> dataList, DbConnection conn)
        {
            // There is nothing to attach when neither a record nor a non-empty list is given.
            if (data == null && (dataList == null || dataList.Count == 0))
            {
                return;
            }
            MemberQuery mQuery = new MemberQuery();
            mQuery.TenantId = query.TenantId;
            if (data != null)
            {
                // A record with MemberId 0 or below has no member to look up and keeps its current
                // MemberInfo.
                if (data.MemberId <= 0)
                {
                    return;
                }
                mQuery.MemberId = data.MemberId;
            }
            else
            {
                // For a list, member ids are gathered from the MemberId property with GetIDS.
                mQuery.MemberIds = Microsoft.Common.Entity.GetIDS<StoredValueData>(dataList, "MemberId", true);
            }
            MemberDao dao = new MemberDao();
            SQLResult<List<MemberData>> result = dao.Select(mQuery);
            if (!String.IsNullOrEmpty(result.ErrMessage))
            {
                throw new Exception(result.ErrMessage);
            }
            List<MemberData> _chList = result.Data;
            //附加会员信息
            if (data != null)
            {
                // Only an exact single match is attached; zero or several results set MemberInfo
                // to null.
                data.MemberInfo = _chList.Count == 1 ? _chList[0] : null;
            }
            else
            {
                if (_chList != null && _chList.Any())
                {
                    dataList.ForEach(f =>
                    {
                        // Matches on both tenant and member id and takes the first match; records
                        // without a match get null.
                        f.MemberInfo = _chList.Where(p => p.TenantId == f.TenantId && p.MemberId == f.MemberId).FirstOrDefault();
                    });
                }
            }
        }


        #endregion
    }
}
