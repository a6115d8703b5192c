/*
 * Records sale-order changes in the local PostgreSQL store: adding items to an open order, moving
 * items between orders, refunding a settled order, and moving a settled order into the offline
 * tables. Each public method opens its own Npgsql connection and transaction and does its writes
 * through ComEntityBase and sibling methods of this partial class. It commits, and only then calls
 * PCDataSyncDao.SyncAction, when that is set, so sync is requested only for committed data.
 * Failures come back in SQLResult.ErrMessage instead of escaping as exceptions. AddItems also
 * edits the caller's SaleOrderData in place, removing premium rows from it or adding them for a
 * while.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Premium;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    //! @ingroup grp_SSPLocalDAL_Sale_SaleOrder
    //! @{
    public partial class SaleOrderDao
    {
        /// <summary>
        ///  1.已经点菜并未买单的订单加菜
        /// 1)加菜必须有加菜数据，折台数据可以修改
        /// 2)重新计算菜单数量金额
        /// 3)保存到SaleOrder表
        /// 4)保存到SaleFlow表
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> AddItems(SaleOrderData _saleOrderData, bool addPremium = false, bool updateSellOff = true, bool updateOrgFlow = false, bool isNewOrderId = false)
        {
            // The transaction stays null until the premium preparation is done, so the catch and
            // finally blocks can tell whether one was started.
            NpgsqlTransaction _transaction = null;
            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();

            // A call with no new items is rejected before any database work; the result then
            // carries only ErrMessage and Data stays unset.
            if (_saleOrderData.ItemNewList == null || _saleOrderData.ItemNewList.Count == 0)
            {
                sqlResult.ErrMessage = string.Format("订单[{0}]需有加菜数据才能加菜", _saleOrderData.OrderNo);
                return sqlResult;
            }

            // isDoing marks that BeginTransaction succeeded; both the commit and the disposal in
            // finally depend on it.
            bool isDoing = false; NpgsqlConnection conn = null;
            conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                bool isRemovePremiumItems = false;
                // Looks up the stored id of the order by its number; when a row exists, that id
                // replaces whatever id the caller passed.
                string orderId = GetOrderIdByNo(_saleOrderData.OrderNo).Data;
                if (string.IsNullOrWhiteSpace(orderId) == false)
                {
                    // With isNewOrderId set, finding the caller's own id already stored means the
                    // new order collides with an existing one, so the call fails through the catch
                    // block.
                    if (_saleOrderData.OrderId == orderId && isNewOrderId)
                    {
                        throw new Exception("OrderId重复，请重新下单");
                    }
                    _saleOrderData.OrderId = orderId;
                }

                // This is the same list object as ItemNewList, so every removal or addition below
                // also changes the caller's data.
                List<SaleItemData> orderItemNewList = _saleOrderData.ItemNewList;

                if (addPremium)
                {
                    // Premium rows are those whose Memo is exactly "Premium" or "PremiumItem"; the
                    // same test is repeated at each step below.
                    List<SaleItemData> itemList = _saleOrderData.ItemList.FindAll(f => f.Memo != null && (f.Memo.Equals("Premium") || f.Memo.Equals("PremiumItem")));
                    if (itemList != null && itemList.Count > 0)
                    {
                        // Rows with a ChronographyItem are excluded from the delete by id, so only
                        // non-timed premium rows are rebuilt. Example: timed rows with SaleItemId
                        // 12 and 15 give " AND id NOT IN (12,15)".
                        List<SaleItemData> chrItemList = itemList.Where(f => f.ChronographyItem != null).ToList();
                        string chrWhere = "";
                        if (chrItemList.Count > 0)
                        {
                            List<long> chrIds = chrItemList.Select(x => x.SaleItemId).ToList();
                            chrWhere = " AND id NOT IN (" + string.Join(",", chrIds) + ")";
                        }
                        string wherePre = "BillNo='" + EscapeSqlLiteral(_saleOrderData.OrderNo) + "' " + chrWhere + " AND (Memo='Premium' OR Memo='PremiumItem')";

                        WriteDBlogs(string.Format("更新[{0}]附加费:", _saleOrderData.OrderNo));
                        // This delete runs on the bare connection before BeginTransaction, so it
                        // is not part of the transaction that follows.
                        ComEntityBase.Delete("SaleFlows", wherePre, conn);

                        // When any existing item has ItemData.IncludePremium "Y", all premium rows
                        // are dropped from both lists and the order amount is rebuilt without
                        // them.
                        if (_saleOrderData.ItemList.Any(x => x.ItemData.IncludePremium == "Y") && orderItemNewList != null)
                        {
                            for (int r = 0; r < orderItemNewList.Count; r++)
                            {
                                string cmpMemo = orderItemNewList[r].Memo;
                                if (cmpMemo != null && (cmpMemo.Equals("Premium") || cmpMemo.Equals("PremiumItem")))
                                {
                                    // Stepping r back after RemoveAt keeps the loop on the element
                                    // that shifted into the removed slot, so consecutive premium
                                    // rows are all removed.
                                    orderItemNewList.RemoveAt(r);
                                    r--;
                                }
                            }

                            for (int i = 0; i < _saleOrderData.ItemList.Count; i++)
                            {
                                string cmpMemo = _saleOrderData.ItemList[i].Memo;
                                if (cmpMemo != null && (cmpMemo.Equals("Premium") || cmpMemo.Equals("PremiumItem")))
                                {
                                    _saleOrderData.ItemList.RemoveAt(i);
                                    i--;
                                }
                            }

                            // SaleAmount is rebuilt from the remaining items only. Example: items
                            // with SaleRealAmount 30 and 20, one AttachAmount of 5 and no child
                            // amounts give 55.
                            _saleOrderData.SaleAmount = 0;
                            foreach (var value in _saleOrderData.ItemList)
                            {
                                _saleOrderData.SaleAmount += value.SaleRealAmount + value.AttachAmount + value.ChildAttachAmount + value.ChildddPriceAmount;
                            }
                            _saleOrderData.mlje = 0;
                        }
                        else if (orderItemNewList != null)
                        {
                            // Otherwise the existing non-timed premium rows, just deleted from
                            // SaleFlows, are appended to the new list so they are written back
                            // with the added items, unless the new list already carries premium
                            // rows.
                            if (orderItemNewList.FindAll(f => f.Memo != null && (f.Memo.Equals("Premium") || f.Memo.Equals("PremiumItem"))).Count == 0)
                            {
                                orderItemNewList.AddRange(itemList.Where(x => x.ChronographyItem == null).ToList());
                                // Marks the appended rows for removal after commit, so the
                                // caller's ItemNewList ends up without them.
                                isRemovePremiumItems = true;
                            }
                        }
                    }
                }

                // Each new row takes the order's card number before it is saved.
                foreach (var _tsi in orderItemNewList)
                {
                    _tsi.CardNo = _saleOrderData.CardNo;
                }

                _transaction = conn.BeginTransaction();
                isDoing = true;

                // Logs the order number, then the row count and summed quantity of all items and
                // of the new items, e.g. 5 rows totalling 7 and 2 rows totalling 3.
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("加菜操作[{0}]总共菜品[{1}/{2}]加菜[{3}/{4}]", _saleOrderData.OrderNo, _saleOrderData.ItemList.Count(), _saleOrderData.ItemList.Sum(f => f.SaleQuantity), _saleOrderData.ItemNewList.Count(), _saleOrderData.ItemNewList.Sum(f => f.SaleQuantity)), GLogEnum.CriticalErrorLog);
                string where = string.Format("BillNo='{0}'", EscapeSqlLiteral(_saleOrderData.OrderNo));
                // The order header row is rebuilt from the updated data and replaces the row
                // matching BillNo; the flow table then saves only the new item list under the same
                // filter.
                DataRow row = CreateSaleOrderRow(_saleOrderData, "", null, _transaction);
                WriteDBlogs(string.Format("SaleOrderDao_AddItems_Update[{0}]:", _saleOrderData.OrderNo), row);
                ComEntityBase.Update(row, where, _transaction);
                ComEntityBase.SaveTable(CreateSaleFlowTable(_saleOrderData, orderItemNewList, null, _transaction), _transaction, where);

                // With updateOrgFlow, every existing item's flow row is also rewritten inside the
                // same transaction.
                if (updateOrgFlow && _saleOrderData.ItemList != null && _saleOrderData.ItemList.Count > 0)
                {
                    foreach (SaleItemData item in _saleOrderData.ItemList)
                    {
                        UpdateSaleFlow(item, _transaction, true);
                    }
                }

                // Timed-item rows are built from the new list; a null table means there is nothing
                // to save.
                DataTable chronographyTable = CreateChronograyhyItem(_saleOrderData, orderItemNewList, _transaction);
                if (chronographyTable != null)
                {
                    ComEntityBase.SaveTable(chronographyTable, _transaction, "");
                }

                // A false return from the sell-off update is turned into an exception, so the
                // catch block rolls back the whole transaction.
                if (updateSellOff)
                {
                    if (!UpdatesellOffData(_saleOrderData, _transaction))
                    {
                        throw new Exception("更新日清数据失败");
                    }
                }

                // The commit happens only once the transaction has begun.
                if (isDoing) { _transaction.Commit(); }

                // Runs only after commit. Since the new list held no premium rows before the
                // append, only the appended rows match the Memo test and are removed.
                if (isRemovePremiumItems)
                {
                    List<SaleItemData> itemList = orderItemNewList.FindAll(f => f.Memo != null && (f.Memo.Equals("Premium") || f.Memo.Equals("PremiumItem")));
                    foreach (SaleItemData item in itemList)
                    {
                        orderItemNewList.Remove(item);
                    }
                }

                // Data is the caller's own object, now carrying the resolved OrderId and any
                // premium edits.
                sqlResult.Data = _saleOrderData;
            }
            catch (Exception ex)
            {
                if (_transaction != null)
                {
                    _transaction.Rollback();
                }
                sqlResult.ErrMessage = "error from SaleOrderDao.Update()" + ex.Message;
            }
            finally
            {
                // The transaction and the connection are disposed here only when the transaction
                // was started.
                if ((_transaction != null) && isDoing)
                {
                    _transaction.Dispose();
                    conn.Dispose();
                }
            }
            return sqlResult;
        }

        /// <summary>
        /// 转单
        /// （1）删除原来订单的桌位信息，保存转单后的桌位信息
        /// （2）转单后订单的订单号采用转单单号
        /// （3）转单后的订单更新订单各类金额
        /// （4）写入订单流水数据
        /// （5）原订单数据和新订单数据写入数据库，同步菜品信息和桌台信息
        /// </summary>
        /// <param name="_fromOrder"></param>
        /// <param name="_toOrder"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> TransferOrderItems(SaleOrderData _fromOrder, SaleOrderData _toOrder)
        {
            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _transaction = conn.BeginTransaction())
                {
                    try
                    {
                        // A target order without an id is new and is inserted; otherwise it is
                        // updated. Both run in this transaction.
                        if (string.IsNullOrWhiteSpace(_toOrder.OrderId))
                        {
                            sqlResult = Insert(_toOrder, _transaction, true, false);
                        }
                        else
                        {
                            sqlResult = Update(_toOrder, _transaction, null, null, null, true);
                        }
                        // On failure the method returns before any commit, and the using blocks
                        // dispose the uncommitted transaction.
                        if (!string.IsNullOrWhiteSpace(sqlResult.ErrMessage))
                        {
                            return sqlResult;
                        }
                        //订单菜品已经全部转出,删除原订单中的附加费等项
                        if (_fromOrder.ItemList.Count == 1 && _fromOrder.ItemList[0].Memo == "Premium")
                        {
                            // When the only row left in the source order is a row with Memo
                            // "Premium", the list is cleared so the source order is saved with no
                            // items.
                            _fromOrder.ItemList.Clear();
                        }
                        // The source order's update result becomes the returned result.
                        sqlResult = Update(_fromOrder, _transaction, null, null, null, true);
                        _transaction.Commit();
                        // Sync runs after commit: for each order, once with desk id 0 and then
                        // once for each desk in its DeskList.
                        if (PCDataSyncDao.SyncAction != null)
                        {
                            PCDataSyncDao.SyncAction(_fromOrder.OrderNo, 0);
                            foreach (var desk in _fromOrder.DeskList.ToList())
                            {
                                PCDataSyncDao.SyncAction(_fromOrder.OrderNo, desk.DeskId);
                            }
                            PCDataSyncDao.SyncAction(_toOrder.OrderNo, 0);
                            foreach (var desk in _toOrder.DeskList.ToList())
                            {
                                PCDataSyncDao.SyncAction(_toOrder.OrderNo, desk.DeskId);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        sqlResult.ErrMessage = "error from SaleOrderDao.TransferOrderItems()" + ex.Message;
                    }
                    finally
                    {
                        if (_transaction != null)
                        {
                            _transaction.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return sqlResult;
        }

        /// <summary>
        /// 已结单零售退款
        /// 1.单头单身数据保存到退货表
        /// 2.删除销售表单头单身
        /// 3.桌台信息不恢复(是否需要增加恢复桌台数据)
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> ReturnOrder(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _transaction = conn.BeginTransaction())
                {
                    try
                    {
                        // The sale order is deleted first; if that fails, the method returns its
                        // message and nothing is committed.
                        SQLResult<SaleOrderData> resultOrder = Delete(_saleOrderData, _transaction);
                        if (!string.IsNullOrWhiteSpace(resultOrder.ErrMessage))
                        {
                            sqlResult.ErrMessage = resultOrder.ErrMessage;
                            return sqlResult;
                        }

                        // Return rows are built and saved in the same transaction, so the delete
                        // and the return record commit together.
                        ComEntityBase.SaveTable(CreateReturnItemTable(_saleOrderData, null, _transaction), _transaction, "");

                        //恢复小桌台为空台
                        if (_saleOrderData.AssistDeskId > 0)
                        {
                            // A positive AssistDeskId names the auxiliary table, whose useState is
                            // reset to 0 by id.
                            string where = string.Format("id={0}", _saleOrderData.AssistDeskId);
                            ComEntityBase.Execute(string.Format("update tables set useState=0 where {0}", where), _transaction);
                        }

                        _transaction.Commit();
                        sqlResult.Data = _saleOrderData;
                        // After commit, the order is synced with desk id 0, then each of its
                        // desks, then the auxiliary table with an empty order number.
                        if (PCDataSyncDao.SyncAction != null)
                        {
                            PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, 0);
                            foreach (var desk in _saleOrderData.DeskList.ToList())
                            {
                                PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, desk.DeskId);
                            }
                            if (_saleOrderData.AssistDeskId > 0)
                            {
                                PCDataSyncDao.SyncAction("", _saleOrderData.AssistDeskId);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (_transaction != null)
                        {
                            _transaction.Rollback();
                        }
                        sqlResult.ErrMessage = "error from SaleOrderDao.ReturnOrder()" + ex.Message;
                    }
                    finally
                    {
                        _transaction.Dispose();
                        conn.Dispose();
                    }
                }
            }
            return sqlResult;
        }

        /// <summary>
        /// 已结单挪数据到pcsoldorder表
        /// 暂结且结账挂接订单时，插入订单时清除MemberPayflow表异常暂结数据
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> SaveToOffline(SaleOrderData _saleOrderData, bool noupload = false)
        {
            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _transaction = conn.BeginTransaction())
                {
                    try
                    {
                        // MobilePos orders of OrderType.堂食 first copy ItemList into ItemNewList,
                        // so the sell-off update covers every item of the order;
                        // OrderFromType.外卖自提 orders update sell-off only when they carry new
                        // items.
                        if (_saleOrderData.FromType == OrderFromType.MobilePos && _saleOrderData.SaleType == OrderType.堂食)
                        {
                            _saleOrderData.ItemNewList = _saleOrderData.ItemList;
                            if (!UpdatesellOffData(_saleOrderData, _transaction)) throw new Exception("更新日清数据失败");
                        }
                        else if (_saleOrderData.FromType == OrderFromType.外卖自提 && _saleOrderData.ItemNewList != null && _saleOrderData.ItemNewList.Count > 0)
                        {
                            if (!UpdatesellOffData(_saleOrderData, _transaction)) throw new Exception("更新日清数据失败");
                        }

                        OfflineOrderDao offlineOrderDao = new OfflineOrderDao();
                        // Writes the order into the offline tables within this transaction;
                        // noupload is passed through unchanged.
                        SQLResult<SaleOrderData> offlineResult = offlineOrderDao.InsertLocal(_saleOrderData, _transaction, noupload, true);
                        if (!string.IsNullOrWhiteSpace(offlineResult.ErrMessage))
                        {
                            sqlResult.ErrMessage = offlineResult.ErrMessage;
                            return sqlResult;
                        }

                        SaleOrderQuery query = new SaleOrderQuery();
                        query.TenantId = _saleOrderData.TenantId;
                        // Without SourceIds or SourceNos, the order's own id and number, each
                        // quoted, are used as one-element lists; order number A100 gives 'A100'.
                        if (string.IsNullOrWhiteSpace(_saleOrderData.SourceIds))
                        {
                            _saleOrderData.SourceIds = "'" + EscapeSqlLiteral(_saleOrderData.OrderId) + "'";
                        }
                        if (string.IsNullOrWhiteSpace(_saleOrderData.SourceNos))
                        {
                            _saleOrderData.SourceNos = "'" + EscapeSqlLiteral(_saleOrderData.OrderNo) + "'";
                        }
                        query.OrderIds = _saleOrderData.SourceIds;
                        query.OrderNos = _saleOrderData.SourceNos;
                        // Removes the desk-order rows for every listed source id and number in one
                        // call, so orders merged into this one are cleared together.
                        SQLResult<bool> result = DeleteDeskOrders(query, _transaction, "", true);
                        if (!string.IsNullOrEmpty(result.ErrMessage))
                        {
                            sqlResult.ErrMessage = result.ErrMessage;
                            return sqlResult;
                        }
                        // A FlowNo containing "MP" also has its mobile POS order deleted in this
                        // transaction.
                        if (!string.IsNullOrEmpty(_saleOrderData.FlowNo) && _saleOrderData.FlowNo.Contains("MP"))
                        {
                            SQLResult<bool> mobileResult = DeleteMobilePosOrder(_saleOrderData.TenantId, _saleOrderData.FlowNo, _transaction); //删除临时收银单
                            if (!string.IsNullOrEmpty(mobileResult.ErrMessage))
                            {
                                sqlResult.ErrMessage = mobileResult.ErrMessage;
                                return sqlResult;
                            }
                        }
                        if (_saleOrderData.TemporaryOrderInfo != null && _saleOrderData.TemporaryOrderInfo.Any()) //清除异常的暂结数据(暂结没有接入外卖就直接结账了，外卖结账的时候会把外卖的暂结数据也挂过来)
                        {
                            SaleOrderData data = new SaleOrderData();
                            TemporaryBillDao temporaryDao = new TemporaryBillDao();
                            // Each attached bill's order is deleted by its BillOrderNo, reusing
                            // one SaleOrderData that carries only OrderNo.
                            foreach (var bill in _saleOrderData.TemporaryOrderInfo)
                            {
                                data.OrderNo = bill.BillOrderNo;

                                SQLResult<SaleOrderData> dasResult = Delete(data, _transaction);
                                if (!string.IsNullOrWhiteSpace(dasResult.ErrMessage))
                                {
                                    sqlResult.ErrMessage = dasResult.ErrMessage;
                                    // The transaction is rolled back explicitly before returning
                                    // with the fixed error message.
                                    if (_transaction != null)
                                    {
                                        _transaction.Rollback();
                                    }
                                    sqlResult.ErrMessage = "error from MemberDao.SaveToOffline(),清除暂结订单数据失败";
                                    return sqlResult;
                                }
                            }
                            // After all attached bills are deleted, this order's temporary bill
                            // record is set to state 1 within the same transaction.
                            if (!temporaryDao.UpdateTemporaryBillState(_saleOrderData.TenantId, _saleOrderData.BranchId,
                                        _saleOrderData.OrderNo, 1, _transaction)) //更新暂结表状态
                            {
                                if (_transaction != null)
                                {
                                    _transaction.Rollback();
                                }
                                sqlResult.ErrMessage = "error from MemberDao.SaveToOffline(),更新暂结订单主表数据失败";
                                return sqlResult;
                            }
                        }
                        else
                        {
                            // Without attached bills, the abnormal MemberPayFlow rows for this
                            // order are removed instead.
                            DeleteMemberPayFlowAbnormal(_saleOrderData.TenantId, _saleOrderData.OrderNo, _transaction);
                        }
                        _transaction.Commit();
                        // Data is set right after commit; the catch block uses it to tell whether
                        // a rollback is still possible.
                        sqlResult.Data = _saleOrderData;

                        // 同步桌台信息【餐桌的状态，是否需要和后台进行API交互】
                        if (_saleOrderData.SaleType == OrderType.堂食 && PCDataSyncDao.SyncAction != null)
                        {
                            // SourceNos is stored quoted and comma-separated, so quotes are
                            // stripped before splitting: "'A1','A2'" yields A1 and A2, each synced
                            // with desk id 0.
                            string[] sourceNos = _saleOrderData.SourceNos.Replace("'", "").Split(',');
                            foreach (var sourceNo in sourceNos)
                            {
                                PCDataSyncDao.SyncAction(sourceNo, 0);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A rollback is attempted only when the failure happened before Data was
                        // set, that is before or during commit; a sync failure after commit leaves
                        // Data set and only fills ErrMessage.
                        if (_transaction != null && sqlResult.Data == null)
                        {
                            _transaction.Rollback();
                        }
                        sqlResult.ErrMessage = "error from MemberDao.SaveToOffline()" + ex.Message;
                    }
                    finally
                    {
                        if (_transaction != null)
                        {
                            _transaction.Dispose();
                            // ClearPool empties the pool for this connection's connection string
                            // before the connection is disposed.
                            NpgsqlConnection.ClearPool(conn);
                            conn.Dispose();
                        }
                    }
                }
            }
            return sqlResult;
        }
    }
}
