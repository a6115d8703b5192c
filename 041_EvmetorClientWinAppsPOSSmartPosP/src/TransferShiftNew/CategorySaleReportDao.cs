/*
 * Builds and runs one SQL query that totals sold quantity and amount per category, subcategory and
 * item for a tenant, branch and bill-date range, with optional filters taken from the query object
 * and a list of bill-number sets. The filter clauses are built first as text and then placed into
 * the query. The rows are mapped to a list of CategorySaleData, and any failure is reported
 * through ErrMessage.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.TransferShiftNew
{
    /// <summary>
    /// 品项类别汇总报表
    /// </summary>
    public class CategorySaleReportDao
    {
        /// <summary>
        /// 初始化查询品项汇总
        /// </summary>
        /// <param name="_transferShiftQuery">查询参数</param>
        /// <param name="billNoList">单据id</param>
        /// <returns>品项类别汇总数据</returns>
        public SQLResult<List<CategorySaleData>> SelectCategorySaleColumn(TransferShiftQuery _transferShiftQuery, List<string> billNoList = null)
        {
            #region 查询多选条件

            // Collects the optional filters. Each one begins with AND, so they can be appended one
            // after another at the end of the WHERE clause.
            string QueryWhere = "";
            if (billNoList != null && billNoList.Count > 0)
            {
                // Each entry is placed as is after "ob.billno in", so it must already be a
                // parenthesised list or subquery. For example, entries "(select ...)" and
                // "('A','B')" give " AND (ob.billno in (select ...) OR ob.billno in ('A','B'))".
                QueryWhere += " AND (" + string.Join(" OR ", billNoList.Select(x => "ob.billno in " + x).ToList()) + ")";//子查询必须用括号扩起来
            }
            if (!string.IsNullOrEmpty(_transferShiftQuery.SearchText))
            {
                // The search text is uppercased and its single quotes are doubled. A row matches
                // when any of the four item fields contains it.
                QueryWhere += string.Format(" and (upper(item.Code) like '%{0}%' or upper(item.Name) like '%{0}%' or upper(item.mnemonic) like '%{0}%'  or upper(item.AuxiliaryCode) like '%{0}%' )", _transferShiftQuery.SearchText.ToUpper().Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(_transferShiftQuery.DeskAreaName))
            {
                QueryWhere += " AND ob.areaname='" + _transferShiftQuery.DeskAreaName.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(_transferShiftQuery.DeskName))
            {
                QueryWhere += " AND ob.cardno='" + _transferShiftQuery.DeskName.Replace("'", "''") + "'";
            }

            string wherePayOperId = "";
            string payoperidTmp = "";
            if (_transferShiftQuery.OperCode == "1001")//老数据要通过班次结算信息关联才能查询，为了优化查询速度，如果当前认证账号是店长才显示老数据
            {
                // This extra clause only takes effect when OperId is above zero. It widens the
                // operator filter to bills that have no payer id.
                payoperidTmp = " or ob.payoperid is null or ob.payoperid = 0";
            }
            if (_transferShiftQuery.OperId > 0)
            {
                // When OperId is zero or less, no operator filter is added at all.
                wherePayOperId = $"and (ob.payoperid = '{_transferShiftQuery.OperId}' {payoperidTmp} )";
            }
            if (_transferShiftQuery.IsHandoverTime)//交接时间不需要使用这个条件，但需要兼容老版本
            {
                // Clears the operator filter whatever the branches above produced.
                wherePayOperId = "";
            }
            #endregion

            SQLResult<List<CategorySaleData>> _sqlResult = new SQLResult<List<CategorySaleData>>();
            var conn_db = SysConnection.GetNpgsqlConnectionSql();
            // A raw SQL fragment from the caller, with null treated as empty. It is inserted after
            // the tenant condition, so it must begin with AND.
            string _where = _transferShiftQuery.Where ?? "";
            try
            {
                // Only top-level flows (ParentNo = 0) with non-zero quantity are counted. Bills
                // with SaleType 1 subtract through -abs, whatever sign they were stored with. Left
                // joins keep items that have no category or subcategory, grouped under id -1 with
                // fixed names. Both date bounds are inclusive, to the second.
                string _sql =
                    $@"select  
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
                                            Where os.ParentNo = 0 and os.saleqty<>0  {wherePayOperId}  and ob.TenantId = {_transferShiftQuery.TenantId} {_where} and ob.BranchId = {_transferShiftQuery.BranchId} and ob.BillDate >= '{_transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' 
                                            and ob.BillDate <= '{_transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")}' {QueryWhere}
                                            GROUP BY category.Id, category.Name,subd.id,subd.Name, os.ItemId, os.ItemName";
                var _resultSet = ComEntityNpgsql.Select(_sql, conn_db);
                var _table = _resultSet.Table;
                // The table is converted into the CategorySaleData list.
                _sqlResult.Data = Table.ConvertTableToList<CategorySaleData>(_table);

                // The SQL text is logged only after the query succeeds.
                GLog.Instance.WriteLog("品项类别汇总 TransferShiftDao.SelectCategorySaleColumn:" + _sql, GLogEnum.Sql);
            }
            catch (Exception ex)
            {
                // On failure Data is left unset, so callers must check ErrMessage.
                _sqlResult.ErrMessage = "error from TransferShiftDao.SelectCategorySaleColumn():" + ex.Message;
            }
            finally
            {
                // The connection is disposed on both the success path and the failure path.
                conn_db.Dispose();
            }
            return _sqlResult;
        }
    }
}
