/*
 * Reads and writes table lock records in the TableLocks database table, which the lock methods
 * look up by desk name and which hold a lock state, reason, time, operator code and IP. The query
 * methods share GetSQL, which takes the base select, adds the WHERE text and parameters built by
 * GetFilter and an ORDER BY. They then map the rows to TableLockData, filling the nested
 * LockedInfo through the collapse list from GetCollapseConfig. Each lock and unlock method opens
 * its own connection and transaction and counts the rows for the desk name. If there are any it
 * updates them in place; if there are none, only Locked adds a record, through Insert on the same
 * transaction. CleanLocked resets the state column of every row in one statement.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk
{
    /// <summary>
    /// TableLockDao , TableLockDao 数据访问类的接口
    /// </summary>
    public class TableLockDao
    {
        /// <summary>
        /// Column-to-property mapping for whole TableLockData rows: each entry is "column as
        /// Property", so the database Id is read into TableLockId and the Locked_* columns keep
        /// their names here.
        /// </summary>
        private readonly string m_tablelockMapping = @"tenantId as TenantId,
        BranchId as BranchId,
        DeskId as DeskId,
        DeskName as DeskName,
        Id as TableLockId,

        Locked_State as Locked_State,
        Locked_Reason as Locked_Reason,
        Locked_LockedTime as Locked_LockedTime,
        Locked_OperCode as Locked_OperCode,
        Locked_IP as Locked_IP";

        /// <summary>
        /// Mapping for LockedData: the same Locked_* columns with the prefix dropped, so
        /// Locked_State fills State, Locked_IP fills IP and so on. It is used both by
        /// GetCollapseConfig and directly by SelectLockedData.
        /// </summary>
        private readonly string m_tablelock_lockedMapping = @"Locked_State as State,
        Locked_Reason as Reason,    
        Locked_LockedTime as LockedTime,
        Locked_OperCode as OperCode,
        Locked_IP as IP";

        /// <summary>
        /// Base select for the list queries; the alias "a" is what GetFilter's conditions and the
        /// default ORDER BY in GetSQL refer to.
        /// </summary>
        private readonly string m_deskSQL = @"select *
        from TableLocks a ";
        /// <summary>
        /// TableLockDao
        /// </summary>
        public TableLockDao()
        {

        }

        /// <summary>
        /// 根据桌台Id获取桌台实体 SelectById
        /// </summary>
        /// <param name="_deskQuery"></param>
        /// <returns></returns>
        public SQLResult<TableLockData> SelectById(TableLockQuery _deskQuery)
        {
            // The result object carries either Data or ErrMessage back to the caller instead of an
            // exception.
            SQLResult<TableLockData> sr = new SQLResult<TableLockData>();
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                //获取折叠属性
                List<CollapseData> collapseConfig = GetCollapseConfig();

                //拼接SQL
                var sqlData = GetSQL(_deskQuery, conn);

                //查询
                DataRow row = ComEntitySQL.Select(sqlData.SQL, sqlData.Parameters, conn).Row;

                //转为对象
                sr.Data = Table.ConvertRowToData<TableLockData>(row, m_tablelockMapping, null, collapseConfig);
            }
            catch (Exception ex)
            {
                // Any failure in building, querying or mapping ends here, leaving Data unset, so
                // callers have to check ErrMessage.
                sr.ErrMessage = "error from TableLockDao.SelectById():" + ex.Message;
            }
            finally
            {
                // The connection is disposed on both the success and the failure path.
                conn.Dispose();
            }
            return sr;
        }

        /// <summary>
        /// 根据条件获取桌台列表SelectById
        /// </summary>
        /// <param name="_deskQuery"></param>
        /// <returns></returns>
        public SQLResult<List<TableLockData>> Select(TableLockQuery _deskQuery)
        {
            SQLResult<List<TableLockData>> sr = new SQLResult<List<TableLockData>>();
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                //获取折叠属性
                List<CollapseData> collapseConfig = GetCollapseConfig();

                //拼接SQL
                var sqlData = GetSQL(_deskQuery, conn);

                //查询
                DataTable table = ComEntitySQL.Select(sqlData.SQL, sqlData.Parameters, conn).Table;

                //转换
                sr.Data = Table.ConvertTableToList<TableLockData>(
                    table
                    , m_tablelockMapping
                    , null
                    , collapseConfig);
            }
            catch (Exception ex)
            {
                // On failure Data stays unset and only ErrMessage is filled.
                sr.ErrMessage = "error from TableLockDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sr;
        }


        /// <summary>
        /// 根据条件获取桌台列表SelectById
        /// </summary>
        /// <param name="_deskQuery"></param>
        /// <returns></returns>
        public PaginationResult<List<TableLockData>> SelectPage(TableLockQuery _deskQuery, int _pageIndex, int _pageSize,
            bool _isGetRecCount)
        {
            // _pageIndex, _pageSize and _isGetRecCount are passed unchanged to
            // ComEntityNpgsql.SelectPage, which applies them to the same ordered SQL that Select
            // uses.
            PaginationResult<List<TableLockData>> sr = new PaginationResult<List<TableLockData>>();
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                //获取折叠属性
                List<CollapseData> collapseConfig = GetCollapseConfig();

                //拼接SQL
                var sqlData = GetSQL(_deskQuery, conn);

                //查询
                sr = Entity.ConvertToPaginationResult<TableLockData>(
                        ComEntityNpgsql.SelectPage(sqlData.SQL, sqlData.Parameters, _pageIndex, _pageSize
                                                    , _isGetRecCount, conn)
                         , m_tablelockMapping, collapseConfig);
            }
            catch (Exception ex)
            {
                // If the exception occurs before the converted result is assigned, the result
                // created at the start is returned with only this message set.
                sr.ErrMessage = "error from TableLockDao.SelectPage():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sr;
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="tableLockData"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public SQLResult<TableLockData> Insert(TableLockData tableLockData, Npgsql.NpgsqlTransaction _trans = null)
        {
            SQLResult<TableLockData> sr = new SQLResult<TableLockData>();
            bool isLocalTrans = false;
            Npgsql.NpgsqlConnection localConn = null;
            // With no transaction passed in, Insert opens its own connection and transaction and
            // owns committing, rolling back and disposing them. With a caller's transaction, as
            // Locked passes one, all of that is left to the caller.
            if (_trans == null)
            {
                localConn = SysConnection.GetNpgsqlConnectionSql();
                _trans = localConn.BeginTransaction();
                isLocalTrans = true;
            }
            try
            {
                //主副表数据插入
                ComEntityNpgsql.Insert(CreateTableLockRow(tableLockData, _trans), _trans);

                //提交
                if (isLocalTrans)
                {
                    // Commits only a transaction this method opened; a caller's transaction stays
                    // open so more statements can join it.
                    _trans.Commit();
                }

                //传回对象
                sr.Data = tableLockData;
            }
            catch (Exception ex)
            {
                // A caller's transaction is not rolled back here; the failure is reported through
                // ErrMessage and the caller decides.
                if (_trans != null && isLocalTrans)
                {
                    _trans.Rollback();
                }
                // An exception message containing "iu_billNo" is turned into the fixed
                // duplicate-number message; any other failure keeps the database text.
                if (ex.Message.IndexOf("iu_billNo") >= 0)
                {
                    sr.ErrMessage = "单号不能重复!";
                }
                else
                {
                    sr.ErrMessage = "error from TableLockDao.Insert()" + ex.Message;
                }
            }
            finally
            {
                // localConn is non-null exactly when isLocalTrans is true, so both are disposed
                // together only on the local path.
                if (_trans != null && isLocalTrans)
                {
                    _trans.Dispose();
                    localConn.Dispose();
                }
            }
            // On success Data is the same object that was passed in, including any LockedInfo that
            // CreateTableLockRow added.
            return sr;
        }

        /// <summary>
        /// SelectLocked
        /// </summary>
        /// <param name="deskName"></param>
        /// <returns></returns>
        public SQLResult<LockedData> SelectLockedData(string deskName)
        {
            SQLResult<LockedData> sr = new SQLResult<LockedData>();
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Desk name is escaped and embedded in the SQL text, and matched exactly, unlike
                // the substring match GetFilter uses for DeskName.
                var sql = $@"select Locked_State, Locked_Reason,Locked_LockedTime,Locked_OperCode,Locked_IP from TableLocks where DeskName='{EscapeSqlText(deskName)}'";
                // Only the single Row of the result is used.
                DataRow row = ComEntitySQL.Select(sql, conn).Row;

                //转为对象
                sr.Data = Table.ConvertRowToData<LockedData>(row, m_tablelock_lockedMapping, null);
            }
            catch (Exception ex)
            {
                sr.ErrMessage = "error from TableLockDao.SelectLocked():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sr;
        }

        /// <summary>
        /// 锁定
        /// </summary>
        /// <param name="deskName"></param>
        /// <param name="tableLockType"></param>
        /// <param name="lockReason"></param>
        /// <param name="operCode"></param>
        /// <returns></returns>
        public SQLResult<bool> Locked(string deskName, TableLockType tableLockType, string lockReason = "", string operCode = "")
        {
            SQLResult<bool> res = new SQLResult<bool>();
            // Connection and transaction live in using blocks, so both are released when the
            // method returns on either path.
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        //客户端日期
                        var clientatetime = SysEnvironment.WorkTime;
                        //当前操作员
                        var userCode = operCode;
                        // IP of this machine, written into Locked_IP.
                        var localIp = SysTool.GetLocalIp();
                        // An empty or null operCode falls back to the logged-in user's code, or ""
                        // when there is no login data.
                        if (string.IsNullOrEmpty(userCode))
                        {
                            userCode = SysEnvironment.LoginData?.OperatorData?.UserCode ?? "";
                        }

                        // Counting inside the transaction means the existence check and the
                        // following update or insert run on the same connection and commit
                        // together.
                        var dr = ComEntitySQL.Select(string.Format("select count(1) from TableLocks where DeskName = '{0}' ",
                                    EscapeSqlText(deskName)), tran).Row;
                        // count() comes back as a 64-bit integer, hence the cast to long. With a
                        // count of 1 or more, every row with that desk name gets the new state,
                        // time, operator, IP and reason. With 0 or no row, a new record is
                        // inserted.
                        if (dr != null && (long)dr[0] > 0)
                        {
                            //存在则更新
                            ComEntitySQL.Execute(string.Format(@"update TableLocks set Locked_State ={1},Locked_LockedTime ='{2}',Locked_OperCode ='{3}',Locked_IP ='{4}',Locked_Reason ='{5}' where DeskName = '{0}'",
                                   EscapeSqlText(deskName), (int)tableLockType, EscapeSqlText(clientatetime), EscapeSqlText(userCode), EscapeSqlText(localIp), EscapeSqlText(lockReason)), tran);
                        }
                        else
                        {
                            // New records get DeskId 0 and take tenant and branch from the current
                            // login, so lookups by desk name are what find them later.
                            var lockData = new TableLockData
                            {
                                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                                TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode,
                                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                                BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode,
                                DeskId = 0,
                                DeskName = deskName,
                                LockedInfo = new LockedData()
                                {
                                    State = tableLockType,
                                    LockedTime = clientatetime,
                                    OperCode = userCode,
                                    IP = localIp,
                                    Reason = lockReason,
                                }
                            };
                            //不存在插入记录
                            var rs = Insert(lockData, tran);
                            // Insert reports failures through its result rather than throwing, so
                            // its message is copied here.
                            res.ErrMessage = rs.ErrMessage;
                        }

                        // One commit covers whichever of the update or insert ran.
                        tran.Commit();
                        res.Data = true;
                    }
                    catch (Exception ex)
                    {
                        // An exception skips the commit, so nothing from this call is committed,
                        // and Data is false.
                        res.ErrMessage = "error from TableLockDao.Locked()" + ex.Message;
                        res.Data = false;
                    }
                    finally
                    {
                        tran?.Dispose();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 解锁（仅网台机）
        /// </summary>
        /// <param name="deskName"></param>
        /// <returns></returns>
        public SQLResult<bool> UnlockedWct(string deskName)
        {
            SQLResult<bool> res = new SQLResult<bool>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        //客户端日期
                        var clientatetime = SysEnvironment.WorkTime;
                        //当前操作员
                        var userCode = "0000";
                        var localIp = SysTool.GetLocalIp();
                        if (SysEnvironment.LoginData != null && SysEnvironment.LoginData.OperatorData != null)
                        {
                            userCode = SysEnvironment.LoginData.OperatorData.UserCode ?? "";
                        }

                        var dr = ComEntitySQL.Select(string.Format("select count(1) from TableLocks where DeskName = '{0}' ",
                                    EscapeSqlText(deskName)), tran).Row;
                        // Only rows whose state is 2, 3 or 4 are set back to None. Rows in other
                        // states, and desk names with no row, are left as they are, yet the call
                        // still reports Data true. Locked_Reason is not changed.
                        if (dr != null && (long)dr[0] > 0)
                        {
                            //存在则更新
                            //网台解锁必须是状态 2、3 或者 4 的才可以解锁
                            ComEntitySQL.Execute(string.Format(@"update TableLocks set Locked_State ={1},Locked_LockedTime ='{2}',Locked_OperCode ='{3}',Locked_IP ='{4}'  where DeskName = '{0}' and Locked_State in (2,3,4)",
                                   EscapeSqlText(deskName), (int)TableLockType.None, EscapeSqlText(clientatetime), EscapeSqlText(userCode), EscapeSqlText(localIp)), tran);
                        }
                        // Commits even when no row matched, since the count check and update are
                        // the only statements.
                        tran.Commit();
                        res.Data = true;
                    }
                    catch (Exception ex)
                    {
                        // Any exception leaves the transaction uncommitted and returns Data false.
                        res.ErrMessage = "error from TableLockDao.UnlockedWct()" + ex.Message;
                        res.Data = false;
                    }
                    finally
                    {
                        tran?.Dispose();
                    }
                }
            }
            return res;
        }
        
        /// <summary>
        /// 解锁（只有3.0pos）
        /// </summary>
        /// <param name="deskName"></param>
        /// <param name="_useCode"></param>
        /// <returns></returns>
        public SQLResult<bool> UnlockedForPos(string deskName, string _useCode)
        {
            SQLResult<bool> res = new SQLResult<bool>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        //客户端日期
                        var clientatetime = SysEnvironment.WorkTime;
                        //客户端Ip
                        var localIp = SysTool.GetLocalIp();

                        //当前操作员
                        if (string.IsNullOrWhiteSpace(_useCode))
                        {
                            // A blank or whitespace-only code is replaced by the logged-in user's
                            // code, or "" when that code is null.
                            _useCode = SysEnvironment.LoginData.OperatorData.UserCode ?? "";
                        }

                        var dr = ComEntitySQL.Select(string.Format("select count(1) from TableLocks where DeskName = '{0}' ",
                                    EscapeSqlText(deskName)), tran).Row;
                        // Unlike UnlockedWct, this update sets the state to None whatever the
                        // current state is, and it also leaves Locked_Reason unchanged.
                        if (dr != null && (long)dr[0] > 0)
                        {
                            //存在则更新
                            ComEntitySQL.Execute(string.Format(@"update TableLocks set Locked_State ={1},Locked_LockedTime ='{2}',Locked_OperCode ='{3}',Locked_IP ='{4}'  where DeskName = '{0}' ",
                                   EscapeSqlText(deskName), (int)TableLockType.None, EscapeSqlText(clientatetime), EscapeSqlText(_useCode), EscapeSqlText(localIp)), tran);
                        }
                        // A desk name with no row still ends with a commit and Data true.
                        tran.Commit();
                        res.Data = true;
                    }
                    catch (Exception ex)
                    {
                        res.ErrMessage = "error from TableLockDao.UnlockedForPos()" + ex.Message;
                        res.Data = false;
                    }
                    finally
                    {
                        tran?.Dispose();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 清除所有锁定(Pos启动时执行)
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> CleanLocked()
        {
            SQLResult<bool> res = new SQLResult<bool>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        // No WHERE clause: every row of TableLocks gets state None. Time,
                        // operator, IP and reason keep their last values.
                        ComEntitySQL.Execute(string.Format(@"update TableLocks set Locked_State ={0}",
                               (int)TableLockType.None), tran);

                        tran.Commit();
                        res.Data = true;
                    }
                    catch (Exception ex)
                    {
                        res.ErrMessage = "error from TableLockDao.CleanLocked()" + ex.Message;
                        res.Data = false;
                    }
                    finally
                    {
                        tran?.Dispose();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 获取基础SQL和参数集合
        /// </summary>
        /// <param name="_deskQuery">查询条件参数</param>
        /// <returns></returns>
        private SQLStatementData GetSQL(TableLockQuery _deskQuery, System.Data.Common.DbConnection _conn)
        {
            //create sql
            string sql = "";
            // m_deskSQL contains no {0} placeholder, so the Format call below leaves the text as
            // it is; tenant filtering comes from the @tenantId parameter added in GetFilter.
            sql = m_deskSQL;
            sql = string.Format(sql, _deskQuery?.TenantId);

            //where
            SQLFilterData filter = GetFilter(_deskQuery, _conn);
            // A null query yields no filter, so no WHERE is added and all rows are read.
            if (filter != null && !string.IsNullOrEmpty(filter.Where))
            {
                // filter.Where already has its leading "and" removed by GetFilter, so it can
                // follow WHERE directly.
                sql = sql + " WHERE " + filter.Where;
            }

            //order by
            if (_deskQuery != null && !string.IsNullOrEmpty(_deskQuery.OrderBy))
            {
                // A caller's OrderBy is appended as given, replacing the default order.
                sql = sql + " Order By " + _deskQuery.OrderBy;
            }
            else
            {
                // Default order is by tenant and then row Id.
                sql += " Order By a.tenantId,a.Id";
            }

            //set rs.SQL and rs.Parameters
            SQLStatementData rs = new SQLStatementData();
            rs.SQL = sql;
            if (filter != null)
            {
                // Parameters travel with the SQL only when a filter exists; for a null query there
                // are none.
                rs.Parameters = filter.Parameters;
            }
            return rs;
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="_deskQuery"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter(TableLockQuery _deskQuery, System.Data.Common.DbConnection _conn)
        {
            // A null query means no conditions at all, which GetSQL treats as "no WHERE".
            if (_deskQuery == null)
            {
                return null;
            }

            SQLFilterData rs = new SQLFilterData();
            StringBuilder sbWhere = new StringBuilder();

            //Append custom Where clause
            if (!string.IsNullOrEmpty(_deskQuery.Where))
            {
                // A custom Where text is inserted as written, ahead of the other conditions.
                sbWhere.Append(" and " + _deskQuery.Where);
            }
            //tenantId
            rs.Parameters.Add(new Npgsql.NpgsqlParameter("@tenantId", _deskQuery.TenantId));
            //Append your filter sring '...' or param @... , Attention: a space is needed at both end
            sbWhere.Append(" and (a.tenantId = @tenantId or a.tenantId=0)");

            //deskId
            if (_deskQuery.DeskId > 0)
            {
                rs.Parameters.Add(new Npgsql.NpgsqlParameter("@deskId", _deskQuery.DeskId));
                // A positive DeskId filters on the row's Id column, not on the DeskId column.
                sbWhere.Append(" and a.id = @deskId");
            }
            if (!string.IsNullOrEmpty(_deskQuery.DeskIds))
            {
                // DeskIds is placed into the IN list as text, e.g. "3,5,8" gives "a.id in(3,5,8)".
                sbWhere.AppendFormat(" and a.id in({0}) ", _deskQuery.DeskIds);
            }
            if (_deskQuery.RemoveId > 0)
            {
                rs.Parameters.Add(new Npgsql.NpgsqlParameter("@removeDeskId", _deskQuery.RemoveId));
                // RemoveId excludes one row by Id; 0 or less means no exclusion.
                sbWhere.Append(" and a.id != @removeDeskId");
            }
            if (!string.IsNullOrEmpty(_deskQuery.RemoveId_All))
            {
                // RemoveId_All is inserted as a text list, like DeskIds, to exclude several Ids.
                sbWhere.AppendFormat(" and a.id not in ({0}) ", _deskQuery.RemoveId_All);
            }
            if (!string.IsNullOrEmpty(_deskQuery.DeskName))
            {
                // Spaces are removed from the search text and both sides are lowercased, so the
                // match is a case-insensitive substring test. For example, "A 01" becomes "a01"
                // and matches "Hall a01", because strpos returns its 1-based position and 0 when
                // not found.
                rs.Parameters.Add(new Npgsql.NpgsqlParameter("@deskName", _deskQuery.DeskName.Replace(" ", "")));
                sbWhere.Append(" and strpos(lower(a.DeskName), lower(@deskName)) > 0");
            }
            //str where
            string strWhere = sbWhere.ToString();
            if (strWhere != "")
            {
                // Every condition starts with " and", and Substring(4) drops those first four
                // characters. For example, " and (a.tenantId = @tenantId or a.tenantId=0)" becomes
                // " (a.tenantId = @tenantId or a.tenantId=0)".
                strWhere = strWhere.Substring(4);
            }
            rs.Where = strWhere;
            return rs;
        }

        /// <summary>
        /// GetCollapseConfig
        /// </summary>
        /// <returns></returns>
        private List<CollapseData> GetCollapseConfig()
        {
            //Collapse 锁定信息
            List<CollapseData> collapses = new List<CollapseData>()
            {
                //锁定相关信息
                new CollapseData()
                {
                    // Tells the row converters to fill the LockedInfo property with the Locked_*
                    // columns, using the prefix-free locked mapping. The select methods pass this
                    // list, while SelectLockedData maps to LockedData directly.
                    PropertyName = "LockedInfo"
                    ,Mapping = m_tablelock_lockedMapping
                    ,EmptyField ="" ,EmptyValue =""
                }
            };

            return collapses;
        }

        /// <summary>
        /// CreateTableLockRow
        /// </summary>
        /// <param name="tableLockData"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateTableLockRow(TableLockData tableLockData, Npgsql.NpgsqlTransaction _trans)
        {
            //数据源，类型一致
            DataRow row;
            // The row is created for TableLocks through the given transaction, so it belongs to
            // the same unit of work that Insert commits or leaves to the caller.
            row = ComEntityBase.CreateRow("TableLocks", _trans);

            var hResult = Table.SetValue(row, "TenantId", tableLockData.TenantId);
            hResult = Table.SetValue(row, "BranchId", tableLockData.BranchId);
            //=========根据主表属性赋值==============
            hResult = Table.SetValue(row, "DeskId", tableLockData.DeskId);
            // Only tenant, branch, desk id and name are set from the main object; the row Id is
            // not assigned here.
            hResult = Table.SetValue(row, "DeskName", tableLockData.DeskName);


            //=========根据主表属性赋值==============
            if (tableLockData.LockedInfo == null)
            {
                // A missing LockedInfo is created on the caller's object with default fields and
                // the current work time, and that object is what Insert returns.
                tableLockData.LockedInfo = new LockedData();
                tableLockData.LockedInfo.LockedTime = SysEnvironment.WorkTime;
            }

            // Each Locked_* column takes the matching LockedInfo property, the reverse of the
            // prefix-free mapping used when reading.
            hResult = Table.SetValue(row, "Locked_State", tableLockData.LockedInfo.State);
            hResult = Table.SetValue(row, "Locked_Reason", tableLockData.LockedInfo.Reason);
            hResult = Table.SetValue(row, "Locked_LockedTime", tableLockData.LockedInfo.LockedTime);
            hResult = Table.SetValue(row, "Locked_OperCode", tableLockData.LockedInfo.OperCode);
            hResult = Table.SetValue(row, "Locked_IP", tableLockData.LockedInfo.IP);

            return row;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Brien becomes O''Brien; null gives null.
            return value?.Replace("'", "''");
        }
        
    }
}
