/*
 * Builds sales report rows from a local PostgreSQL store for the logged-in tenant and branch:
 * totals per desk, sale lines per order, item totals per order, and totals per subcategory and per
 * category. Each public query method fills in a default time window ending now, builds one SQL
 * string, and opens a connection and transaction from SysConnection. It runs the query through
 * ComEntityNpgsql, maps the rows with Table.ConvertTableToList, commits, and returns them in an
 * SQLResult. Any exception rolls the transaction back and puts the message in ErrMessage instead
 * of Data. The desk report also calls AddPayflows inside the same transaction to add payment
 * amounts to each order before grouping the rows by desk.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.ConsumeInfo;
using Evmetor.Client.WinApps.POS.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Microsoft.Common;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq.Expressions;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.ConsumeInfo
{
    /// <summary>
    /// Holds no connection or query state between calls; the only shared members are the SelectTime
    /// window length and the two column mapping strings used by AddPayflows.
    /// </summary>
    public class ConsumeInfoDao
    {
        /// <summary>
        /// Column list handed to the CollapseData entry named PayMode in AddPayflows; each column
        /// here is mapped to a property of the same name, which is what lets the pay-mode columns
        /// of a payflow row be turned into the PayMode part of a PayItemData.
        /// </summary>
        readonly string saleOrder_payItem_paymode = @"PayModeId as PayModeId,
        PayModeCode as PayModeCode,
        PayModeName as PayModeName,
        CurrencyId as CurrencyId,
        CurrencyCode as CurrencyCode,
        CurrencyName as CurrencyName,
        CurrencyRate as CurrencyRate";


        /// <summary>
        /// Maps raw payflow columns to PayItemData property names, for example PayAmt to PayAmount
        /// and BillNo to OrderNo; SelectBillByDeskList matches payments to bills by OrderNo and
        /// adds PayAmount, so both of those entries must stay in this list.
        /// </summary>
        readonly string m_saleOrder_payItemMapping = @"Id as PayId,
        RowNo as RowNo,
        PayFlag as PayAction,
        PaymentId as PayModeId,
        PaymentCode as PayModeCode,
        PaymentName as PayModeName,
        CurrencyId as CurrencyId,
        CurrencyCode as CurrencyCode,
        CurrencyName as CurrencyName,
        CurrencyRate as CurrencyRate,
        PayAmt as PayAmount,
        PayCardNo as PayCardNo,
        PayQrCode as PayQrCode,
        ReferenceNo as ReferenceNo,
        TerminalNo as TerminalNo,
        IsDeposit as IsDeposit,
        ChgAmount as ChgAmount,
        BillNo as OrderNo,
        DataFlag as DataFlag,
        CreateTime as CreateTime,
        UpdateTime as UpdateTime";

        /// <summary>
        /// 查询的默认时间范围(小时)
        /// </summary>
        public int SelectTime = 48;

        /// <summary>
        /// 查询某时间段桌台账单基础信息
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="isAddPayment"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<List<ConsumeInfoDataByDesk>> SelectBillByDeskList(
      DateTime? starttime = null,
      DateTime? endtime = null,
      bool isAddPayment = true)
        {
            // Data is assigned only after the query and the mapping have both succeeded, so a
            // failed call leaves ErrMessage set and no report rows from this run.
            var result = new SQLResult<List<ConsumeInfoDataByDesk>>();

            // Tenant and branch come from the current login, so every report covers only the
            // operator's own store; both are ints and go straight into the SQL text.
            int iTenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            int iBranchId = SysEnvironment.LoginData.OperatorData.BranchId;

            // Missing bounds default to a window ending at the current time; with SelectTime at
            // 48, a call at 10:00 with no arguments looks back to 10:00 two days earlier.
            starttime = starttime ?? DateTime.Now.AddHours(-SelectTime);
            endtime = endtime ?? DateTime.Now;

            // Returns one row per table bill with its bill amount and desk name. The OffBillInfo
            // join with the istemporary test keeps bills that have no OffBillInfo row or whose row
            // has istemporary '1'. Times are written in invariant 24-hour form so the literals do
            // not depend on the machine's locale, and BETWEEN includes both ends.
            var m_strSql = @"SELECT  t.OrderNo as OrderNo, " + //订单ID
                                   @"ta.name as DeskName, " + //桌台名称
                                   @"b.salemoney as ItemSaleAmount " + //账单消费金额
                            @"FROM Tablebill t " +
                            @"LEFT JOIN BillInfo b ON t.OrderNo = b.BillNo " +
                            @"LEFT JOIN Tables ta ON t.deskId = ta.Id " +
                            @"LEFT JOIN temporarybillinfo te ON  te.billorderno = t.OrderNo " +
                            @"LEFT JOIN OffBillInfo a on a.billno = t.OrderNo" +
                            $" WHERE t.TenantId  = {iTenantId} AND t.branchId = {iBranchId}" +
                            $" AND t.Updatetime BETWEEN '{starttime.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}' AND '{endtime.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}'" +
                            $" AND  (a.istemporary = '1' OR a.id is null ) " +// 删除临时账单,
            " ORDER BY t.Updatetime DESC";

            // Declared outside the try so the finally block can dispose whatever was created
            // before a failure, including a connection that failed while starting its transaction.
            DbConnection sqlcn = null;
            DbTransaction sqltran = null;
            try
            {
                sqlcn = SysConnection.GetNpgsqlConnectionSql();
                // The same transaction is passed to AddPayflows below, so the bill query and the
                // payment query run on this one connection.
                sqltran = sqlcn.BeginTransaction();

                var dt = ComEntityNpgsql.Select(m_strSql, sqltran);
                // The SQL aliases already match the property names, so no mapping string is passed
                // here.
                var list = Table.ConvertTableToList<ConsumeInfoDataByDesk>(dt.Table, "", null);

                // Skipping the payment lookup when there are no bills also keeps AddPayflows from
                // building an empty IN () list.
                if (list != null && list.Count > 0)
                {
                    // #3254 账单小结报表->流水明细成功收款的三方流水跟脚本无法对应，数量与金额加起来都一致 && #3245 开启整单付款只结价格后，账单小结报表金额不正确
                    List<PayItemData> salePaymentList = AddPayflows(sqltran, list.Select(x => x.OrderNo).ToList());
                    foreach (var item in salePaymentList)
                    {
                        // Only the first row with a matching OrderNo receives the amount, and
                        // payments for orders not in the list are ignored.
                        var orderRow = list.Where(x => x.OrderNo == item.OrderNo).FirstOrDefault();
                        if (orderRow != null)
                        {
                            // Each payment is added to both totals; an order with ItemSaleAmount
                            // 100 and payment rows of 10 and 5 ends with ItemSaleAmount 115, and
                            // its OffSaleAmount goes up by 15.
                            orderRow.OffSaleAmount += item.PayAmount; //优免金额
                            orderRow.ItemSaleAmount += item.PayAmount; //消费金额
                        }
                    }
                }

                //报表相同桌台的合并
                var dic = new Dictionary<string, ConsumeInfoDataByDesk>();
                // Rows with a null DeskName share the empty-string key, so all bills without a
                // desk name are summed into one row.
                foreach (var item in list)
                {
                    // The first row seen for a desk becomes the running total, so that object in
                    // list is changed in place.
                    if (dic.Keys.Contains(item.DeskName ?? string.Empty))
                    {
                        // Desk rows A, A, B with amounts 50, 30 and 20 end as two entries, A with
                        // 80 and B with 20.
                        var item2 = dic[item.DeskName ?? string.Empty];
                        item2.ItemSaleAmount += item.ItemSaleAmount;
                        item2.OffSaleAmount += item.OffSaleAmount;
                    }
                    else
                    {

                        dic.Add(item.DeskName ?? string.Empty, item);
                    }
                }

                // Each returned row is the first list entry for its desk. Its other fields, such
                // as OrderNo, keep that row's values, which is the most recently updated bill
                // because of the ORDER BY.
                result.Data = dic.Values.ToList();
                // Only reads ran, so the commit just ends the transaction before the connection is
                // disposed.
                sqltran.Commit();
            }
            catch (Exception exc)
            {
                if (sqltran != null)
                {
                    // Rolled back only when the transaction was created; a failure while getting
                    // the connection leaves nothing to undo.
                    sqltran.Rollback();
                }

                // The exception is not rethrown; callers must check ErrMessage to tell a failed
                // report from an empty one.
                result.ErrMessage = "error from CallNumberDao.Select():" + exc.Message;
            }
            finally
            {
                // The transaction is disposed before the connection that owns it.
                if (sqltran != null) sqltran.Dispose();
                if (sqlcn != null) sqlcn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 按照订单查询
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="isAddPayment"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<List<ConsumeInfoDataByOrder>> SelectByOrder(
            DateTime? starttime = null,
            DateTime? endtime = null,
            bool isAddPayment = true)
        {
            var result = new SQLResult<List<ConsumeInfoDataByOrder>>();

            int iTenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            int iBranchId = SysEnvironment.LoginData.OperatorData.BranchId;

            starttime = starttime ?? DateTime.Now.AddHours(-SelectTime);
            endtime = endtime ?? DateTime.Now;

            // Returns one row per sale line of each bill. The b.id IS NOT NULL test drops table
            // bills with no BillInfo row. A bill with no SaleFlows rows still yields one row, with
            // null item name, quantity and amount.
            var m_strSql = @"SELECT t.OrderNo as OrderNo," + //单号
                                   @"ta.name as DeskName," + //桌台
                                   @"s.itemname as ItemName," + //菜品名称
                                   @"s.saleqty as ItemNum," + //菜品数量
                                   @"s.salemoney as ItemSaleAmount" + //菜品价格
                            @" FROM " +
                            @" Tablebill t " +
                            @"LEFT JOIN BillInfo b ON t.OrderNo = b.BillNo " +
                            @"LEFT JOIN Tables ta ON t.deskId = ta.Id " +
                            @"LEFT JOIN SaleFlows s ON t.OrderNo = s.BillNo" +
                            $" WHERE t.TenantId  = {iTenantId} AND t.branchId = {iBranchId}" +
                            @" AND b.id IS NOT NULL " +
                            $" AND t.Updatetime BETWEEN '{starttime.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}' AND '{endtime.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}'" +
                            @" ORDER BY t.Updatetime DESC";
            DbConnection sqlcn = null;
            DbTransaction sqltran = null;
            try
            {
                sqlcn = SysConnection.GetNpgsqlConnectionSql();
                sqltran = sqlcn.BeginTransaction();

                var dt = ComEntityNpgsql.Select(m_strSql, sqltran);
                var list = Table.ConvertTableToList<ConsumeInfoDataByOrder>(dt.Table, "", null);

                // Rows are returned as read, one per sale line, with no payment amounts added and
                // no merging.
                result.Data = list;
                sqltran.Commit();
            }
            catch (Exception exc)
            {
                if (sqltran != null)
                {
                    sqltran.Rollback();
                }

                result.ErrMessage = "error from CallNumberDao.Select():" + exc.Message;
            }
            finally
            {
                if (sqltran != null) sqltran.Dispose();
                if (sqlcn != null) sqlcn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Unlike the other queries, takes its window and filters from a ConsumeInfoQuery, so each
        /// optional filter below is added to the SQL only when it is set.
        /// </summary>
        public SQLResult<List<ConsumeInfoDataByItem>> SelectByItem(ConsumeInfoQuery query)
        {
            var result = new SQLResult<List<ConsumeInfoDataByItem>>();

            int iTenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            int iBranchId = SysEnvironment.LoginData.OperatorData.BranchId;

            // The defaults are written back into the caller's query object, so after the call it
            // shows the window actually used.
            query.StartTime = query.StartTime ?? DateTime.Now.AddHours(-SelectTime);
            query.EndTime = query.EndTime ?? DateTime.Now;

            string categoryId = string.Empty;
            string subdId = string.Empty;
            string keyword = string.Empty;
            // A zero or negative id means no filter. The category test reads the sale line's
            // Categoryid, while the subcategory test reads the item's Subdid.
            if (query.Categoryid > 0)
                categoryId = $" AND s.Categoryid={query.Categoryid} ";
            if (query.Subdid > 0)
                subdId = $" AND i.Subdid={query.Subdid} ";
            // Matches an exact item code or any item name containing the keyword; single quotes
            // are doubled, so a keyword a'b is written as a''b inside both literals.
            if (!string.IsNullOrEmpty(query.ItemKeyword))
                keyword = " AND (itemcode='" + query.ItemKeyword.Replace("'", "''") + "' or itemname like '%" + query.ItemKeyword.Replace("'", "''") + "%') ";

            // The inner query gives one row per sale line. For lines whose Categoryid is -1, -4 or
            // -2, ItemCode is that number as text instead of the item's Code. The outer query sums
            // by order, name and code, so two lines of one item in the same order with quantities
            // 1 and 2 become one row with itemNum 3.
            var m_strSql = @"SELECT m.OrderNo,m.ItemName,m.ItemCode,sum(m.itemNum) as itemNum,sum(m.ItemSaleAmount) as ItemSaleAmount FROM " +
                                    "(SELECT t.OrderNo as OrderNo," + //流水的单号
                                           @"s.itemName as ItemName," + //流水的菜品名称
                                           @"case s.Categoryid when -1 then '-1' " +
                                                          @"when - 4 then '-4' " +
                                                          @"when -2 then '-2' ELSE i.Code end as ItemCode," + //菜品的条码，根据菜品类型覆盖条码
                                           @"s.saleqty as ItemNum," + //流水的菜品数量
                                           @"s.salemoney as ItemSaleAmount " + //菜品价格
                                   @"FROM Tablebill t " +
                                   @"LEFT JOIN BillInfo b ON t.OrderNo = b.BillNo " +
                                   @"LEFT JOIN SaleFlows s ON t.OrderNo = s.BillNo " +
                                   @"LEFT JOIN Items i ON s.ItemId = i.Id" +
                                   $" WHERE t.TenantId  = {iTenantId} AND t.branchId = {iBranchId}" +
                                   @" AND b.id IS NOT NULL " + categoryId + subdId + keyword +
                                   $" AND t.Updatetime BETWEEN '{query.StartTime}' AND '{query.EndTime}'" +
                                   @" ORDER BY t.Updatetime DESC) AS m Group BY m.OrderNo,m.ItemName,m.ItemCode";
            DbConnection sqlcn = null;
            DbTransaction sqltran = null;
            try
            {
                sqlcn = SysConnection.GetNpgsqlConnectionSql();
                sqltran = sqlcn.BeginTransaction();

                var dt = ComEntityNpgsql.Select(m_strSql, sqltran);
                var list = Table.ConvertTableToList<ConsumeInfoDataByItem>(dt.Table, "", null);
                result.Data = list;
                sqltran.Commit();
            }
            catch (Exception exc)
            {
                if (sqltran != null)
                {
                    sqltran.Rollback();
                }

                result.ErrMessage = "error from CallNumberDao.Select():" + exc.Message;
            }
            finally
            {
                if (sqltran != null) sqltran.Dispose();
                if (sqlcn != null) sqlcn.Dispose();
            }

            return result;

        }

        /// <summary>
        /// Sums sale quantity and amount per subcategory name across all bills in the window that
        /// have a BillInfo row.
        /// </summary>
        public SQLResult<List<ConsumeInfoDataBySubd>> SelectBillBySubd(DateTime? starttime = null,
      DateTime? endtime = null,
          bool isAddPayment = true)
        {
            var result = new SQLResult<List<ConsumeInfoDataBySubd>>();

            int iTenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            int iBranchId = SysEnvironment.LoginData.OperatorData.BranchId;

            starttime = starttime ?? DateTime.Now.AddHours(-SelectTime);
            endtime = endtime ?? DateTime.Now;

            // Sale lines with Categoryid -1, -4 or -2 take a fixed label in place of the
            // subcategory name, so every line of one such kind is totalled into a single row.
            // Lines whose item has no subcategory have a null name and are grouped together as one
            // row.
            var m_strSql = @"SELECT SUM (m.saleqty) as Num,SUM (m.salemoney) as Amount,m.name as Subdname FROM " +
                                        "(SELECT s.saleqty,s.salemoney,s.ItemId,case s.Categoryid when -1 then '临时菜'" +
                                                                                       @"when - 4 then '临时套餐'" +
                                                                                       @"when -2 then '附加费'ELSE sb.name end as name " + //菜品小类名字
                                    @" FROM " +
                                        @" Tablebill t " +
                                        @"LEFT JOIN BillInfo b ON t.OrderNo = b.BillNo " +
                                        @"LEFT JOIN SaleFlows s ON t.OrderNo = s.BillNo " +
                                        @"LEFT JOIN Items i ON s.ItemId = i.Id " +
                                        @"LEFT JOIN Subds sb ON  i.SubdId = sb.Id" +
                                        $" WHERE t.TenantId  = {iTenantId} AND t.branchId = {iBranchId}" +
                                        @" AND b.id IS NOT NULL " +
                                        $" AND t.Updatetime BETWEEN '{starttime.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}' AND '{endtime.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}') as m" +
                                        @" GROUP BY m.name";

            DbConnection sqlcn = null;
            DbTransaction sqltran = null;
            try
            {
                sqlcn = SysConnection.GetNpgsqlConnectionSql();
                sqltran = sqlcn.BeginTransaction();

                var dt = ComEntityNpgsql.Select(m_strSql, sqltran);
                var list = Table.ConvertTableToList<ConsumeInfoDataBySubd>(dt.Table, "", null);

                result.Data = list;
                sqltran.Commit();
            }
            catch (Exception exc)
            {
                if (sqltran != null)
                {
                    sqltran.Rollback();
                }

                result.ErrMessage = "error from CallNumberDao.Select():" + exc.Message;
            }
            finally
            {
                if (sqltran != null) sqltran.Dispose();
                if (sqlcn != null) sqlcn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Same shape as SelectBillBySubd, but groups by the category name, found through the
        /// item's Categoryid.
        /// </summary>
        public SQLResult<List<ConsumeInfoDataByCategories>> SelecByCategories(
          DateTime? starttime = null,
          DateTime? endtime = null,
          bool isAddPayment = true)
        {
            var result = new SQLResult<List<ConsumeInfoDataByCategories>>();

            int iTenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            int iBranchId = SysEnvironment.LoginData.OperatorData.BranchId;

            starttime = starttime ?? DateTime.Now.AddHours(-SelectTime);
            endtime = endtime ?? DateTime.Now;

            // The CASE tests the sale line's Categoryid, while the join to Categories uses the
            // item's Categoryid; lines labelled -1, -4 or -2 are grouped under fixed labels
            // whatever their item's category.
            var m_strSql = @"SELECT SUM (m.saleqty) as Num,SUM (m.salemoney) as Amount,m.name as CategoryName FROM " +
                                        "(SELECT s.saleqty,s.salemoney,s.ItemId,case s.Categoryid when -1 then '临时菜'" +
                                                                                       @"when - 4 then '临时套餐'" +
                                                                                       @"when -2 then '附加费'ELSE c.name end as name " + //菜品大类名字
                                    @" FROM " +
                                        @" Tablebill t " +
                                        @"LEFT JOIN BillInfo b ON t.OrderNo = b.BillNo " +
                                        @"LEFT JOIN SaleFlows s ON t.OrderNo = s.BillNo " +
                                        @"LEFT JOIN Items i ON s.ItemId = i.Id " +
                                        @"LEFT JOIN Categories c ON  i.Categoryid = c.Id" +
                                        $" WHERE t.TenantId  = {iTenantId} AND t.branchId = {iBranchId}" +
                                        @" AND b.id IS NOT NULL " +
                                        $" AND t.Updatetime BETWEEN '{starttime.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}' AND '{endtime.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}') as m" +
                                        @" GROUP BY m.name";
            DbConnection sqlcn = null;
            DbTransaction sqltran = null;
            try
            {
                sqlcn = SysConnection.GetNpgsqlConnectionSql();
                sqltran = sqlcn.BeginTransaction();

                var dt = ComEntityNpgsql.Select(m_strSql, sqltran);
                var list = Table.ConvertTableToList<ConsumeInfoDataByCategories>(dt.Table, "", null);

                result.Data = list;
                sqltran.Commit();
            }
            catch (Exception exc)
            {
                if (sqltran != null)
                {
                    sqltran.Rollback();
                }

                result.ErrMessage = "error from CallNumberDao.Select():" + exc.Message;
            }
            finally
            {
                if (sqltran != null) sqltran.Dispose();
                if (sqlcn != null) sqlcn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 添加有效单支付流水信息
        /// </summary>
        /// <param name="tran"></param>
        /// <param name="orderNoList"></param>
        /// <param name="isOffPayflow">是否有效单支付，20200730 默认添加有效单支付</param>
        /// <returns></returns>
        public List<PayItemData> AddPayflows(DbTransaction tran, List<string> orderNoList, bool isOffPayflow = true)
        {
            // The default of true reads offpayflows; passing false reads payflows instead.
            string tableName = isOffPayflow ? "offpayflows" : "payflows";
            // Each order number is quoted with its single quotes doubled, and a null becomes an
            // empty literal; orders A1 and B2 give 'A1','B2'. An empty list gives an empty IN
            // list, so callers must pass at least one order number.
            string orderNoCollection = string.Join(",", orderNoList.Select(x => "'" + (x ?? string.Empty).Replace("'", "''") + "'").ToList());
            var sqlPayflow = $"SELECT * FROM {tableName} WHERE BillNo IN ({orderNoCollection})";
            // Runs on the caller's transaction and connection; this method neither commits nor
            // disposes them, so the caller keeps ownership.
            var payflows = ComEntityBase.Select(sqlPayflow, tran, false).Table;
            // One collapse entry, so only the pay-mode columns listed in saleOrder_payItem_paymode
            // are gathered under the PayMode property.
            var collapseDataList = new List<CollapseData>()
            {
                new CollapseData()
                {
                    PropertyName = "PayMode",
                    Mapping = this.saleOrder_payItem_paymode,
                    EmptyField = "",
                    EmptyValue = ""
                }
            };

            //订单支付也做JSON转换实体类
            return Table.ConvertTableToList<PayItemData>(payflows, this.m_saleOrder_payItemMapping, null, collapseDataList);
        }
    }
}
