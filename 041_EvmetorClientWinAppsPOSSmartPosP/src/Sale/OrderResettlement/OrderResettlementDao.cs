/*
 * Reads and writes rows of the OrderResettlements table over a PostgreSQL connection from
 * SysConnection. Each method returns an SQLResult that holds either Data or an ErrMessage, and
 * catches exceptions instead of throwing them. Queries go through GetSQL, which adds the WHERE
 * clause built by GetFilter to a base select and maps the rows into OrderResettlementData. Save
 * looks up a row by tenant, branch and original order number, then calls Update or Insert. Write
 * methods with an optional transaction open, commit and dispose their own connection and
 * transaction only when the caller passes none, so one caller can join several calls in a single
 * transaction.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.OrderResettlement;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Microsoft.Common;
using System.Data.SqlClient;
using Npgsql;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.OrderResettlement
{
    /// <summary>
    ///  订单重结算
    /// </summary>
    public class OrderResettlementDao
    {
        #region 变量

        /// <summary>
        /// Table name passed to ComEntityBase.Delete by UpdateStatus and Delete.
        /// </summary>
        private const string TABLE_NAME = "OrderResettlements";
        /// <summary>
        /// Passed as the mapping argument to Table's row and list conversions in SelectById and
        /// Select.
        /// </summary>
        private string m_Mapping;
        /// <summary>
        /// The alias a is required, because GetFilter qualifies most of its columns as a.column;
        /// GetSQL adds " WHERE " and the filter after this text.
        /// </summary>
        private string m_SQL = @"select a.* from OrderResettlements a ";

        #endregion 变量

        #region 构造方法

        public OrderResettlementDao() { }

        #endregion 构造方法
        /// <summary>
        /// 根据Id查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<OrderResettlementData> SelectById(OrderResettlementQuery query)
        {
            // Data keeps its default unless the query succeeds, and any exception text goes into
            // ErrMessage instead.
            SQLResult<OrderResettlementData> result = new SQLResult<OrderResettlementData>();
            // The connection is opened here and disposed in the finally block, whether the select
            // succeeds or fails.
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {

                SQLStatementData sql = GetSQL(query, conn);

                // Only the single Row of the select result is converted; Save reads a null Data as
                // "no matching record".
                result.Data = Table.ConvertRowToData<OrderResettlementData>(ComEntityBase.Select(sql.SQL, sql.Parameters, conn).Row, m_Mapping);
            }
            catch (Exception e)
            {
                result.ErrMessage = "error from OrderResettlementDao.SelectById():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Uses the same filter as SelectById but converts the whole result table, so every
        /// matching row becomes one list element.
        /// </summary>
        public SQLResult<List<OrderResettlementData>> Select(OrderResettlementQuery _query)
        {
            SQLResult<List<OrderResettlementData>> result = new SQLResult<List<OrderResettlementData>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sql = GetSQL(_query, conn);

                DataTable table = ComEntityBase.Select(sql.SQL, sql.Parameters, conn).Table;

                result.Data = Table.ConvertTableToList<OrderResettlementData>(table, m_Mapping);
            }
            catch (Exception e)
            {
                result.ErrMessage = "error from OrderResettlementDao.Select():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 查询是否存在记录
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<bool> Exist(OrderResettlementQuery query)
        {
            // Data starts as false, so a failed query or a count of zero both report false; only
            // ErrMessage tells them apart.
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = false;
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = "select count(1) from OrderResettlements ";

                string filter = string.Empty;

                // A TenantId of zero or less falls back to the logged-in operator's tenant, so the
                // count is always limited to one tenant.
                if (query.TenantId > 0)
                {
                    filter = " where TenantId=" + query.TenantId;
                }
                else
                {
                    filter = " where TenantId=" + SysEnvironment.LoginData.OperatorData.TenantId.ToString();
                }

                // NewOrderNos is placed into the SQL text directly. Outer commas are trimmed and
                // quotes are added only where missing: "S001" becomes "'S001'", and "'S1','S2',"
                // becomes "'S1','S2'" with its quotes left as they are.
                if (!string.IsNullOrEmpty(query.NewOrderNos))
                {
                    string nos = query.NewOrderNos.Trim(',');
                    if (!nos.StartsWith("'"))
                    {
                        nos = "'" + nos;
                    }

                    if (!nos.EndsWith("'"))
                    {
                        nos += "'";
                    }

                    filter += " and NewOrderNo in (" + nos + ")";
                }

                sql += filter;

                // count(1) always returns exactly one row, and its first cell is parsed as an int;
                // any value above zero means at least one matching row exists.
                if (int.Parse(ComEntityBase.Select(sql, null, conn).Table.Rows[0][0].ToString()) > 0)
                {
                    result.Data = true;
                }
            }
            catch (Exception ex)
            {
                result.Data = false;
                result.ErrMessage = "error from OrderResettlementDao.Exist():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }


        /// <summary>
        /// Upserts one record: a lookup by tenant, branch and OrigOrderNo decides between Update
        /// and Insert, and each of those opens its own transaction.
        /// </summary>
        public SQLResult<OrderResettlementData> Save(OrderResettlementData orderResettlement)
        {
            SQLResult<OrderResettlementData> result = new SQLResult<OrderResettlementData>();
            OrderResettlementQuery query = new OrderResettlementQuery()
            {
                TenantId = orderResettlement.TenantId,
                BranchId = orderResettlement.BranchId,
                OrigOrderNos = orderResettlement.OrigOrderNo
            };

            // If the lookup fails, nothing is written and the lookup's error is passed back
            // unchanged.
            SQLResult<OrderResettlementData> existing = SelectById(query);
            if (!string.IsNullOrEmpty(existing.ErrMessage))
            {
                result.ErrMessage = existing.ErrMessage;
                return result;
            }

            if (existing.Data != null)
            {
                // A positive Id from the caller is kept; otherwise the existing row's Id is
                // adopted so that Update's "TenantId and Id" filter reaches that row.
                if (orderResettlement.Id <= 0)
                {
                    orderResettlement.Id = existing.Data.Id;
                }
                result = Update(orderResettlement);
            }
            else
            {
                // No matching row, so Insert runs with no transaction passed in and commits on its
                // own.
                result = Insert(orderResettlement);
            }

            return result;
        }

        /// <summary>
        /// Overwrites the row chosen by TenantId and Id with every field built by CreateDataRow,
        /// inside a transaction of its own.
        /// </summary>
        public SQLResult<OrderResettlementData> Update(OrderResettlementData orderResettlement)
        {
            SQLResult<OrderResettlementData> result = new SQLResult<OrderResettlementData>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // For TenantId 5 and Id 12 this gives "TenantId = 5 and Id = 12". The
                        // string is formatted before CreateDataRow runs, so it uses the values as
                        // they were passed in.
                        string filter = string.Format("TenantId = {0} and Id = {1}", orderResettlement.TenantId, orderResettlement.Id);

                        ComEntityBase.Update(CreateDataRow(orderResettlement, null, null, trans), filter, trans);
                        // Data is set only after the commit succeeds, so a non-null Data means the
                        // update was stored.
                        trans.Commit();

                        result.Data = orderResettlement;
                    }
                    catch (Exception e)
                    {
                        //记录错误的同时，尝试回滚事务
                        if (trans != null)
                        {
                            // A failed update or commit is rolled back, so none of the row's
                            // changes are kept.
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from OrderResettlementDao.Update()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                        conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the new order's amounts and date into its resettlement row and sets Status to 1.
        /// When _trans is passed, this method neither commits nor disposes it, and the caller keeps
        /// ownership.
        /// </summary>
        public SQLResult<bool> UpdateStatus(SaleOrderData saleOrder, NpgsqlTransaction _trans = null)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            NpgsqlConnection conn = null;

            bool isTrans = false;

            // Own connection and transaction only when none is given; isTrans records this so
            // commit and disposal are limited to what this method opened.
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                isTrans = true;
            }

            try
            {
                // Exist runs on its own connection, not on _trans. If no resettlement row has this
                // order as its NewOrderNo, the method returns with Data false and no error, and
                // nothing is changed.
                if (!Exist(new OrderResettlementQuery() { TenantId = saleOrder.TenantId, NewOrderNos = saleOrder.OrderNo }).Data)
                {
                    return result;
                }

                //删除其他来源单据的再结算记录
                if (!string.IsNullOrEmpty(saleOrder.SourceNos))
                {
                    string otherOrgNos = string.Empty;

                    // Example: SourceNos "'S1','S2'" with OrderNo "S2". Each part is compared with
                    // its quotes trimmed, so "'S2'" is skipped and "'S1'" is kept with its quotes.
                    // The list becomes "'S1'", and rows whose NewOrderNo is in it are deleted.
                    foreach (string orderNo in saleOrder.SourceNos.Split(','))
                    {
                        if (!orderNo.Trim('\'').Equals(saleOrder.OrderNo))
                        {
                            otherOrgNos += string.Format("{0},", orderNo);
                        }
                    }

                    if (!string.IsNullOrEmpty(otherOrgNos))
                    {
                        otherOrgNos = otherOrgNos.Trim(',');

                        ComEntityBase.Delete(TABLE_NAME, string.Format(" TenantId={0} and NewOrderNo in ({1})", saleOrder.TenantId, otherOrgNos), _trans);
                    }
                }

                // Limits the update to this tenant and this order's resettlement row, the one
                // Exist just found.
                string filter = string.Format("TenantId={0} and NewOrderNo='{1}'", saleOrder.TenantId, saleOrder.OrderNo);

                // BillDate is used as the new settlement date, or SysEnvironment.WorkDate when
                // BillDate is null; the amounts are written as quoted text.
                ComEntityBase.Execute(String.Format("update OrderResettlements set NewOrderOrigAmt='{0}', NewOrderPayAmt='{1}', NewSettlementDate='{2}', Status={3} where {4}",
                   saleOrder.OriginalAmount, saleOrder.PayAmount, saleOrder.BillDate ?? SysEnvironment.WorkDate, 1, filter), _trans);

                // A transaction passed in by the caller is left open so the caller can commit it
                // together with its other work.
                if (isTrans) _trans.Commit();

                result.Data = true;
            }
            catch (Exception e)
            {
                // The rollback runs even when the transaction was passed in by the caller, so the
                // caller's earlier work in it is undone as well.
                _trans.Rollback();

                result.ErrMessage = "error from OrderResettlementDao.UpdateStatus()" + e.Message;
            }
            finally
            {
                // Disposal happens only when this method opened the transaction, because conn is
                // null otherwise.
                if (_trans != null)
                {
                    if (isTrans)
                    {
                        _trans.Dispose();
                        conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets UploadStatus on every row of the tenant whose NewOrderNo is in the list. Data is
        /// never assigned, so callers must check ErrMessage to tell whether it succeeded.
        /// </summary>
        public SQLResult<OrderResettlementData> UpdateUploadStatus(OrderResettlementData data)
        {
            SQLResult<OrderResettlementData> result = new SQLResult<OrderResettlementData>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // data.NewOrderNo is placed inside in (...) exactly as given, so it must
                        // already be a SQL list such as 'S1','S2'.
                        ComEntityBase.Execute(string.Format("Update OrderResettlements set UploadStatus = {0} where TenantId = {1} and NewOrderNo in  ({2}) ",
                            data.UploadStatus, data.TenantId, data.NewOrderNo), trans);

                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        //记录错误的同时，尝试回滚事务
                        if (trans != null)
                        {
                            // On failure the update is rolled back and only the error message is
                            // returned.
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from OrderResettlementDao.UploadStatus()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///  批量插入
        /// </summary>
        /// <param name="_noteData"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public SQLResult<List<OrderResettlementData>> BatchInsert(List<OrderResettlementData> _noteData, NpgsqlTransaction _trans = null)
        {
            SQLResult<List<OrderResettlementData>> result = new SQLResult<List<OrderResettlementData>>();
            NpgsqlConnection conn = null;

            bool isTrans = false;

            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                isTrans = true;
            }

            try
            {
                // CreateDataTable reads the table structure through the same transaction, so the
                // rows are built and saved within it.
                ComEntityBase.SaveTable(CreateDataTable(_noteData, _trans), _trans);

                // Data is assigned before the commit, so ErrMessage, not Data, shows whether the
                // records were stored.
                result.Data = _noteData;

                // Only a transaction opened here is committed; one passed in is left for the
                // caller.
                if (isTrans) _trans.Commit();
            }
            catch (Exception e)
            {
                //记录错误的同时，尝试回滚事务
                if (_trans != null) _trans.Rollback();

                result.ErrMessage = "error from OrderResettlementDao.BatchInsert()" + e.Message;
            }
            finally
            {
                // Transaction and connection are disposed only when this method created them.
                if (_trans != null)
                    if (isTrans) _trans.Dispose();
                if (conn != null)
                    if (isTrans) conn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Inserts one record through ComEntityNpgsql.Insert. CreateDataRow fills in a missing
        /// tenant or branch on _noteData and, when Id is zero or less, sets the creator fields.
        /// </summary>
        public SQLResult<OrderResettlementData> Insert(OrderResettlementData _noteData, NpgsqlTransaction _trans = null)
        {
            SQLResult<OrderResettlementData> result = new SQLResult<OrderResettlementData>();
            bool isTrans = false;
            NpgsqlConnection conn = null;

            if (_trans == null)
            {
                // Without a transaction from the caller, the insert runs and commits in a
                // transaction of its own.
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                isTrans = true;
            }

            try
            {
                // CreateDataRow may change _noteData, so the object returned in Data carries any
                // tenant or branch filled in here.
                ComEntityNpgsql.Insert(CreateDataRow(_noteData, null, null, _trans), _trans);

                if (isTrans) _trans.Commit();

                result.Data = _noteData;
            }
            catch (Exception e)
            {
                //记录错误的同时，尝试回滚事务
                if (_trans != null) _trans.Rollback();
                // ErrMessage is set after the rollback, and Data stays null.
                result.ErrMessage = "error from OrderResettlementDao.Insert()" + e.Message;
            }
            finally
            {
                if (_trans != null)
                    if (isTrans) _trans.Dispose();
                if (conn != null)
                    if (isTrans) conn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<bool> Delete(OrderResettlementQuery query, NpgsqlTransaction _trans = null)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            bool isTrans = false;
            NpgsqlConnection conn = null;

            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                isTrans = true;
            }

            try
            {
                // GetFilter does not use its connection argument, so it works even when conn is
                // null because the caller passed a transaction.
                SQLFilterData filterData = GetFilter(query, conn);

                if (!string.IsNullOrWhiteSpace(filterData.Where))
                {
                    string filter = filterData.Where;

                    // Each parameter name is replaced with its value unquoted. "tenantId =
                    // @tenantId and a.branchId = @branchId" with 5 and 3 becomes "tenantId = 5 and
                    // a.branchId = 3", so string lists must already carry their quotes.
                    foreach (var item in filterData.Parameters)
                    {
                        filter = filter.Replace(item.ParameterName, item.Value.ToString());
                    }

                    ComEntityBase.Delete(TABLE_NAME, filter, _trans);
                }

                // Data is set to true once the statement runs, even when no rows matched.
                if (isTrans) _trans.Commit();

                result.Data = true;
            }
            catch (Exception e)
            {
                // The rollback runs even on a transaction passed in by the caller.
                _trans.Rollback();

                result.ErrMessage = "error from OrderResettlementDao.Delete()" + e.Message;
            }
            finally
            {
                if (_trans != null)
                {
                    if (isTrans)
                    {
                        _trans.Dispose();
                        conn.Dispose();
                    }
                }
            }
            return result;
        }


        #region 属性&方法

        /// <summary>
        /// Builds the select and its parameter list. A null query gives the base select with no
        /// WHERE clause and no parameters assigned.
        /// </summary>
        private SQLStatementData GetSQL(OrderResettlementQuery query, DbConnection _conn)
        {
            string sql = m_SQL;

            SQLFilterData filterData = GetFilter(query, _conn);

            if (filterData != null && !string.IsNullOrEmpty(filterData.Where))
            {
                sql += " WHERE " + filterData.Where;
            }

            SQLStatementData sqlData = new SQLStatementData();
            sqlData.SQL = sql;

            if (filterData != null)
            {
                sqlData.Parameters = filterData.Parameters;
            }

            return sqlData;
        }

        /// <summary>
        /// Builds a parameterized AND filter. Tenant is always included; branch is added when it is
        /// above zero; Status and UploadStatus are added when zero or above, so a negative value
        /// leaves them out.
        /// </summary>
        private SQLFilterData GetFilter(OrderResettlementQuery query, DbConnection _conn)
        {
            if (query == null) return null;

            SQLFilterData sqlFilter = new SQLFilterData();

            StringBuilder filter = new StringBuilder();

            //租户Id
            sqlFilter.Parameters.Add(new NpgsqlParameter("@tenantId", query.TenantId));
            // Because this clause always comes first, the filter always starts with the two spaces
            // and "a." that the Substring below removes.
            filter.Append("  a.tenantId = @tenantId");

            //门店Id
            if (query.BranchId > 0)
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@branchId", query.BranchId));
                filter.Append(" and a.branchId = @branchId");
            }

            // Zero is a valid status filter; only negative values leave this condition out.
            if (query.Status >= 0)
            {
                //状态
                sqlFilter.Parameters.Add(new NpgsqlParameter("@Status", query.Status));
                filter.Append(" and a.Status = @Status");
            }

            if (query.UploadStatus >= 0)
            {
                //上传状态
                sqlFilter.Parameters.Add(new NpgsqlParameter("@UploadStatus", query.UploadStatus));
                filter.Append(" and a.UploadStatus = @UploadStatus");
            }

            //原始订单号
            if (!string.IsNullOrEmpty(query.OrigOrderNos))
            {
                // Leading and trailing commas are removed, so ",A,B," becomes "A,B", and the whole
                // list is bound as one parameter.
                string items = query.OrigOrderNos;
                if (items.StartsWith(","))
                {
                    items = items.TrimStart(',');
                }

                if (items.EndsWith(","))
                {
                    items = items.TrimEnd(',');
                }

                sqlFilter.Parameters.Add(new NpgsqlParameter("@OrigOrderNos", items));
                filter.Append(" and a.OrigOrderNo in (@OrigOrderNos)");
            }

            //退货单据号
            if (!string.IsNullOrEmpty(query.RefundOrderNos))
            {
                // Refund order numbers are trimmed and bound the same way as the original order
                // numbers.
                string items = query.RefundOrderNos;
                if (items.StartsWith(","))
                {
                    items = items.TrimStart(',');
                }

                if (items.EndsWith(","))
                {
                    items = items.TrimEnd(',');
                }

                sqlFilter.Parameters.Add(new NpgsqlParameter("@RefundOrderNos", items));
                filter.Append(" and a.RefundOrderNo in (@RefundOrderNos)");
            }

            //新销售单号
            if (!string.IsNullOrEmpty(query.NewOrderNos))
            {
                // New order numbers are trimmed and bound the same way as the original order
                // numbers.
                string items = query.NewOrderNos;

                if (items.StartsWith(","))
                {
                    items = items.TrimStart(',');
                }

                if (items.EndsWith(","))
                {
                    items = items.TrimEnd(',');
                }

                sqlFilter.Parameters.Add(new NpgsqlParameter("@NewOrderNos", items));
                filter.Append(" and a.NewOrderNo in (@NewOrderNos)");
            }

            //再结算结束日期
            if (query.EndDate.HasValue)
            {
                // The end date is written into the SQL text in yyyy-MM-dd HH:mm:ss form and,
                // unlike the other conditions, is not bound as a parameter.
                filter.Append(string.Format(" and NewSettlementDate <= '{0}'", query.EndDate.Value.ToString("yyyy-MM-dd HH:mm:ss")));
            }

            string strWhere = filter.ToString();
            if (strWhere != "")
            {
                // Removes the first four characters, "  a.", so the filter reads "tenantId =
                // @tenantId and a.branchId = @branchId ..." and starts with the bare column name.
                strWhere = strWhere.Substring(4);

            }

            sqlFilter.Where = strWhere;

            return sqlFilter;
        }

        /// <summary>
        /// Builds one OrderResettlements row from _data for Insert and Update. It also writes the
        /// operator's tenant and branch back into _data when those are zero or less.
        /// </summary>
        private DataRow CreateDataRow(OrderResettlementData _data, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            DataRow dr = ComEntityBase.CreateRow("OrderResettlements", _conn, _trans);

            if (_data.TenantId <= 0)
            {
                _data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            }

            if (_data.BranchId <= 0)
            {
                _data.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            }

            // Removes the columns named in _exFields from the row's table before the values are
            // set; every caller here passes null.
            SysTool.RemoveColumns(dr.Table, _exFields);

            Table.SetValue(dr, "Id", _data.Id);
            Table.SetValue(dr, "TenantId", _data.TenantId);
            Table.SetValue(dr, "BranchId", _data.BranchId);
            Table.SetValue(dr, "OrigOrderNo", _data.OrigOrderNo);
            Table.SetValue(dr, "OrigBillingDate", _data.OrigBillingDate);
            Table.SetValue(dr, "OrigOrderOrigAmt", _data.OrigOrderOrigAmt);
            Table.SetValue(dr, "OrigOrderPayAmt", _data.OrigOrderPayAmt);
            Table.SetValue(dr, "OrigSettlementDate", _data.OrigSettlementDate);
            Table.SetValue(dr, "OrigPayOperId", _data.OrigPayOperId);
            Table.SetValue(dr, "RefundOrderNo", _data.RefundOrderNo);
            Table.SetValue(dr, "RefundOrderOrigAmt", _data.RefundOrderOrigAmt);
            Table.SetValue(dr, "RefundOrderPayAmt", _data.RefundOrderPayAmt);
            Table.SetValue(dr, "RefundOrderDate", _data.RefundOrderDate);
            Table.SetValue(dr, "NewOrderNo", _data.NewOrderNo);
            Table.SetValue(dr, "NewBillingDate", _data.NewBillingDate);
            Table.SetValue(dr, "NewOrderOrigAmt", _data.NewOrderOrigAmt);
            Table.SetValue(dr, "NewOrderPayAmt", _data.NewOrderPayAmt);
            Table.SetValue(dr, "NewSettlementDate", _data.NewSettlementDate);
            Table.SetValue(dr, "NewPayOperId", _data.NewPayOperId);
            Table.SetValue(dr, "Reason", _data.Reason);
            Table.SetValue(dr, "Status", _data.Status);
            Table.SetValue(dr, "UploadStatus", _data.UploadStatus);
            Table.SetValue(dr, "OperCount", _data.OperCount);

            // New records (Id zero or less) also get the creating operator and work time; the
            // last-operator fields below are set for every row.
            if (_data.Id <= 0)
            {
                //操作
                Table.SetValue(dr, "OperId", SysEnvironment.LoginData.OperatorData.UserId);
                Table.SetValue(dr, "OperDate", SysEnvironment.WorkTime);
            }

            Table.SetValue(dr, "LastOperId", SysEnvironment.LoginData.OperatorData.UserId);
            Table.SetValue(dr, "LastOperDate", SysEnvironment.WorkTime);
            return dr;

        }

        /// <summary>
        /// Builds a table with the OrderResettlements structure for BatchInsert, one row per
        /// record. An empty list returns the empty structure.
        /// </summary>
        private DataTable CreateDataTable(List<OrderResettlementData> list, NpgsqlTransaction trans)
        {
            DataTable table = ComEntityBase.GetTableStruct("OrderResettlements", trans);

            if (list.Count() <= 0) return table;

            foreach (OrderResettlementData data in list)
            {
                DataRow newRow = table.NewRow();

                // Unlike CreateDataRow, tenant and branch are copied as given, without falling
                // back to the operator's values.
                Table.SetValue(newRow, "Id", data.Id);
                Table.SetValue(newRow, "TenantId", data.TenantId);
                Table.SetValue(newRow, "BranchId", data.BranchId);
                Table.SetValue(newRow, "OrigOrderNo", data.OrigOrderNo);
                Table.SetValue(newRow, "OrigBillingDate", data.OrigBillingDate);
                Table.SetValue(newRow, "OrigOrderOrigAmt", data.OrigOrderOrigAmt);
                Table.SetValue(newRow, "OrigOrderPayAmt", data.OrigOrderPayAmt);
                Table.SetValue(newRow, "OrigSettlementDate", data.OrigSettlementDate);
                Table.SetValue(newRow, "OrigPayOperId", data.OrigPayOperId);
                Table.SetValue(newRow, "RefundOrderNo", data.RefundOrderNo);
                Table.SetValue(newRow, "RefundOrderOrigAmt", data.RefundOrderOrigAmt);
                Table.SetValue(newRow, "RefundOrderPayAmt", data.RefundOrderPayAmt);
                Table.SetValue(newRow, "RefundOrderDate", data.RefundOrderDate);
                Table.SetValue(newRow, "NewOrderNo", data.NewOrderNo);
                Table.SetValue(newRow, "NewBillingDate", data.NewBillingDate);
                Table.SetValue(newRow, "NewOrderOrigAmt", data.NewOrderOrigAmt);
                Table.SetValue(newRow, "NewOrderPayAmt", data.NewOrderPayAmt);
                Table.SetValue(newRow, "NewSettlementDate", data.NewSettlementDate);
                Table.SetValue(newRow, "NewPayOperId", data.NewPayOperId);
                Table.SetValue(newRow, "Reason", data.Reason);
                Table.SetValue(newRow, "Status", data.Status);
                Table.SetValue(newRow, "UploadStatus", data.UploadStatus);
                Table.SetValue(newRow, "OperCount", data.OperCount);

                // An existing record (Id above zero) gets only the last-operator fields, and a new
                // record gets only the creator fields, never both.
                if (data.Id > 0)
                {
                    Table.SetValue(newRow, "LastOperId", SysEnvironment.LoginData.OperatorData.UserId);
                    Table.SetValue(newRow, "LastOperDate", SysEnvironment.WorkTime);
                }
                else
                {
                    Table.SetValue(newRow, "OperId", SysEnvironment.LoginData.OperatorData.UserId);
                    Table.SetValue(newRow, "OperDate", SysEnvironment.WorkTime);
                }
                table.Rows.Add(newRow);

            }
            return table;
        }


        #endregion 属性&方法



    }
}
