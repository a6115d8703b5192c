/*
 * Reads and writes desk-order records in a local PostgreSQL database through Npgsql: existence
 * checks for desk orders, offline orders and sale flow rows; lookups of order id, update time,
 * take number and lock state; and writes that move orders or items between desks, delete orders
 * with their flow rows, change the diner count and set or clear lock state. Most methods open
 * their own connection from SysConnection, and multi-statement writes run inside one transaction
 * that is committed only after every statement has run. Exceptions inside each method's main body
 * are caught and reported through SQLResult.ErrMessage instead of being thrown. After a successful
 * commit, several writes call PCDataSyncDao.SyncAction, when it is set, with an order number and a
 * desk id (0 or a real desk). The delete methods and GetOrderIdByNo accept a caller's transaction;
 * when one is passed, the caller stays responsible for committing it and disposing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Microsoft.Common;
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    /// <summary>
    /// 订单信息相关（本地销售订单） 订单数据操作类。
    /// </summary>
    public partial class SaleOrderDao
    {
        /// <summary>
        /// 根据桌台id判断桌台订单是否存在
        /// </summary>
        /// <param name="_deskId">桌台id</param>
        /// <param name="_billNo">特效订单号（除了该桌台的订单）</param>
        /// <returns></returns>
        public SQLResult<bool> ExistForDeskId(long _deskId,string _billNo)
        {
            // Data starts false and stays false when no other order is found or when the query
            // fails.
            SQLResult<bool> ret = new SQLResult<bool>();
            ret.Data = false;
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // A null bill number is bound as an empty string, so the filter becomes
                    // OrderNo != '' and counts every order on the desk that has a non-empty
                    // number; rows whose OrderNo is NULL are never counted, because SQL's !=
                    // yields NULL for them.
                    List<DbParameter> parameters = new List<DbParameter> { new NpgsqlParameter("billNo", _billNo ?? "") };
                    // count(*) always returns exactly one row, so Rows[0][0] is present even when
                    // nothing matches; the desk id is formatted into the SQL text while the bill
                    // number is bound as @billNo.
                    DataTable table = ComEntitySQL.Select(string.Format("select count(*) from tablebill where deskId={0} and OrderNo!=@billNo", _deskId), parameters, _conn).Table;
                    string count = table.Rows[0][0].ToString();
                    // The count arrives as an object and is parsed through its string form, e.g.
                    // "2" sets Data to true and "0" leaves it false.
                    if (int.Parse(count) > 0)
                    {
                        ret.Data = true;
                    }
                }
                catch (System.Exception ex)
                {
                    ret.Data = false;
                    ret.ErrMessage = string.Format("根据桌台id判断桌台订单是否存在[{0}_{1}]失败，原因:{2}", (object)_deskId, (object)_billNo, (object)ex.Message);
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns the bill number of an order on the given tenant and desk whose billinfo row has
        /// fromtype 16, State 9 and salemoney 0, or an empty string when there is none or the query
        /// fails.
        /// </summary>
        public SQLResult<string> SelectMobilePosOpenOrder(long tenantId, long _deskId)
        {
            SQLResult<string> ret = new SQLResult<string>();
            ret.Data = "";
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // tablebill links a desk to an order through orderno, and the inner join keeps
                    // only desk links that have a matching billinfo row.
                    DataTable table = ComEntitySQL.Select(string.Format(
                        @"select b.billno from tablebill as tb
                                inner join billinfo as b on tb.orderno = b.billno
                                 where tb.tenantid = {0} and tb.deskid = {1} and b.fromtype = 16 and b.State = 9 and b.salemoney = 0 "
                         , tenantId, _deskId),
                        null, _conn).Table;
                    if (table.Rows.Count <= 0)
                    {
                        ret.Data = "";
                    }
                    else
                    {
                        // If several orders match, the first returned row is used; the query has
                        // no ORDER BY, so which row comes first is not fixed.
                        ret.Data = table.Rows[0][0].ToString();
                    }
                }
                catch (System.Exception ex)
                {
                    ret.Data = "";
                    ret.ErrMessage = string.Format("获取移动pos开台订单号{0}失败，原因:{1}", _deskId, ex.Message);
                }
            }
            return ret;
        }

        /// <summary>
        /// Reports whether the offline order table offBillInfo has any row whose flowno column
        /// equals the given number; it checks flowno, not a billno column.
        /// </summary>
        public SQLResult<bool> ExistOld(string _billno)
        {
            SQLResult<bool> ret = new SQLResult<bool>();
            ret.Data = false;
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    List<DbParameter> parameters = new List<DbParameter> { new NpgsqlParameter("billNo", _billno ?? "") };
                    // As in the other count queries, count(*) guarantees one result row, so
                    // indexing Rows[0] cannot find an empty table.
                    DataTable table = ComEntitySQL.Select(
                        "select count(*) from offBillInfo where flowno=@billNo",
                        parameters,
                        _conn).Table;
                    string count = table.Rows[0][0].ToString();
                    if (int.Parse(count) > 0)
                    {
                        ret.Data = true;
                    }
                }
                catch (System.Exception ex)
                {
                    ret.Data = false;
                    ret.ErrMessage = string.Format("判断离线表是否存在订单[{0}]失败，原因:{1}", (object)_billno, (object)ex.Message);
                }
            }
            return ret;
        }

        /// <summary>
        /// Reports whether a SaleFlows row already exists for the item's order number, row number
        /// and item id together.
        /// </summary>
        public SQLResult<bool> ExistSaleFlows(SaleItemData _itemData)
        {
            SQLResult<bool> ret = new SQLResult<bool>();
            ret.Data = false;
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    List<DbParameter> parameters = new List<DbParameter> { new NpgsqlParameter("billNo", _itemData.OrderNo ?? "") };
                    // RowNo and ItemId are formatted into the SQL text; only the order number is
                    // bound as a parameter.
                    DataTable dataTable = ComEntitySQL.Select(string.Format("select count(*) from SaleFlows where BillNo=@billNo and RowNo={0} and ItemId={1} ", (object)_itemData.RowNo, (object)_itemData.ItemId), parameters, _conn).Table;
                    string str = dataTable.Rows[0][0].ToString();
                    // Returning from inside the using block still disposes the connection, and
                    // Data is still false here.
                    if (int.Parse(str) <= 0)
                    {
                        return ret;
                    }
                    ret.Data = true;
                }
                catch (System.Exception ex)
                {
                    ret.Data = false;
                    ret.ErrMessage = string.Format("查询品项流水是否存在异常：{0}", (object)ex.Message);
                }
            }
            return ret;
        }

        /// <summary>
        /// 根据单号拿ID
        /// </summary>
        /// <param name="_billno"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public SQLResult<string> GetOrderIdByNo(string _billno, NpgsqlTransaction _trans = null)
        {
            // Data starts as an empty string, which is what callers get when no billinfo row
            // matches or the lookup fails.
            SQLResult<string> ret = new SQLResult<string>();
            ret.Data = "";
            var transNull = false;
            // A connection is opened on every call, even when the caller passes a transaction; the
            // select below runs on this connection, so a passed-in transaction is neither used by
            // the query nor committed or disposed here.
            var _conn = SysConnection.GetNpgsqlConnectionSql();
            if (_trans == null)
            {
                // transNull records that the transaction belongs to this method, and only such a
                // transaction is committed and disposed below.
                _trans = _conn.BeginTransaction();
                transNull = true;
            }

            try
            {
                List<DbParameter> parameters = new List<DbParameter> { new NpgsqlParameter("billNo", _billno ?? "") };
                DataTable dataTable = ComEntitySQL.Select("select id from billinfo nolock where BillNo=@billNo", parameters, _conn).Table;
                if (dataTable.Rows.Count > 0)
                {
                    // The id column is returned as its string form, taken from the first matching
                    // row.
                    ret.Data = dataTable.Rows[0][0].ToString();
                }

                if (transNull)
                {
                    _trans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                // On failure Data keeps its empty string, and an owned transaction is disposed in
                // finally without having been committed.
                ret.ErrMessage = string.Format("获取订单[{0}]订单Id异常，原因:{1}", (object)_billno, (object)ex.Message);
            }
            finally
            {
                if (_trans != null && transNull)
                {
                    _trans.Dispose();
                }
                // The connection is opened without a using block, so this finally is the only
                // place it is released.
                _conn.Dispose();
            }

            return ret;
        }

        public SQLResult<string> GetMasterIds()
        {
            SQLResult<string> ret = new SQLResult<string>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // Selects TableBill rows flagged isMaster='1', the same flag TransferDeskOrder
                    // writes when moving an order onto a desk that has no MasterDesk.
                    string strWhere = "isMaster='1'";
                    ret.Data = ComEntitySQL.GetIDS("TableBill", "OrderId", strWhere, _conn, false);
                }
                catch (System.Exception ex)
                {
                    // On failure Data is left unset and only ErrMessage is filled.
                    ret.ErrMessage = "error from SaleOrderDao.GetMasterIds():" + ex.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// 转移订单桌位
        /// </summary>
        public SQLResult<bool> TransferDeskOrder(SaleOrderData _saleOrderData, DeskData _fromDesk, DeskData _toDesk,bool resetpreminm=true)
        {
            // The flow log is written before the transaction starts and outside the try block, and
            // only when the order, the source desk and the target desk name are all present.
            if (_saleOrderData != null && _fromDesk != null && _toDesk.DeskName != null)
            {
                // 订单[0000000002_02]从桌台[8]转到桌台[大厅]
                GLog.Instance.WriteLog(string.Format("订单[{0}]从桌台[{1}]转到桌台[{2}],订单桌台为[{3}],{4}", _saleOrderData.OrderNo, _fromDesk.DeskName, _toDesk.DeskName,_saleOrderData.CardNo,resetpreminm), GLogEnum.Flow);
            }

            SQLResult<bool> ret = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // The delete, the move, the desk release and the premium-row removal share one
                // transaction, so a failure in any of them rolls back all four.
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // 移走之前，先删除原桌台上的订单，以免联合主键唯一性冲突
                        ComEntityBase.Execute(string.Format("delete from TableBill where deskId={0} and orderId='{1}'", _toDesk.DeskId, _saleOrderData.OrderId), _trans);
                        // 再将订单移动到新桌台
                        string isMasterValue = _toDesk.MasterDesk == null ? "1" : "0";
                        // isMaster is '1' when the target desk has no MasterDesk and '0'
                        // otherwise; e.g. moving an order onto a desk whose MasterDesk is set
                        // stores '0'.
                        ComEntityBase.Execute(string.Format("update TableBill set deskId={0}, isMaster='{1}' where deskId={2} and orderId='{3}'", _toDesk.DeskId, isMasterValue, _fromDesk.DeskId, _saleOrderData.OrderId), _trans);
                        // 如果是最后一张订单，则原桌台置为可用
                        if (_fromDesk.OrderList.Count == 1)
                        {
                            // The "last order" test uses the caller's in-memory OrderList of the
                            // source desk, not a database count; useDate is stamped with
                            // SysEnvironment.WorkTime.
                            ComEntityBase.Execute(string.Format("update tables set useState=0, useDate='{0}' where id={1}", SysEnvironment.WorkTime, _fromDesk.DeskId), _trans);
                        }
                        if (resetpreminm){
                            // With resetpreminm true (the default), sale flow rows of the moved
                            // order whose Memo contains "Premium" are deleted; passing false keeps
                            // them.
                            ExecuteWithBillNo("delete from saleflows where  billno=@billNo   and (Memo like '%Premium%' or Memo like '%PremiumItem%') ", _saleOrderData.OrderNo, _trans);
                        }
                        // Items whose ItemData.CategoryId is 0 are removed from the caller's
                        // in-memory order only; no database row is touched by this loop.
                        for (var p = 0; p < _saleOrderData.ItemList.Count; p++)
                        {
                            if (_saleOrderData.ItemList[p].ItemData.CategoryId == 0)
                            {
                                // Decrementing p makes the loop re-check the element that shifted
                                // into position p; e.g. for categories [0,0,5] both leading items
                                // are removed and the item with category 5 remains.
                                _saleOrderData.ItemList.RemoveAt(p); p--;
                            }
                        }
                        // Commit happens after the in-memory item removal, so if the commit
                        // throws, the items are already gone from ItemList even though the
                        // database is rolled back.
                        _trans.Commit();
                        ret.Data = true;
                        if (PCDataSyncDao.SyncAction != null)
                        {
                            // Sync runs only after a successful commit: once with desk 0, then for
                            // the source desk and for the target desk, each with the same order
                            // number.
                            PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, 0);
                            PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, _fromDesk.DeskId);
                            PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, _toDesk.DeskId);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // On any failure the transaction is rolled back and Data is left at its
                        // default, so callers can tell success only from a true Data.
                        _trans.Rollback();
                        ret.ErrMessage = "error from SaleOrderDao.TransferDeskOrders()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            // Both objects are disposed here before the enclosing using blocks
                            // dispose them again on exit.
                            _trans.Dispose(); _conn.Dispose();
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 转移订单品项到目标订单
        /// </summary>
        public SQLResult<bool> TransferDeskItem(SaleOrderData fromOrderData, SaleOrderData toOrderData, List<SaleItemData> _clearItems = null)
        {
            // The flow log is written only when both orders carry DeskData; the log call is
            // outside the try block.
            if (fromOrderData.DeskData != null && toOrderData.DeskData != null)
            {
                // 订单[0000000002_02]从桌台[8]转到桌台[大厅]
                GLog.Instance.WriteLog(string.Format("订单[{0}]的品项从桌台[{1}]转到桌台[{2}],目标订单为[{3}]", fromOrderData.OrderNo, fromOrderData.DeskData.DeskName, toOrderData.DeskData.DeskName, fromOrderData.CardNo), GLogEnum.Flow);
            }

            SQLResult<bool> ret = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // A target order marked "add" is inserted as a new order, and any other
                        // ModifyStatus updates the existing one; both calls use the shared
                        // transaction.
                        if (toOrderData.AuxState.ModifyStatus.Equals("add"))
                        {
                            Insert(toOrderData, _trans, true, false);
                        }
                        else
                        {
                            Update(toOrderData, _trans, null, null, null, true);
                        }
                        // The source order is updated last, with _clearItems passed along, inside
                        // the same transaction, so the items are never committed on both orders or
                        // on neither.
                        Update(fromOrderData, _trans, null, null, _clearItems, true);
                        _trans.Commit();
                        ret.Data = true;
                        if (PCDataSyncDao.SyncAction != null)
                        {
                            // Both sync calls use the source order's number, once with the source
                            // desk id and once with the target order's desk id.
                            PCDataSyncDao.SyncAction(fromOrderData.OrderNo, fromOrderData.DeskId);
                            PCDataSyncDao.SyncAction(fromOrderData.OrderNo, toOrderData.DeskId);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Rollback undoes the target insert or update together with the source
                        // update.
                        _trans.Rollback();
                        ret.ErrMessage = "error from SaleOrderDao.TransferDeskItem()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose(); _conn.Dispose();
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 删除桌位订单
        /// </summary>
        public SQLResult<bool> DeleteDeskOrders(SaleOrderQuery _saleOrderQuery, NpgsqlTransaction _trans = null, string remark = "", bool isDelBillFlow = true)
        {
            // Data is true only when every delete ran, and with a caller's transaction it does not
            // mean the deletes have been committed.
            SQLResult<bool> ret = new SQLResult<bool>();
            var transNull = false;
            NpgsqlConnection _conn = null;
            // A connection and transaction are created only when none is passed; otherwise _conn
            // stays null and everything runs on the caller's transaction.
            if (_trans == null)
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                transNull = true;
            }

            try
            {
                // OrderNos and OrderIds are placed verbatim inside IN (...), so they must already
                // be comma-separated quoted literals; e.g. OrderNos "'A01','A02'" gives billNo in
                // ('A01','A02').
                string strWhere = $"billNo in ({_saleOrderQuery.OrderNos})";
                string strWhere2 = $"orderId in ({_saleOrderQuery.OrderIds})";
                GLog.Instance.WriteLog(string.Format("删除{2}桌位订单[{0}][{1}]", _saleOrderQuery.OrderNos ?? "", _saleOrderQuery.OrderIds ?? "", remark), GLogEnum.Flow);
                // With isDelBillFlow false, PayFlows, SaleFlows and TableBill rows are kept and
                // only the BillInfo and chronography rows are removed; any empty list skips the
                // deletes that filter on it.
                if (isDelBillFlow && !string.IsNullOrWhiteSpace(_saleOrderQuery.OrderNos))
                {
                    ComEntitySQL.Delete("PayFlows", strWhere, _trans);
                }
                if (isDelBillFlow && !string.IsNullOrWhiteSpace(_saleOrderQuery.OrderNos))
                {
                    ComEntitySQL.Delete("SaleFlows", strWhere, _trans);
                }
                if (isDelBillFlow && !string.IsNullOrWhiteSpace(_saleOrderQuery.OrderIds))
                {
                    ComEntitySQL.Delete("TableBill", strWhere2, _trans);
                }
                // Flow rows are deleted before BillInfo, and the two chronography tables are
                // cleared by the same billNo filter after it.
                if (!string.IsNullOrWhiteSpace(_saleOrderQuery.OrderNos))
                {
                    ComEntitySQL.Delete("BillInfo", strWhere, _trans);
                }
                if (!string.IsNullOrWhiteSpace(_saleOrderQuery.OrderNos))
                {
                    ComEntitySQL.Delete("chronographyitems", strWhere, _trans);
                }
                if (!string.IsNullOrWhiteSpace(_saleOrderQuery.OrderNos))
                {
                    ComEntitySQL.Delete("chronographytimerecords", strWhere, _trans);
                }
                // With a caller's transaction nothing is committed here, so the caller decides
                // whether the deletes persist.
                if (transNull)
                {
                    _trans.Commit();
                }
                ret.Data = true;
                // Sync runs only when this method owned and committed the transaction; with a
                // caller's transaction no sync call is made.
                if (transNull && PCDataSyncDao.SyncAction != null)
                {
                    // Quotes are stripped and the list split on commas, e.g. "'A01','A02'" calls
                    // SyncAction("A01", 0) and SyncAction("A02", 0).
                    foreach (var orderno in _saleOrderQuery.OrderNos.Replace("'", "").Split(',')) { PCDataSyncDao.SyncAction(orderno, 0); }

                    // Each OrderIds entry that parses as a long is passed as the second argument
                    // together with the single _saleOrderQuery.OrderNo; entries that do not parse
                    // are skipped.
                    foreach (var deskid in (_saleOrderQuery.OrderIds ?? "").Replace("'", "").Split(',')) { long id; if (long.TryParse(deskid, out id)) { PCDataSyncDao.SyncAction(_saleOrderQuery.OrderNo, id); } }
                }
            }
            catch (System.Exception ex)
            {
                // The rollback applies to whichever transaction is in use, including one passed in
                // by a caller.
                _trans.Rollback();
                ret.ErrMessage = "error from SaleOrderDao.DeleteDeskOrders()" + ex.Message;
            }
            finally
            {
                if (_trans != null && transNull)
                {
                    // Only an owned transaction and connection are disposed; a caller's
                    // transaction is left open for the caller.
                    _trans.Dispose(); _conn.Dispose();
                }
            }
            return ret;
        }
        /// <summary>
        /// Follows DeleteDeskOrders' transaction ownership rules but deletes only PayFlows,
        /// SaleFlows and BillInfo rows for OrderNos, leaves TableBill untouched and never calls
        /// SyncAction.
        /// </summary>
        public SQLResult<bool> DeleteOrders(SaleOrderQuery _saleOrderQuery, NpgsqlTransaction _trans = null)
        {
            SQLResult<bool> ret = new SQLResult<bool>();
            var transNull = false;
            NpgsqlConnection _conn = null;
            if (_trans == null)
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                transNull = true;
            }

            try
            {
                // OrderNos goes into the IN list verbatim, so it must hold quoted, comma-separated
                // numbers; an empty or blank value skips all three deletes and still returns Data
                // true.
                string strWhere = $"billNo in ({_saleOrderQuery.OrderNos})";
                GLog.Instance.WriteLog(string.Format("删除订单[{0}][{1}]", _saleOrderQuery.OrderNos ?? "", _saleOrderQuery.OrderIds ?? ""), GLogEnum.Flow);
                if (!string.IsNullOrWhiteSpace(_saleOrderQuery.OrderNos))
                {
                    ComEntitySQL.Delete("PayFlows", strWhere, _trans);
                }
                if (!string.IsNullOrWhiteSpace(_saleOrderQuery.OrderNos))
                {
                    ComEntitySQL.Delete("SaleFlows", strWhere, _trans);
                }
                if (!string.IsNullOrWhiteSpace(_saleOrderQuery.OrderNos))
                {
                    ComEntitySQL.Delete("BillInfo", strWhere, _trans);
                }
                if (transNull)
                {
                    _trans.Commit();
                }
                ret.Data = true;
            }
            catch (System.Exception ex)
            {
                _trans.Rollback();
                ret.ErrMessage = "error from SaleOrderDao.DeleteDeskOrders()" + ex.Message;
            }
            finally
            {
                if (_trans != null && transNull)
                {
                    _trans.Dispose(); _conn.Dispose();
                }
            }
            return ret;
        }
        /// <summary>
        /// 更改就餐人数
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> UpdateConsumerCount(SaleOrderData _saleOrderData, bool locked = false)
        {
            // Lock state and diner count are written through one row update in one transaction,
            // and the caller's order object is returned in Data on success.
            SQLResult<SaleOrderData> ret = new SQLResult<SaleOrderData>();
            // 更新主档及记录日志。
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Lock state is "1" when locked is true and "0" otherwise; the operator
                        // code is "0000" without a logged-in operator, and "" when that operator's
                        // UserCode is null.
                        var nowTime = SysEnvironment.WorkTime;
                        var oper = "0000";
                        var state = 0;
                        if (locked) { state = 1; }
                        if (SysEnvironment.LoginData != null && SysEnvironment.LoginData.OperatorData != null)
                        {
                            oper = SysEnvironment.LoginData.OperatorData.UserCode ?? "";
                        }
                        // LockedInfo is created on demand so the stamping below never runs on a
                        // null object; these values change the caller's object even if the update
                        // later fails.
                        if (_saleOrderData.LockedInfo == null)
                        {
                            _saleOrderData.LockedInfo = new OrderLockedData();
                        }
                        _saleOrderData.LockedInfo.State = state.ToString();
                        _saleOrderData.LockedInfo.LockedTime = nowTime;
                        _saleOrderData.LockedInfo.OperCode = oper;
                        // Fields names id, updateTime and consumerCount for the row built next
                        // from the order and the transaction.
                        _saleOrderData.AuxData.Fields = "id,updateTime,consumerCount";
                        DataRow tableBillRow = CreateSaleOrderRow(_saleOrderData, "", null, _trans);
                        // The built row is written to the row whose id equals the order's OrderId.
                        string where = string.Format("id='{0}'", (object)_saleOrderData.OrderId);
                        ComEntitySQL.Update(tableBillRow, where, _trans);

                        _trans.Commit();
                        // AuxData is cleared only after a successful commit; on failure it keeps
                        // the Fields value set above.
                        _saleOrderData.AuxData = null;
                        ret.Data = _saleOrderData;
                        if (PCDataSyncDao.SyncAction != null)
                        {
                            // Sync is called with the order number and desk 0.
                            PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, 0);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        if (_trans != null)
                            _trans.Rollback();

                        ret.ErrMessage = "error from SaleOrderDao.UpdateConsumerCount()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose(); _conn.Dispose();
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 根据单号获取最后更新时间
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public SQLResult<string> GetUpdatetime(string _billno)
        {
            // Data starts empty, which callers also receive when no billInfo row matches.
            SQLResult<string> ret = new SQLResult<string>();
            ret.Data = string.Empty;
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    List<DbParameter> parameters = new List<DbParameter> { new NpgsqlParameter("billNo", _billno ?? "") };
                    DataTable dataTable = ComEntitySQL.Select("select updatetime from billInfo where BillNo=@billNo", parameters, _conn).Table;
                    if (dataTable.Rows.Count > 0)
                    {
                        ret.Data = dataTable.Rows[0][0].ToString();
                    }
                }
                catch (System.Exception ex)
                {
                    ret.ErrMessage = string.Format("获取订单[{0}]更新时间异常，原因:{1}", (object)_billno, (object)ex.Message);
                }
                finally
                {
                    // The connection is also disposed by the using block; this explicit call
                    // releases it as the try finishes.
                    if (_conn != null)
                    {
                        _conn.Dispose();
                    }
                }
            }

            return ret;
        }

        public SQLResult<string> GetTakeNo(string _billno)
        {
            SQLResult<string> ret = new SQLResult<string>();
            ret.Data = string.Empty;
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    List<DbParameter> parameters = new List<DbParameter> { new NpgsqlParameter("billNo", _billno ?? "") };
                    // The union looks in both the live billInfo table and the offline offbillinfo
                    // table and drops duplicate takeno values, so an order present in both with
                    // the same take number yields one row.
                    DataTable dataTable = ComEntitySQL.Select("select takeno from billInfo where BillNo=@billNo union select takeno from offbillinfo where BillNo=@billNo ", parameters, _conn).Table;
                    if (dataTable.Rows.Count > 0)
                    {
                        // If the two tables hold different take numbers, two rows come back and
                        // the first returned one is used; the order is not fixed.
                        ret.Data = dataTable.Rows[0][0].ToString();
                    }
                }
                catch (System.Exception ex)
                {
                    ret.ErrMessage = string.Format("获取订单[{0}]取餐号异常，原因:{1}", (object)_billno, (object)ex.Message);
                }
                finally
                {
                    if (_conn != null)
                    {
                        _conn.Dispose();
                    }
                }
            }

            return ret;
        }

        public SQLResult<OrderLockedData> SelectLockedData(string orderNo)
        {
            SQLResult<OrderLockedData> ret = new SQLResult<OrderLockedData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    List<DbParameter> parameters = new List<DbParameter> { new NpgsqlParameter("billNo", orderNo ?? "") };
                    DataTable dataTable = ComEntitySQL.Select("select Locked_State, Locked_LockedTime,Locked_OperCode from BillInfo where BillNo=@billNo", parameters, _conn).Table;
                    // A null row is passed on when no order matches, so the mapped result depends
                    // on how ConvertRowToData treats a missing row.
                    DataRow dataRow = dataTable.Rows.Count > 0 ? dataTable.Rows[0] : null;
                    // Columns are mapped into OrderLockedData through the
                    // m_saleOrder_lockedMapping field.
                    ret.Data = Table.ConvertRowToData<OrderLockedData>(dataRow, m_saleOrder_lockedMapping, null);
                }
                catch (System.Exception ex)
                {
                    ret.ErrMessage = "error from SaleOrderDao.SelectLockedData():" + ex.Message;
                }
            }
            return ret;
        }

        public SQLResult<bool> Locked(string orderNo, bool locked = false)
        {
            SQLResult<bool> ret = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Uses the same state and operator defaults as UpdateConsumerCount, but
                        // writes only the three lock columns and does not call SyncAction.
                        var nowTime = SysEnvironment.WorkTime;
                        var oper = "0000";
                        var state = 0;
                        if (locked) { state = 1; }
                        if (SysEnvironment.LoginData != null && SysEnvironment.LoginData.OperatorData != null)
                        {
                            oper = SysEnvironment.LoginData.OperatorData.UserCode ?? "";
                        }
                        // State, time and operator code are formatted into the SQL text, while the
                        // order number is bound through @billNo by the helper.
                        ExecuteWithBillNo(string.Format(@"update BillInfo set Locked_State ={0},Locked_LockedTime ='{1}',Locked_OperCode ='{2}' where BillNo = @billNo", state, nowTime, oper), orderNo, _trans);

                        _trans.Commit();
                        ret.Data = true;
                    }
                    catch (System.Exception ex)
                    {
                        // No explicit rollback is made; the uncommitted transaction is disposed in
                        // finally, and Data is set false.
                        ret.ErrMessage = "error from SaleOrderDao.Locked()" + ex.Message;
                        ret.Data = false;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                        }
                    }
                }
            }
            return ret;
        }
        private static int ExecuteWithBillNo(string sql, string billNo, NpgsqlTransaction trans)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, trans.Connection, trans))
            {
                // A null bill number is bound as an empty string, so the statement then targets
                // rows whose number is ''.
                cmd.Parameters.Add(new NpgsqlParameter("billNo", billNo ?? ""));
                return cmd.ExecuteNonQuery();
            }
        }

        public SQLResult<bool> CleanLocked()
        {
            SQLResult<bool> ret = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Sets Locked_State to 0 on every BillInfo row, since there is no WHERE
                        // clause; lock time and operator columns keep their values.
                        ComEntityBase.Execute(string.Format(@"update BillInfo set Locked_State ={0}", 0),  _trans);

                        _trans.Commit();
                        ret.Data = true;
                    }
                    catch (System.Exception ex)
                    {
                        ret.ErrMessage = "error from SaleOrderDao.CleanLocked()" + ex.Message;
                        // On failure the transaction is disposed uncommitted and Data is set
                        // false.
                        ret.Data = false;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                        }
                    }
                }
            }
            return ret;
        }
    }
}
