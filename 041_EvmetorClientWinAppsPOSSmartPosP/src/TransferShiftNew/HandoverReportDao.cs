/*
 * Builds and runs the PostgreSQL queries behind the shift handover and business reports of the
 * local POS database. Most methods follow the same path: they build SQL text from a
 * TransferShiftQuery (tenant, branch, operator id or code, and a begin/end time written as
 * yyyy-MM-dd HH:mm:ss and inclusive at both ends), open a connection through SysConnection, run it
 * with the Select extension, and map the row or table onto a report data type. On failure, the
 * catch blocks put a method-tagged message into ErrMessage and return the SQLResult without
 * assigning Data. The methods share no fields, so their call order does not matter. The bill-based
 * reports repeat the same operator filter, built from OperCode and IsHandoverTime, and the same
 * optional bill-number list, so a change to that filter has to be repeated in each of them.
 */
using EasyConfig;
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.TransferShiftNew
{
    /// <summary>
    /// 交接单据DAO
    /// </summary>
    public class HandoverReportDao
    {
        /// <summary>
        /// 交接班开始、结束时间
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<TransferOperDateData> SelectOperDateItem(TransferShiftQuery _transferShiftQuery)
        {
            // The result object is created before the connection is opened. The catch block
            // therefore always has an object to write ErrMessage into. When the query fails, Data
            // is never assigned, so callers have to look at ErrMessage rather than rely on Data.
            var vResult = new SQLResult<TransferOperDateData>();
            // A new connection is opened for each call. The finally block disposes it whether the
            // query succeeds or throws, so nothing is held open between report calls.
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var vWhere = "";
                var v2Where = "";
                var v3Where = "";
                // When OperCode is exactly "1001", the bill filter also accepts bills whose
                // payoperid is null or 0, on top of those paid by OperId. The savings and deposit
                // branches get no such widening.
                if (_transferShiftQuery.OperCode == "1001")
                {
                    vWhere = " or ob.payoperid is null or ob.payoperid = 0";
                }
                // IsHandoverTime drops the operator restriction on all three sources. The added
                // "is not null" test accepts any row with an operator set. For example, OperId 7
                // gives (ob.payoperid = '7' or ob.payoperid is not null). Together with the "1001"
                // clause, every bill in the window then matches.
                if (_transferShiftQuery.IsHandoverTime)
                {
                    vWhere += " or ob.payoperid is not null ";
                    // v2Where and v3Where have no leading space. They still parse because the
                    // format string puts a space before {9} and {15}.
                    v2Where = "or ob.OperId is not null ";
                    v3Where = "or ob.opercode is not null ";
                }
                // Computes one first/last time per source: bill dates from offbillinfo, operation
                // dates from SavingFlows, and creation times from DepositInfo, each limited to
                // tenant, branch, operator and the window. The outer Min/Max then picks the
                // earliest start and latest end across them. Min and Max skip NULLs, so a source
                // with no rows does not move the result. If no source has rows, both columns are
                // NULL. DepositInfo is matched on OperCode, while the other two use OperId.
                var vSql = string.Format(@"select Min(a.OperFirstTime) as OperFirstTime, Max(a.OperEndTime) as OperEndTime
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
                                                                              _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperId, vWhere, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                                                              _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperId, v2Where, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                                                              _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperCode, v3Where, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // An aggregate without GROUP BY always returns exactly one row. The aliases
                // OperFirstTime and OperEndTime are the column names handed to the mapping onto
                // TransferOperDateData.
                DataRow vDr = vSql.Select(vCmd).Row;
                vResult.Data = vDr.ConvertRowToData<TransferOperDateData>();
            }
            catch (Exception ex)
            {
                // Only the exception message is kept; the stack trace and the exception type are
                // dropped.
                vResult.ErrMessage = "error from TransferShiftDao.SelectOperDateItem():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 交接班优惠信息
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<CategorySaleData> SelectDiscountItem(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<CategorySaleData>();
            // Each report method opens its own connection, so calling several of them for one
            // report opens and closes several connections in turn.
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Counts distinct bills that have at least one discounted line and sums
                // (OriginalPrice - SalePrice) * SaleQty over those lines. Only lines still sold
                // above zero and below their original price qualify, so lines with SalePrice 0 are
                // left out here. Example: a line with original price 12, sold at 9 with quantity
                // 2, adds 6 to PayAmt. Lines are joined on TenantId and BillNo, and the operator
                // filter uses OperCode.
                var vSql = string.Format(@"select 
                                    count(distinct ob.Id) as PayCount, 
                                    SUM((os.OriginalPrice - os.SalePrice)*os.SaleQty) as PayAmt
                                from offBillInfo ob 
                                inner join offSaleFlows os 
                                    on os.TenantId = ob.TenantId and os.BillNo = ob.BillNo 
                                where os.SalePrice > 0 and os.OriginalPrice > os.SalePrice
and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'",
                                                                                _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperCode, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // With no matching lines, count gives 0 but SUM gives NULL. PayAmt can therefore
                // reach the mapping as NULL even though the query succeeded.
                DataRow vDr = vSql.Select(vCmd).Row;
                // The single aggregate row becomes one CategorySaleData holding PayCount and
                // PayAmt. No TypeName is selected.
                vResult.Data = vDr.ConvertRowToData<CategorySaleData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from TransferShiftDao.SelectDiscountItem():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 交接班免单信息
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<CategorySaleData> SelectFreeItem(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<CategorySaleData>();
            // Same per-call connection pattern as the other queries; it is disposed in the finally
            // block below.
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // A bill counts as free here when its SaleMoney is 0. The amount is OriginalPrice
                // * SaleQty over its lines with ParentNo 0, so lines that hang under a parent line
                // are not added a second time. Example: a free bill with one top-level line of 15
                // × 2 gives PayCount 1 and PayAmt 30.
                var vSql = string.Format(@"select 
                                count(distinct ob.Id) as PayCount, 
                                SUM(os.OriginalPrice * os.SaleQty) as PayAmt
                            from offBillInfo ob 
                            inner join offSaleFlows os 
                                on os.TenantId = ob.TenantId and os.BillNo = ob.BillNo 
                            where ob.SaleMoney = 0 and os.ParentNo = 0  
and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'",
                                                                                _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperCode, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // One aggregate row is always returned. PayAmt is NULL when no free bill exists in
                // the window.
                DataRow vDr = vSql.Select(vCmd).Row;
                vResult.Data = vDr.ConvertRowToData<CategorySaleData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from TransferShiftDao.SelectFreeItem():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// 交接班赠送信息
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<CategorySaleData>> SelectGivingItem(TransferShiftQuery _transferShiftQuery)
        {
            // Although the result type is a list, the query has no GROUP BY. The table always
            // holds one aggregate row.
            var vResult = new SQLResult<List<CategorySaleData>>();

            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Gift lines inside paying bills. The bill must have SaleMoney above 0, and the
                // line must be top-level (ParentNo 0) with SalePrice 0 and a positive
                // OriginalPrice. The gift value is OriginalPrice * SaleQty. For example, two free
                // drinks with an original price of 8 add 16, and their bill adds 1 to PayCount.
                var vSql = string.Format(@"select 
                                count(distinct ob.Id) as PayCount, 
                                SUM(os.OriginalPrice * os.SaleQty) as PayAmt
                            from offBillInfo ob 
                            inner join offSaleFlows os 
                                on os.TenantId = ob.TenantId and os.BillNo = ob.BillNo 
                            where ob.SaleMoney > 0 and os.ParentNo = 0 and os.OriginalPrice > 0 and os.SalePrice = 0 
and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'",
                                                                                _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperCode, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // The table is converted whole. An operator without gifts still gets one row whose
                // PayCount is 0.
                DataTable vDt = vSql.Select(vCmd).Table;
                vResult.Data = vDt.ConvertTableToList<CategorySaleData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from TransferShiftDao.SelectGivingColumn():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// 交接班抹零信息
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<CategorySaleData>> SelectEraseColumn(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<List<CategorySaleData>>();
            // The erase, change, sale and return queries below share one shape: bills joined to
            // offPayFlows, grouped by payment name, and filtered by OperCode and the window.
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Only pay flows with PayFlag 1 are taken, counted per payment name as distinct
                // bill numbers with PayAmt summed. The inline flag list in PayFlowsSumNew names
                // flag 1 as rounding and flag 4 as manual erase. Here the pay flows are matched on
                // BillNo only.
                var vSql = string.Format(@"select 
                                    count(distinct op.BillNo) as PayCount, 
                                    SUM(op.PayAmt) as PayAmt,
                                    op.PaymentName as TypeName
                                from offbillinfo ob
                                inner join offPayFlows op
                                    on op.BillNo = ob.BillNo
    where op.PayFlag = 1 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'
                                group by op.PaymentName", _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperCode, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // One row per payment name that has PayFlag 1 flows. An empty table means no such
                // flows in the window.
                DataTable vDt = vSql.Select(vCmd).Table;
                vResult.Data = vDt.ConvertTableToList<CategorySaleData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from TransferShiftDao.SelectEraseColumn():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 交接班找零信息
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<CategorySaleData>> SelectChangeColumn(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<List<CategorySaleData>>();

            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {

                // PayFlag 2 flows of SaleType 0 bills, grouped by payment name. Only negative
                // PayAmt values enter the sum. A positive PayFlag 2 row adds 0 but still counts
                // its bill. Example: change of -3 on one bill and -0.5 on another, both on the
                // same payment, gives PayCount 2 and PayAmt -3.5.
                var vSql = string.Format(@"select 
                                    count(distinct op.BillNo) as PayCount, 
                                    SUM(case when op.PayAmt < 0 then op.PayAmt
                                    else 0 end ) as PayAmt,
                                    op.PaymentName as TypeName
                                from offbillinfo ob
                                inner join offPayFlows op
                                    on op.BillNo = ob.BillNo
    where ob.SaleType = 0 and op.PayFlag = 2 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'
                                group by op.PaymentName", _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperCode, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // Each row maps to one CategorySaleData with TypeName set from PaymentName.
                DataTable vDt = vSql.Select(vCmd).Table;
                vResult.Data = vDt.ConvertTableToList<CategorySaleData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from TransferShiftDao.SelectEraseColumn():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }


        /// <summary>
        /// 交接班结账信息
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<CategorySaleData>> SelectSaleColumn(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<List<CategorySaleData>>();
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // All pay flows of SaleType 0 bills, summed per payment name. PayCount uses
                // count(ob.Id), not a distinct count. So a bill paid with two flows of the same
                // payment counts 2, and a bill split over two payments counts once under each.
                var vSql = string.Format(@"select 
                                count(ob.Id) as PayCount, 
                                SUM(op.PayAmt) as PayAmt,
                                op.PaymentName as TypeName
                            from offbillinfo ob
                            inner join offPayFlows op
                                on op.BillNo = ob.BillNo
    where ob.SaleType = 0 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'
                                group by op.PaymentName", _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperCode, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // Rows come back in the order PostgreSQL produces them for the GROUP BY, since
                // there is no ORDER BY.
                DataTable vDt = vSql.Select(vCmd).Table;
                vResult.Data = vDt.ConvertTableToList<CategorySaleData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from TransferShiftDao.SelectSaleColumn():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 交接班退单信息
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<CategorySaleData>> SelectReturnColumn(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<List<CategorySaleData>>();
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Net amount per payment name for SaleType 1 bills. A PayFlag 0 row counts with
                // its stored sign, a PayFlag 2 row with its sign flipped, and any other flag adds
                // 0. Example: a return bill with a PayFlag 0 row of -20 and a PayFlag 2 row of 3
                // gives -20 + (-3) = -23 and counts 1 distinct bill.
                var vSql = string.Format(@"select 
                                count(distinct op.BillNo) as PayCount, 
                                SUM(case when op.PayFlag = 0 then op.PayAmt
                                         when op.PayFlag = 2 then -op.PayAmt
                                else 0 end ) as PayAmt,
                                op.PaymentName as TypeName
                            from offbillinfo ob
                            inner join offPayFlows op
                                on op.BillNo = ob.BillNo
    where ob.SaleType = 1 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperCode = '{2}' and ob.BillDate >= '{3}' and ob.BillDate <= '{4}'
                                group by op.PaymentName", _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperCode, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // An empty table means the operator code had no SaleType 1 bills in the window.
                DataTable vDt = vSql.Select(vCmd).Table;
                vResult.Data = vDt.ConvertTableToList<CategorySaleData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from TransferShiftDao.SelectReturnColumn():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 交接班储值信息
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<CategorySaleData>> SelectSavingColumn(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<List<CategorySaleData>>();
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // SavingFlows with TransType 1, grouped by the payment's name: distinct flow count
                // and RealAmount summed. The LEFT JOIN keeps flows whose PaymentId has no Payments
                // row; they group together under a NULL TypeName. The operator is matched on
                // OperId, not OperCode.
                var vSql = string.Format(@"SELECT
                                COUNT(DISTINCT ob.Id) as PayCount, 
                                SUM(ob.RealAmount) as PayAmt,
                                p.Name as TypeName                              
                            FROM SavingFlows ob 
                            LEFT JOIN Payments p 
                                ON ob.PaymentId = p.Id 
where ob.TransType = 1 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperId = '{2}' and ob.OperDate >= '{3}' and ob.OperDate <= '{4}'
                            GROUP BY p.Name ", _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperId, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // Unlike the whole-shift savings query in PayFlowsSumNew, this one does not filter
                // on State or OnLineId. Its totals can therefore differ from that report for the
                // same window.
                DataTable vDt = vSql.Select(vCmd).Table;
                vResult.Data = vDt.ConvertTableToList<CategorySaleData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from TransferShiftDao.SelectSavingColumn():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 交接班储值退卡信息
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<CategorySaleData>> SelectSavingReturnColumn(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<List<CategorySaleData>>();
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Same shape as SelectSavingColumn, but for TransType 5 flows, the ones the
                // handover summary names as card refunds. RealAmount is summed with the sign it is
                // stored with.
                var vSql = string.Format(@"SELECT
                                COUNT(DISTINCT ob.Id) as PayCount, 
                                SUM(ob.RealAmount) as PayAmt,
                                p.Name as TypeName                              
                            FROM SavingFlows ob 
                            LEFT JOIN Payments p 
                                ON ob.PaymentId = p.Id 
where ob.TransType = 5 and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperId = '{2}' and ob.OperDate >= '{3}' and ob.OperDate <= '{4}'
                            GROUP BY p.Name ", _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperId, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // Each payment name with TransType 5 flows becomes one row. Flows without a
                // Payments match share the NULL-name row.
                DataTable vDt = vSql.Select(vCmd).Table;
                vResult.Data = vDt.ConvertTableToList<CategorySaleData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from TransferShiftDao.SelectSavingReturnColumn():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 交接班赠送储值信息
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<CategorySaleData>> SelectSaveGivingColumn(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<List<CategorySaleData>>();
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // The bonus on top-ups. For TransType 1 flows whose SavingAmount is larger than
                // RealAmount, the difference is summed per payment name. Example: paying 100 for a
                // stored value of 120 adds 20 to PayAmt and 1 to PayCount. A flow with equal
                // amounts is left out entirely.
                var vSql = string.Format(@"SELECT
                                                COUNT(DISTINCT ob.Id) as PayCount, 
                                                SUM(ob.SavingAmount - ob.RealAmount) as PayAmt,
                                                p.Name AS TypeName                              
                                            FROM SavingFlows ob 
                                            LEFT JOIN Payments p 
                                                ON ob.PaymentId=p.Id 
                                            where ob.SavingAmount > ob.RealAmount and ob.TransType = 1  
                            and ob.TenantId = {0} and ob.BranchId = {1} and ob.OperId = '{2}' and ob.OperDate >= '{3}' and ob.OperDate <= '{4}'
                                            GROUP BY p.Name", _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperId, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // An empty list means no top-up in the window carried a bonus.
                DataTable vDt = vSql.Select(vCmd).Table;
                vResult.Data = vDt.ConvertTableToList<CategorySaleData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from TransferShiftDao.SelectSaveGivingColumn():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 交接班成交单数
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<int> SelectSaleCount(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<int>();
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Counts SaleType 0 bills of the operator code in the window. Return bills are not
                // subtracted, so a sale later returned still counts 1.
                var vSql = string.Format(@"
                        select  count(ob.Id) as SaleCount
                        from    offbillinfo ob
                        where   ob.SaleType = 0
                                and ob.TenantId = {0}
                                and ob.BranchId = {1}
                                and ob.OperCode = '{2}'
                                and ob.BillDate >= '{3}'
                                and ob.BillDate <= '{4}'
        ", _transferShiftQuery.TenantId, _transferShiftQuery.BranchId, _transferShiftQuery.OperCode, _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // Runs through ComEntityBase.Select with null as its second argument instead of
                // the string extension used elsewhere. Since count() always yields one row,
                // Rows[0][0] exists whenever the query itself succeeds.
                DataTable vDt = ComEntityBase.Select(vSql, null, vCmd, false).Table;
                int vCount = 0;
                // If the cell does not parse as an int, Data is not assigned and keeps its
                // default. For an int that is 0, the same value a real zero count gives.
                if (int.TryParse(vDt.Rows[0][0].ToString(), out vCount))
                {
                    vResult.Data = vCount;
                }
            }
            catch (Exception ex)
            {
                // Any error, including a missing row, ends here, and Data stays unassigned.
                vResult.ErrMessage = "error from TransferShiftDao.SelectSaleCount():" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// The Obsolete attribute has error set to true, so any remaining call site fails to
        /// compile. The attribute names PayFlowsSumNew as the method to use.
        /// </summary>
        [Obsolete("使用PayFlowsSumNew", true)]
        public SQLResult<List<HandoverData>> PayFlowsSum(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<List<HandoverData>>();
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            // Per payment name, the sale side lists each bill's pay flows except PayFlag 1. The
            // member side sums this operator's TransType 1 and 5 SavingFlows, excluding State 1
            // and flows with an OnLineId. A full outer join keeps names present on only one side,
            // and COALESCE takes tenant, branch and name from whichever side exists. The SaleCount
            // CASE gives -1 to a bill whose returns cancel its sold quantity, 0 to a partly
            // returned one, and 1 otherwise.
            string vSql = $@"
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
                                       WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                                         AND      sm.BranchId      = {_transferShiftQuery.BranchId}
                                         AND      sm.opercode      = '{_transferShiftQuery.OperCode}'
                                         AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}'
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
                                       WHERE      sf.TenantId = {_transferShiftQuery.TenantId}
                                         AND      sf.BranchId      = {_transferShiftQuery.BranchId}
                                         AND      sf.operid        = {_transferShiftQuery.OperId}
                                         AND      sf.TransType IN ( 1, 5 )
                                         AND     (sf.State IS NULL OR sf.State<>1)
                                         AND      sf.OperDate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}'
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
                                  member.TenantId";

            // Wraps the aggregate so that payment names with neither sales nor savings are
            // dropped. A name with NULL SaleAmt and 0 SavingAmt is dropped as well, because NULL
            // <> 0 is not true.
            vSql = $@" select * from ( {vSql} ) t where (t.saleamt <>0 or t.savingamt<>0)";
            try
            {
                // This method has no finally block. Its vCmd is not disposed on either path.
                DataTable vDt = vSql.Select(vCmd).Table;
                vResult.Data = vDt.ConvertTableToList<HandoverData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from HandoverReportDao.PayFlowsSum()" + ex.Message;
            }

            return vResult;
        }
        /// <summary>
        /// 付款信息
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<HandoverData>> PayFlowsSumNew(TransferShiftQuery _transferShiftQuery, List<string> billNoList = null, decimal p = 1)
        {

            // Both optional filters start empty, so with default arguments the query runs
            // unfiltered by bill number and unscaled.
            string vBillNoWhere = string.Empty;
            string vScaleWhere = string.Empty;

            // Each list element is pasted verbatim after "sm.billno in", so it must already be a
            // parenthesised SQL list, and the elements are ORed. Example: ["('A1','A2')",
            // "('B7')"] becomes AND (sm.billno in ('A1','A2') OR sm.billno in ('B7')). A null or
            // empty list adds nothing.
            if (billNoList != null && billNoList.Count > 0)
            {
                vBillNoWhere += " AND (" + string.Join(" OR ", billNoList.Select(x => $"sm.billno in {x}").ToList()) + ")";
            }

            // A scale strictly between 0 and 1 appends a multiplication after the savings and
            // deposit sums in vSql3 and vSql4. The value 0, negative values, 1 and anything larger
            // leave them unscaled. Example: p = 0.5 turns SUM(sf.RealAmount) into
            // SUM(sf.RealAmount) * 0.5. The sale figures in vSql and vSql2 are never scaled.
            if (p > 0 && p < 1)
            {
                vScaleWhere = $@" * {p}";
            }
            var vResult = new SQLResult<List<HandoverData>>();
            var vCmd = SysConnection.GetNpgsqlConnectionSql();

            string vWhere = "";
            // Same "1001" widening as in the other bill queries, written against the sm alias used
            // by the sub-queries below.
            if (_transferShiftQuery.OperCode == "1001")
            {
                vWhere = " or sm.payoperid is null or sm.payoperid = 0";
            }
            // With IsHandoverTime, any bill with a pay operator set also matches, so the report
            // covers all operators in the window rather than one.
            if (_transferShiftQuery.IsHandoverTime)
            {
                vWhere += " or sm.payoperid is not null ";
            }

            // Per payment name totals of the operator's bills. Flows with PayFlag 1, 3 or 4 are
            // excluded in WHERE, which also drops bills without any pay flow despite the LEFT
            // JOIN. Payments whose IsCalculateIncome is D or Y feed RealIncomeAmt and give only
            // -PayDiffAmt to NoIncomeAmt; other payments feed NoIncomeAmt. A PayFlag 2 flow on a
            // SaleType 1 bill counts as its absolute value, so -5 gives 5. A positive deposit flow
            // (isdeposit 'true') on a SaleType 0 bill adds 0 to both income columns and its
            // negated amount to DepositCostAmount.
            var vSql = $@"
                                                SELECT  sm.TenantId ,sm.BranchId , pf.Paymentname AS PayName ,
                                                        SUM(CASE WHEN sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt) + pf.PayDiffAmt 
                                                            --WHEN pf.payflag in (1,3,4) then -pf.PayAmt
                                                                 ELSE pf.PayAmt + pf.PayDiffAmt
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
                                                        SUM(Case WHEN Pm.IsCalculateIncome in ( 'D','Y') THEN
                                                                -(pf.PayDiffAmt)
                                                            Else
                                                                CASE WHEN sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt)
                                                                --WHEN pf.payflag in (1,3,4) then -pf.PayAmt
                                                                 WHEN sm.saletype = 0 and pf.isdeposit='true' AND pf.payamt > 0 THEN 0
                                                                 ELSE pf.PayAmt
                                                               
                                                                END 
                                                             END) AS NoIncomeAmt,
                                                        SUM(pf.PayDiffAmt) AS PayDiffAmt, --虚收金额 也是优惠金额
                                                        SUM(CASE WHEN sm.saletype = 0 and pf.isdeposit='true' AND pf.payamt > 0 THEN - pf.payamt ELSE 0 END) AS DepositCostAmount
                                                FROM    offbillinfo sm
                                                        LEFT JOIN offpayflows pf ON pf.billno = sm.billno AND pf.TenantId = sm.TenantId
                                                        LEFT JOIN payments pm ON pf.paymentid = pm.id
                                                WHERE   sm.TenantId = {_transferShiftQuery.TenantId}
                                                        AND sm.BranchId = {_transferShiftQuery.BranchId}
                                                        AND (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                                                        AND sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
                                                        AND pf.PayFlag not in (1,3,4)--0-付款 1-四舍五入 2-找零 3-免单 4-手动抹零
                                                GROUP BY sm.TenantId ,sm.BranchId ,pf.Paymentname
                                                ";
            // SaleCount per payment name. The DISTINCT inner set keys a return (SaleType 1) by its
            // source bill and any other bill by itself. For a return whose sourcebillno is longer
            // than 2 characters, orisaleqty is the source's sold quantity and orireturnqty the
            // total over all returns of that source: sold 3 with returns of -3 gives -1, returns
            // of -1 give 0. A return with a shorter source number uses its own line quantity and
            // gives 0 when that is negative. Sales, and returns whose source number is exactly 2
            // characters (both quantities 0), give 1. Rows without a payment name group under the
            // fixed fallback literal.
            var vSql2 = $@"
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
                                                                 AND (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )                                                                    
                                                                    AND sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
                                                          GROUP BY  sm.TenantId , sm.BranchId,pf.Paymentname , sm.saletype , sm.sourcebillno , sm.billno , sf.saleqty
                                                        ) Sale
                                                GROUP BY Sale.TenantId , Sale.BranchId, Sale.PayName 
                                                ";

            // Merges amounts (a) and counts (b) on tenant, branch and payment name. The full outer
            // join keeps a name that has only amounts or only a count, and COALESCE turns the
            // missing side into 0. Rows whose PayName is NULL never match, because NULL = NULL is
            // not true.
            string vPaySql = $@"
                                    SELECT  COALESCE(a.TenantId, b.TenantId) TenantId ,
                                            COALESCE(a.BranchId, b.BranchId) BranchId ,
                                            COALESCE(a.PayName, b.PayName) PayName ,
                                            COALESCE(a.IncomeMoney, 0) IncomeMoney ,
                                            COALESCE(a.PayDiffAmt, 0) PayDiffAmt ,
                                            COALESCE(a.RealIncomeAmt, 0) RealIncomeAmt ,
                                            COALESCE(a.NoIncomeAmt, 0) NoIncomeAmt ,
                                            COALESCE(a.DepositCostAmount, 0) DepositCostAmount ,
                                            COALESCE(b.SaleCount, 0) SaleCount
                                    FROM    ({vSql}) a
                                            FULL OUTER JOIN ({vSql2}) b ON a.TenantId = b.TenantId
                                                                   AND a.BranchId = b.BranchId
                                                                   AND a.PayName = b.PayName
                                            ";


            // Savings per payment name for the operator, or for any operator when IsHandoverTime
            // is set: TransType 1 and 5 only, State not 1, and no OnLineId. IncomeSaving and
            // NoIncomeSaving split RealAmount + DepositAmount by the payment's IsCalculateIncome.
            // The Recharge, Ticket and Card columns split by TransType and by SavingType, where
            // SavingType 1 sums Price instead of RealAmount. Example with p = 0.5: two TransType
            // 1, SavingType 0 flows of 50 give RechargeAmount 50 and RechargeNum 1. RealAmount and
            // these split columns are scaled; Depositamount and the income split are not.
            var vSql3 = $@"
                                                SELECT  sf.TenantId ,sf.BranchId ,sf.PaymentName as PayName ,
                                                        COUNT(sf.Id) AS RechargeCount ,
                                                        SUM(sf.RealAmount) {vScaleWhere} AS RealAmount,
                                                        SUM(sf.Depositamount) AS Depositamount,
                                                        SUM(case when pm.IsCalculateIncome in ( 'D','Y') then sf.RealAmount + sf.Depositamount else 0 end ) IncomeSaving,
                                                        SUM(case when pm.IsCalculateIncome in ( 'D','Y') then 0 else sf.RealAmount + sf.Depositamount  end ) NoIncomeSaving,
                                                        SUM(CASE WHEN  sf.TransType = 1 AND SavingType = 0 THEN sf.RealAmount ELSE 0 END) {vScaleWhere} AS RechargeAmount, --充值金额
                                                        SUM(CASE WHEN  sf.TransType = 1 AND SavingType = 0 THEN 1 ELSE 0 END) {vScaleWhere} AS RechargeNum, --充值笔数
                                                        SUM(CASE WHEN  sf.TransType = 5 AND SavingType = 0 THEN sf.RealAmount ELSE 0 END) {vScaleWhere} AS RechargeReturnAmount, --退款金额
                                                        SUM(CASE WHEN  sf.TransType = 5 AND SavingType = 0 THEN 1 ELSE 0 END) {vScaleWhere} AS RechargeReutnNum, --退款笔数

                                                        SUM(CASE WHEN  sf.TransType = 1 AND SavingType = 1 THEN sf.Price ELSE 0 END) {vScaleWhere} AS TicketAmount, --会员权益金额
                                                        SUM(CASE WHEN  sf.TransType = 5 AND SavingType = 1 THEN sf.Price ELSE 0 END) {vScaleWhere} AS ReturnTicketAmount, --退款会员权益金额

                                                        SUM(CASE WHEN  sf.TransType = 1 AND SavingType = 0 THEN sf.DepositAmount ELSE 0 END) {vScaleWhere} AS CardDepositAmount, --办卡押金
                                                        SUM(CASE WHEN  sf.TransType = 5 AND SavingType = 0 THEN sf.DepositAmount ELSE 0 END) {vScaleWhere} AS CardReturnDepositAmount --退卡押金


                                                FROM    SavingFlows sf
                                                LEFT JOIN payments pm ON sf.paymentid = pm.id
                                                WHERE   sf.TenantId = {_transferShiftQuery.TenantId}
                                                        AND sf.BranchId = {_transferShiftQuery.BranchId}
                                                        AND (sf.OperId = '{_transferShiftQuery.OperId}' {(_transferShiftQuery.IsHandoverTime ? $" or sf.OperId is not null " : "")})
                                                        AND sf.TransType IN ( 1, 5 )
                                                        AND (sf.State IS NULL OR sf.State<>1)
                                                        AND sf.OperDate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}'
                                                        AND (sf.OnLineId IS NULL OR sf.OnLineId=0)
                                                GROUP BY sf.TenantId ,sf.BranchId ,sf.PaymentName
                                                ";

            // Table deposits per payment name from DepositInfo. Payments match by id, from the
            // same tenant or tenant 0, and operators match on tenant, branch and code so that the
            // filter can test the operator's id. Positive amounts are collections and negative
            // ones refunds; BillType 0 rows are also totalled separately as DeskSub amounts.
            // Example: +80 and -30 give DinnerCashAmt 50, DinnerAmt 80, DinnerReturnAmt -30,
            // DinnerNum 1 and DinnerReturnNum 1. These are inner joins, so a deposit without a
            // matching payment or operator row is left out.
            var vSql4 = $@"
                                                SELECT  sf.TenantId ,sf.BranchId ,pt.name as PayName ,
                                                        SUM(sf.Amount) {vScaleWhere} AS DinnerCashAmt,
                                                        SUM(case when pt.IsCalculateIncome in ( 'D','Y') then sf.Amount  else 0 end ) IncomeDinner,
                                                        SUM(case when pt.IsCalculateIncome in ( 'D','Y') then 0 else sf.Amount  end ) NoIncomeDinner,

                                                        SUM(CASE WHEN sf.Amount>0 THEN sf.Amount ELSE 0 END) {vScaleWhere} AS DinnerAmt,       --押金收取金额
                                                        SUM(CASE WHEN sf.Amount<0 THEN sf.Amount ELSE 0 END) {vScaleWhere} AS DinnerReturnAmt, --押金退款金额
                                                        SUM(CASE WHEN sf.Amount>0 THEN 1 ELSE 0 END) {vScaleWhere} AS DinnerNum, --押金订单数量
                                                        SUM(CASE WHEN sf.Amount<0 THEN 1 ELSE 0 END) {vScaleWhere} AS DinnerReturnNum, --押金退单数量
                                                        SUM(CASE WHEN sf.Amount>0 AND sf.BillType = 0 THEN sf.Amount ELSE 0 END ) {vScaleWhere} AS DeskSubDinnerAmt,       --预订押金收取金额
                                                        SUM(CASE WHEN sf.Amount<0 AND sf.BillType = 0 THEN sf.Amount ELSE 0 END ) {vScaleWhere} AS DeskSubReturnDinnerAmt  --预订押金退款金额

                                                FROM    DepositInfo sf,payments pt,operators opt
                                                WHERE    sf.TenantId = {_transferShiftQuery.TenantId} 
                                                        and (sf.tenantid = pt.tenantid or pt.tenantid = 0 )
                                                        AND  sf.paymentid = pt.id
                                                        and sf.tenantid = opt.tenantid
                                                        and sf.branchid = opt.branchid
                                                        and sf.opercode = opt.code
                                                        AND sf.BranchId = {_transferShiftQuery.BranchId}
                                                        AND (opt.id = '{_transferShiftQuery.OperId}' {(_transferShiftQuery.IsHandoverTime ? $" or opt.id is not null " : "")})                                                       
                                                        AND sf.createtime BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}'
                                                GROUP BY sf.TenantId ,sf.BranchId ,pt.name
                                                ";

            // Full outer joins of sales (a), savings (b) and deposits (c) on tenant, branch and
            // payment name. RealIncomeAmt and NoIncomeAmt add up the income split of all three
            // sources. c is matched only against a's keys. A deposit payment name that appears in
            // b but not in a therefore comes out as a row separate from the savings row of the
            // same name. The regrouping in the next statement merges those rows.
            string mSql2 = $@"
                            SELECT  COALESCE(a.TenantId, b.TenantId,c.tenantid) TenantId ,
                                    COALESCE(a.BranchId, b.BranchId,c.BranchId) BranchId ,
                                    COALESCE(a.PayName, b.PayName,c.payname) PaymentName ,
                                    COALESCE(a.IncomeMoney, 0) SaleAmt ,
                                    COALESCE(a.RealIncomeAmt, 0) + COALESCE(b.IncomeSaving, 0) + COALESCE(c.IncomeDinner, 0)  RealIncomeAmt ,
                                    COALESCE(a.NoIncomeAmt, 0) + COALESCE(b.NoIncomeSaving, 0) + COALESCE(c.NoIncomeDinner, 0) NoIncomeAmt , 
                                    COALESCE(a.PayDiffAmt, 0) PayDiffAmt ,
                                    COALESCE(a.DepositCostAmount, 0) DepositCostAmount ,
                                    COALESCE(a.SaleCount, 0) SaleCount ,
                                    COALESCE(b.RechargeCount, 0) SavingCount ,
                                    COALESCE(b.RealAmount, 0) SavingAmt,

                                    COALESCE(b.RechargeAmount, 0) RechargeAmount, --储值金额
                                    COALESCE(b.RechargeNum, 0)  RechargeNum, --储值笔数
                                    COALESCE(b.RechargeReturnAmount, 0) RechargeReturnAmount, --退款金额
                                    COALESCE(b.RechargeReutnNum, 0) RechargeReutnNum, --退款笔数
                                    COALESCE(b.TicketAmount, 0) TicketAmount, --会员权益金额
                                    COALESCE(b.ReturnTicketAmount, 0) ReturnTicketAmount, --退款会员权益金额
                                    COALESCE(b.CardDepositAmount, 0) CardDepositAmount, --办卡押金
                                    COALESCE(b.CardReturnDepositAmount, 0) CardReturnDepositAmount, --退卡押金



                                    COALESCE(c.DinnerCashAmt, 0) DinnerCashAmt,

                                    COALESCE(c.DinnerNum, 0) DinnerNum,
                                    COALESCE(c.DinnerReturnNum, 0) DinnerReturnNum,
                                    COALESCE(c.DinnerAmt, 0) DinnerAmt,
                                    COALESCE(c.DinnerReturnAmt, 0) DinnerReturnAmt,
                                    COALESCE(c.DeskSubDinnerAmt, 0) DeskSubDinnerAmt,
                                    COALESCE(c.DeskSubReturnDinnerAmt, 0) DeskSubReturnDinnerAmt,



    
                                     COALESCE(b.Depositamount, 0) MemberCashAmt
                            FROM    ({vPaySql}) a
                                    FULL OUTER JOIN ({vSql3}) b ON a.TenantId = b.TenantId
                                                           AND a.BranchId = b.BranchId
                                                           AND a.PayName = b.PayName
                                    FULL OUTER JOIN ({vSql4}) c ON a.TenantId = c.TenantId
                                                           AND a.BranchId = c.BranchId
                                                           AND a.PayName = c.PayName
                                            ";

            // Sums the merged rows again by tenant, branch and payment name, then drops names
            // where every listed amount and count is zero. DinnerCashAmt adds DepositCostAmount,
            // which vSql makes negative for deposits used to pay bills. Example: a deposit of 100
            // collected (DinnerCashAmt 100) and later used as a deposit payment of 100
            // (DepositCostAmount -100) nets to 0. PayDiffAmt, TicketAmount and the card deposit
            // columns are not carried into this final select.
            mSql2 = $@" select tenantid,branchid,paymentname,sum(saleamt) as saleamt,sum(RealIncomeAmt) as RealIncomeAmt,sum(NoIncomeAmt) as NoIncomeAmt,sum(salecount) as salecount,sum(RechargeAmount) as RechargeAmount,sum(RechargeNum) as RechargeNum,sum(RechargeReturnAmount) as RechargeReturnAmount,sum(RechargeReutnNum) as RechargeReutnNum,sum(DinnerNum) as DinnerNum,sum(DinnerReturnNum) as DinnerReturnNum,sum(DinnerAmt) as DinnerAmt,sum(DinnerReturnAmt) as DinnerReturnAmt,sum(SavingCount) as SavingCount,sum(savingamt) as savingamt,sum(dinnercashamt + DepositCostAmount) as DinnerCashAmt,sum(MemberCashAmt) as MemberCashAmt from ( {mSql2} ) t where (t.saleamt <>0 or t.DinnerNum<>0 or t.DinnerReturnNum<>0 or t.savingamt<>0 or t.SavingCount>0 or t.MemberCashAmt <> 0 or t.DinnerCashAmt<>0 ) group by tenantid,branchid,paymentname ";

            try
            {
                // PostgreSQL folds the unquoted aliases of the final select to lower case. Those
                // lower-case names are the columns the table hands to the HandoverData conversion.
                DataTable dt = mSql2.Select(vCmd).Table;
                vResult.Data = dt.ConvertTableToList<HandoverData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from HandoverReportDao.PayFlowsSum()" + ex.Message;
            }
            finally
            {
                // The connection is released here whether or not the large statement succeeded.
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 营业报表
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<BusinessReportData> GetBusinessReport(TransferShiftQuery _transferShiftQuery, List<string> billNoList = null, decimal scale = 1)
        {
            string vBillNoWhere = string.Empty;
            string vScaleWhere = string.Empty;

            // Same bill-number list format as in PayFlowsSumNew: each element must be a ready
            // parenthesised SQL list, and the elements are ORed together.
            if (billNoList != null && billNoList.Count > 0)
            {
                vBillNoWhere += " AND (" + string.Join(" OR ", billNoList.Select(x => $"sm.billno in {x}").ToList()) + ")";
            }


            // Scale only multiplies the savings RealAmount in the member block. Through it,
            // IncomeAmount and SavRealAmount are scaled, while the other savings figures and all
            // bill and deposit figures are not. Example: scale 0.5 with top-ups of 200 gives
            // SavRealAmount 100.
            if (scale > 0 && scale < 1)
            {
                vScaleWhere = $" * {scale}";
            }


            string vWhere = "";
            // Same "1001" widening on payoperid as the other bill-based reports, applied to every
            // offbillinfo sub-query below.
            if (_transferShiftQuery.OperCode == "1001")
            {
                vWhere = " or sm.payoperid is null or sm.payoperid = 0";
            }
            if (_transferShiftQuery.IsHandoverTime)
            {
                vWhere += " or sm.payoperid is not null ";
            }

            // The report's base row comes from the operators table, limited to tenant, branch and
            // this OperCode. Every other figure is LEFT JOINed onto it. If no operator row has
            // that code, the statement returns no row at all.
            var vOptWhere = $" and code = '{_transferShiftQuery.OperCode}'";
            // Deposits are filtered by operator code and savings by operator id. By default they
            // therefore follow the operator who took them, not the payoperid rule of the bill
            // sub-queries.
            var vWhere2 = $" AND  df.opercode = '{_transferShiftQuery.OperCode}' ";
            string vWhere3 = $" AND sf.operid   = {_transferShiftQuery.OperId} ";
            // IsHandoverTime swaps both filters for not-null tests, so deposits and savings of
            // every operator in the window are counted, matching the widened bill filter.
            if (_transferShiftQuery.IsHandoverTime)
            {
                vWhere2 = " and df.opercode is not null ";
                vWhere3 = " and sf.operid is not null ";
            }
            var vResult = new SQLResult<BusinessReportData>();

            // The whole report is one statement, so a failure in any sub-query loses the entire
            // row rather than a single figure.
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            // Produces one row per tenant and branch. The nested sale block, order counts,
            // DepositInfo totals (dx), SavingFlows totals (member) and desk counts are joined to
            // the base row. Most sale sub-queries join bills to pay or sale lines, which repeats a
            // bill once per line. e, f and g therefore group by bill number and SaleMoney first,
            // so each bill's SaleMoney is summed once. c, i and round take PayFlag 4, 3 and 1
            // amounts and count +1 for SaleType 0 and -1 for SaleType 1 bills.
            var vSql = $@"SELECT a.TenantId,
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
                        COALESCE((desk.ordersum - desk.tablesum)::numeric / desk.tablesum * 100, 0) AS TurnoverRate, --翻台率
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
              (select TenantId,BranchId from operators where  TenantId={_transferShiftQuery.TenantId} and BranchId={_transferShiftQuery.BranchId} {vOptWhere} ) a
              left join    
              (select a.TenantId,a.BranchId,e.TangMoney,f.takemoney ,a.DiscountMoney,b.IncomeMoney,b.RealIncomeMoney,b.NoIncomeMoney,
                        b.ScoreMoney,b.SavingMoney,c.WipeAMoney,c.WipeOederSum,d.CasSaleMoney,d.DepositCostAmount,d.DepositReturnAmount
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
                        WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                        AND (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
                          group by sm.TenantId,sm.BranchId) mm group by mm.TenantId,mm.BranchId
                          )  a
                          left join
                         (select  mm.TenantId, mm.BranchId,SUM(mm.IncomeMoney) as IncomeMoney,SUM(mm.RealIncomeMoney) as RealIncomeMoney, SUM(mm.NoIncomeMoney) as NoIncomeMoney,SUM(mm.ScoreMoney) as ScoreMoney, SUM(mm.SavingMoney) as SavingMoney from(
                         SELECT  sm.TenantId,sm.BranchId,sm.billno,
                        (CASE WHEN sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt) + pf.PayDiffAmt
                              WHEN pf.PayFlag = 0 or pf.PayFlag = 2 THEN  pf.PayAmt + pf.PayDiffAmt
                        ELSE 0 END) as IncomeMoney,
                        ( Case when p.IsCalculateIncome in('Y','D') THEN
                        CASE WHEN sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt + Pf.Paydiffamt)
                             WHEN sm.saletype = 0 and pf.isdeposit='true' AND pf.payamt > 0 THEN 0
                              WHEN pf.PayFlag = 0 or pf.PayFlag = 2 THEN  pf.PayAmt + Pf.Paydiffamt
                        ELSE 0 END ElSE 0 END ) as RealIncomeMoney,
                        ( Case when p.IsCalculateIncome in('Y','D') THEN
                        -(pf.paydiffamt)
                        ELSE CASE WHEN sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt)
                              WHEN sm.saletype = 0 and pf.isdeposit='true' AND pf.payamt > 0 THEN 0  
                              WHEN pf.PayFlag = 0 or pf.PayFlag = 2 THEN  pf.PayAmt
                        ELSE 0 END END ) as NoIncomeMoney,
                        (CASE WHEN sm.saletype = 1 AND pf.payflag=2 AND p.code='SCO' THEN ABS(pf.PayAmt) + pf.PayDiffAmt
                              WHEN (pf.PayFlag = 0 or pf.PayFlag = 2) AND p.code='SCO' THEN  pf.PayAmt + pf.PayDiffAmt
                        ELSE 0 END) as ScoreMoney,
                        (CASE WHEN sm.saletype = 1 AND pf.payflag=2 AND p.code='SAV' THEN ABS(pf.PayAmt) + pf.PayDiffAmt
                              WHEN (pf.PayFlag = 0 or pf.PayFlag = 2) AND p.code='SAV' THEN  pf.PayAmt + pf.PayDiffAmt
                        ELSE 0 END) as SavingMoney
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         left JOIN Payments p ON pf.PaymentId = p.Id
                        WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                          AND (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}) mm group by mm.TenantId,mm.BranchId
                          ) b   on a.TenantId=b.TenantId 
                           left join
                         ( select  mm.TenantId,SUM(mm.WipeAMoney) as WipeAMoney, SUM(mm.WipeOederSum) as WipeOederSum  from(SELECT   sm.TenantId,
                         SUM(CASE WHEN pf.PayFlag = 4 THEN pf.PayAmt + pf.PayDiffAmt
                          ELSE 0 END) AS WipeAMoney,
                          SUM(CASE WHEN pf.PayFlag = 4 AND sm.saletype = 0 THEN 1
                          WHEN pf.PayFlag = 4 AND sm.saletype = 1 THEN -1
                          ELSE 0 END) AS WipeOederSum
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                        AND (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
                          group by sm.TenantId) mm group by mm.TenantId
                          ) c   on a.TenantId=c.TenantId 
                          
                          left join
                          ( select  mm.TenantId,SUM(mm.CasSaleMoney) as CasSaleMoney,SUM(mm.DepositCostAmount-mm.DepositReturnAmount) as DepositCostAmount,SUM(mm.DepositReturnAmount) as DepositReturnAmount,
                          SUM(mm.DepositCaseCostAmount-mm.DepositCaseReturnAmount) as DepositCaseCostAmount,SUM(mm.DepositCaseReturnAmount) as DepositCaseReturnAmount 
                        from(SELECT   sm.TenantId,
                         SUM(CASE WHEN pf.paymentcode = 'CAS' AND sm.saletype = 1 AND pf.payflag=2 THEN ABS(pf.PayAmt) + pf.PayDiffAmt
                                  WHEN pf.paymentcode = 'CAS' THEN pf.payamt  + pf.PayDiffAmt
                         ELSE 0 END) AS CasSaleMoney,
                         SUM(CASE WHEN sm.saletype = 0 and pf.isdeposit='true' AND pf.payamt>=0 THEN  pf.payamt ELSE 0 END) AS DepositCostAmount,
                         SUM(CASE WHEN pf.isdeposit='true' AND pf.payamt<=0 THEN 0 ELSE 0 END) AS DepositReturnAmount,                         
                         SUM(CASE WHEN sm.saletype = 0 and pf.isdeposit='true' and  pf.paymentcode = 'CAS' AND pf.payamt>=0 THEN pf.payamt ELSE 0 END) AS DepositCaseCostAmount,
                         SUM(CASE WHEN pf.isdeposit='true' and pf.paymentcode = 'CAS' AND pf.payamt<=0 THEN 0 ELSE 0 END) AS DepositCaseReturnAmount
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                        AND (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
                          group by sm.TenantId
                            ) mm group by mm.TenantId
                          ) d   on a.TenantId=d.TenantId      

                          left join
                          ( select  mm.TenantId,SUM(mm.TangMoney) as TangMoney from(SELECT   sm.TenantId,
                        (CASE WHEN sm.FromType IN ( 0, 1, 5, 6 ) THEN sm.salemoney
                         ELSE 0 END) AS TangMoney
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                        AND      (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
                          group by sm.TenantId,sm.FromType,sm.salemoney,sm.billno) mm group by mm.TenantId
                          ) e   on a.TenantId=e.TenantId 
                          
                           left join
                          ( select  mm.TenantId,SUM(mm.takemoney ) as takemoney  from(SELECT   sm.TenantId,
                        (CASE WHEN sm.FromType IN ( 3, 4 ) THEN sm.salemoney
                         ELSE 0 END) AS takemoney 
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                        AND      (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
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
                         WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                        AND      (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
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
                         WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                        AND      (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
                          group by sm.Id, sm.TenantId) mm where (mm.GiveMoney>0 or mm.ReturnGiveMoney<0) group by mm.TenantId
                          ) h   on a.TenantId=h.TenantId   
                          left join
                          ( select  mm.TenantId,SUM(mm.FreeMoney) as FreeMoney,SUM(mm.FreeOrderSum) as FreeOrderSum  from(SELECT   sm.TenantId,
                        SUM(CASE WHEN pf.payflag = 3 THEN pf.payamt + pf.PayDiffAmt
                        ELSE 0 END) AS FreeMoney,
                        SUM(CASE WHEN pf.PayFlag = 3 AND sm.saletype = 0 THEN 1
                          WHEN pf.PayFlag = 3 AND sm.saletype = 1 THEN -1
                         ELSE 0 END) AS FreeOrderSum
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                          AND      (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                          AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
                          group by sm.TenantId) mm where mm.FreeMoney>0 group by mm.TenantId
                          ) i   on a.TenantId=i.TenantId 
                          
                          --四舍五入
                          left join
                          ( select  mm.TenantId,SUM(mm.FreeMoney) as RoundMoney,SUM(mm.FreeOrderSum) as RoundOrderSum  from(SELECT   sm.TenantId,
                        SUM(CASE WHEN pf.payflag = 1 THEN pf.payamt + pf.PayDiffAmt
                        ELSE 0 END) AS FreeMoney,
                        SUM(CASE WHEN pf.PayFlag = 1 AND sm.saletype = 0 THEN 1
                          WHEN pf.PayFlag = 1 AND sm.saletype = 1 THEN -1
                         ELSE 0 END) AS FreeOrderSum
                         FROM      offbillinfo sm
                         left JOIN offpayflows pf ON pf.billno = sm.billno
                         WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                          AND      (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                          AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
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
                         WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                        AND      (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
                          group by sm.Id, sm.TenantId) mm where mm.ManualDiscountMoney>0 group by mm.TenantId
                          ) j   on a.TenantId=j.TenantId 
                          
                           left join
                          ( select  mm.TenantId,SUM(mm.PassengerFlow) as PassengerFlow from(SELECT   sm.TenantId,
                        SUM(COALESCE(sm.consumercount, 1)) AS PassengerFlow
                         FROM      offbillinfo sm
                         left JOIN offsaleflows sf ON sm.billno = sf.billno
                         WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                        AND      (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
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
                         WHERE      sm.TenantId = {_transferShiftQuery.TenantId}
                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                        AND      (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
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
                        WHERE      df.TenantId = {_transferShiftQuery.TenantId}
                        AND      df.BranchId = {_transferShiftQuery.BranchId}
                        {vWhere2}
                        AND      df.createtime BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}'
                          group by df.TenantId
                          ) dx   on a.TenantId=dx.TenantId 

                        LEFT JOIN ( SELECT sf.TenantId,
                                            sf.BranchId,
                                            SUM(sf.RealAmount) {vScaleWhere} RealAmount,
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
                                        sf.TenantId = {_transferShiftQuery.TenantId}
                                        AND sf.BranchId = {_transferShiftQuery.BranchId}
                                        {vWhere3}
                                        AND sf.TransType IN ( 1, 5 )
                                        AND (sf.State IS NULL OR sf.State<>1)
                                        AND sf.OperDate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}'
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
                                        AND      sm.TenantId = {_transferShiftQuery.TenantId}
                                        AND      sm.BranchId = {_transferShiftQuery.BranchId}
                                        AND      (sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                                        AND      sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}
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
                                dx.CasDepositAmount;";
            try
            {
                // IncomeAmount = IncomeMoney + savings RealAmount - 'SCO' money - 'SAV' money,
                // e.g. 500 + 200 - 20 - 80 = 600. OrderSum counts bills whose sold quantity
                // exceeds their returned quantity. TurnoverRate = (bills whose CardNo matches a
                // table name - tables) / tables * 100, so 30 bills on 10 tables gives 200. A
                // branch without such bills gets no desk row and a rate of 0. GivingOrderSum
                // counts +1 per gift bill and -1 per bill with returned gifts.
                DataRow vDr = vSql.Select(vCmd).Row;
                // No row comes back when the base operator row is missing. This branch then
                // returns a freshly constructed BusinessReportData instead of leaving Data
                // unassigned.
                if (vDr != null)
                {
                    vResult.Data = vDr.ConvertRowToData<BusinessReportData>();
                }
                else
                {
                    vResult.Data = new BusinessReportData();
                }
            }
            catch (Exception ex)
            {
                // When the statement fails, Data is not assigned even though the success path
                // never leaves it unset.
                vResult.ErrMessage = "error from HandoverReportDao.GetBusinessReport()" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 会员押金充值统计
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<MemberDepositReportData>> MemberDepositSum(TransferShiftQuery _transferShiftQuery)
        {
            var vResult = new SQLResult<List<MemberDepositReportData>>();
            var vCmd = SysConnection.GetNpgsqlConnectionSql();
            // Deposit money carried on savings flows, grouped by the deposit's own payment id and
            // name rather than the saving's payment. Only flows with a non-zero DepositAmount,
            // TransType 1 or 5, State not 1 and no OnLineId count. Type 1 feeds Count and Amount;
            // type 5 feeds ReturnCount and ReturnAmount. Example: type 1 rows of 50 and 50 plus a
            // type 5 row of -50 give Count 2, Amount 100, ReturnCount 1, ReturnAmount -50. The
            // operator is always matched on OperId; IsHandoverTime is not applied.
            string vSql = $@"select  sf.DepositPaymentId as PaymentId,
                                               sf.DepositPaymentName as PaymentName, 
                                               Sum(case when sf.TransType=1 then 1 else 0 end) as Count, 
                                               Sum(case when sf.TransType=1 then sf.DepositAmount else 0 end) as Amount, 
                                               Sum(case when sf.TransType=5 then 1 else 0 end) as ReturnCount, 
                                               Sum(case when sf.TransType=5 then sf.DepositAmount else 0 end) as ReturnAmount
                                        from SavingFlows sf
                                        where sf.TenantId={_transferShiftQuery.TenantId} 
                                        and sf.BranchId={_transferShiftQuery.BranchId}
                                        and sf.OperId = {_transferShiftQuery.OperId}
                                        and sf.TransType in (1,5)
                                        and sf.DepositAmount<>0
                                        AND sf.OperDate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}'
                                        and (sf.State IS NULL OR sf.State<>1)
                                        and (sf.OnLineId IS NULL OR sf.OnLineId=0)
                                        group by sf.DepositPaymentId,sf.DepositPaymentName";
            try
            {
                // One row per deposit payment. An empty list means no flow in the window carried a
                // deposit.
                DataTable dt = vSql.Select(vCmd).Table;
                vResult.Data = dt.ConvertTableToList<MemberDepositReportData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from HandoverReportDao.MemberDepositSum()" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// Order count, income, original price and delivery price per channel (FromType) for the
        /// operator's bills, using the same payoperid, time window and bill-number filters as
        /// GetBusinessReport.
        /// </summary>
        public SQLResult<List<ChannelStatsData>> GetChannelStatsData(TransferShiftQuery _transferShiftQuery, List<string> billNoList = null, decimal scale = 1)
        {
            var vResult = new SQLResult<List<ChannelStatsData>>();
            var vCmd = SysConnection.GetNpgsqlConnectionSql();

            string vBillNoWhere = string.Empty;

            if (billNoList != null && billNoList.Count > 0)
            {
                // Same pasted-list format as in the other report methods: each element must
                // already be a parenthesised SQL list.
                vBillNoWhere += " AND (" + string.Join(" OR ", billNoList.Select(x => $"sm.billno in {x}").ToList()) + ")";
            }


            string vWhere = "";
            // Same "1001" and IsHandoverTime widening of the payoperid filter, so channel totals
            // cover the same bills as the business report.
            if (_transferShiftQuery.OperCode == "1001")
            {
                vWhere = " or sm.payoperid is null or sm.payoperid = 0";
            }
            if (_transferShiftQuery.IsHandoverTime)
            {
                vWhere += " or sm.payoperid is not null ";
            }

            // Produces one row per bill with its FromType and its income, 'SCO' money and 'SAV'
            // money, using the same CASE rules as the income block of GetBusinessReport. A bill
            // without pay flows keeps a row with IncomeMoney 0, because the LEFT JOIN is not
            // constrained in WHERE.
            var vSql = $@"
            SELECT a.TenantId,a.BranchId,a.billno,a.FromType,SUM(IncomeMoney) as IncomeMoney,SUM(ScoreMoney) as ScoreMoney,SUM(SavingMoney) as SavingMoney FROM ( SELECT  sm.TenantId,sm.BranchId,sm.billno,sm.FromType,
                        (CASE WHEN sm.saletype = 1 AND pf.payflag = 2 THEN ABS(pf.PayAmt) + pf.PayDiffAmt
                              WHEN pf.PayFlag = 0 or pf.PayFlag = 2 THEN  pf.PayAmt+ pf.PayDiffAmt
                        ELSE 0 END) as IncomeMoney,
                        (CASE WHEN sm.saletype = 1 AND pf.payflag=2 AND p.code='SCO' THEN ABS(pf.PayAmt)+ pf.PayDiffAmt
                              WHEN (pf.PayFlag = 0 or pf.PayFlag = 2) AND p.code='SCO' THEN  pf.PayAmt+ pf.PayDiffAmt
                        ELSE 0 END) as ScoreMoney,
                        (CASE WHEN sm.saletype = 1 AND pf.payflag=2 AND p.code='SAV' THEN ABS(pf.PayAmt)+ pf.PayDiffAmt
                              WHEN (pf.PayFlag = 0 or pf.PayFlag = 2) AND p.code='SAV' THEN  pf.PayAmt+ pf.PayDiffAmt
                        ELSE 0 END) as SavingMoney
                         FROM offbillinfo sm
                    left JOIN offpayflows pf ON pf.billno = sm.billno
                         left JOIN Payments p ON pf.PaymentId = p.Id
                        WHERE sm.TenantId = {_transferShiftQuery.TenantId}
            AND sm.BranchId = {_transferShiftQuery.BranchId}
            AND(sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}) AS a GROUP BY a.TenantId,a.BranchId,a.billno,a.FromType";

            // One row per bill with the original-price total of its lines, plus the share from
            // lines whose itemname equals the fixed item name literal, reported as Deliveryprice.
            // Example: lines of 2 × 15 and 1 × 5 of that item give originalprice 35 and
            // Deliveryprice 5.
            var vSql3 = $@"SELECT  sm.TenantId,sm.BranchId,sm.billno,SUM(sf.originalprice * saleqty) as originalprice,
                                    SUM(CASE WHEN sf.itemname = '配送费' THEN sf.originalprice * saleqty ELSE 0 END) AS Deliveryprice
                                    FROM offbillinfo sm
                                    LEFT JOIN offsaleflows sf on sm.billno = sf.billno
                                    WHERE sm.TenantId = {_transferShiftQuery.TenantId}
                                    AND sm.BranchId = {_transferShiftQuery.BranchId}
                                    AND(sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                        AND sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere} GROUP BY sm.TenantId,sm.BranchId,sm.billno";


            // Joins the two per-bill sets on bill number and groups by tenant, branch and
            // FromType. Since both inner sets hold one row per bill, sum(1) is the number of bills
            // per channel. ScoreMoney and SavingMoney are computed in vSql but not carried into
            // this result.
            var vSql2 = $@"SELECT sum(1) as orderCount, t.TenantId,t.BranchId,t.FromType, 
                     SUM(t.IncomeMoney) as IncomeMoney,SUM(t.originalprice) as originalprice,sum(Deliveryprice) as DeliveryPrice
                     FROM
                     ( 
                        SELECT sm.TenantId,sm.BranchId,sm.FromType,sf.originalprice,sf.Deliveryprice,sm.IncomeMoney FROM 
                        ({vSql}) sm 
                        LEFT JOIN ({vSql3}) sf ON sm.billno = sf.billno 
                     ) as t GROUP BY t.TenantId,t.BranchId,t.FromType";
            try
            {
                DataTable dt = vSql2.Select(vCmd).Table;
                vResult.Data = dt.ConvertTableToList<ChannelStatsData>();
                // A null list from the conversion becomes an empty list, so after a successful
                // query callers can enumerate Data without a null check.
                vResult.Data = vResult.Data ?? new List<ChannelStatsData>();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from HandoverReportDao.GetChannelStats()" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 营业报表-退单信息-会员信息-
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<ReturnOrderData> GetReturnData(TransferShiftQuery _transferShiftQuery, List<string> billNoList = null, decimal scale = 1)
        {
            var vResult = new SQLResult<ReturnOrderData>();
            var vCmd = SysConnection.GetNpgsqlConnectionSql();

            string vBillNoWhere = string.Empty;

            if (billNoList != null && billNoList.Count > 0)
            {
                vBillNoWhere += " AND (" + string.Join(" OR ", billNoList.Select(x => $"sm.billno in {x}").ToList()) + ")";
            }


            string vWhere = "";
            if (_transferShiftQuery.OperCode == "1001")
            {
                vWhere = " or sm.payoperid is null or sm.payoperid = 0";
            }
            if (_transferShiftQuery.IsHandoverTime)
            {
                vWhere += " or sm.payoperid is not null ";
            }

            // The operator's bills in the window. Four of the five single-value sub-queries below
            // read from it, so they all see the same bill set and filters.
            var tableSql = $@"SELECT * FROM offbillinfo sm WHERE sm.TenantId = {_transferShiftQuery.TenantId}
                                    AND sm.BranchId = {_transferShiftQuery.BranchId}
                                    AND(sm.payoperid = '{_transferShiftQuery.OperId}' {vWhere} )
                                    AND sm.billdate BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {vBillNoWhere}";



            // Sums SaleQty over lines of SaleType 1 bills whose item has no itemdetail row, or a
            // negative detail id. Lines whose item is not found in items also pass, since their
            // detail id is NULL. The DISTINCT item sub-query yields one row per item, so lines are
            // not repeated. The final select applies ABS, turning a return quantity of -3 into 3.
            var returnSql = $@"select SUM(CASE WHEN sm.saletype = 1 AND (it.itemdetailid<0 OR it.itemdetailid IS NULL)
                                        THEN  saleqty  ELSE 0 END) AS  SaleReturnNum 
                                  FROM ({tableSql}) sm left join offsaleflows sf  on  sm.billno = sf.billno
                                  LEFT JOIN 
                                  (
                                     SELECT distinct it.id AS itemid,it.*,b.itemid as itemdetailid 
							         FROM items it 
							         LEFT JOIN itemdetail b ON it.id = b.itemid 
                                  ) it ON it.itemid = sf.itemid";

            // Bills with SaleType 1 or 5 both count as return orders here.
            var returnOrderNumSql = $@"select count(*) as returnOrderNum from ({tableSql})  sm where  sm.saletype = 1 or sm.saletype = 5";

            // Guests are summed from SaleType 0 bills only. The result is NULL, not 0, when there
            // are none.
            var consumerCountSql = $@"SELECT SUM(consumercount) AS consumercount FROM ({tableSql}) sm WHERE sm.saletype = 0";

            // New-member counting uses the same widening rules, applied to me.operId.
            string vWhere4 = "";
            if (_transferShiftQuery.OperCode == "1001")
            {
                vWhere4 = " or me.operId is null or me.operId = 0";
            }
            if (_transferShiftQuery.IsHandoverTime)
            {
                vWhere4 += " or me.operId is not null ";
            }
            // Members are matched by tenant, operator and creation time only, not by branch.
            var memberAddSql = $@"SELECT Count(*) AS memberAddNum FROM members me WHERE me.TenantId = {_transferShiftQuery.TenantId}
                                    AND(me.operId = {_transferShiftQuery.OperId} {vWhere4} )
                                    AND me.createtime BETWEEN '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}'";

            // Counts return bills that fully reverse their source. The inner query sums each
            // return bill's own quantity per source (returnqty), and the outer query adds the
            // source bill's sold quantity; a total of 0 counts. Example: source sold 4 and a
            // return of -4 counts, while a return of -1 does not. Each return is judged alone, so
            // two returns of -2 against a sale of 4 count neither.
            var vReturnAllOrderSQL = $@"SELECT COUNT(*) as returnAllOrderNum FROM (
                                    SELECT sm.billno,sm.sourcebillno, sum(sf.saleqty) as saleqty,sm.returnqty FROM 
                                    ( SELECT sm.billno as billno,sm.sourcebillno as sourcebillno,sum(sf.saleqty) as returnqty  from ({tableSql}) sm 
                                    LEFT JOIN offsaleflows sf on sm.billno = sf.billno 
                                    where sm.sourcebillno !='' and sm.sourcebillno is not null	 group by 	 sm.billno,sm.sourcebillno
                                    )sm 
                                    LEFT JOIN offsaleflows sf on sm.sourcebillno = sf.billno group by sm.billno,sm.sourcebillno,sm.returnqty) t WHERE t.saleqty + returnqty = 0";

            // Five one-row sub-queries cross joined with commas always give exactly one row. ABS
            // is applied to the return quantity only.
            string vSql = $@"SELECT ABS(rs.SaleReturnNum) as SaleReturnNum,ro.returnOrderNum as returnOrderNum,ra.returnAllOrderNum as returnAllOrderNum,cs.consumercount as ConsumerNum,
                            me.memberAddNum as MemberAddNum
                        FROM ({returnSql}) rs
                           , ({returnOrderNumSql}) ro
                           , ({vReturnAllOrderSQL}) ra
                           , ({consumerCountSql}) cs
                           , ({memberAddSql}) me";
            try
            {
                // The single combined row is mapped onto ReturnOrderData. The NULL sums for empty
                // windows reach the mapping as they are.
                DataRow vDr = vSql.Select(vCmd).Row;
                if (vDr != null)
                {
                    vResult.Data = vDr.ConvertRowToData<ReturnOrderData>();
                }
                // Whether the row is missing or the conversion returns null, Data falls back to an
                // empty ReturnOrderData instead of staying null.
                vResult.Data = vResult.Data ?? new ReturnOrderData();
            }
            catch (Exception ex)
            {
                vResult.ErrMessage = "error from HandoverReportDao.GetReturnData()" + ex.Message;
            }
            finally
            {
                vCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// 获取当前班次预约退押
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public SQLResult<List<DeskSubData>> GetDeskSubData(TransferShiftQuery _transferShiftQuery)
        {
            // Delegates to DeskSubDao. Tenant and branch come from the logged-in operator in
            // SysEnvironment, not from the query object, and only the query's two dates are used,
            // so no operator filter applies.
            var deskSubDao = new DeskSubDao();
            var query = new DeskSubQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.Branchid = SysEnvironment.LoginData.OperatorData.BranchId;
            // TimeType.All is set, and the window is passed instead as a raw Where fragment on
            // a.CreateTime, inclusive at both ends.
            query.Timetype = TimeType.All;
            query.Where = $"a.CreateTime BETWEEN '{_transferShiftQuery.BeginOperDate:yyyy-MM-dd HH:mm:ss}' AND '{_transferShiftQuery.EndOperDate:yyyy-MM-dd HH:mm:ss}'";
            // The DeskSubDao result is returned unchanged, with no extra error handling or
            // connection of this class involved.
            return deskSubDao.Select(query);
        }
    }
}
