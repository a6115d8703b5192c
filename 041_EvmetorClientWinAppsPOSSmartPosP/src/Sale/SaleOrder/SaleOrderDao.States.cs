/*
 * Records state, amount, member and row-number changes for local sale orders in PostgreSQL, using
 * billinfo for order headers and saleFlows for order lines. Most methods follow one pattern: open
 * a connection from SysConnection, begin a transaction, run statements through ComEntityBase, then
 * commit. If anything throws, they roll back and put the message in the returned SQLResult's
 * ErrMessage instead of rethrowing. UpdateOrderTemporary runs inside a transaction the caller
 * supplies and returns a bool, and GetMaxRowno either joins the caller's transaction or opens its
 * own. UpdateOrderProgressState, UpdateItemProgressState and UpdateState call the optional
 * PCDataSyncDao.SyncAction hook with the order number after their commit.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    /// <summary>
    /// 订单数据访问对象
    /// </summary>
    public partial class SaleOrderDao
    {
        /// <summary>
        /// 修改订单流程状态
        /// </summary>
        /// <param name="_saleOrderData">销售订单信息</param>
        /// <returns>订单业务数据</returns>
        public SQLResult<SaleOrderData> UpdateOrderProgressState(SaleOrderData _saleOrderData, SaleItemProgressStatus _whereState, List<int> _rowNoList = null)
        {
            // Data is never filled in by this method; callers tell success from failure by whether
            // ErrMessage was set.
            var sqlResult = new SQLResult<SaleOrderData>();
            using (var myConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var myTrans = myConn.BeginTransaction())
                {
                    try
                    {
                        // The bill number is bound as a parameter, while the state and row filters
                        // below are appended to the clause as literal integers.
                        string strWhere = "billNo=@billNo";

                        // With a specific state, only lines currently in that state move. For
                        // example, an enum member whose value is 2 produces "billNo=@billNo and
                        // progressState=2".
                        if (_whereState != SaleItemProgressStatus.None)
                        {
                            strWhere = strWhere + " and progressState=" + (int)_whereState;
                        }
                        else
                        {
                            // With None, every line of the bill is updated except lines whose
                            // progressState is 6 or 7, which keep their current state.
                            strWhere += " and progressState!=6 and progressState!=7";
                        }

                        // A null or empty list adds no row filter, so every line matching the
                        // state condition is updated.
                        if (_rowNoList != null && _rowNoList.Count > 0)
                        {
                            // For example, a list [1, 3] becomes "1,3", which appends " and rowno
                            // not in (1,3)" and leaves those two lines unchanged.
                            string noList = string.Join(",", _rowNoList);
                            strWhere += string.Format(" and rowno not in ({0})", noList);
                        }

                        // The same work time stamps every updated line, written into the SQL as a
                        // quoted literal from its string form.
                        var time = SysEnvironment.WorkTime;
                        var parameters = new List<DbParameter>
                        {
                            new NpgsqlParameter("@billNo", _saleOrderData.OrderNo),
                        };
                        // The new value comes from _saleOrderData.ProgressState, while _whereState
                        // only selects which lines change. If no line matches, the statement
                        // updates nothing and no error is reported.
                        ComEntityBase.Execute(string.Format("update saleFlows set progressState={0}, progressTime='{1}' where {2}",
                            (int)_saleOrderData.ProgressState, time, strWhere), parameters, myTrans);
                        myTrans.Commit();
                        // The sync hook is optional and runs only after the commit has returned.
                        // It receives the order number and 0.
                        if (PCDataSyncDao.SyncAction != null)
                        {
                            PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (myTrans != null)
                        {
                            myTrans.Rollback();
                        }
                        // The method name prefix, followed directly by the exception text,
                        // identifies which call failed.
                        sqlResult.ErrMessage = "error from SaleOrderDao.UpdateOrderProgressState()" + ex.Message;
                    }
                    finally
                    {
                        // Runs whether the try block committed or rolled back, releasing the
                        // transaction first and then the connection.
                        if (myTrans != null)
                        {
                            myTrans.Dispose();
                            myConn.Dispose();
                        }
                    }
                }
            }

            // Returned in every case; a set ErrMessage is the only failure signal.
            return sqlResult;
        }

        /// <summary>
        /// 修改订单是否临时订单
        /// </summary>
        public bool UpdateOrderTemporary(long tenantId, long branchId, string billNo, decimal saleAmount, long memberId, int istemporary, long payOperId, DbTransaction _trans)
        {
            // Runs inside the caller's _trans and never commits or rolls it back. Any exception is
            // swallowed and turned into false, so the caller decides whether to roll back.
            try
            {
                // Tenant and branch are formatted as quoted literals, and only billNo is bound, so
                // the update is limited to that bill within that tenant and branch.
                string strWhere = string.Format(" billNo=@billNo AND tenantid='{0}' AND branchid='{1}' ", tenantId, branchId);

                //修改订单
                string strUpdateSql = "";
                // Each optional column is added only when its value is positive; zero or a
                // negative value leaves the stored value as it is. For example, saleAmount 12.5,
                // memberId 0 and payOperId 7 produce ",salemoney=12.5 ,payoperid=7 ".
                if (saleAmount > 0) strUpdateSql += string.Format(",salemoney={0} ", saleAmount);
                if (memberId > 0) strUpdateSql += string.Format(",memberid={0} ", memberId);
                if (payOperId > 0) strUpdateSql += string.Format(",payoperid={0} ", payOperId);
                var time = SysEnvironment.WorkTime;
                var parameters = new List<DbParameter>
                {
                    new NpgsqlParameter("@billNo", billNo),
                };
                // istemporary and updatetime are always set. Each optional fragment starts with a
                // comma, so it can follow them directly before the where clause.
                ComEntityBase.Execute(string.Format("update billinfo set istemporary={0} , updatetime='{1}' {2} where {3}",
                    istemporary, time, strUpdateSql, strWhere), parameters, _trans);
            }
            catch (Exception)
            {
                return false;
            }
            // True means the statement ran without an exception, not that any row matched the
            // bill, tenant and branch.
            return true;
        }

        /// <summary>
        /// 修改订单流程子项状态
        /// </summary>
        /// <param name="_saleItemData">订单商品信息</param>
        /// <returns>订单业务数据</returns>
        public SQLResult<SaleItemData> UpdateItemProgressState(SaleItemData _saleItemData)
        {
            // Like the order-level update, only ErrMessage is ever set on the result.
            var sqlResult = new SQLResult<SaleItemData>();
            using (var myConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var myTrans = myConn.BeginTransaction())
                {
                    try
                    {
                        string fileds = string.Format("id,progressState,progressTime", _saleItemData.ProgressState);
                        // CreateRow is given the SaleFlows table name and a comma-separated column
                        // list. The row it returns is filled with the line id, the new state and
                        // the current work time.
                        var dtRow = ComEntityBase.CreateRow("SaleFlows", fileds, myTrans);
                        dtRow["id"] = _saleItemData.SaleItemId;
                        dtRow["progressState"] = _saleItemData.ProgressState;
                        dtRow["progressTime"] = SysEnvironment.WorkTime;

                        // Targets exactly one line by its id, formatted as a literal, so the bill
                        // number plays no part in choosing the row.
                        string strWhere = string.Format("id={0}", _saleItemData.SaleItemId);
                        ComEntityBase.Update(dtRow, strWhere, myTrans);
                        myTrans.Commit();
                        // The sync hook receives the item's own OrderNo, so the item passed in
                        // must carry the number of its order.
                        if (PCDataSyncDao.SyncAction != null)
                        {
                            PCDataSyncDao.SyncAction(_saleItemData.OrderNo, 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (myTrans != null)
                        {
                            myTrans.Rollback();
                        }
                        sqlResult.ErrMessage = "error from SaleOrderDao.UpdateItemProgressState()" + ex.Message;
                    }
                    finally
                    {
                        if (myTrans != null)
                        {
                            myTrans.Dispose();
                            myConn.Dispose();
                        }
                    }
                }
            }

            return sqlResult;
        }

        /// <summary>
        /// 批量修改订单流程子项状态
        /// </summary>
        /// <param name="_orderNo">订单编号</param>
        /// <returns>订单业务数据</returns>
        public SQLResult<SaleItemData> UpdateItemListProgressState(string _orderNo, SaleItemProgressStatus _srcState, SaleItemProgressStatus _newState)
        {
            // Unlike the single-item update, this bulk method does not call the sync hook after
            // committing.
            var sqlResult = new SQLResult<SaleItemData>();
            using (var myConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var myTrans = myConn.BeginTransaction())
                {
                    try
                    {
                        var time = SysEnvironment.WorkTime;
                        // Only lines of this order currently in _srcState are selected; lines in
                        // any other state are left alone. The state value is written as a quoted
                        // string, and the database compares it against the stored column.
                        string strWhere = string.Format("billNo = @billNo and progressState='{0}'",
                            (int)_srcState);
                        var parameters = new List<DbParameter>
                        {
                            new NpgsqlParameter("@billNo", _orderNo),
                        };
                        // A single statement moves every selected line to _newState and stamps
                        // progressTime, so all of them change together or none do.
                        ComEntityBase.Execute(string.Format("update saleFlows set progressState='{0}', progressTime='{1}' where {2}",
                          (int)_newState, time, strWhere), parameters, myTrans);
                        myTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (myTrans != null)
                        {
                            myTrans.Rollback();
                        }
                        sqlResult.ErrMessage = "error from SaleOrderDao.UpdateItemListProgressState()" + ex.Message;
                    }
                    finally
                    {
                        if (myTrans != null)
                        {
                            myTrans.Dispose();
                            myConn.Dispose();
                        }
                    }
                }
            }

            return sqlResult;
        }

        /// <summary>
        /// 批量修改订单流程子项称重状态
        /// </summary>
        /// <param name="_orderNo">订单编号</param>
        /// <returns>订单业务数据</returns>
        public SQLResult<SaleItemData> UpdateItemListWeightState(string _orderNo, SaleItemWeightStatus _srcState, SaleItemWeightStatus _newState)
        {
            // Mirrors the bulk progress-state update but works on weightstate, and it also skips
            // the sync hook.
            var sqlResult = new SQLResult<SaleItemData>();
            using (NpgsqlConnection myConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var myTrans = myConn.BeginTransaction())
                {
                    try
                    {
                        var time = SysEnvironment.WorkTime;
                        // Selects lines of this order whose weightstate equals _srcState. For
                        // example, source 0 and target 1 move every line still at 0 and leave
                        // lines in other states untouched.
                        string strWhere = string.Format("billNo = @billNo and weightstate='{0}'",
                            (int)_srcState);
                        var parameters = new List<DbParameter>
                        {
                            new NpgsqlParameter("@billNo", _orderNo),
                        };
                        // Stamps updatetime rather than progressTime, so a weight change does not
                        // alter the line's progress timestamp.
                        ComEntityBase.Execute(string.Format("update saleFlows set weightstate='{0}', updatetime='{1}' where {2}",
                          (int)_newState, time, strWhere), parameters, myTrans);
                        myTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (myTrans != null)
                        {
                            myTrans.Rollback();
                        }
                        sqlResult.ErrMessage = "error from SaleOrderDao.UpdateItemListWeightState()" + ex.Message;
                    }
                    finally
                    {
                        if (myTrans != null)
                        {
                            myTrans.Dispose();
                            myConn.Dispose();
                        }
                    }
                }
            }

            return sqlResult;
        }

        /// <summary>
        /// 修改子头文件 attachpropertyjson 、销售金额
        /// </summary>
        /// <param name="saleItemDatas">订单子项</param>
        /// <returns></returns>
        public SQLResult<List<SaleItemData>> UpdateAttachpropertyjsonAndSaleMoney(List<SaleItemData> saleItemDatas, SaleOrderData order = null)
        {
            var sqlResult = new SQLResult<List<SaleItemData>>();
            using (var myConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var myTrans = myConn.BeginTransaction())
                {
                    try
                    {
                        // Issues one update per line inside a single transaction. A failure on any
                        // line rolls back the earlier lines and the header as well. An empty list
                        // updates no lines, but the header can still be written.
                        foreach (var item in saleItemDatas)
                        {
                            // The line's AttachPropertyItemList is serialized to a JSON string and
                            // stored in attachpropertyjson.
                            var json = Microsoft.AjaxJsonEx.JsonTool.Serialize(item.AttachPropertyItemList);

                            // Lines are matched by both bill number and guid; an item whose pair
                            // matches no row changes nothing and raises no error.
                            string _Sqlcmd =
                            @"update saleFlows set attachpropertyjson=@attachpropertyjson,SaleMoney = @SaleMoney,OriginalPrice =@OriginalPrice,SalePrice=@SalePrice,SaleQty=@SaleQty where billno=@billno and guid=@guid";
                            var _Parameters = new List<System.Data.Common.DbParameter>
                            {
                                new NpgsqlParameter("@attachpropertyjson", json),
                                new NpgsqlParameter("@SaleMoney", item.SaleAmount),
                                new NpgsqlParameter("@OriginalPrice", item.OriginalPrice),
                                new NpgsqlParameter("@SalePrice", item.SalePrice),
                                new NpgsqlParameter("@SaleQty", item.SaleQuantity),
                                new NpgsqlParameter("@billno", item.OrderNo),
                                new NpgsqlParameter("@guid", item.guid),
                            };

                            ComEntityBase.Execute(_Sqlcmd, _Parameters, myTrans);
                        }

                        // The header total is written only when an order is supplied. It is
                        // matched on both id and billno, so a mismatched pair updates nothing.
                        if (order != null)
                        {
                            var _Sqlcmd2 = @"update billinfo set salemoney=@salemoney where id=@id and billno=@billno";

                            var _Parameters2 = new List<System.Data.Common.DbParameter>
                            {
                                new NpgsqlParameter("@salemoney", order.SaleAmount),
                                new NpgsqlParameter("@id", order.OrderId),
                                new NpgsqlParameter("@billno", order.OrderNo),
                            };

                            ComEntityBase.Execute(_Sqlcmd2, _Parameters2, myTrans);
                        }

                        // Commits lines and header together after every statement has succeeded.
                        myTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (myTrans != null)
                        {
                            myTrans.Rollback();
                        }
                        sqlResult.ErrMessage = "error from SaleOrderDao.UpdateAttachpropertyjsonAndSaleMoney()" + ex.Message;
                    }
                    finally
                    {
                        if (myTrans != null)
                        {
                            myTrans.Dispose();
                            myConn.Dispose();
                        }
                    }
                }
            }

            return sqlResult;
        }

        /// <summary>
        /// 合并临时订单
        /// </summary>
        /// <param name="_fromOrder">源订单</param>
        /// <param name="_toOrderNo">目标订单号</param>
        /// <returns>删除临时订单</returns>
        public SQLResult<bool> MergeTemporaryBill(SaleOrderData _fromOrder, string _toOrderNo)
        {
            // Data is never set here; as elsewhere, ErrMessage signals failure.
            var sqlResult = new SQLResult<bool>();
            using (var myConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var myTrans = myConn.BeginTransaction())
                {
                    try
                    {
                        // Three statements share one transaction: delete the source header, add
                        // its totals to the target header, then move the source lines to the
                        // target bill. An exception in any of them rolls back all three.
                        var time = SysEnvironment.WorkTime;
                        //1、删除临时订单
                        ComEntityBase.Execute("delete from BillInfo where billNo = @fromBillNo",
                            new List<DbParameter> { new NpgsqlParameter("@fromBillNo", _fromOrder.OrderNo) }, myTrans);
                        //2、更新目的原订单
                        string strWhere = string.Format("billNo = @toBillNo and istemporary\t='{0}'", (int)0);
                        // Only a target whose istemporary is 0 receives the amounts; the tab
                        // before "=" is ordinary whitespace in SQL. For example, a target with
                        // salemoney 30 and itemsaleqty 2 merged with a source of 12 and 1 ends at
                        // 42 and 3. If no non-temporary target matches, nothing is added, yet the
                        // source header is still deleted and its lines still move.
                        ComEntityBase.Execute(string.Format("update BillInfo set salemoney = salemoney + {0}, itemsaleqty = itemsaleqty + {1}, updatetime='{2}' where {3}",
                            _fromOrder.SaleAmount, _fromOrder.ItemSaleQty, time, strWhere),
                            new List<DbParameter> { new NpgsqlParameter("@toBillNo", _toOrderNo) }, myTrans);
                        //3、修改临时订单item为目的订单
                        ComEntityBase.Execute(string.Format("update SaleFlows set billno = @toBillNo, progresstime='{0}' where billno =@fromBillNo",
                            time),
                            new List<DbParameter>
                            {
                                new NpgsqlParameter("@toBillNo", _toOrderNo),
                                new NpgsqlParameter("@fromBillNo", _fromOrder.OrderNo),
                            }, myTrans);
                        // After commit the source bill no longer exists, and its lines belong to
                        // _toOrderNo with a fresh progresstime.
                        myTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (myTrans != null)
                        {
                            myTrans.Rollback();
                        }
                        sqlResult.ErrMessage = "error from SaleOrderDao.MergeTemporaryBill()" + ex.Message;
                    }
                    finally
                    {
                        if (myTrans != null)
                        {
                            myTrans.Dispose();
                            myConn.Dispose();
                        }
                    }
                }
            }

            return sqlResult;
        }


        /// <summary>
        /// 获取订单项最大rowno
        /// </summary>
        /// <param name="_billno">订单号</param>
        /// <returns>最大rowno</returns>
        public SQLResult<int> GetMaxRowno(string _billno, NpgsqlTransaction _trans = null)
        {
            var sqlResult = new SQLResult<int>();
            // Defaults to 1, so an order without lines, or a failed query, yields 1 as the first
            // row number.
            sqlResult.Data = 1;
            bool isnewTrans = false;
            NpgsqlConnection myConn = null;
            // Joins the caller's transaction when one is given; otherwise this method opens and
            // owns its own connection and transaction.
            if (_trans == null)
            {
                myConn = SysConnection.GetNpgsqlConnectionSql();
                _trans = myConn.BeginTransaction();
                isnewTrans = true;
            }
            try
            {
                var parameters = new List<DbParameter>
                {
                    new NpgsqlParameter("@billNo", _billno),
                };
                // The query uses the connection behind _trans, so with a caller's transaction it
                // runs on the caller's connection.
                DataTable dt = ComEntityBase.Select("select max(rowno) from saleflows nolock where BillNo=@billNo", parameters, _trans.Connection, false).Table;

                // For an order without lines, max returns one row holding NULL. Its string form
                // does not parse, so Data stays 1.
                if (dt.Rows.Count > 0)
                {
                    int result = 0;
                    if (int.TryParse(dt.Rows[0][0].ToString(), out result))
                    {
                        // The next free number is one past the maximum; for example, a highest
                        // rowno of 4 yields 5.
                        sqlResult.Data = result + 1;
                    }
                }
                // Commits only a transaction this method created; a caller's transaction stays
                // open for the caller to finish.
                if (isnewTrans)
                {
                    _trans.Commit();
                }
            }
            catch (Exception ex)
            {
                // On error nothing is rolled back here, and Data keeps whatever it held when the
                // exception occurred.
                sqlResult.ErrMessage = string.Format("获取订单[{0}]品项最大序号，原因:{1}", _billno, ex.Message);
            }
            finally
            {
                // Disposes only the transaction and connection this method opened itself, never
                // the caller's.
                if (_trans != null && isnewTrans)
                {
                    _trans.Dispose();
                    myConn.Dispose();
                }
            }

            return sqlResult;
        }


        /// <summary>
        /// 修改订单状态
        /// </summary>
        public SQLResult<SaleOrderData> UpdateState(SaleOrderData _saleOrderData)
        {
            // Only ErrMessage is ever set on the returned result.
            var sqlResult = new SQLResult<SaleOrderData>();
            using (var myConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var myTrans = myConn.BeginTransaction())
                {
                    try
                    {
                        string strWhere = "BillNo=@billNo";
                        var parameters = new List<DbParameter>
                        {
                            new NpgsqlParameter("@billNo", _saleOrderData.OrderNo),
                        };
                        // Writes the order's State as its integer value onto every header row with
                        // this bill number, then commits before calling the sync hook.
                        ComEntityBase.Execute(string.Format("update BillInfo set State={0} where {1}",
                            (int)_saleOrderData.State, strWhere), parameters, myTrans);
                        myTrans.Commit();
                        if (PCDataSyncDao.SyncAction != null)
                        {
                            PCDataSyncDao.SyncAction(_saleOrderData.OrderNo, 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (myTrans != null)
                        {
                            myTrans.Rollback();
                        }
                        sqlResult.ErrMessage = "error from SaleOrderDao.UpdateState()" + ex.Message;
                    }
                    finally
                    {
                        if (myTrans != null)
                        {
                            myTrans.Dispose();
                            myConn.Dispose();
                        }
                    }
                }
            }

            return sqlResult;
        }

        /// <summary>
        /// 修改订单流水号
        /// </summary>
        public SQLResult<SaleOrderData> UpdateFlowNo(SaleOrderData _saleOrderData)
        {
            // Only ErrMessage is ever set on the returned result.
            var sqlResult = new SQLResult<SaleOrderData>();
            using (var myConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var myTrans = myConn.BeginTransaction())
                {
                    try
                    {
                        string strWhere = "BillNo=@billNo";
                        // Both the bill number and the new flow number are bound as parameters.
                        // This method does not call the sync hook.
                        var parameters = new List<DbParameter>
                        {
                            new NpgsqlParameter("@billNo", _saleOrderData.OrderNo),
                            new NpgsqlParameter("@flowNo", _saleOrderData.FlowNo),
                        };
                        ComEntityBase.Execute(string.Format("update BillInfo set FlowNo=@flowNo where {0}",
                            strWhere), parameters, myTrans);
                        myTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (myTrans != null)
                        {
                            myTrans.Rollback();
                        }
                        sqlResult.ErrMessage = "error from SaleOrderDao.UpdateFlowNo()" + ex.Message;
                    }
                    finally
                    {
                        if (myTrans != null)
                        {
                            myTrans.Dispose();
                            myConn.Dispose();
                        }
                    }
                }
            }

            return sqlResult;
        }

        /// <summary>
        /// 修改订单会员
        /// </summary>
        public SQLResult<SaleOrderData> UpdateMemberId(SaleOrderData _saleOrderData)
        {
            // Only ErrMessage is ever set on the returned result.
            var sqlResult = new SQLResult<SaleOrderData>();
            using (var myConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var myTrans = myConn.BeginTransaction())
                {
                    try
                    {
                        string strWhere = "BillNo=@billNo";
                        var parameters = new List<DbParameter>
                        {
                            new NpgsqlParameter("@billNo", _saleOrderData.OrderNo),
                        };
                        // The member id is written as a quoted literal onto every header row with
                        // this bill number, with no sync call afterwards.
                        ComEntityBase.Execute(string.Format("update BillInfo set MemberId='{0}' where {1}",
                            _saleOrderData.MemberId, strWhere), parameters, myTrans);
                        myTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (myTrans != null)
                        {
                            myTrans.Rollback();
                        }
                        sqlResult.ErrMessage = "error from SaleOrderDao.UpdateMemberId()" + ex.Message;
                    }
                    finally
                    {
                        if (myTrans != null)
                        {
                            myTrans.Dispose();
                            myConn.Dispose();
                        }
                    }
                }
            }

            return sqlResult;
        }
    }
}
