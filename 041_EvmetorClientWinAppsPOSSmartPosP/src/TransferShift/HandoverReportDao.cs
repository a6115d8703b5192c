/*
 * Reads shift-handover figures for one operator from the local PostgreSQL store through Npgsql,
 * drawing on bills (offbillinfo with its sale and pay flows), member savings flows (SavingFlows)
 * and deposits (DepositInfo). Each public method takes a TransferShiftQuery and writes its tenant,
 * branch, operator and begin/end times into SQL text with string.Format or interpolation. It then
 * runs that text on a connection from SysConnection through ComEntityNpgsql or ComEntityBase and
 * maps the rows to report types. Failures in running or mapping a query are caught and returned as
 * ErrMessage on the SQLResult instead of being thrown. The methods share no state, so callers may
 * use them in any order; EscapeSql is the only helper.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.TransferShift
{
    /// <summary>
    /// Holds no fields: each method builds its SQL from its argument alone, gets its own connection
    /// and returns a SQLResult. Time windows include both ends, written as &gt;= and &lt;= or
    /// BETWEEN against times formatted as yyyy-MM-dd HH:mm:ss. A row stamped exactly at EndOperDate
    /// to the second is included. Fractions of a second in the query times are dropped by the
    /// format, so an end time of 23:59:59.900 becomes 23:59:59 and a row at 23:59:59.5 falls
    /// outside.
    /// </summary>
    public class HandoverReportDao
    {
        /// <summary>
        /// 根据交接班条件获取营业时间
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<TransferOperDateData> SelectOperDateItem(TransferShiftQuery _transferShiftQuery)
        {
            // Finds the operator's earliest and latest activity in the window across bills
            // (BillDate), savings flows (OperDate) and deposits (createtime). Each UNION ALL
            // branch yields one Min/Max row, and the outer Min/Max picks the extremes. MIN and MAX
            // skip NULLs, so a source with no matching rows does not affect the result, and if no
            // source matches, both times come back NULL. Example: bills from 09:05 to 17:40,
            // savings from 08:50 to 12:00 and no deposits give 08:50 and 17:40.
            SQLResult<TransferOperDateData> sqlResult = new SQLResult<TransferOperDateData>();
            // The connection is obtained before the try, so a failure while getting it reaches the
            // caller instead of ErrMessage; the finally below releases it once the try has been
            // entered.
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // One extra OR clause per source table, because each table names its operator
                // column differently (payoperid, OperId, opercode). Each clause sits inside the
                // parentheses around that table's operator test, so the tenant, branch and date
                // conditions still bind every row.
                var payoperid = "";
                var payoperid1 = "";
                var payoperid2 = "";
                // Only for operator code 1001 does the bill source also accept bills whose
                // payoperid is null or 0; the savings and deposit branches are not widened by this
                // test.
                if (_transferShiftQuery.OperCode == "1001")
                {
                    payoperid = " or ob.payoperid is null or ob.payoperid = 0";
                }
                // In handover-time mode each source accepts any row with a non-null operator
                // column, so the times span every operator's activity in the window. The bill
                // clause is appended with +=, which keeps the 1001 terms; with both set, payoperid
                // null, 0 and any other value all match.
                if (_transferShiftQuery.IsHandoverTime)
                {
                    payoperid += " or ob.payoperid is not null ";
                    // payoperid1 and payoperid2 stay empty outside handover-time mode, so the
                    // savings and deposit branches then match this operator only.
                    payoperid1 = "or ob.OperId is not null ";
                    payoperid2 = "or ob.opercode is not null ";
                }
                // Format indices are positional, so tenant, branch and the two formatted times are
                // passed again for each UNION branch ({0}-{5}, {6}-{11}, {12}-{17}). The bill and
                // savings branches compare OperId as quoted text, while the deposit branch
                // compares the escaped OperCode. Both fields of the query therefore decide which
                // rows each source contributes.
                string sql = string.Format(@"select Min(a.OperFirstTime) as OperFirstTime, Max(a.OperEndTime) as OperEndTime
                            from(
                            select Min(ob.BillDate) as OperFirstTime, Max(ob.BillDate) as OperEndTime
                             from offbillinfo ob
                            where ob.TenantId = {0}
                                            and ob.BranchId = {1}
                                            and (ob.payoperid = '{2}' {3}) and ob.BillDate >= '{4}' and ob.BillDate <= '{5}'
                              union all
                            select Min(ob.OperDate) as OperFirstTime, Max(ob.OperDate) as OperEndTime
                             from SavingFlows ob
                            where ob.TenantId = {6}
                                            and ob.BranchId = {7}
                                            and (ob.OperId = '{8}' {9}) and ob.OperDate >= '{10}' and ob.OperDate <= '{11}'
                            union all
                            select Min(ob.createtime) as OperFirstTime, Max(ob.createtime) as OperEndTime
                             from DepositInfo ob
                            where ob.TenantId = {12}
                            and ob.BranchId = {13}
                            and (ob.opercode = '{14}' {15}) and ob.createtime >= '{16}' and ob.createtime <= '{17}')a;",
                            _transferShiftQuery.TenantId,
                            _transferShiftQuery.BranchId,
                            _transferShiftQuery.OperId,
                            payoperid,
                            _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            _transferShiftQuery.TenantId,
                            _transferShiftQuery.BranchId,
                            _transferShiftQuery.OperId,
                            payoperid1,
                            _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            _transferShiftQuery.TenantId,
                            _transferShiftQuery.BranchId,
                            EscapeSql(_transferShiftQuery.OperCode),
                            payoperid2,
                            _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));

                // An aggregate with no GROUP BY yields exactly one row even when nothing matches,
                // so there is always a single row here, possibly with NULL columns.
                DataRow dr = ComEntityNpgsql.Select(sql, cn).Row;
                // The SQL aliases OperFirstTime and OperEndTime are the column names this row
                // carries into the conversion to TransferOperDateData, so they must stay in step
                // with that type.
                sqlResult.Data = Table.ConvertRowToData<TransferOperDateData>(dr);
            }
            catch (Exception ex)
            {
                // On any exception Data is not assigned here and the message gets a fixed prefix
                // naming the method, so callers should check ErrMessage before using Data.
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectOperDateItem():" + ex.Message;
            }
            finally
            {
                // Disposing in finally releases the connection whether the query succeeded or
                // threw.
                cn.Dispose();
            }
            return sqlResult;
        }

        /// <summary>
        /// Totals markdowns on this operator's bills: each sale line priced above zero but below
        /// its original price adds (OriginalPrice - SalePrice) * SaleQty. Example: original 10,
        /// sale 8 and quantity 3 add 6. Lines sold at 0 are excluded here and fall to the free and
        /// gift queries. PayCount uses count(distinct ob.Id) because the join repeats a bill once
        /// per qualifying line, so a bill with three discounted lines counts once. Bills are chosen
        /// by OperCode, not OperId.
        /// </summary>
        public SQLResult<CategorySaleData> SelectDiscountItem(TransferShiftQuery _transferShiftQuery)
        {
            SQLResult<CategorySaleData> sqlResult = new SQLResult<CategorySaleData>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = string.Format(@"select 
                                    count(distinct ob.Id) as PayCount, 
                                    SUM((os.OriginalPrice - os.SalePrice)*os.SaleQty) as PayAmt
                                from offBillInfo ob 
                                inner join offSaleFlows os 
                                    on os.TenantId = ob.TenantId and os.BillNo = ob.BillNo 
                                where os.SalePrice > 0 and os.OriginalPrice > os.SalePrice
and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'",
                            _transferShiftQuery.TenantId,
                            _transferShiftQuery.BranchId,
                            EscapeSql(_transferShiftQuery.OperCode),
                            _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));

                // With no matching lines the single aggregate row has PayCount 0 and a NULL
                // PayAmt, since SUM over no rows is NULL.
                DataRow dr = ComEntityNpgsql.Select(sql, cn).Row;
                sqlResult.Data = Table.ConvertRowToData<CategorySaleData>(dr);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectDiscountItem():" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }
        /// <summary>
        /// Covers bills whose SaleMoney is 0. It sums OriginalPrice * SaleQty over their lines with
        /// ParentNo 0 and counts those bills once each. Example: a zero-total bill with lines of 12
        /// x 1 and 5 x 2 gives PayCount 1 and PayAmt 22; lines with a non-zero ParentNo add
        /// nothing.
        /// </summary>
        public SQLResult<CategorySaleData> SelectFreeItem(TransferShiftQuery _transferShiftQuery)
        {
            SQLResult<CategorySaleData> sqlResult = new SQLResult<CategorySaleData>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = string.Format(@"select 
                                count(distinct ob.Id) as PayCount, 
                                SUM(os.OriginalPrice * os.SaleQty) as PayAmt
                            from offBillInfo ob 
                            inner join offSaleFlows os 
                                on os.TenantId = ob.TenantId and os.BillNo = ob.BillNo 
                            where ob.SaleMoney = 0 and os.ParentNo = 0  
and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'",
                            _transferShiftQuery.TenantId,
                            _transferShiftQuery.BranchId,
                            EscapeSql(_transferShiftQuery.OperCode),
                            _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));

                DataRow dr = ComEntityNpgsql.Select(sql, cn).Row;
                sqlResult.Data = Table.ConvertRowToData<CategorySaleData>(dr);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectFreeItem():" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }
        /// <summary>
        /// Counterpart to SelectFreeItem for bills that did take money (SaleMoney &gt; 0). It picks
        /// their lines with ParentNo 0, a positive OriginalPrice and a SalePrice of 0, and values
        /// them at OriginalPrice * SaleQty. Example: a bill of 50 holding one 6 x 2 line sold at 0
        /// adds PayAmt 12 and PayCount 1. The SQL has no GROUP BY, so the table holds a single row.
        /// </summary>
        public SQLResult<List<CategorySaleData>> SelectGivingItem(TransferShiftQuery _transferShiftQuery)
        {
            SQLResult<List<CategorySaleData>> sqlResult = new SQLResult<List<CategorySaleData>>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = string.Format(@"select 
                                count(distinct ob.Id) as PayCount, 
                                SUM(os.OriginalPrice * os.SaleQty) as PayAmt
                            from offBillInfo ob 
                            inner join offSaleFlows os 
                                on os.TenantId = ob.TenantId and os.BillNo = ob.BillNo 
                            where ob.SaleMoney > 0 and os.ParentNo = 0 and os.OriginalPrice > 0 and os.SalePrice = 0 
and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'",
                            _transferShiftQuery.TenantId,
                            _transferShiftQuery.BranchId,
                            EscapeSql(_transferShiftQuery.OperCode),
                            _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));

                // Read as a table and converted to a list, unlike the Row-based free and discount
                // queries; the table still has its one aggregate row when nothing matched, with
                // PayCount 0 and PayAmt NULL.
                DataTable dt = ComEntityNpgsql.Select(sql, cn).Table;
                sqlResult.Data = Table.ConvertTableToList<CategorySaleData>(dt);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectGivingColumn():" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }

        /// <summary>
        /// Groups pay flows with PayFlag 1 by payment name, one row per name, with the number of
        /// distinct bills and the summed PayAmt. The flag legend in PayFlowsSumNew lists 1 as 四舍五入
        /// (rounding). The tenant, branch, operator-code and date filters apply to the bill, and
        /// pay flows join to it on BillNo.
        /// </summary>
        public SQLResult<List<CategorySaleData>> SelectEraseColumn(TransferShiftQuery _transferShiftQuery)
        {
            SQLResult<List<CategorySaleData>> sqlResult = new SQLResult<List<CategorySaleData>>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = string.Format(@"select 
                                    count(distinct op.BillNo) as PayCount, 
                                    SUM(op.PayAmt) as PayAmt,
                                    op.PaymentName as TypeName
                                from offbillinfo ob
                                inner join offPayFlows op
                                    on op.BillNo = ob.BillNo
    where op.PayFlag = 1 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'
                                group by op.PaymentName",
                            _transferShiftQuery.TenantId,
                            _transferShiftQuery.BranchId,
                            EscapeSql(_transferShiftQuery.OperCode),
                            _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));

                // A window with no flag-1 flows yields an empty table, since GROUP BY over no rows
                // returns no groups.
                DataTable dt = ComEntityNpgsql.Select(sql, cn).Table;
                sqlResult.Data = Table.ConvertTableToList<CategorySaleData>(dt);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectEraseColumn():" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }
        /// <summary>
        /// 找零
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<CategorySaleData>> SelectChangeColumn(TransferShiftQuery _transferShiftQuery)
        {
            // Reports change given on sales: only SaleType 0 bills and PayFlag 2 flows, grouped by
            // payment name. The CASE keeps negative amounts and turns the rest into 0, yet
            // PayCount still counts every bill with a flag-2 flow. Example: one bill with -5 and
            // another with +3 under the same name give PayCount 2 and PayAmt -5.
            SQLResult<List<CategorySaleData>> sqlResult = new SQLResult<List<CategorySaleData>>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = string.Format(@"select 
                                    count(distinct op.BillNo) as PayCount, 
                                    SUM(case when op.PayAmt < 0 then op.PayAmt
                                    else 0 end ) as PayAmt,
                                    op.PaymentName as TypeName
                                from offbillinfo ob
                                inner join offPayFlows op
                                    on op.BillNo = ob.BillNo
    where ob.SaleType = 0 and op.PayFlag = 2 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'
                                group by op.PaymentName",
                             _transferShiftQuery.TenantId,
                             _transferShiftQuery.BranchId,
                             EscapeSql(_transferShiftQuery.OperCode),
                             _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                             _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));

                DataTable dt = ComEntityNpgsql.Select(sql, cn).Table;
                sqlResult.Data = Table.ConvertTableToList<CategorySaleData>(dt);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectEraseColumn():" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }
        /// <summary>
        /// Sums every pay flow on SaleType 0 bills by payment name with no PayFlag filter, so
        /// change, rounding and other flagged flows net into the same total. PayCount is
        /// count(ob.Id) without DISTINCT and therefore counts flows. Example: a bill paid 50 in
        /// cash with -5 change under the same name gives PayCount 2 and PayAmt 45.
        /// </summary>
        public SQLResult<List<CategorySaleData>> SelectSaleColumn(TransferShiftQuery _transferShiftQuery)
        {
            SQLResult<List<CategorySaleData>> sqlResult = new SQLResult<List<CategorySaleData>>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = string.Format(@"select 
                                count(ob.Id) as PayCount, 
                                SUM(op.PayAmt) as PayAmt,
                                op.PaymentName as TypeName
                            from offbillinfo ob
                            inner join offPayFlows op
                                on op.BillNo = ob.BillNo
    where ob.SaleType = 0 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'
                                group by op.PaymentName",
                              _transferShiftQuery.TenantId,
                              _transferShiftQuery.BranchId,
                              EscapeSql(_transferShiftQuery.OperCode),
                              _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                              _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));

                DataTable dt = ComEntityNpgsql.Select(sql, cn).Table;
                sqlResult.Data = Table.ConvertTableToList<CategorySaleData>(dt);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectSaleColumn():" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }
        /// <summary>
        /// Return bills (SaleType 1) by payment name. PayFlag 0 amounts are added as stored,
        /// PayFlag 2 amounts are added with their sign flipped, and other flags add 0, while
        /// PayCount counts distinct bills. Example: flows of -30 (flag 0) and -2 (flag 2) on one
        /// return give PayAmt -28 and PayCount 1.
        /// </summary>
        public SQLResult<List<CategorySaleData>> SelectReturnColumn(TransferShiftQuery _transferShiftQuery)
        {
            SQLResult<List<CategorySaleData>> sqlResult = new SQLResult<List<CategorySaleData>>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = string.Format(@"select 
                                count(distinct op.BillNo) as PayCount, 
                                SUM(case when op.PayFlag = 0 then op.PayAmt
                                         when op.PayFlag = 2 then -op.PayAmt
                                else 0 end ) as PayAmt,
                                op.PaymentName as TypeName
                            from offbillinfo ob
                            inner join offPayFlows op
                                on op.BillNo = ob.BillNo
    where ob.SaleType = 1 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'
                                group by op.PaymentName",
             _transferShiftQuery.TenantId,
             _transferShiftQuery.BranchId,
             EscapeSql(_transferShiftQuery.OperCode),
             _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
             _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));

                DataTable dt = ComEntityNpgsql.Select(sql, cn).Table;
                sqlResult.Data = Table.ConvertTableToList<CategorySaleData>(dt);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectReturnColumn():" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }
        /// <summary>
        /// Member savings flows with TransType 1 for this operator, summing RealAmount per payment.
        /// The LEFT JOIN keeps flows whose PaymentId has no Payments row; those fall into one group
        /// with a NULL TypeName. PayCount counts distinct flow ids, so each flow counts once.
        /// </summary>
        public SQLResult<List<CategorySaleData>> SelectSavingColumn(TransferShiftQuery _transferShiftQuery)
        {
            SQLResult<List<CategorySaleData>> sqlResult = new SQLResult<List<CategorySaleData>>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = string.Format(@"SELECT
                                COUNT(DISTINCT ob.Id) as PayCount, 
                                SUM(ob.RealAmount) as PayAmt,
                                p.Name as TypeName                              
                            FROM SavingFlows ob 
                            LEFT JOIN Payments p 
                                ON ob.PaymentId = p.Id 
where ob.TransType = 1 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperId = '{2}' and ob.OperDate >= '{3}' and ob.OperDate <= '{4}'
                            GROUP BY p.Name ",
                              _transferShiftQuery.TenantId,
                              _transferShiftQuery.BranchId,
                              _transferShiftQuery.OperId,
                              _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                              _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // Savings are filtered by OperId, the same field the savings branch of
                // SelectOperDateItem uses, whereas the bill queries above filter by OperCode.
                DataTable dt = ComEntityNpgsql.Select(sql, cn).Table;
                sqlResult.Data = Table.ConvertTableToList<CategorySaleData>(dt);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectSavingColumn():" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }
        /// <summary>
        /// Same shape as SelectSavingColumn, but for TransType 5 flows; the two differ only in that
        /// constant, so changes to grouping or filters usually belong in both.
        /// </summary>
        public SQLResult<List<CategorySaleData>> SelectSavingReturnColumn(TransferShiftQuery _transferShiftQuery)
        {
            SQLResult<List<CategorySaleData>> sqlResult = new SQLResult<List<CategorySaleData>>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = string.Format(@"SELECT
                                COUNT(DISTINCT ob.Id) as PayCount, 
                                SUM(ob.RealAmount) as PayAmt,
                                p.Name as TypeName                              
                            FROM SavingFlows ob 
                            LEFT JOIN Payments p 
                                ON ob.PaymentId = p.Id 
where ob.TransType = 5 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperId = '{2}' and ob.OperDate >= '{3}' and ob.OperDate <= '{4}'
                            GROUP BY p.Name ",
                             _transferShiftQuery.TenantId,
                             _transferShiftQuery.BranchId,
                             _transferShiftQuery.OperId,
                             _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                             _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // When no TransType 5 flows fall in the window the grouped query returns no rows,
                // giving an empty table.
                DataTable dt = ComEntityNpgsql.Select(sql, cn).Table;
                sqlResult.Data = Table.ConvertTableToList<CategorySaleData>(dt);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectSavingReturnColumn():" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }
        /// <summary>
        /// Measures the bonus on TransType 1 savings: only flows where SavingAmount exceeds
        /// RealAmount count, and each adds SavingAmount - RealAmount. Example: 120 credited for 100
        /// paid adds 20, while a flow of 100 for 100 is left out, so every group's PayAmt is
        /// positive.
        /// </summary>
        public SQLResult<List<CategorySaleData>> SelectSaveGivingColumn(TransferShiftQuery _transferShiftQuery)
        {
            SQLResult<List<CategorySaleData>> sqlResult = new SQLResult<List<CategorySaleData>>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = string.Format(@"SELECT
                                                COUNT(DISTINCT ob.Id) as PayCount, 
                                                SUM(ob.SavingAmount - ob.RealAmount) as PayAmt,
                                                p.Name AS TypeName                              
                                            FROM SavingFlows ob 
                                            LEFT JOIN Payments p 
                                                ON ob.PaymentId=p.Id 
                                            where ob.SavingAmount > ob.RealAmount and ob.TransType = 1  
                            and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperId = '{2}' and ob.OperDate >= '{3}' and ob.OperDate <= '{4}'
                                            GROUP BY p.Name",
                              _transferShiftQuery.TenantId,
                              _transferShiftQuery.BranchId,
                              _transferShiftQuery.OperId,
                              _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                              _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));

                DataTable dt = ComEntityNpgsql.Select(sql, cn).Table;
                sqlResult.Data = Table.ConvertTableToList<CategorySaleData>(dt);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectSaveGivingColumn():" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }
        /// <summary>
        /// Counts this operator's sale bills (SaleType 0) in the window by OperCode, one per
        /// offbillinfo row. It runs through ComEntityBase.Select with extra null and false
        /// arguments rather than ComEntityNpgsql, and reads the first cell of the returned table.
        /// </summary>
        public SQLResult<int> SelectSaleCount(TransferShiftQuery _transferShiftQuery)
        {
            SQLResult<int> sqlResult = new SQLResult<int>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                DataTable dt = ComEntityBase.Select(string.Format(@"
                        select  count(ob.Id) as SaleCount
                        from    offbillinfo ob
                        where   ob.SaleType = 0
                                and ob.TenantId = {0}
                                and ob.BranchId = {1}
                                and ob.OperCode = '{2}'
                                and ob.BillDate >= '{3}'
                                and ob.BillDate <= '{4}'
        ",
                            _transferShiftQuery.TenantId,
                            _transferShiftQuery.BranchId,
                            EscapeSql(_transferShiftQuery.OperCode),
                            _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"))
                                                                    , null
                                                                    , cn, false).Table;
                // COUNT without GROUP BY always yields one row, so Rows[0] exists and reads 0 when
                // no bill matches. COUNT returns a bigint whose text is parsed into an int; if
                // parsing fails, as for a count above Int32.MaxValue, Data is not assigned and no
                // error message is set.
                int count = 0;
                if (Int32.TryParse(dt.Rows[0][0].ToString(), out count))
                {
                    sqlResult.Data = count;
                }
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from TransferShiftDao.SelectSaleCount():" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }
        #region
        /// <summary>
        /// Marked obsolete with error set to true, so any call site fails to compile, and the
        /// message points to PayFlowsSumNew.
        /// </summary>
        [Obsolete("使用PayFlowsSumNew", true)]
        public SQLResult<List<HandoverData>> PayFlowsSum(TransferShiftQuery _transferShiftQuery)
        {
            // Builds per-payment totals by full-outer-joining sale pay flows, grouped per bill and
            // payment with PayFlag 1 left out, to member savings of TransType 1 or 5 grouped per
            // payment. SaleCount adds 1 for an ordinary bill, -1 for a return whose quantity
            // cancels its source bill, and 0 for a partial return. Example: a source saleqty of 3
            // with a return total of -3 gives -1. Because the WHERE tests pf.PayFlag<>1, bills
            // with no pay flow drop out, as NULL<>1 is not true.
            SQLResult<List<HandoverData>> sqlResult = new SQLResult<List<HandoverData>>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();

            // {2} is the escaped OperCode for the bill filter, {3} is OperId written bare for the
            // savings filter, and {4} and {5} bound both BETWEEN ranges.
            string sql = string.Format(@"
                        SELECT      COALESCE(sale.TenantId,member.TenantId) as TenantId,
                                    COALESCE(sale.BranchId,member.BranchId) as BranchId,
                                    --sale.PaymentId,
                                    COALESCE(sale.PayName,member.name)as PaymentName,
                                    SUM(sale.IncomeMoney) AS SaleAmt,
                                    --SUM(sale.TangMoney) AS TangMoney,
                                    --SUM(sale.TakeMoney) AS TakeMoney,
                                    COALESCE(member.RealAmount, 0) AS SavingAmt,
                                    SUM(case when returnqty is NULL and saleqty is NULL then 0 when returnqty <0 and (saleqty + returnqty) =0 then -1  when returnqty <0 and (saleqty + returnqty) >0 then 0 else 1 end) AS SaleCount,
                                    COALESCE(member.RechargeCount, 0) AS SavingCount,
                                    SUM(sale.Number) AS Number
                          FROM      ( SELECT      sm.TenantId,
                                                  sm.BranchId,
                                                  pf.PaymentId,
                                                  p.Name AS PayName,
                                                  sm.Id AS masterId,
                                                  pf.PayAmt AS IncomeMoney,
                                                  (case when sm.saletype =1  then (select sum(sff.saleqty) from offsaleflows sff where sff.billno =sm.sourcebillno) else  0 end) as saleqty,
												  (case when  sm.saletype =1  then sum(sf.saleqty) else 0 end) as returnqty,
                                                  SUM(CASE
                                                           WHEN sm.FromType IN ( 0, 1, 5, 6 ) THEN pf.PayAmt
                                                           ELSE 0 END) AS TangMoney,
                                                  SUM(CASE
                                                           WHEN sm.FromType IN ( 3, 4 ) THEN pf.PayAmt
                                                           ELSE 0 END) AS TakeMoney,
                                                  SUM(COALESCE(sm.consumercount, 1)) AS Number
                                        FROM      offbillinfo sm
                                        LEFT JOIN offsaleflows sf
                                          ON sm.billno    = sf.billno
                                         AND sm.TenantId  = sf.TenantId
                                        LEFT JOIN offpayflows pf
                                          ON pf.billno  = sm.billno
                                        LEFT JOIN Payments p
                                          ON pf.PaymentId = p.Id
                                       WHERE      sm.TenantId = {0}
                                         AND      sm.BranchId      = {1}
                                         AND      sm.opercode      = '{2}'
                                         AND      sm.billdate BETWEEN '{4}' AND '{5}'
                                         AND	  pf.PayFlag<>1
                                       GROUP BY sm.TenantId,
                                                sm.BranchId,
                                                pf.PaymentId,
                                                p.Name,
                                                sm.Id,
                                                pf.PayAmt) sale
                          full outer JOIN ( SELECT      sf.TenantId,
                                                  sf.BranchId,
                                                  sf.PaymentId,
                                                  p.Name,
                                                  COUNT(sf.Id) AS RechargeCount,
                                                  SUM(sf.RealAmount) AS RealAmount
                                        FROM      SavingFlows sf
                                        LEFT JOIN Payments p
                                          ON p.Id = sf.PaymentId
                                       WHERE      sf.TenantId = {0}
                                         AND      sf.BranchId      = {1}
                                         AND      sf.operid        = {3}
                                         AND      sf.TransType IN ( 1, 5 )
                                         AND     (sf.State IS NULL OR sf.State<>1)
                                         AND      sf.OperDate BETWEEN '{4}' AND '{5}'
                                         AND     (sf.OnLineId IS NULL OR sf.OnLineId=0)
                                       GROUP BY sf.TenantId,
                                                sf.BranchId,
                                                sf.PaymentId,
                                                p.Name) member
                            ON sale.TenantId    = member.TenantId
                           AND member.BranchId  = sale.BranchId
                           AND member.PaymentId = sale.PaymentId
                         GROUP BY sale.TenantId,
                                  sale.BranchId,
                                  sale.PaymentId,
                                  sale.PayName,
                                  member.RechargeCount,
                                  member.RealAmount,
                                  member.name,
                                  member.BranchId,
                                  member.TenantId",
                           _transferShiftQuery.TenantId,
                           _transferShiftQuery.BranchId,
                           EscapeSql(_transferShiftQuery.OperCode),
                           _transferShiftQuery.OperId,
                           _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                           _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
            // Wraps the query so that payment rows whose sale and savings amounts are both 0 are
            // dropped before mapping.
            sql = string.Format(" select * from ( {0} ) t where (t.saleamt <>0 or t.savingamt<>0)", sql);

            try
            {
                DataTable dt = ComEntityNpgsql.Select(sql, cn).Table;
                sqlResult.Data = Table.ConvertTableToList<HandoverData>(dt);
            }
            catch (Exception ex)
            {
                // The SQL is formatted before this try, so only failures from running the query or
                // mapping it reach this catch.
                sqlResult.ErrMessage = "error from HandoverReportDao.PayFlowsSum()" + ex.Message;
            }
            return sqlResult;
        }
        #endregion

        /// <summary>
        /// 获取交接班数据 收入金额
        /// </summary>
        /// <param name="_transferShiftQuery">_transferShiftQuery</param>
        /// <param name="billNoList">billNoList</param>
        /// <param name="p">充值及押金金额比例</param>
        /// <returns></returns>
        public SQLResult<List<HandoverData>> PayFlowsSumNew(TransferShiftQuery _transferShiftQuery, List<string> billNoList = null, decimal p = 1)
        {
            // Produces one HandoverData per payment name for the shift, combining bill payments,
            // order counts, member savings and deposits. The pieces are built as separate SQL
            // strings, nested by text into one query, run once and mapped to a list. Amount
            // columns from a missing source are COALESCEd to 0 before they are added.
            var billNoWhere = "";
            var divideSql = "";
            // Each billNoList item is pasted verbatim after "sm.billno in", so it must already be
            // a parenthesised SQL list, and the items are joined with OR. Example: items
            // ('A1','A2') and ('B7') give AND (sm.billno in ('A1','A2') OR sm.billno in ('B7')). A
            // null or empty list leaves bills unrestricted. Only the two bill subqueries use this
            // restriction; savings and deposits ignore it.
            if (billNoList != null && billNoList.Count > 0)
            {
                billNoWhere += $@" AND ({string.Join(" OR ", billNoList.Select(x => $"sm.billno in {x}").ToList())})";
            }
            // p scales amounts only when strictly between 0 and 1; a p of 1, 0, a negative value
            // or one above 1 leaves them unscaled. Example: p = 0.5 appends " * 0.5" after
            // SUM(sf.RealAmount) and SUM(sf.Amount), so 200 of savings reports as 100. Sale
            // amounts, deposit-cost amounts and the income and non-income splits are never scaled.
            if (p > 0 && p < 1)
            {
                divideSql = $" * {p}";
            }
            SQLResult<List<HandoverData>> sqlResult = new SQLResult<List<HandoverData>>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            // Same bill operator widening as in SelectOperDateItem, here on the sm alias and
            // shared by formSale and formSaleCount: OperCode 1001 adds bills whose payoperid is
            // null or 0, and handover-time mode adds every bill with a payoperid.
            var payoperid = "";
            if (_transferShiftQuery.OperCode == "1001")
            {
                payoperid = " or sm.payoperid is null or sm.payoperid = 0";
            }
            if (_transferShiftQuery.IsHandoverTime)
            {
                payoperid += " or sm.payoperid is not null ";
            }
            // Works per payment name over bill pay flows, excluding flags 1, 3 and 4 and, through
            // that WHERE test, bills with no pay flow. IncomeMoney is PayAmt, with change flows
            // (flag 2) on returns made positive by ABS. For payments whose IsCalculateIncome is D
            // or Y, RealIncomeAmt is PayAmt plus paydiffamt, with positive deposit-flagged
            // payments on sales counting 0. NoIncomeAmt keeps only the difference part when
            // paydiffamt is set, and other payments put their whole amount there. Example: a sale
            // paid 100 through an income payment with paydiffamt -3 gives 100, 97 and 3.
            var formSale = $@"
                SELECT  sm.TenantId ,sm.BranchId , pf.Paymentname AS PayName ,
                        SUM(CASE WHEN sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt)
                            --WHEN pf.payflag in (1,3,4) then -pf.PayAmt
                                    ELSE pf.PayAmt
                            END) AS IncomeMoney,
                        SUM(Case WHEN Pm.IsCalculateIncome in ( 'D','Y') THEN
                                CASE WHEN sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt + COALESCE(pf.paydiffamt,0))
                            --WHEN pf.payflag in (1,3,4) then -pf.PayAmt 
                                   WHEN sm.saletype = 0 and pf.isdeposit='true' AND pf.payamt > 0 THEN 0
                                    ELSE pf.PayAmt + COALESCE(pf.paydiffamt,0)
                                END
                                
                            Else
                                0
                             END) AS RealIncomeAmt,
                        SUM(
                            Case WHEN Pm.IsCalculateIncome in ( 'D','Y') AND sm.saletype = 0  AND pf.paydiffamt < 0  THEN abs(COALESCE(pf.paydiffamt,0))
                                 WHEN Pm.IsCalculateIncome in ( 'D','Y') AND sm.saletype = 0  AND pf.paydiffamt >=0 THEN 0
                                 WHEN Pm.IsCalculateIncome in ( 'D','Y') AND sm.saletype = 1  AND pf.paydiffamt < 0  THEN 0
                                 WHEN Pm.IsCalculateIncome in ( 'D','Y') AND sm.saletype = 1  AND pf.paydiffamt >= 0  THEN -COALESCE(pf.paydiffamt,0) 
                            Else
                                CASE WHEN sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt)
                                --WHEN pf.payflag in (1,3,4) then -pf.PayAmt
                                 WHEN sm.saletype = 0 and pf.isdeposit='true' AND pf.payamt > 0 THEN 0
                                 ELSE pf.PayAmt
                               
                                END 
                             END) AS NoIncomeAmt,
                        SUM(CASE WHEN sm.saletype = 0 and pf.isdeposit='true' AND pf.payamt > 0 THEN - pf.payamt ELSE 0 END) AS DepositCostAmount
                FROM    offbillinfo sm
                        LEFT JOIN offpayflows pf ON pf.billno = sm.billno AND pf.TenantId = sm.TenantId
                        LEFT JOIN payments pm ON pf.paymentid = pm.id
                WHERE   sm.TenantId = {_transferShiftQuery.TenantId}
                        AND sm.BranchId = {_transferShiftQuery.BranchId}
                        AND (sm.payoperid = '{_transferShiftQuery.OperId}' {payoperid} )
                        AND sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {billNoWhere}
                        AND pf.PayFlag not in (1,3,4)--0-付款 1-四舍五入 2-找零 3-免单 4-手动抹零
                GROUP BY sm.TenantId ,sm.BranchId ,pf.Paymentname
                                                ";
            // Counts orders per payment name. The inner DISTINCT keys each row by payment name and
            // order id, where a return takes its source bill number, so a bill paid under two
            // payment names counts under each. orisaleqty is the source bill's total quantity when
            // sourcebillno is longer than 2 characters, or the return line's own quantity when it
            // is shorter. orireturnqty totals every return line sharing that source. The outer
            // CASE gives -1 for a full return, 0 for a partial one or a negative original
            // quantity, and 1 otherwise.
            var formSaleCount = $@"
                SELECT  Sale.TenantId ,Sale.BranchId, COALESCE(Sale.PayName,'退款') PayName,
                        SUM(CASE WHEN Sale.orireturnqty < 0 AND ( Sale.orisaleqty + Sale.orireturnqty ) = 0 THEN -1
                                    WHEN Sale.orireturnqty < 0 AND ( Sale.orisaleqty + Sale.orireturnqty ) > 0 THEN 0
                                    WHEN Sale.orisaleqty < 0 THEN 0
                                    ELSE 1
                            END) AS SaleCount--全退-1，部分退0，无退1
                FROM    ( SELECT DISTINCT sm.TenantId ,sm.BranchId,pf.Paymentname AS PayName ,
                                    (CASE WHEN sm.saletype = 1 THEN sm.sourcebillno 
                                            ELSE sm.billno
                                        END) AS Id ,--订单号
					                (CASE WHEN sm.saletype = 1 AND char_length(COALESCE(sm.sourcebillno,''))>2 --结账后退项
                                            THEN ( SELECT SUM(sff.saleqty) FROM offsaleflows sff WHERE sff.billno = sm.sourcebillno )
                                            WHEN sm.saletype = 1 AND char_length(COALESCE(sm.sourcebillno,''))<2 THEN sf.saleqty --销售时直接退项
                                            ELSE 0
                                        END) AS orisaleqty ,--退单原销售数量
					                ( CASE WHEN sm.saletype = 1 AND char_length(COALESCE(sm.sourcebillno,''))>2
                                            THEN ( SELECT SUM(childsf.saleqty)
												FROM offbillinfo childsm 
														    INNER JOIN offsaleflows childsf 
														    ON childsm.billno = childsf.billno 
														    AND childsm.TenantId = childsf.TenantId
													WHERE sm.sourcebillno = childsm.sourcebillno  
                                                            and sm.sourcebillno is not null and char_length(sm.sourcebillno)>2)
                                            WHEN sm.saletype = 1 AND char_length(COALESCE(sm.sourcebillno,''))<2 THEN 0
                                            ELSE 0
                                        END ) AS orireturnqty --关联单退项数量
                            FROM      offbillinfo sm
                                    INNER JOIN offsaleflows sf ON sm.billno = sf.billno AND sm.TenantId = sf.TenantId
                                    LEFT JOIN offpayflows pf ON pf.billno = sm.billno AND pf.TenantId = sm.TenantId
                            WHERE     sm.TenantId = {_transferShiftQuery.TenantId}
                                    AND sm.BranchId = {_transferShiftQuery.BranchId}
                                    AND (sm.payoperid = '{_transferShiftQuery.OperId}' {payoperid} )                                                                    
                                    AND sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {billNoWhere}
                            GROUP BY  sm.TenantId , sm.BranchId,pf.Paymentname , sm.saletype , sm.sourcebillno , sm.billno , sf.saleqty
                        ) Sale
                GROUP BY Sale.TenantId , Sale.BranchId, Sale.PayName 
                                                ";

            // Example for the counts above: a sale of 3 items counts 1, a later return of -3 on it
            // counts -1, netting 0, while a return of -1 counts 0 and leaves 1. A sourcebillno of
            // exactly 2 characters meets neither length test, so both quantities are 0 and the
            // return counts 1. Rows without a pay flow get the fixed label 退款. The full outer join
            // then lines up amounts and counts by tenant, branch and payment name, keeping names
            // found on either side.
            var orderStr = $@"
                SELECT  COALESCE(a.TenantId, b.TenantId) TenantId ,
                        COALESCE(a.BranchId, b.BranchId) BranchId ,
                        COALESCE(a.PayName, b.PayName) PayName ,
                        COALESCE(a.IncomeMoney, 0) IncomeMoney ,
                        COALESCE(a.RealIncomeAmt, 0) RealIncomeAmt ,
                        COALESCE(a.NoIncomeAmt, 0) NoIncomeAmt ,
                        COALESCE(a.DepositCostAmount, 0) DepositCostAmount ,
                        COALESCE(b.SaleCount, 0) SaleCount
                FROM    ({formSale}) a
                        FULL OUTER JOIN ({formSaleCount}) b ON a.TenantId = b.TenantId
                                                AND a.BranchId = b.BranchId
                                                AND a.PayName = b.PayName
                        "; ;
            // Savings per payment name for TransType 1 and 5, skipping rows with State 1 or a
            // non-zero OnLineId; handover-time mode accepts any non-null OperId. Only RealAmount
            // is multiplied by p, while Depositamount and the IsCalculateIncome split of
            // RealAmount + Depositamount stay unscaled. Example with p = 0.5: RealAmount 300 and
            // Depositamount 50 under an income payment report RealAmount 150, Depositamount 50 and
            // IncomeSaving 350.
            var orderNowStr = $@"
                            SELECT  sf.TenantId ,sf.BranchId ,sf.PaymentName as PayName ,
                                    COUNT(sf.Id) AS RechargeCount ,
                                    SUM(sf.RealAmount) {divideSql} AS RealAmount,
                                    SUM(sf.Depositamount) AS Depositamount,
                                    SUM(case when pm.IsCalculateIncome in ( 'D','Y') then sf.RealAmount + sf.Depositamount else 0 end ) IncomeSaving,
                                    SUM(case when pm.IsCalculateIncome in ( 'D','Y') then 0 else sf.RealAmount + sf.Depositamount  end ) NoIncomeSaving
                            FROM    SavingFlows sf
                            LEFT JOIN payments pm ON sf.paymentid = pm.id
                            WHERE   sf.TenantId = {_transferShiftQuery.TenantId}
                                    AND sf.BranchId = {_transferShiftQuery.BranchId}
                                    AND (sf.OperId = '{_transferShiftQuery.OperId}' {(_transferShiftQuery.IsHandoverTime ? " or sf.OperId is not null " : "")})
                                    AND sf.TransType IN ( 1, 5 )
                                    AND (sf.State IS NULL OR sf.State<>1)
                                    AND sf.OperDate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}'
                                    AND (sf.OnLineId IS NULL OR sf.OnLineId=0)
                            GROUP BY sf.TenantId ,sf.BranchId ,sf.PaymentName
                            ";
            // Deposits per payment name, using implicit inner joins to payments (the tenant's own,
            // or those with tenantid 0) and to operators by tenant, branch and code. A deposit
            // whose opercode has no operator row in its branch is therefore left out. The operator
            // is matched through opt.id against OperId. DinnerCashAmt is scaled by p; the income
            // split is not.
            var DinnerCashAmtStr = $@"
                        SELECT  sf.TenantId ,sf.BranchId ,pt.name as PayName ,
                                SUM(sf.Amount) {divideSql} AS DinnerCashAmt,
                                 SUM(case when pt.IsCalculateIncome in ( 'D','Y') then sf.Amount  else 0 end ) IncomeDinner,
                                 SUM(case when pt.IsCalculateIncome in ( 'D','Y') then 0 else sf.Amount  end ) NoIncomeDinner
                        FROM    DepositInfo sf,payments pt,operators opt
                        WHERE    sf.TenantId = {_transferShiftQuery.TenantId} 
                                and (sf.tenantid = pt.tenantid or pt.tenantid = 0 )
                                AND  sf.paymentid = pt.id
                                and sf.tenantid = opt.tenantid
                                and sf.branchid = opt.branchid
                                and sf.opercode = opt.code
                                AND sf.BranchId = {_transferShiftQuery.BranchId}
                                AND (opt.id = '{_transferShiftQuery.OperId}' {(_transferShiftQuery.IsHandoverTime ? " or opt.id is not null " : "")})                                                       
                                AND sf.createtime BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}'
                        GROUP BY sf.TenantId ,sf.BranchId ,pt.name
                        ";

            // Combines bill rows (a), savings (b) and deposits (c) by payment name. RealIncomeAmt
            // and NoIncomeAmt add the income and non-income parts of all three sources. SaleCount
            // comes from a, SavingCount and SavingAmt from b, DinnerCashAmt from c, and
            // MemberCashAmt is the savings Depositamount. The second join compares c with a's
            // columns only, so a deposit whose payment name appears in b but not in a yields a
            // separate row.
            var formQuery = $@"
                            SELECT  COALESCE(a.TenantId, b.TenantId,c.tenantid) TenantId ,
                                    COALESCE(a.BranchId, b.BranchId,c.BranchId) BranchId ,
                                    COALESCE(a.PayName, b.PayName,c.payname) PaymentName ,
                                    COALESCE(a.IncomeMoney, 0) SaleAmt ,
                                    COALESCE(a.RealIncomeAmt, 0) + COALESCE(b.IncomeSaving, 0) + COALESCE(c.IncomeDinner, 0)  RealIncomeAmt ,
                                    COALESCE(a.NoIncomeAmt, 0) + COALESCE(b.NoIncomeSaving, 0) + COALESCE(c.NoIncomeDinner, 0) NoIncomeAmt ,                                    
                                    COALESCE(a.DepositCostAmount, 0) DepositCostAmount ,
                                    COALESCE(a.SaleCount, 0) SaleCount ,
                                    COALESCE(b.RechargeCount, 0) SavingCount ,
                                    COALESCE(b.RealAmount, 0) SavingAmt,
                                    COALESCE(c.DinnerCashAmt, 0) DinnerCashAmt,
                                    COALESCE(b.Depositamount, 0) MemberCashAmt
                            FROM    ({orderStr}) a
                                    FULL OUTER JOIN ({orderNowStr}) b ON a.TenantId = b.TenantId
                                                           AND a.BranchId = b.BranchId
                                                           AND a.PayName = b.PayName
                                    FULL OUTER JOIN ({DinnerCashAmtStr}) c ON a.TenantId = c.TenantId
                                                           AND a.BranchId = c.BranchId
                                                           AND a.PayName = c.PayName
                                            ";
            // Regroups by tenant, branch and payment name so that the separate rows the chained
            // joins can produce for one name are summed into one. DinnerCashAmt here is deposits
            // collected plus DepositCostAmount, which formSale made negative for deposit money
            // applied to sales: 200 collected and 80 applied give 120. The WHERE runs on the
            // per-row values before grouping and drops rows whose sale, savings, member deposit
            // and deposit amounts are all 0.
            formQuery = $@" select tenantid,branchid,paymentname,sum(saleamt) as saleamt,sum(RealIncomeAmt) as RealIncomeAmt,sum(NoIncomeAmt) as NoIncomeAmt,sum(salecount) as salecount,sum(SavingCount) as SavingCount,sum(savingamt) as savingamt,sum(dinnercashamt + DepositCostAmount) as DinnerCashAmt,sum(MemberCashAmt) as MemberCashAmt from ( {formQuery} ) t where (t.saleamt <>0 or t.savingamt<>0 or t.MemberCashAmt <> 0 or t.DinnerCashAmt<>0 ) group by tenantid,branchid,paymentname ";
            try
            {
                // The connection is disposed in the finally block.
                DataTable dt = ComEntityNpgsql.Select(formQuery, cn).Table;
                // Each remaining row becomes one HandoverData for a payment name; the table is
                // empty when every row was filtered out.
                sqlResult.Data = Table.ConvertTableToList<HandoverData>(dt);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from HandoverReportDao.PayFlowsSum()" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }

        /// <summary>
        /// 本班营业
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<BusinessReportData> GetBusinessReport(TransferShiftQuery _transferShiftQuery, List<string> billNoList = null, decimal scale = 1)
        {
            #region 数据处理
            // Returns one BusinessReportData row for the shift. The SQL anchors on the operator
            // row and LEFT JOINs a sale block of twelve subqueries over bills, an order count,
            // deposits (dx), savings (member) and table turnover (desk). Money is rounded to two
            // places and missing values become 0 through COALESCE. The final GROUP BY lists the
            // member, desk, orders and dx columns so those single-row values can stand beside the
            // SUMs over the sale block.
            var billNoWhere = "";
            // Same bill-number restriction as PayFlowsSumNew: each item must be a parenthesised
            // SQL list such as ('A1','A2'), items are ORed, and null or empty applies no
            // restriction. It is passed to all fourteen subqueries that read offbillinfo, but not
            // to the deposit or savings subqueries.
            if (billNoList != null && billNoList.Count > 0)
            {
                billNoWhere += $@" AND ({string.Join(" OR ", billNoList.Select(x => $"sm.billno in {x}").ToList())})";
            }
            var divideSql = "";
            // scale multiplies only the savings RealAmount ({99}), and only when strictly between
            // 0 and 1. Because IncomeAmount adds member.RealAmount, the scaling reaches
            // IncomeAmount and SavRealAmount, while IncomeSaving, NoIncomeSaving, deposits and the
            // cash total stay unscaled. Example: a scale of 0.8 turns 500 of savings into 400.
            if (scale > 0 && scale < 1)
            {
                divideSql = $" * {scale}";
            }
            // Bill operator clause, identical to PayFlowsSumNew, inserted after sm.payoperid =
            // OperId in every offbillinfo subquery.
            var payoperid = "";
            if (_transferShiftQuery.OperCode == "1001")
            {
                payoperid = " or sm.payoperid is null or sm.payoperid = 0";
            }
            if (_transferShiftQuery.IsHandoverTime)
            {
                payoperid += " or sm.payoperid is not null ";
            }
            // The anchor set a is the operators rows with this tenant, branch and code, and every
            // other block is LEFT JOINed onto it. With no such operator row the query returns no
            // row at all, whatever sales exist.
            var opsql = " and code = '" + EscapeSql(_transferShiftQuery.OperCode) + "'";
            // Filter for the deposit block dx: this operator's code, or any non-null code in
            // handover-time mode. dx sums rows with issourcebill '1' as collected and negates the
            // others as consumed, splits deposits into income and non-income by IsCalculateIncome,
            // and sums the CAS-coded part for the cash total. Example: a collected 300 and a
            // non-source 100 give DepositAmount 300 and a ConsumeDepositAmount of -100, which
            // feeds DepositReturnAmount.
            var splsql = " AND  df.opercode = '" + EscapeSql(_transferShiftQuery.OperCode) + "' ";
            // Filter for the savings block member, comparing sf.operid with OperId as a bare
            // value. member counts flows (SavingSum), totals RealAmount and Depositamount, splits
            // both by IsCalculateIncome, sums CAS-coded parts for cash and counts flows with
            // SavingAmount above RealAmount. SaveGivingAmount sums SavingAmount - RealAmount over
            // every flow, so flows of 120 for 100 and 50 for 50 give 20 with a count of 1.
            var loginSql = $" AND sf.operid   = {_transferShiftQuery.OperId} ";
            // Handover-time mode widens the deposit and savings blocks to every operator, while
            // opsql keeps the anchor on this operator's code and the bill blocks follow the
            // payoperid clause.
            if (_transferShiftQuery.IsHandoverTime)
            {
                splsql = " and df.opercode is not null ";
                loginSql = " and sf.operid is not null ";
            }
            #endregion

            #region 方法一(正式)
            // Inside the sale block each subquery rereads the bills with the same filters and
            // reduces them to one row per tenant, joined to the discount subquery on TenantId
            // alone. Subqueries that join pay flows but sum a bill-level value (dine-in, takeout,
            // returns) first group per bill, so a bill with three pay flows adds its SaleMoney
            // once. FromType 0, 1, 5 and 6 feed the dine-in amount and 3 and 4 the takeout amount,
            // as the column comments label them.
            SQLResult<BusinessReportData> sqlResult = new SQLResult<BusinessReportData>();
            // DiscountAmount and ManualDiscountAmount share one line test. The line's DiscountType
            // must not be 0, 5 or 6, the bill's DiscountType must be below 19, and the pair may
            // not be bill type 6 with line type 4. Each passing line adds (OriginalPrice -
            // saleprice) * saleqty, so a price cut from 20 to 15 on 2 units adds 10. The manual
            // version is grouped per bill and counts bills whose total is above 0.
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();
            #region sql

            // Format indices run from 0 to 111: {0}-{2} for the anchor, then thirteen groups of
            // seven (tenant, branch, OperId, payoperid clause, begin, end, billNoWhere) for the
            // twelve sale subqueries and orders, {3}-{93}. Then come {94}-{98} for deposits with
            // splsql, {99} for the scale suffix, {100}-{104} for savings with loginSql and
            // {105}-{111} for desk. Arguments match by position, so adding a subquery means
            // renumbering every later index in step with the argument list. Formatting happens
            // before the try, so a FormatException reaches the caller.
            string sql = string.Format(@"SELECT a.TenantId,
                        a.BranchId,
                        ROUND(COALESCE(SUM(sale.TangMoney),0),2) AS TangAmount, --堂食实收
                        ROUND(COALESCE(SUM(sale.TakeMoney),0),2) AS TakeAmount, --外卖实收
                        ROUND(COALESCE(SUM(sale.DiscountMoney),0),2) AS DiscountAmount, --优惠金额
                        ROUND(COALESCE(SUM(sale.IncomeMoney),0)+ COALESCE(member.RealAmount, 0) - COALESCE(SUM(sale.ScoreMoney),0) - COALESCE(SUM(sale.SavingMoney),0),2) AS IncomeAmount, --营业实收
                        ROUND(COALESCE(SUM(sale.IncomeMoney),0),2) AS SaleRealAmount, --销售实收
                        ROUND(COALESCE(SUM(sale.RealIncomeMoney),0),2) AS RealIncomeAmt, --纯收入金额
                        ROUND(COALESCE(SUM(sale.NoIncomeMoney)  ,0),2) AS NoIncomeAmt, --非收入金额
                        ROUND(COALESCE(SUM(sale.ScoreMoney),0),2) AS ScorePayAmount, --积分付款实收
                        ROUND(COALESCE(SUM(sale.SavingMoney),0),2) AS SavingPayAmount, --储值卡付款实收
                        ROUND(COALESCE(SUM(sale.ReturnMoney),0),2) AS ReturnAmount, --退款金额
                        COALESCE(SUM(sale.ReturnOrderSum),0) AS ReturnOrderSum, --退款笔数
                        ROUND(COALESCE(SUM(sale.GiveMoney),0),2) AS GivingAmount, --赠送金额
                        COALESCE(SUM(sale.GiveOrderSum),0) AS GivingOrderSum, --赠送笔数
                        ROUND(COALESCE(SUM(sale.FreeMoney),0),2) AS FreeAmount, --免单金额
                        COALESCE(SUM(sale.FreeOrderSum),0) AS FreeOrderSum, --免单笔数
                        ROUND(COALESCE(SUM(sale.ManualDiscountMoney),0),2) AS ManualDiscountAmount, --手动折扣金额
                        COALESCE(SUM(sale.ManualDiscountSum),0) AS DiscountOrderSum, --手动折扣笔数
                        ROUND(COALESCE(member.RealAmount, 0),2) AS SavRealAmount, --充值金额
                        ROUND(COALESCE(member.IncomeSaving, 0),2) AS IncomeSaving, --纯充值金额
                        ROUND(COALESCE(member.NoIncomeSaving, 0),2) AS NoIncomeSaving, --非纯充值金额
                        ROUND(COALESCE(member.MemberCashAmt, 0),2) AS MemberCashAmt, --押金金额
                        COALESCE(member.SavingSum, 0) AS SavRealOederSum, --充值笔数
                        COALESCE(orders.OrderSum, 0) AS OrderSum, --订单数
                        COALESCE(SUM(sale.PassengerFlow),0) AS PassengerFlow, --客流量
                        COALESCE((desk.ordersum - desk.tablesum) * 100 / desk.tablesum, 0) AS TurnoverRate, --翻台率
                        ROUND(COALESCE(SUM(sale.WipeAMoney),0),2) AS EraseAmount, --抹零金额
                        COALESCE(SUM(sale.WipeOederSum),0) AS EraseOrderSum, --抹零笔数
                        ROUND(COALESCE(SUM(sale.RoundMoney),0),2) AS RoundAmount, --四舍五入金额
                        COALESCE(SUM(sale.RoundOrderSum),0) AS RoundOrderSum, --四舍五入笔数  
			            ROUND(COALESCE(SUM(sale.CasSaleMoney),0)+COALESCE(member.CasSaveAmount,0) +COALESCE(member.MemberDepositCashAmt,0)  - COALESCE(SUM(sale.DepositCaseCostAmount),0) - COALESCE(SUM(sale.DepositCaseReturnAmount),0) +COALESCE(dx.CasDepositAmount,0),2) AS CasSaleRealAmount,--现金收入
                        ROUND(COALESCE(SUM(sale.DepositCostAmount),0),2) AS DepositCostAmount, --已埋单押金
                        ROUND(COALESCE(SUM(dx.ConsumeDepositAmount),0)+COALESCE(SUM(sale.DepositReturnAmount),0),2) AS DepositReturnAmount, --已退押金
                        ROUND(COALESCE(SUM(dx.DepositAmount),0),2) AS DepositAmount, --已收取押金
                        ROUND(COALESCE(SUM(dx.InComeDepositAmount),0),2) AS InComeDepositAmount, --纯已收取押金
                        ROUND(COALESCE(SUM(dx.NoInComeDepositAmount),0),2) AS NoInComeDepositAmount, --非纯已收取押金
			            COALESCE(member.SaveGivingSum,0) AS SaveGivingSum,--充值赠送笔数
			            ROUND(COALESCE(member.SaveGivingAmount,0),2) AS SaveGivingAmount--充值赠送金额
              FROM     
              (select TenantId,BranchId from operators where  TenantId={0} and BranchId={1} {2} ) a
              left join    
              (select a.TenantId,a.BranchId,e.TangMoney,f.takemoney ,a.DiscountMoney,b.IncomeMoney,b.RealIncomeMoney,b.NoIncomeMoney,b.ScoreMoney,b.SavingMoney,c.WipeAMoney,c.WipeOederSum,d.CasSaleMoney,d.DepositCostAmount,d.DepositReturnAmount
                        ,d.DepositCaseCostAmount,d.DepositCaseReturnAmount,g.ReturnMoney,g.ReturnOrderSum,h.GiveMoney,h.GiveOrderSum
                        ,i.FreeMoney,i.FreeOrderSum,round.RoundMoney,round.RoundOrderSum,j.ManualDiscountMoney,j.ManualDiscountSum
                        ,k.PassengerFlow from(
                         select  mm.TenantId, mm.BranchId,SUM(mm.DiscountMoney) as DiscountMoney from(SELECT  distinct sm.TenantId, sm.BranchId,
                        SUM(CASE  WHEN ((sf.DiscountType NOT IN ( 0, 5, 6 )
                        AND sm.DiscountType < 19) and not (sm.DiscountType = 6 
                        AND sf.DiscountType = 4) ) THEN (sf.OriginalPrice - sf.saleprice) * sf.saleqty
                         ELSE 0 END) AS DiscountMoney
                         FROM      offbillinfo sm
                         left JOIN offsaleflows sf ON sm.billno = sf.billno
                        WHERE      sm.TenantId = {3}
                        AND      sm.BranchId = {4}
                        AND (sm.payoperid = '{5}' {6} )
                        AND      sm.billdate BETWEEN '{7}' AND '{8}' {9}
                          group by sm.TenantId,sm.BranchId) mm group by mm.TenantId,mm.BranchId
                          )  a
                          left join
                         (select  mm.TenantId, mm.BranchId,SUM(mm.IncomeMoney) as IncomeMoney,SUM(mm.RealIncomeMoney) as RealIncomeMoney,
                            SUM(mm.NoIncomeMoney) as NoIncomeMoney, SUM(mm.ScoreMoney) as ScoreMoney, SUM(mm.SavingMoney) as SavingMoney from(
                         SELECT  sm.TenantId,sm.BranchId,sm.billno,
                        (CASE WHEN sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt)
                              WHEN pf.PayFlag = 0 or pf.PayFlag = 2 THEN  pf.PayAmt
                        ELSE 0 END) as IncomeMoney,
                        ( Case when p.IsCalculateIncome in('Y','D') THEN
                        CASE WHEN sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt + Pf.Paydiffamt)
                             WHEN sm.saletype = 0 and pf.isdeposit='true' AND pf.payamt > 0 THEN 0
                              WHEN pf.PayFlag = 0 or pf.PayFlag = 2 THEN  pf.PayAmt + Pf.Paydiffamt    
                        ELSE 0 END ElSE 0 END ) as RealIncomeMoney,

                        (
                         Case WHEN p.IsCalculateIncome in ( 'D','Y') AND sm.saletype = 0  AND pf.paydiffamt < 0  THEN abs(COALESCE(pf.paydiffamt,0))
                                 WHEN p.IsCalculateIncome in ( 'D','Y') AND sm.saletype = 0  AND pf.paydiffamt >=0 THEN 0
                                 WHEN p.IsCalculateIncome in ( 'D','Y') AND sm.saletype = 1  AND pf.paydiffamt < 0  THEN 0
                                 WHEN p.IsCalculateIncome in ( 'D','Y') AND sm.saletype = 1  AND pf.paydiffamt >= 0  THEN -COALESCE(pf.paydiffamt,0) 
                        ELSE CASE WHEN sm.saletype = 1 AND pf.payflag=2  THEN ABS(pf.PayAmt)
                              WHEN sm.saletype = 0 and pf.isdeposit='true' AND pf.payamt > 0 THEN 0  
                              WHEN pf.PayFlag = 0 or pf.PayFlag = 2 THEN  pf.PayAmt
                        ELSE 0 END END ) as NoIncomeMoney,

                        (CASE WHEN sm.saletype = 1 AND pf.payflag=2 AND p.code='SCO' THEN ABS(pf.PayAmt)
                              WHEN (pf.PayFlag = 0 or pf.PayFlag = 2) AND p.code='SCO' THEN  pf.PayAmt
                        ELSE 0 END) as ScoreMoney,
                        (CASE WHEN sm.saletype = 1 AND pf.payflag=2 AND p.code='SAV' THEN ABS(pf.PayAmt)
                              WHEN (pf.PayFlag = 0 or pf.PayFlag = 2) AND p.code='SAV' THEN  pf.PayAmt
                        ELSE 0 END) as SavingMoney
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         left JOIN Payments p ON pf.PaymentId = p.Id
                        WHERE      sm.TenantId = {10}
                        AND      sm.BranchId = {11}
                          AND (sm.payoperid = '{12}' {13} )
                        AND      sm.billdate BETWEEN '{14}' AND '{15}' {16}) mm group by mm.TenantId,mm.BranchId
                          ) b   on a.TenantId=b.TenantId 
                           left join
                         ( select  mm.TenantId,SUM(mm.WipeAMoney) as WipeAMoney, SUM(mm.WipeOederSum) as WipeOederSum  from(SELECT   sm.TenantId,
                         SUM(CASE WHEN pf.PayFlag = 4 THEN pf.PayAmt
                          ELSE 0 END) AS WipeAMoney,
                          SUM(CASE WHEN pf.PayFlag = 4 AND sm.saletype = 0 THEN 1
                          WHEN pf.PayFlag = 4 AND sm.saletype = 1 THEN -1
                          ELSE 0 END) AS WipeOederSum
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {17}
                        AND      sm.BranchId = {18}
                        AND (sm.payoperid = '{19}' {20} )
                        AND      sm.billdate BETWEEN '{21}' AND '{22}' {23}
                          group by sm.TenantId) mm group by mm.TenantId
                          ) c   on a.TenantId=c.TenantId 
                          
                          left join
                          ( select  mm.TenantId,SUM(mm.CasSaleMoney) as CasSaleMoney,SUM(mm.DepositCostAmount-mm.DepositReturnAmount) as DepositCostAmount,SUM(mm.DepositReturnAmount) as DepositReturnAmount,
                          SUM(mm.DepositCaseCostAmount-mm.DepositCaseReturnAmount) as DepositCaseCostAmount,SUM(mm.DepositCaseReturnAmount) as DepositCaseReturnAmount 
                        from(SELECT   sm.TenantId,
                         SUM(CASE WHEN pf.paymentcode = 'CAS' AND sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt)
                                  WHEN pf.paymentcode = 'CAS' THEN pf.payamt 
                         ELSE 0 END) AS CasSaleMoney,
                         SUM(CASE WHEN sm.saletype = 0 and pf.isdeposit='true' AND pf.payamt>=0 THEN  pf.payamt ELSE 0 END) AS DepositCostAmount,
                         SUM(CASE WHEN pf.isdeposit='true' AND pf.payamt<=0 THEN 0 ELSE 0 END) AS DepositReturnAmount,                         
                         SUM(CASE WHEN sm.saletype = 0 and pf.isdeposit='true' and  pf.paymentcode = 'CAS' AND pf.payamt>=0 THEN pf.payamt ELSE 0 END) AS DepositCaseCostAmount,
                         SUM(CASE WHEN pf.isdeposit='true' and pf.paymentcode = 'CAS' AND pf.payamt<=0 THEN 0 ELSE 0 END) AS DepositCaseReturnAmount
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {24}
                        AND      sm.BranchId = {25}
                        AND (sm.payoperid = '{26}' {27} )
                        AND      sm.billdate BETWEEN '{28}' AND '{29}' {30}
                          group by sm.TenantId
                            ) mm group by mm.TenantId
                          ) d   on a.TenantId=d.TenantId      

                          left join
                          ( select  mm.TenantId,SUM(mm.TangMoney) as TangMoney from(SELECT   sm.TenantId,
                        (CASE WHEN sm.FromType IN ( 0, 1, 5, 6 ) THEN sm.salemoney
                         ELSE 0 END) AS TangMoney
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {31}
                        AND      sm.BranchId = {32}
                        AND      (sm.payoperid = '{33}' {34} )
                        AND      sm.billdate BETWEEN '{35}' AND '{36}' {37}
                          group by sm.TenantId,sm.FromType,sm.salemoney,sm.billno) mm group by mm.TenantId
                          ) e   on a.TenantId=e.TenantId 
                          
                           left join
                          ( select  mm.TenantId,SUM(mm.takemoney ) as takemoney  from(SELECT   sm.TenantId,
                        (CASE WHEN sm.FromType IN ( 3, 4 ) THEN sm.salemoney
                         ELSE 0 END) AS takemoney 
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {38}
                        AND      sm.BranchId = {39}
                        AND      (sm.payoperid = '{40}' {41} )
                        AND      sm.billdate BETWEEN '{42}' AND '{43}' {44}
                          group by sm.TenantId,sm.FromType,sm.salemoney,sm.billno) mm group by mm.TenantId
                          ) f   on a.TenantId=f.TenantId 
                          
                          left join
                          ( select  mm.TenantId,SUM(mm.ReturnMoney) as ReturnMoney,SUM(mm.ReturnOrderSum) as ReturnOrderSum  from(SELECT   sm.TenantId,
                        (CASE WHEN sm.saletype = 1 THEN sm.SaleMoney
                        ELSE 0 END) AS ReturnMoney,
                         (CASE WHEN sm.saletype = 1 THEN 1
                         ELSE 0 END) AS ReturnOrderSum
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {45}
                        AND      sm.BranchId = {46}
                        AND      (sm.payoperid = '{47}' {48} )
                        AND      sm.billdate BETWEEN '{49}' AND '{50}' {51}
                          group by sm.TenantId,sm.FromType,sm.salemoney,sm.saletype,sm.billno) mm group by mm.TenantId
                          ) g   on a.TenantId=g.TenantId 
                         
                          left join
                          ( select  mm.TenantId,SUM(mm.GiveMoney+mm.ReturnGiveMoney) as GiveMoney, SUM(CASE WHEN mm.ReturnGiveMoney<0 THEN -1 ELSE 1 END ) as GiveOrderSum from(SELECT   sm.Id, sm.TenantId,
                        SUM(CASE WHEN ( sf.DiscountType = 5
                        AND sf.saleprice = 0
                        AND sf.saleqty > 0) THEN sf.OriginalPrice * sf.saleqty
                        ELSE 0 END) AS GiveMoney,
                        SUM(CASE WHEN ( sf.DiscountType = 5
                        AND sf.saleprice = 0
                        AND sf.saleqty < 0) THEN sf.OriginalPrice * sf.saleqty
                        ELSE 0 END) AS ReturnGiveMoney,
                        1 AS GiveOrderSum
                         FROM      offbillinfo sm
                         left JOIN offsaleflows sf ON sm.billno = sf.billno
                         WHERE      sm.TenantId = {52}
                        AND      sm.BranchId = {53}
                        AND      (sm.payoperid = '{54}' {55} )
                        AND      sm.billdate BETWEEN '{56}' AND '{57}' {58}
                          group by sm.Id, sm.TenantId) mm where (mm.GiveMoney>0 or mm.ReturnGiveMoney<0) group by mm.TenantId
                          ) h   on a.TenantId=h.TenantId   
                          left join
                          ( select  mm.TenantId,SUM(mm.FreeMoney) as FreeMoney,SUM(mm.FreeOrderSum) as FreeOrderSum  from(SELECT   sm.TenantId,
                        SUM(CASE WHEN pf.payflag = 3 THEN pf.payamt
                        ELSE 0 END) AS FreeMoney,
                        SUM(CASE WHEN pf.PayFlag = 3 AND sm.saletype = 0 THEN 1
                          WHEN pf.PayFlag = 3 AND sm.saletype = 1 THEN -1
                         ELSE 0 END) AS FreeOrderSum
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {59}
                        AND      sm.BranchId = {60}
                          AND      (sm.payoperid = '{61}' {62} )
                          AND      sm.billdate BETWEEN '{63}' AND '{64}' {65}
                          group by sm.TenantId) mm where mm.FreeMoney>0 group by mm.TenantId
                          ) i   on a.TenantId=i.TenantId 
                          
                          --四舍五入
                          left join
                          ( select  mm.TenantId,SUM(mm.FreeMoney) as RoundMoney,SUM(mm.FreeOrderSum) as RoundOrderSum  from(SELECT   sm.TenantId,
                        SUM(CASE WHEN pf.payflag = 1 THEN pf.payamt
                        ELSE 0 END) AS FreeMoney,
                        SUM(CASE WHEN pf.PayFlag = 1 AND sm.saletype = 0 THEN 1
                          WHEN pf.PayFlag = 1 AND sm.saletype = 1 THEN -1
                         ELSE 0 END) AS FreeOrderSum
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {66}
                        AND      sm.BranchId = {67}
                          AND      (sm.payoperid = '{68}' {69} )
                          AND      sm.billdate BETWEEN '{70}' AND '{71}' {72}
                          group by sm.TenantId) mm  group by mm.TenantId
                          ) round   on a.TenantId=round.TenantId 
                          
                          
                            left join
                          ( select  mm.TenantId,SUM(mm.ManualDiscountMoney) as ManualDiscountMoney,SUM(mm.ManualDiscountSum) as ManualDiscountSum from(SELECT   sm.Id,sm.TenantId,
                        SUM(CASE  WHEN ((sf.DiscountType NOT IN ( 0, 5, 6 )
                        AND sm.DiscountType < 19) and not (sm.DiscountType = 6 
                        AND sf.DiscountType = 4) ) THEN (sf.OriginalPrice - sf.saleprice) * sf.saleqty
                        ELSE 0 END) AS ManualDiscountMoney,
                        1 AS ManualDiscountSum
                         FROM      offbillinfo sm
                         left JOIN offsaleflows sf ON sm.billno = sf.billno
                         WHERE      sm.TenantId = {73}
                        AND      sm.BranchId = {74}
                        AND      (sm.payoperid = '{75}' {76} )
                        AND      sm.billdate BETWEEN '{77}' AND '{78}' {79}
                          group by sm.Id, sm.TenantId) mm where mm.ManualDiscountMoney>0 group by mm.TenantId
                          ) j   on a.TenantId=j.TenantId 
                          
                           left join
                          ( select  mm.TenantId,SUM(mm.PassengerFlow) as PassengerFlow from(SELECT   sm.TenantId,
                        SUM(COALESCE(sm.consumercount, 1)) AS PassengerFlow
                         FROM      offbillinfo sm
                         left JOIN offsaleflows sf ON sm.billno = sf.billno
                         WHERE      sm.TenantId = {80}
                        AND      sm.BranchId = {81}
                        AND      (sm.payoperid = '{82}' {83} )
                        AND      sm.billdate BETWEEN '{84}' AND '{85}' {86}
                          group by sm.TenantId) mm group by mm.TenantId
                          ) k   on a.TenantId=k.TenantId ) sale on sale.TenantId=a.TenantId and sale.BranchId=a.BranchId
                           LEFT JOIN ( SELECT m.TenantId,
                                m.BranchId,
                                SUM(m.OrderSum) AS OrderSum
                                FROM ( SELECT      sm.TenantId,
                                            sm.BranchId,
                                            sm.Id,
                                            CASE
                                                WHEN SUM(sf.saleqty) > SUM(COALESCE(sf.ReturnQty, 0)) THEN 1
                                                ELSE 0 END AS OrderSum
                                    FROM      offbillinfo sm
                                    LEFT JOIN offsaleflows sf
                                    ON sm.TenantId = sf.TenantId
                                    AND sm.billno   = sf.billno
                         WHERE      sm.TenantId = {87}
                        AND      sm.BranchId = {88}
                        AND      (sm.payoperid = '{89}' {90} )
                        AND      sm.billdate BETWEEN '{91}' AND '{92}' {93}
                                                            GROUP BY sm.TenantId,
                                                                     sm.BranchId,
                                                                     sm.Id) m
                                                   GROUP BY m.TenantId,
                                                            m.BranchId) orders
                                        ON orders.BranchId = a.BranchId
                                       AND orders.TenantId = a.TenantId
                                left join
                          ( SELECT   df.TenantId,
                          SUM(case when df.issourcebill='1' then df.amount else 0 end) AS DepositAmount,
                          SUM(case when df.issourcebill<>'1' then -df.amount else 0 end) AS ConsumeDepositAmount,

                          SUM( Case when p.IsCalculateIncome in('Y','D') THEN df.amount else 0 End) AS InComeDepositAmount,
                          SUM( Case when p.IsCalculateIncome in('Y','D') THEN 0 else  df.amount  End) AS NoIncomeDepositAmount,
                          SUM(CASE WHEN p.Code ='CAS' THEN df.amount  ELSE 0 END) AS CasDepositAmount
                          FROM     depositinfo df
                            LEFT JOIN Payments p
                               ON df.PaymentId = p.Id
                        WHERE      df.TenantId = {94}
                        AND      df.BranchId = {95}
                        {96}
                        AND      df.createtime BETWEEN '{97}' AND '{98}'
                          group by df.TenantId
                          ) dx   on a.TenantId=dx.TenantId 

                        LEFT JOIN ( SELECT sf.TenantId,
                                            sf.BranchId,
                                            SUM(sf.RealAmount) {99} RealAmount,
                                            SUM(sf.Depositamount) MemberCashAmt,
                                            SUM(case when p.IsCalculateIncome in ( 'D','Y') then sf.RealAmount + sf.Depositamount else 0 end ) IncomeSaving,
                                            SUM(case when p.IsCalculateIncome in ( 'D','Y') then 0 else sf.RealAmount + sf.Depositamount  end ) NoIncomeSaving,
                                            SUM(CASE 
                                                    WHEN p.Code ='CAS' THEN sf.Depositamount
                                                    ELSE 0 END)   MemberDepositCashAmt,
                                            COUNT(sf.Id) AS SavingSum,
                                            SUM(CASE
                                                    WHEN sf.SavingAmount - sf.RealAmount > 0 THEN 1
                                                    ELSE 0 END) AS SaveGivingSum,
                                            SUM(sf.SavingAmount - sf.RealAmount) AS SaveGivingAmount,
                                            SUM(CASE 
                                                    WHEN p.Code ='CAS' THEN sf.RealAmount
                                                    ELSE 0 END) AS CasSaveAmount
                                    FROM SavingFlows sf
                                    LEFT JOIN Payments p
                                        ON sf.PaymentId = p.Id
                                        WHERE      
                                        sf.TenantId = {100}
                                        AND sf.BranchId = {101}
                                        {102}
                                        AND sf.TransType IN ( 1, 5 )
                                        AND (sf.State IS NULL OR sf.State<>1)
                                        AND sf.OperDate BETWEEN '{103}' AND '{104}'
                                        AND (sf.OnLineId IS NULL OR sf.OnLineId=0)
                                    GROUP BY sf.TenantId,
                                            sf.BranchId) member
                        ON a.TenantId   = member.TenantId
                        AND a.BranchId   = member.BranchId
                        LEFT JOIN ( SELECT      sm.TenantId,
                                                sm.BranchId,
                                                COUNT(sm.Id) AS ordersum,
                                                ( SELECT COUNT(1)
                                                    FROM Tables
                                                    WHERE TenantId = sm.TenantId
                                                    AND BranchId = sm.BranchId) AS tablesum
                                    FROM      offbillinfo sm
                                    LEFT JOIN Tables t
                                        ON sm.TenantId = t.TenantId
                                        AND sm.BranchId = t.BranchId
                                    WHERE      t.Name = sm.CardNo
                                        AND      sm.TenantId = {105}
                                        AND      sm.BranchId = {106}
                                        AND      (sm.payoperid = '{107}' {108} )
                                        AND      sm.billdate BETWEEN '{109}' AND '{110}' {111}
                                    GROUP BY sm.TenantId,
                                            sm.BranchId) desk
                        ON desk.BranchId   = a.BranchId
                        AND desk.TenantId   = a.TenantId
                GROUP BY a.TenantId,
                                a.BranchId,
                                member.RealAmount,
                                desk.ordersum,
                                desk.tablesum,
                                orders.OrderSum,
                                member.SavingSum,
                                member.MemberCashAmt,
                                member.IncomeSaving,
                                member.NoIncomeSaving,
                                member.MemberDepositCashAmt,
                                member.SaveGivingSum,
                        		member.SaveGivingAmount,
                        		member.CasSaveAmount,
                                dx.CasDepositAmount;",
                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                opsql,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                splsql,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                divideSql,

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                loginSql,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),

                                _transferShiftQuery.TenantId,
                                _transferShiftQuery.BranchId,
                                _transferShiftQuery.OperId,
                                payoperid,
                                _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                billNoWhere
                                );
            #endregion

            // In the row read here, IncomeAmount is sale income plus savings RealAmount, minus
            // payments coded SCO and SAV: sale 1000, savings 300, SCO 50 and SAV 200 give 1050.
            // CasSaleRealAmount adds CAS sales, CAS savings, CAS member deposits and CAS deposits,
            // and subtracts CAS deposit money applied to sales: 600 + 100 + 20 + 50 - 30 gives
            // 740.
            try
            {
                // TurnoverRate is (ordersum - tablesum) * 100 / tablesum from desk, which counts
                // only bills whose CardNo equals a table name against all tables of the branch.
                // The counts are integers, so 13 bills over 7 tables give 600 / 7 = 85. A desk row
                // exists only when some bill matched a table, which keeps tablesum above 0;
                // without one the rate is 0. OrderSum counts bills whose summed saleqty exceeds
                // their summed ReturnQty, so 3 sold and 3 returned add nothing.
                DataRow dr = ComEntityNpgsql.Select(sql, cn).Row;
                // No row comes back when the anchor finds no operator with this code in the
                // branch; Data is then an empty BusinessReportData rather than left unassigned.
                if (dr != null)
                {
                    // Gift figures come from lines with DiscountType 5 sold at 0: positive
                    // quantities add OriginalPrice * qty and negative ones subtract. A bill counts
                    // -1 if it holds any negative gift line, else 1. Example: one bill giving 2 x
                    // 8 and another returning -1 x 8 give GivingAmount 8 and GivingOrderSum 0.
                    // Rounding (flag 1), free (flag 3) and wipe (flag 4) counts add 1 per
                    // sale-bill flow and -1 per return-bill flow, and the free block contributes
                    // only when its tenant total exceeds 0.
                    sqlResult.Data = Table.ConvertRowToData<BusinessReportData>(dr);
                }
                else
                {
                    sqlResult.Data = new BusinessReportData();
                }
            }
            catch (Exception ex)
            {
                // Only errors from running the query or mapping the row land here, and the
                // connection is still disposed in the finally.
                sqlResult.ErrMessage = "error from HandoverReportDao.GetBusinessReport()" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
            #endregion
        }

        /// <summary>
        /// 会员存取按操作员统计
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<MemberDepositReportData>> MemberDepositSum(TransferShiftQuery _transferShiftQuery)
        {
            // Summarises member deposit money by deposit payment for this operator. It reads
            // savings flows with a non-zero DepositAmount, TransType 1 or 5, State not 1 and
            // OnLineId null or 0, grouped by DepositPaymentId and DepositPaymentName. Type 1 flows
            // feed Count and Amount, and type 5 flows feed ReturnCount and ReturnAmount, with
            // amounts summed as stored. Example: deposits of 50 and 50 plus a type 5 flow of -20
            // under one payment give Count 2, Amount 100, ReturnCount 1 and ReturnAmount -20.
            SQLResult<List<MemberDepositReportData>> sqlResult = new SQLResult<List<MemberDepositReportData>>();
            NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql();

            // OperId goes in as a bare value, and unlike PayFlowsSumNew and GetBusinessReport
            // there is no handover-time widening here, so only this operator's flows count.
            string sql = string.Format(@"select  sf.DepositPaymentId as PaymentId,
                                               sf.DepositPaymentName as PaymentName, 
                                               Sum(case when sf.TransType=1 then 1 else 0 end) as Count, 
                                               Sum(case when sf.TransType=1 then sf.DepositAmount else 0 end) as Amount, 
                                               Sum(case when sf.TransType=5 then 1 else 0 end) as ReturnCount, 
                                               Sum(case when sf.TransType=5 then sf.DepositAmount else 0 end) as ReturnAmount
                                        from SavingFlows sf
                                        where sf.TenantId={0} 
                                        and sf.BranchId={1}
                                        and sf.OperId = {2}
                                        and sf.TransType in (1,5)
                                        and sf.DepositAmount<>0
                                        AND sf.OperDate BETWEEN '{3}' AND '{4}'
                                        and (sf.State IS NULL OR sf.State<>1)
                                        and (sf.OnLineId IS NULL OR sf.OnLineId=0)
                                        group by sf.DepositPaymentId,sf.DepositPaymentName",
                                                  _transferShiftQuery.TenantId,
                                                  _transferShiftQuery.BranchId,
                                                  _transferShiftQuery.OperId,
                                                  _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                                  _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));

            try
            {
                // A payment with no qualifying flows forms no group and so no row; an empty window
                // gives an empty table.
                DataTable dt = ComEntityNpgsql.Select(sql, cn).Table;
                sqlResult.Data = Table.ConvertTableToList<MemberDepositReportData>(dt);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from HandoverReportDao.MemberDepositSum()" + ex.Message;
            }
            finally
            {
                cn.Dispose();
            }
            return sqlResult;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted SQL literal: a'b becomes
        /// a''b, which PostgreSQL reads back as a'b. Null returns null, which string.Format writes
        /// as nothing between the surrounding quotes. No other character is changed.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
