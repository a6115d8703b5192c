/*
 * Reads and writes takeaway orders in PostgreSQL through Npgsql, together with their sale-item and
 * payment child rows. Queries go through GetSQL, which picks one of three base statements by the
 * query's Action and appends the WHERE text and parameters built by GetFilter. SelectPage and
 * Select load the order rows first, then call AttachSaleItem and AttachPay, which rerun the same
 * filter against the child tables on the same connection and hang the results on each order.
 * Insert writes the header row, sale items and payments inside one transaction, which it either
 * receives or opens itself. The Exist and Update methods each open their own connection, run one
 * statement, and report exceptions caught in their try blocks through ErrMessage instead of
 * rethrowing them.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Npgsql;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using TakeawayOrder = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.TakeawayOrder;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway
{
    /// <summary>
    /// 编号：0137
    /// 
    /// 1.外卖已支付订单
    /// 2.外卖暂存订单
    /// </summary>
    public class TakeawayOrderDao
    {
        /// <summary>
        /// These readonly mapping strings are passed unchanged as the mapping argument to every
        /// conversion call, so all queries convert rows the same way.
        /// </summary>
        private readonly string m_orderMapping = "";
        private readonly string m_orderPayitemMapping = "";
        private readonly string m_orderSaleitemMapping = "";

        /// <summary>
        /// All three base statements alias the order table as a, so the a.-qualified conditions
        /// from GetFilter apply unchanged to each of them; this one returns order rows only.
        /// </summary>
        private readonly string m_orderSQL =
       @"select a.*       
        from takeawayorders a";

        /// <summary>
        /// Returns only the payment columns (b.*) for every order that passes the filter; AttachPay
        /// matches them back to orders in memory by TenantId and orderId. Being a left join, an
        /// order with no payment rows still yields one row whose b columns are null.
        /// </summary>
        private readonly string m_orderpayitemSQL =
       @"select b.*       
        from takeawayorders a
        left join takeawayorderpaydetails b on a.orderid = b.orderid";

        /// <summary>
        /// Returns only the sale-item columns (b.*) for every order that passes the filter;
        /// AttachSaleItem matches them back to orders by TenantId and orderId and regroups them by
        /// RowNo and PRowNo.
        /// </summary>
        private readonly string m_ordersaleitemSQL =
       @"select b.*      
        from takeawayorders a
        left join takeawayordersaleitems b on a.orderid = b.orderid";

        /// <summary>
        /// The class keeps only readonly strings, so nothing needs to be set up here and each
        /// method works on its own connection or the one it is given.
        /// </summary>
        public TakeawayOrderDao()
        {
        }

        #region 查询
        /// <summary>
        /// Loads one page of orders and then their sale items and payments, all on one connection
        /// that the finally block disposes whatever the outcome. Page index, size and
        /// _isGetRecCount are handed to ComEntityNpgsql.SelectPage; an exception, including one
        /// from the child loads, is caught and leaves the result returned with ErrMessage set.
        /// </summary>
        public PaginationResult<List<TakeawayOrder>> SelectPage(TakeawayOrderQuery _takeawayOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<TakeawayOrder>> _result = new PaginationResult<List<TakeawayOrder>>();

            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                List<CollapseData> _collapse = GetCollapseConfig();
                // GetSQL receives the query with its current Action; when Action is neither attach
                // value, the plain order statement is used.
                var _SQLData = GetSQL(_takeawayOrderQuery,_conn);

                _result = Entity.ConvertToPaginationResult<TakeawayOrder>(ComEntityNpgsql.SelectPage(_SQLData.SQL, _SQLData.Parameters, _pageIndex, _pageSize, _isGetRecCount, _conn),
                                                            m_orderMapping,
                                                            _collapse);
                // Logging happens only after the query has run and converted, so a failing query
                // is not logged here, only reported through ErrMessage.
                GLog.Instance.WriteLog($"TakeawayOrderDao.SelectPageSQL->1:[{_SQLData.SQL}]", GLogEnum.Service);

                // With no order rows there is nothing to attach children to, so the page is
                // returned as converted.
                if (_result.Data == null)
                {
                    return _result;
                }

                //销售
                AttachSaleItem(_takeawayOrderQuery,null, _result.Data, _conn);
                //支付
                AttachPay(_takeawayOrderQuery,null, _result.Data, _conn);
            }
            catch (Exception _exc)
            {
                _result.ErrMessage = "error from TakeawayOrderDao.SelectPage():" + _exc.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }

        /// <summary>
        /// 不推荐调用
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<TakeawayOrder>> Select(TakeawayOrderQuery _takeawayOrderQuery)
        {
            // Same flow as SelectPage without paging: every matching order is read through
            // ComEntityBase.Select and converted with the same mapping and collapse list, then
            // children are attached on the same connection.
            SQLResult<List<TakeawayOrder>> _result = new SQLResult<List<TakeawayOrder>>();

            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                List<CollapseData> _collapse = GetCollapseConfig();
                var _SQLData = GetSQL(_takeawayOrderQuery,_conn);
                DataTable _table = ComEntityBase.Select(_SQLData.SQL, _SQLData.Parameters, _conn).Table;

                _result.Data = Table.ConvertTableToList<TakeawayOrder>(_table, m_orderMapping, null, _collapse);

                // 销售
                AttachSaleItem(_takeawayOrderQuery,null, _result.Data, _conn);
                // 支付
                AttachPay(_takeawayOrderQuery,null, _result.Data, _conn);
            }
            catch (Exception _exc)
            {
                _result.ErrMessage = "error from TakeawayOrderDao.Select():" + _exc.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }
        #endregion

        #region DML

        /// <summary>
        /// Writes the order header, then its sale items, then its payments. With no transaction
        /// given, a connection and transaction are opened here and _transFlag records that this
        /// method owns them, so it alone commits, rolls back and disposes them; a caller-supplied
        /// transaction is left open for the caller to finish.
        /// </summary>
        public SQLResult<TakeawayOrder> Insert(TakeawayOrder _takeawayOrder, NpgsqlTransaction _trans = null)
        {
            SQLResult<TakeawayOrder> _result = new SQLResult<TakeawayOrder>();
            bool _transFlag = false;
            NpgsqlConnection  _conn = null;
            if (_trans == null)
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                // Npgsql begins a transaction only on an open connection, so SysConnection must
                // hand back one that is already open.
                _trans = _conn.BeginTransaction();
                _transFlag = true;
            }

            try
            {
                // All three writes share _trans, so with an owned transaction a failure in either
                // child table also undoes the header row. Insert passes null for the SqlConnection
                // arguments of the row builders.
                ComEntityNpgsql.Insert(CreateTakeawayOrderRow(_takeawayOrder, null, _trans), _trans);
                ComEntityBase.SaveInsertTable(CreateTakeawaySaleItemTable(_takeawayOrder, null, _trans), _trans);
                ComEntityBase.SaveInsertTable(CreateTakeawayPayFlowTable(_takeawayOrder, null, _trans), _trans);

                // With a caller's transaction nothing is committed here; the caller has to read
                // ErrMessage, because the exception is caught below and not rethrown.
                if (_transFlag)
                {
                    _trans.Commit();
                }

                // Data is set only after every write succeeded, so a non-null Data means the
                // inserts went through, and were committed when the transaction is owned here.
                _result.Data = _takeawayOrder;
            }
            catch (Exception _exc)
            {
                // A caller's transaction is not rolled back here; the caller decides what to do
                // with it after seeing ErrMessage.
                if (_trans != null && _transFlag)
                {
                    _trans.Rollback();
                }
                _result.ErrMessage = "error from TakeawayOrderDao.Insert()" + _exc.Message;
            }
            finally
            {
                // Disposal is limited in the same way to the transaction and connection this
                // method created.
                if (_trans != null && _transFlag)
                {
                    _trans.Dispose();
                }

                if (_conn != null && _transFlag)
                {
                    _conn.Dispose();
                }
            }

            return _result;
        }

        #endregion DML


        #region 工具
        /// <summary>
        /// 判断这个订单是否存在
        /// </summary>
        /// <param name="_orderId"></param>
        /// <returns></returns>
        public SQLResult<Boolean> Exist(string _orderId)
        {
            // Counts rows with the given orderid; a null id is bound as the empty string so the
            // parameter always carries a value. On any exception Data stays false too, so callers
            // must read ErrMessage to tell an absent order from a failed lookup.
            SQLResult<Boolean> _result = new SQLResult<bool>();

            _result.Data = false;

            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                List<DbParameter> _params = new List<DbParameter>();
                _params.Add(new NpgsqlParameter("@orderId", _orderId ?? ""));
                // count(*) without GROUP BY always returns exactly one row, so Rows[0][0] exists;
                // it is read as text and parsed back to int.
                if (int.Parse(ComEntityBase.Select("select count(*) from TakeawayOrders where orderid=@orderId", _params, _conn).Table.Rows[0][0].ToString()) > 0)
                {
                    _result.Data = true;
                }
            }
            catch (Exception _exc)
            {
                _result.Data = false;
                _result.ErrMessage = $"判断外卖表是否存在订单[{_orderId}]失败，原因:{_exc.Message}";
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }

        /// <summary>
        /// 判断这个订单是否存在
        /// </summary>
        /// <param name="_orderNo"></param>
        /// <returns></returns>
        public SQLResult<Boolean> ExistByOrderNo(string _orderNo)
        {
            // Same check as Exist, but keyed on orderNo instead of orderid, with the same
            // false-plus-ErrMessage result on failure.
            SQLResult<Boolean> _result = new SQLResult<bool>();

            _result.Data = false;

            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                List<DbParameter> _params = new List<DbParameter>();
                _params.Add(new NpgsqlParameter("@orderNo", _orderNo ?? ""));
                if (int.Parse(ComEntityBase.Select("select count(*) from TakeawayOrders where orderNo=@orderNo", _params, _conn).Table.Rows[0][0].ToString()) > 0)
                {
                    _result.Data = true;
                }
            }
            catch (Exception _exc)
            {
                _result.Data = false;
                _result.ErrMessage = $"判断外卖表是否存在订单[{_orderNo}]失败，原因:{_exc.Message}";
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }

        /// <summary>
        /// msp的状态更新
        /// </summary>
        /// <param name="_takeawayOrder"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateOrderForWwmStatus(TakeawayOrder _takeawayOrder)
        {
            // Sets orderstatus on the row matched by tenantId, branchId and orderNo, taking all
            // three from the order object itself rather than from the login data used by the other
            // update methods.
            SQLResult<bool> _result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        List<DbParameter> _params = new List<DbParameter>();
                        _params.Add(new NpgsqlParameter("@tenantId", _takeawayOrder.TenantId));
                        _params.Add(new NpgsqlParameter("@branchId", _takeawayOrder.BranchId));
                        _params.Add(new NpgsqlParameter("@orderNo", _takeawayOrder.orderNo));
                        // The status enum is bound as its integer value.
                        _params.Add(new NpgsqlParameter("@orderStatus", (int)_takeawayOrder.orderStatus));
                        string _sql= @"update takeawayorders set orderstatus = @orderStatus where tenantId=@tenantId and branchId=@branchId and orderNo=@orderNo";
                        // 增加司机信息
                        if (_takeawayOrder.orderDriverList?.Count > 0)
                        {
                            // orderDrivers is written only when orderDriverList has at least one
                            // entry; the check reads the list but the value bound is the
                            // orderDrivers property, so the caller has to fill both. A null or
                            // empty list leaves the stored drivers untouched.
                            _params.Add(new NpgsqlParameter("@orderDrivers", _takeawayOrder.orderDrivers));
                            _sql = @"update takeawayorders set orderstatus = @orderStatus,orderDrivers =@orderDrivers where tenantId=@tenantId and branchId=@branchId and orderNo=@orderNo";
                        }
                        // The statement runs inside its own transaction, which is committed before
                        // Data becomes true; the number of affected rows is not examined.
                        ComEntityBase.Execute(_sql, _params, _trans);

                        _trans.Commit();
                        _result.Data = true;
                    }
                    catch (Exception _exc)
                    {
                        _result.ErrMessage = "error from TakeawayOrderDao.UpdateOrderForWwmStatus() " + _exc.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }

                }
            }

            return _result;
        }

        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="_orderId"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateOrderStatus(string _orderId, TakeawayOrderStatus _orderStatus, List<TakeawayOrderCancelReason> _cancelReasons)
        {
            // Updates orderstatus for one orderid, scoped to the tenant and branch of the
            // logged-in operator from SysEnvironment, so only rows of the current login's branch
            // can change.
            SQLResult<bool> _result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        List<DbParameter> _params = new List<DbParameter>();
                        _params.Add(new NpgsqlParameter("@tenantId", SysEnvironment.LoginData.OperatorData.TenantId));
                        _params.Add(new NpgsqlParameter("@branchId", SysEnvironment.LoginData.OperatorData.BranchId));
                        _params.Add(new NpgsqlParameter("@orderId", _orderId));
                        _params.Add(new NpgsqlParameter("@orderStatus", (int)_orderStatus));

                        string _sql = @"update takeawayorders set orderstatus = @orderStatus where tenantId=@tenantId and branchId=@branchId and orderid=@orderId";
                        // Cancel reasons are stored as a JSON array only when the new status is
                        // Cancel and a list was given; an empty list is still serialized and
                        // written, while a null list or any other status leaves cancelreason as it
                        // was.
                        if (_orderStatus == TakeawayOrderStatus.Cancel && _cancelReasons != null)
                        {
                            _params.Add(new NpgsqlParameter("@cancelReason", JsonConvert.SerializeObject(_cancelReasons)));
                            _sql = @"update takeawayorders set orderstatus = @orderStatus, cancelreason = @cancelReason where tenantId=@tenantId and branchId=@branchId and orderid=@orderId";
                        }
                        ComEntityBase.Execute(_sql, _params, _trans);

                        _trans.Commit();
                        _result.Data = true;
                    }
                    catch (Exception _exc)
                    {
                        _result.ErrMessage = "error from TakeawayOrderDao.UpdateOrderStatus()" + _exc.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// 更新物流服务单信息
        /// </summary>
        /// <param name="_takeawayOrder"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateWsxDeliveryStatus(TakeawayOrder _takeawayOrder)
        {
            // Writes the delivery fields of one order and stamps lastoperdate with the database's
            // now(). The statement comes in four variants from two independent choices: whether
            // orderDrivers is included (orderDriverList non-empty) and whether OrderStatus is
            // forced to the literal 100 (driverStatus is Dispatched).
            SQLResult<bool> _result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        List<DbParameter> _params = new List<DbParameter>();
                        _params.Add(new NpgsqlParameter("@tenantId", SysEnvironment.LoginData.OperatorData.TenantId));
                        _params.Add(new NpgsqlParameter("@branchId", SysEnvironment.LoginData.OperatorData.BranchId));
                        _params.Add(new NpgsqlParameter("@orderId", _takeawayOrder.orderId));
                        // driverStatus is bound as its integer value; the delivery type, name and
                        // number are bound as given.
                        _params.Add(new NpgsqlParameter("@driverStatus", (int)_takeawayOrder.driverStatus));
                        _params.Add(new NpgsqlParameter("@deliverySysType", _takeawayOrder.deliverySysType));
                        _params.Add(new NpgsqlParameter("@deliverySysName", _takeawayOrder.deliverySysName));
                        _params.Add(new NpgsqlParameter("@deliveryOrderNo", _takeawayOrder.deliveryOrderNo));

                        string _sql = $@"update TakeawayOrders set lastoperdate=now(), DriverStatus = @driverStatus, DeliverySysType = @deliverySysType, DeliverySysName = @deliverySysName, DeliveryOrderNo = @deliveryOrderNo
                                                   where TenantId = @tenantId and BranchId = @branchId and OrderId = @orderId";
                        // The @orderDrivers parameter is added here once and reused by the
                        // Dispatched variant below, which rebuilds the SQL text but not the
                        // parameter list.
                        if (_takeawayOrder.orderDriverList?.Count > 0)
                        {
                            _params.Add(new NpgsqlParameter("@orderDrivers", _takeawayOrder.orderDrivers));
                            _sql = $@"update TakeawayOrders set lastoperdate=now(),orderDrivers =@orderDrivers,DriverStatus = @driverStatus, DeliverySysType = @deliverySysType, DeliverySysName = @deliverySysName, DeliveryOrderNo = @deliveryOrderNo
                                                   where TenantId = @tenantId and BranchId = @branchId and OrderId = @orderId";
                        }

                        // 更新订单的状态
                        if (_takeawayOrder.driverStatus == TakeawayDriverStatus.Dispatched)
                        {
                            // For Dispatched the SQL chosen above is replaced outright, so this
                            // block repeats the orderDrivers choice; Dispatched with a non-empty
                            // driver list ends with the last statement, which sets both
                            // orderDrivers and OrderStatus=100.
                            _sql = $@"update TakeawayOrders set lastoperdate=now(), DriverStatus = @driverStatus, OrderStatus=100, DeliverySysType = @deliverySysType, DeliverySysName = @deliverySysName, DeliveryOrderNo = @deliveryOrderNo
                                                   where TenantId = @tenantId and BranchId = @branchId and OrderId = @orderId";
                            if (_takeawayOrder.orderDriverList?.Count > 0)
                            {
                                _sql = $@"update TakeawayOrders set lastoperdate=now(), orderDrivers =@orderDrivers,DriverStatus = @driverStatus, OrderStatus=100, DeliverySysType = @deliverySysType, DeliverySysName = @deliverySysName, DeliveryOrderNo = @deliveryOrderNo
                                                   where TenantId = @tenantId and BranchId = @branchId and OrderId = @orderId";
                            }
                        }

                        // Only the last value assigned to _sql runs, with all parameters collected
                        // above.
                        ComEntityBase.Execute(_sql, _params, _trans);

                        _trans.Commit();
                        _result.Data = true;
                    }
                    catch (Exception _exc)
                    {
                        _result.ErrMessage = "error from TakeawayOrderDao.UpdateDeliveryStatus()" + _exc.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }

                }
            }

            return _result;
        }

        public SQLResult<bool> UpdateDeliveryStatus(string _orderId, TakeawayDriverStatus _driverStatus, string _deliverySysType, string _deliverySysName, string _deliveryOrderNo)
        {
            // Takes the delivery fields as separate arguments and scopes the row by the login's
            // tenant and branch; unlike UpdateWsxDeliveryStatus it neither stamps lastoperdate nor
            // touches orderDrivers.
            SQLResult<bool> _result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        List<DbParameter> _params = new List<DbParameter>();
                        _params.Add(new NpgsqlParameter("@tenantId", SysEnvironment.LoginData.OperatorData.TenantId));
                        _params.Add(new NpgsqlParameter("@branchId", SysEnvironment.LoginData.OperatorData.BranchId));
                        _params.Add(new NpgsqlParameter("@orderId", _orderId));
                        _params.Add(new NpgsqlParameter("@driverStatus", (int)_driverStatus));
                        _params.Add(new NpgsqlParameter("@deliverySysType", _deliverySysType));
                        _params.Add(new NpgsqlParameter("@deliverySysName", _deliverySysName));
                        _params.Add(new NpgsqlParameter("@deliveryOrderNo", _deliveryOrderNo));

                        string _sql = $@"update TakeawayOrders set DriverStatus = @driverStatus, DeliverySysType = @deliverySysType, DeliverySysName = @deliverySysName, DeliveryOrderNo = @deliveryOrderNo
                                                   where TenantId = @tenantId and BranchId = @branchId and OrderId = @orderId";

                        // 更新订单的状态
                        if (TakeawayDriverStatus.Cancel == _driverStatus || TakeawayDriverStatus.Dispatched == _driverStatus)
                        {
                            // For Cancel or Dispatched the order status becomes 14 unless it is
                            // already 100, which the CASE keeps: a row at status 3 ends at 14, a
                            // row at 100 stays at 100. Any other driver status leaves OrderStatus
                            // alone.
                            _sql = $@"update TakeawayOrders set DriverStatus = @driverStatus, OrderStatus=(case when OrderStatus<>100 then 14 else OrderStatus end), DeliverySysType = @deliverySysType, DeliverySysName = @deliverySysName, DeliveryOrderNo = @deliveryOrderNo
                                                   where TenantId = @tenantId and BranchId = @branchId and OrderId = @orderId";
                        }

                        ComEntityBase.Execute(_sql, _params, _trans);

                        _trans.Commit();
                        _result.Data = true;
                    }
                    catch (Exception _exc)
                    {
                        _result.ErrMessage = "error from TakeawayOrderDao.UpdateDeliveryStatus()" + _exc.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }

                }
            }

            return _result;
        }



        public SQLResult<bool> UpdateRefundStatus(string _orderId, TakeawayOrderRefundStatus _refundStatus,
            List<TakeawayOrderRefundReason> _refundReasons, TakeawayOrderStatus _orderStatus = TakeawayOrderStatus.None)
        {
            // Always sets RefundStatus and lastoperdate, and appends optional SET fragments in
            // _str: RefundReason when the reason list has entries, orderstatus when a status other
            // than None is passed. Tenant and branch come from the login data.
            SQLResult<bool> _result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // _str starts empty, so with neither option the statement sets only
                        // lastoperdate and RefundStatus.
                        string _str = "";
                        List<DbParameter> _params = new List<DbParameter>();
                        _params.Add(new NpgsqlParameter("@tenantId", SysEnvironment.LoginData.OperatorData.TenantId));
                        _params.Add(new NpgsqlParameter("@branchId", SysEnvironment.LoginData.OperatorData.BranchId));
                        _params.Add(new NpgsqlParameter("@orderId", _orderId));
                        _params.Add(new NpgsqlParameter("@refundStatus", (int)_refundStatus));
                        // Unlike UpdateOrderStatus, an empty reason list is skipped here, so the
                        // stored RefundReason is not overwritten with an empty array.
                        if (_refundReasons != null && _refundReasons.Any())
                        {
                            _params.Add(new NpgsqlParameter("@refundReason", JsonConvert.SerializeObject(_refundReasons)));
                            _str = " , RefundReason = @refundReason ";
                        }

                        if (_orderStatus != TakeawayOrderStatus.None)
                        {
                            _params.Add(new NpgsqlParameter("@orderstatus", (int)_orderStatus));
                            // With both options _str becomes " , RefundReason = @refundReason  ,
                            // orderstatus = @orderstatus ", each fragment carrying its own leading
                            // comma so either or both can follow RefundStatus.
                            _str += " , orderstatus = @orderstatus ";
                        }
                        
                        // Only the fixed fragments built above are interpolated into the text;
                        // every value still travels as a parameter.
                        string _sql = $@"update TakeawayOrders set lastoperdate=now(), RefundStatus = @refundStatus {_str}
                                         where TenantId = @tenantId and BranchId = @branchId and OrderId = @orderId";

                        ComEntityBase.Execute(_sql, _params, _trans);

                        _trans.Commit();
                        _result.Data = true;
                    }
                    catch (Exception _exc)
                    {
                        _result.ErrMessage = "error from TakeawayOrderDao.UpdateDeliveryStatus()" + _exc.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }

                }
            }

            return _result;
        }

        #endregion 工具

        #region SelectSQL
        /// <summary>
        /// Builds the full statement text and its parameter list: Action chooses the base SELECT,
        /// GetFilter supplies the WHERE body, and the ordering is appended last. AttachPay and
        /// AttachSaleItem reuse this method by switching Action, so the child queries always carry
        /// exactly the same filter as the order query.
        /// </summary>
        private SQLStatementData GetSQL(TakeawayOrderQuery _takeawayOrderQuery, DbConnection _conn)
        {
            string _SQL = "";

            // Any Action other than the two attach values, including null, falls to the plain
            // order statement.
            switch (_takeawayOrderQuery.Action)
            {
                case "attach_saleitem":
                    _SQL = m_ordersaleitemSQL;
                    break;
                case "attach_payitem":
                    _SQL = m_orderpayitemSQL;
                    break;
                default:
                    _SQL = m_orderSQL;
                    break;
            }

            SQLFilterData _filter = GetFilter(_takeawayOrderQuery, _conn);
            // An empty Where adds no WHERE keyword at all.
            if (_filter != null && !string.IsNullOrEmpty(_filter.Where))
            {
                _SQL += " WHERE " + _filter.Where;
            }

            // The caller's OrderBy text is appended verbatim, and because the same query is reused
            // for the child statements it must only name columns valid in all three; without it
            // rows come newest OperDate first.
            if (_takeawayOrderQuery != null && !string.IsNullOrEmpty(_takeawayOrderQuery.OrderBy))
            {
                _SQL += " Order By " + _takeawayOrderQuery.OrderBy;
            }
            else  
            {
                _SQL += " Order By a.OperDate desc";
            }
            SQLStatementData _result = new SQLStatementData();
            _result.SQL = _SQL;
            // Without a filter, Parameters keeps whatever SQLStatementData starts with.
            if (_filter != null)
            {
                _result.Parameters = _filter.Parameters;
            }
            return _result;
        }

        /// <summary>
        /// Collects conditions as " and ..." clauses in a StringBuilder with their parameters
        /// alongside, and returns null for a null query. The tenant clause is always emitted, so a
        /// non-null query never produces an empty Where.
        /// </summary>
        private SQLFilterData GetFilter(TakeawayOrderQuery _takeawayOrderQuery,DbConnection _conn)
        {
            if (_takeawayOrderQuery == null)
            {
                return null;
            }

            SQLFilterData _result = new SQLFilterData();
            StringBuilder _sb = new StringBuilder();

            // TenantId is bound unconditionally; no value of it turns this condition off.
            _result.Parameters.Add(new NpgsqlParameter("@tenantId", _takeawayOrderQuery.TenantId));
            _sb.Append(" and a.tenantId = @tenantId");

            // A BranchId of zero or below means all branches of the tenant.
            if (_takeawayOrderQuery.BranchId > 0)
            {
                _result.Parameters.Add(new NpgsqlParameter("@branchId", _takeawayOrderQuery.BranchId));
                _sb.Append(" and a.branchId = @branchId");
            }

            if (!string.IsNullOrWhiteSpace(_takeawayOrderQuery.OrderId))
            {
                _result.Parameters.Add(new NpgsqlParameter("@orderId", _takeawayOrderQuery.OrderId));
                // One OrderId value matches either the internal orderId or extOrderId.
                _sb.Append(" and (a.orderId = @orderId or a.extOrderId = @orderId)");
            }

            // TakeawayType values, like the status and order-type lists below, are integers
            // formatted straight into the text rather than bound as parameters.
            if (_takeawayOrderQuery.TakeawayType != TakeawayType.none)
            {
                _sb.AppendFormat(" and a.TakeawayType = {0} ", (int)_takeawayOrderQuery.TakeawayType);
            }
            else
            {
                // With no specific type, the SxTakeAway channel narrows the result to Wsx and Qz
                // orders; every other channel allows WWM, none, Wsx and Qz.
                if (_takeawayOrderQuery.TakeawayChannel == TakeawayChannel.SxTakeAway ) // 888
                {
                    _sb.AppendFormat(" and (a.TakeawayType = {0} or a.TakeawayType = {1}) ", (int)TakeawayType.Wsx, (int)TakeawayType.Qz);
                }
                else {
                    _sb.AppendFormat(" and (a.TakeawayType = {0} or a.TakeawayType = {1} or a.TakeawayType = {2} or a.TakeawayType = {3}) ", (int)TakeawayType.WWM, (int)TakeawayType.none ,(int)TakeawayType.Wsx, (int)TakeawayType.Qz);
                }
            }

            if (!string.IsNullOrEmpty(_takeawayOrderQuery.FromDate))
            {
                // Only the first ten characters of FromDate are used and compared as text with
                // orderTime formatted yyyy-mm-dd, which orders the same way as the dates because
                // both sides are zero-padded; a value shorter than ten characters makes Substring
                // throw, which the calling method turns into ErrMessage.
                _result.Parameters.Add(new NpgsqlParameter("@fromDate", _takeawayOrderQuery.FromDate.Substring(0, 10)));
                _sb.Append(" and to_char(a.orderTime, 'yyyy-mm-dd') >= @fromDate ");
            }
            if (!string.IsNullOrEmpty(_takeawayOrderQuery.ToDate))
            {
                // ToDate is cut the same way and the comparison is inclusive, so orders from the
                // whole of the ToDate day are included.
                _result.Parameters.Add(new NpgsqlParameter("@toDate", _takeawayOrderQuery.ToDate.Substring(0, 10)));
                _sb.Append(" and to_char(a.orderTime, 'yyyy-mm-dd') <= @toDate ");
            }
            // 加上负一，是去查询未完成
            if (_takeawayOrderQuery.Status != null && (_takeawayOrderQuery.Status.Contains(-1) || _takeawayOrderQuery.Status.Contains((int) TakeawayOrderStatus.Finish))) // 100
            {
                // This branch is taken when Status contains -1 or Finish, and the status and
                // refund filters are then joined with OR: Status [-1, 5] with Refundstatus [2]
                // yields "(a.orderStatus in (-1,5) or a.RefundStatus in (2))", so an order is
                // returned when either list matches.
                if (_takeawayOrderQuery.Status != null && _takeawayOrderQuery.Status.Count > 0)
                {
                    if (_takeawayOrderQuery.Refundstatus != null && _takeawayOrderQuery.Refundstatus.Count > 0)
                    {
                        _sb.AppendFormat(" and (a.orderStatus in ({0}) or a.RefundStatus in ({1}))", string.Join(",", _takeawayOrderQuery.Status),
                        string.Join(",", _takeawayOrderQuery.Refundstatus));
                    }
                    else
                    {
                        _sb.AppendFormat(" and a.orderStatus in ({0}) ", string.Join(",", _takeawayOrderQuery.Status));
                    }
                }
                else
                {
                    if (_takeawayOrderQuery.Refundstatus != null && _takeawayOrderQuery.Refundstatus.Count > 0)
                    {
                        _sb.AppendFormat(" and a.RefundStatus in ({0}) ", string.Join(",", _takeawayOrderQuery.Refundstatus));
                    }
                }
            }
            else
            {
                // Otherwise the filters are combined with AND, and an absent or empty Status
                // excludes AutoRefundCancel orders instead of matching every status.
                if (_takeawayOrderQuery.Status == null || _takeawayOrderQuery.Status.Count == 0)
                {
                    _sb.AppendFormat(" and a.orderStatus != {0} ", (int)TakeawayOrderStatus.AutoRefundCancel);
                }
                else
                {
                    _sb.AppendFormat(" and a.orderStatus in ({0}) ", string.Join(",", _takeawayOrderQuery.Status));
                }

                if (_takeawayOrderQuery.Refundstatus != null && _takeawayOrderQuery.Refundstatus.Count > 0)
                {
                    _sb.AppendFormat(" and a.RefundStatus in ({0}) ", string.Join(",", _takeawayOrderQuery.Refundstatus));
                }
            }

            // OrderTypes is joined with commas into an IN list; a null or empty list adds no
            // condition.
            if (_takeawayOrderQuery.OrderTypes != null && _takeawayOrderQuery.OrderTypes.Count > 0)
            {
                _sb.AppendFormat(" and a.orderType in ({0}) ", string.Join(",", _takeawayOrderQuery.OrderTypes));
            }

            if (!string.IsNullOrEmpty(_takeawayOrderQuery.OrderNo))
            {
                _result.Parameters.Add(new NpgsqlParameter("@orderNo", _takeawayOrderQuery.OrderNo));
                // OrderNo adds an exact orderNo match on top of the other conditions.
                _sb.Append(" and a.orderNo = @orderNo ");
            }

            if (!string.IsNullOrEmpty(_takeawayOrderQuery.Filter))
            {
                _result.Parameters.Add(new NpgsqlParameter("@filter", _takeawayOrderQuery.Filter));
                // Filter is a single search value matched exactly against orderId, orderNo,
                // extOrderId, extOrderNo or phone.
                _sb.Append(" and (a.orderId = @filter or a.orderNo = @filter or a.extOrderId = @filter or a.extOrderNo = @filter or a.phone = @filter) ");
            }

            string _str = _sb.ToString();
            // Every clause begins with " and", so dropping the first four characters turns " and
            // a.tenantId = @tenantId and ..." into "a.tenantId = @tenantId and ...", ready to
            // follow WHERE.
            if (_str != "")
            {
                _str = _str.Substring(4);
            }
            _result.Where = _str;

            return _result;
        }

        /// <summary>
        /// Returns a new empty list on each call; SelectPage and Select pass it to the converters
        /// as the collapse configuration.
        /// </summary>
        private List<CollapseData> GetCollapseConfig()
        {
            List<CollapseData> _result = new List<CollapseData>();

            return _result;
        }

        #endregion SelectSQL

        #region DataRow
        /// <summary>
        /// Builds one TakeawayOrders row from the order object; each Table.SetValue copies one
        /// property into the column of the given name. CreateRow receives the table name and the
        /// transaction, and the row is written by ComEntityNpgsql.Insert in Insert.
        /// </summary>
        private DataRow CreateTakeawayOrderRow(TakeawayOrder _takeawayOrder, SqlConnection _conn, DbTransaction _trans)
        {
            DataRow _result = ComEntityBase.CreateRow("TakeawayOrders", _conn, _trans);

            Table.SetValue(_result, "TenantId", _takeawayOrder.TenantId);
            Table.SetValue(_result, "BranchId", _takeawayOrder.BranchId);
            Table.SetValue(_result, "TakeawayType", _takeawayOrder.TakeawayType);

            Table.SetValue(_result, "OrderId", _takeawayOrder.orderId);
            Table.SetValue(_result, "OrderNo", _takeawayOrder.orderNo);
            Table.SetValue(_result, "ExtOrderId", _takeawayOrder.extOrderId);
            Table.SetValue(_result, "ExtOrderNo", _takeawayOrder.extOrderNo);
            Table.SetValue(_result, "Sn", _takeawayOrder.sn);
            Table.SetValue(_result, "ThirdSn", _takeawayOrder.thirdSn);
            Table.SetValue(_result, "StoreId", _takeawayOrder.storeId);
            Table.SetValue(_result, "SubStoreId", _takeawayOrder.subStoreId);
            Table.SetValue(_result, "StoreName", _takeawayOrder.storeName);
            Table.SetValue(_result, "BrandId", _takeawayOrder.brandId);
            Table.SetValue(_result, "BrandName", _takeawayOrder.brandName);
            Table.SetValue(_result, "MenuId", _takeawayOrder.menuId);
            Table.SetValue(_result, "Counts", _takeawayOrder.counts);
            Table.SetValue(_result, "Longitude", _takeawayOrder.longitude);
            Table.SetValue(_result, "Latitude", _takeawayOrder.latitude);
            Table.SetValue(_result, "Name", _takeawayOrder.name);
            // When phone is empty or whitespace the hidden phone is stored in Phone as well, so
            // Phone is filled whenever either value is present; HiddenPhone is always copied as
            // is.
            Table.SetValue(_result, "Phone", string.IsNullOrWhiteSpace(_takeawayOrder.phone) ? _takeawayOrder.hiddenPhone : _takeawayOrder.phone);
            Table.SetValue(_result, "HiddenPhone", _takeawayOrder.hiddenPhone);
            Table.SetValue(_result, "TakeNo", _takeawayOrder.takeNo);
            Table.SetValue(_result, "TableNum", _takeawayOrder.tableNum);
            Table.SetValue(_result, "Address", _takeawayOrder.address);
            Table.SetValue(_result, "BusinessType", _takeawayOrder.businessType);
            Table.SetValue(_result, "OrderType", _takeawayOrder.orderType);
            Table.SetValue(_result, "Book", _takeawayOrder.book);
            Table.SetValue(_result, "SendTime", _takeawayOrder.sendTime);
            Table.SetValue(_result, "FromType", _takeawayOrder.fromType);
            Table.SetValue(_result, "OrderStatus", _takeawayOrder.orderStatus);

            Table.SetValue(_result, "OrderTime", _takeawayOrder.orderTime);
            Table.SetValue(_result, "finishTime", _takeawayOrder.finishTime);
            Table.SetValue(_result, "OrderDate", _takeawayOrder.orderDate);

            Table.SetValue(_result, "UserNote", _takeawayOrder.userNote);
            Table.SetValue(_result, "PayType", _takeawayOrder.payType);
            Table.SetValue(_result, "IsPayed", _takeawayOrder.isPayed);
            Table.SetValue(_result, "Currency", _takeawayOrder.currency);
            Table.SetValue(_result, "IsInvoice", _takeawayOrder.isInvoice);
            Table.SetValue(_result, "InvoiceType", _takeawayOrder.invoiceType);
            Table.SetValue(_result, "Invoice", _takeawayOrder.invoice);
            Table.SetValue(_result, "TaxNo", _takeawayOrder.taxNo);
            Table.SetValue(_result, "PeopleNum", _takeawayOrder.peopleNum);
            Table.SetValue(_result, "Weight", _takeawayOrder.weight);
            Table.SetValue(_result, "IsThirdDistribute", _takeawayOrder.isThirdDistribute);
            Table.SetValue(_result, "DistributeTypeCode", _takeawayOrder.distributeTypeCode);
            Table.SetValue(_result, "Price", _takeawayOrder.price);
            Table.SetValue(_result, "OriginPrice", _takeawayOrder.originPrice);
            Table.SetValue(_result, "ProductPrice", _takeawayOrder.productPrice);
            Table.SetValue(_result, "RealTimeProductPrice", _takeawayOrder.realTimeProductPrice);
            Table.SetValue(_result, "DeliveryFee", _takeawayOrder.deliveryFee);
            Table.SetValue(_result, "MealFee", _takeawayOrder.mealFee);
            Table.SetValue(_result, "DiscountPrice", _takeawayOrder.discountPrice);
            Table.SetValue(_result, "MerchantBearPrice", _takeawayOrder.merchantBearPrice);
            Table.SetValue(_result, "ThirdPlatformBearPrice", _takeawayOrder.thirdPlatformBearPrice);
            Table.SetValue(_result, "AgentBearPrice", _takeawayOrder.agentBearPrice);
            Table.SetValue(_result, "Commission", _takeawayOrder.commission);
            Table.SetValue(_result, "AllowanceServiceFee", _takeawayOrder.allowanceServiceFee); 
            Table.SetValue(_result, "BaseLogisticsServiceFee", _takeawayOrder.baseLogisticsServiceFee);
            Table.SetValue(_result, "DistanceIncreaseFee", _takeawayOrder.distanceIncreaseFee);
            Table.SetValue(_result, "TimeIntervalMarkUpFee", _takeawayOrder.timeIntervalMarkUpFee);
            Table.SetValue(_result, "MerchantPrice", _takeawayOrder.merchantPrice); 
            Table.SetValue(_result, "UserChannel", _takeawayOrder.userChannel);
            Table.SetValue(_result, "ThirdUserId", _takeawayOrder.thirdUserId);
            Table.SetValue(_result, "UserId", _takeawayOrder.userId);
            Table.SetValue(_result, "RegisterPhone", _takeawayOrder.registerPhone);
            Table.SetValue(_result, "IsStoreFirstOrder", _takeawayOrder.isStoreFirstOrder);
            Table.SetValue(_result, "IsBrandFirstOrder", _takeawayOrder.isBrandFirstOrder);
            Table.SetValue(_result, "UserExtInfo", _takeawayOrder.userExtInfo);
            Table.SetValue(_result, "Discounts", _takeawayOrder.discounts);
            Table.SetValue(_result, "DeliverySysType", _takeawayOrder.deliverySysType);
            Table.SetValue(_result, "DeliverySysName", _takeawayOrder.deliverySysName);
            Table.SetValue(_result, "DriverStatus", _takeawayOrder.driverStatus);
            Table.SetValue(_result, "DeliveryOrderNo", _takeawayOrder.deliveryOrderNo);
            Table.SetValue(_result, "OrderDrivers", _takeawayOrder.orderDrivers);
            Table.SetValue(_result, "VirtualMerchantPrice", _takeawayOrder.virtualMerchantPrice);
            Table.SetValue(_result, "VirtualCommission", _takeawayOrder.virtualCommission);
            Table.SetValue(_result, "Version", _takeawayOrder.Version);
            Table.SetValue(_result, "Memo", _takeawayOrder.Memo);
            Table.SetValue(_result, "CancelReason", _takeawayOrder.CancelReason);
            Table.SetValue(_result, "RefundStatus", _takeawayOrder.RefundStatus);
            Table.SetValue(_result, "RefundReason", _takeawayOrder.RefundReason);
            // 操作日期
            Table.SetValue(_result, "OperDate", _takeawayOrder.OperDate);
            Table.SetValue(_result, "LastOperDate", _takeawayOrder.LastOperDate);
            return _result;
        }

        /// <summary>
        /// Returns a table with the TakeawayOrderSaleItems structure and one new row per product;
        /// with null products it returns the empty structure, which Insert still passes to
        /// SaveInsertTable.
        /// </summary>
        private DataTable CreateTakeawaySaleItemTable(TakeawayOrder _takeawayOrder, SqlConnection _conn, DbTransaction _trans)
        {
            DataTable _result = ComEntityBase.GetTableStruct("TakeawayOrderSaleItems", _trans);
            if (_takeawayOrder.products == null) 
            {
                return _result;
            }
            foreach (var _item in _takeawayOrder.products)
            {
                DataRow _row = _result.NewRow();

                Table.SetValue(_row, "TenantId", _item.TenantId);
                Table.SetValue(_row, "BranchId", _item.BranchId);
                // AttachSaleItem treats rows whose PRowNo is above zero as combos of the row whose
                // RowNo equals that PRowNo, so these two values decide how the items are regrouped
                // on load.
                Table.SetValue(_row, "RowNo", _item.RowNo);
                Table.SetValue(_row, "PRowNo", _item.PRowNo);
                Table.SetValue(_row, "OrderId", _item.orderId);
                Table.SetValue(_row, "OrderNo", _item.orderNo);
                Table.SetValue(_row, "ExtOrderId", _item.extOrderId);
                Table.SetValue(_row, "ExtOrderNo", _item.extOrderNo);
                Table.SetValue(_row, "Pid", _item.pid);
                Table.SetValue(_row, "SubPid", _item.subPid);
                Table.SetValue(_row, "Upc", _item.upc);
                Table.SetValue(_row, "IsDiscount", _item.isDiscount);
                Table.SetValue(_row, "Name", _item.name);
                Table.SetValue(_row, "Price", _item.price);
                Table.SetValue(_row, "TotalPrice", _item.totalPrice);
                Table.SetValue(_row, "RealTimePrice", _item.realTimePrice);
                Table.SetValue(_row, "RealTimeTotalPrice", _item.realTimeTotalPrice);
                Table.SetValue(_row, "Num", _item.num);
                Table.SetValue(_row, "BoxNum", _item.boxNum);
                Table.SetValue(_row, "BoxPrice", _item.boxPrice);
                Table.SetValue(_row, "ProductTagUid", _item.productTagUid);
                Table.SetValue(_row, "ProductTagName", _item.productTagName);
                Table.SetValue(_row, "BagNo", _item.bagNo);
                Table.SetValue(_row, "TaxRate", _item.taxRate);
                Table.SetValue(_row, "TaxCategoryCode", _item.taxCategoryCode);
                Table.SetValue(_row, "Type", _item.type);
                Table.SetValue(_row, "ExtTag", _item.extTag);
                Table.SetValue(_row, "Skus", _item.skus);
                Table.SetValue(_row, "Propertys", _item.propertys);
                Table.SetValue(_row, "FromType", _item.FromType);
                Table.SetValue(_row, "Memo", _item.Memo);
                Table.SetValue(_row, "OperDate", _item.OperDate);
                Table.SetValue(_row, "AddPrice", _item.AddPrice);
                Table.SetValue(_row, "IsDelete", _item.isDelete);
                Table.SetValue(_row, "DeleteDate", _item.deleteDate);

                // Rows are only added to the in-memory table here; SaveInsertTable writes them
                // within Insert's transaction.
                _result.Rows.Add(_row);
            }

            return _result;
        }

        /// <summary>
        /// Same pattern for payments: the TakeawayOrderPayDetails structure plus one row per entry
        /// of paymentDetails, or no rows when that list is null.
        /// </summary>
        private DataTable CreateTakeawayPayFlowTable(TakeawayOrder _takeawayOrder, SqlConnection _conn, DbTransaction _trans)
        {
            DataTable _result = ComEntityBase.GetTableStruct("TakeawayOrderPayDetails", _trans);
            if (_takeawayOrder.paymentDetails == null)
            {
                return _result;
            }
            foreach (var _payitem in _takeawayOrder.paymentDetails)
            {
                DataRow _row = _result.NewRow();

                Table.SetValue(_row, "TenantId", _payitem.TenantId);
                Table.SetValue(_row, "BranchId", _payitem.BranchId);
                Table.SetValue(_row, "RowNo", _payitem.RowNo);
                Table.SetValue(_row, "PaymentId", _payitem.PaymentId);
                Table.SetValue(_row, "OrderId", _payitem.orderId);
                Table.SetValue(_row, "OrderNo", _payitem.orderNo);
                Table.SetValue(_row, "ExtOrderId", _payitem.extOrderId);
                Table.SetValue(_row, "ExtOrderNo", _payitem.extOrderNo);
                Table.SetValue(_row, "Type", _payitem.type);
                Table.SetValue(_row, "Money", _payitem.money);
                Table.SetValue(_row, "TypeName", _payitem.typeName);
                Table.SetValue(_row, "TradeNo", _payitem.tradeNo);
                Table.SetValue(_row, "Code", _payitem.code);
                Table.SetValue(_row, "Num", _payitem.num);
                Table.SetValue(_row, "OutTradeNo", _payitem.outTradeNo);
                Table.SetValue(_row, "FromType", _payitem.FromType);
                Table.SetValue(_row, "Memo", _payitem.Memo);
                Table.SetValue(_row, "OperDate", _payitem.OperDate);
                Table.SetValue(_row, "IsDelete", _payitem.isDelete);
                Table.SetValue(_row, "DeleteDate", _payitem.deleteDate);

                _result.Rows.Add(_row);
            }

            return _result;
        }

        #endregion DataRow

        /// <summary>
        /// Loads payment rows for either one order (_takeawayOrder) or a list (_orderList); a null
        /// order with an empty list returns at once, and a null order needs a non-null list.
        /// </summary>
        public void AttachPay(TakeawayOrderQuery _takeawayOrderQuery, TakeawayOrder _takeawayOrder, List<TakeawayOrder> _orderList, DbConnection _conn)
        {
            if (_takeawayOrder == null && _orderList.Count == 0)
            {
                return;
            }

            string _prevAction = _takeawayOrderQuery.Action;
            // Action is switched so GetSQL selects the payment join with the same filter, then put
            // back because the query object belongs to the caller and is reused by the next attach
            // call.
            _takeawayOrderQuery.Action = "attach_payitem";
            SQLStatementData _SQLData = GetSQL(_takeawayOrderQuery,_conn);
            _takeawayOrderQuery.Action = _prevAction;
            GLog.Instance.WriteLog($"TakeawayOrderDao.AttachPaySQL->1:[{_SQLData.SQL}]", GLogEnum.DataAccess);
            // The connection of the order query is reused, so no extra connection is opened for
            // the child rows.
            DataTable _table = ComEntityBase.Select(_SQLData.SQL, _SQLData.Parameters, _conn).Table;
            List<TakeawayOrderPayDetail> _chList = Table.ConvertTableToList<TakeawayOrderPayDetail>(_table, m_orderPayitemMapping);
            // Sorting by Id first keeps each order's payments in Id order, since the Where below
            // preserves the sequence.
            _chList = _chList.OrderBy(f=>f.Id).ToList();
            if (_takeawayOrder != null)
            {
                // In single-order mode every row the filter returned is assigned without matching
                // on orderId, so the query must select only that order.
                _takeawayOrder.paymentDetails = _chList;
            }
            else
            {
                _orderList.ForEach(f =>
                {
                    // In list mode each order gets the rows whose TenantId and orderId match it;
                    // an order with none gets an empty list.
                    f.paymentDetails = _chList.Where(p => p.TenantId == f.TenantId && p.orderId== f.orderId).ToList();
                });
            }
        }

        // 加载字表
        public void AttachSaleItem(TakeawayOrderQuery _takeawayOrderQuery, TakeawayOrder _takeawayOrder, List<TakeawayOrder> _orderList, DbConnection _conn)
        {
            // Loads sale items like AttachPay, then regroups them: rows with PRowNo of zero or
            // less are products, and each product's combos are the rows of the same tenant and
            // order whose PRowNo equals its RowNo. For rows RowNo 1 (PRowNo 0), 2 and 3 (both
            // PRowNo 1), product 1 gets combos 2 and 3.
            if (_takeawayOrder == null && _orderList.Count == 0)
            {
                return;
            }

            string _prevAction = _takeawayOrderQuery.Action;
            // The previous Action is restored right after GetSQL so the caller's query and the
            // following AttachPay see it unchanged.
            _takeawayOrderQuery.Action = "attach_saleitem";
            SQLStatementData _SQLData = GetSQL(_takeawayOrderQuery,_conn);
            _takeawayOrderQuery.Action = _prevAction;
            GLog.Instance.WriteLog($"TakeawayOrderDao.AttachSaleItemSQL->1:[{_SQLData.SQL}]", GLogEnum.DataAccess);
            DataTable _table = ComEntityBase.Select(_SQLData.SQL, _SQLData.Parameters, _conn).Table;
            List<TakeawayOrderSaleItem> _chList = Table.ConvertTableToList<TakeawayOrderSaleItem>(_table, m_orderSaleitemMapping);
            // Sorting by RowNo first makes both products and combos come out in row order.
            _chList = _chList.OrderBy(f => f.RowNo).ToList();
            if (_takeawayOrder != null)
            {
                // Here products are all rows with PRowNo at most zero, with no orderId match,
                // while combos below do check tenant and orderId; the query must therefore select
                // only this order.
                _takeawayOrder.products = _chList.Where(p=> p.PRowNo <= 0).ToList();
                if (_takeawayOrder.products != null)
                {
                    foreach (var product in _takeawayOrder.products)
                    {
                        product.combos = _chList.FindAll(f => f.TenantId == _takeawayOrder.TenantId && f.orderId == _takeawayOrder.orderId && f.PRowNo == product.RowNo);
                    }
                }

            }
            else
            {
                _orderList.ForEach(takeawayOrder =>
                {
                    // !(p.PRowNo > 0) selects the top-level rows of this order; combo rows stay
                    // out of products and are reached only through their parent's combos list.
                    takeawayOrder.products = _chList.Where(p => p.TenantId == takeawayOrder.TenantId && p.orderId == takeawayOrder.orderId && !( p.PRowNo > 0)).ToList();
                    if (takeawayOrder.products != null)
                    {
                        foreach (var product in takeawayOrder.products)
                        {
                            product.combos = _chList.FindAll(f => f.TenantId == takeawayOrder.TenantId && f.orderId == takeawayOrder.orderId && f.PRowNo == product.RowNo);
                        }
                    }
                });
            }
        }
    }
}
