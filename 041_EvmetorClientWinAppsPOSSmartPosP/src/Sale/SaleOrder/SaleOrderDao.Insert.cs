/*
 * Reads and writes sale orders in the local PostgreSQL store through the shared ComEntityBase and
 * ComEntityNpgsql helpers. Queries build their SQL with GetSQL, run it on one connection and then
 * attach related member, item, payment and desk data to the mapped rows. Insert, Update,
 * AddSaleFlows and UpdateTable each use the caller's transaction when one is given; otherwise they
 * open a connection and transaction, and only those are committed, rolled back and disposed inside
 * the method. Insert and Update write the order header and its desk, sale-flow and pay-flow rows,
 * deduct sell-off stock through UpdatesellOffData and, after committing their own transaction,
 * call the sync callback once for the order and once per desk. Errors are caught and reported
 * through ErrMessage on the returned result instead of being thrown.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.CakeScheduled;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    public partial class SaleOrderDao
    {
        #region 获取订单
        /// <summary>
        /// Runs the query built by GetSQL as a paged select, maps the rows through
        /// m_saleOrderMapping together with the collapse configuration, and then attaches related
        /// data on the same connection. Each attach step runs only when its flag is exactly the
        /// string "1"; null or any other value skips it. Failures are not thrown: they come back in
        /// ErrMessage with the page index and page size appended.
        /// </summary>
        public PaginationResult<List<SaleOrderData>> SelectPage(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            GLog.Instance.WriteLog($"查询订单数据page:{JsonConvert.SerializeObject(_saleOrderQuery)}",GLogEnum.Debug);
            PaginationResult<List<SaleOrderData>> returnResult = new PaginationResult<List<SaleOrderData>>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // A page size of zero is replaced by 7 before the query runs; only zero is
                    // replaced, and any other value is passed through unchanged.
                    if (_pageSize == 0)
                    {
                        _pageSize = 7;
                    }
                    SQLStatementData sqlData = GetSQL(_saleOrderQuery, conn);
                    List<CollapseData> collapseData = GetCollapseConfig();
                    // Once this line has run, returnResult already holds the converted page. If a
                    // later attach step throws, the caller still gets this data, with ErrMessage
                    // set.
                    returnResult = Entity.ConvertToPaginationResult<SaleOrderData>(ComEntityNpgsql.SelectPage(sqlData.SQL, sqlData.Parameters, _pageIndex, _pageSize, _isGetRecCount, conn), m_saleOrderMapping, collapseData);
                    // Every attach step reuses the open connection, so all of them must run inside
                    // this using block before the connection is disposed.
                    if (_saleOrderQuery.IsAttachMemberInfo == "1")
                    {
                        this.AttachMemberInfo(_saleOrderQuery, null, returnResult.Data, conn);
                    }
                    if (_saleOrderQuery.IsAttachItems == "1")
                    {
                        this.AttachSaleItems(_saleOrderQuery, null, returnResult.Data, conn, false);
                    }
                    if (_saleOrderQuery.IsAttachPayItems == "1")
                    {
                        this.AttachPayItems(_saleOrderQuery, null, returnResult.Data, conn, false);
                    }
                    if (_saleOrderQuery.IsAttachDesks == "1")
                    {
                        this.AttachDesks(_saleOrderQuery, null, returnResult.Data, conn);
                    }
                }
                catch (Exception ex)
                {
                    // The page parameters are appended so that the logged message shows which page
                    // request failed.
                    returnResult.ErrMessage = "error from SaleOrderDao.SelectPage():" + ex.Message;
                    returnResult.ErrMessage += string.Format("出错时的参数pageIndex[{0}]pageSize[{1}]", _pageIndex, _pageSize);
                }
            }




            return returnResult;
        }

        /// <summary>
        /// Finds the largest BillNo among bills whose billDate starts with _saleDate, takes its
        /// last four characters as a number and adds one. For example, a largest BillNo of "A0012"
        /// gives 12 + 1 = 13. When no bill matches, the default "0000" is used, which gives 1.
        /// </summary>
        public SQLResult<int> SelectNextOrderNo(string _saleDate)
        {
            SQLResult<int> returnResult = new SQLResult<int>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // Single quotes in the date are doubled so that the value stays inside the SQL
                    // string literal. The first ten characters of billDate are compared with
                    // _saleDate.
                    string condition = string.Format("substr(billDate,1,10)='{0}'", _saleDate?.Replace("'", "''"));
                    string maxOrderNo = ComEntityBase.GetValue<string>("BillInfo", "Max(BillNo)", condition, conn, "0000");
                    // A BillNo shorter than four characters, or one whose last four characters are
                    // not digits, throws here. The exception is caught, so Data stays 0 and
                    // ErrMessage is set.
                    returnResult.Data = int.Parse(maxOrderNo.Substring(maxOrderNo.Length - 4, 4)) + 1;
                }
                catch (Exception ex)
                {
                    returnResult.ErrMessage = "error from SaleOrderDao.SelectNextOrderNo():" + ex.Message;
                }
            }
            return returnResult;
        }

        /// <summary>
        /// 获取订单数量
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <returns></returns>
        public SQLResult<int> SelectCount(SaleOrderQuery _saleOrderQuery, NpgsqlTransaction _trans = null)
        {
            // Returns the number of orders that match the query, using the same GetSQL builder as
            // SelectPage.
            SQLResult<int> returnResult = new SQLResult<int>();
            bool isNewTrans = false;
            // A transaction is opened here only when the caller gave none; only such a transaction
            // is committed, rolled back and disposed here, while a caller's one is left open for the caller.
            if (_trans == null)
            {
                _trans = SysConnection.GetNpgsqlTransactionSQL();
                isNewTrans = true;
            }
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // The caller's query object is changed here, so after the call its Action
                    // stays "count" for any later use.
                    _saleOrderQuery.Action = "count";
                    SQLStatementData sqlData = GetSQL(_saleOrderQuery, _conn);
                    object result = ComEntityBase.Select(sqlData.SQL, sqlData.Parameters, _conn, _trans).Value;
                    // A null or blank scalar counts as 0; otherwise the text is parsed. For
                    // example, "15" gives 15.
                    returnResult.Data = result == null || string.IsNullOrWhiteSpace(result.ToString()) ? 0 : int.Parse(result.ToString());
                    if (isNewTrans)
                    {
                        _trans.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Rollback runs only on a transaction opened here; a caller's one is left to the caller.
                    if (isNewTrans)
                    {
                        _trans.Rollback();
                    }
                    returnResult.ErrMessage = "error from SaleOrderDao.SelectCount()" + ex.Message;
                }
                finally
                {
                    if (_trans != null && isNewTrans)
                    {
                        _trans.Dispose();
                    }
                }
            }
            return returnResult;
        }
        #endregion


        #region 新增修改订单
        /// <summary>
        /// 仅仅增加SaleFlows
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> AddSaleFlows(SaleOrderData _saleOrderData, List<SaleItemData> _itemList, DbTransaction _trans = null)
        {
            // Saves the sale-flow rows built from the order and _itemList, passing the order's
            // bill number as the save condition. Data is never set, so success can only be seen as
            // an empty ErrMessage.
            SQLResult<SaleOrderData> returnResult = new SQLResult<SaleOrderData>();
            // A non-null connection marks that the transaction was opened here. Commit, rollback
            // and dispose all test this flag instead of a separate boolean.
            NpgsqlConnection connection = null;
            if (_trans == null)
            {
                connection = SysConnection.GetNpgsqlConnectionSql();
                _trans = connection.BeginTransaction();
            }
            try
            {
                // Single quotes in the order number are doubled so that the value stays inside the
                // SQL string literal.
                string condition = string.Format("BillNo='{0}'", _saleOrderData.OrderNo?.Replace("'", "''"));
                ComEntityBase.SaveTable(CreateSaleFlowTable(_saleOrderData, _itemList, null, _trans), _trans, condition);

                // Commit runs only on a transaction opened here; a caller's one is left to the caller.
                if (connection != null)
                {
                    _trans.Commit();
                }
            }
            catch (Exception ex)
            {
                if (_trans != null && connection != null)
                {
                    _trans.Rollback();
                }
                // Failures come back as text in ErrMessage; no exception reaches the caller.
                returnResult.ErrMessage = "error from SaleOrderDao._saleOrderData()" + ex.Message;
            }
            finally
            {
                // The transaction and the connection are disposed only when they were opened here.
                if (_trans != null && connection != null)
                {
                    _trans.Dispose();
                    connection?.Dispose();
                }
            }
            return returnResult;
        }

        /// <summary>
        /// 新增订单
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> Insert(SaleOrderData _saleOrderData, NpgsqlTransaction _trans = null, bool updateSellOff = true, bool updateOrgFlow = false)
        {
            // Inserts a new order, or adds items to an order whose number already exists, and
            // returns the order object with OrderId filled in. On a new insert, the header row is
            // written first, then the desk, sale-flow and pay-flow rows, then the optional cake
            // reservation and the sell-off deduction, all in one transaction.
            SQLResult<SaleOrderData> returnResult = new SQLResult<SaleOrderData>();
            // OrderId holds this new Guid until it is overwritten: by the stored order's Id in the
            // existing-order branch, or by the Id read back from BillInfo after the header insert.
            _saleOrderData.OrderId = Guid.NewGuid().ToString();
            // isNewTrans records whether the transaction was opened here. Commit, the sync calls
            // and disposal only happen when it is true.
            bool isNewTrans = false;
            NpgsqlConnection connection = null;
            if (_trans == null)
            {
                connection = SysConnection.GetNpgsqlConnectionSql();
                _trans = connection.BeginTransaction();
                isNewTrans = true;
            }

            try
            {
                ///同订单编号则同新增明细
                if (Exist(_saleOrderData.OrderNo).Data)//defend against duplicate order entries
                {
                    // When the order number already exists, no header row is inserted. The new
                    // items go to AddItems; if ItemNewList is empty, the whole ItemList is used as
                    // the new items instead.
                    if (_saleOrderData.ItemNewList == null || _saleOrderData.ItemNewList.Count == 0)
                    {
                        if (_saleOrderData.ItemList == null || _saleOrderData.ItemList.Count == 0)
                        {
                            //首次续单 ItemNewList会为空
                            //ItemList是null
                            //明细没有变化

                            //使用数据库的 _saleOrderData.OrderId 以及 _saleOrderData.CreateTime
                            var saleOrder = SelectById(new SaleOrderQuery() { OrderNo = _saleOrderData.OrderNo });
                            // If the stored order is not found, the fresh Guid and the caller's
                            // CreateTime are kept for the header update.
                            if (saleOrder.Data != null)
                            {
                                _saleOrderData.OrderId = saleOrder.Data.OrderId;
                                _saleOrderData.CreateTime = saleOrder.Data.CreateTime;
                            }
                            // With no items in either list, only the header is updated, using the
                            // stored Id and CreateTime so that these are not replaced by new
                            // values.
                            return UpdateSaleOrderData(_saleOrderData);
                        }
                        _saleOrderData.ItemNewList = _saleOrderData.ItemList;
                    }

                    // updateSellOff and updateOrgFlow are passed through, so AddItems decides for
                    // itself whether to deduct stock and update the original flow.
                    return AddItems(_saleOrderData, true, updateSellOff, updateOrgFlow);
                }
                GLog.Instance.WriteLog($"新增订单[{_saleOrderData.OrderNo}]");
                //获取订单数据对象
                DataRow saleOrderRow = CreateSaleOrderRow(_saleOrderData,"",null,_trans);

                WriteDBlogs($"Insert[{_saleOrderData.OrderNo}]:", saleOrderRow);
                //插入单头表  
                ComEntityNpgsql.Insert(saleOrderRow, _trans);

                //获取插入订单的订单Id
                string condition = string.Format("tenantId={0} and billNo='{1}'", _saleOrderData.TenantId, _saleOrderData.OrderNo?.Replace("'", "''"));
                // The stored Id is read back by tenant and bill number. The desk, sale-flow and
                // pay-flow tables are built after this line, so any use of OrderId in them sees
                // this Id and not the Guid.
                _saleOrderData.OrderId = ComEntityBase.GetValue("BillInfo", "Id", condition, _trans, "");

                //插入桌位表
                ComEntityBase.SaveInsertTable(CreateDeskTable(_saleOrderData, null, _trans), _trans);

                //插入销售单明细表
                ComEntityBase.SaveInsertTable(CreateSaleFlowTable(_saleOrderData, null, _trans), _trans);

                //插入付款单明细表
                ComEntityBase.SaveInsertTable(CreatePayFlowTable(_saleOrderData, null, _trans), _trans);

                //插入蛋糕预约信息
                if (_saleOrderData.CakeScheduledData != null)
                {
                    // The cake reservation takes its TakeNo from the order's CardNo. An error
                    // message from the reservation insert is rethrown as an exception, so the
                    // order insert fails with it.
                    var cakeScheduledDao = new CakeScheduledDao();
                    _saleOrderData.CakeScheduledData.TakeNo = _saleOrderData.CardNo;
                    var cakeIsertR = cakeScheduledDao.InsertData(_saleOrderData.CakeScheduledData, _trans);
                    if (!string.IsNullOrEmpty(cakeIsertR.ErrMessage))
                    {
                        throw new Exception(cakeIsertR.ErrMessage);
                    }
                }

                // When updateSellOff is false, no sell-off stock is deducted for this order.
                if (updateSellOff)
                {
                    // Sell-off stock is deducted inside the same transaction; a failure there
                    // is thrown so the order is rolled back.
                    if (!UpdatesellOffData(_saleOrderData, _trans))
                    {
                        throw new Exception("更新日清数据失败");
                    }
                }

                // A transaction supplied by the caller is not committed here; the caller commits
                // it together with its own work.
                if (isNewTrans)
                {
                    _trans.Commit();
                }

                // Data is set only after the commit, so a failed insert returns no order object.
                returnResult.Data = _saleOrderData;
                //如果是开启了同步,那么就先把更新时间进行保存
                if (isNewTrans && PCDataSyncDao.SyncAction != null)
                {
                    //开始订单同步
                    PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, 0);

                    //开始餐台同步
                    foreach (var itemDesk in _saleOrderData.DeskList)
                    {
                        // Each desk is synced as its own call with its DeskId, after the order
                        // itself has been synced with desk id 0.
                        PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, itemDesk.DeskId);
                    }
                }

            }
            catch (Exception ex)
            {
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                // A database error whose text contains the unique-index name iu_billNo is reported
                // as a duplicate-order-number message; every other error is prefixed with the
                // method name.
                if (ex.Message.IndexOf("iu_billNo") >= 0)
                {
                    returnResult.ErrMessage = "单号不能重复!";
                }
                else
                {
                    returnResult.ErrMessage = "error from SaleOrderDao.Insert()" + ex.Message;
                }
            }
            finally
            {
                // The transaction and connection are disposed only when they were opened in this
                // method.
                if (_trans != null && isNewTrans)
                {
                    _trans.Dispose();
                    connection.Dispose();
                }
            }

            return returnResult;
        }

        /// <summary>
        /// 修改订单
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> Update(SaleOrderData _saleOrderData, NpgsqlTransaction _trans = null, List<SaleItemData> chronographyItem = null, List<int> oldRow = null, List<SaleItemData> _clearItems = null, bool ISupdate=true)
        {
            // Rewrites an existing order inside one transaction. It first runs an optional
            // staleness check. It then deletes the desk rows, the listed cleared items and the pay
            // rows, updates the header, saves desks, deletes timing records for oldRow, updates
            // the sale flows, saves payments and timing items, and deducts sell-off stock.
            SQLResult<SaleOrderData> returnResult = new SQLResult<SaleOrderData>();
            bool isNewTrans = false;
            NpgsqlConnection connection = null;
            if (_trans == null)
            {
                connection = SysConnection.GetNpgsqlConnectionSql();
                _trans = connection.BeginTransaction();
                isNewTrans = true;
            }

            try
            {
                /////////////////////////////////////////////////////// 判断订单是否有更新 
                if (m_checkUpdateTimeBeforeUpdatet == "1")
                {
                    //假如更新时间为空，则另为当前时间，防止重复提示
                    if (string.IsNullOrWhiteSpace(_saleOrderData.UpdateTime))
                    {
                        // A blank UpdateTime is filled with the current time, so an order without
                        // a timestamp is treated as current and is not rejected.
                        _saleOrderData.UpdateTime = DateTime.Now.ToString();
                    }

                    SQLResult<string> updateTimeResult = GetUpdatetime(_saleOrderData.OrderNo);
                    if (string.IsNullOrWhiteSpace(updateTimeResult.ErrMessage))
                    {
                        // A time that fails to parse becomes DateTime.MinValue. An unparseable
                        // stored time is therefore never later than the order's time, and the
                        // check passes. If GetUpdatetime returns an error, the check is skipped.
                        DateTime.TryParse(updateTimeResult.Data, out DateTime dtFromDB);
                        DateTime.TryParse(_saleOrderData.UpdateTime, out DateTime dtNow);

                        // The update is refused when the stored time is later than the order's
                        // own. For example, a stored time of 10:05 against an order time of 10:00
                        // is refused, while equal times pass.
                        if (dtFromDB.CompareTo(dtNow) > 0)
                        {
                            returnResult.ErrMessage = "订单数据有更新，此次操作失败，建议刷新桌台或订单数据后再重新操作";
                            GLog.Instance.WriteLog($"订单[{_saleOrderData.OrderNo}]当前更新时间[{_saleOrderData.UpdateTime}]数据库更新时间[{updateTimeResult.Data}]");
                            returnResult.Data = _saleOrderData;
                            // The refusal returns before anything is written, and gives the caller
                            // its order object back together with the error message.
                            return returnResult;
                        }
                    }
                }
                // The prefix is added only to self-service orders whose TakeNo does not already
                // contain it, so repeated updates do not stack the prefix.
                if (_saleOrderData.FromType == OrderFromType.SelfOrder && !string.IsNullOrWhiteSpace(_saleOrderData.TakeNo) && !_saleOrderData.TakeNo.Contains("自助"))
                {
                    _saleOrderData.TakeNo = "自助#" + _saleOrderData.TakeNo;
                }
                string condition = string.Format("BillNo='{0}'", _saleOrderData.OrderNo?.Replace("'", "''"));
                string condition2 = string.Format("OrderId='{0}'", _saleOrderData.OrderId?.Replace("'", "''"));
                // All desk rows for the order are deleted by OrderId, and the desk table saved
                // further down writes them again. The order must therefore carry its stored
                // OrderId.
                ComEntityBase.Delete("TableBill", condition2, _trans);


                if (_clearItems != null && _clearItems.Any())
                {

                    foreach (var item in _clearItems)
                    {
                        // Each cleared item removes its own SaleFlows row, matched by bill number,
                        // row number and item id.
                        ComEntityBase.Delete("SaleFlows", $" BillNo='{_saleOrderData.OrderNo?.Replace("'", "''")}' and rowno={item.RowNo} and itemid={item.ItemId}", _trans);
                    }
                }
                // Pay rows are deleted for the whole bill. They are written again only when
                // PayList has entries, so an empty PayList leaves the order with no pay rows.
                ComEntityBase.Delete("PayFlows", condition, _trans);
                DataRow saleOrderRow = CreateSaleOrderRow(_saleOrderData,"",null,_trans);
                WriteDBlogs($"SaleOrderDao_Update_Update[{_saleOrderData.OrderNo}]:", saleOrderRow);
                ComEntityBase.Update(saleOrderRow, condition, _trans);
                ComEntityBase.SaveTable(CreateDeskTable(_saleOrderData, null, _trans), _trans, "");
                if (oldRow != null && oldRow.Count > 0)
                {
                    // The row numbers are joined into an IN list; for example, oldRow [1, 3] gives
                    // "rowno IN (1,3)".
                    string condit = $"billno = '{_saleOrderData.OrderNo?.Replace("'", "''")}' AND rowno IN ({string.Join(",", oldRow)})";
                    ComEntityBase.Delete("chronographytimerecords", condit, _trans);
                }
                if (_saleOrderData.ItemList != null && _saleOrderData.ItemList.Count > 0)
                {
                    //更新销售单明细    
                    var _sqlResult = UpdateSaleFlowList(_saleOrderData, _trans,ISupdate);
                    if (!_sqlResult.Data)
                    {
                        returnResult.ErrMessage = "error from SaleOrderDao.Update()失败！" + _sqlResult.ErrMessage;
                        return returnResult;
                    }
                }
                if (_saleOrderData.PayList != null && _saleOrderData.PayList.Count > 0)
                {
                    ComEntityBase.SaveTable(CreatePayFlowTable(_saleOrderData, null, _trans), _trans, condition);
                }
                if (chronographyItem != null)
                {
                    // CreateChronograyhyItem may return null, and in that case no timing rows are
                    // saved.
                    var _chronograph = CreateChronograyhyItem(_saleOrderData, chronographyItem, _trans);
                    if (_chronograph != null)
                    {
                        ComEntityBase.SaveTable(_chronograph, _trans, "");
                    }

                }
                //update the SellOff 
                if (!UpdatesellOffData(_saleOrderData, _trans))
                {
                    // Unlike Insert, Update always deducts sell-off stock; a failed deduction
                    // throws and is caught below.
                    throw new Exception("更新日清数据失败");
                }
                if (isNewTrans)
                {
                    _trans.Commit();
                }

                returnResult.Data = _saleOrderData;
                //如果是开启了同步,那么就先把更新时间进行保存
                if (isNewTrans && PCDataSyncDao.SyncAction != null)
                {
                    //开始订单同步
                    PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, 0);

                    //开始餐台同步
                    foreach (var itemDesk in _saleOrderData.DeskList)
                    {
                        PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, itemDesk.DeskId);
                    }
                }


            }
            catch (Exception ex)
            {
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                returnResult.ErrMessage = "error from SaleOrderDao.Update()" + ex.Message;
            }
            finally
            {
                if (_trans != null && isNewTrans)
                {
                    _trans.Dispose();
                    connection.Dispose();
                }
            }

            return returnResult;
        }


        /// <summary>
        /// 买日清的
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public bool UpdatesellOffData(SaleOrderData _saleOrderData
    , DbTransaction _trans)
        {
            // Deducts the quantities in ItemNewList from the sell-off rows and returns false only
            // when an exception is raised during the writes. A null or empty ItemNewList, or an
            // empty sell-off table, returns true without writing anything.
            if (_saleOrderData.ItemNewList == null)
            {
                return true;
            }

            if (_saleOrderData.ItemNewList.Count < 1)
            {
                return true;
            }

            var _sellOffService = new SellOffDao();
            // All sell-off rows are loaded once, and each sold item is matched against this list
            // in memory by ItemId.
            var _DBSellOffList = _sellOffService.Select(new SellOffQuery());


            if (_DBSellOffList == null
                || _DBSellOffList.Data == null
                || _DBSellOffList.Data.Count() < 1)
            {
                return true;
            }

            // One timestamp is shared by every sellOff update in this call, while each items
            // update formats the current time again.
            string _time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            try
            {
                var _sellOffDatas = new List<SellOffData>();

                foreach (var item in _saleOrderData.ItemNewList)
                {
                    // An item with no child items is deducted itself. An item with child items is
                    // not deducted; each child is deducted by its own quantity instead.
                    if (item.ChildItems == null || item.ChildItems.Count() < 1)
                    {
                        var _itemTheir = _DBSellOffList.Data.Where(x => x.ItemId == item.ItemId).FirstOrDefault();

                        if (_itemTheir != null)
                        {
                            // The new remaining quantity is the cached remaining quantity minus
                            // the sold quantity; for example, 10 remaining and 3 sold writes 7.
                            string _sql = $"update sellOff set remainingQty={_itemTheir.RemainQuantity - item.SaleQuantity}, updateTime='{_time}' where itemId={item.ItemId}";
                            ComEntityBase.Execute(_sql, _trans);

                            // The sell-off row's IsDisabled value is copied onto the matching
                            // items row.
                            string _sqlzk = $"update items set isDisabled={_itemTheir.IsDisabled}, updateTime='{System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}' where Id={item.ItemId}";
                            ComEntityBase.Execute(_sqlzk, _trans);

                            // The cached quantity is lowered as well, so a second line for the
                            // same item deducts from the reduced value: 10 - 3 = 7, then 7 - 2 =
                            // 5. That sell-off entry is then added to _sellOffDatas twice.
                            _itemTheir.RemainQuantity = _itemTheir.RemainQuantity - item.SaleQuantity;

                            _sellOffDatas.Add(_itemTheir);
                        }
                    }
                    else
                    {
                        foreach (var itemChild in item.ChildItems)
                        {
                            var _itemTheir = _DBSellOffList.Data.Where(x => x.ItemId == itemChild.ItemId).FirstOrDefault();

                            if (_itemTheir != null)
                            {
                                string _sql = $"update sellOff set remainingQty={_itemTheir.RemainQuantity - itemChild.SaleQuantity}, updateTime='{_time}' where itemId={itemChild.ItemId}";
                                ComEntityBase.Execute(_sql, _trans);

                                string _sqlzk = $"update items set isDisabled={_itemTheir.IsDisabled}, updateTime='{System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}' where Id={itemChild.ItemId}";
                                ComEntityBase.Execute(_sqlzk, _trans);

                                _itemTheir.RemainQuantity = _itemTheir.RemainQuantity - itemChild.SaleQuantity;

                                _sellOffDatas.Add(_itemTheir);
                            }
                        }
                    }
                }

                if (_sellOffDatas.Count > 0)
                {
                    // The collected entries, holding their new remaining quantities, are handed to
                    // AddScanSellOff only when at least one sold item matched a sell-off row.
                    _sellOffService.AddScanSellOff(_sellOffDatas, false);
                }

            }
            catch (Exception)
            {
                // Any failure is turned into false; Insert and Update throw when they receive
                // false, so their transaction is rolled back.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 更新表数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tableName"></param>
        /// <param name="pm"></param>
        /// <param name="_trans"></param>
        /// <param name="isUpdateTime"></param>
        /// <returns></returns>
        public SQLResult<string> UpdateTable(string id,string tableName ,List<(string, Type, object)> pm, NpgsqlTransaction _trans = null,bool isUpdateTime= true)
        {
            // Updates one row of tableName, matched by Id, using (column name, type, value)
            // tuples. A single-row DataTable is built with one column per tuple, and
            // ComEntityBase.Update writes it. An empty list returns at once without touching the
            // database, even when isUpdateTime is true.
            SQLResult<string> returnResult = new SQLResult<string>();
            if (!pm.Any())
            {
                return returnResult;
            }
            bool isNewTrans = false;
            NpgsqlConnection connection = null;
            if (_trans == null)
            {
                connection = SysConnection.GetNpgsqlConnectionSql();
                _trans = connection.BeginTransaction();
                isNewTrans = true;
            }

            try
            {
                string condition = string.Format("Id='{0}'",id?.Replace("'", "''"));
                DataTable data = new DataTable();

                data.TableName = tableName;
                if (isUpdateTime)
                {
                    // The updateTime tuple is appended to the caller's own list. Passing the same
                    // list again makes Columns.Add throw on the duplicate name, so a fresh list is
                    // needed for each call.
                    pm.Add(("updateTime", typeof(DateTime), SysEnvironment.WorkTime));
                }
                foreach (var item in pm)
                {
                    data.Columns.Add(item.Item1, item.Item2);
                }

                var saleOrderRow = data.NewRow();
                foreach (var item in pm)
                {
                    // Each value is converted to its declared column type; for example, ("qty",
                    // typeof(int), "3") stores 3. A value that cannot be converted throws, and the
                    // error ends up in ErrMessage.
                    saleOrderRow[item.Item1]= Convert.ChangeType(item.Item3, item.Item2);
                }
                WriteDBlogs($"Update{tableName}Data[{id}]:", saleOrderRow);
                ComEntityBase.Update(saleOrderRow, condition, _trans);

                if (isNewTrans)
                {
                    _trans.Commit();
                }

            }
            catch (Exception ex)
            {
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                // The table name is placed inside the error text so that a failure shows which
                // table the update was for.
                returnResult.ErrMessage = $"error from SaleOrderDao.Update{tableName}Data()" + ex.Message;
            }
            finally
            {
                if (_trans != null && isNewTrans)
                {
                    _trans.Dispose();
                    connection.Dispose();
                }
            }

            return returnResult;
        }

        #endregion
    }
}
