/*
 * Reads and writes stored-value (top-up) flow records in the local SavingFlows table over
 * PostgreSQL. It can also attach the related member records to the results. The read methods share
 * one pipeline: GetFilter builds a parameterised WHERE, GetSQL adds the base select, ordering and
 * limit, and the rows are mapped through m_storedValueMapping plus the collapse rule from
 * GetCollapseConfig. Each public method opens its own connection and disposes it in finally.
 * Failures are caught and reported through the result's ErrMessage rather than thrown. Insert
 * writes the flow row and the member balance in one transaction, so either both persist or neither
 * does.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using System.Data.Common;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Npgsql;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.StoredValue.StoredValue
{
    /// <summary>
    /// StoredValueDao
    /// </summary>
    public class StoredValueDao
    {
        /// <summary>
        /// m_StoredValueMapping
        /// </summary>
        private string m_storedValueMapping = @"[TenantId], 
        [BranchId], 
        [PaymentId], 
        [PayCardNo], 
        [SavingAmount], 
        [RealAmount], 
        [OperId], 
        [OperDate], 
        [Memo], 
        [GUID], 
        [IsUpload], 
        [Frequency],
        [RewardAmount],
        [RewardScore],
        [RefundState],
        [State],
        [ErrorMsg],
        [OnlineId],
        [DepositPaymentId],
        [DepositPaymentName],
        [DepositAmount]";

        /// <summary>
        /// Base query for ordinary reads; it left-joins Members only on a.Memberid = b.Id and still
        /// selects just a.*, so results have the same columns as m_flowSQL. Every filter and the
        /// default ordering use the alias a, which is why both base queries can share GetFilter.
        /// </summary>
        private string m_storedValueSQL = @"select a.*
        from SavingFlows a LEFT Join Members b ON a.Memberid=b.Id ";

        /// <summary>
        /// Base query used when the query's Action is "online"; it has no join.
        /// </summary>
        private string m_flowSQL=@"select a.* from SavingFlows a ";
        
        public StoredValueDao()
        {
            ;
        }

        /// <summary>
        /// 根据StoredValueID获取StoredValue及明细数据
        /// </summary>
        /// <param name="_storedValueQuery"></param>
        /// <returns></returns>
        public SQLResult<StoredValueData> SelectById(StoredValueQuery _storedValueQuery)
        {
            // Builds the same filtered SQL as Select but keeps only the first row of the result,
            // maps it with the collapse rule, and optionally fills MemberInfo on that single
            // object.
            SQLResult<StoredValueData> _result = new SQLResult<StoredValueData>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                //1、获取折叠定义
                List<CollapseData> _collapses = GetCollapseConfig();

                //2、动态拼接SQL
                SQLStatementData _statement = GetSQL(_storedValueQuery, _conn);

                //3、执行SQL
                DataRow _row = ComEntityBase.Select(_statement.SQL, _statement.Parameters, _conn).Row;

                //4、按SQL顺序映射DataRow至StoredValueData(含折叠)
                _result.Data = Table.ConvertRowToData<StoredValueData>(_row, m_storedValueMapping, null, _collapses);

                // The flag is a string, and member lookup runs only for the exact value "1"; any
                // other value, including null, skips it.
                if (_storedValueQuery.IsAttachMemberInfo=="1")
                {
                    //获取会员
                    AttachMemberInfo(_storedValueQuery, _result.Data, null, _conn);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by AttachMemberInfo, ends up here, so callers
                // must check ErrMessage because Data may be unset or only partly filled.
                _result.ErrMessage = "error from StoredValueDao.SelectById():" + ex.Message;
            }
            finally
            {
                // Runs on success and on error, so the connection never outlives the call.
                _conn.Dispose();
            }

            return _result;
        }

        /// <summary>
        /// 根据单号获取StoredValue数据
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="tenantId"></param>
        /// <param name="branchId"></param>
        /// <returns></returns>
        public SQLResult<StoredValueData> SelectByNo(string billNo, long tenantId,long branchId)
        {
            SQLResult<StoredValueData> _result = new SQLResult<StoredValueData>();
            // Does not use GetSQL. The bill number is placed in the SQL literal with single quotes
            // doubled, as in O'Brien becoming O''Brien. Tenant and branch are matched, limit 1 is
            // applied, and the row is mapped with no column mapping and no collapse rule.
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {

                //1、执行SQL
                DataRow _row = ComEntitySQL.Select($"select * from savingflows where billno='{billNo?.Replace("'", "''")}' and tenantid={tenantId} and branchid={branchId} limit 1", _conn).Row;
                //2、映射DataRow至StoredValueData
                _result.Data = Table.ConvertRowToData<StoredValueData>(_row, null, null);

            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from StoredValueDao.SelectByNo():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }
        /// <summary>
        /// 根据StoredValue过滤条件获取列表数据
        /// </summary>
        /// <param name="_storedValueQuery"></param>
        /// <returns></returns>
        public SQLResult<List<StoredValueData>> Select(StoredValueQuery _storedValueQuery)
        {
            // List form of SelectById: the same GetSQL statement, every row mapped via
            // ConvertTableToList, then members attached in one batch query when IsAttachMemberInfo
            // is "1".
            SQLResult<List<StoredValueData>> _result = new SQLResult<List<StoredValueData>>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                //1、获取折叠定义
                List<CollapseData> _collapses = GetCollapseConfig();

                //2、动态拼接SQL
                SQLStatementData _statement = GetSQL(_storedValueQuery, _conn);

                //3、执行SQL
                DataTable _table = ComEntityBase.Select(_statement.SQL, _statement.Parameters, _conn).Table;

                //4、按SQL顺序映射DataRow至StoredValueData(含折叠)
                _result.Data = Table.ConvertTableToList<StoredValueData>(_table, m_storedValueMapping, null, _collapses);
                // Passes the list and a null single item, so AttachMemberInfo takes its batch
                // branch.
                if (_storedValueQuery.IsAttachMemberInfo == "1")
                {
                    //获取会员
                    AttachMemberInfo(_storedValueQuery, null, _result.Data, _conn);
                }

            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from StoredValueDao.Select():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }

        /// <summary>
        /// 根据自定义SQL及过滤条件分页获取StoredValue数据列表
        /// </summary>
        /// <param name="_storedValueQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<StoredValueData>> SelectPage(StoredValueQuery _storedValueQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Paging is delegated to ComEntityNpgsql.SelectPage using the GetSQL statement
            // (ordering and any Limit already appended). _isGetRecCount controls whether a total
            // record count is requested.
            PaginationResult<List<StoredValueData>> _result = new PaginationResult<List<StoredValueData>>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                //1、获取折叠定义
                List<CollapseData> _collapses = GetCollapseConfig();

                //2、动态拼接SQL
                SQLStatementData _statement = GetSQL(_storedValueQuery, _conn);

                //3、执行分页
                _result = ComEntityNpgsql.SelectPage(_statement.SQL, _statement.Parameters, _pageIndex, _pageSize, _isGetRecCount, _conn).ConvertToPaginationResult<StoredValueData>(m_storedValueMapping, _collapses);

                //4、获取会员
                if (_storedValueQuery.IsAttachMemberInfo == "1")
                {
                    // Runs after _result has been replaced by the converted page, so members are
                    // attached to the page's rows only.
                    AttachMemberInfo(_storedValueQuery, null, _result.Data, _conn);
                }

            }
            catch (Exception ex)
            {
                // If the exception occurs before the conversion, this writes to the empty result
                // created at the start, so Data is unset.
                _result.ErrMessage = "error from StoredValueDao.SelectPage():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }

        /// <summary>
        /// 根据GUID判断储值记录是否存在
        /// </summary>
        /// <param name="_guid"></param>
        /// <returns></returns>
        public SQLResult<bool> Exist(string _guid)
        {
            // Data starts as false, and the catch resets it to false, so a database error reads as
            // "not found" unless ErrMessage is checked.
            SQLResult<bool> _result = new SQLResult<bool>();
            _result.Data = false;
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // A null GUID is sent as an empty string, so the count query still runs.
                List<DbParameter> _parameters = new List<DbParameter> { new NpgsqlParameter("@guid", _guid ?? "") };
                // Matches on guid alone, with no tenant or branch condition. Exists means count(1)
                // parsed as an integer is greater than zero.
                if (int.Parse(ComEntityBase.Select("select count(1) from SavingFlows where guid=@guid", _parameters, _conn).Table.Rows[0][0].ToString())>0)
                {
                    _result.Data = true;
                }
            }
            catch (Exception ex)
            {
                _result.Data = false;
                _result.ErrMessage = string.Format("根据GUID获取订单是否存在[{0}]失败，原因:{1}", _guid, ex.Message);
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }

        /// <summary>
        /// 根据卡号判断订单是否存在
        /// </summary>
        /// <param name="payCardNo"></param>
        /// <returns></returns>
        public SQLResult<bool> ExistByPayCardNo(string payCardNo)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            _result.Data = false;
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Same count pattern as Exist, keyed on PayCardNo. The error text includes the
                // stack trace.
                List<DbParameter> _parameters = new List<DbParameter> { new NpgsqlParameter("@payCardNo", payCardNo ?? "") };
                if (int.Parse(ComEntityBase.Select("select count(1) from SavingFlows where PayCardNo=@payCardNo", _parameters, _conn).Table.Rows[0][0].ToString()) > 0)
                {
                    _result.Data = true;
                }
            }
            catch (Exception ex)
            {
                _result.Data = false;
                _result.ErrMessage = $"error from StoredValueDao.ExistByPayCardNo，{ex.Message}，{ex.StackTrace}";
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }

        /// <summary>
        /// 根据单号判断订单是否存在
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public SQLResult<bool> ExistByBillNo(string billNo)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            _result.Data = false;
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Same count pattern keyed on BillNo; null is sent as an empty string.
                List<DbParameter> _parameters = new List<DbParameter> { new NpgsqlParameter("@billNo", billNo ?? "") };
                if (int.Parse(ComEntityBase.Select("select count(1) from SavingFlows where BillNo=@billNo", _parameters, _conn).Table.Rows[0][0].ToString()) > 0)
                {
                    _result.Data = true;
                }
            }
            catch (Exception ex)
            {
                _result.Data = false;
                _result.ErrMessage = $"error from StoredValueDao.ExistByBillNo，{ex.Message}，{ex.StackTrace}";
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }

        /// <summary>
        /// Insert新增
        /// </summary>
        /// <param name="_storedValueData"></param>
        /// <returns></returns>
        public SQLResult<StoredValueData> Insert(StoredValueData _storedValueData)
        {
            // Inserts one flow row and updates the member's stored-value balance inside one
            // transaction.
            string _tableName = "SavingFlows";

            SQLResult<StoredValueData> _result = new SQLResult<StoredValueData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // One transaction spans the optional delete, the insert and the member update, so
                // a failure in any step rolls back all three.
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        //如果有需要覆盖的支付
                        if (_storedValueData.AuxData.Action== "update-insert") {
                            // With AuxData.Action "update-insert", any existing row with the same
                            // tenant and GUID is deleted first, and the insert then replaces it.
                            // The GUID quotes are doubled, so abc'd becomes abc''d.
                            var condi = $"tenantId={_storedValueData.TenantId} and guid='{_storedValueData.Guid?.Replace("'", "''")}'";
                            ComEntityBase.Delete( _tableName, condi, _trans);

                        }
                        //更新主表
                        ComEntityNpgsql.Insert(CreateStoredValueRow(_storedValueData, "", null, _trans),  _trans);

                        //更新会员账户余额
                        UpdateMemberRemainAmount(_storedValueData, _trans);

                        // Committed only after UpdateMemberRemainAmount succeeds; that method
                        // throws on a member update error, which sends control to the rollback
                        // below.
                        _trans.Commit();

                        _result.Data = _storedValueData;
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            // Undoes the delete and insert when the balance update or any earlier
                            // step fails.
                            _trans.Rollback();
                        }

                        _result.ErrMessage = "error from StoredValueDao.Insert()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                        }

                        _conn.Dispose();
                    }
                }
            }

            return _result;
        }
        public SQLResult<DataTable> Save(List<StoredValueData> _flows)
        {
            SQLResult<DataTable> _result = new SQLResult<DataTable>();
            // A null or empty list returns at once with no Data and no ErrMessage, and no
            // connection is opened.
            if (_flows == null || _flows.Count == 0)
            {
                return _result;
            }
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Builds rows on the SavingFlows table structure read inside this
                        // transaction, then saves them all with SaveTable; everything commits or
                        // rolls back together.
                        DataTable _table = CreateStoredValueDataTable(_flows, trans);
                        ComEntityBase.SaveTable(_table, trans, "");
                        _result.Data = _table;
                        // Data is set before the commit; if the commit throws, ErrMessage is set
                        // but Data still holds the table.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        _result.ErrMessage = "error from StoredValueDao.Save()" + ex.Message;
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
            }
            return _result;
        }
        public SQLResult<StoredValueData> Save(StoredValueData _storedValueData)
        {
            SQLResult<StoredValueData> _result = new SQLResult<StoredValueData>();
            if (_storedValueData == null)
            {
                return _result;
            }
            // Chooses between Update and Insert by GUID existence. Exist ignores tenant while
            // Update matches tenant and GUID, and an Exist failure reads as false, which leads to
            // Insert. Only the Insert path changes the member balance.
            if (Exist(_storedValueData.Guid).Data)
            {
                _result = Update(_storedValueData);
            }
            else
            {
                _result = Insert(_storedValueData);
            }
            return _result;
        }
        /// <summary>
        /// Update更新
        /// </summary>
        /// <param name="_storedValueData"></param>
        /// <returns></returns>
        public SQLResult<StoredValueData> Update(StoredValueData _storedValueData)
        {
            // The CreateTime column is removed from the row before updating, so the stored
            // creation time is kept.
            string _autoFields = "CreateTime";

            SQLResult<StoredValueData> _result = new SQLResult<StoredValueData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // The target row is found by tenant and GUID, with quotes in the GUID
                        // doubled; branch is not part of the condition.
                        var condi = $"tenantId={_storedValueData.TenantId} and guid='{_storedValueData.Guid?.Replace("'", "''")}'";

                        //更新主表
                        ComEntityBase.Update(CreateStoredValueRow(_storedValueData, _autoFields, null, _trans), condi, _trans);

                        // The catch below does not call Rollback; a failure leaves ErrMessage set
                        // and Data unset.
                        _trans.Commit();

                        _result.Data = _storedValueData;
                    }
                    catch (Exception ex)
                    {
                        _result.ErrMessage = "error from StoredValueDao.Update()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null) _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            
            return _result;
        }

        /// <summary>
        /// 删除储值记录
        /// </summary>
        /// <param name="_storedValueData"></param>
        /// <returns></returns>
        public SQLResult<StoredValueData> Delete(StoredValueData _storedValueData)
        {
            string _tableName = "SavingFlows";

            SQLResult<StoredValueData> _result = new SQLResult<StoredValueData>();

            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        var condi = $"tenantId={_storedValueData.TenantId} and guid='{_storedValueData.Guid?.Replace("'", "''")}'";

                        // Removes every SavingFlows row matching tenant and GUID. The member
                        // balance is not touched, unlike in Insert.
                        ComEntityBase.Delete(_tableName, condi, _trans);
                        _result.Data = _storedValueData;

                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        _trans.Rollback();

                        _result.ErrMessage = "error from StoredValueDao.Delete()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                        }

                        _conn.Dispose();
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="_storedValueData"></param>
        /// <returns></returns>
        public SQLResult<StoredValueData> UpdateUploadState(StoredValueData _storedValueData)
        {
            SQLResult<StoredValueData> _result = new SQLResult<StoredValueData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {

                        // The Guid field may hold several comma-separated GUIDs; QuoteGuidList
                        // turns them into an IN list. Each matching row gets the new UploadState
                        // and has Frequency increased by 1, which GetFilter's frequency cap relies
                        // on.
                        ComEntityBase.Execute($"update SavingFlows set UploadState = {(int)_storedValueData.UploadState},Frequency = Frequency+1 where  tenantId={_storedValueData.TenantId} and branchId={_storedValueData.BranchId} and Guid in ({QuoteGuidList(_storedValueData.Guid)})", _trans);
                        _trans.Commit();

                        _result.Data = _storedValueData;
                    }
                    catch (Exception ex)
                    {
                        _result.ErrMessage = "error from StoredValueDao.UpdateUploadState()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null) _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// 更新退货状态
        /// </summary>
        /// <param name="_storedValueData"></param>
        /// <returns></returns>
        public SQLResult<StoredValueData> UpdateRefundState(StoredValueData _storedValueData)
        {
            SQLResult<StoredValueData> _result = new SQLResult<StoredValueData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {

                        // Updates RefundState for one GUID within the given tenant and branch; the
                        // enum is written as its integer value.
                        ComEntityBase.Execute($"update SavingFlows set RefundState = {(int)_storedValueData.RefundState} where  tenantId={_storedValueData.TenantId} and branchId={_storedValueData.BranchId} and Guid='{_storedValueData.Guid?.Replace("'", "''")}'", _trans);
                        _trans.Commit();

                        _result.Data = _storedValueData;
                    }
                    catch (Exception ex)
                    {
                        _result.ErrMessage = "error from StoredValueDao.UpdateUploadState()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null) _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }

            return _result;
        }




        /// <summary>
        /// 将逗号分隔的GUID列表转换为带引号的SQL字面量列表
        /// </summary>
        /// <param name="_guids"></param>
        /// <returns></returns>
        private static string QuoteGuidList(string _guids)
        {
            // Null or empty input comes back as an empty string.
            if (string.IsNullOrEmpty(_guids))
            {
                return _guids ?? "";
            }

            // Each item is trimmed of spaces and surrounding single quotes, inner quotes are
            // doubled, and the result is re-quoted. For example, " a1 ,'b2'" becomes 'a1','b2'.
            return string.Join(",", _guids.Split(',')
                .Select(g => "'" + g.Trim().Trim('\'').Replace("'", "''") + "'"));
        }

        /// <summary>
        /// 拼接StoredValue选择数据的SQL Statement
        /// </summary>
        /// <param name="_storedValueQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLStatementData GetSQL(StoredValueQuery _storedValueQuery, DbConnection _conn)
        {
            string _sql = "";
            // Action "online" selects the plain SavingFlows query; any other value uses the query
            // joined with Members.
            if (_storedValueQuery.Action == "online")
            {
                _sql = string.Format(m_flowSQL);
            }
            else
            {
                _sql = string.Format(m_storedValueSQL);
            }

            SQLFilterData _filter = GetFilter(_storedValueQuery, _conn);
            // GetFilter always adds the tenant condition for a non-null query, so in practice a
            // WHERE clause is always appended.
            if (_filter != null && !string.IsNullOrEmpty(_filter.Where))
            {
                _sql += " WHERE " + _filter.Where;
            }

            // A caller-supplied OrderBy is appended as given; otherwise results are ordered by
            // tenant and then operation date.
            if (_storedValueQuery != null && !string.IsNullOrEmpty(_storedValueQuery.OrderBy))
            {
                _sql += " Order By " + _storedValueQuery.OrderBy;
            }
            else
            {
                _sql += " Order By a.tenantId,a.operdate";
            }

            if (_storedValueQuery != null)
            {
                // Limit is optional; when set, its value is appended as a limit clause after the
                // ordering.
                if (_storedValueQuery.Limit != null)
                {
                    _sql += " limit "+ _storedValueQuery.Limit.Value.ToString();
                }
            }

            SQLStatementData _statement = new SQLStatementData();
            _statement.SQL = _sql;

            if (_filter != null)
            {
                _statement.Parameters = _filter.Parameters;
            }

            return _statement;
        }

        /// <summary>
        /// 拼接StoredValue Where语句及参数
        /// </summary>
        /// <param name="_storedValueQuery"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter(StoredValueQuery _storedValueQuery, DbConnection _conn)
        {
            // A null query yields no filter, and GetSQL then appends no WHERE clause and sets no
            // parameters.
            if (_storedValueQuery == null)
            {
                return null;
            }

            SQLFilterData _filter = new SQLFilterData();
            StringBuilder _whereBuilder = new StringBuilder();

            // A caller-supplied Where fragment is added first, verbatim, and combined with the
            // other conditions by "and".
            if (!string.IsNullOrEmpty(_storedValueQuery.Where))
            {
                _whereBuilder.Append(" and " + _storedValueQuery.Where);
            }

            // The tenant condition is added for every query, so no read crosses tenants.
            _filter.Parameters.Add(new NpgsqlParameter("@tenantId", _storedValueQuery.TenantId));
            _whereBuilder.Append(" and a.tenantId = @tenantId");

            if (!string.IsNullOrEmpty(_storedValueQuery.PayCardNo))
            {
                _filter.Parameters.Add(new NpgsqlParameter("@payCardNo", _storedValueQuery.PayCardNo));
                _whereBuilder.Append(" and a.PayCardNo = @payCardNo");
            }

            if (!string.IsNullOrEmpty(_storedValueQuery.MemberId))
            {
                _filter.Parameters.Add(new NpgsqlParameter("@memberId", _storedValueQuery.MemberId));
                _whereBuilder.Append(" and a.MemberId = @memberId");
            }

            if (!string.IsNullOrEmpty(_storedValueQuery.TransType))
            {
                _filter.Parameters.Add(new NpgsqlParameter("@transType", _storedValueQuery.TransType));
                _whereBuilder.Append(" and a.TransType = @transType");
            }

            if (_storedValueQuery.OperId != null)
            {
                _filter.Parameters.Add(new NpgsqlParameter("@operId", _storedValueQuery.OperId.Value));
                _whereBuilder.Append(" and a.operId = @operId");
            }

            // A negative UploadState value turns this filter off; zero or higher matches that
            // exact state.
            if ((int)_storedValueQuery.UploadState >= 0)
            {
                _filter.Parameters.Add(new NpgsqlParameter("@status", (int)_storedValueQuery.UploadState));
                _whereBuilder.Append(" and a.UploadState = @status");
            }

            // Any positive Frequency adds the fixed condition frequency <= 10, not the supplied
            // value; for example, Frequency 3 still gives a.frequency <= 10. Frequency is the
            // counter that UpdateUploadState increments.
            if (_storedValueQuery.Frequency>0)
            {
                _whereBuilder.Append(" and a.frequency <= 10");
            }
            // Keeps only rows that have an online id greater than zero.
            if (_storedValueQuery.IsOnlineData)
            {
                _whereBuilder.Append(" and a.onlineid > 0");
            }

            // Dates are inserted as quoted literals with single quotes doubled; the bounds are
            // inclusive at both ends.
            if (!string.IsNullOrEmpty(_storedValueQuery.FromDate))
            {
                _whereBuilder.AppendFormat(" and a.operdate >= '{0}' ", _storedValueQuery.FromDate.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(_storedValueQuery.ToDate))
            {
                _whereBuilder.AppendFormat(" and a.operdate <= '{0}' ", _storedValueQuery.ToDate.Replace("'", "''"));
            }


            string _where = _whereBuilder.ToString();
            if (_where != "")
            {
                // Every fragment starts with " and", so Substring(4) removes that prefix. " and
                // a.tenantId = @tenantId" becomes " a.tenantId = @tenantId".
                _where = _where.Substring(4);
            }

            _filter.Where = _where;

            return _filter;
        }

        /// <summary>
        /// 取得StoredValue折叠定义
        /// </summary>
        /// <returns></returns>
        private List<CollapseData> GetCollapseConfig()
        {
            // One collapse rule maps columns through m_storedValueMapping into the
            // StoredValueTypeData property, with EmptyField "Id" and EmptyValue "0".
            return new List<CollapseData>() {
                //StoredValueStoredValueTypeDetail
                new CollapseData {
                    PropertyName = "StoredValueTypeData",
                    Mapping = m_storedValueMapping,
                    EmptyField = "Id",
                    EmptyValue = "0"
                }
            };
        }

        /// <summary>
        /// 批量新增订单及明细
        /// </summary>
        /// <param name="_flows"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataTable CreateStoredValueDataTable(List<StoredValueData> _flows,NpgsqlTransaction trans)
        {
            // The table structure comes from SavingFlows within the same transaction, so the rows
            // match the live column set.
            DataTable _table = ComEntityBase.GetTableStruct("SavingFlows", trans);

            if (_flows.Count <= 0)
            {
                return _table;
            }
            else
            {
                for (int i = 0; i < _flows.Count; i++)
                {
                    StoredValueData storedValueData = _flows[i];

                    // Each flow becomes a new row of that structure, filled by SetStoredValueRow
                    // just as single-row writes are.
                    DataRow dr = _table.NewRow();
                    SetStoredValueRow(dr, storedValueData);

                    _table.Rows.Add(dr);
                }
                return _table;
            }

        }

        /// <summary>
        /// 根据StoredValueData对象创建DataRow
        /// </summary>
        /// <param name="_storedValueData"></param>
        /// <param name="_exFields"></param>
        /// <param name="_conn"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateStoredValueRow(StoredValueData _storedValueData, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            //1、创建动态数据行
            DataRow _row = ComEntityBase.CreateRow("SavingFlows", _storedValueData.AuxData.Fields,_conn,_trans);

            // Timestamps are written to the passed object as yyyy-MM-dd HH:mm:ss. CreateTime is
            // set only when Id is 0, while UpdateTime is refreshed on every call, so the caller's
            // object changes.
            if (_storedValueData.Id == 0)
            {
                _storedValueData.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            _storedValueData.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            //2、移除自动生成列，如ID,CreateTime,UpdateTime
            SysTool.RemoveColumns(_row.Table, _exFields);

            //3、设置行值
            SetStoredValueRow(_row, _storedValueData);

            return _row;
        }

        /// <summary>
        /// 设置StoredValue行值
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_storedValueData"></param>
        private void SetStoredValueRow(DataRow _row, StoredValueData _storedValueData)
        {
            // Copies fields onto the row by column name. This set is wider than
            // m_storedValueMapping; for example, MemberId, BillNo and UploadState are written here
            // but are not in the read mapping.
            Table.SetValue(_row, "Id", _storedValueData.Id);
            Table.SetValue(_row, "TenantId", _storedValueData.TenantId);
            Table.SetValue(_row, "BranchId", _storedValueData.BranchId);
            Table.SetValue(_row, "MemberId", _storedValueData.MemberId);
            Table.SetValue(_row, "TransType", _storedValueData.TransType);
            Table.SetValue(_row, "PaymentId", _storedValueData.PaymentId);
            Table.SetValue(_row, "PaymentName", _storedValueData.PaymentName);
            Table.SetValue(_row, "PayCardNo", _storedValueData.PayCardNo);
            Table.SetValue(_row, "RefId", _storedValueData.RefId);
            Table.SetValue(_row, "SavingAmount", _storedValueData.SavingAmount);
            Table.SetValue(_row, "RealAmount", _storedValueData.RealAmount);
            Table.SetValue(_row, "RemainSavingAmount", _storedValueData.RemainSavingAmount);
            Table.SetValue(_row, "OperId", _storedValueData.OperId);
            Table.SetValue(_row, "OperDate", _storedValueData.OperDate);
            Table.SetValue(_row, "Memo", _storedValueData.Memo);
            Table.SetValue(_row, "BillNo", _storedValueData.BillNo);
            Table.SetValue(_row, "GUID", _storedValueData.Guid);
            Table.SetValue(_row, "UploadState", _storedValueData.UploadState);
            Table.SetValue(_row, "Frequency", _storedValueData.Frequency);
            Table.SetValue(_row, "RewardAmount", _storedValueData.RewardAmount);
            Table.SetValue(_row, "RewardScore", _storedValueData.RewardScore);
            Table.SetValue(_row, "RewardCoupon", _storedValueData.RewardCoupon);
            Table.SetValue(_row, "RewardCouponStr", _storedValueData.RewardCouponStr);
            Table.SetValue(_row, "RefundState", _storedValueData.RefundState);
            Table.SetValue(_row, "State", _storedValueData.State);
            Table.SetValue(_row, "ErrorMsg", _storedValueData.ErrorMsg);
            Table.SetValue(_row, "OnlineId", _storedValueData.OnlineId);
            Table.SetValue(_row, "DepositPaymentId", _storedValueData.DepositPaymentId);
            Table.SetValue(_row, "DepositPaymentName", _storedValueData.DepositPaymentName);
            Table.SetValue(_row, "DepositAmount", _storedValueData.DepositAmount);
            Table.SetValue(_row, "Price", _storedValueData.Price);
            Table.SetValue(_row, "SavingType", _storedValueData.SavingType);
        }

        /// <summary>
        /// 更新会员账户余额
        /// </summary>
        /// <param name="_storedValueData"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private SQLResult<MemberData> UpdateMemberRemainAmount(StoredValueData _storedValueData,NpgsqlTransaction _trans)
        {
            // MemberInfo must be set on the flow; its balance is written through MemberDao within
            // the caller's transaction.
            MemberData _memberData = _storedValueData.MemberInfo;

            //给Members表更新余额并改动辅助数据Action
            _memberData.AuxData.Fields = "TenantId,Id,SavingRemainAmt";

            Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive.MemberDao _dao = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive.MemberDao();
            // The field list was limited to TenantId, Id and SavingRemainAmt just before this
            // call, and the update joins the Insert transaction.
            SQLResult<MemberData> _result = _dao.Update(_memberData,_trans);
            if (!string.IsNullOrWhiteSpace(_result.ErrMessage))
            {
                // A member update error is turned into an exception so Insert rolls back the flow
                // row as well.
                throw new Exception(_result.ErrMessage);
            }

            return _result;
        }

        /// <summary>
        /// 获取订单关联会员信息并设置于Data或DataList内
        /// </summary>
        /// <param name="query"></param>
        /// <param name="data"></param>
        /// <param name="dataList"></param>
        /// <param name="conn"></param>
        public void AttachMemberInfo(StoredValueQuery query, StoredValueData data, List<StoredValueData> dataList, DbConnection conn)
        {
            //无数据时退出
            if (data == null && dataList.Count == 0)
            {
                // Returns when no single item is given and the list is empty. Callers pass either
                // data or dataList, and the other as null.
                return;
            }

            //构造会员查询条件
            MemberQuery _memberQuery = new MemberQuery();
            // Members are looked up within the query's tenant only.
            _memberQuery.TenantId = query.TenantId;
            
            if (data != null)
            {
                // A single record with no member id (zero or less) is left unchanged.
                if (data.MemberId <= 0)
                {
                    return;
                }
                _memberQuery.MemberId = data.MemberId;
            }
            else
            {
                // For a list, the member ids of all items are collected in one MemberIds set, so
                // one query serves every row.
                _memberQuery.MemberIds = dataList.GetIDS("MemberId", true);
            }

            Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive.MemberDao _memberDao = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive.MemberDao();
            SQLResult<List<MemberData>> _result = _memberDao.Select(_memberQuery);
            // Lookup errors are thrown, and the calling Select method turns them into its own
            // ErrMessage.
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                throw new Exception(_result.ErrMessage);
            }

            List<MemberData> _chList = _result.Data;

            if (data != null)
            {
                // MemberInfo is set only when exactly one member matches; zero or several matches
                // give null.
                data.MemberInfo = _chList.Count == 1 ? _chList[0] : null;
                return;
            }

            // If no members come back, the list items keep whatever MemberInfo they already had.
            if (_chList != null && _chList.Any())
            {
                dataList.ForEach(p => {
                    // Each item takes the first member matching both tenant and member id, or null
                    // when none matches.
                    p.MemberInfo = _chList.Where(t => t.TenantId == p.TenantId && t.MemberId == p.MemberId).FirstOrDefault();
                });
            }   
        }
    }
}
