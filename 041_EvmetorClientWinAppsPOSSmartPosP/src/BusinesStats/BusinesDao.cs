/*
 * Builds PostgreSQL aggregation queries for a tenant's branch over a time window and turns their
 * results into statistics objects. Every public method starts from GetBillSql, which yields a WITH
 * clause defining the filtered bill set "sm". Some methods then append more named subqueries, each
 * starting with a comma, and all finish with a SELECT that reads from "sm". Each method opens its
 * own connection through SysConnection and runs the text with ComEntityNpgsql.Select. The single
 * row or the table it returns is mapped by the Table converters into an SQLResult, with the
 * connection disposed in a finally block. The only member shared between calls is the _billSql
 * template, which is never modified.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BusinesStats;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BusinesStats
{
    /// <summary>
    /// 经营统计账单数据Sql
    /// </summary>
    public class BusinesDao
    {
        /// <summary>
        /// Template for the WITH clause: {0} tenant id, {1} branch id, {2} and {3} the window
        /// bounds as quoted text, {4} extra AND clauses. The join to offcardnoflows "m" exists so
        /// that area and desk filters can test m columns. Once such a filter is added, bills with
        /// no matching row there drop out. Because only sm columns are selected, distinct folds the
        /// duplicate rows a bill gets when it has several matching m rows. The clause ends without
        /// a comma, so callers either append ", name AS (...)" or a SELECT directly.
        /// </summary>
        private string _billSql = @"
                                WITH 
                                sm AS	--订单数据
                                (	
                                	SELECT distinct sm.billno as tempBillno , sm.* FROM offbillinfo sm 
                                	LEFT JOIN offcardnoflows m ON sm.tenantid = m.tenantid AND sm.branchid = m.branchid AND sm.billno = m.billno WHERE sm.TenantId = {0} AND sm.BranchId = {1} AND sm.billdate between '{2}' AND '{3}' {4}
                                )";

        /// <param name="isMemberBill">是否过滤会员账单</param>
        private string GetBillSql(BusinesQuery query, bool isMemberBill = false)
        {
            // Every fragment added below begins with " AND ", so with no filters set the template
            // keeps only the tenant, branch and date conditions.
            string wherestr = "";

            // A value of -1 means "no filter" for AreaId, DeskId, FromType and BillType; SiteCode
            // uses the string "-1" for the same purpose.
            if (query.AreaId != -1)
            {
                // The ids are written into the SQL text as numbers, without quotes.
                wherestr += string.Format(" AND m.areaid = {0}", query.AreaId);
            }
            if (query.DeskId != -1)
            {
                wherestr += string.Format(" AND m.deskid = {0}", query.DeskId);
            }

            #region 单据过滤
            if (query.FromType != -1)
            {
                wherestr += string.Format(" AND sm.fromtype = {0}", query.FromType);
            }
            if (query.BillType != -1)
            {
                if(query.FromType == -1)
                {
                    //全部来源，按类型条件过滤
                    int orderDeliverType = (query.BillType == 2) ? 1 : 0;
                    //如果是全部类型即查询 堂食和外卖
                    if(query.BillType == 0)
                    {
                        orderDeliverType = -1;
                    }
                    // With all sources selected, bills from sources in TakewayList are matched on
                    // orderdelivertype and all other bills on BillType. Example: BillType 2 maps
                    // to orderDeliverType 1, and with TakewayList {3,4} this gives " AND
                    // ((sm.orderdelivertype = 1 AND sm.fromtype IN (3,4)) OR (sm.fromtype NOT
                    // IN(3,4) AND sm.BillType = 2))". BillType 1 maps to 0, and BillType 0 maps to
                    // -1.
                    wherestr += string.Format(" AND ((sm.orderdelivertype = {0} AND sm.fromtype IN ({1})) OR (sm.fromtype NOT IN({2}) AND sm.BillType = {3}))", orderDeliverType, string.Join(",", query.TakewayList), string.Join(",", query.TakewayList), query.BillType);
                }
                else
                {
                    //是从指定指定的来源 没有选择门店来源
                    if (query.IsTakeawayFromType)
                    {
                        //外卖从配送类型来判断
                        wherestr += string.Format(" AND sm.orderdelivertype = {0}", query.BillType);
                    }
                    else
                    {
                        // With a specific source chosen, the takeaway branch above compares
                        // BillType straight against orderdelivertype, without the 2→1 mapping used
                        // when all sources are selected. For any other source it filters the
                        // bill's own BillType column.
                        wherestr += string.Format(" AND sm.BillType = {0}", query.BillType);
                    }
                }
            }
            if(query.SiteCode != "-1")
            {
                // The site code becomes a quoted SQL literal with each single quote doubled, so
                // "a'b" is written as 'a''b'. A null code is treated as empty text.
                wherestr += " AND sm.clientcode = '" + (query.SiteCode ?? "").Replace("'", "''") + "'";
            }
            #endregion
            if (isMemberBill)
            {
                // The memberid > 0 test also excludes bills whose memberid is NULL. No method here
                // calls GetBillSql with true.
                wherestr += " AND sm.memberid > 0 ";
            }

            // The bounds are formatted with the invariant culture so the text has the same layout
            // on any machine. BETWEEN includes both ends of the window.
            return string.Format(_billSql, query.TenantId, query.BranchId, query.BeginTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),query.EndTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), wherestr);
        }

        #region 综合统计
        /// <summary>
        /// 综合统计
        /// </summary>
        public SQLResult<IntegratedSummaryData> GetIntegratedSummary(BusinesQuery query)
        {
            // "it" lists each item with the itemid of its itemdetail rows, or NULL if it has none.
            // Because b.itemid equals it.id, distinct folds several detail rows into one row per
            // item, so joining it to sale lines later does not multiply those lines.
            string sql = GetBillSql(query, false) + @",
						it AS
						(
							SELECT distinct it.id AS itemid,it.*,b.itemid as itemdetailid 
							FROM items it 
							LEFT JOIN itemdetail b ON it.id = b.itemid 
							-- WHERE b.itemid > 0  -- 此条件是为套餐的判断
						)";

            // Each of the four inner subqueries aggregates without GROUP BY, so the comma cross
            // join yields exactly one row. Sums over no rows come back NULL. returnallordercount
            // sums, per source bill, the quantities of the return bills in sm that reference it,
            // and counts the source bill when its own summed sale quantity plus that total is
            // zero. For example, a source selling 3 with returns of -2 and -1 counts, while -2
            // alone leaves 1 and does not. The original bill is read from offsaleflows without the
            // date filter. In the payment block, flags 0 and 2 add PayAmt+paydiffamt to PayAmt for
            // methods whose IsCalculateIncome is Y or D. For other methods the PayAmt goes
            // negatively into PayDiffAmt: 100 paid with diff 5 on a counted method adds 105 and 5,
            // while 30 on another method adds 0 and -30.
            string newSql = @"SELECT 
						   	sm.consumercount AS consumercount,
						   	sm.ordercount AS ordercount,
						   	sm.returnordercount AS returnordercount,
						   	sm.giftordercount AS giftordercount,
						   	sm.reversecheckoutcount AS reversecheckoutcount,
						   	t.returnallordercount AS returnallordercount,
							sf.salemoney AS salemoney,
						   	sf.originalamount AS originalamount,
						   	sf.giftallamout AS giftallamout,
						   	sf.returnitemamount AS returnitemamount,
						   	sf.returnitemcount AS returnitemcount,
						   	sf.giftitemcount AS giftitemcount,
						   	sf.giftitemamount AS giftitemamount,
						   	pf.PayAmt AS PayAmt,
						   	pf.PayDiffAmt AS PayDiffAmt,
						   	pf.RoundAmt AS RoundAmt,
						   	pf.FreeAmt AS FreeAmt,
						   	pf.OddAmt AS OddAmt
						   FROM
						   (
						   	SELECT 
								SUM(CASE WHEN sm.saletype = 0 THEN COALESCE(sm.consumercount,1) ELSE 0 END) AS consumercount, --客流
						   		--SUM(COALESCE(sm.consumercount,1)) AS consumercount, 						 --客流
						   		SUM(CASE WHEN sm.saletype = 0 THEN 1 ELSE 0 END) AS ordercount,				 --有效单数 0：销售 1：退货 
						   		SUM(CASE WHEN sm.saletype  = 1 THEN 1 ELSE 0 END) AS returnordercount,		 --退单数量
						   		SUM(CASE WHEN sm.salemoney = 0 THEN 1 ELSE 0 END) AS giftordercount,		 --赠菜单数
						   	    SUM(CASE WHEN sm.saletype  = 1 AND sm.memo = '反结账' 
						   			THEN 1 ELSE 0 END) AS reversecheckoutcount		 				 --反结账单数
						   	FROM sm
						   ) AS sm,
						   (
						   	SELECT COUNT(*) AS returnallordercount											 --整单退单数量
						   	FROM (
						   	      SELECT sf.billno,sm.sourcebillno, SUM(sf.saleqty) AS saleqty,sm.returnqty 
						   		  FROM 
						   	      ( 
						   			SELECT sm.sourcebillno AS sourcebillno,SUM(sf.saleqty) AS returnqty  
						   		    FROM  sm 
						   	        LEFT JOIN offsaleflows sf ON sm.billno = sf.billno 
						   	        WHERE sm.sourcebillno !='' AND sm.sourcebillno IS NOT NULL GROUP BY sm.sourcebillno
						   	      )sm 
						   		  LEFT JOIN offsaleflows sf on sm.sourcebillno = sf.billno GROUP BY sf.billno,sm.sourcebillno,sm.returnqty
						   		 ) t 
						   	WHERE t.saleqty + returnqty = 0
						   ) AS t,
						   (
						   	SELECT 
								SUM(sf.salemoney + sf.attachamount) AS salemoney,								 --销售金额
						   		SUM(CASE WHEN sf.parentno=0 THEN sf.originalprice * saleqty + attachamount 
									ELSE 0 END) as originalamount,	     								 --流水金额
						   		SUM(CASE WHEN sm.saletype = 0 AND sm.salemoney = 0 
						   			THEN sf.originalprice * saleqty + attachamount ELSE 0 END) AS giftallamout,	 --整单赠菜金额
						   		SUM(CASE WHEN sm.saletype = 1 AND sf.parentno = 0 THEN sf.originalprice * saleqty + 
						   			attachamount ELSE 0 END) AS returnitemamount,								 --退菜金额
						   		SUM(CASE WHEN sm.saletype = 1 AND (it.itemdetailid<0 OR it.itemdetailid IS NULL)
									THEN  saleqty  ELSE 0 END) AS returnitemcount,								--退菜数量(子菜)
						   		SUM(CASE WHEN sf.discounttype = 5 THEN  saleqty  ELSE 0 END) AS giftitemcount,	   --赠菜数量
						   		SUM(CASE WHEN sf.discounttype = 5 THEN  sf.originalprice * saleqty 
						   			+ attachamount  ELSE 0 END) AS giftitemamount    							  --赠菜金额
						   	FROM sm 
							LEFT JOIN offsaleflows sf ON sm.billno = sf.billno
							LEFT JOIN it ON it.itemid = sf.itemid
						   ) AS sf,
						   (
						   	SELECT 
								SUM(CASE WHEN pf.PayFlag IN(0,2) AND (py.IsCalculateIncome = 'Y' OR py.IsCalculateIncome='D') 
									THEN  pf.PayAmt+pf.paydiffamt   ELSE 0 END) AS PayAmt,						 --实收金额
						    	SUM(CASE WHEN pf.PayFlag IN(0,2) THEN (CASE WHEN (py.IsCalculateIncome = 'Y' OR py.IsCalculateIncome='D') 
									THEN pf.paydiffamt ELSE -pf.PayAmt END) ELSE 0 END) AS PayDiffAmt,			 --虚收金额
						   		SUM(CASE WHEN pf.PayFlag=1 THEN pf.PayAmt ELSE 0 END) AS RoundAmt,		         --四舍五入金额
						   		SUM(CASE WHEN pf.PayFlag=3 THEN pf.PayAmt ELSE 0 END) AS FreeAmt,		         --免单金额
						   		SUM(CASE WHEN pf.PayFlag=4 THEN pf.PayAmt ELSE 0 END) AS OddAmt				     --抹零金额
						   	FROM sm LEFT JOIN offpayflows pf ON sm.billno = pf.billno
						   		LEFT JOIN payments py ON pf.paymentid = py.id 
						   ) AS pf";


            sql = sql + newSql;
            SQLResult<IntegratedSummaryData> newResult = new SQLResult<IntegratedSummaryData>();
            // Each call opens its own connection, and the finally block disposes it whether the
            // query succeeds or throws.
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Row takes the one row produced by the cross join of single-row aggregates.
                var summeryRow =  ComEntityNpgsql.Select(sql, conn).Row;
                newResult.Data = Table.ConvertRowToData<IntegratedSummaryData>(summeryRow);
            }
            catch(Exception e)
            {
                // Exceptions are not rethrown: Data keeps its default and callers must check
                // ErrMessage.
                newResult.ErrMessage = "error from BusinesDao.GetIntegratedSummary():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return newResult;
        }
        #endregion

        #region 综合统计-支付统计
        /// <summary>
        /// 获取支付统计
        /// </summary>
        public SQLResult<List<PaySummaryData>> GetPaySummary(BusinesQuery query)
        {
            // GetPaySummary groups by payment id, name and payflag, so a method used with several
            // flags yields one row per flag. Unlike the integrated summary, no PayFlag filter
            // applies, so rounding, free and odd-amount rows appear as their own groups. Because
            // both joins are LEFT JOINs, bills with no payment rows form a group with NULL id,
            // name and flag. SUM(1) counts the joined rows, including those.
            string sql = GetBillSql(query, false);

            string newSql = @"SELECT 
								SUM(CASE WHEN py.IsCalculateIncome = 'Y' OR py.IsCalculateIncome='D' 
									THEN  pf.PayAmt+pf.paydiffamt   ELSE 0 END) AS PayAmt,						 --实收金额
						    	SUM(CASE WHEN py.IsCalculateIncome = 'Y' OR py.IsCalculateIncome='D'
									THEN pf.paydiffamt ELSE -pf.PayAmt END) AS PayDiffAmt,						 --虚收金额(优惠金额)					
						  		SUM(1) AS paymentcount,								 --支付次数	
								py.name AS paymentname,  							 --支付名称
						  		py.id AS paymentid, 								 --支付id
								pf.payflag AS payflag								 -- 1:四舍五入金额 3:免单金额 4:抹零金额
						  FROM sm 
						  LEFT JOIN offpayflows pf ON sm.billno = pf.billno
						  LEFT JOIN payments py ON pf.paymentid = py.id GROUP BY py.id,py.name,pf.payflag
						  ";

            sql = sql + newSql;
            SQLResult<List<PaySummaryData>> newResult = new SQLResult<List<PaySummaryData>>();
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var summeryTable = ComEntityNpgsql.Select(sql, conn).Table;
                // One list element is produced per result row; an empty sm gives a single
                // NULL-keyed group as explained above.
                newResult.Data = Table.ConvertTableToList<PaySummaryData>(summeryTable);

            }
            catch(Exception e)
            {
                newResult.ErrMessage = "error from BusinesDao.GetPaySummary():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return newResult;
        }
        #endregion

        #region 综合统计-堂食统计
        /// <summary>
        /// 堂食统计(原：来源统计)
        /// </summary>
        public SQLResult<List<OrderTypeSummaryData>> GetOrderTypeSummary(BusinesQuery query)
        {
            // GetOrderTypeSummary yields one row per fromtype. "t" supplies the sources that have
            // bills, and t1, t2 and the payment block are LEFT JOINed onto it. t1's WHERE on
            // sf.parentno keeps only top-level sale lines, and it also drops bills that have no
            // sale lines. t2 repeats the fully returned source bill count from the integrated
            // summary, grouped by the return bill's fromtype. Here a NULL consumercount adds
            // nothing, whereas the integrated summary counts it as 1.
            string sql = GetBillSql(query, false);
            string newSql = @" SELECT 
						    	sm.fromtype AS fromtype,
						    	sm.originalamount AS originalamount,
								sm.ordercount AS ordercount,
								sm.consumercount AS consumercount,
								sm.returnallordercount AS returnallordercount,
								sm.salemoney AS salemoney,
						    	pf.payamt AS payamt,
						    	pf.paydiffamt AS paydiffamt,
						    	pf.roundamt AS RoundAmt,
						    	pf.oddamt AS OddAmt,
								pf.FreeAmt AS FreeAmt
						    FROM
						    (
								SELECT 
									t.ordercount,
									t.fromtype,
									t.salemoney,
									t1.originalamount,
									t.consumercount,
									t2.returnallordercount
								FROM
								(
									SELECT 
										SUM(CASE WHEN sm.saletype = 0 THEN 1 ELSE 0 END) AS ordercount,						--有效单数 0：销售 1：退货
										SUM(CASE WHEN sm.saletype = 0 THEN sm.consumercount ELSE 0 END) AS consumercount,   --客流
										SUM(sm.salemoney) AS salemoney,														--销售金额
										sm.fromtype
									FROM sm GROUP BY sm.fromtype
								) AS t
								LEFT JOIN
								(
						    		SELECT 
						    			sm.fromtype,										
						    			SUM(sf.originalprice * saleqty + attachamount) as originalamount			--流水金额
						    		FROM sm 
						    		LEFT JOIN offsaleflows sf ON sm.billno = sf.billno
									WHERE sf.parentno = 0
									GROUP BY sm.fromtype
								) AS t1 ON t.fromtype = t1.fromtype
								LEFT JOIN 
								(
								   	SELECT 
										COUNT(*) AS returnallordercount,								   --整单退单数量
										t.fromtype
								   	FROM 
									(
								   	      SELECT sf.billno,sm.sourcebillno, SUM(sf.saleqty) AS saleqty,sm.returnqty,sm.fromtype
								   		  FROM 
								   	      ( 
								   			  SELECT sm.sourcebillno AS sourcebillno,SUM(sf.saleqty) AS returnqty,sm.fromtype
								   			  FROM  sm 
								   	          LEFT JOIN offsaleflows sf ON sm.billno = sf.billno 
								   	          WHERE sm.sourcebillno !='' AND sm.sourcebillno IS NOT NULL GROUP BY sm.sourcebillno,sm.fromtype
								   	      ) AS sm 
								   		  LEFT JOIN offsaleflows sf on sm.sourcebillno = sf.billno GROUP BY sf.billno,sm.sourcebillno,sm.returnqty,sm.fromtype
								    ) t 
								   	WHERE t.saleqty + returnqty = 0
									GROUP BY t.fromtype
								) AS t2 ON t1.fromtype = t2.fromtype
						    ) AS sm
						    LEFT JOIN
						    (
						    	SELECT 
						    		sm.fromtype AS fromtype,
									SUM(CASE WHEN pf.PayFlag IN(0,2) AND (py.IsCalculateIncome = 'Y' OR py.IsCalculateIncome='D') 
										THEN  pf.PayAmt+pf.paydiffamt   ELSE 0 END) AS payamt,				 --实收金额
						    		SUM(CASE WHEN pf.PayFlag IN(0,2) THEN (CASE WHEN (py.IsCalculateIncome = 'Y' OR py.IsCalculateIncome='D') 
										THEN pf.paydiffamt ELSE -pf.PayAmt END) ELSE 0 END) AS PayDiffAmt,	 --虚收金额								
						    		SUM(CASE WHEN pf.payflag=1 THEN pf.payamt ELSE 0 END) AS RoundAmt,	--四舍五入金额
						   		    SUM(CASE WHEN pf.PayFlag=3 THEN pf.PayAmt ELSE 0 END) AS FreeAmt,	--免单金额
						    		SUM(CASE WHEN pf.payflag=4 THEN pf.payamt ELSE 0 END) AS OddAmt		--抹零金额
						    	FROM sm 
						    	LEFT JOIN offpayflows pf ON sm.billno = pf.billno
						    	LEFT JOIN payments py ON pf.paymentid = py.id GROUP BY sm.fromtype
						    ) AS pf ON sm.fromtype = pf.fromtype";
            sql = sql + newSql;
            SQLResult<List<OrderTypeSummaryData>> newResult = new SQLResult<List<OrderTypeSummaryData>>();
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var summeryTable = ComEntityNpgsql.Select(sql,conn).Table;
                // A source with no matching t1, t2 or payment rows still appears, with NULL in
                // those columns.
                newResult.Data = Table.ConvertTableToList<OrderTypeSummaryData>(summeryTable);
            }
            catch(Exception e)
            {
                newResult.ErrMessage = "error from BusinesDao.GetOrderTypeSummary():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return newResult;
        }
        #endregion

        #region 综合统计-小类汇总
        /// <summary>
        /// 小类汇总
        /// </summary>
        public SQLResult<List<ItemCategoryData>> GetItemCategoryData(BusinesQuery query)
        {
            // GetItemCategoryData groups sale lines by sub-category and by a premium flag, which
            // is 1 when memo is Premium or PremiumItem. A category with both kinds of lines
            // therefore yields two rows, with ispremium 0 and 1. Lines whose item has no
            // sub-category are reported under id -1 with the fallback name. The WHERE on saleqty
            // drops zero-quantity lines and bills without sale lines.
            string sql = GetBillSql(query, false);
            string newSql = @" SELECT 
									SUM(sf.salemoney+sf.attachamount) AS  salemoney,	 --销售金额
									SUM(sf.realpayamt) AS  realpayamt,	 				 --实收金额
									COALESCE(sb.id,-1) AS subdid,
									COALESCE(sb.name,'临时菜小类') AS subdname,			  --小类名称
									CASE WHEN sf.memo is not NULL AND (sf.memo = 'Premium' OR sf.memo = 'PremiumItem')
									   THEN 1 ELSE 0 END AS ispremium
								FROM sm
								LEFT JOIN offsaleflows sf ON sm.billno = sf.billno
								LEFT JOIN items it ON sf.itemid = it.id
								LEFT JOIN subds sb ON sb.id = it.subdid
								WHERE sf.saleqty<>0
								GROUP BY sb.id,sb.name,CASE WHEN sf.memo is not NULL AND (sf.memo = 'Premium' OR sf.memo = 'PremiumItem')
									   THEN 1 ELSE 0 END";
            sql = sql + newSql;
            SQLResult<List<ItemCategoryData>> newResult = new SQLResult<List<ItemCategoryData>>();
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var summeryTable = ComEntityNpgsql.Select(sql, conn).Table;
                newResult.Data = Table.ConvertTableToList<ItemCategoryData>(summeryTable);
            }
            catch(Exception e)
            {
                // The text names GetCategoryRanking although the message comes from
                // GetItemCategoryData; it is only used as an error string.
                newResult.ErrMessage = "error from BusinesDao.GetCategoryRanking():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return newResult;

        }
        #endregion

        #region 综合统计-分类统计
        /// <summary>
        /// 分类统计
        /// </summary>
        public SQLResult<List<CategoryRanking>> GetCategoryRankingData(BusinesQuery query)
        {
            // GetCategoryRankingData groups by sub-category and item name, and packqty sums only
            // child lines (parentno not 0). There is no WHERE clause, so a bill with no sale lines
            // contributes a group whose item name is NULL.
            string sql = GetBillSql(query, false);
            string newSql = @"SELECT  
								sf.itemname,																		  --品项名称			
								COALESCE(sb.id,-1) AS subdid,                                                         --小类id
								COALESCE(sb.name,'临时小类') AS subdname,                                             --小类名称
								SUM(sf.saleqty) as saleqty,                                                           --销量
								SUM(CASE WHEN sf.parentno!=0 THEN sf.saleqty ELSE 0 END) AS packqty, --套餐销量
								SUM(sf.salemoney + sf.attachamount) AS salemoney 				 --销售金额
							FROM sm
							LEFT JOIN offsaleflows sf ON sm.billno = sf.billno 
							LEFT JOIN items it ON sf.itemid = it.id
							LEFT JOIN subds sb ON it.subdid = sb.id
							GROUP BY sb.id,sb.name,sf.itemname";
            sql = sql + newSql;
            SQLResult<List<CategoryRanking>> newResult = new SQLResult<List<CategoryRanking>>();
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var summeryTable = ComEntityNpgsql.Select(sql, conn).Table;
                newResult.Data = Table.ConvertTableToList<CategoryRanking>(summeryTable);
            }
            catch(Exception e)
            {
                newResult.ErrMessage = "error from BusinesDao.GetCategoryRankingData():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return newResult;

        }
        #endregion

        #region 综合统计-销售详情
        /// <summary>
        /// 销售详情
        /// </summary>
        public SQLResult<List<SaleRankingData>> GetSaleRanking(BusinesQuery query)
        {
            // The same "it" subquery as in the integrated summary is added, giving at most one row
            // per item for the itemdetailid test below.
            string sql = GetBillSql(query, false) + @",
						it AS
						(
							SELECT distinct it.id AS itemid,it.*,b.itemid as itemdetailid 
							FROM items it 
							LEFT JOIN itemdetail b ON it.id = b.itemid 
							-- WHERE b.itemid > 0  -- 此条件是为套餐的判断
						)";
            // The inner query groups per bill and item, so its ordercount is 1 for a sale bill and
            // 0 for a return bill. The outer WHERE drops the return groups, and the outer SUM then
            // counts sale bills containing the item. Example: an item on 3 sale bills and 1 return
            // bill gives groups 1,1,1,0, so ordercount is 3. Only top-level lines with saleqty
            // greater than returnqty are included. itemtype is 1 for Premium memos, and 2 when the
            // item has itemdetail rows or itemid is -4.
            string newSql = @"	SELECT 
									SUM(sm.ordercount) AS ordercount,		--单品销售单数
									SUM(sm.salemoney) AS salemoney,			--单品销售金额
									SUM(sm.saleqty) AS saleqty,				--单品销售数量
									sm.itemtype AS itemtype,				--0单点，1附加费 2套餐
									sm.unitname,							--单位
									sm.itemname AS itemname					--名称
								FROM
								(
									SELECT 
										SUM(CASE WHEN sm.saletype = 0 THEN 1 ELSE 0 END) AS ordercount,			--销售单数
										SUM(sf.salemoney + sf.attachamount) AS salemoney,						--销售金额
										SUM(sf.saleqty) AS saleqty,												--销售数量
										sf.itemname AS itemname,
										sf.billno,
										it.unitname,
									    CASE WHEN sf.memo = 'Premium' OR sf.memo = 'PremiumItem' THEN 1         --0单点，1附加费 2套餐
										 WHEN it.itemdetailid > 0 OR sf.itemid =-4 THEN 2 ELSE  0 END AS itemtype
									FROM sm
									LEFT JOIN offsaleflows sf ON sm.billno = sf.billno 
									LEFT JOIN it ON sf.itemid = it.id
									WHERE sf.parentno = 0  AND (sf.saleqty - sf.returnqty)>0
									GROUP BY  sf.itemname,it.unitname,sf.billno,CASE WHEN sf.memo = 'Premium' OR sf.memo = 'PremiumItem' THEN 1 
									WHEN it.itemdetailid > 0 OR sf.itemid =-4 THEN 2 ELSE 0 END
								) sm
								WHERE sm.ordercount > 0 
								GROUP BY sm.itemname,sm.itemtype,sm.unitname";
            sql = sql + newSql;
            SQLResult<List<SaleRankingData>> newResult = new SQLResult<List<SaleRankingData>>();
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var summeryTable = ComEntityNpgsql.Select(sql, conn).Table;
                newResult.Data = Table.ConvertTableToList<SaleRankingData>(summeryTable);

            }
            catch(Exception e)
            {
                newResult.ErrMessage = "error from BusinesDao.GetSaleRanking():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return newResult;

        }
        #endregion

        #region 综合统计-会员汇总
        /// <summary>
        /// 会员汇总
        /// </summary>
        public SQLResult<MemberSummaryData> GetMemberSummary(BusinesQuery query)
        {
            // "m" holds members created in the window for the whole tenant, not just the branch.
            // "sf" holds stored-value flows of this tenant and branch in the window. Both are
            // formatted with the current culture, unlike GetBillSql.
            string sql = GetBillSql(query, false)+$@",
								m AS
								(
									SELECT * FROM members WHERE tenantid = {query.TenantId} AND createtime between '{query.BeginTime.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{query.EndTime.ToString("yyyy-MM-dd HH:mm:ss")}' 
								),
								sf AS
								(
									SELECT * FROM SavingFlows WHERE tenantid = {query.TenantId} AND branchid = {query.BranchId} AND operdate between '{query.BeginTime.ToString("yyyy-MM-dd HH:mm:ss")}' AND '{query.EndTime.ToString("yyyy-MM-dd HH:mm:ss")}' 
								)";
            // Four single-row aggregates are cross joined into one row. Recharges are flows with
            // transType 1 and savingType 0, and refunds are flows with transType 5. The reward sum
            // casts its else value to money so both CASE branches share a type. The SAV sums
            // include every payment row with that code, with no member or flag test. payamt and
            // paydiffamt follow the integrated summary's rules, restricted to bills with a member.
            string newSql = @"	SELECT 
									sf.depositamount,						--开卡押金
									sf.realamount,							--充值金额
									sf.rechargecount,						--充值笔数
									sf.rewardamount,						--赠送金额
									sf.returnrealamount,					--退款金额	
									m.addmembercount,					    --新增会员数量
									t.memberOrderCount,						--会员订单笔数
									t.salemoney,							--菜品销售金额
									pf.payamt AS payamt,		    		--消费金额
									pf.paydiffamt AS paydiffamt,		    --优惠金额
									pf.memberpayamt AS memberpayamt,    	--储值卡支付金额
									pf.memberpaydiffamt AS memberpaydiffamt --储值卡赠送支付金额
								FROM
								(
									SELECT 
										SUM(sf.depositamount) AS depositamount,					    --开卡押金
										SUM(CASE WHEN  sf.transType = 1 AND savingType = 0 
											THEN sf.realamount ELSE 0 END) AS realamount,  	  		--充值金额
										SUM(CASE WHEN  sf.transType = 1 AND savingType = 0 
											THEN 1 ELSE 0 END)  AS rechargecount, 				    --充值笔数
										SUM(CASE WHEN  sf.transType = 1 AND savingType = 0 
											THEN sf.rewardamount ELSE 0::money END) AS rewardamount,--赠送金额		
										SUM(CASE WHEN  sf.transType = 5 AND savingType = 0 
											THEN sf.realamount ELSE 0 END) AS returnrealamount  	--退款金额	
									FROM  sf
								) AS sf,
								(
									SELECT 
										COUNT(*) AS addmembercount 				--新增会员数量
									FROM m
								) AS m,
								(
									SELECT 
										COUNT(*) AS memberOrderCount,		    --会员订单笔数
										SUM(sm.salemoney) AS salemoney			--销售金额
									FROM sm WHERE sm.memberid IS NOT NULL AND sm.memberid > 0
								) t,
								(
									SELECT 
									SUM(CASE WHEN sm.memberid>0 AND pf.PayFlag IN(0,2) AND (py.IsCalculateIncome = 'Y' OR py.IsCalculateIncome='D') 
										THEN  pf.PayAmt+pf.paydiffamt   ELSE 0 END) AS payamt,						 --实收金额
						    	    SUM(CASE WHEN sm.memberid>0 AND pf.PayFlag IN(0,2) THEN (CASE WHEN (py.IsCalculateIncome = 'Y' OR py.IsCalculateIncome='D') 
										THEN pf.paydiffamt ELSE -pf.PayAmt END) ELSE 0 END) AS paydiffamt,			 --虚收金额
										--SUM(pf.payamt) as payamt,					--支付金额
										--SUM(pf.paydiffamt) as paydiffamt,			--优惠金额
										SUM(CASE WHEN pf.paymentcode = 'SAV' THEN pf.payamt ELSE 0 END) as memberpayamt,		--储值卡支付金额
										SUM(CASE WHEN pf.paymentcode = 'SAV' THEN pf.paydiffamt ELSE 0 END) as memberpaydiffamt	--储值卡赠送支付金额
									FROM  sm
									LEFT JOIN offpayflows pf ON sm.billno = pf.billno
									LEFT JOIN payments py ON pf.paymentid = py.id 
								) AS pf";
            sql = sql + newSql;
            SQLResult<MemberSummaryData> newResult = new SQLResult<MemberSummaryData>();
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // The cross join of single-row aggregates gives one row. COUNT columns are 0 and
                // SUM columns NULL when nothing matched.
                var summeryRow = ComEntityNpgsql.Select(sql,conn).Row;
                newResult.Data = Table.ConvertRowToData<MemberSummaryData>(summeryRow);
            }
            catch(Exception e)
            {
                newResult.ErrMessage = "error from BusinesDao.GetMemberSummary():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return newResult;
        }
        #endregion

        #region 综合统计-税务统计
        /// <summary>
        /// 税务统计
        /// </summary>
        public SQLResult<TaxesData> GetTaxes(BusinesQuery query)
        {
            // The "pf" subquery produces one row per bill and saletype, summing only payments
            // whose method has IsJoinInvoiceValue 'Y'. The WHERE on p removes bills that have no
            // such payment, so those bills are absent from every total below.
            string sql = GetBillSql(query, false)+@",
						pf AS 
						(
							SELECT 
								SUM(pf.payamt) AS payamt,					 --实收金额
								SUM(pf.paydiffamt) AS paydiffamt,			 --虚收金额
								sm.billno AS billno,
								sm.saletype			
							FROM sm
							LEFT JOIN offpayflows pf ON sm.billno = pf.billno
							LEFT JOIN Payments  p ON pf.paymentid = p.id
							WHERE p.IsJoinInvoiceValue IS NOT NULL AND  p.IsJoinInvoiceValue = 'Y' 
							GROUP BY sm.billno,sm.saletype
						)";
            // t sums the invoice payments and counts sale bills (saletype 0). t1 sums the sale
            // lines of the same bills. Because pf holds one row per bill, each line is counted
            // once.
            string newSql = @" SELECT * FROM
							(
								SELECT 
									SUM(pf.payamt) AS payamt,
									SUM(pf.paydiffamt) AS paydiffamt,
									SUM(CASE WHEN pf.saletype = 0 THEN 1 ELSE 0 END) AS ordercount
								FROM pf
							)t,
							(
								SELECT 
									SUM(sf.salemoney + sf.attachamount)  AS salemoney,
									SUM(sf.saleqty) AS saleqty
								FROM pf
								LEFT JOIN offsaleflows sf ON sf.billno = pf.billno
							)t1";
            sql = sql + newSql;
            SQLResult<TaxesData> newResult = new SQLResult<TaxesData>();
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var summeryRow = ComEntityNpgsql.Select(sql, conn).Row;
                // Both subqueries aggregate without grouping, so the cross join returns one row
                // for the mapper.
                newResult.Data = Table.ConvertRowToData<TaxesData>(summeryRow);
            }
            catch(Exception e)
            {
                newResult.ErrMessage = "error from BusinesDao.GetTaxes():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return newResult;
        }
        #endregion
    }
}
