/*
 * Persists and queries kitchen print tasks in the local KitchenPrintTask table over Npgsql,
 * turning task objects into DataRow or DataTable rows for insert and mapping result rows back to
 * objects. Insert methods use a transaction passed in by the caller, or open their own connection
 * and transaction, and only commit and dispose what they opened themselves. Queries go through
 * GetSQL, which chooses a plain or per-bill grouped select and appends the WHERE clause and
 * parameters built by GetFilter. Task state is moved in SQL: UpdateState sets 1 or 2 as retries
 * accumulate, DeleteTask marks rows -1, and ClearTask deletes rows older than seven days. Failures
 * are logged and reported through ErrMessage or a false return instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Newtonsoft.Json;
using Npgsql;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL
{
    /// <summary>
    /// 厨打任务数据访问层
    /// </summary>
    public class KitchenPrintTaskDao
    {
        #region 1、构造
        /// <summary>
        /// Column-to-property pairs ("column as Property") that Table.ConvertTableToList uses to
        /// fill KitchenPrintTask objects from rows selected by m_SQL.
        /// </summary>
        private String m_Mapping = @"
        id as Id,
        tenantid as TenantId,
        branchid as BranchId,
        billno as BillNo,
        sourcedeskname as SourceDeskName,
        itemnamestr as ItemNameStr,
        printcategory as PrintCategory,
        printtype as PrintType,
        channelinitparamJson as ChannelInitParamJson,
        saleorderdatajson as SaleOrderDataJson,
        billtype as BillType,
        templateid as TemplateId,
        errmsg as ErrMsg,
        state as State,
        retrycount as RetryCount,

        operdate as OperDate";

        /// <summary>
        /// Base select for plain task queries; GetSQL appends the filter built by GetFilter after
        /// it, and the alias a matches that filter.
        /// </summary>
        private String m_SQL = @"select a.*
        from KitchenPrintTask a ";

        private String m_Top10SQL = @"select a.*
        from KitchenPrintTask a ";

        /// <summary>
        /// Mapping for the grouped per-bill rows produced by m_OrderSQL; it has only the grouped
        /// columns plus the earliest operdate, and SelectPage uses it to build
        /// KitchenPrintOrderTask objects.
        /// </summary>
        private String m_OrderMapping = @"
        tenantid as TenantId,
        branchid as BranchId,
        billno as BillNo,
        sourcedeskname as SourceDeskName,

        operdate as OperDate";

        /// <summary>
        /// Collapses tasks to one row per tenant, branch, bill and desk, keeping the earliest
        /// operdate; GetSQL adds the matching GROUP BY after the WHERE clause.
        /// </summary>
        private String m_OrderSQL = @"select a.tenantid,a.branchid,a.billno,a.sourcedeskname,min(operdate)operdate
        from KitchenPrintTask a ";
        #endregion

        #region 2、方法

        #region 01 批量插入任务
        /// <summary>
        /// 批量插入任务
        /// </summary>
        /// <param name="_Data">对象</param>
        /// <param name="_trans">事务</param>
        public SQLResult<List<KitchenPrintTask>> BatchInsert(List<KitchenPrintTask> _Data, NpgsqlTransaction _trans = null)
        {
            // On failure Data stays unset and ErrMessage carries the reason; callers check that
            // rather than catch exceptions.
            SQLResult<List<KitchenPrintTask>> InsResult = new SQLResult<List<KitchenPrintTask>>();

            // True only when this method opened the connection and transaction, so commit and
            // disposal are left to the caller whenever a transaction is passed in.
            bool useSelfTrans = false;

            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                // Opening a transaction when none is supplied means the whole batch is written as
                // a unit on this method's own connection.
                _trans = conn.BeginTransaction();
                useSelfTrans = true;
            }
            try
            {
                // The table follows the KitchenPrintTask structure read through the same
                // transaction, and SaveTable writes every row in one call.
                DataTable dt = CreateTable(_Data, _trans);
                ComEntityBase.SaveTable(dt, _trans);
                // The returned list is the same list the caller passed in.
                InsResult.Data = _Data;
                //提交事务
                if (useSelfTrans)
                    _trans.Commit();
                return InsResult;
            }
            catch (Exception ex)
            {
                //回滚
                if (_trans != null)
                    _trans.Rollback();
                // The full input list is serialized into the error log so the failed batch can be
                // inspected.
                GLog.Instance.WriteLog("厨打任务批量插入异常BatchInsert，_Data:：" + JsonConvert.SerializeObject(_Data) + ",信息：" + ex.ToString(), GLogEnum.error);
                // The rollback above also applies to a transaction supplied by the caller, undoing
                // the caller's earlier work in it as well.
                InsResult.ErrMessage = "error from KitchenPrintTaskDao.BatchInsert()" + ex.Message;
                return InsResult;
            }
            finally
            {
                // A caller-supplied transaction and its connection are left open for the caller to
                // finish.
                if (_trans != null && useSelfTrans)
                    _trans.Dispose();
                if (conn != null && useSelfTrans)
                    conn.Dispose();
            }
        }
        #endregion

        #region 02 插入单据
        /// <summary>
        /// 插入单据信息
        /// </summary>
        /// <param name="_noteData">销售单据明细</param>
        /// <param name="_trans">事务对象</param>
        public SQLResult<KitchenPrintTask> Insert(KitchenPrintTask _noteData, NpgsqlTransaction _trans = null)
        {
            // Follows the same transaction ownership rules as BatchInsert, but for one task built
            // by CreateRow.
            SQLResult<KitchenPrintTask> InsResult = new SQLResult<KitchenPrintTask>();
            bool useSelfTrans = false;

            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                useSelfTrans = true;
            }
            try
            {
                // Insert passes an empty _exFields and a null SqlConnection, so the row is created
                // through the transaction alone.
                ComEntityNpgsql.Insert(CreateRow(_noteData, "", null, _trans), _trans);
                if (useSelfTrans)
                    _trans.Commit();
                // Data is set only after the insert succeeds (and commits, when the transaction is
                // owned here), so a failure leaves it unset.
                InsResult.Data = _noteData;
                return InsResult;
            }
            catch (Exception ex)
            {
                //回滚
                if (_trans != null)
                    _trans.Rollback();
                // On failure any transaction in use is rolled back, including one passed in by the
                // caller, and the task is logged as JSON.
                GLog.Instance.WriteLog("厨打任务插入异常Insert，_noteData:：" + JsonConvert.SerializeObject(_noteData) + ",信息：" + ex.ToString(), GLogEnum.error);
                InsResult.ErrMessage = "error from KitchenPrintTaskDao.Insert()" + ex.Message;
                return InsResult;
            }
            finally
            {
                if (_trans != null && useSelfTrans)
                    _trans.Dispose();
                if (conn != null && useSelfTrans)
                    conn.Dispose();
            }
        }
        #endregion

        //新增一行 创建DataRow
        private DataRow CreateRow(KitchenPrintTask _data, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            // Builds one row for a single insert; both timestamps are taken from the local clock
            // here, ignoring any OperDate on the input object.
            DataRow saleNoteRow = ComEntityBase.CreateRow("KitchenPrintTask", _conn, _trans);
            // _exFields names columns removed from the row's table before values are filled in.
            SysTool.RemoveColumns(saleNoteRow.Table, _exFields);

            Table.SetValue(saleNoteRow, "Id", _data.Id);
            Table.SetValue(saleNoteRow, "TenantId", _data.TenantId);
            Table.SetValue(saleNoteRow, "BranchId", _data.BranchId);
            Table.SetValue(saleNoteRow, "BillNo", _data.BillNo);
            Table.SetValue(saleNoteRow, "SourceDeskName", _data.SourceDeskName);
            Table.SetValue(saleNoteRow, "ItemNameStr", _data.ItemNameStr);
            Table.SetValue(saleNoteRow, "PrintCategory", _data.PrintCategory);
            Table.SetValue(saleNoteRow, "ChannelInitParamJson", _data.ChannelInitParamJson);
            Table.SetValue(saleNoteRow, "BackUpChannelInitParamJson", _data.BackUpChannelInitParamJson);
            Table.SetValue(saleNoteRow, "SaleOrderDataJson", _data.SaleOrderDataJson);
            Table.SetValue(saleNoteRow, "BillType", _data.BillType);
            Table.SetValue(saleNoteRow, "TemplateId", _data.TemplateId);
            Table.SetValue(saleNoteRow, "PrintType", _data.PrintType);
            Table.SetValue(saleNoteRow, "RetryCount", _data.RetryCount);
            Table.SetValue(saleNoteRow, "ErrMsg", _data.ErrMsg);
            Table.SetValue(saleNoteRow, "State", _data.State);

            // OperDate is stored as text in yyyy-MM-dd HH:mm:ss form; the date filters, the
            // grouped min(operdate) and ClearTask all compare against this column.
            Table.SetValue(saleNoteRow, "OperDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Table.SetValue(saleNoteRow, "LastOperDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            return saleNoteRow;
        }

        //  新增所有行 创建DataTable,Bluk批量插入方式需要
        private DataTable CreateTable(List<KitchenPrintTask> list, NpgsqlTransaction trans)
        {
            // Returns the table structure even for an empty list, so SaveTable receives a valid
            // table with no rows.
            DataTable table = ComEntityBase.GetTableStruct("KitchenPrintTask", trans);
            if (list.Count() <= 0)
            {
                return table;
            }

            foreach (var data in list)
            {
                DataRow saleNoteRow = table.NewRow();

                // A tenant or branch of 0 falls back to the logged-in operator's; for example
                // TenantId 0 is stored as SysEnvironment.LoginData.OperatorData.TenantId, while a
                // non-zero value is kept.
                Table.SetValue(saleNoteRow, "TenantId", data.TenantId == 0 ? SysEnvironment.LoginData.OperatorData.TenantId : data.TenantId);
                Table.SetValue(saleNoteRow, "BranchId", data.BranchId == 0 ? SysEnvironment.LoginData.OperatorData.BranchId : data.BranchId);
                Table.SetValue(saleNoteRow, "BillNo", data.BillNo);
                Table.SetValue(saleNoteRow, "SourceDeskName", data.SourceDeskName);
                Table.SetValue(saleNoteRow, "ItemNameStr", data.ItemNameStr);
                // Enum fields are cast to int here because they are stored as integer columns,
                // matching the integer comparisons used in GetFilter and the update statements.
                Table.SetValue(saleNoteRow, "PrintCategory", (int)data.PrintCategory);
                Table.SetValue(saleNoteRow, "ChannelInitParamJson", data.ChannelInitParamJson);
                Table.SetValue(saleNoteRow, "BackUpChannelInitParamJson", data.BackUpChannelInitParamJson);
                Table.SetValue(saleNoteRow, "SaleOrderDataJson", data.SaleOrderDataJson);
                Table.SetValue(saleNoteRow, "BillType", (int)data.BillType);
                Table.SetValue(saleNoteRow, "TemplateId", data.TemplateId);
                Table.SetValue(saleNoteRow, "PrintType", (int)data.PrintType);
                Table.SetValue(saleNoteRow, "RetryCount", data.RetryCount);
                Table.SetValue(saleNoteRow, "ErrMsg", data.ErrMsg);
                Table.SetValue(saleNoteRow, "State", (int)data.State);
                // Every row in the batch gets the current local time, so all tasks of one call
                // share nearly the same OperDate.
                Table.SetValue(saleNoteRow, "OperDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                Table.SetValue(saleNoteRow, "LastOperDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                table.Rows.Add(saleNoteRow);
            }
            return table;
        }

        #region 13 获取SQL
        /// <summary>
        /// 获取SQL
        /// </summary>
        /// <param name="_noteQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLStatementData GetSQL(KitchenPrintTaskQuery _noteQuery, DbConnection _conn)
        {
            // Assembles the statement as base select, then WHERE, then any GROUP BY/ORDER BY, then
            // LIMIT, so the limit counts grouped rows when Action is "order".
            String sqlText = "";
            string end = "";
            // Action "order" switches to the grouped per-bill query, newest first by each bill's
            // earliest operdate; any other value gives the plain ungrouped select.
            if (_noteQuery.Action == "order")
            {
                sqlText = m_OrderSQL;
                end = " group by a.tenantid,a.branchid,a.billno,a.sourcedeskname   order by operdate desc";
            }
            else
            {
                sqlText = m_SQL;
            }

            SQLFilterData filter = GetFilter(_noteQuery, _conn);
            // GetFilter always adds the tenant condition for a non-null query, so the WHERE and
            // the grouping tail are appended in that case.
            if (filter != null && !String.IsNullOrEmpty(filter.Where))
                sqlText = sqlText + " WHERE " + filter.Where + end;

            // GetCount of 0 or less returns all matching rows; for example GetCount 10 adds "
            // limit 10 ".
            if (_noteQuery.GetCount > 0)
            {
                sqlText += string.Format(" limit {0} ", _noteQuery.GetCount);
            }
            SQLStatementData sqlStat = new SQLStatementData();
            sqlStat.SQL = sqlText;

            // Parameter names in the SQL text come from GetFilter, so the parameters must travel
            // with the statement.
            if (filter != null)
                sqlStat.Parameters = filter.Parameters;

            return sqlStat;
        }

        /// <summary>
        /// Builds an AND-joined condition list with one Npgsql parameter per active filter; a null
        /// query yields no filter at all.
        /// </summary>
        private SQLFilterData GetFilter(KitchenPrintTaskQuery _noteQuery, DbConnection _conn)
        {
            if (_noteQuery == null)
            {
                return null;
            }

            SQLFilterData sqlFilter = new SQLFilterData();

            StringBuilder sbRet = new StringBuilder();


            // The tenant filter is always applied, even when TenantId is 0.
            sqlFilter.Parameters.Add(new NpgsqlParameter("@tenantId", _noteQuery.TenantId));
            sbRet.Append("  a.tenantId = @tenantId ");

            if (_noteQuery.BranchId > 0)
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@branchId", _noteQuery.BranchId));
                sbRet.Append(" and a.branchId = @branchId");
            }

            // Any state of -1 or above is filtered on, including -1 for rows marked by DeleteTask;
            // a value below -1 turns the state filter off.
            if ((int)_noteQuery.State >= -1)
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@state", (int)_noteQuery.State));
                sbRet.Append(" and a.state = @state");
            }

            if (!string.IsNullOrWhiteSpace(_noteQuery.OrderNo))
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@orderNo", _noteQuery.OrderNo));
                sbRet.Append(" and a.billno = @orderNo");
            }

            if (!string.IsNullOrWhiteSpace(_noteQuery.DeskName))
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@deskName", _noteQuery.DeskName));
                sbRet.Append(" and a.sourcedeskname = @deskName");
            }

            // A Retrycount of 0 or less means no retry-count filter; a positive value matches that
            // exact count.
            if (_noteQuery.Retrycount > 0)
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@retrycount", _noteQuery.Retrycount));
                sbRet.Append(" and a.retrycount = @retrycount");
            }

            // The dates are bound as strings, giving an inclusive start and an exclusive end
            // against the text operdate column.
            if (!string.IsNullOrWhiteSpace(_noteQuery.DateStart))
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@dateStart", _noteQuery.DateStart));
                sbRet.Append(" and a.operdate >= @dateStart");
            }

            if (!string.IsNullOrWhiteSpace(_noteQuery.DateEnd))
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@dateEnd", _noteQuery.DateEnd));
                sbRet.Append(" and a.operdate < @dateEnd");
            }


            // Substring(4) drops the first four characters of the builder text, so "  a.tenantId =
            // @tenantId " becomes "tenantId = @tenantId ", which still resolves because only one
            // table is queried.
            string where = sbRet.ToString();
            if (where != "")
            {
                where = where.Substring(4);
            }

            sqlFilter.Where = where;
            return sqlFilter;
        }
        #endregion

        #region 14 获得集合
        /// <summary>
        /// 获得集合
        /// </summary>
        /// <param name="_query">查询对象</param>
        public SQLResult<List<KitchenPrintTask>> Select(KitchenPrintTaskQuery _query)
        {
            // Opens its own connection per call and disposes it in finally, whether or not the
            // query succeeds.
            SQLResult<List<KitchenPrintTask>> result = new SQLResult<List<KitchenPrintTask>>();

            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlStat = GetSQL(_query, conn);
                DataTable dt = ComEntityBase.Select(sqlStat.SQL, sqlStat.Parameters, conn).Table;
                // Rows are mapped through m_Mapping, so only the columns listed there reach the
                // returned objects.
                result.Data = Table.ConvertTableToList<KitchenPrintTask>(dt, m_Mapping);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from KitchenPrintTaskDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 取厨打异常数量
        /// </summary>
        public SQLResult<int> SelectAbNormalCount()
        {
            // Counts state 2 tasks for the logged-in tenant; state 2 is what UpdateState writes
            // once a task's stored retry count is above 2.
            SQLResult<int> result = new SQLResult<int>();

            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                object obj = ComEntitySQL.Select(string.Format(@"select count(*)   from  kitchenprinttask where tenantid={0} and state=2 ", SysEnvironment.LoginData.OperatorData.TenantId), conn).Value;
                // A null or blank scalar is read as 0; otherwise the text is parsed, and a parse
                // failure ends up in ErrMessage.
                result.Data = obj == null || string.IsNullOrWhiteSpace(obj.ToString()) ? 0 : int.Parse(obj.ToString());
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from KitchenPrintTaskDao.SelectAbNormalCount():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 厨打失败是否开启备机打印
        /// 取备机打印标志
        /// </summary>
        public SQLResult<int> SelectBackUpPrint()
        {
            // Runs the same state 2 count for the logged-in tenant as SelectAbNormalCount and
            // returns the count itself.
            SQLResult<int> result = new SQLResult<int>();

            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                object obj = ComEntitySQL.Select(string.Format(@"select count(*) from  kitchenprinttask where tenantid={0} and state=2 ", SysEnvironment.LoginData.OperatorData.TenantId), conn).Value;
                result.Data = obj == null || string.IsNullOrWhiteSpace(obj.ToString()) ? 0 : int.Parse(obj.ToString());
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from KitchenPrintTaskDao.SelectAbNormalCount():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 获得集合(查询异常订单)
        /// </summary>
        /// <param name="_query">查询对象</param>
        public SQLResult<List<KitchenPrintTask>> SelectOrder(KitchenPrintTaskQuery _query)
        {
            // The query object is written to the debug log as JSON before running.
            GLog.Instance.WriteLog(string.Format("SelectOrder查询厨打任务数据where:{0}", JsonConvert.SerializeObject(_query)), GLogEnum.debug);
            SQLResult<List<KitchenPrintTask>> result = new SQLResult<List<KitchenPrintTask>>();

            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Uses the same GetSQL path as Select; the grouped per-bill form is chosen only
                // when the query's Action is "order".
                SQLStatementData sqlStat = GetSQL(_query, conn);
                DataTable dt = ComEntityBase.Select(sqlStat.SQL, sqlStat.Parameters, conn).Table;
                result.Data = Table.ConvertTableToList<KitchenPrintTask>(dt, m_Mapping);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from KitchenPrintTaskDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }
        #endregion

        #region 15 分页查询
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="_query">查询对象</param>
        /// <param name="_pageIndex">页数</param>
        /// <param name="_pageSize">每页行数</param>
        public PaginationResult<List<KitchenPrintOrderTask>> SelectPage(KitchenPrintTaskQuery _query, int _pageIndex, int _pageSize)
        {
            // The query is logged at info level as JSON before paging.
            GLog.Instance.WriteLog(string.Format("查询厨打异常订单数据page:{0}", JsonConvert.SerializeObject(_query)), GLogEnum.info);

            PaginationResult<List<KitchenPrintOrderTask>> result = new PaginationResult<List<KitchenPrintOrderTask>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // A page size of 0 falls back to 5 rows per page; other values, including negative
                // ones, are passed through unchanged.
                if (_pageSize == 0) _pageSize = 5;
                SQLStatementData sqlStat = GetSQL(_query, conn);
                // The paged result from SelectPage is converted with m_OrderMapping into
                // KitchenPrintOrderTask objects, which fits the grouped "order" query.
                result = Entity.ConvertToPaginationResult<KitchenPrintOrderTask>(ComEntityNpgsql.SelectPage(sqlStat.SQL, sqlStat.Parameters, _pageIndex, _pageSize, true, conn), m_OrderMapping);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from KitchenPrintTaskDao.SelectPage():" + ex.Message;
                // The paging arguments are appended to the error text to show which page request
                // failed.
                result.ErrMessage += string.Format("出错时的参数pageIndex[{0}]pageSize[{1}]", _pageIndex, _pageSize);
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }
        #endregion


        /// <summary>
        /// 更新打印任务状态
        /// </summary>
        /// <param name="taskId">任务Id</param>
        /// <param name="state">状态</param>
        /// <returns>结果</returns>
        public bool UpdateState(long tenantId, long taskId, KitchenTaskState state, string errMsg = "", int retryCount = 1)
        {
            // Every call is logged with the incoming values before the update runs.
            GLog.Instance.WriteLog(string.Format("厨打任务更新状态，tenantId:{0},taskId:：{1}，state：{2},errMsg:{3}，retryCount：{4}", tenantId, taskId, (int)state, errMsg, retryCount), GLogEnum.info);
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    // Task id and tenant id are formatted into the WHERE text, so a single task of
                    // that tenant is targeted.
                    string str_where = string.Format(@" id={0} and tenantId={1} ", taskId, tenantId);

                    string currTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The new state is decided in SQL from the stored retry count before the
                    // increment: a stored 3 with retryCount 1 gives state 2 and count 4, while a
                    // stored 2 gives state 1 and count 3, and the next call then reaches state 2.
                    using (NpgsqlCommand cmd = new NpgsqlCommand(string.Format(@"update KitchenPrintTask set state= (case when retrycount>2 then 2 else 1 end),errmsg=@errMsg,retrycount=retrycount+{0},lastoperdate='{1}'  where {2}", retryCount, currTime, str_where), conn, tran))
                    {
                        // A null errMsg is stored as an empty string, replacing the previous
                        // errmsg.
                        cmd.Parameters.Add(new NpgsqlParameter("@errMsg", errMsg ?? ""));
                        cmd.ExecuteNonQuery();
                    }

                    tran.Commit();
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog(string.Format("厨打任务更新状态失败，taskId:：{0},信息：{1}", taskId, ex.ToString()), GLogEnum.error);
                    // Returns false after logging; the transaction is disposed uncommitted by the
                    // using block, which discards the update.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 删除厨打任务
        /// </summary>
        /// <param name="tenantId">租户Id</param>
        /// <param name="orderNo">订单Id</param>
        /// <returns></returns>
        public bool DeleteTask(long tenantId, long taskId, string orderNo = "", string remark = "成功")
        {
            // Marks tasks with state -1 and keeps the rows; removing them from the table is left
            // to ClearTask.
            GLog.Instance.WriteLog(string.Format("厨打任务删除，tenantId:{0},taskId:：{1},orderNo:{2},remark:{3}", tenantId, taskId, orderNo, remark), GLogEnum.info);
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    // With an orderNo, the condition switches to every task of that bill for the
                    // tenant, and taskId no longer limits the update.
                    string str_where = string.Format(@" id={0} and tenantId={1} ", taskId, tenantId);
                    if (!string.IsNullOrWhiteSpace(orderNo))
                        str_where = string.Format(@" billno=@orderNo and tenantId={0} ", tenantId);

                    string currTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The errmsg becomes "(remark)" followed by the old text; in PostgreSQL a NULL
                    // errmsg makes the whole concatenation NULL.
                    using (NpgsqlCommand cmd = new NpgsqlCommand(@"update KitchenPrintTask set state=-1,errmsg= '(' || @remark || ')'|| errmsg,lastoperdate='" + currTime + @"'  where " + str_where, conn, tran))
                    {
                        cmd.Parameters.Add(new NpgsqlParameter("@remark", remark ?? ""));
                        // @orderNo is added only when the bill condition is in use, so the
                        // parameter list matches the WHERE text.
                        if (!string.IsNullOrWhiteSpace(orderNo))
                            cmd.Parameters.Add(new NpgsqlParameter("@orderNo", orderNo));
                        cmd.ExecuteNonQuery();
                    }

                    tran.Commit();
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog(string.Format("厨打任务删除失败，taskId:：{0},信息：{1}", taskId, ex.ToString()), GLogEnum.error);
                    // The using blocks dispose the uncommitted transaction and the connection
                    // after the false return.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 清理历史数据
        /// </summary>
        /// <returns></returns>
        public bool ClearTask()
        {
            GLog.Instance.WriteLog("清理一周前厨打异常数据", GLogEnum.info);
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    // The cutoff is seven days before the current local time, in the same
                    // yyyy-MM-dd HH:mm:ss text form as operdate, so string comparison orders them
                    // by time.
                    string currTime = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss");
                    string str_where = " operdate<'" + currTime + "' ";
                    // Deletes rows for all tenants and every state whose operdate is older than
                    // the cutoff.
                    ComEntityBase.Execute(@"delete from KitchenPrintTask  where " + str_where, tran);

                    tran.Commit();
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog("厨打任务清理一周前数据失败,信息：" + ex.ToString(), GLogEnum.error);
                    // Returns false after logging; nothing is committed, so no rows are removed.
                    return false;
                }
            }
            return true;
        }
        #endregion
    }

}
