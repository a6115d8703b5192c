/*
 * Stores offline POS orders in local PostgreSQL tables and keeps their upload and return state up
 * to date. Insert replaces a bill by deleting any earlier rows with the same bill number, then
 * writing the header, sale-flow, pay-flow and, for desk orders, card-number rows, all in one
 * transaction. InsertLocal is the entry point for a finished sale: it converts the SaleOrderData,
 * decides whether the bill may be uploaded, updates returned quantities on the source bill for
 * returns, and then calls Insert. Insert, Delete(with transaction), InsertPayflowRecords and
 * UpdatePayflowRecords either join a caller's transaction or open their own connection and
 * transaction; they commit and dispose only what they opened themselves. The remaining methods
 * update pay amounts, upload flags and retry counters, and build select statements for order
 * queries.
 */
using Microsoft.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using NpgsqlTypes;
using System.Text;
using Microsoft.AjaxJsonEx;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using static Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline
{
    public partial class OfflineOrderDao
    {
        /// <summary>
        /// Returns the same order object in Data on success, or an error text in ErrMessage;
        /// exceptions are caught and never reach the caller.
        /// </summary>
        public SQLResult<OfflineOrderData> Insert(OfflineOrderData _offlineOrderData, bool isDelTableBill = true, NpgsqlTransaction _trans = null)
        {
            SQLResult<OfflineOrderData> result = new SQLResult<OfflineOrderData>();
            // Records how far the insert got, so the error log shows the failing step: 0 before
            // the header, 1 after the header, 2 after sale flows, 3 after pay flows, 4 after
            // card-number flows.
            int tag = 0;
            // True only when this call opened its own connection and transaction; only then does
            // it commit and dispose them.
            bool mstagAlone = false;
            NpgsqlConnection mstgConn = null;
            if (_trans == null)
            {
                mstgConn = SysConnection.GetNpgsqlConnectionSql();
                _trans = mstgConn.BeginTransaction();
                mstagAlone = true;
            }
            try
            {
                // A bill that already has a number may already be stored, so its old rows are
                // removed in the same transaction first; a second save then replaces the bill
                // instead of duplicating it. Delete reports a failure through ErrMessage rather
                // than throwing, so that text is checked and returned as it is.
                if (!string.IsNullOrEmpty(_offlineOrderData.OrderNo))
                {
                    var res = Delete(_offlineOrderData, isDelTableBill, _trans);
                    if (!string.IsNullOrEmpty(res.ErrMessage))
                    {
                        result.ErrMessage = res.ErrMessage;
                        if (_trans != null)
                        {
                            // This runs even when the caller supplied the transaction, so the
                            // caller's earlier work in it is undone as well.
                            _trans.Rollback();
                        }
                        return result;
                    }
                }

                // Every row is written through the same transaction, so nothing becomes visible
                // until the owner of the transaction commits.
                ComEntityNpgsql.Insert(CreateOfflineOrderRow(_offlineOrderData, _trans: _trans), _trans);
                tag = 1;
                ComEntityBase.SaveInsertTable(CreateSaleFlowTable(_offlineOrderData, _trans: _trans), _trans);
                tag = 2;
                ComEntityBase.SaveInsertTable(CreatePayFlowTable(_offlineOrderData, _trans: _trans), _trans);
                tag = 3;
                // Card-number flow rows are written only for orders with a positive DeskId. tag
                // still moves to 4 when this step is skipped.
                if (_offlineOrderData.DeskId > 0)
                {
                    ComEntityBase.SaveInsertTable(CreateOffCardNoFlowsTable(_offlineOrderData, _trans: _trans), _trans);
                }
                tag = 4;
                // When the transaction came from a caller, the commit is left to that caller.
                if (mstagAlone)
                {
                    _trans.Commit();
                }
                result.Data = _offlineOrderData;

            }
            catch (Exception ex)
            {
                // The rollback also applies to a transaction passed in by a caller.
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                result.ErrMessage = $"error from OfflineOrderDao.Insert()" + ex.Message;
                // The log line begins with the step counter and ends with the whole order
                // serialized as JSON, so the failing row data can be traced.
                GLog.Instance.WriteLog(tag.ToString() + "OfflineOrderDao.Insert" + result.ErrMessage + JsonConvert.SerializeObject(_offlineOrderData), GLogEnum.Error);
                result.ErrMessage = $"error from OfflineOrderDao.Insert()" + ex.Message;
            }
            finally
            {
                // Disposes only the objects created in this call; a caller's transaction and
                // connection stay open.
                if (_trans != null && mstagAlone)
                {
                    _trans.Dispose();
                }
                if (mstgConn != null && mstagAlone)
                {
                    mstgConn.Dispose();
                }
            }
            return result;
        }
        /// <summary>
        /// Sets a new amount on the pay-flow record matched by order number and pay card number. If
        /// no row matches, the statement changes nothing and Data is still set.
        /// </summary>
        public SQLResult<PayItemData> UpdatePayflowRecords(PayItemData payItemData, NpgsqlTransaction trans = null)
        {
            var result = new SQLResult<PayItemData>();
            bool mstagAlone = false;
            NpgsqlConnection mstgConn = null;
            if (trans == null)
            {
                mstgConn = SysConnection.GetNpgsqlConnectionSql();
                trans = mstgConn.BeginTransaction();
                mstagAlone = true;
            }
            try
            {
                // The text values are built into the SQL string, with single quotes doubled by
                // EscapeSqlText so they stay inside their literals. The amount is inserted as
                // formatted.
                string sql = string.Format("UPDATE PayFlowRecords SET payamt = {0}  WHERE BillNo = '{1}' AND  PayCardNo = '{2}' ", payItemData.PayAmount, EscapeSqlText(payItemData.OrderNo), EscapeSqlText(payItemData.PayCardNo));
                ComEntityBase.Execute(sql, trans);
                if (mstagAlone)
                {
                    trans.Commit();
                }
                result.Data = payItemData;

            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                result.ErrMessage = $"error from OfflineOrderDao.UpdatePayflowRecords()" + ex.Message;
            }
            finally
            {
                if (trans != null && mstagAlone)
                {
                    trans.Dispose();
                }
                if (mstgConn != null && mstagAlone)
                {
                    mstgConn.Dispose();
                }
            }

            return result;
        }
        /// <summary>
        /// Inserts one pay-flow record built by CreatePayflowRecordTable. It follows the same rules
        /// as Insert for joining or owning the transaction.
        /// </summary>
        public SQLResult<PayItemData> InsertPayflowRecords(PayItemData payItemData, NpgsqlTransaction _trans = null)
        {
            var result = new SQLResult<PayItemData>();
            bool mstagAlone = false;
            NpgsqlConnection mstgConn = null;
            if (_trans == null)
            {
                mstgConn = SysConnection.GetNpgsqlConnectionSql();
                _trans = mstgConn.BeginTransaction();
                mstagAlone = true;
            }
            try
            {
                ComEntityNpgsql.Insert(CreatePayflowRecordTable(payItemData, _trans), _trans);
                if (mstagAlone)
                {
                    _trans.Commit();
                }
                result.Data = payItemData;

            }
            catch (Exception ex)
            {
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                result.ErrMessage = $"error from OfflineOrderDao.InsertPayflowRecords()" + ex.Message;
            }
            finally
            {
                if (_trans != null && mstagAlone)
                {
                    _trans.Dispose();
                }
                if (mstgConn != null && mstagAlone)
                {
                    mstgConn.Dispose();
                }
            }
            return result;
        }
        /// <summary>
        /// Rewrites a stored order's header, sale flows and pay flows in a transaction of its own.
        /// On an exception the error text is returned and the transaction is disposed without a
        /// commit.
        /// </summary>
        public SQLResult<OfflineOrderData> Update(OfflineOrderData _offlineOrderData)
        {

            var result = new SQLResult<OfflineOrderData>();
            using (NpgsqlConnection mstgConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = mstgConn.BeginTransaction())
                {
                    try
                    {
                        // Selects the header row by its numeric tenant id and order id, not by
                        // bill number.
                        string filter = string.Format("tenantId={0} and id={1}", _offlineOrderData.TenantId,_offlineOrderData.OrderId);
                        ComEntityBase.Update(CreateOfflineOrderRow(_offlineOrderData, "CreateTime", _trans: _trans), filter, _trans);
                        ComEntityBase.SaveTable(CreateSaleFlowTable(_offlineOrderData, _trans: _trans), _trans);
                        ComEntityBase.SaveTable(CreatePayFlowTable(_offlineOrderData, _trans: _trans), _trans);
                        _trans.Commit();
                        result.Data = _offlineOrderData;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = $"error from OfflineOrderDao.Update()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            mstgConn.Dispose();
                        }
                    }
                }
            }
            return result;

        }
        /// <summary>
        /// Removes a bill's pay flows, sale flows and header by bill number, and also its table
        /// bill by order number when isDelTableBill is true. It joins the caller's transaction when
        /// one is given.
        /// </summary>
        public SQLResult<OfflineOrderData> Delete(OfflineOrderData _offlineOrderData, bool isDelTableBill, NpgsqlTransaction _trans)
        {
            var result = new SQLResult<OfflineOrderData>();
            bool mstagAlone = false;
            NpgsqlConnection mstgConn = null;
            if (_trans == null)
            {
                mstgConn = SysConnection.GetNpgsqlConnectionSql();
                _trans = mstgConn.BeginTransaction();
                mstagAlone = true;
            }
            try
            {
                string filter = "";
                // BillNo in the three offline tables and OrderNo in TableBill both take the same
                // order number.
                filter = string.Format("BillNo='{0}'", EscapeSqlText(_offlineOrderData.OrderNo));
                ComEntityBase.Delete("OffPayFlows", filter, _trans);
                ComEntityBase.Delete("OffSaleFlows", filter, _trans);
                ComEntityBase.Delete("OffBillInfo", filter, _trans);
                if (isDelTableBill)
                {
                    filter = string.Format("OrderNo='{0}'", EscapeSqlText(_offlineOrderData.OrderNo));
                    ComEntityBase.Delete("TableBill", filter, _trans);
                }
                // Data is set before the commit, but it is returned only when no exception
                // follows.
                result.Data = _offlineOrderData;
                if (mstagAlone)
                {
                    _trans.Commit();
                }

            }
            catch (Exception ex)
            {
                // The rollback also runs on a transaction passed in by a caller. Insert, which
                // calls this method, then rolls the same transaction back again after reading
                // ErrMessage.
                _trans.Rollback();
                result.ErrMessage = $"error from OfflineOrderDao.Delete()" + ex.Message;
            }
            finally
            {
                if (_trans != null && mstagAlone)
                {
                    _trans.Dispose();
                    mstgConn.Dispose();
                }
            }
            return result;

        }

       /// <summary>
       /// This overload deletes from the Members table the row matched by the order's TenantId and
       /// OrderId, in its own transaction.
       /// </summary>
       public SQLResult<OfflineOrderData> Delete(OfflineOrderData _offlineOrderData)
        {

            var result = new SQLResult<OfflineOrderData>();
            using (NpgsqlConnection mstgConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = mstgConn.BeginTransaction())
                {
                    try
                    {
                        string filter = string.Format("tenantId={0} and id={1}", _offlineOrderData.TenantId, _offlineOrderData.OrderId);
                        ComEntityBase.Delete("Members", filter, _trans);
                        result.Data = _offlineOrderData;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        _trans.Rollback();
                        result.ErrMessage = $"error from OfflineOrderDao.Delete()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            mstgConn.Dispose();
                        }
                    }
                }
            }
            return result;

        }
        /// <summary>
        /// Either stores a new upload status or, for a negative status, keeps the status and counts
        /// one more attempt. Both branches also set UpdateTime.
        /// </summary>
        public SQLResult<OfflineOrderData> UpdateUploadStatus(OfflineOrderData _offlineOrderData)
        {
            var result = new SQLResult<OfflineOrderData>();
            using (NpgsqlConnection mstgConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = mstgConn.BeginTransaction())
                {
                    try
                    {
                        // OrderNo is placed unquoted and unescaped inside the IN list. The caller
                        // therefore passes one or more comma-separated bill numbers already
                        // written as SQL literals.
                        string sql = $@"update OffBillinfo set UploadStatus = {(int)_offlineOrderData.UploadStatus},UpdateTime = '{_offlineOrderData.UpdateTime}' where  tenantId={_offlineOrderData.TenantId} and branchId={_offlineOrderData.BranchId} and BillNo in ({_offlineOrderData.OrderNo})";
                        // For a negative status, Frequency goes up by one. For example, a bill
                        // with Frequency 2 becomes 3, and its UploadStatus stays unchanged.
                        if(_offlineOrderData.UploadStatus<0)
                        {
                            sql = $@"update OffBillinfo set UpdateTime = '{_offlineOrderData.UpdateTime}',Frequency = Frequency+1 where  tenantId={_offlineOrderData.TenantId} and branchId={_offlineOrderData.BranchId} and BillNo in ({_offlineOrderData.OrderNo})";
                        }
                        
                        ComEntityBase.Execute(sql, _trans);
                        _trans.Commit();
                        result.Data = _offlineOrderData;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = $"error from OfflineOrderDao.UpdateUploadStatus()" + ex.Message;
                        GLog.Instance.WriteLog("OfflineOrderDao.UpdateUploadStatus" + result.ErrMessage + JsonConvert.SerializeObject(_offlineOrderData), GLogEnum.Error);
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            mstgConn.Dispose();
                        }
                    }
                }
            }
            return result;

        }
        /// <summary>
        /// Sets the promotion upload flag on sale-flow rows. Here OrderNo carries a comma-separated
        /// list of sale-flow ids, not bill numbers. SelectSaleFlow reads only rows whose flag is 0.
        /// </summary>
        public SQLResult<OfflineOrderData> UpdateUploadSaleStatus(OfflineOrderData _offlineOrderData)
        {
            var result = new SQLResult<OfflineOrderData>();
            using (NpgsqlConnection mstgConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = mstgConn.BeginTransaction())
                {
                    try
                    {
                        string sql = $@"update offsaleflows set promotionisupload = {(int)_offlineOrderData.UploadStatus}  where  tenantId={_offlineOrderData.TenantId} and branchId={_offlineOrderData.BranchId} and id in ({_offlineOrderData.OrderNo})";

                        ComEntityBase.Execute(sql, _trans);
                        _trans.Commit();
                        result.Data = _offlineOrderData;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = $"error from OfflineOrderDao.UpdateUploadSaleStatus()" + ex.Message;
                        GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.Error);
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            mstgConn.Dispose();
                        }
                    }
                }
            }
            return result;

        }
        /// <summary>
        /// Adds returned quantities to the matching lines of the source bill named by
        /// SourceOrderNo. All items are sent as one batch of statements in a single transaction.
        /// </summary>
        public SQLResult<List<OfflineSaleItemData>> UpdateOfflineSaleItem(OfflineOrderData _offlineOrderData, List<OfflineSaleItemData> _saleList)
        {

            var result = new SQLResult<List<OfflineSaleItemData>>();
            using (NpgsqlConnection mstgConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = mstgConn.BeginTransaction())
                {
                    try
                    {
                        StringBuilder _sql = new StringBuilder();
                        _saleList.ForEach(e =>
                        {
                            // Return lines may carry negative quantities, so the absolute value is
                            // added. The last condition skips a line whose return would go past
                            // the sold quantity. For example, with saleqty 5 and returnqty 3, a
                            // return of -3 gives 5-3-3 = -1, so nothing changes; a return of -2
                            // gives 0, so returnqty becomes 5.
                            _sql.AppendFormat("update offsaleflows set returnqty = coalesce(returnqty,0)+{5} where tenantid = {0} and branchid ={1} and billno ='{2}' and rowno = {3} and itemid = {4} and saleqty-coalesce(returnqty,0)-{5}>=0;",
                                _offlineOrderData.TenantId, _offlineOrderData.BranchId, EscapeSqlText(_offlineOrderData.SourceOrderNo), e.RowNo, e.ItemId, Math.Abs(e.SaleQuantity));
                        });
                        ComEntityBase.Execute(_sql.ToString(), _trans);
                        _trans.Commit();
                        result.Data = _saleList;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = $"error from OfflineOrderDao.UpdateOfflineSaleItem()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            mstgConn.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Saves a completed SaleOrderData as an offline order and returns the same object on
        /// success.
        /// </summary>
        public SQLResult<SaleOrderData> InsertLocal(SaleOrderData _saleOrderData, NpgsqlTransaction _trans = null, bool noupload = false, bool isDelTableBill = true)
        {
            var result = new SQLResult<SaleOrderData>();
            try
            {
                // Items flagged IsRegularTempData are removed from the caller's own list before
                // conversion, so they are never stored.
                _saleOrderData.ItemList.RemoveAll(x => x.IsRegularTempData);
                var _offlineOrderData = ConvertToOfflineOrder(_saleOrderData);
                // Orders with cake scheduling data are always stored as not to be uploaded,
                // whatever value noupload had.
                if (_saleOrderData.CakeScheduledData != null)
                {
                    noupload = true;
                }
                if (noupload)
                {
                    _offlineOrderData.UploadStatus = UploadState.InitNotUpload;
                }
                // A return that names its source bill first updates the returned quantities on
                // that bill. This runs in a separate transaction of its own and its result is not
                // checked, so it stays committed even if the Insert below fails.
                if (_offlineOrderData.SaleType == OrderType.RETURN && !string.IsNullOrEmpty(_offlineOrderData.SourceOrderNo))
                {
                    UpdateOfflineSaleItem(_offlineOrderData, _offlineOrderData.ItemList);
                }

                // Passes on the caller's transaction, if any; Insert commits only when it opened
                // the transaction itself.
                var r = Insert(_offlineOrderData, isDelTableBill, _trans);
                if (!string.IsNullOrEmpty(r.ErrMessage))
                {
                    result.ErrMessage = r.ErrMessage;
                    return result;
                }
                result.Data = _saleOrderData;

            }
            catch (Exception ex)
            {
                result.ErrMessage = $"error from OfflineOrderDao.InsertLocal()" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Reads sale-flow rows whose promotions have not been uploaded yet. Only rows with a
        /// nonzero promotion id whose bill has upload status 5 are included. The rows are mapped to
        /// OfflineSaleItemData using the collapse configuration.
        /// </summary>
        public SQLResult<List<OfflineSaleItemData>> SelectSaleFlow(long TenantId, long branchId)
        {
            var result = new SQLResult<List<OfflineSaleItemData>>();
            var OfflineConn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var collapseData = GetCollapseConfig();
                // string.Format is called with no arguments, so the base SQL is used as it stands.
                // The aliases a and b in the condition below refer to that SQL.
                var _sql = string.Format(m_saleflowPromotionSQL);
                var condition = $" where a.TenantId={ TenantId} and a.branchId={ branchId} and a.promotionisupload=0 and a.promotionid<>0 and b.uploadstatus=5 ";
                _sql += condition;
                SQLStatementData _sqlstatementdata = new SQLStatementData();
                _sqlstatementdata.SQL = _sql;
                DataTable dt = ComEntityBase.Select(_sqlstatementdata.SQL, _sqlstatementdata.Parameters, OfflineConn).Table;
                result.Data = dt.ConvertTableToList<OfflineSaleItemData>(m_offlineSaleitemMapping, null, collapseData);

            }
            catch (Exception ex)
            {
                result.ErrMessage = $"error from OfflineOrderDao.SelectSaleFlow():" + ex.Message;
            }
            finally
            {
                // The connection is opened here and always disposed, whether the query succeeds or
                // fails.
                OfflineConn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Builds the SQL text and parameters for an order query. Action picks the base statement,
        /// and any unknown or empty action falls back to the plain order list.
        /// </summary>
        private SQLStatementData GetSQL(OfflineOrderQuery _offlineOrderQuery, DbConnection _conn)
        {
            var _sql = string.Empty;

            switch (_offlineOrderQuery.Action)
            {
                case "count":
                    _sql = m_orderCountSQL;
                    break;
                case "attach_saleitem":
                    _sql = m_ordersaleitemSQL;
                    break;
                case "attach_payitem":
                    _sql = m_orderpayitemSQL;
                    break;
                case "attach_cardnoflows":
                    _sql = m_ordercardnoflowsSQL;
                    break;
                case "pageattach_payitem":
                    _sql = m_orderpagepayitemSQL;
                    break;
                default:
                    _sql = m_orderSQL;
                    break;

            }
            // The base statements take the tenant id as placeholder {0}.
            _sql = string.Format(_sql, _offlineOrderQuery.TenantId);
            var condition = GetFilter(_offlineOrderQuery, _conn);
            // A WHERE clause is added only when GetFilter returns a non-empty condition. Its
            // parameters are carried over below even when the Where text is empty.
            if (condition != null && !string.IsNullOrEmpty(condition.Where))
            {
                _sql = _sql + " WHERE " + condition.Where;
            }
            // Count queries are never ordered. For other queries an explicit OrderBy wins;
            // otherwise IsAscOrderBy "1" sorts by bill date ascending, and any other value sorts
            // descending.
            if (_offlineOrderQuery.Action != "count")
            {
                if (_offlineOrderQuery != null && !string.IsNullOrEmpty(_offlineOrderQuery.OrderBy))
                {
                    _sql = _sql + " Order By " + _offlineOrderQuery.OrderBy;
                }
                else if (_offlineOrderQuery != null && _offlineOrderQuery.IsAscOrderBy == "1")
                {
                    _sql += " Order By a.BillDate asc";
                }
                else
                {
                    _sql += " Order By a.BillDate desc";
                }
            }

            SQLStatementData _sqlstatementdata = new SQLStatementData();
            _sqlstatementdata.SQL = _sql;
            if (condition != null)
            {
                _sqlstatementdata.Parameters = condition.Parameters;
            }
            return _sqlstatementdata;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal; for example,
        /// A'1 becomes A''1. Null stays null, and string.Format then renders it as an empty literal
        /// ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
    }
}
