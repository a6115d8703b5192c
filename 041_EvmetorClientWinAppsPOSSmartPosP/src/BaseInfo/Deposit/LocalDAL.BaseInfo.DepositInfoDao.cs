/*
 * Stores and reads deposit records in the local PostgreSQL DepositInfo table and records refunds
 * and bill moves against them. Reads go through GetSQL, which joins the base select with the WHERE
 * text and Npgsql parameters built by GetFilter. AttachOperator then fills each deposit's OperName
 * from the operators table over the same connection. Insert builds a row with CreateDepositInfoRow
 * and either joins a caller's transaction or opens and commits its own. The update methods each
 * run one statement in their own transaction, passing string values through EscapeSql, and every
 * public method reports failures through ErrMessage on its SQLResult instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Npgsql;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Deposit
{
    /// <summary>
    /// 押金数据访问
    /// </summary>
    public class DepositInfoDao
    {   
        /// <summary>
        /// 押金结构
        /// </summary>
        private string m_depositMapping =
            @"Id as Id,
        TenantId as TenantId,
        BranchId as BranchId,
        BillNo as BillNo,
        TableNo as TableNo,
        Amount as Amount,
        OperCode as OperCode,
        CreateTime as CreateTime,
        UpdateTime as UpdateTime,
        Status as Status,
        IsSourceBill as IsSourceBill,
        PaymentId as PaymentId,
        PaymentCode as PaymentCode,
        PaymentName as PaymentName,
        PayCardNo as PayCardNo,
        RefundAmount as RefundAmount";

        /// <summary>
        /// 操作员结构
        /// </summary>
        private readonly string m_operatorMapping =
            @"id AS  Id, 
          tenantid AS  TenantId, 
          tenantcode AS TenantCode, 
          branchid AS  BranchId, 
          branchcode AS  BranchCode, 
          code AS  Code, 
          name AS  Name,
          status AS Status";

        /// <summary>
        /// 语句语句
        /// </summary>
        private string m_depositSQL = "select a.* from DepositInfo a ";

        /// <summary>
        /// 语句语句
        /// </summary>
        private readonly string m_operatorSQL =
            @"select a.*
        from operators a";

        /// <summary>
        /// 构造函数
        /// </summary>
        public DepositInfoDao()
        {

        }

        /// <summary>
        /// 根据条件获取一条数据
        /// </summary>
        /// <param name="_query">押金查询对象</param>
        /// <returns>返回一个押金信息对象</returns>
        public SQLResult<DepositInfoData> SelectById(DepositInfoQuery _query)
        {
            // The connection stays open for both the deposit query and AttachOperator, which
            // reuses it.
            SQLResult<DepositInfoData> result = new SQLResult<DepositInfoData>();
            using (DbConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    SQLStatementData sqlData = this.GetSQL(_query, conn);
                    // Only a single row is taken from the result and mapped; if mapping gives
                    // null, the operator lookup is skipped.
                    DataRow row = ComEntitySQL.Select(sqlData.SQL, sqlData.Parameters, conn).Row;

                    result.Data = Table.ConvertRowToData<DepositInfoData>(row, m_depositMapping);
                    if (result.Data != null)
                    {
                        // Single-record mode: AttachOperator receives the deposit and a null list.
                        this.AttachOperator(result.Data, null, conn);
                    }
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from DepositInfoDao.SelectById():" + ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// 根据条件获取集合
        /// </summary>
        /// <param name="_query">押金查询对象</param>
        /// <returns>返回一个押金数据集合</returns>
        public SQLResult<List<DepositInfoData>> Select(DepositInfoQuery _query)
        {
            SQLResult<List<DepositInfoData>> result = new SQLResult<List<DepositInfoData>>();
            using (DbConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    SQLStatementData sqlData = this.GetSQL(_query, conn);
                    DataTable dt = ComEntityNpgsql.Select(sqlData.SQL, sqlData.Parameters, conn).Table;

                    result.Data = Table.ConvertTableToList<DepositInfoData>(dt, m_depositMapping);
                    if (result.Data != null)
                    {
                        // List mode: a null record and the mapped list; an empty list makes
                        // AttachOperator return without querying.
                        this.AttachOperator(null, result.Data, conn);
                    }
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from DepositInfoDao.Select():" + ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// 插入一条押金数据
        /// </summary>
        /// <param name="_depositInfoData">押金信息</param>
        public SQLResult<DepositInfoData> Insert(DepositInfoData _depositInfoData, NpgsqlTransaction _trans = null)
        {
            SQLResult<DepositInfoData> result = new SQLResult<DepositInfoData>();
            // hasTrans marks that this method opened the connection and transaction itself, and
            // only then does it commit and dispose them; a caller-supplied transaction is left
            // open for the caller to commit.
            bool hasTrans = false;
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                hasTrans = true;
            }

            try
            {
                // CreateDepositInfoRow also fills an empty CreateTime or UpdateTime on the passed
                // object, so the returned Data carries those times.
                DataRow row = CreateDepositInfoRow(_depositInfoData, "", null, _trans);
                ComEntityNpgsql.Insert(row, _trans);
                if (hasTrans)
                    _trans.Commit();

                // Data is the same object that was passed in.
                result.Data = _depositInfoData;
            }
            catch (Exception ex)
            {
                // The rollback also runs on a caller-supplied transaction, so on failure the
                // caller's earlier work in that transaction is undone as well.
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                result.ErrMessage = "error from DepositInfoDao.Insert()" + ex.Message;
            }
            finally
            {
                if (_trans != null)
                {
                    if(hasTrans)
                       _trans.Dispose();
                }
                if (conn != null)
                {
                    if (hasTrans)
                        conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// 根单号更改单据状态
        /// </summary>
        /// <param name="_orderNo">单据编号</param>
        public SQLResult<bool> UpdateStatus(string _orderNo)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = conn.BeginTransaction())
                {
                    try
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        // {0} is the escaped bill number and {1} the Refunded status as an int;
                        // every deposit with that BillNo is marked refunded, and a bill number
                        // that matches no row still counts as success.
                        stringBuilder.AppendFormat("update DepositInfo set Status = {1}, UpdateTime = now() " +
                        " where  BillNo='{0}'", EscapeSql(_orderNo), (int)DepositStatus.Refunded);
                        ComEntityBase.Execute(stringBuilder.ToString(), _trans);
                        _trans.Commit();

                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "error from DepositInfoDao.UpdateStatus()" + ex.Message;
                        // Failures here are also written to the essential log, whereas Insert only
                        // sets ErrMessage.
                        GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.EssentialLog);
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }              
            }
            return result;
        }


        /// <summary>
        /// 退押金
        /// </summary>
        /// <param name="_Id">押金记录标识</param>
        /// <param name="_refund">退款金额（正数）</param>
        public SQLResult<bool> UpdateRefundAmount(int _Id, decimal _refund)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = conn.BeginTransaction())
                {
                    try
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        // Math.Abs makes the refund positive, e.g. -30 and 30 both add 30. The
                        // CASE reads RefundAmount as it was before this update: with Amount 100
                        // and RefundAmount 40, refunding 60 gives 100-40-60=0 and Refunded, while
                        // refunding 30 leaves 30 and gives PartRefunded.
                        stringBuilder.AppendFormat(
                            @"update DepositInfo set RefundAmount=RefundAmount+{1}, 
                                                    Status = case when Amount-RefundAmount-{1}=0 then {2} else {3} end, 
                                                    UpdateTime = now() 
                                                    where Id= {0}",
                            _Id, System.Math.Abs(_refund), (int)DepositStatus.Refunded, (int)DepositStatus.PartRefunded);
                        ComEntityBase.Execute(stringBuilder.ToString(), _trans);
                        _trans.Commit();

                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "error from DepositInfoDao.UpdateRefundAmount()" + ex.Message;
                        GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.EssentialLog);
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Moves every deposit on bill billno to newBillno and to table DeskName, and sets BillType
        /// to 0.
        /// </summary>
        public SQLResult<bool> UpdateBillNo( string  DeskName ,string newBillno , string billno)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The argument order differs from the parameter order: {0} is the old bill
                        // number used in the WHERE, {1} the new bill number and {2} the table
                        // name.
                        string sql = string.Format("update DepositInfo set billno='{1}',tableno ='{2}' , UpdateTime = now(),BillType = 0 " +
                        " where billno= '{0}'", EscapeSql(billno), EscapeSql(newBillno), EscapeSql(DeskName));
                        ComEntityBase.Execute(sql, _trans);
                        _trans.Commit();

                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "error from DepositInfoDao.UpdateByBillNo()" + ex.Message;
                        GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.EssentialLog);
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 获取查询语句
        /// </summary>
        /// <param name="_query">查询对象</param>
        /// <param name="_conn">连接对象</param>
        /// <returns>返回SQLStatementData包</returns>
        private SQLStatementData GetSQL(DepositInfoQuery _query, DbConnection _conn)
        {
            // m_depositSQL has no placeholders, so TenantId does not change the text; tenant
            // filtering comes from GetFilter's parameter.
            string strSQL = string.Format(m_depositSQL, _query.TenantId);
            SQLFilterData sqlFilter = GetFilter(_query, _conn);

            if (sqlFilter != null && !string.IsNullOrEmpty(sqlFilter.Where))
            {
                strSQL = strSQL + " WHERE " + sqlFilter.Where;
            }


            // A non-empty OrderBy is used verbatim in place of the default a.Id ordering.
            if (_query != null && !string.IsNullOrEmpty(_query.OrderBy))
            {
                strSQL = strSQL + " Order By " + _query.OrderBy;
            }
            else
            {
                strSQL = strSQL + " Order By a.Id";
            }

            SQLStatementData sql = new SQLStatementData();
            sql.SQL = strSQL;


            if (sqlFilter != null)
            {
                sql.Parameters = sqlFilter.Parameters;
            }

            return sql;
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <param name="_query">查询对象</param>
        /// <param name="_conn">连接对象</param>
        /// <returns>返回SQLFilterData包</returns>
        private SQLFilterData GetFilter(DepositInfoQuery _query, DbConnection _conn)
        {
            if (_query == null)
            {
                return null;
            }

            SQLFilterData sqlFilter = new SQLFilterData();
            StringBuilder stringBuilder = new StringBuilder();
            // Where is appended verbatim and must be a complete condition on alias a.
            if (!string.IsNullOrEmpty(_query.Where))
            {
                stringBuilder.Append(" and " + _query.Where);
            }
            
            sqlFilter.Parameters.Add(new NpgsqlParameter("@tenantId", _query.TenantId));
            stringBuilder.Append(" and a.tenantId = @tenantId");

            // Unless QueryAll is set, results are limited to records whose IsSourceBill equals the
            // query's value.
            if (!_query.QueryAll)
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@isSourceBill", _query.IsSourceBill));
                stringBuilder.Append(" and a.isSourceBill = @isSourceBill");
            }

            // A BranchId of zero or less means all branches.
            if (_query.BranchId > 0)
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@branchId", _query.BranchId));
                stringBuilder.Append(" and a.branchId = @branchId");
            }

            if (!string.IsNullOrEmpty(_query.BillNo))
            {
                // LIKE with % on both sides matches any bill number containing the text, e.g.
                // "A12" matches "XA123"; EscapeSql doubles any quotes so the value stays inside
                // the literal.
                stringBuilder.AppendFormat(" and a.billNo like '%{0}%'", EscapeSql(_query.BillNo));
            }

            if (!string.IsNullOrEmpty(_query.BillNos))
            {
                // BillNos is spliced into the IN list exactly as given, so it must already be SQL
                // list text, such as quoted bill numbers separated by commas.
                stringBuilder.AppendFormat(" and a.billNo in ({0})", _query.BillNos);
            }

            if (!string.IsNullOrEmpty(_query.TableNo))
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@tableNo", _query.TableNo));
                stringBuilder.Append(" and a.tableNo = @tableNo");
            }

            if (!string.IsNullOrEmpty(_query.FromDate))
            {
                // Only the first ten characters, the yyyy-MM-dd part, are kept, so a shorter value
                // throws. Because to_char produces the same fixed-width form, comparing the two as
                // text orders them by date, and the bound is inclusive.
                sqlFilter.Parameters.Add(new NpgsqlParameter("@fromDate", _query.FromDate.Substring(0, 10)));
                stringBuilder.Append(" and to_char(a.CreateTime, 'yyyy-mm-dd') >= @fromDate ");
            }

            if (!string.IsNullOrEmpty(_query.ToDate))
            {
                sqlFilter.Parameters.Add(new NpgsqlParameter("@toDate", _query.ToDate.Substring(0, 10)));
                // Times are dropped before comparing, so every record created on the ToDate day is
                // included.
                stringBuilder.Append(" and to_char(a.CreateTime, 'yyyy-mm-dd') <= @toDate ");
            }

            if (_query.Action == "transfer")
            {
                // A transfer returns only deposits that are not fully refunded and still have a
                // balance left, e.g. Amount 100 with RefundAmount 40 qualifies, while Amount 100
                // with RefundAmount 100 does not.
                stringBuilder.AppendFormat(" and a.status <> {0} and a.amount-a.refundAmount > 0 ", (int)DepositStatus.Refunded);
            }

            string str = stringBuilder.ToString();

            // The tenant condition is always appended, so str is never empty here; Substring(4)
            // strips the leading " and" so the text can follow WHERE.
            if (str != "")
            {
                str = str.Substring(4);
            }

            sqlFilter.Where = str;

            return sqlFilter;
        }

        /// <summary>
        /// 创建押金对象
        /// </summary>
        /// <param name="_depositInfoData">押金信息对象</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库事务</param>
        /// <param name="_exFields">扩展字段</param>
        /// <returns>返回一个押金行</returns>
        private DataRow CreateDepositInfoRow(DepositInfoData _depositInfoData, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            // CreateRow supplies an empty row shaped like the DepositInfo table; Id is not set in
            // this method.
            DataRow row = ComEntityBase.CreateRow("DepositInfo", _conn, _trans);

            // A missing time defaults to the current local time in yyyy-MM-dd HH:mm:ss form and is
            // written back to the passed object, which the caller sees afterwards.
            _depositInfoData.CreateTime = string.IsNullOrEmpty(_depositInfoData.CreateTime) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : _depositInfoData.CreateTime;
            _depositInfoData.UpdateTime = string.IsNullOrEmpty(_depositInfoData.UpdateTime) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : _depositInfoData.UpdateTime;

            // RemoveColumns gets the row's table and _exFields before any value is set; Insert
            // passes an empty string.
            SysTool.RemoveColumns(row.Table, _exFields);

            Table.SetValue(row, "TenantId", _depositInfoData.TenantId);
            Table.SetValue(row, "BranchId", _depositInfoData.BranchId);
            Table.SetValue(row, "BillNo", _depositInfoData.BillNo);
            Table.SetValue(row, "TableNo", _depositInfoData.TableNo);
            Table.SetValue(row, "Amount", _depositInfoData.Amount);
            Table.SetValue(row, "OperCode", _depositInfoData.OperCode);
            Table.SetValue(row, "CreateTime", _depositInfoData.CreateTime);
            Table.SetValue(row, "UpdateTime", _depositInfoData.UpdateTime);
            Table.SetValue(row, "Status", _depositInfoData.Status);
            Table.SetValue(row, "IsSourceBill", _depositInfoData.IsSourceBill);
            Table.SetValue(row, "PaymentId", _depositInfoData.PaymentId);
            Table.SetValue(row, "PaymentCode", _depositInfoData.PaymentCode);
            Table.SetValue(row, "PaymentName", _depositInfoData.PaymentName);
            Table.SetValue(row, "PayCardNo", _depositInfoData.PayCardNo);
            Table.SetValue(row, "RefundAmount", _depositInfoData.RefundAmount);
            // BillType is written on insert, and UpdateBillNo later resets it to 0.
            Table.SetValue(row, "BillType", _depositInfoData.BillType);

            return row;
        }

        /// <summary>
        /// 附加操作员
        /// </summary>
        /// <param name="_depositInfoData">押金信息对象</param>
        /// <param name="_list">押金信息集合</param>
        /// <param name="_conn">数据库连接</param>
        private void AttachOperator(DepositInfoData _depositInfoData, List<DepositInfoData> _list, DbConnection _conn)
        {
            // Callers pass exactly one of the two; when the record is null the list must be
            // non-null, and an empty list returns without querying.
            if (_depositInfoData == null && _list.Count == 0)
            {
                return;
            }

            string where;
            // Single mode matches the operator by tenant and by escaped code.
            if (_depositInfoData != null)
            {
                where = string.Format("a.tenantid={0} and a.code='{1}'",
                    _depositInfoData.TenantId,
                   EscapeSql(_depositInfoData.OperCode));
            }
            else
            {
                // List mode matches on the OperCode values gathered by Entity.GetIDS and has no
                // tenant condition.
                var names = Entity.GetIDS(_list, "OperCode", true);
                where = string.Format("a.code in ({0})", names);
            }

            DataTable dt = ComEntityBase.Select(m_operatorSQL +
               " where " + where, _conn, false)
               .Table;
            var ops = Table.ConvertTableToList<OperatorData>(dt, m_operatorMapping);

            // When no operator is found, OperName keeps its previous value.
            if (ops != null && ops.Count > 0)
            {
                if (_depositInfoData != null)
                {
                    // The Name of the first operator returned is used.
                    _depositInfoData.OperName = ops.FirstOrDefault().Name;
                }
                else
                {
                    foreach (var data in _list)
                    {
                        // Each deposit gets the name of the operator whose Code equals its
                        // OperCode, or an empty string when none matches.
                        data.OperName = ops.FirstOrDefault(x => x.Code == data.OperCode) != null ? ops.FirstOrDefault(x => x.Code == data.OperCode).Name : string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// 转义语句中的字符串值
        /// </summary>
        /// <param name="_value">字符串值</param>
        /// <returns>返回转义后的值</returns>
        private static string EscapeSql(string _value)
        {
            // Doubling each single quote keeps the value inside a quoted SQL literal, e.g. O'Hara
            // becomes O''Hara; null stays null, which string.Format renders as an empty string.
            return _value == null ? null : _value.Replace("'", "''");
        }
    }
}
