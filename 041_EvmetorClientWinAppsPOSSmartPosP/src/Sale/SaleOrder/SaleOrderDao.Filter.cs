/*
 * Handles local sale-order persistence: refunding a temporary order inside one transaction,
 * turning a SaleOrderQuery into parameterised SQL, and filling a bill row and an item table from a
 * SaleOrderData. RefundTemporaryOrder inserts the refund through OfflineOrderDao, removes
 * desk-order data, deletes linked temporary bills and updates the temporary bill state, all on one
 * NpgsqlTransaction, then calls the PCDataSyncDao callback after commit. GetSQL picks a SQL
 * template from the query's Action and appends the WHERE text and parameter list that GetFilter
 * builds, with BindInList expanding comma lists into numbered parameters. CreateSaleOrderRow and
 * CreateSaleFlowTable write defaults such as timestamps and card numbers back onto the
 * SaleOrderData they receive.
 */
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    public partial class SaleOrderDao
    {
        /// <summary>
        /// 删除(退款)暂结订单
        /// </summary>
        public SQLResult<SaleOrderData> RefundTemporaryOrder(SaleOrderData _saleOrderData, bool noupload = false)
        {
            // The result carries either ErrMessage or, on success, Data pointing at the same
            // SaleOrderData that was passed in, including any SourceIds and SourceNos filled in
            // below.
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();

            //创建连接
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                //启动事务
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    // Records that Commit has run, so the catch block does not try to roll back an
                    // already committed transaction when a later step, such as the sync callback,
                    // throws.
                    bool _committed = false;
                    try
                    {
                        OfflineOrderDao _offline = new OfflineOrderDao(); //线下单
                        // The refund is written on the shared transaction, and every later step
                        // uses the same _trans, so all writes of this method are committed
                        // together or not at all.
                        SQLResult<SaleOrderData> _saveOrderResult = _offline.InsertLocal(_saleOrderData, _trans,noupload,true);
                        if (!string.IsNullOrWhiteSpace(_saveOrderResult.ErrMessage))
                        {
                            _sqlResult.ErrMessage = _saveOrderResult.ErrMessage;
                            // Returning here skips Commit, so nothing written on this transaction
                            // is committed; the finally block still disposes the transaction and
                            // the connection.
                            return _sqlResult;
                        }
                        else
                        {
                            //2020-06-09 解决享吃桌边点单撤销订单后桌台状态无法转成空闲的问题 s----
                            //删除桌台订单数据
                            SaleOrderQuery _delQuery = new SaleOrderQuery();
                            _delQuery.TenantId = _saleOrderData.TenantId;
                            if (string.IsNullOrWhiteSpace(_saleOrderData.SourceIds))
                            {
                                // When no source ids are given, the order's own id is used,
                                // wrapped in single quotes to match the quoted comma-list form,
                                // e.g. OrderId 123 becomes '123'. This writes back to the caller's
                                // object.
                                _saleOrderData.SourceIds = "'" + _saleOrderData.OrderId + "'";
                            }
                            if (string.IsNullOrWhiteSpace(_saleOrderData.SourceNos))
                            {
                                // Same default for numbers: OrderNo S1 becomes 'S1'. The sync step
                                // after commit splits SourceNos, so it must be non-empty and in
                                // this quoted list form by then.
                                _saleOrderData.SourceNos = "'" + _saleOrderData.OrderNo + "'";
                            }
                            _delQuery.OrderIds = _saleOrderData.SourceIds;
                            _delQuery.OrderNos = _saleOrderData.SourceNos;
                            //增加BillNo替代Id查询条件：避免暂结单No为Null或“”时，出现把所有桌台占用数据都删除的发生（比如：BlanckOrder）2020-03-21
                            SQLResult<bool> _delRes = DeleteDeskOrders(_delQuery, _trans, "", true);
                            if (!string.IsNullOrWhiteSpace(_delRes.ErrMessage))
                            {
                                _sqlResult.ErrMessage = _delRes.ErrMessage;
                                return _sqlResult;
                            }
                            //2020-06-09 解决享吃桌边点单撤销订单后桌台状态无法转成空闲的问题 e----

                            if (_saleOrderData.TemporaryOrderInfo != null && _saleOrderData.TemporaryOrderInfo.Any())
                            {
                                //删除暂结订单
                                SaleOrderData _deleteOrderData = new SaleOrderData();

                                // One TemporaryBillDao instance is kept for the state update that
                                // follows the delete loop.
                                TemporaryBillDao _temporaryBillDao = new TemporaryBillDao();
                                foreach (var item in _saleOrderData.TemporaryOrderInfo)
                                {
                                    // A single SaleOrderData is reused as the delete key; only
                                    // OrderNo changes per entry, so Delete sees each BillOrderNo
                                    // in turn.
                                    _deleteOrderData.OrderNo = item.BillOrderNo;
                                    //删除暂结订单
                                    SQLResult<SaleOrderData> _temporaryResult = Delete(_deleteOrderData, _trans);

                                    if (!string.IsNullOrWhiteSpace(_temporaryResult.ErrMessage))
                                    {
                                        _sqlResult.ErrMessage = _temporaryResult.ErrMessage;
                                        if (_trans != null)
                                        {
                                            // This path rolls the transaction back explicitly
                                            // before returning, which also undoes the refund
                                            // insert and the desk-order deletion.
                                            _trans.Rollback();
                                        }

                                        _sqlResult.ErrMessage = "error from MemberDao.SaveToOffline(),清除暂结订单数据失败";
                                        return _sqlResult;
                                    }
                                }

                                //更新主表暂结订单状态
                                if (!_temporaryBillDao.UpdateTemporaryBillState(_saleOrderData.TenantId, _saleOrderData.BranchId, _saleOrderData.OrderNo, 1, _trans))
                                {
                                    // Reached when setting the temporary bill with the refund's
                                    // OrderNo to state 1, scoped by tenant and branch, returns
                                    // false; this update runs only after every listed temporary
                                    // bill was deleted, and the rollback undoes all of them.
                                    if (_trans != null)
                                    {
                                        _trans.Rollback();
                                    }

                                    _sqlResult.ErrMessage = "error from MemberDao.SaveToOffline(),更新暂结订单主表数据失败";
                                    return _sqlResult;
                                }
                            }
                        }

                        // Commit is reached only when every step above succeeded; when
                        // TemporaryOrderInfo is null or empty, the refund insert and desk-order
                        // deletion are committed alone.
                        _trans.Commit();
                        _committed = true;
                        _sqlResult.Data = _saleOrderData;

                        #region 2019-11-26 商米PAD端暂结订单->退款操作时需要把对应的暂结订单变成'已结算'状态 s----
                        // The sync callback runs after commit, only for SaleType Order and only
                        // when a SyncAction handler is registered, so nothing it does can undo the
                        // saved refund.
                        if (_saleOrderData.SaleType == OrderType.Order && PCDataSyncDao.SyncAction != null)
                        {
                            // Quotes are stripped and the list split on commas, e.g. SourceNos
                            // 'S1','S2' yields S1 and S2, each passed with 0. Spaces after commas
                            // would remain inside the items.
                            foreach (string NoItem in _saleOrderData.SourceNos.Replace("'", "").Split(','))
                            {
                                PCDataSyncDao.SyncAction(NoItem, 0);
                            }
                        }
                        #endregion 2019-11-26 商米PAD端暂结订单->退款操作时需要把对应的暂结订单变成'已结算'状态 e----
                    }
                    catch (Exception ex)
                    {
                        // Rollback is skipped once committed; an exception thrown after commit
                        // still sets ErrMessage even though the refund is stored and Data is
                        // already set.
                        if (_trans != null && !_committed)
                        {
                            _trans.Rollback();
                        }

                        _sqlResult.ErrMessage = "error from MemberDao.SaveToOffline()" + ex.Message;
                    }
                    finally
                    {
                        // Runs on every path, including the early returns: disposes the
                        // transaction, clears the Npgsql connection pool for this connection
                        // string so idle pooled connections are discarded, and disposes the
                        // connection before the enclosing using blocks dispose them again.
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            NpgsqlConnection.ClearPool(_conn);
                            _conn.Dispose();
                        }
                    }
                }
            }

            return _sqlResult;
        }
        #region SQL与过滤条件 ----

        /// <summary>
        /// 获取数据库操作语句及待绑定参数
        /// </summary>
        /// <param name="_saleOrderQuery">原始查询数据，如查询条件</param>
        /// <returns>SQL语句与参数</returns>
        private SQLStatementData GetSQL(SaleOrderQuery _saleOrderQuery, System.Data.Common.DbConnection _conn)
        {
            string _sql = "";
            // Action selects the base statement: count, desk-orders, desk-offorders and
            // tablefirstorder each have their own template; any other value, including null, falls
            // to the general order query.
            switch (_saleOrderQuery.Action)
            {
                case "count":
                    _sql = m_saleOrderCountSQL;
                    break;
                case "desk-orders":
                    _sql = m_desk_saleOrderSQL;
                    break;
                case "desk-offorders":
                    _sql = m_desk_saleOffOrderSQL;
                    break;
                case "tablefirstorder":
                    _sql = m_desk_firstorderSQL;
                    break;
                default:
                    _sql = m_saleOrderSQL;
                    break;
            }

            // TenantId is put into the template's {0} placeholder by string.Format, so any literal
            // brace in a template would have to be doubled.
            _sql = string.Format(_sql, _saleOrderQuery.TenantId);

            // The connection is passed on because the master-desk filter runs lookups on it while
            // the WHERE text is built.
            SQLFilterData _filterData = GetFilter(_saleOrderQuery, _conn);
            if (_filterData != null && !string.IsNullOrWhiteSpace(_filterData.Where))
            {
                // For a non-null query GetFilter always yields at least the tenant and BillNo
                // conditions, so a WHERE clause is appended in practice.
                _sql += " WHERE " + _filterData.Where;
            }

            // Count queries get no ORDER BY. Otherwise explicit OrderBy text is used as given,
            // then IsAscOrderBy "1" sorts by BillDate ascending, and any other value sorts by
            // BillDate descending.
            if (_saleOrderQuery.Action != "count")
            {
                if (_saleOrderQuery != null && !string.IsNullOrWhiteSpace(_saleOrderQuery.OrderBy))
                {
                    _sql += " Order By " + _saleOrderQuery.OrderBy;


                }
                else if (_saleOrderQuery != null && _saleOrderQuery.IsAscOrderBy == "1")
                {
                    _sql += " Order By a.BillDate asc";
                }
                else
                {
                    _sql += " Order By a.BillDate desc";
                }
            }

            SQLStatementData _sqlData = new SQLStatementData();
            _sqlData.SQL = _sql;
            if (_filterData != null)
            {
                // The parameters come from the same filter object, so their @names match the
                // placeholders in the WHERE text.
                _sqlData.Parameters = _filterData.Parameters;
            }

            return _sqlData;
        }

        /// <summary>
        /// Builds the WHERE body as a chain of " and ..." clauses, each non-empty query field
        /// adding one clause plus its Npgsql parameters; a null query returns null. Clauses appear
        /// in the order of the code below, and the leading " and" is cut off at the end.
        /// </summary>
        private SQLFilterData GetFilter(SaleOrderQuery _saleOrderQuery, System.Data.Common.DbConnection _conn)
        {
            if (_saleOrderQuery == null)
            {
                return null;
            }

            SQLFilterData _sqlFilterData = new SQLFilterData();

            StringBuilder _filterBuilder = new StringBuilder();

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.Where))
            {
                // The free-form Where text is inserted as given, ahead of every other clause and
                // without parameters, so it must already be valid SQL using the a. alias.
                _filterBuilder.Append(" and " + _saleOrderQuery.Where);
            }

            // The tenant condition is added unconditionally, so every filter is scoped by tenant
            // even when no other criterion is set.
            _sqlFilterData.Parameters.Add(new NpgsqlParameter("@tenantId", _saleOrderQuery.TenantId));
            _filterBuilder.Append(" and a.tenantId = @tenantId");

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.OrderId))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@orderId", _saleOrderQuery.OrderId));
                _filterBuilder.Append(" and a.id = @orderId");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.OrderNo))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@billno", _saleOrderQuery.OrderNo));
                _filterBuilder.Append(" and a.billno = @billno");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.TemporayOrderNo))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@temporayOrderNo", _saleOrderQuery.TemporayOrderNo));
                _filterBuilder.Append(" and a.TemporayOrderNo = @temporayOrderNo");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.ExceptOrderNo))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@exceptBillno", _saleOrderQuery.ExceptOrderNo));
                _filterBuilder.Append(" and a.billno != @exceptBillno");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.RemoveId))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@removeId", _saleOrderQuery.RemoveId));
                _filterBuilder.Append(" and a.id != @removeId");
            }

            if (_saleOrderQuery.FromType != OrderFromType.Empty)
            {
                // FromType is written into the SQL as its enum integer in quotes instead of a
                // bound parameter; Empty means no source filter.
                _filterBuilder.AppendFormat(" and a.fromType = '{0}' ", (int)_saleOrderQuery.FromType);
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.FromTypeValues))
            {
                _filterBuilder.AppendFormat(" and a.fromType in ({0}) ", BindInList(_sqlFilterData, "fromTypeValue", _saleOrderQuery.FromTypeValues));
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.BillDate))
            {
                // Only the first ten characters are kept, the yyyy-MM-dd part of a longer
                // date-time string, and compared as text against to_char of BillDate; a value
                // shorter than ten characters makes Substring throw.
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@billDate", _saleOrderQuery.BillDate.Substring(0, 10)));
                _filterBuilder.Append(" and to_char(a.BillDate, 'yyyy-mm-dd')  = @billDate ");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.FromDate))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@fromDate", _saleOrderQuery.FromDate.Substring(0, 10)));
                // FromDate and ToDate bound the day inclusively on both ends through text
                // comparison, which orders correctly because the yyyy-mm-dd form is zero-padded.
                _filterBuilder.Append(" and to_char(a.BillDate, 'yyyy-mm-dd') >= @fromDate ");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.ToDate))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@toDate", _saleOrderQuery.ToDate.Substring(0, 10)));
                _filterBuilder.Append(" and to_char(a.BillDate, 'yyyy-mm-dd') <= @toDate ");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.CardNoDate))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@cardNoDate", _saleOrderQuery.CardNoDate));
                // CardNoDate keeps its full value and must follow the yyyy-mm-dd hh24:mi:ss text
                // shape, since it is compared strictly greater-than as text.
                _filterBuilder.Append(" and to_char(a.BillDate, 'yyyy-mm-dd hh24:mi:ss') > @cardNoDate ");
            }

            //当日流水统计提取的时间点
            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.BeforeBillDateTime))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@beforeBillDateTime", _saleOrderQuery.BeforeBillDateTime));
                // Unlike the date filters above, this compares real timestamps by casting the
                // parameter in SQL.
                _filterBuilder.Append(" and a.BillDate >= CAST(@beforeBillDateTime AS timestamp) ");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.TimeSegment))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@timeSegment", _saleOrderQuery.TimeSegment));
                _filterBuilder.Append(" and a.timeSegment = @timeSegment ");
            }

            if (_saleOrderQuery.State != OrderState.Empty)
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@state", (int)_saleOrderQuery.State));
                _filterBuilder.Append(" and a.state = @state");
            }

            // Works with the State clause above: with State Empty or any value other than Cancel,
            // cancelled orders are excluded; with State Cancel only the equality clause applies,
            // so only cancelled orders match. E.g. State Empty adds just a.state != @nostate.
            if (_saleOrderQuery.State != OrderState.Cancel) //作废时应该查出正常异常的
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@nostate", (int)OrderState.Cancel));
                _filterBuilder.Append(" and a.state != @nostate");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.StateValues))
            {
                // StateValues such as 1,2 become @stateValue0,@stateValue1 bound as long values;
                // because the cancel exclusion above still applies, listing the cancel value here
                // matches nothing unless State is Cancel.
                _filterBuilder.AppendFormat(" and a.state in({0})", BindInList(_sqlFilterData, "stateValue", _saleOrderQuery.StateValues)); // _saleOrderQuery.StateValues 意图为（1,2）
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.ExceptStateValues))
            {
                _filterBuilder.AppendFormat(" and a.state not in({0})", BindInList(_sqlFilterData, "exceptStateValue", _saleOrderQuery.ExceptStateValues)); //  _saleOrderQuery.ExceptStateValues 意图为（1,2）
            }

            if (_saleOrderQuery.PayState != OrderPayState.Empty)
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@paySstate", (int)_saleOrderQuery.PayState));
                _filterBuilder.Append(" and a.payState = @paySstate");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.DeskIds))
            {
                _filterBuilder.AppendFormat(" and a.deskId in ({0})", BindInList(_sqlFilterData, "deskIdValue", _saleOrderQuery.DeskIds));
            }

            // Expands a master desk into every order sharing any of its desks through three
            // TableBill lookups: orders where the desk is master, all desks of those orders, then
            // all orders on those desks. E.g. desk 5 is master of order A, A also uses desk 6,
            // desk 6 holds order B, so the filter becomes a.id in (A,B). The ids go into the text,
            // not into parameters.
            if (_saleOrderQuery.MasterDeskId > 0)
            {
                //按主桌台查出同并台或者拼台的全部订单
                string _deskMasterFilter = string.Format("deskId={0} and isMaster='1'", _saleOrderQuery.MasterDeskId);
                string _orderIds = ComEntityBase.GetIDS("TableBill", "OrderId", _deskMasterFilter, _conn, true);

                _deskMasterFilter = string.Format("orderId in ({0})", _orderIds);
                string _deskIds = ComEntityBase.GetIDS("TableBill", "DeskId", _deskMasterFilter, _conn, true);

                _deskMasterFilter = string.Format("deskId in ({0})", _deskIds);
                string _orderIds2 = ComEntityBase.GetIDS("TableBill", "OrderId", _deskMasterFilter, _conn, true);
                _filterBuilder.AppendFormat(" and a.id in ({0})", _orderIds2);
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.OrderNos))
            {
                // OrderNos uses quoted items such as 'S1','S2', which BindInList unquotes into
                // string parameters; unquoted numeric items would be bound as long values instead.
                _filterBuilder.AppendFormat(" and (a.BillNo IN  ({0}) )", BindInList(_sqlFilterData, "orderNoValue", _saleOrderQuery.OrderNos));
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.SearchText))
            {
                // Two LIKE patterns are bound, the text as a BillNo prefix and the text anywhere
                // in BillNo; any % or _ inside SearchText keeps its LIKE meaning.
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@searchTextStart", _saleOrderQuery.SearchText + "%"));
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@searchTextAny", "%" + _saleOrderQuery.SearchText + "%"));
                _filterBuilder.Append(" and (a.BillNo like @searchTextStart or a.BillNo like @searchTextAny )");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.IsMaster))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@isMaster", _saleOrderQuery.IsMaster));
                _filterBuilder.Append(" and a.isMaster = @isMaster");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.IsDisabled))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@isDisabled", _saleOrderQuery.IsDisabled));
                _filterBuilder.Append(" and a.isDisabled = @isDisabled");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.CardNo))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@cardNo", _saleOrderQuery.CardNo));
                _filterBuilder.Append(" and a.CardNo = @cardNo");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.TakeNo))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@TakeNo", _saleOrderQuery.TakeNo));
                _filterBuilder.Append(" and a.TakeNo = @TakeNo");
            }

            if (!string.IsNullOrWhiteSpace(_saleOrderQuery.TakeNo))
            {
                _sqlFilterData.Parameters.Add(new NpgsqlParameter("@TakeNo", _saleOrderQuery.TakeNo));
                _filterBuilder.Append(" and a.TakeNo = @TakeNo");
            }

            //2020-03-09 解决Web端,不显示扫码合并赠送订单 s----
            _filterBuilder.Append(" and (a.billNo != '')");
            //2020-03-09 解决Web端,不显示扫码合并赠送订单 e----

            string _filter = _filterBuilder.ToString();
            // The unconditional billNo != '' clause just above excludes orders whose BillNo is
            // empty, and because a comparison with null is not true, orders with a null BillNo are
            // excluded too.
            if (_filter != "")
            {
                // Substring(4) drops the leading " and" of the first clause, e.g. " and a.tenantId
                // = @tenantId and a.state != @nostate" becomes " a.tenantId = @tenantId and
                // a.state != @nostate". The tenant and BillNo clauses are always present, so the
                // string is never empty here.
                _filter = _filter.Substring(4);
            }

            _sqlFilterData.Where = _filter;

            return _sqlFilterData;
        }

        /// <summary>
        /// 将逗号分隔的值列表（可带单引号）绑定为参数，返回参数名列表
        /// </summary>
        private static string BindInList(SQLFilterData _filterData, string _prefix, string _values)
        {
            // Names are numbered by position within this list, so each list in one filter needs
            // its own prefix; GetFilter passes a distinct prefix for every list.
            List<string> _names = new List<string>();
            foreach (string _item in _values.Split(','))
            {
                // Each trimmed item is classified: single-quoted text is unquoted with doubled
                // quotes collapsed, a whole number becomes a long, anything else stays a string.
                // E.g. prefix orderNoValue with 'A1', 'O''K', 7 binds @orderNoValue0 as A1,
                // @orderNoValue1 as O'K and @orderNoValue2 as 7.
                string _value = _item.Trim();
                string _name = "@" + _prefix + _names.Count;
                long _number;
                if (_value.Length >= 2 && _value.StartsWith("'") && _value.EndsWith("'"))
                {
                    _filterData.Parameters.Add(new NpgsqlParameter(_name, _value.Substring(1, _value.Length - 2).Replace("''", "'")));
                }
                else if (long.TryParse(_value, out _number))
                {
                    _filterData.Parameters.Add(new NpgsqlParameter(_name, _number));
                }
                else
                {
                    _filterData.Parameters.Add(new NpgsqlParameter(_name, _value));
                }
                _names.Add(_name);
            }
            // The names joined by commas, e.g. @orderNoValue0,@orderNoValue1, are placed by the
            // caller inside its IN (...) text.
            return string.Join(",", _names.ToArray());
        }

        #endregion SQL与过滤条件 ----

        #region 私有方法 ----

        /// <summary>
        /// 获取Collapse转换配置数据
        /// </summary>
        private List<CollapseData> GetCollapseConfig()
        {
            // Holds four entries, for operator, marketer, customer and locked data; each pairs a
            // property name of the order data with the mapping field kept for it, and the list
            // order follows the code.
            List<CollapseData> _result = new List<CollapseData>();

            //JSON：注册服务员等信息
            CollapseData _operatorData = new CollapseData();
            _operatorData.PropertyName = "OperatorData";
            _operatorData.Mapping = m_saleOrder_operatorMapping;
            _operatorData.EmptyField = "";
            _operatorData.EmptyValue = "";
            _result.Add(_operatorData);

            //JSON：市场员工信息
            CollapseData _marketerData = new CollapseData();
            _marketerData.PropertyName = "MarketerData";
            _marketerData.Mapping = m_saleOrder_marketingMapping;
            _marketerData.EmptyField = "";
            _marketerData.EmptyValue = "";
            _result.Add(_marketerData);

            //JSON：就餐人信息
            CollapseData _customerInfo = new CollapseData();
            _customerInfo.PropertyName = "CustomerInfo";
            _customerInfo.Mapping = m_saleOrder_customerMapping;
            _customerInfo.EmptyField = "";
            _customerInfo.EmptyValue = "";
            _result.Add(_customerInfo);

            //JSON：锁单信息
            CollapseData _lockedInfo = new CollapseData();
            _lockedInfo.PropertyName = "LockedInfo";
            _lockedInfo.Mapping = m_saleOrder_lockedMapping;
            _lockedInfo.EmptyField = "";
            _lockedInfo.EmptyValue = "";

            _result.Add(_lockedInfo);

            return _result;
        }

        /// <summary>
        /// 创建主表Row
        /// </summary>
        private DataRow CreateSaleOrderRow(SaleOrderData _saleOrderData, string _exFields, SqlConnection _conn, System.Data.Common.DbTransaction _trans)
        {
            //根据表结构数据创建Row
            DataRow _row = ComEntityBase.CreateRow("BillInfo", _saleOrderData.AuxData.Fields, _conn, _trans);

            // The row's columns come from the BillInfo table and AuxData.Fields; CreateTime is
            // filled from the work time only when empty, while UpdateTime is overwritten on every
            // call, and both are written back to the caller's object.
            if (string.IsNullOrWhiteSpace(_saleOrderData.CreateTime))
            {
                _saleOrderData.CreateTime = SysEnvironment.WorkTime;
            }

            _saleOrderData.UpdateTime = SysEnvironment.WorkTime;

            // Excluded fields are dropped from the row's table before any value is set.
            SysTool.RemoveColumns(_row.Table, _exFields);

            Table.SetValue(_row, "Id", _saleOrderData.OrderId);
            Table.SetValue(_row, "TenantId", _saleOrderData.TenantId);
            Table.SetValue(_row, "BranchId", _saleOrderData.BranchId);
            Table.SetValue(_row, "SaleType", _saleOrderData.SaleType);
            Table.SetValue(_row, "BillNo", _saleOrderData.OrderNo);
            Table.SetValue(_row, "BillType", _saleOrderData.BillType);
            Table.SetValue(_row, "FlowNo", _saleOrderData.FlowNo);
            Table.SetValue(_row, "ThirdFlowNo", _saleOrderData.ThirdFlowNo);
            Table.SetValue(_row, "BillDate", _saleOrderData.BillDate);
            Table.SetValue(_row, "TimeSegment", _saleOrderData.TimeSegment);
            Table.SetValue(_row, "FromType", _saleOrderData.FromType);
            Table.SetValue(_row, "State", _saleOrderData.State);
            Table.SetValue(_row, "PayState", _saleOrderData.PayState);
            Table.SetValue(_row, "SaleMoney", _saleOrderData.SaleAmount);
            Table.SetValue(_row, "DiscountScheme", _saleOrderData.DiscountScheme);
            Table.SetValue(_row, "DiscountType", _saleOrderData.DiscountType);
            Table.SetValue(_row, "DiscountRate", _saleOrderData.DiscountRate);

            Table.SetValue(_row, "IsTemporary", _saleOrderData.IsTemporary);
            // The id from MemberInfo wins when that object exists and its id is positive;
            // otherwise the flat MemberId is stored.
            if (_saleOrderData.MemberInfo != null && _saleOrderData.MemberInfo.MemberId > 0)
            {
                Table.SetValue(_row, "MemberId", _saleOrderData.MemberInfo.MemberId);
            }
            else
            {
                Table.SetValue(_row, "MemberId", _saleOrderData.MemberId);
            }

            if (_saleOrderData.DeskList != null)
            {
                // Card number, area and take number come from the desk flagged IsMaster "1". For
                // delivery or food-platform orders on desk Q000 the existing CardNo and TakeNo are
                // kept; otherwise CardNo becomes the master desk name and TakeNo copies that new
                // CardNo, e.g. master desk A5 gives CardNo A5 and TakeNo A5.
                DeskData _deskMasterData = _saleOrderData.DeskList.GetChildObject<DeskData>("IsMaster", "1");
                if (_deskMasterData != null)
                {
                    if ((_saleOrderData.FromType == OrderFromType.DELIVERY || _saleOrderData.FromType == OrderFromType.FOODPLATFROM)
                        && _deskMasterData.DeskName == "Q000")
                    {
                        _saleOrderData.CardNo = _saleOrderData.CardNo;
                    }
                    else
                    {
                        _saleOrderData.CardNo = _deskMasterData.DeskName;
                    }
                    _saleOrderData.AreaName = _deskMasterData.AreaName;

                    if ((_saleOrderData.FromType == OrderFromType.DELIVERY || _saleOrderData.FromType == OrderFromType.FOODPLATFROM)
                        && _deskMasterData.DeskName == "Q000")
                    {
                        _saleOrderData.TakeNo = _saleOrderData.TakeNo;
                    }
                    else
                    {
                        _saleOrderData.TakeNo = _saleOrderData.CardNo;
                    }
                }
                else if (string.IsNullOrWhiteSpace(_saleOrderData.CardNo) && _saleOrderData.DeskList != null && _saleOrderData.DeskList.Count > 0)
                {
                    // Without a master desk, the first desk supplies CardNo and AreaName only
                    // while CardNo is still empty; TakeNo is left as it was.
                    _saleOrderData.CardNo = _saleOrderData.DeskList[0].DeskName;
                    _saleOrderData.AreaName = _saleOrderData.DeskList[0].AreaName;
                }
            }

            Table.SetValue(_row, "CardNo", _saleOrderData.CardNo);
            Table.SetValue(_row, "TakeNo", _saleOrderData.TakeNo);

            Table.SetValue(_row, "ConsumerCount", _saleOrderData.ConsumerCount);
            Table.SetValue(_row, "IsPackage", _saleOrderData.IsPackage);

            if (_saleOrderData.CustomerInfo != null)
            {
                // Customer columns are set only when CustomerInfo exists, and the lock columns
                // further down only when LockedInfo exists.
                Table.SetValue(_row, "Customer_CustomerName", _saleOrderData.CustomerInfo.CustomerName);
                Table.SetValue(_row, "Customer_Telephone", _saleOrderData.CustomerInfo.Telephone);
                Table.SetValue(_row, "Customer_ArriveAddress", _saleOrderData.CustomerInfo.ArriveAddress);
                Table.SetValue(_row, "Customer_ArriveNote", _saleOrderData.CustomerInfo.ArriveNote);
            }

            Table.SetValue(_row, "Memo", _saleOrderData.Memo);

            // OperatorData is read without a null check, so it must be set before this method is
            // called.
            Table.SetValue(_row, "OperId", _saleOrderData.OperatorData.UserId);

            Table.SetValue(_row, "createTime", _saleOrderData.CreateTime);
            Table.SetValue(_row, "updateTime", _saleOrderData.UpdateTime);

            Table.SetValue(_row, "AreaName", _saleOrderData.AreaName);

            //锁单信息
            if (_saleOrderData.LockedInfo != null)
            {
                Table.SetValue(_row, "Locked_State", _saleOrderData.LockedInfo.State);
                Table.SetValue(_row, "Locked_LockedTime", _saleOrderData.LockedInfo.LockedTime);
                Table.SetValue(_row, "Locked_OperCode", _saleOrderData.LockedInfo.OperCode);
            }

            Table.SetValue(_row, "OrderDeliverType", _saleOrderData.OrderDeliverType);

            Table.SetValue(_row, "sxid", _saleOrderData.sxid);

            Table.SetValue(_row, "ItemSaleQty", _saleOrderData.ItemSaleQty);
            //服务员ID
            Table.SetValue(_row, "WaiterId", _saleOrderData.WaiterId);

            //市场员工
            Table.SetValue(_row, "MarketerId", _saleOrderData.MarketerId);

            //模式  
            Table.SetValue(_row, "DeskMode", _saleOrderData.DeskMode);

            //座位数
            Table.SetValue(_row, "SeatNum", _saleOrderData.SeatNum);
            Table.SetValue(_row, "mlje", _saleOrderData.mlje);
            Table.SetValue(_row, "hands", _saleOrderData.hands);

            return _row;
        }
        /// <summary>
        /// 创建流水表
        /// </summary>
        private DataTable CreateSaleFlowTable(SaleOrderData _saleOrderData, string _exFields, System.Data.Common.DbTransaction _trans, bool addItems = false)
        {
            List<SaleItemData> _itemList = _saleOrderData.ItemList;
            // addItems chooses ItemNewList over ItemList; the chosen list goes to the overload
            // that takes an explicit item list, along with the excluded fields and transaction.
            if (addItems)
            {
                _itemList = _saleOrderData.ItemNewList;
            }
            else
            {
                _itemList = _saleOrderData.ItemList;
            }
            return CreateSaleFlowTable(_saleOrderData, _itemList, _exFields, _trans);
        }
        #endregion 私有方法 ----
    }
}
