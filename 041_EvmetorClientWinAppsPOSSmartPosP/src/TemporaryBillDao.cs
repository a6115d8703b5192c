/*
 * Records sale orders as temporarily settled and reverses or clears those records in a local
 * PostgreSQL database through Npgsql. SaveToTemporaryBill and RefundTemporaryOrder each open their
 * own connection and transaction. They pass that transaction to SaleOrderDao, DeskDao and
 * ComEntityBase so that the bill flag, desk state, temporarybillinfo rows and pay-flow rows change
 * together, and they call PCDataSyncDao.SyncAction only after the commit. Select turns a
 * TemporaryBillQuery into parameterized SQL through GetSQL, GetFilter and AddListParameters, then
 * maps the rows back with m_temporaryBillMapping. Failures raised inside the try blocks come back
 * in SQLResult.ErrMessage or as a false return rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Npgsql;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Temporary;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL
{
    /// <summary>
    /// 暂结单
    /// </summary>
    public class TemporaryBillDao
    {
        /// <summary>
        /// Column list that Select passes to Table.ConvertTableToList as the mapping for
        /// TemporaryBillInfo; each temporarybillinfo column is aliased to itself.
        /// </summary>
        string m_temporaryBillMapping = @"
        orderno as orderno,
        tenantid as tenantid,
        branchid as branchid,
        billorderid as billorderid,
        billorderno as billorderno,
        deskid as deskid,
        state as state,
        createtime as createtime,
        updatetime as updatetime";

        /// <summary>
        /// Base query with the table aliased as a, which is why every condition built in GetFilter
        /// is written against a.; GetSQL appends the WHERE clause.
        /// </summary>
        string m_temporarySQL = @"select a.*
        from temporarybillinfo a ";

        public TemporaryBillDao()
        {

        }

        #region 保存暂结订单信息=========================================

        /// <summary>
        /// 保存暂结订单信息.
        /// </summary>
        /// <param name="_saleOrderData">订单信息</param>
        public SQLResult<SaleOrderData> SaveToTemporaryBill(SaleOrderData _saleOrderData, string orderNo, bool noupload = false, string source = "")
        {
            // Data is filled only after the commit, so an empty ErrMessage together with a
            // non-null Data is what tells the caller the save succeeded.
            SQLResult<SaleOrderData> ret = new SQLResult<SaleOrderData>();
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            DeskDao deskDao = new DeskDao();
            // Every DAO call below receives trans, so the bill flag, desk state, temporary record
            // and pay flows are committed or dropped as one unit.
            using (NpgsqlConnection connect = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = connect.BeginTransaction())
                {
                    // Separates failures before the commit, which must roll back, from failures in
                    // the post-commit sync, where rolling back an already committed transaction is
                    // not possible.
                    bool committed = false;
                    try
                    {
                        // For an external POS sale the whole ItemList is copied into ItemNewList
                        // first, so UpdatesellOffData works on every item; scan and QR-code orders
                        // call it only when ItemNewList already has items; every other source
                        // skips this step.
                        if (_saleOrderData.FromType == OrderFromType.EXoutPos
                       && _saleOrderData.SaleType == OrderType.SALE)
                        {
                            _saleOrderData.ItemNewList = _saleOrderData.ItemList;
                            saleOrderDao.UpdatesellOffData(_saleOrderData, trans);
                        }
                        else if (_saleOrderData.FromType == OrderFromType.Scan || _saleOrderData.FromType == OrderFromType.EXoutQrCode)
                        {
                            if (_saleOrderData.ItemNewList != null && _saleOrderData.ItemNewList.Count > 0)
                            {
                                saleOrderDao.UpdatesellOffData(_saleOrderData, trans);
                            }
                        }

                        //选单结账->设置暂结单未明细表单未做暂结（1）
                        if (!saleOrderDao.UpdateOrderTemporary(_saleOrderData.TenantId, _saleOrderData.BranchId,
                           _saleOrderData.OrderNo, _saleOrderData.SaleAmount, _saleOrderData.MemberId, 1, _saleOrderData.PayOperId, trans))
                        {
                            // UpdateOrderTemporary was called with flag 1, the sale amount, member
                            // and pay operator; a false result rolls back at once and returns with
                            // Data still null.
                            trans.Rollback();
                            ret.ErrMessage = "error from MemberDao.SaveToTemporaryBill(),更新billinfo暂结失败";
                            return ret;
                        }
                        // Orders with no desk, or with a desk id of 0 or less, leave desk state
                        // untouched.
                        if (_saleOrderData.DeskData != null && _saleOrderData.DeskData.DeskId > 0)
                        {
                            if (!deskDao.UpdateState(_saleOrderData.TenantId, _saleOrderData.BranchId, _saleOrderData.DeskData.DeskId, DeskState.Temporary, trans))
                            {
                                trans.Rollback();
                                ret.ErrMessage = "error from MemberDao.SaveToTemporaryBill(),更新桌台状态（暂结）失败";
                                return ret;
                            }
                        }

                        // The conversion can write a fallback desk id back into
                        // _saleOrderData.DeskId as a side effect.
                        TemporaryBillInfo temporaryOrderdata = ConvertToTemporaryBill_BaseInfo(_saleOrderData, orderNo);
                        // Because trans is passed, Insert neither commits nor rolls back; a
                        // failure comes back only in its ErrMessage and is checked a few lines
                        // later.
                        SQLResult<TemporaryBillInfo> temporaryInfoRet = Insert(temporaryOrderdata, trans);

                        // The pay-flow table is saved for every source except the one that matches
                        // this literal; the default empty source always saves it.
                        if (source != "扫码点餐")
                        {
                            ComEntityBase.SaveTable(saleOrderDao.CreatePayFlowTable(_saleOrderData, null, trans), trans);
                        }
                        // This return skips Commit, so the insert, the pay flows and the earlier
                        // updates are dropped when the transaction is disposed in finally.
                        if (!string.IsNullOrEmpty(temporaryInfoRet.ErrMessage))
                        {
                            ret.ErrMessage = temporaryInfoRet.ErrMessage;
                            return ret;
                        }
                        // Keyed by the orderNo parameter, the temporary order number, not by
                        // _saleOrderData.OrderNo.
                        saleOrderDao.DeleteMemberPayFlowAbnormal(_saleOrderData.TenantId, orderNo, trans);
                        trans.Commit();
                        committed = true;

                        ret.Data = _saleOrderData;

                        // Sync runs only for SALE orders and only after the commit, so a failing
                        // SyncAction cannot undo the saved data.
                        if (_saleOrderData.SaleType == OrderType.SALE)
                        {
                            //同步POS数据到智能终端.
                            if (PCDataSyncDao.SyncAction != null && !string.IsNullOrEmpty(_saleOrderData.SourceNos))
                            {
                                // SourceNos is stripped of single quotes and split on commas, so
                                // "'A1','B2'" sends A1 and then B2, each with 0 as the second
                                // argument.
                                string[] arrBillOrderNo = _saleOrderData.SourceNos.Replace("\'", "").Split(',');
                                foreach (var item in arrBillOrderNo)
                                {
                                    PCDataSyncDao.SyncAction(item, 0);
                                }
                            }
                        }
                    }
                    catch (Exception _err)
                    {
                        // After the commit an exception is only logged, and ret still carries Data
                        // with no ErrMessage, so the caller sees a successful save.
                        if (committed)
                        {
                            GLog.Instance.WriteLog("error from MemberDao.SaveToTemporaryBill()" + _err.ToString(), GLogEnum.ERROR);
                            return ret;
                        }
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        ret.ErrMessage = "error from MemberDao.SaveToTemporaryBill()" + _err.Message;
                    }
                    finally
                    {
                        // Disposes the transaction and the connection here and clears the Npgsql
                        // pool for this connection, so the next call opens a fresh physical
                        // connection.
                        if (trans != null)
                        {
                            trans.Dispose();
                            NpgsqlConnection.ClearPool(connect);
                            connect.Dispose();
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// 撤销暂结订单信息.
        /// </summary>
        /// <param name="_saleOrderData">订单信息</param>
        public SQLResult<SaleOrderData> RefundTemporaryOrder(SaleOrderData _saleOrderData, bool isUpdateForFree)
        {
            // Reverses a temporary settlement in one transaction: it clears the bill flag, frees
            // the desk, writes reversing OffPayFlows rows, then deletes the PayFlows and
            // TemporaryBillInfo rows for the order.
            SQLResult<SaleOrderData> ret = new SQLResult<SaleOrderData>();
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            DeskDao deskDao = new DeskDao();
            using (NpgsqlConnection connect = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = connect.BeginTransaction())
                {
                    try
                    {
                        // Flag, amount and member are all reset to 0, and the operator comes from
                        // OperatorData.UserId, so OperatorData must not be null.
                        if (!saleOrderDao.UpdateOrderTemporary(_saleOrderData.TenantId, _saleOrderData.BranchId,
                            _saleOrderData.OrderNo, 0, 0,0, _saleOrderData.OperatorData.UserId, trans))
                        {
                            trans.Rollback();
                            ret.ErrMessage = "error from MemberDao.RefundTemporaryOrder(),更新billinfo暂结失败";
                            return ret;
                        }
                        
                        // When isUpdateForFree is true the desk is freed without checking
                        // DeskData, so DeskData must be set; otherwise it is freed only when a
                        // desk with a positive id exists. Both branches set the desk to Free.
                        if (isUpdateForFree)
                        {
                            if (!deskDao.UpdateState(_saleOrderData.TenantId, _saleOrderData.BranchId, _saleOrderData.DeskData.DeskId, DeskState.Free, trans))
                            {
                                trans.Rollback();
                                ret.ErrMessage = "error from MemberDao.SaveToTemporaryBill(),保存退单暂结订单信息_更新桌台状态（空闲）失败";
                                return ret;
                            }
                        }
                        else if (_saleOrderData.DeskData != null && _saleOrderData.DeskData.DeskId > 0)
                        {
                            if (!deskDao.UpdateState(_saleOrderData.TenantId, _saleOrderData.BranchId, _saleOrderData.DeskData.DeskId, DeskState.Free, trans))
                            {
                                trans.Rollback();
                                ret.ErrMessage = "error from MemberDao.SaveToTemporaryBill(),保存退单暂结订单信息_更新桌台状态（暂结）失败";
                                return ret;
                            }
                        }
                        // The reversing rows are built from PayList before the PayFlows rows for
                        // the same bill number are deleted below.
                        ComEntityBase.SaveInsertTable(CreateOffPayFlowTable(_saleOrderData, null, trans), trans);

                        // Single quotes in the order number are doubled so that it stays inside
                        // one SQL string literal.
                        string where = string.Format("BillNo='{0}'", _saleOrderData.OrderNo?.Replace("'", "''"));
                        ComEntityBase.Delete("PayFlows", where, trans);
                        // Deletes by BillOrderNo, the sale order's number, whereas
                        // UpdateTemporaryBillState matches the temporary record's own orderno.
                        ComEntityBase.Delete("TemporaryBillInfo", $"BillOrderNo='{_saleOrderData.OrderNo?.Replace("'", "''")}'", trans);
                        GLog.Instance.WriteLog($"删除暂结订单信息[{_saleOrderData.OrderNo}]", GLogEnum.BUG);
                        trans.Commit();

                        ret.Data = _saleOrderData;

                        if (_saleOrderData.SaleType == OrderType.SALE)
                        {
                            //同步POS数据到智能终端.
                            if (PCDataSyncDao.SyncAction != null && !string.IsNullOrEmpty(_saleOrderData.SourceNos))
                            {
                                string[] arrBillOrderNo = _saleOrderData.SourceNos.Replace("\'", "").Split(',');
                                foreach (var item in arrBillOrderNo)
                                {
                                    PCDataSyncDao.SyncAction(item, 0);
                                }
                            }
                        }
                    }
                    catch (Exception _err)
                    {
                        // ret.Data is set only after Commit, so here it serves as the committed
                        // flag: a later sync failure is only logged and the call still reports
                        // success.
                        if (ret.Data != null)
                        {
                            GLog.Instance.WriteLog("error from MemberDao.RefundTemporaryOrder()" + _err.ToString(), GLogEnum.ERROR);
                            return ret;
                        }
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        ret.ErrMessage = "error from MemberDao.RefundTemporaryOrder()" + _err.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            NpgsqlConnection.ClearPool(connect);
                            connect.Dispose();
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 订单的付款反方向
        /// </summary>
        /// <param name="_offlineOrderData"></param>
        /// <param name="_exFields"></param>
        /// <returns></returns>
        private DataTable CreateOffPayFlowTable(SaleOrderData _offlineOrderData, string _exFields, DbTransaction _trans)
        {
            // Gets the OffPayFlows table layout through the transaction and drops any columns
            // named in _exFields; with a null PayList an empty table is returned and nothing is
            // inserted.
            DataTable table = ComEntityBase.GetTableStruct("OffPayFlows", _trans);
            SysTool.RemoveColumns(table, _exFields);
            if (_offlineOrderData.PayList == null)
            {
                return table;
            }
            // Adds one row per pay item; each item's PayMode must be non-null because its id,
            // code, name and currency are read directly.
            List<PayItemData> dataList = _offlineOrderData.PayList;
            for (int i = 0; i < dataList.Count; i++)
            {
                PayItemData data = dataList[i];
                DataRow row = table.NewRow();

                Table.SetValue(row, "TenantId", data.TenantId);
                Table.SetValue(row, "BranchId", data.BranchId);
                Table.SetValue(row, "RowNo", data.RowNo);
                Table.SetValue(row, "PayFlag", data.PayAction);
                Table.SetValue(row, "PaymentId", data.PayMode.PayModeId);
                Table.SetValue(row, "PaymentCode", data.PayMode.PayModeCode);
                Table.SetValue(row, "PaymentName", data.PayMode.PayModeName);
                Table.SetValue(row, "CurrencyId", data.PayMode.CurrencyId);
                Table.SetValue(row, "CurrencyCode", data.PayMode.CurrencyCode);
                Table.SetValue(row, "CurrencyName", data.PayMode.CurrencyName);
                Table.SetValue(row, "CurrencyRate", data.PayMode.CurrencyRate);
                Table.SetValue(row, "PayAmt", data.PayAmount);
                Table.SetValue(row, "PayDiffAmt", data.PayDiffAmount);
                Table.SetValue(row, "PayCardNo", data.PayCardNo);
                Table.SetValue(row, "PayQrCode", data.PayQrCode);
                Table.SetValue(row, "ReferenceNo", data.ReferenceNo);
                Table.SetValue(row, "TerminalNo", data.TerminalNo);
                Table.SetValue(row, "IsDeposit", data.IsDeposit);
                Table.SetValue(row, "BillNo", _offlineOrderData.OrderNo);
                Table.SetValue(row, "PayScore", data.PayScore);
                Table.SetValue(row, "Qty", data.Qty);
                // Every row gets the same fixed memo, and both BillNo and TemporaryOrderNo are set
                // to the order's OrderNo.
                Table.SetValue(row, "Memo", "暂结订单反结账前流水");
                Table.SetValue(row, "PayChannel", data.PayChannel);
                Table.SetValue(row, "MemberId", data.MemberId);
                Table.SetValue(row, "TemporaryOrderNo", _offlineOrderData.OrderNo);
                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Builds the temporarybillinfo record from a sale order. When DeskId is below 1 it first
        /// falls back to DeskData.DeskId and then to the first DeskList entry, writing the result
        /// back into the order; for example, DeskId 0, DeskData null and DeskList [12, 15] give 12.
        /// A null orderNo becomes "". State 0 marks the record as in progress, which is the state
        /// that GetTemporaryOrderCount and GetTemporaryBillNo look for. UpdateTime comes from the
        /// local clock, not from SysEnvironment.WorkTime.
        /// </summary>
        TemporaryBillInfo ConvertToTemporaryBill_BaseInfo(SaleOrderData _saleOrderData, string orderNo)
        {
            TemporaryBillInfo temporaryOrderdata = new TemporaryBillInfo();

            if (_saleOrderData.DeskId < 1 && _saleOrderData.DeskData != null)
            {
                _saleOrderData.DeskId = _saleOrderData.DeskData.DeskId;
            }
            if (_saleOrderData.DeskId < 1 && _saleOrderData.DeskList != null && _saleOrderData.DeskList.Any())
            {//如果集合中没有主桌台数据赋值给第一个
                _saleOrderData.DeskId = _saleOrderData.DeskList[0].DeskId;
            }
            temporaryOrderdata.OrderNo = orderNo ?? "";
            temporaryOrderdata.TenantId = _saleOrderData.TenantId;
            temporaryOrderdata.BranchId = _saleOrderData.BranchId;
            temporaryOrderdata.CreateTime = _saleOrderData.CreateTime;
            temporaryOrderdata.BillOrderId = _saleOrderData.OrderId;
            temporaryOrderdata.BillOrderNo = _saleOrderData.OrderNo;
            temporaryOrderdata.DeskId = _saleOrderData.DeskId;
            temporaryOrderdata.State = 0;
            temporaryOrderdata.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            temporaryOrderdata.PayOperId = _saleOrderData.PayOperId;
            return temporaryOrderdata;
        }


        /// <summary>
        /// 新增暂结订单基本信息
        /// </summary>
        /// <param name="_temporaryOrderData"></param>
        /// <returns></returns>
        public SQLResult<TemporaryBillInfo> Insert(TemporaryBillInfo _temporaryOrderData, NpgsqlTransaction _trans = null)
        {
            // Without a caller transaction it opens its own connection and transaction and
            // commits; with one it only inserts and leaves the commit to the caller.
            SQLResult<TemporaryBillInfo> ret = new SQLResult<TemporaryBillInfo>();
            bool isLocalTrans = false;
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                isLocalTrans = true;
            }
            try
            {
                // Builds the row with no excluded columns and a null SqlConnection, so the row
                // layout is obtained through the transaction.
                ComEntityNpgsql.Insert(CreateTemporaryOrderRow(_temporaryOrderData, "", null, _trans), _trans);
                if (isLocalTrans)
                {
                    _trans.Commit();
                }
                ret.Data = _temporaryOrderData;
            }
            catch (Exception _err)
            {
                if (_trans != null && isLocalTrans)
                {
                    // A caller's transaction is left for the caller to roll back. The error is
                    // returned in ErrMessage rather than thrown.
                    _trans.Rollback();
                }
                ret.ErrMessage = "error from TemporaryBillDao.Insert()" + _err.Message;
            }
            finally
            {
                if (_trans != null && isLocalTrans)
                {
                    _trans.Dispose();
                }
                if (conn != null && isLocalTrans)
                {
                    conn.Dispose();
                }
            }
            return ret;
        }

        /// <summary>
        /// Creates a TemporaryBillInfo row and copies the record's fields into it. A PayOperId of 0
        /// is replaced by the logged-in operator's UserId, and the passed object is changed too,
        /// with a log entry. That fallback needs SysEnvironment.LoginData.OperatorData to be set.
        /// </summary>
        private DataRow CreateTemporaryOrderRow(TemporaryBillInfo _temporaryOrderData, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("TemporaryBillInfo", _conn, _trans);
            SysTool.RemoveColumns(row.Table, _exFields);

            Table.SetValue(row, "TenantId", _temporaryOrderData.TenantId);
            Table.SetValue(row, "BranchId", _temporaryOrderData.BranchId);
            Table.SetValue(row, "OrderNo", _temporaryOrderData.OrderNo);
            Table.SetValue(row, "BillOrderId", _temporaryOrderData.BillOrderId);
            Table.SetValue(row, "BillOrderNo", _temporaryOrderData.BillOrderNo);
            Table.SetValue(row, "CreateTime", _temporaryOrderData.CreateTime);
            Table.SetValue(row, "UpdateTime", _temporaryOrderData.UpdateTime);
            Table.SetValue(row, "State", _temporaryOrderData.State);
            Table.SetValue(row, "DeskId", _temporaryOrderData.DeskId);
            if (_temporaryOrderData.PayOperId == 0)
            {
                GLog.Instance.WriteLog($"订单[{_temporaryOrderData.OrderNo}]结账TemporaryBillDao_CreateTemporaryOrderRow支付操作人为0，赋值为当前登录账户id：{SysEnvironment.LoginData.OperatorData.UserId}",
                   GLogEnum.BUG);
                _temporaryOrderData.PayOperId = SysEnvironment.LoginData.OperatorData.UserId;
            }
            Table.SetValue(row, "PayOperId", _temporaryOrderData.PayOperId);
            return row;
        }

        /// <summary>
        /// 获取进行中暂结订单订单数
        /// </summary>
        /// <returns></returns>
        public SQLResult<int> GetTemporaryOrderCount(long tenantId)
        {
            // Counts in-progress temporary bills for a tenant across all branches: billinfo rows
            // with istemporary=1 that join a temporarybillinfo row in state 0. Any failure returns
            // 0 with a message.
            SQLResult<int> ret = new SQLResult<int>();
            ret.Data = 0;
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string str_Sql = @"select count(bi.*) from billinfo as bi
                        inner join  temporarybillinfo as tb on tb.billorderid=bi.id
                        where  bi.tenantid=@tenantId and bi.istemporary=1 and tb.state=0";
                int dataCount = 0;
                List<DbParameter> sqlParams = new List<DbParameter>();
                sqlParams.Add(new NpgsqlParameter("@tenantId", tenantId));
                // Reads the first column of the first row; a value that does not parse leaves
                // dataCount at 0.
                int.TryParse(ComEntitySQL.Select(str_Sql, sqlParams, conn).Row.ItemArray[0].ToString(), out dataCount);
                ret.Data = dataCount;
            }
            catch (Exception _err)
            {
                ret.Data = 0;
                ret.ErrMessage = string.Format("{0}获取待结台的暂结订单数，原因:{1}", tenantId, _err.Message);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return ret;
        }
        #endregion

        #region 查询暂结订单单据.
        /// <summary>
        /// Joins the base query with the filter; a null query gives a null filter, so the SQL has
        /// no WHERE clause and no parameters, and Select returns every row.
        /// </summary>
        private SQLStatementData GetSQL(TemporaryBillQuery _temporaryQuery, DbConnection _conn)
        {
            string sqlText = m_temporarySQL;
            SQLFilterData sqlwhere = GetFilter(_temporaryQuery, _conn);
            if (sqlwhere != null && !string.IsNullOrEmpty(sqlwhere.Where))
            {
                sqlText += " WHERE " + sqlwhere.Where;
            }
            SQLStatementData ret = new SQLStatementData();
            ret.SQL = sqlText;
            if (sqlwhere != null)
            {
                ret.Parameters = sqlwhere.Parameters;
            }
            return ret;
        }

        private SQLFilterData GetFilter(TemporaryBillQuery _temporaryQuery, DbConnection _conn)
        {
            if (_temporaryQuery == null)
            {
                return null;
            }
            SQLFilterData ret = new SQLFilterData();
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append($" and a.orderno!='' ");
            ret.Parameters.Add(new NpgsqlParameter("@tenantId", _temporaryQuery.TenantId));
            sbWhere.Append($" and a.tenantId = @tenantId");
            // The tenant condition is added unconditionally, even when TenantId is 0, while
            // branch, desk and the text fields filter only when set.
            if (_temporaryQuery.BranchId > 0)
            {
                ret.Parameters.Add(new NpgsqlParameter("@branchId", _temporaryQuery.BranchId));
                sbWhere.Append($" and a.branchId = @branchId");
            }
            // A negative State matches any state; 0 and above filter on that exact value.
            if (_temporaryQuery.State >= 0)
            {
                ret.Parameters.Add(new NpgsqlParameter("@State", _temporaryQuery.State));
                sbWhere.Append($" and a.state = @State");
            }
            if (!string.IsNullOrEmpty(_temporaryQuery.BillOrderNo))
            {
                ret.Parameters.Add(new NpgsqlParameter("@billOrderNo", _temporaryQuery.BillOrderNo));
                sbWhere.Append(" and a.BillOrderNo = @billOrderNo ");
            }
            if (_temporaryQuery.DeskId > 0)
            {
                ret.Parameters.Add(new NpgsqlParameter("@deskId", _temporaryQuery.DeskId));
                sbWhere.Append(" and a.DeskId= @deskId ");
            }
            if (!string.IsNullOrWhiteSpace(_temporaryQuery.OrderNo))
            {
                ret.Parameters.Add(new NpgsqlParameter("@orderNo", _temporaryQuery.OrderNo));
                sbWhere.Append(" and a.OrderNo= @orderNo ");
            }
            // A comma-separated OrderNos becomes one parameter per value, such as @orderNos0 and
            // @orderNos1, and the distinct prefixes let this and the BillOrderNos list share one
            // parameter list.
            if (!string.IsNullOrWhiteSpace(_temporaryQuery.OrderNos))
            {
                sbWhere.AppendFormat(" and a.OrderNo in ({0}) ", AddListParameters(ret, "@orderNos", _temporaryQuery.OrderNos));
            }
            if (!string.IsNullOrWhiteSpace(_temporaryQuery.BillOrderNos))
            {
                sbWhere.AppendFormat(" and a.BillOrderNo in ({0}) ", AddListParameters(ret, "@billOrderNos", _temporaryQuery.BillOrderNos));
            }
            string sqlWhere = sbWhere.ToString();
            if (sqlWhere != "")
            {
                sqlWhere = sqlWhere.Substring(4);
            }
            ret.Where = sqlWhere;
            return ret;
        }

        /// <summary>
        /// Splits on commas, trims each part, and when a part is wrapped in single quotes removes
        /// them and turns doubled quotes back into one; "'A1', 'O''B'" gives A1 and O'B. Empty
        /// parts are kept as empty strings, and a null input throws, so callers check for empty
        /// first.
        /// </summary>
        private static List<string> SplitOrderNos(string orderNos)
        {
            List<string> list = new List<string>();
            foreach (string part in orderNos.Split(','))
            {
                string item = part.Trim();
                if (item.Length >= 2 && item[0] == '\'' && item[item.Length - 1] == '\'')
                {
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                list.Add(item);
            }
            return list;
        }

        private static string AddListParameters(SQLFilterData filter, string prefix, string orderNos)
        {
            List<string> names = new List<string>();
            List<string> values = SplitOrderNos(orderNos);
            for (int i = 0; i < values.Count; i++)
            {
                string name = prefix + i;
                filter.Parameters.Add(new NpgsqlParameter(name, values[i]));
                names.Add(name);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// 获取桌台的正在进行中的结账订单编号.
        /// </summary>
        /// <returns></returns>
        public SQLResult<string> GetTemporaryBillNo(long tenantId, long branchId, long deskId)
        {
            // Returns the orderno of the newest state-0 record for the desk. When no row matches,
            // Rows[0] throws and the result is "" with an ErrMessage, so an empty desk is reported
            // as an error.
            SQLResult<string> ret = new SQLResult<string>();
            ret.Data = "";
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // The three ids are long values placed into the text as quoted literals and
                // compared against the columns.
                string str_Sql = "select  orderno from temporarybillinfo where tenantid='" + tenantId + "' and branchid='" + branchId +
                    "' and deskid='" + deskId + "' and state=0 order by createtime desc limit 1 ";
                DataTable _dt = ComEntityBase.Select(str_Sql, null, conn, false).Table;
                ret.Data = _dt.Rows[0][0].ToString();
            }
            catch (Exception _err)
            {
                ret.Data = "";
                ret.ErrMessage = string.Format("{0}_{1}根据桌台号获取结账订单号[{2}]失败，原因:{3}", tenantId, branchId, deskId, _err.Message);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return ret;
        }



        /// <summary>
        /// Logs the query as JSON, runs the SQL from GetSQL with its parameters, and maps the rows;
        /// on failure Data stays unset and ErrMessage explains why.
        /// </summary>
        public SQLResult<List<TemporaryBillInfo>> Select(TemporaryBillQuery _query)
        {
            GLog.Instance.WriteLog($"查询暂结订单数据where:{JsonConvert.SerializeObject(_query)}", GLogEnum.DATABASE);
            SQLResult<List<TemporaryBillInfo>> ret = new SQLResult<List<TemporaryBillInfo>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData data = GetSQL(_query, conn);
                DataTable table = ComEntityBase.Select(data.SQL, data.Parameters, conn, false).Table;
                ret.Data = Table.ConvertTableToList<TemporaryBillInfo>(table, m_temporaryBillMapping);
            }
            catch (Exception _err)
            {
                ret.ErrMessage = "error from TemporaryBillDao.Select():" + _err.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// 更新暂结订单状态.
        /// </summary>
        /// <returns></returns>
        public bool UpdateTemporaryBillState(long tenantId,long branchId,string billNo, int state, DbTransaction _trans)
        {
            // Runs inside the caller's transaction and never commits; an exception is logged and
            // turned into false.
            try
            {
                // Matches the temporary record's own orderno, not BillOrderNo, and doubles single
                // quotes in billNo.
                string whereOrderNo = $" orderno='{billNo?.Replace("'", "''")}' AND tenantid='{tenantId}' AND branchid='{branchId}' ";
                string updatetimeSQL = SysEnvironment.WorkTime;
                // updatetime takes SysEnvironment.WorkTime rather than the local clock, and the
                // number of affected rows is not checked, so a bill number that matches nothing
                // still returns true.
                ComEntityBase.Execute($"update temporarybillinfo set state={state}, updatetime='{updatetimeSQL}' where {whereOrderNo}", _trans);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("更新暂结订单主表的状态UpdateTemporaryBillStatec出错了，billNo：" + billNo + ",_err:" + ex.ToString(), GLogEnum.ERROR);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears a desk in one transaction: it marks the tables row Free, sets the given state on
        /// every temporarybillinfo row for the desk, deletes its TableBill rows and, when orderNos
        /// is given, the PayFlows and SaleFlows rows for those bills, then syncs by desk after the
        /// commit.
        /// </summary>
        public SQLResult<bool> ClearTemporaryBill(long tenantId, long branchId, long deskId, string orderNos, int state)
        {
            SQLResult<bool> ret = new SQLResult<bool>();

            using (NpgsqlConnection connect = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = connect.BeginTransaction())
                {
                    try
                    {
                        string workTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // The tables row is matched by id alone, while the temporarybillinfo
                        // update below also filters by tenant and branch.
                        ComEntityBase.Execute($"update tables set UseState ={(int)DeskState.Free},usedate ='{workTime}' where id ={deskId}", trans);
                        string whereOrderDeskCode = $" DeskId='{deskId}' AND tenantid='{tenantId}' AND branchid='{branchId}' ";
                        string updatetimeSQL = SysEnvironment.WorkTime;
                        ComEntityBase.Execute($"update temporarybillinfo set state={state}, updatetime='{updatetimeSQL}' where {whereOrderDeskCode}", trans);
                        string where = $" deskId = {deskId}";
                        // TableBill rows are deleted by deskId alone, with no tenant or branch
                        // condition.
                        ComEntityBase.Delete("TableBill", where, trans);
                        // orderNos goes through SplitOrderNos and is quoted again; "'A1','B''2'"
                        // becomes billNo in ('A1','B''2').
                        if (!string.IsNullOrEmpty(orderNos))
                        {
                            where = $"billNo in ({string.Join(",", SplitOrderNos(orderNos).Select(s => "'" + s.Replace("'", "''") + "'"))})";
                            ComEntityBase.Delete("PayFlows", where, trans);
                            ComEntityBase.Delete("SaleFlows", where, trans);
                        }
                        trans.Commit();
                        //同步POS数据到智能终端.
                        if (PCDataSyncDao.SyncAction != null)
                        {
                            // Runs after the commit with an empty order number and the desk id; an
                            // exception here reaches the catch and rolls back a transaction that
                            // is already committed.
                            PCDataSyncDao.SyncAction("", deskId);
                        }
                    }
                    catch (Exception _err)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        ret.ErrMessage = "error from TemporaryBillDao.ClearTemporaryBill()" + _err.Message;
                        GLog.Instance.WriteLog("暂结桌台清台操作ClearTemporaryBill出错了，deskId：" + deskId + ",_err:" + _err.ToString(), GLogEnum.ERROR);
                        ret.Data = false;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            NpgsqlConnection.ClearPool(connect);
                            connect.Dispose();
                        }
                    }
                }
            }
            // Replaces the false set in the catch, so Data is true exactly when no error message
            // was recorded.
            ret.Data = string.IsNullOrEmpty(ret.ErrMessage);
            return ret;
        }

        #endregion
    }
}
