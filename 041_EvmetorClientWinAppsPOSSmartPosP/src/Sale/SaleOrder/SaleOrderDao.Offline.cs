/*
 * Saves a finished or provisionally settled sale into the local offline tables in one database
 * transaction, then clears the open-table, mobile and member-payment rows the sale came from.
 * SaveToOfflineNew and SaveToOfflineFastFood follow the same order: adjust the daily sell-off
 * stock, insert the offline order, run the type-specific writes, delete the source orders, commit,
 * and only then call the PC sync hook. The commit is the point of no return: the result's Data is
 * set right after it, and the catch blocks roll back only while Data is still null. The private
 * helpers build the provisional-bill row, answer existence checks, and delete stale
 * online-restaurant or mobile-POS orders, each either joining a caller's transaction or owning
 * one.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.CakeScheduled;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EasyConfig;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    public partial class SaleOrderDao
    {


        /// <summary>
        /// 将消费订单保存到离线表中 
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> SaveToOfflineNew(SaleOrderData _saleOrderData,string tempOrderNo,bool noupload=false)
        {
            // Data stays null until after the commit; the catch block reads that null to decide
            // whether a rollback is still possible.
            SQLResult<SaleOrderData> dr = new SQLResult<SaleOrderData>();
            DeskDao deskDao = new DeskDao();
            TemporaryBillDao temporarybillDao = new TemporaryBillDao();

            // Every DAO write below gets this trans, so the stock update, offline insert, desk
            // state change and source deletion commit or roll back together.
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {

                    try
                    {

                        SQLResult<SaleOrderData> srData;
                        // Sell-off sales count their whole ItemList against daily stock. Desk
                        // orders count only the lines already placed in ItemNewList, and only when
                        // there is at least one. A throw here reaches the catch with Data still
                        // null, so the transaction is rolled back.
                        if (_saleOrderData.FromType == OrderFromType.OFFLINE_SELLOFF && _saleOrderData.SaleType == OrderType.SALE)
                        {
                            _saleOrderData.ItemNewList = _saleOrderData.ItemList;
                            if (!UpdatesellOffData(_saleOrderData, trans)) throw new Exception("更新日清数据失败");
                        }
                        else if (_saleOrderData.FromType == OrderFromType.Desk && _saleOrderData.ItemNewList != null && _saleOrderData.ItemNewList.Count > 0) //处理割台 
                        {
                            if (!UpdatesellOffData(_saleOrderData, trans)) throw new Exception("更新日清数据失败");
                        }

                        // 处理增菜，有增加菜品时，处理数量
                        if (_saleOrderData.FromType == OrderFromType.App)
                        {
                            // For App orders only the newly added dishes are counted, so
                            // ItemNewList is replaced by AddItemList. A null or empty AddItemList
                            // skips the stock update entirely.
                            if (_saleOrderData.AddItemList?.Count > 0)
                            {
                                _saleOrderData.ItemNewList = _saleOrderData.AddItemList;
                                if (!UpdatesellOffData(_saleOrderData, trans)) throw new Exception("更新日清数据失败");
                            }
                        }

                        OfflineOrderDao offlineDao = new OfflineOrderDao();
                        // The provisional order number is attached only to orders bound to a desk
                        // (DeskId above 0).
                        if(_saleOrderData.DeskId> 0)
                        {
                            _saleOrderData.TemporayOrderNo = tempOrderNo;
                        }
                         // The last argument is true when no provisional number was supplied. On
                         // an insert error the method returns without committing, so none of the
                         // writes in this transaction are kept.
                         srData = offlineDao.InsertLocal(_saleOrderData, trans,noupload, string.IsNullOrWhiteSpace(tempOrderNo));
                        if (!string.IsNullOrWhiteSpace(srData.ErrMessage))
                        {
                            dr.ErrMessage = srData.ErrMessage;
                            return dr;
                        }

                        // Provisional settlement: mark the desk as Temporary, record a
                        // temporary-bill row, and bump the usage counter for that function.
                        if (_saleOrderData.IsTemporary)
                        {
                            #region DeskData offline处理

                            //桌态不为已暂结时，需要修改桌台状态
                            if (_saleOrderData.SaleType != OrderType.RENT && _saleOrderData.DeskData!=null && _saleOrderData.DeskData.DeskId > 0)
                            {
                                if (!deskDao.UpdateState(_saleOrderData.TenantId,
                                                             _saleOrderData.BranchId,
                                                             _saleOrderData.DeskData.DeskId,
                                                             DeskState.Temporary,
                                                             trans))
                                {
                                    // A failed desk update is rolled back and returned only when a
                                    // transaction exists; otherwise execution continues to the
                                    // temporary-bill insert.
                                    if (trans != null)
                                    {
                                        trans.Rollback();
                                        dr.ErrMessage = "error from SaleDao.SaveToOfflineNew(),更新桌台状态（暂结）失败";
                                        return dr;
                                    }
                                }
                            }

                            #endregion

                            #region TemporaryBillInfo


                            // The converter may copy a desk id from DeskData or DeskList back onto
                            // _saleOrderData before the row is built.
                            TemporaryBillInfo temporaryBillInfo = ConvertToTemporaryBill_BaseInfo(_saleOrderData, tempOrderNo);
                            temporarybillDao.Insert(temporaryBillInfo, trans);
                            
                            #endregion

                            //添加一条为暂结创建的功能统计数据
                            var _PosFuncClickStatisticsDao = new PosFuncClickStatisticsDao();
                            // This statistics call gets no trans, so it is not part of the
                            // transaction above and is not undone by a later rollback.
                            _PosFuncClickStatisticsDao.InsertOrUpdateFuncStatistics(_saleOrderData.TenantId, _saleOrderData.BranchId, PosFunction.暂结, "");
                        }
                        // Every source other than offline sell-off has its open-table rows
                        // removed, together with the order rows.
                        if (_saleOrderData.FromType != OrderFromType.OFFLINE_SELLOFF)
                        {
                            #region 暂结吧台表台先从删除
                            //暂时连同订单一起删除
                            SaleOrderQuery querys = new SaleOrderQuery();
                            querys.TenantId = _saleOrderData.TenantId;
                            // Missing source lists default to this order alone. For example,
                            // OrderId 1001 gives "'1001'", and OrderNo A'7 gives "'A''7'" with the
                            // quote doubled. A null OrderNo gives "''".
                            if (string.IsNullOrWhiteSpace(_saleOrderData.SourceIds))
                            {
                                _saleOrderData.SourceIds = $@"'{_saleOrderData.OrderId}'";
                            }
                            if (string.IsNullOrWhiteSpace(_saleOrderData.SourceNos))
                            {
                                _saleOrderData.SourceNos = "'" + _saleOrderData.OrderNo?.Replace("'", "''") + "'";
                            }
                            querys.OrderIds = _saleOrderData.SourceIds;
                            querys.OrderNos = _saleOrderData.SourceNos;

                            // Passing a provisional number records the deletion reason as 暂结. A
                            // non-provisional save asks DeleteDeskOrders to remove only the table
                            // rows.
                            string reason = string.IsNullOrWhiteSpace(tempOrderNo) ? "" : "暂结";
                            bool onlyDelTable = _saleOrderData.IsTemporary == false;
                            var resultData = DeleteDeskOrders(querys, trans, reason, onlyDelTable);
                            if (!string.IsNullOrEmpty(resultData.ErrMessage))
                            {
                                dr.ErrMessage = resultData.ErrMessage;
                                return dr;
                            }

                            //删除移动pos开台订单
                            if (!string.IsNullOrEmpty(_saleOrderData.FlowNo) && _saleOrderData.FlowNo.Contains("MP"))
                            {
                                var mobileResult = DeleteMobilePosOrder(_saleOrderData.TenantId, _saleOrderData.FlowNo, trans);
                                if (!string.IsNullOrEmpty(mobileResult.ErrMessage))
                                {
                                    dr.ErrMessage = mobileResult.ErrMessage;
                                    return dr;
                                }
                            }

                            //删除flowNo异常会员支付订单数据
                            DeleteMemberPayFlowAbnormal(_saleOrderData.TenantId, _saleOrderData.OrderNo, trans);
                            //更新转单的flowNo 及回转bu
                            UpdateResettlementData(_saleOrderData);
                            #endregion
                        }

                        // After the commit, Data is set at once so that any later exception in the
                        // sync loop does not trigger a rollback.
                        trans?.Commit();
                        dr.Data = _saleOrderData;

                        //选择操作台弹出towaybill时
                        if(_saleOrderData.SaleType == OrderType.SALE && PCDataSyncDao.SyncAction!=null)
                        {
                            var orderids =  _saleOrderData.SourceNos.Replace("'", "").Split(',');
                            foreach (var item in orderids)
                            {
                                PCDataSyncDao.SyncAction(item, 0);
                            }
                        }
                    }

                    catch (Exception e)
                    {
                        // A rollback is attempted only before the commit. After it, an exception
                        // still sets ErrMessage, but Data keeps the saved order.
                        if (dr.Data == null) trans?.Rollback();
                        dr.ErrMessage = "error from SaleOrderDao.SaveToOfflineNew()"+e.Message;
                    }
                    finally
                    {
                        // Clears this connection's pool before disposing it, so the next
                        // GetNpgsqlConnectionSql call opens a fresh physical connection.
                        if (trans != null)
                        {
                            trans.Dispose();
                            NpgsqlConnection.ClearPool(conn);
                            conn.Dispose();
                        }
                    }
                }
            }

            return dr;
        }




        /// <summary>
        /// 将消费订单保存到离线表中 
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> SaveToOfflineFastFood(SaleOrderData _saleOrderData, bool noupload = false)
        {
            // Fast-food variant of the save. It takes no provisional number and has no desk-state
            // or temporary-bill step; it adds a cake-scheduling insert and deletes the source
            // orders with DeleteOrders.
            SQLResult<SaleOrderData> dr = new SQLResult<SaleOrderData>();
            DeskDao deskDao = new DeskDao();
            TemporaryBillDao temporarybillDao = new TemporaryBillDao();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {

                    try
                    {
                        // Same sell-off stock rules as in SaveToOfflineNew. A failure throws, and
                        // the catch rolls back because Data is still null.
                        if (_saleOrderData.FromType == OrderFromType.OFFLINE_SELLOFF && _saleOrderData.SaleType == OrderType.SALE)
                        {
                            _saleOrderData.ItemNewList = _saleOrderData.ItemList;
                            if (!UpdatesellOffData(_saleOrderData, trans)) throw new Exception("更新日清数据失败");
                        }
                        else if (_saleOrderData.FromType == OrderFromType.Desk && _saleOrderData.ItemNewList != null && _saleOrderData.ItemNewList.Count > 0) //处理割台 
                        {
                            if (!UpdatesellOffData(_saleOrderData, trans)) throw new Exception("更新日清数据失败");
                        }

                        OfflineOrderDao offlineDao = new OfflineOrderDao();

                        // With no provisional number, the last argument is always true here.
                        SQLResult<SaleOrderData> srData = offlineDao.InsertLocal(_saleOrderData, trans, noupload, true);
                        if (!string.IsNullOrWhiteSpace(srData.ErrMessage))
                        {
                            dr.ErrMessage = srData.ErrMessage;
                            return dr;
                        }

                        // A cake pre-order is stored in the same transaction, with the order's
                        // CardNo reused as its pickup number.
                        if (_saleOrderData.CakeScheduledData != null)
                        {
                            CakeScheduledDao cakeShceduledDao = new CakeScheduledDao();
                            _saleOrderData.CakeScheduledData.TakeNo = _saleOrderData.CardNo;
                            SQLResult<bool> srData3 = cakeShceduledDao.InsertData(
                                        _saleOrderData.CakeScheduledData, trans);
                            if (!string.IsNullOrWhiteSpace(srData3.ErrMessage))
                            {
                                dr.ErrMessage = srData3.ErrMessage;
                                return dr;
                            }
                        }

                        SaleOrderQuery querys = new SaleOrderQuery();
                        querys.TenantId = _saleOrderData.TenantId;
                        // Same defaulting as in SaveToOfflineNew: a lone quoted OrderId, and a
                        // quoted OrderNo with any single quote doubled.
                        if (string.IsNullOrWhiteSpace(_saleOrderData.SourceIds))
                        {
                            _saleOrderData.SourceIds = $@"'{_saleOrderData.OrderId}'";
                        }
                        if (string.IsNullOrWhiteSpace(_saleOrderData.SourceNos))
                        {
                            _saleOrderData.SourceNos = "'" + _saleOrderData.OrderNo?.Replace("'", "''") + "'";
                        }
                        querys.OrderIds = _saleOrderData.SourceIds;
                        querys.OrderNos = _saleOrderData.SourceNos;

                        // Fast-food sources are removed with DeleteOrders rather than
                        // DeleteDeskOrders, so no reason or table-only flag applies.
                        var resultData = DeleteOrders(querys, trans);
                        if (!string.IsNullOrEmpty(resultData.ErrMessage))
                        {
                            dr.ErrMessage = resultData.ErrMessage;
                            return dr;
                        }

                        //删除flowNo异常会员支付订单数据
                        if(_saleOrderData.MemberId>0)
                        {
                            DeleteMemberPayFlowAbnormal(_saleOrderData.TenantId, _saleOrderData.OrderNo, trans);
                        }
                        
                        // Commit first, then set Data. The catch relies on that order so it never
                        // rolls back a committed transaction.
                        trans?.Commit();
                        dr.Data = _saleOrderData;

                        //选择操作台弹出towaybill时
                        if (_saleOrderData.SaleType == OrderType.SALE && PCDataSyncDao.SyncAction != null)
                        {
                            // Each quoted source number is stripped of quotes and split on commas,
                            // then sent to the sync hook with 0.
                            var orderids = _saleOrderData.SourceNos.Replace("'", "").Split(',');
                            foreach (var item in orderids)
                            {
                                PCDataSyncDao.SyncAction(item, 0);
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        if (dr.Data == null) trans?.Rollback();
                        dr.ErrMessage = "error from SaleOrderDao.SaveToOfflineNew()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            NpgsqlConnection.ClearPool(conn);
                            conn.Dispose();
                        }
                    }
                }
            }

            return dr;
        }


        #region Private


        private TemporaryBillInfo ConvertToTemporaryBill_BaseInfo(SaleOrderData _saleOrderData,string tempOrderNo)
        {
            // Resolves the desk id in order: the existing DeskId, then DeskData, then the first
            // entry of DeskList. Any id found is written back onto _saleOrderData.
            TemporaryBillInfo temporaryBillInfo = new TemporaryBillInfo();
            if (_saleOrderData.DeskId < 1 && _saleOrderData.DeskData != null)
            {
                _saleOrderData.DeskId = _saleOrderData.DeskData.DeskId;
            }

            if (_saleOrderData.DeskId < 1 && _saleOrderData.DeskList != null && _saleOrderData.DeskList.Any())
            {
                _saleOrderData.DeskId = _saleOrderData.DeskList[0].DeskId;
            }

            // State defaults to 0. A rent order whose desk is not already Temporary gets 1, the
            // only state that ExistTemporaryBill counts.
            int state = 0;
            if (_saleOrderData.SaleType == OrderType.RENT)
            {

                if (_saleOrderData.DeskData != null && _saleOrderData.DeskData.UseState != DeskState.Temporary)
                {
                    state = 1; //正常结账之前的暂结没有进行确认台，需要确认台以收回桌台资源
                }
            }


            // A null provisional number is stored as an empty string.
            temporaryBillInfo.OrderNo = tempOrderNo ?? "";
            temporaryBillInfo.TenantId = _saleOrderData.TenantId;
            temporaryBillInfo.BranchId = _saleOrderData.BranchId;
            temporaryBillInfo.CreateTime = _saleOrderData.CreateTime;
            temporaryBillInfo.BillOrderId = _saleOrderData.OrderId;
            temporaryBillInfo.BillOrderNo = _saleOrderData.OrderNo;
            temporaryBillInfo.DeskId = _saleOrderData.DeskId;
            temporaryBillInfo.State = state;
            // UpdateTime is local time as a string, for example 2020-01-02 03:04:05.
            temporaryBillInfo.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            temporaryBillInfo.PayOperId = _saleOrderData.PayOperId;


            return temporaryBillInfo;
        }





        public SQLResult<bool> ExistOffline(string _billno)
        {
            // Data starts false and becomes true only when the count is above 0. On error it is
            // also false with ErrMessage set, so callers must read ErrMessage to tell "absent"
            // from "failed".
            SQLResult<bool> dr = new SQLResult<bool>();
            dr.Data = false;
            NpgsqlConnection oup_sql_conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // The bill number is bound as a parameter, and null is sent as an empty string.
                var parameters = new List<DbParameter> { new NpgsqlParameter("@billno", _billno ?? "") };
                // The count comes back in the first cell of the first row and is parsed from its
                // text. A parse failure lands in the catch.
                int i = int.Parse(Microsoft.Common.ComEntityBase.Select("select count(*) from OffBillInfo where BillNo=@billno", parameters, oup_sql_conn, false).Table.Rows[0][0].ToString());
                if (i > 0)
                {
                    dr.Data = true;
                }
            }
            catch (Exception e)
            {
                dr.Data = false;
                dr.ErrMessage = string.Format("判断离线表是否存在订单[{0}]失败，原因:{1}", _billno, e.Message);
            }
            finally
            {
                if (oup_sql_conn != null)
                    oup_sql_conn.Dispose();
            }
            return dr;
        }

        /// <summary>
        /// 是否存在暂结表
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public SQLResult<bool> ExistTemporaryBill(string _billno)
        {
            // Counts only temporarybillinfo rows with state 1, so provisional bills stored with
            // state 0 report false.
            SQLResult<bool> dr = new SQLResult<bool>();
            dr.Data = false;
            NpgsqlConnection oup_sql_conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // A null bill number is bound as an empty string.
                var parameters = new List<DbParameter> { new NpgsqlParameter("@billno", _billno ?? "") };
                int i = int.Parse(Microsoft.Common.ComEntityBase.Select("select count(*) from temporarybillinfo where BillOrderNo=@billno and state=1 ", parameters, oup_sql_conn, false).Table.Rows[0][0].ToString());
                if (i > 0)
                {
                    dr.Data = true;
                }
            }
            catch (Exception e)
            {
                dr.Data = false;
                dr.ErrMessage = string.Format("根据订单号判断订单是否暂结[{0}]失败，原因:{1}", _billno, e.Message);
            }
            finally
            {
                if (oup_sql_conn != null)
                    oup_sql_conn.Dispose();
            }
            return dr;
        }

        public void DeleteWctUnReceiveOrder(NpgsqlTransaction _trans = null)
        {
            // When no transaction is passed, one is opened on a new connection and blCommit marks
            // it as owned. Only an owned transaction is committed and disposed here.
            bool blCommit = false;
            NpgsqlConnection oup_sql_conn = null;
            if (_trans == null)
            {
                oup_sql_conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = oup_sql_conn.BeginTransaction();
                blCommit = true;
            }
            

            try
            {
                int day = 0;
                // The age threshold in days comes from config. A missing, unparsable or
                // non-positive value falls back to 3. For example, a value of 5 deletes matching
                // bills last updated more than five days ago.
                int.TryParse(EasyConfigCy.Instance.Config?.wct3Config?.WctUnReceiveTime ?? "0", out day);
                if (day <= 0) day = 3;

                var dd = DateTime.Now.AddDays(day * (-1));
                // Selects bills with fromtype 7 and state 0 updated before the cutoff.
                var sql = $@"select billno from billinfo where fromtype={7} and State={0} and updatetime < '{dd.ToString("yyyy-MM-dd HH:mm:ss")}'";
                var dt = Microsoft.Common.ComEntityBase.Select(sql, null, oup_sql_conn, false).Table;
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The list starts with '' so the IN clause is never empty. For example, rows
                    // A1 and B'2 give '','A1','B''2'.
                    string nos = "''";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        nos += ",'" + dt.Rows[i][0].ToString().Replace("'", "''") + "'";
                    }
                    sql = $@" billno in ({nos})";
                    GLog.Instance.WriteLog(String.Format("删除微餐厅未接定单[{0}]", nos), GLogEnum.General);
                    // The same billno clause removes the header, sale lines and payment lines of
                    // each stale bill.
                    Microsoft.Common.ComEntityBase.Delete("BillInfo", sql, _trans);
                    Microsoft.Common.ComEntityBase.Delete("SaleFlows", sql, _trans);
                    Microsoft.Common.ComEntityBase.Delete("PayFlows", sql, _trans);
                }

                if (blCommit)
                {
                    _trans.Commit();
                }
            }
            catch (Exception e)
            {
                // Errors are rolled back and logged, never rethrown, so the caller sees no
                // failure.
                _trans.Rollback();
                GLog.Instance.WriteLog(String.Format("删除微餐厅未接单异常，原因:{0}", e.Message), GLogEnum.Exception);
            }
            finally
            {
                if (_trans != null && blCommit)
                {
                    _trans.Dispose();
                    oup_sql_conn.Dispose();
                }
            }
        }



        public SQLResult<bool> DeleteMobilePosOrder(long tenantId, long deskId, NpgsqlTransaction _trans = null)
        {

            

            // Frees the desk, then deletes zero-amount Desk-source bills in state 9 opened on that
            // desk for the tenant, along with their table links.
            SQLResult<bool> dr = new SQLResult<bool>();

            bool blCommit = false;
            NpgsqlConnection oup_sql_conn = null;
            if (_trans == null)
            {
                oup_sql_conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = oup_sql_conn.BeginTransaction();
                blCommit = true;
            }
                // Declared outside the try so the catch can log whichever bill numbers were
                // collected.
                string nos = "''";
            try
            {
                
                // Resets the desk's usestate to 0 before any bills are looked up.
                string sqlup = string.Format($@"update tables set usestate=0 where id={deskId}");
                Microsoft.Common.ComEntityBase.Execute(sqlup, oup_sql_conn);

                //删除移动订单
                string sql = $@"select b.billno from tablebill as tb
                                inner join billinfo as b on tb.orderno = b.billno
                                 where tb.tenantid = '{tenantId}' and tb.deskid='{deskId}' and b.fromtype = '{(int)OrderFromType.Desk}' and b.State = '{9}' and b.salemoney = 0 ";
                                var dt = Microsoft.Common.ComEntityBase.Select(sql, null, oup_sql_conn, false).Table;
                // When no bills match, nothing is deleted, yet the call still reports success.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Same list building as in DeleteWctUnReceiveOrder: a leading '' plus each
                        // bill number with its quotes doubled.
                        nos += ",'" + dt.Rows[i][0].ToString().Replace("'", "''") + "'";
                    }
                    sql = $@" billno in ({nos})";
                    GLog.Instance.WriteLog(String.Format("删除移动pos开台,deskId:{0},订单[{1}]", deskId, nos), GLogEnum.General);
                    Microsoft.Common.ComEntityBase.Delete("BillInfo", sql, _trans);
                    Microsoft.Common.ComEntityBase.Delete("SaleFlows", sql, _trans);
                    Microsoft.Common.ComEntityBase.Delete("PayFlows", sql, _trans);
   
                    // TableBill links bills through OrderNo instead of billno, so it gets its own
                    // clause.
                    string sql3 = $@"OrderNo in ({nos}) ";
                    Microsoft.Common.ComEntityBase.Delete("TableBill", sql3, _trans);
                }
                if (blCommit)
                {
                    _trans.Commit();
                }
                // Data is true whether or not any bill matched.
                dr.Data = true;
            }
            catch (Exception e)
            {
                _trans.Rollback();
                dr.Data = false;
                // The returned message is generic. The desk id, the bill numbers and the exception
                // text go only to the log.
                dr.ErrMessage = string.Format($@"删除移动pos开台订单异常");
               
                GLog.Instance.WriteLog(string.Format("删除移动pos开台订单异常,deskid:{0},no:{1}，原因:{2}", deskId, nos, e.Message), GLogEnum.Exception);
            }
            finally
            {
                if (_trans != null && blCommit)
                {
                    _trans.Dispose();
                    oup_sql_conn.Dispose();
                }
            }

            return dr;
        }


        public SQLResult<bool> DeleteMobilePosOrder(long tenantId, string orderNo, NpgsqlTransaction _trans = null)
        {
            // Deletes one mobile-POS bill by number from BillInfo, SaleFlows, PayFlows and
            // TableBill, either in the caller's transaction or in one it owns.
            SQLResult<bool> dr = new SQLResult<bool>();

            bool blCommit = false;
            NpgsqlConnection oup_sql_conn = null;
            if (_trans == null)
            {
                oup_sql_conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = oup_sql_conn.BeginTransaction();
                blCommit = true;
            }
            try
            {

                //删除移动订单
                string safeOrderNo = orderNo?.Replace("'", "''");
                // Single quotes are doubled before quoting. For example, MP'1 becomes billno
                // ='MP''1'. A null number gives billno ='' and matches only bills with an empty
                // number.
                string sql = $@" billno ='" + safeOrderNo + "'";
                GLog.Instance.WriteLog(String.Format("删除移动pos开台orderNo订单[{0}]", orderNo), GLogEnum.General);
                Microsoft.Common.ComEntityBase.Delete("BillInfo", sql, _trans);
                Microsoft.Common.ComEntityBase.Delete("SaleFlows", sql, _trans);
                Microsoft.Common.ComEntityBase.Delete("PayFlows", sql, _trans);
   
                string sql3 = $@"OrderNo ='" + safeOrderNo + "'";
                // The TableBill link row is removed by OrderNo with the same escaped value.
                Microsoft.Common.ComEntityBase.Delete("TableBill", sql3, _trans);

                if (blCommit)
                {
                    _trans.Commit();
                }
                // Data is true even when no rows matched.
                dr.Data = true;
            }
            catch (Exception e)
            {
                // This rollback also runs on a caller's transaction, undoing the caller's earlier
                // writes in it as well.
                _trans.Rollback();
                dr.Data = false;
                dr.ErrMessage = string.Format($@"删除移动pos开台orderNo订单异常");
                GLog.Instance.WriteLog(string.Format("删除移动pos开台orderNo订单异常，原因:{0}", e.Message), GLogEnum.Exception);
            }
            finally
            {
                if (_trans != null && blCommit)
                {
                    _trans.Dispose();
                    oup_sql_conn.Dispose();
                }
            }

            return dr;
        }
        #endregion
    }
}
