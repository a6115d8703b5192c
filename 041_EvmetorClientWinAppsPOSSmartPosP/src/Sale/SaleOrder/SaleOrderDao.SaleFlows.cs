/*
 * Persists changes to sale orders and their line items in PostgreSQL through Npgsql: it updates
 * the order header, saves line items with their child items, deletes line items or whole orders,
 * restores items onto a temporary order, and checks whether an order exists. Every write method
 * shares one transaction pattern. With no transaction passed in, it opens a connection, begins and
 * commits its own transaction, and disposes both. With one passed in, it leaves committing to the
 * caller. Failures are caught and reported through ErrMessage on the SQLResult rather than thrown.
 * Row numbers for new lines come from GetMaxRowno and are assigned in memory before the rows are
 * built.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    public partial class SaleOrderDao
    {
        /// <summary>
        /// 更新订单
        /// </summary>
        public SQLResult<SaleOrderData> UpdateSaleOrderMlje(string orderId, List<(string columns, Type type, object value)> pm,  NpgsqlTransaction _trans = null)
        {
            // Updates selected columns of BillInfo rows matched by Id. Each tuple in pm names a
            // column, its CLR type and its value, so only those columns are written.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            // An empty list returns at once: no connection is opened and no row is written.
            if (!pm.Any())
                return _result;

            bool _isOwnerTrans = false; //标记是否是在本类中创建事务 用于标记事务是否需要由本类处理
            NpgsqlConnection conn = null;
            // With no transaction supplied, this method owns one: it opens the connection here,
            // commits after the update, and disposes both in finally. A supplied transaction is
            // only used, and committing it is left to the caller.
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                _isOwnerTrans = true;
            }
            try
            {
                // The order Id is passed through EscapeSqlLiteral and quoted into the WHERE
                // predicate that is handed to ComEntityBase.Update.
                string _predicate = string.Format("Id='{0}'", EscapeSqlLiteral(orderId));
                DataRow dataRow;
                DataTable BillInfo = new DataTable();
                BillInfo.TableName = "BillInfo";
                // updateTime is appended to the caller's own pm list, so every call stamps
                // SysEnvironment.WorkTime, and the caller's list keeps this extra entry
                // afterwards.
                pm.Add(("updateTime", typeof(DateTime), SysEnvironment.WorkTime));
                foreach (var pm1 in pm)
                {
                    // The columns are built from pm, so the DataRow carries exactly the listed
                    // columns and types. A column named twice in pm makes Columns.Add throw, which
                    // lands in the catch below.
                    BillInfo.Columns.Add(pm1.columns, pm1.type);
                }
                dataRow = BillInfo.NewRow();
                foreach (var pm1 in pm)
                {
                    // Convert.ChangeType coerces each value to its declared type; for example, the
                    // string "3" with typeof(int) becomes 3. A value that cannot be converted
                    // throws, and the update is rolled back.
                    dataRow[pm1.columns] = Convert.ChangeType(pm1.value, pm1.type);
                }
                // The row is logged before the update, so the attempted values are recorded even
                // if Update fails.
                WriteDBlogs(string.Format("UpdateSaleOrderData[{0}]:", orderId), dataRow);
                            ComEntityBase.Update(dataRow, _predicate, _trans);
                if (_isOwnerTrans == true)
                    _trans.Commit();
            }
            catch (Exception ex)
            {
                // The rollback also runs for a caller-supplied transaction, so any earlier work
                // the caller did in that transaction is undone along with this failure.
                if (_trans != null)
                    _trans.Rollback();

                _result.ErrMessage = "error from SaleOrderDao.UpdateSaleOrderData()" + ex.Message;
            }
            finally
            {
                // Only an owned transaction and its connection are disposed; a caller's
                // transaction stays open for the caller, and conn is null in that case.
                if (_trans != null && _isOwnerTrans)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }
            return _result;
        }
        /// <summary>
        /// 更新订单
        /// </summary>
        public SQLResult<SaleOrderData> UpdateSaleOrderData(SaleOrderData _saleOrderData, NpgsqlTransaction _trans = null)
        {
            // Rewrites BillInfo from the given order object. On success Data returns the same
            // object; on failure Data stays unset and ErrMessage carries the exception text.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            bool _isOwnerTrans = false; //标记是否是在本类中创建事务 用于标记事务是否需要由本类处理
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                _isOwnerTrans = true;
            }
            try
            {
                // Rows are matched by order number rather than by Id, so every BillInfo row with
                // that BillNo is rewritten with the same values.
                string _predicate = string.Format("BillNo='{0}'", EscapeSqlLiteral(_saleOrderData.OrderNo));
                DataRow _dataRow = CreateSaleOrderRow(_saleOrderData,"",null, _trans);
                WriteDBlogs(string.Format("UpdateSaleOrderData[{0}]:", _saleOrderData.OrderNo), _dataRow);
                ComEntityBase.Update(_dataRow, _predicate, _trans);
                if (_isOwnerTrans == true)
                    _trans.Commit();
                _result.Data = _saleOrderData;
            }
            catch (Exception ex)
            {
                if (_trans != null)
                    _trans.Rollback();

                _result.ErrMessage = "error from SaleOrderDao.UpdateSaleOrderData()" + ex.Message;
            }
            finally
            {
                if (_trans != null && _isOwnerTrans)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }
            return _result;
        }
        /// <summary>
        /// 保存销售品项流程数据
        /// </summary>
        public SQLResult<SaleItemData> UpdateSaleFlow(SaleItemData _saleItemData, NpgsqlTransaction _trans = null, bool _updateOnly= false)
        {
            // Saves one sale line and its child lines. Known lines are updated, and new lines are
            // inserted with their generated Ids written back onto the objects. Data returns the
            // same main item, now carrying its assigned RowNo, ParentNo and SaleItemId.
            SQLResult<SaleItemData> _result = new SQLResult<SaleItemData>();
            bool _isOwnerTrans = false; //标记是否是在本类中创建事务 用于标记事务是否需要由本类处理
            NpgsqlConnection conn = null;
            if(_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                _isOwnerTrans = true;
            }
            try
            {
                List<SaleItemData> _list = new List<SaleItemData>();
                // maxRowNo is read once for the order and then advanced in memory, so the main
                // line and its new children get consecutive row numbers without further queries.
                var maxRowNo = GetMaxRowno(_saleItemData.OrderNo, _trans).Data;

                //主商品（包括需区分主商品与附属品的商品）
                if (_saleItemData.SaleItemId == 0 || _saleItemData.RowNo <= 0)
                {
                    // Post-increment assigns the current value and then advances it: if
                    // GetMaxRowno returns 5, the main line gets RowNo 5 and its first and second
                    // new children get 6 and 7. A line counts as new when it has no Id or no
                    // positive RowNo, and ParentNo 0 marks it as top-level.
                    _saleItemData.RowNo = maxRowNo++;
                    _saleItemData.ParentNo = 0;
                }
                _list.Add(_saleItemData);

                //附属品项
                if (_saleItemData.ChildItems != null && _saleItemData.ChildItems.Count > 0)
                {
                    foreach (var item in _saleItemData.ChildItems)
                    {
                        if (item.RowNo <= 0 || item.SaleItemId == 0)
                        {
                            item.RowNo = maxRowNo++;
                            // A new child is linked to its parent through ParentNo equal to the
                            // parent's RowNo, which is why the parent's number is settled first.
                            // Children that already have both an Id and a row number keep their
                            // values.
                            item.ParentNo = _saleItemData.RowNo;
                        }
                        _list.Add(item);
                    }
                }

                //更新到数据库
                foreach (var item in _list)
                {
                    DataRow _dataRow = CreateSaleFlowRow(item, "",null, _trans);
                    // A line is updated when it has an Id or when ExistSaleFlows finds it, and
                    // otherwise inserted. A line with no Id that is already stored under the same
                    // key is therefore updated rather than duplicated.
                    if (item.SaleItemId > 0 || ExistSaleFlows(item).Data)
                    {

                        // Every update is scoped to the logged-in operator's tenant and branch,
                        // then narrowed to one line.
                        string _predicate = string.Format("TenantId={0} and BranchId={1} ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);

                        if (item.SaleItemId > 0)
                        {
                            _predicate += string.Format(" and Id='{0}'", item.SaleItemId);
                        }
                        else
                        {
                            // Without an Id, the line is found by order number, item id and row
                            // number, which is why the row number must be settled before this
                            // point.
                            _predicate += string.Format(" and BillNo='{0}' and ItemId='{1}' and RowNo='{2}'", EscapeSqlLiteral(item.OrderNo), item.ItemId, item.RowNo);
                        }
                        WriteDBlogs(string.Format("Update Bill[{0}] Saleflow[{1}]:", item.OrderNo, item.SaleItemId), _dataRow);
                        ComEntityBase.Update(_dataRow, _predicate, _trans);
                    }
                    else
                    {
                        // With _updateOnly set, lines not yet stored are skipped entirely: no
                        // insert happens and their SaleItemId stays 0.
                        if(!_updateOnly)
                        {
                            WriteDBlogs(string.Format("Insert Bill[{0}] Saleflow[{1}]:", item.OrderNo, item.SaleItemId), _dataRow);
                            // The insert runs inside the same transaction as the updates, so a
                            // later failure in the loop also rolls back the lines inserted before
                            // it.
                            SQLData _sqlData = Microsoft.Common.ComEntityNpgsql.InsertWithIdentityForNpgsql(_dataRow, conn, _trans);
                            // The new identity is written back to the line that was just inserted.
                            item.SaleItemId = Convert.ToInt64(_sqlData.Value);
                        }
                    }
                }
                if (_isOwnerTrans == true)
                    _trans.Commit();
                _result.Data = _saleItemData;
            }
            catch (Exception ex)
            {
                if (_trans != null)
                    _trans.Rollback();

                _result.ErrMessage = "error from SaleOrderDao.UpdateSaleFlow()" + ex.Message;
            }
            finally
            {
                if (_trans != null && _isOwnerTrans)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }
            return _result;
        }
        /// <summary>
        /// 保存销售品项流程数据
        /// </summary>
        public SQLResult<bool> UpdateSaleFlowList(SaleOrderData _saleOrderData, NpgsqlTransaction _trans = null , bool ISupdate=true)
        {
            // Saves the lines of a whole order, but only as updates: matching lines are rewritten,
            // and lines not found are never inserted. Data starts true and is set false only when
            // an exception is caught.
            SQLResult<bool> _result = new SQLResult<bool>();
            _result.Data = true;
            bool _isOwnerTrans = false; //标记是否是在本类中创建事务 用于标记事务是否需要由本类处理
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                _isOwnerTrans = true;
            }
            try
            {
                // All SaleFlows rows of the order are loaded once, before any update, and serve as
                // an in-memory existence check instead of one query per line. Updates made during
                // this call do not change this snapshot.
                var list = Microsoft.Common.Table.ConvertTableToList<LocalMode.PCDataSync.SynSaleFlowData>(Microsoft.Common.ComEntityNpgsql.Select($"select * from SaleFlows where BillNo='{EscapeSqlLiteral(_saleOrderData.OrderNo)}'", _trans).Table);

                // One row-number counter serves every main line and child in the order, so
                // numbering continues across main lines. Starting at 5, two new main lines with
                // one new child each get 5 and 7, and their children get 6 and 8.
                var maxRowNo = GetMaxRowno(_saleOrderData.OrderNo, _trans).Data;

                foreach (var sale in _saleOrderData.ItemList)
                {
                    List<SaleItemData> _list = new List<SaleItemData>();

                    //主商品（包括需区分主商品与附属品的商品）
                    if (sale.SaleItemId == 0 || sale.RowNo <= 0)
                    {
                        sale.RowNo = maxRowNo++;
                        sale.ParentNo = 0;
                    }
                    _list.Add(sale);

                    //附属品项
                    if (sale.ChildItems != null && sale.ChildItems.Count > 0)
                    {
                        foreach (var item in sale.ChildItems)
                        {
                            if (item.RowNo <= 0 || item.SaleItemId == 0)
                            {
                                item.RowNo = maxRowNo++;
                                item.ParentNo = sale.RowNo;
                            }
                            _list.Add(item);
                        }
                    }
                    foreach (var item in _list)
                    {
                        DataRow _dataRow = CreateSaleFlowRow(item, "", null, _trans);
                        // A line matches the snapshot when its order number, row number and item
                        // id all agree. A line with no Id and no matching row is neither updated
                        // nor inserted.
                        if (item.SaleItemId > 0 ||  list.Exists(x=>x.BillNo==item.OrderNo && x.RowNo== item.RowNo  && item.ItemId == x.ItemId))
                        {
                            // With ISupdate false nothing is written, yet the row numbers and
                            // parent links assigned above still remain on the in-memory items.
                            if (ISupdate)
                            {

                                string _predicate = string.Format("TenantId={0} and BranchId={1} ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);

                                if (item.SaleItemId > 0)
                                {
                                    _predicate += string.Format(" and Id='{0}'", item.SaleItemId);
                                }
                                else
                                {
                                    _predicate += string.Format(" and BillNo='{0}' and ItemId='{1}' and RowNo='{2}'", EscapeSqlLiteral(item.OrderNo), item.ItemId, item.RowNo);
                                }
                                WriteDBlogs(string.Format("Update Bill[{0}] Saleflow[{1}]:", item.OrderNo, item.SaleItemId), _dataRow);
                                ComEntityBase.Update(_dataRow, _predicate, _trans);
                            }
                        }
                    }
                }
                if (_isOwnerTrans == true)
                    _trans.Commit();
            }
            catch (Exception ex)
            {
                if (_trans != null)
                    _trans.Rollback();

                // Any exception turns Data false, so callers can test the flag on its own.
                _result.Data = false;
                _result.ErrMessage = "error from SaleOrderDao.UpdateSaleFlow()" + ex.Message;
            }
            finally
            {
                if (_trans != null && _isOwnerTrans)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }
            return _result;
        }
        /// <summary>
        /// 删除销售品项流水
        /// </summary>
        public SQLResult<bool> DeleteSaleFlow(SaleItemData _saleItemData, NpgsqlTransaction _trans = null)
        {
            // Deletes one sale line from SaleFlows. Data turns true only after the delete call
            // returns and stays false on failure.
            SQLResult<bool> _result = new SQLResult<bool>(){Data=false};
            bool _isOwnerTrans = false; //标记是否是在本类中创建事务 用于标记事务是否需要由本类处理
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                _isOwnerTrans = true;
            }
            try
            {
                string _predicate = string.Format("TenantId={0} and BranchId={1} ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);

                // With an Id, the line is matched by order number, item id and Id together;
                // otherwise it is matched by order number, item id and row number, so an unsaved
                // line needs a correct RowNo to be found.
                if (_saleItemData.SaleItemId > 0)
                {
                    _predicate += string.Format(" and BillNo='{0}' and ItemId='{1}' and Id='{2}'", EscapeSqlLiteral(_saleItemData.OrderNo), _saleItemData.ItemId, _saleItemData.SaleItemId);
                }
                else
                {
                    _predicate += string.Format(" and BillNo='{0}' and ItemId='{1}' and RowNo='{2}'", EscapeSqlLiteral(_saleItemData.OrderNo), _saleItemData.ItemId, _saleItemData.RowNo);
                }
                // The whole item is serialized to JSON in the debug log before deletion, keeping a
                // record of what was removed.
                GLog.Instance.WriteLog(string.Format("删除订单[{0}]销售品项[{1}]流水：{2}", _saleItemData.OrderNo, _saleItemData.ItemName, JsonConvert.SerializeObject(_saleItemData)), GLogEnum.调试日志);
                // The predicate names a single line, so child lines stored under their own Ids or
                // row numbers are not removed with it.
                ComEntityBase.Delete("SaleFlows", _predicate, _trans);

                _result.Data = true;

                if (_isOwnerTrans == true)
                    _trans.Commit();
            }
            catch (Exception ex)
            {
                _trans.Rollback();
                _result.ErrMessage = "error from SaleOrderDao.DeleteSaleFlow()" + ex.Message;
            }
            finally
            {
                if (_trans != null && _isOwnerTrans)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }
            return _result;
        }
        /// <summary>
        /// 删除销售品项流水
        /// </summary>
        public SQLResult<bool> DeleteNotSaleFlow(List<SaleItemData> _saleItemDatas, String  orderNo, NpgsqlTransaction _trans = null)
        {
            // Deletes every line of the order whose Id is not among the given lines or their
            // children, keeping the listed lines and removing the rest.
            SQLResult<bool> _result = new SQLResult<bool>() { Data = false };
            bool _isOwnerTrans = false; //标记是否是在本类中创建事务 用于标记事务是否需要由本类处理
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                _isOwnerTrans = true;
            }
            try
            {
                var idListStr=string.Join(",", _saleItemDatas.Select(x=>x.SaleItemId));
                _saleItemDatas.ForEach(f=> 
                {
                    if (f.ChildItems.Count > 0)
                    {
                        idListStr = idListStr + "," + String.Join(",", f.ChildItems.Select(x => x.SaleItemId));
                    }
                });

                string _predicate = string.Format("TenantId={0} and BranchId={1} ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);

                // When no lines are given, idListStr is empty, the Id filter is dropped, and every
                // line of the order for this tenant and branch is deleted.
                _predicate += " and BillNo='"+EscapeSqlLiteral(orderNo)+"'" + (idListStr.Length > 0 ? "  and Id not in ("+ idListStr + ")" : "");
                
                ComEntityBase.Delete("SaleFlows", _predicate, _trans);

                _result.Data = true;

                if (_isOwnerTrans == true)
                    _trans.Commit();
            }
            catch (Exception ex)
            {
                _trans.Rollback();
                _result.ErrMessage = "error from SaleOrderDao.DeleteSaleFlow()" + ex.Message;
            }
            finally
            {
                if (_trans != null && _isOwnerTrans)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }
            return _result;
        }
        /// <summary>
        /// 还原已被删除的临时销售单
        /// </summary>
        public SQLResult<SaleOrderData> ReturnTemporarySaleOrderItemData(SaleOrderData _saleOrderData, decimal _itemQty, NpgsqlTransaction _trans = null)
        {
            // Re-inserts the order's lines as new SaleFlows rows, then updates the bill's sale
            // amount and item quantity and saves the pay flows, all in one transaction. Data
            // returns the same order with new Ids on its main lines.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            bool _isOwnerTrans = false; //标记是否是在本类中创建事务 用于标记事务是否需要由本类处理
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                _isOwnerTrans = true;
            }
            try
            {
                // _itemQtys sums the main lines' sale quantities for the status log only; the
                // BillInfo update itself adds the _itemQty argument.
                decimal _itemQtys = 0m;
                foreach (var _saleItemData in _saleOrderData.ItemList)
                {
                    _itemQtys = _itemQtys+_saleItemData.SaleQuantity;
                    // The row-number start is re-read for each main line, after the previous line
                    // and its children were inserted in the same transaction.
                    var maxRowNo = GetMaxRowno(_saleOrderData.OrderNo, _trans).Data;
                    // Every main line is treated as new regardless of any existing Id or RowNo,
                    // and its ParentNo is left as it came in.
                    _saleItemData.RowNo = maxRowNo++;
                    DataRow _dataRow = CreateSaleFlowRow(_saleItemData, "", null, _trans);
                    WriteDBlogs(string.Format("ReturnTemporarySaleOrderItemData Bill[{0}] Saleflow[{1}]:", _saleItemData.OrderNo, _saleItemData.SaleItemId), _dataRow);
                    SQLData _sqlData = Microsoft.Common.ComEntityNpgsql.InsertWithIdentityForNpgsql(_dataRow, conn, _trans);
                    // The generated Id replaces the main line's SaleItemId; the children inserted
                    // below do not get their Ids written back.
                    _saleItemData.SaleItemId = Convert.ToInt64(_sqlData.Value);

                    //附属品项
                    if (_saleItemData.ChildItems != null && _saleItemData.ChildItems.Count > 0)
                    {
                        foreach (var item in _saleItemData.ChildItems)
                        {
                            // Children continue the same counter: a main line given RowNo 8 has
                            // its children numbered 9 and 10, each linked by ParentNo 8.
                            item.RowNo = maxRowNo++;
                            item.ParentNo = _saleItemData.RowNo;
                            _dataRow = CreateSaleFlowRow(item, "", null, _trans);
                            WriteDBlogs(string.Format("ReturnTemporarySaleOrderItemData Bill[{0}] Saleflow[{1}]_ChildItems[{2}]:", _saleItemData.OrderNo, _saleItemData.SaleItemId, item.ItemId), _dataRow);
                            _sqlData = Microsoft.Common.ComEntityNpgsql.InsertWithIdentityForNpgsql(_dataRow, conn, _trans);
                        }
                    }
                }
                // salemoney is overwritten with the order's SaleAmount, while itemsaleqty is
                // increased in SQL by _itemQty, so the stored quantity depends on its prior value.
                // TenantId and BranchId here come from the order, not from the logged-in operator.
                ComEntityBase.Execute($"update billinfo set salemoney='{_saleOrderData.SaleAmount}', itemsaleqty =itemsaleqty+{_itemQty}  where TenantId={_saleOrderData.TenantId} and BranchId={_saleOrderData.BranchId} and billno='{ EscapeSqlLiteral(_saleOrderData.OrderNo) }'", _trans);
                GLog.Instance.WriteLog($"ReturnTemporarySaleOrderItemData_billUpdate_OrderNo:{_saleOrderData.OrderNo},salemoney:{ _saleOrderData.SaleAmount},itemsaleqty:{_itemQtys}]:", GLogEnum.状态);
                // Pay flows built from the order are saved in the same transaction, so a failure
                // there also undoes the reinserted lines and the bill update.
                ComEntityBase.SaveTable(CreatePayFlowTable(_saleOrderData,null, _trans),_trans);
                if (_isOwnerTrans == true)
                    _trans.Commit();
                _result.Data = _saleOrderData;
            }
            catch (Exception ex)
            {
                if (_trans != null)
                    _trans.Rollback();
                // The full exception, including its stack trace, goes to the error log, while
                // ErrMessage gets only the message text.
                GLog.Instance.WriteLog("ReturnTemporarySaleOrderItemData_出错了:" + ex + ":", GLogEnum.异常);
                _result.ErrMessage = "error from SaleOrderDao.ReturnTemporarySaleOrderItemData()" + ex.Message;
            }
            finally
            {
                if (_trans != null && _isOwnerTrans)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }
            return _result;
        }
        /// <summary>
        /// 删除临时销售单
        /// </summary>
        public SQLResult<SaleOrderData> Delete(SaleOrderData _saleOrderData, NpgsqlTransaction _trans = null)
        {
            // Removes a temporary order and its data: pay flows, sale lines and the bill header,
            // then its table link and timing records. After committing, it calls the sync hook for
            // the order and for each desk.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            bool _isOwnerTrans = false; //标记是否是在本类中创建事务 用于标记事务是否需要由本类处理
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                _isOwnerTrans = true;
            }
            bool _committed = false;
            try
            {
                string _predicate = "";
                // DeleteNos, when present, is placed into an IN list as it stands, so the first
                // three deletes can cover several orders at once.
                if (!string.IsNullOrWhiteSpace(_saleOrderData.DeleteNos))
                {
                    _predicate = string.Format("BillNo in ({0})", _saleOrderData.DeleteNos);
                    GLog.Instance.WriteLog($"删除订单[{_saleOrderData.DeleteNos}]", GLogEnum.调试日志);
                }
                else
                {
                    _predicate = string.Format("BillNo='{0}'", EscapeSqlLiteral(_saleOrderData.OrderNo));
                    GLog.Instance.WriteLog($"删除订单[{_saleOrderData.OrderNo}]", GLogEnum.调试日志);
                }
                ComEntityBase.Delete("PayFlows", _predicate, _trans);
                ComEntityBase.Delete("SaleFlows", _predicate, _trans);
                ComEntityBase.Delete("BillInfo", _predicate, _trans);

                // The table link and timing records are always matched on OrderNo alone, even when
                // DeleteNos selected several bills above.
                _predicate = string.Format("OrderNo='{0}'", EscapeSqlLiteral(_saleOrderData.OrderNo));
                ComEntityBase.Delete("TableBill", _predicate, _trans);

                _predicate = "billno='" + EscapeSqlLiteral(_saleOrderData.OrderNo) + "'";
                ComEntityBase.Delete("ChronographyItems", _predicate, _trans);
                ComEntityBase.Delete("chronographyTimerecords", _predicate, _trans);

                _result.Data = _saleOrderData;
                if (_isOwnerTrans == true)
                    _trans.Commit();
                // _committed records that the owned transaction is already committed, so an
                // exception thrown by the sync callbacks below does not try to roll it back. For a
                // caller's transaction it stays false, and a failure rolls that transaction back.
                _committed = _isOwnerTrans;
                // Sync notifications are sent only when this method committed its own transaction;
                // with a caller's transaction nothing is sent here. The hook is called first with
                // 0, then once per desk with its DeskId.
                if (_isOwnerTrans && PCDataSyncDao.SyncAction != null)
                {
                    PCDataSyncDao.SyncAction.Invoke(_saleOrderData.OrderNo, 0);
                    foreach (var desk in _saleOrderData.DeskList)
                    {
                        PCDataSyncDao.SyncAction.Invoke(_saleOrderData.OrderNo, (long)desk.DeskId);
                    }
                }
            }
            catch (Exception ex)
            {
                if (!_committed)
                    _trans.Rollback();
                _result.ErrMessage = "error from SaleOrderDao.Delete()" + ex.Message;
            }
            finally
            {
                if (_trans != null && _isOwnerTrans)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }
            return _result;
        }

        #region ***************************** 销售单Exist判断****************************
        /// <summary>
        /// Checks with count(*) whether any BillInfo row has the given order number, on a fresh
        /// connection outside any transaction, so rows in another transaction that is not yet
        /// committed are not seen. On any error Data is false and ErrMessage names the order and
        /// the reason, so false alone does not prove the order is absent.
        /// </summary>
        public SQLResult<bool> Exist(string _billno)
        {
            SQLResult<bool> _sqlResult = new SQLResult<bool>();
            _sqlResult.Data = false;
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string _sql = string.Format("select count(*) from BillInfo where BillNo='{0}'", EscapeSqlLiteral(_billno));
                // The count comes back as the single cell of the first row and is parsed from its
                // string form.
                int exist = int.Parse(ComEntityBase.Select(_sql, null, conn, false).Table.Rows[0][0].ToString()); ;
                if (exist > 0)
                    _sqlResult.Data = true;
            }
            catch (Exception ex)
            {
                _sqlResult.Data = false;
                _sqlResult.ErrMessage = string.Format("根据订单号判断订单是否存在[{0}]失败，原因:{1}", _billno, ex.Message);
            }
            finally
            {
                // The connection is disposed whether or not the query succeeded.
                conn.Dispose();
            }

            return _sqlResult;
        }
        #endregion

    }
}
