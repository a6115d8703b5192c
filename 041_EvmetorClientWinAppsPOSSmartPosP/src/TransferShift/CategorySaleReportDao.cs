/*
 * Totals the sold quantity and amount for each item, grouped under its category and subcategory,
 * over the bills of one tenant and branch within a bill-date window. Optional filters for bill
 * numbers, search text, area, table and cashier are built up as SQL text first and then placed
 * into a single formatted query. The query runs on its own connection, and the rows are mapped to
 * CategorySaleData. Any exception becomes an error message in the result instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using Npgsql;
using Evmetor.Client.WinApps.POS.SmartLog;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.TransferShift
{
    public class CategorySaleReportDao
    {
        /// <summary>
        /// 查询汇总数据
        /// </summary>
        /// <param name="billNoList">交班小票明细查看单号,传null时，查询时间段所有数据</param>
        public SQLResult<List<CategorySaleData>> SelectCategorySaleColumn(TransferShiftQuery _transferShiftQuery,
             List<string> billNoList = null)
        {
            string billnofilter = "";
            if (billNoList != null && billNoList.Count > 0)
            {
                // Each entry is placed straight after "ob.billno in ", so it must already be a
                // bracketed list, and the entries are joined with OR; for example "('A1')" and
                // "('B2')" give " AND (ob.billno in ('A1') OR ob.billno in ('B2'))".
                billnofilter += " AND (" + string.Join(" OR ", billNoList.Select(x => "ob.billno in " + x).ToList()) + ")";
            }
            //搜索过滤
            if (!string.IsNullOrEmpty(_transferShiftQuery.SearchText))
            {
                // The search text is upper-cased and matched as a substring of four upper-cased
                // item columns; items with no row in items get nulls from the left join, so any
                // search text leaves them out.
                billnofilter += string.Format(" and (upper(item.Code) like '%{0}%' or upper(item.Name) like '%{0}%' or upper(item.mnemonic) like '%{0}%'  or upper(item.AuxiliaryCode) like '%{0}%' )", _transferShiftQuery.SearchText.ToUpper().Replace("'", "''"));
            }

            #region 匹配区域名称
            if (!string.IsNullOrEmpty(_transferShiftQuery.DeskAreaName))
            {
                // Doubling each single quote keeps the area name inside the SQL literal; the table
                // name below is handled the same way.
                billnofilter += " AND ob.areaname='" + _transferShiftQuery.DeskAreaName.Replace("'", "''") + "'";
            }
            #endregion
            #region 匹配桌台名称
            if (!string.IsNullOrEmpty(_transferShiftQuery.DeskName))
            {
                billnofilter += " AND ob.cardno='" + _transferShiftQuery.DeskName.Replace("'", "''") + "'";
            }
            #endregion
            string operFilter = "";
            string otherFilter = "";
            // Operator code "1001" widens the cashier match to bills with no payer (null or 0);
            // this only takes effect when OperId is above zero.
            if (_transferShiftQuery.OperCode == "1001")
            {
                otherFilter = " or ob.payoperid is null or ob.payoperid = 0";
            }
            if (_transferShiftQuery.OperId > 0)
            {
                // For example, OperId 5 with code "1001" gives "and (ob.payoperid = '5'  or
                // ob.payoperid is null or ob.payoperid = 0 )".
                operFilter = $"and (ob.payoperid = '{_transferShiftQuery.OperId}' {otherFilter} )";
            }
            //交班汇总不匹配收银员代号
            if (_transferShiftQuery.IsHandoverTime)
            {
                operFilter = "";
            }
            SQLResult<List<CategorySaleData>> rst = new SQLResult<List<CategorySaleData>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            // This text goes in unchanged right after the TenantId condition, so it must be empty
            // or start with AND.
            string Where = _transferShiftQuery.Where ?? "";//收银员过滤,结账时间范围等等
            try
            {
                // Only top-level lines (ParentNo 0) with a nonzero quantity count, and both date
                // bounds are inclusive to the second; bills with SaleType 1 use -abs, so they
                // always subtract whatever sign is stored; items without a category or subcategory
                // fall under -1 with the default names.
                string sql = string.Format(@"select  
											COALESCE(category.Id,-1) as CategoryId, 
											COALESCE(category.Name,'临时菜') as CategoryName,
                                            COALESCE(subd.Id,-1) as SubdId,
                                            COALESCE(subd.Name,'临时菜小类') as SubdName,
											os.ItemId as TypeId,
                                            os.ItemName as TypeName,
                                            SUM(case when ob.SaleType = 1 then -abs(os.SaleQty) else os.SaleQty end) as PayCount, 
                                            SUM(case when ob.SaleType = 1 then -abs((os.SaleMoney+os.AttachAmount)) else (os.SaleMoney+os.AttachAmount) end ) as PayAmt
                                        from offBillInfo ob 
                                        inner join offSaleFlows os on os.BillNo = ob.BillNo
                                        left join items item on item.Id=os.ItemId and item.TenantId=os.TenantId
                                        left join categories category on category.Id=item.CategoryId and category.TenantId=item.TenantId
                                        left join subds subd on subd.id =item.subdId and subd.TenantId=item.TenantId
                                        Where os.ParentNo = 0 and os.saleqty<>0  {0}  and ob.TenantId = {1} {2} and ob.BranchId = {3} and ob.BillDate >= '{4}' 
                                        and ob.BillDate <= '{5}' {6}
                                        GROUP BY category.Id, category.Name,subd.id,subd.Name, os.ItemId, os.ItemName",
                                        operFilter,
                                        _transferShiftQuery.TenantId,
                                        Where,
                                        _transferShiftQuery.BranchId,
                                        _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                        _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                        billnofilter
                    );
                DataTable dt = ComEntityNpgsql.Select(sql, conn).Table;
                rst.Data = dt.ConvertTableToList<CategorySaleData>(null, null);

                // The SQL is logged only when the query succeeds; on failure Data stays unset and
                // ErrMessage explains why.
                GLog.Instance.WriteLog("品项类别汇总 TransferShiftDao.SelectCategorySaleColumn:" + sql, GLogEnum.TransferShiftLog);
            }
            catch (Exception ex)
            {
                rst.ErrMessage = "error from TransferShiftDao.SelectCategorySaleColumn():" + ex.Message;
            }
            finally
            {
                // The connection is disposed whether the query succeeded or failed.
                conn.Dispose();
            }

            return rst;
        }
    }
}
