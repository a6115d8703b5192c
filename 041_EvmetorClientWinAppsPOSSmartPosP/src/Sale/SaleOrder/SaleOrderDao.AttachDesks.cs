/*
 * Loads related data onto sale orders and updates pending-bill, desk-transfer and abnormal
 * member-payment records in the local PostgreSQL store. The three Attach methods accept either one
 * order or a list. With one order they assign the fetched rows directly; with a list they run one
 * query over all orders and split the results back by tenant and order key. Pay rows come from SQL
 * over the caller's connection, desks come through DeskDao, and timing items come through
 * ChronographyItemDao. The update methods report failure through SQLResult.ErrMessage instead of
 * throwing, and EscapeSqlText doubles single quotes in the text values spliced into their SQL.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.ChronographyConfig;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    public partial class SaleOrderDao
    {
        #region 订单节点更新 AttachOffPayItems()
        /// <summary>
        /// 挂出支付数据
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_saleOrderData"></param>
        /// <param name="_orderList"></param>
        /// <param name="_conn"></param>
        public void AttachOffPayItems(SaleOrderQuery _saleOrderQuery, SaleOrderData _saleOrderData, List<SaleOrderData> _orderList, DbConnection _conn, bool realTimeMemberData = false)
        {
            // Any failure is logged with the query serialized as JSON and then rethrown, so
            // callers still see the exception.
            try
            {
                // There is nothing to attach when no single order is given and the list is empty.
                // When _saleOrderData is null, _orderList must not be null because its Count is
                // read.
                if (_saleOrderData == null && _orderList.Count == 0)
                {
                    return;
                }

                #region 获取支付单数据
                string _strWhere;
                // A single order takes precedence, and the list is then ignored entirely.
                if (_saleOrderData != null)
                {
                    _strWhere = string.Format("BillNo='{0}'", EscapeSqlText(_saleOrderData.OrderNo));
                }
                else
                {
                    // One IN list over every order's OrderNo lets a single query fetch the pay
                    // rows for the whole list.
                    string _ids = Entity.GetIDS(_orderList, "OrderNo", true);
                    _strWhere = string.Format("BillNo in ({0})", _ids);
                }

                // Ordering by RowNo keeps each order's pay items in stored row order after they
                // are split per order below.
                var _dt = ComEntityNpgsql.Select(m_offpayItemSQL + " where " + _strWhere + " order by RowNo", _conn).Table;

                var _collapseData = new List<CollapseData>();
                // The collapse entry tells the converter to fill each item's PayMode property from
                // the columns described by saleOrder_payItem_paymode, with empty strings as the
                // empty field and value.
                _collapseData.Add(new CollapseData
                {
                    PropertyName = "PayMode",
                    Mapping = saleOrder_payItem_paymode,
                    EmptyField = "",
                    EmptyValue = "",
                });
                var _chList = Table.ConvertTableToList<PayItemData>(_dt, m_saleOrder_payItemMapping, null, _collapseData);
                #endregion
                if (_saleOrderData != null)
                {
                    _saleOrderData.PayList = _chList;
                    // Member balances are copied from the first pay row that belongs to the
                    // order's member, unless realTimeMemberData is set. In that case the
                    // MemberInfo values the caller already holds are kept. Example: a matching row
                    // with MemberRemainAmount 50 sets RemainAmount to 50.
                    if (_saleOrderData.MemberInfo != null && !realTimeMemberData)
                    {
                        var _memberPay = _saleOrderData.PayList.Where(f => f.MemberId == _saleOrderData.MemberInfo.MemberId).FirstOrDefault();
                        if (_memberPay!=null)
                        {
                            _saleOrderData.MemberInfo.RemainAmount = _memberPay.MemberRemainAmount;
                            _saleOrderData.MemberInfo.RemainScore = _memberPay.MemberRemainScore;
                            _saleOrderData.MemberInfo.BookUpAmount = _memberPay.MemberBookUpAmount;
                        }
                    }
                }
                else
                {
                    if (_chList!=null&& _chList.Any())
                    {
                        // Each order receives the pay rows that match both its TenantId and
                        // OrderNo. Rows already on the order are kept and the new ones are
                        // appended, so running this twice on the same list adds the same items
                        // again.
                        _orderList.ForEach(f =>
                        {
                            if (f.PayList!=null&&f.PayList.Any())
                            {
                                f.PayList.AddRange(_chList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList());
                            }else
                            {
                                f.PayList = _chList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList();
                            }
                        });
                    }
                    // This runs after the split, so each order's balances come only from its own
                    // pay rows.
                    foreach (var _order in _orderList)
                    {
                        if (_order.MemberInfo != null && !realTimeMemberData)
                        {
                            var _memberPay = _order.PayList.Where(f => f.MemberId == _order.MemberInfo.MemberId).FirstOrDefault();
                            if (_memberPay != null)
                            {
                                _order.MemberInfo.RemainAmount = _memberPay.MemberRemainAmount;
                                _order.MemberInfo.RemainScore = _memberPay.MemberRemainScore;
                                _order.MemberInfo.BookUpAmount = _memberPay.MemberBookUpAmount;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("SaleOrderDao_AttachOffPayItems出错了，_saleOrderQuery：{0},_err:{1}", JsonConvert.SerializeObject(_saleOrderQuery), ex.ToString()), GLogEnum.ErrLog);
                throw;
            }
        }

        /// <summary>
        /// 挂出提交的桌台信息
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_saleOrderData"></param>
        /// <param name="_orderList"></param>
        /// <param name="_conn"></param>
        public void AttachDesks(SaleOrderQuery _saleOrderQuery, SaleOrderData _saleOrderData, List<SaleOrderData> _orderList, DbConnection _conn)
        {
            // This is the same empty-input guard as the pay-item method. In single-order mode the
            // list is not touched.
            if (_saleOrderData == null && _orderList.Count == 0)
            {
                return;
            }

            var _deskQuery = new DeskQuery();
            _deskQuery.Action = "order-desks";
            // The query carries the tenant, an IsAttachOrder flag that is set only when
            // IsAttchDeskOrder is "1", and either one OrderId or an id list.
            _deskQuery.TenantId = _saleOrderQuery.TenantId;
            if (_saleOrderQuery.IsAttchDeskOrder == "1")
            {
                _deskQuery.IsAttachOrder = "1";
            }
            if (_saleOrderData != null)
            {
                // The single-order id is taken from _saleOrderQuery.OrderId, not from
                // _saleOrderData.
                _deskQuery.OrderId = _saleOrderQuery.OrderId;
            }
            else
            {
                _deskQuery.OrderIds = Entity.GetIDS(_orderList,"OrderId", true);
            }

            var _deskDao = new DeskDao();
            var _deskRes = _deskDao.Select(_deskQuery);
            // Unlike the update methods below, a DeskDao error message is turned into an exception
            // here, and the orders are left unchanged.
            if (!string.IsNullOrWhiteSpace(_deskRes.ErrMessage))
            {
                throw new Exception(_deskRes.ErrMessage);
            }
            // Sorting by IsMaster descending puts rows with the higher IsMaster value first.
            // Because Where keeps that order, each order's slice below is sorted the same way.
            var _deskList = Entity.Sort(_deskRes.Data, "IsMaster Desc");
            if (_saleOrderData != null)
            {
                _saleOrderData.DeskList = _deskList;
            }
            else
            {
                if (_deskList != null && _deskList.Any())
                {
                    // Desks are matched by TenantId and OrderId and appended to any DeskList the
                    // order already has.
                    _orderList.ForEach(f =>
                    {
                        if (f.DeskList != null && f.DeskList.Any())
                        {
                            f.DeskList.AddRange(_deskList.Where(p => p.TenantId == f.TenantId && p.OrderId == f.OrderId).ToList());
                        }
                        else
                        {
                            f.DeskList = _deskList.Where(p => p.TenantId == f.TenantId && p.OrderId == f.OrderId).ToList();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// 挂出计时配置单
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_orderList"></param>
        /// <param name="_conn"></param>
        public void AttachChronographys(SaleOrderQuery _saleOrderQuery, List<SaleOrderData> _orderList, DbConnection _conn)
        {
            // Timing items are matched to sale items in three steps: first by BillId to the
            // order's OrderId, then by BillNo to the item's OrderNo, and finally by timestamp or
            // row number.
            var _chronographyDao = new ChronographyItemDao();
            var _chronographyQuery = new ChronographyItemQuery();
            List<string> _OrderIds = _orderList.Select(x => x.OrderId).ToList();
            // An empty order list returns before any query is made.
            if (_OrderIds.Count <= 0)
            {
                return;
            }

            StringBuilder _sbStr = new StringBuilder();
            // This builds a list such as 'a','b','c' with each id's quotes doubled. The first id
            // is written without a leading comma, so no trailing comma needs trimming.
            _sbStr.Append("'" + EscapeSqlText(_OrderIds[0]) + "'");
            for (int i = 1; i < _OrderIds.Count; i++)
            {
                _sbStr.Append(",'" + EscapeSqlText(_OrderIds[i]) + "'");
            }
            _chronographyQuery.Where = "BillId IN (" + _sbStr.ToString() + ")";
            var _chronographyRes = _chronographyDao.Select(_chronographyQuery);
            // The null-conditional chain means a null result, null Data or empty Data all skip the
            // matching.
            if (_chronographyRes?.Data?.Count > 0)
            {
                foreach (ChronographyItemData item in _chronographyRes.Data)
                {
                    // If the list holds duplicate OrderIds, only the first such order's items are
                    // updated.
                    List<SaleOrderData> _listOrder = _orderList.Where(x => x.OrderId == item.BillId).Select(x => x).ToList();
                    if (_listOrder.Count > 0)
                    {
                        foreach (SaleItemData itemData in _listOrder[0].ItemList)
                        {
                            if (itemData.OrderNo == item.BillNo)
                            {
                                // Items that have a TimeStampId are matched only by timestamp, and
                                // RowNo is used only when TimeStampId is blank. If several timing
                                // items match one sale item, the last one processed wins.
                                if (!string.IsNullOrWhiteSpace(itemData.TimeStampId))
                                {
                                    if (itemData.TimeStampId == item.SaleFlowTimeStampId)
                                    {
                                        itemData.ChronographyItem = item;
                                    }
                                }
                                else
                                {
                                    if (itemData.RowNo == item.RowNo)
                                    {
                                        itemData.ChronographyItem = item;
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Writes a sale-order log line, optionally followed by a JSON-like dump of one DataRow.
        /// Any error is swallowed, so logging never interrupts the caller.
        /// </summary>
        private void WriteDBlogs(string _logstr, DataRow _dataRow = null)
        {
            try
            {
                // Logging is off when the config or its logConfig is missing, or when SaleOrderLog
                // is "0".
                if (m_config == null || m_config.logConfig == null || m_config.logConfig.SaleOrderLog == "0") return;

                if (_dataRow != null && _dataRow.Table != null)
                {
                    StringBuilder _strerr = new StringBuilder();
                    // Example: a row of table T with columns A=1 and B=x appends
                    // "T":{"A":"1","B":"x"} to _logstr. Columns with blank names are skipped.
                    _strerr.Append(string.Format("\"{0}\":{1}", _dataRow.Table.TableName, "{"));
                    foreach (var _fielditem in _dataRow.Table.Columns)
                    {
                        if (_fielditem == null || string.IsNullOrWhiteSpace(_fielditem.ToString())) continue;
                        _strerr.Append(string.Format("\"{0}\":\"{1}\",", _fielditem.ToString(), _dataRow[_fielditem.ToString()]));
                    }
                    _logstr += _strerr.ToString();
                    // This drops the comma after the last column before the brace is closed. A
                    // table with no columns yields "T":{}.
                    if (_logstr.EndsWith(","))
                    {
                        _logstr = _logstr.Substring(0, _logstr.Length - 1);
                    }
                    _logstr += "}";
                }

                GLog.Instance.WriteLog(_logstr, GLogEnum.SaleOrderLog);
            }
            catch (Exception)
            {
                //记录日志出错则不用处理方法继续操作
            }
        }


        #endregion

        /// <summary>
        /// 已暂结订单挂出桌台数据处理信息
        /// </summary>
        /// <param name="pendingInfo"></param>
        /// <param name="orderNo"></param>
        /// <param name="deskId"></param>
        /// <returns></returns>
        [Obsolete]
        public SQLResult<bool> UpdateTableBillData(string pendingInfo, string orderNo, long deskId)
        {
            SQLResult<bool> _sqlRes = new SQLResult<bool>();
            // Data stays false unless the update commits.
            _sqlRes.Data = false;

            using (var _myConn = SysConnection.GetNpgsqlConnectionSql())
            {
                NpgsqlTransaction _myTrans = _myConn.BeginTransaction();

                try
                {
                    // Only pendingInfo and updateTime change on the tablebill rows with this
                    // orderNo. updateTime is local time in yyyy-MM-dd HH:mm:ss.
                    ComEntityBase.Execute("update tablebill set pendingInfo='" + EscapeSqlText(pendingInfo) + "', updateTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where orderNo='" + EscapeSqlText(orderNo) + "'", _myTrans);
                    _myTrans.Commit();
                    _sqlRes.Data = true;

                    // Sync is notified only after the commit, and only if a SyncAction handler is
                    // registered. The handler receives the order number with 0 and with deskId.
                    if (PCDataSyncDao.SyncAction != null)
                    {
                        PCDataSyncDao.SyncAction(orderNo, 0);
                        PCDataSyncDao.SyncAction(orderNo, deskId);
                        PCDataSyncDao.SyncAction(orderNo, deskId);
                    }
                }
                catch (Exception ex)
                {
                    // On failure the transaction is rolled back and the error is both returned in
                    // ErrMessage and logged. The method does not throw.
                    _myTrans.Rollback();
                    _sqlRes.ErrMessage = "error from SaleOrderDao.UpdateTableBillData()" + ex.Message;
                    GLog.Instance.WriteLog("更新桌台订单信息处理信息[" + orderNo + "],[" + pendingInfo + "]失败,信息" + ex.ToString(), GLogEnum.ErrLog);
                }
                finally
                {
                    if (_myTrans != null)
                    {
                        _myTrans.Dispose();
                        _myConn.Dispose();
                    }
                }
            }

            return _sqlRes;
        }

        //获取tablebil的挂单业务相关字段

        /// <summary>
        /// 获取tablebil
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        [Obsolete]
        public SQLResult<string> GeTableBillPendingInfo(string orderNo,NpgsqlTransaction _trans =null)
        {
            SQLResult<string> _sqlRes = new SQLResult<string>();
            // The result is an empty string when no row matches or pendingInfo is null. Errors
            // appear only in ErrMessage.
            _sqlRes.Data = "";
            // The method opens its own connection and disposes of it in finally on every path.
            var _myConn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Only the scalar Value of the query result is read.
                var _pendingInfo = ComEntityBase.Select("select pendingInfo from  tablebill  where orderNo='" + EscapeSqlText(orderNo) + "'",null,_myConn,_trans).Value;
              
                _sqlRes.Data = _pendingInfo == null ? "" : _pendingInfo.ToString();
                    
            }
            catch (Exception ex)
            {
                _sqlRes.ErrMessage = string.Format("获取桌台订单待处理信息[{0}]失败，原因:{1}", orderNo,ex.Message);
                GLog.Instance.WriteLog("获取桌台订单待处理信息[" + orderNo + "]失败,信息" + ex.ToString(), GLogEnum.ErrLog);
            }
            finally
            {
                _myConn.Dispose();
            }

            return _sqlRes;
        }

        /// <summary>
        /// Moves temporarily settled orders from one desk to another in one transaction. tablebill
        /// rows and open temporarybillinfo rows are pointed at the target desk, the source desk's
        /// usestate goes from '6' to '0', and the target desk's usestate is set to '6'.
        /// </summary>
        public SQLResult<bool> UpdateTemporaryTransferDeskOrder(List<SaleOrderData> _saleOrderDatas,DeskData _fromDesk,DeskData _toDesk)
        {
            SQLResult<bool> _sqlRes = new SQLResult<bool>();
            _sqlRes.Data = false;
            string _orderIds = "";
            // This builds a quoted, comma-separated OrderNo list such as 'A1','B2', and the
            // trailing comma is cut off below.
            foreach (var _sale in _saleOrderDatas)
            {
                _orderIds += "'" + EscapeSqlText(_sale.OrderNo) + "'" + ",";
            }
            _orderIds = _orderIds.Substring(0, _orderIds.Length - 1);

            using (var _myConn = SysConnection.GetNpgsqlConnectionSql())
            {
                NpgsqlTransaction _myTrans = _myConn.BeginTransaction();

                try
                {
                    // All four statements share one transaction, so a failure in any of them
                    // leaves the bills and both desks as they were.
                    ComEntityBase.Execute(string.Format("update tablebill set deskid='{0}', updateTime='{1}' where orderNo in ({2}) ", _toDesk.DeskId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),_orderIds), _myTrans);

                    // Only temporarybillinfo rows with state=0 are moved; rows in other states
                    // keep their old desk.
                    ComEntityBase.Execute(string.Format("update temporarybillinfo set deskid='{0}', updateTime='{1}' where billorderno in ({2}) and state=0 ", _toDesk.DeskId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _orderIds), _myTrans);

                    // The source desk is reset only if its usestate is '6', while the target desk
                    // is set to '6' whatever its current state.
                    ComEntityBase.Execute(string.Format("update tables set usestate='0', usedate='{0}' where id={1} and usestate='6' ",  DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),_fromDesk.DeskId), _myTrans);
                    ComEntityBase.Execute(string.Format("update tables set usestate='6', usedate='{0}' where id={1} ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _toDesk.DeskId), _myTrans);
                    _myTrans.Commit();
                    // Data becomes true only after the commit succeeds.
                    _sqlRes.Data = true;
                }
                catch (Exception ex)
                {
                    // A failure rolls back all four updates and is reported in ErrMessage and the
                    // error log without throwing.
                    _myTrans.Rollback();
                    _sqlRes.ErrMessage = "error from SaleOrderDao.UpdateTableBillData()" + ex.Message;
                    GLog.Instance.WriteLog(string.Format("处理转桌已暂结订单数据[{0}],_fromDesk:[{1}],_toDesk:[{2}]失败,信息{3}", _orderIds, _fromDesk.DeskId,_toDesk.DeskId, ex.ToString()), GLogEnum.ErrLog);
                }
                finally
                {
                    if (_myTrans != null)
                    {
                        _myTrans.Dispose();
                        _myConn.Dispose();
                    }
                }
            }

            return _sqlRes;
        }

        /// <summary>
        /// 保存支付流水记录异常流程的记录
        /// </summary>
        /// <param name="payItemData"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public SQLResult<PayItemData> SaveMemberPayFlowAbnormal(PayItemData payItemData, NpgsqlTransaction _trans = null)
        {
            // Writes one MemberPayFlowAbnormals row keyed by tenant, member, bill number and
            // payment mode id. The row is updated if it exists and inserted otherwise.
            SQLResult<PayItemData> _sqlRes = new SQLResult<PayItemData>();

            bool _isTrans = false;

            NpgsqlConnection _conn = null;
            // Without a caller transaction, the method creates and owns a connection and
            // transaction, and only then does it commit, roll back and dispose of them. A
            // transaction supplied by the caller is left for the caller to finish.
            if (_trans == null)
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                _isTrans = true;
            }

            try
            {
                // The same where clause drives both the existence count and the update, so a
                // repeated save updates the existing row instead of adding a second one.
                string _where = string.Format(" TenantId={0} and MemberId={1} and BillNo='{2}' and PaymentId={3}", payItemData.TenantId, payItemData.MemberId, EscapeSqlText(payItemData.OrderNo), payItemData.PayMode.PayModeId);
                DataTable _paydt = ComEntityBase.Select("select count(1) from MemberPayFlowAbnormals where " + _where, null, _conn).Table;

                // The row to write is built from payItemData before the insert-or-update choice is
                // made.
                var paydr = CreateMemberPayFlowAbnormalTable(payItemData, _trans);

                // count(1) always returns one row, so Rows[0][0] holds the number of matching
                // rows.
                if (int.Parse(_paydt.Rows[0][0].ToString()) > 0)
                {
                    ComEntityBase.Update(paydr, _where, _trans);
                }
                else
                {
                    ComEntityNpgsql.Insert(paydr, _trans);
                }


                if (_isTrans)
                {
                    _trans.Commit();
                }
                // On success the input payItemData itself is returned as Data.
                _sqlRes.Data = payItemData;
            }
            catch (Exception ex)
            {
                if (_trans != null && _isTrans)
                {
                    _trans.Rollback();
                }

                // Errors are not rethrown, so the caller must check ErrMessage.
                _sqlRes.ErrMessage = "error from SaleOrderDao.InsertMemberPayFlowAbnormal()" + ex.Message;
            }
            finally
            {
                if (_trans != null && _isTrans)
                {
                    _trans.Dispose();
                }

                if (_conn != null && _isTrans)
                {
                    _conn.Dispose();
                }
            }

            return _sqlRes;
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string _value)
        {
            // Doubling single quotes lets a value such as it's be written as 'it''s' inside a SQL
            // string literal. A null value is returned as null.
            return _value == null ? null : _value.Replace("'", "''");
        }
    }
}
