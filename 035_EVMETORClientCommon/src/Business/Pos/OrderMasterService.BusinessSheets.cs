/*
 * Reads point-of-sale checkout data from the local database, which is either SQLite or PostgreSQL,
 * into business sheet models, and hands some other requests on to a server proxy.
 * GetBusinessSheetModels builds a single large query per call: one row per checkout, with totals
 * by pay mode and a person count. It then sets each row's origin text and the name of the business
 * period. GetPrePaySheets and GetBusinessSheetByPayno first load the sheet headers, then
 * GetBusinessSheetDetails adds the dish lines and memos, and GetBusinessSheetPayList adds the pay
 * list, in that order, through the same ref list. The SQL is written with ifnull, which is
 * rewritten to coalesce on PostgreSQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using Newtonsoft.Json;
using AutoMapper;
using System.Data.Common;
using System.Data;
using Npgsql;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Core;
using System.Data.SQLite;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 订单主表服务
    /// </summary>
    public partial class OrderMasterService : IOrderMasterService
    {
        /// <summary>
        /// 获取营业流水单列表
        /// </summary>
        /// <param name="begin">查询开始时间</param>
        /// <param name="end">查询结束时间</param>
        private IList<BusinessSheetModel> GetBusinessSheetModels(DateTime begin, DateTime end, bool IsDaySum)
        {
            // The inner query a1 gives one row per checkout master. The outer query left-joins one
            // aggregate per pay mode group, each keyed on the pay number, so a checkout with no
            // matching detail lines gets 0 through ifnull rather than being dropped. When ch_state
            // is 'N', most amounts are forced to 0. CancelAmount, HangAmount, PersonCount and
            // DueAmount are not forced to 0. WorkNo and Memo take the first selrofen_u_table row
            // for the bill and table, or '' when there is none.
            string sql = @"select a1.* ,
 	ifnull(b2.CancelAmount,0.0) * 1.00 as CancelAmount,
                CASE WHEN a1.ch_state = 'N' THEN 0
                     ELSE ifnull(b4.CashAmount,0.0) * 1.00
         	 end as CashAmount,
	CASE WHEN a1.ch_state = 'N' THEN 0
                     ELSE ifnull(b5. WipeAmount,0.0) * 1.00 end as WipeAmount  ,   
	ifnull(b6.HangAmount,0.0) * 1.00 as HangAmount,
	CASE WHEN a1.ch_state = 'N' THEN
                   0
               ELSE ifnull(b7.CardAmount,0.0) * 1.00
               end as CardAmount,
 	CASE WHEN a1.ch_state = 'N' THEN
                   0 
                ELSE
                 ifnull(b13.RealAmount,0.0) * 1.00 end as RealAmount     ,
        CASE WHEN a1.ch_state = 'N' THEN
                   0 
                ELSE
        ifnull(b12.VirtualAmount,0.0) * 1.00 end as VirtualAmount     ,
         case when a1.ch_state = 'N' THEN
                   0 
                ELSE 
                   ifnull(b8.OtherAmount,0.0) * 1.00 end as OtherAmount     ,
        ifnull(b11.PersonCount,0) as PersonCount,
 		1
 		from (   

                            SELECT c.ch_payno as PayNo,                 --结算单号
                            c.vch_memberno as MemberNo,
                            ifnull(b.vch_tablename,c.ch_tableno) as TableName,
                            c.ch_billno as OrderNo,                              --开单号
                            c.ch_tableno as TableNo,                             --开台号
                            c.dt_operdate as dt_operdate,
                            c.ch_state as ch_state,
                            ( CASE WHEN c.ch_state = 'N' THEN 0
                                                ELSE c.num_cost 
                                           END ) * 1.00 as Cost,                                               --售价金额
                            (CASE WHEN c.ch_state = 'N' THEN 0
                                                    ELSE c.num_discount  
                                               END ) * 1.00 as Discount,                                       --折扣金额
                            ( CASE WHEN c.ch_state = 'N' THEN 0
                                                    ELSE c.num_allowance 
                                               END ) * 1.00 as AllowanceAmount,                                --折让券额
                            ( CASE WHEN c.ch_state = 'N' THEN 0
                                                   ELSE c.num_present 
                                              END ) * 1.00 as PresentAmount,                                   --赠送金额
                            c.ch_state as Status,                                  --状态
                            c.vch_operID as OperId,                                --操作员
                            ( CASE WHEN c.ch_state = 'N' THEN 0
                                                ELSE c.num_gift 
                                           END ) * 1.00 as GiftAmount,                                         --礼券金额
                            ( CASE WHEN c.ch_state = 'N' THEN 0
                                                   ELSE c.num_invoice 
                                              END ) * 1.00 as InvoiceAmount,                                   --发票金额
                            c.ch_bustype as BusType,                               --市别
                            0 as num_leave,
                            ch_unpayno,

                            ( CASE WHEN c.ch_state = 'N' THEN 0
                                                        ELSE c.num_pay_discount
                                                   END ) as num_pay_discount,

                            ifnull(( SELECT 
                                                            selrofen_u_table.ch_workno
                                                   FROM     selrofen_u_table
                                                   WHERE    selrofen_u_table.ch_billno = c.ch_billno
                                                            AND c.ch_tableno = selrofen_u_table.ch_tableno                                            
                                                   limit 1
                                                 ), '') as WorkNo,                                    --手工单号
                          
                         
                            
                           
                            ifnull(( SELECT 
                                                            vch_memo
                                                  FROM      selrofen_u_table
                                                  WHERE     ch_tableno = c.ch_tableno
                                                            AND ch_billno = c.ch_billno
                                                            --AND ch_payno = c.ch_payno                                            
                                                  limit 1
                                                ), '') as Memo,
                          
                            ";
            // The two branches add the same two columns. PostgreSQL formats them as 'YYYY-MM-DD
            // HH24:MI:SS' text with to_char, and SQLite returns the stored values unchanged. Each
            // fragment ends with a comma because the shared column list continues after it.
            if (!ClientConfig.Current.IsSqlite)
            {
                // CheckoutTimeText is the cancel time for state 'P' and the operation time for any
                // other state. num_kdprint holds the first selrofen_u_master operation time for
                // the bill.
                sql += @" 
                                          to_char((CASE c.ch_state
                                                              WHEN 'P' THEN c.dt_cancel
                                                              ELSE c.dt_operdate
                                                            END),'YYYY-MM-DD HH24:MI:SS') as CheckoutTimeText,
                                          to_char((SELECT
                                                                            selrofen_u_master.dt_operdate
                                                                     FROM   selrofen_u_master
                                                                     WHERE  selrofen_u_master.ch_billno = c.ch_billno                                     
                                                                     limit 1),'YYYY-MM-DD HH24:MI:SS')    as num_kdprint,  ";
            }
            else
            {
                sql += @"
                                            (CASE c.ch_state
                                                              WHEN 'P' THEN c.dt_cancel
                                                              ELSE c.dt_operdate
                                                            END) as CheckoutTimeText,                                            --结账时间
                                            ( SELECT
                                                                            selrofen_u_master.dt_operdate
                                                                     FROM   selrofen_u_master
                                                                     WHERE  selrofen_u_master.ch_billno = c.ch_billno                                     
                                                                     limit 1
                                                                   ) as num_kdprint,";
            }

            // DueAmount counts a null as 0, so a cost of 100 with discount 10, present null and
            // allowance 5 gives 85. ConsumeMode is '2' both when no master row exists and when its
            // ch_business is null. GetFoodNo uses ch_getfoodno when the table number is null or
            // 'Q000'. Otherwise it uses the table number when the table has no name, and the table
            // name when it does.
            sql += @"
                                    
                                    ifnull(( SELECT 
                                                        selrofen_u_checkout_detail.vch_operID
                                                FROM    selrofen_u_checkout_detail
                                                WHERE   selrofen_u_checkout_detail.ch_payno = c.ch_payno
                                                        AND selrofen_u_checkout_detail.ch_paymodeno = 'YY'                                        
                                                limit 1
                                              ), '') as CancelOperId,                                       --免单操作人员
                                    (ifnull(c.num_cost, 0)
                                                 - ifnull(c.num_discount, 0)
                                                 - ifnull(c.num_present, 0)
                                                 -ifnull(c.num_allowance, 0)) 
                                           * 1.00 as DueAmount,                                                    --品项应收
                                    ifnull( ( SELECT   ifnull(ch_business, '2')
                                              FROM      selrofen_u_master
                                              WHERE     ch_billno = c.ch_billno                              
                                              limit 1
                                            ),'2') as ConsumeMode,                                             --消费模式
                                    CASE WHEN  ifnull(c.CH_TABLENO,'Q000')='Q000' then c.ch_getfoodno
                                         WHEN  ifnull(b.vch_tablename,'')='' then c.CH_TABLENO
                                         else  ifnull(b.vch_tablename,c.ch_tableno) end as GetFoodNo,
                                            ifnull(c.vch_computer,'') AS ChOrigin,    --结账来源
        CASE WHEN EXISTS (SELECT * FROM selrofen_u_togo WHERE ch_billno = c.ch_billno ) THEN 1 ELSE 0 END AS IsSellOut 
                  FROM      selrofen_u_checkout_master as c
                left join selrofen_bt_table as b  on b.ch_tableno = c.ch_tableno
                  WHERE    1= 1  and ";
            // IsDaySum filters on the business date dt_date. Otherwise each checkout is placed by
            // the time it happened: the operation time for states other than 'P', and the cancel
            // time for 'P'.
            if (IsDaySum)
            {
                sql += @" c.dt_date BETWEEN @p1 AND @p2 ";
            }
            else
            {
                // The ranges include both ends. A 'P' checkout operated before begin but cancelled
                // inside the range is included, while a 'P' checkout operated inside the range but
                // cancelled after end is not.
                sql += @"( ( c.dt_operdate >= @p1
                                 AND c.dt_operdate <= @p2
                                AND NOT c.ch_state = 'P'
                              )
                              OR ( c.dt_cancel >= @p1
                                AND c.dt_cancel <= @p2
                                   AND c.ch_state = 'P'
                                 )
                            ) ";
            }
            // RealAmount and VirtualAmount split the lines on the pay mode income flag. RealAmount
            // uses an inner join, while VirtualAmount uses a left join, so a line whose pay mode
            // is missing from selrofen_bt_paymode counts as virtual. OtherAmount also needs the
            // pay mode row and leaves out the five codes that have their own columns. Cash, real,
            // virtual and other sum num_realamount. Cancel, wipe, hang and card sum num_payamount.
            sql += @"    
                    ) as a1
          left join ( 
       			SELECT SUM(a.num_realamount) as RealAmount,ch_payno
                   FROM selrofen_u_checkout_detail a,
                        selrofen_bt_paymode b
                   WHERE a.ch_paymodeno = b.ch_paymodeno
                         AND ifnull(b.ch_incomeflag, '') = 'Y'
            		 group by  a.ch_payno 
       			) as b13 on a1.payno = b13.ch_payno 			--实收金额  
          left join ( 
	        	SELECT SUM(a.num_realamount) as VirtualAmount,a.ch_payno
	           	FROM selrofen_u_checkout_detail a
	                left join selrofen_bt_paymode b on a.ch_paymodeno = b.ch_paymodeno 
                  where ifnull(b.ch_incomeflag, '') <> 'Y'
	           	group by  a.ch_payno 
           		) as b12  on a1.PayNo = b12.ch_payno		   		 --虚收金额  
           left join (
         		SELECT SUM(a.num_realamount) as OtherAmount,ch_payno
		           FROM selrofen_u_checkout_detail a,
		                selrofen_bt_paymode b
		           WHERE  a.ch_paymodeno = b.ch_paymodeno
		           and a.ch_paymodeno NOT IN ( '00', 'XX', 'YY', '01', '02' )
		             group by  a.ch_payno 
       			) as b8 on a1.payno = b8.ch_payno   		     --其它支付金额  
       		left join ( 
	      		SELECT    SUM(a.num_payamount) as CancelAmount ,ch_payno
	      		FROM      selrofen_u_checkout_detail a
	            WHERE     a.ch_paymodeno = 'YY'
	           		group by  a.ch_payno 
           		) b2  on a1.PayNo = b2.ch_payno     --免单金额
           	left join(
	       		 SELECT SUM(a.num_realamount) as CashAmount,ch_payno
	                   FROM selrofen_u_checkout_detail as a
	                         where a.ch_paymodeno = '00'
	                          group by  a.ch_payno 
       	   		)as  b4 on   a1.payno = b4.ch_payno    --现金支付金额
      		left join (
        		SELECT SUM(a.num_payamount) as WipeAmount,ch_payno
           		FROM selrofen_u_checkout_detail as a
           		WHERE  a.ch_paymodeno = 'XX'
            		 group by  a.ch_payno 
       			) as b5 on a1.payno = b5.ch_payno    --抹零金额            
      		left join (
        		SELECT SUM(a.num_payamount) as HangAmount,ch_payno
           		FROM selrofen_u_checkout_detail as a
           		WHERE  a.ch_paymodeno = '01'
             	group by  a.ch_payno 
       			) as b6 on a1.payno = b6.ch_payno       --挂账金额               
      		left join (
        		SELECT SUM(a.num_payamount) as CardAmount,ch_payno
                   FROM selrofen_u_checkout_detail as a
                   WHERE  a.ch_paymodeno = '02'
             	group by  a.ch_payno 
       			) as b7 on a1.payno = b7.ch_payno     	--充值卡支付金额           
           
       		left join (
	       		 SELECT   SUM(int_person) as PersonCount,ch_billno
	                     FROM     selrofen_u_table
	                     group by ch_billno
	       		)as b11  on a1.OrderNo = b11.ch_billno 			      --人数       
                    ";
            sql += @"order by a1.dt_operdate desc";
            // The provider decides both the parameter classes and the ifnull rewrite, because
            // PostgreSQL has no ifnull function while coalesce works there.
            DbParameter[] param = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
                param = new[]
                    {
                        new NpgsqlParameter("@P1", begin) { DbType = DbType.DateTime, Size = 8 },
                        new NpgsqlParameter("@P2", end) { DbType = DbType.DateTime, Size = 8 }
                    };
            }
            else
            {
                param = new[]
                    {
                        new SQLiteParameter("@p1", begin) { DbType = DbType.DateTime, Size = 8 },
                        new SQLiteParameter("@p2", end) { DbType = DbType.DateTime, Size = 8 }
                    };
            }

            // busyTypes is read once per call and reused for every bill. The period loop depends
            // on the rows being sorted by the time of day of Begin.
            var models = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BusinessSheetModel>(sql, CommandType.Text, param);
            // Business periods are read from selrofen_bt_bustype on every call to this method.
            var busyTypes = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BusyType>("select * from selrofen_bt_bustype", CommandType.Text).OrderBy(b => b.Begin.TimeOfDay).ToList();
            foreach (var model in models)
            {
                // Origin is the text of vch_computer before the first colon, so "POS1:192" gives
                // "POS1". A colon at position 0 keeps the whole string, because IndexOf must be
                // greater than 0. A blank result becomes "其他".
                string origin = "";
                if (model.ChOrigin.IndexOf(':') > 0)
                {
                    origin = model.ChOrigin.Substring(0, model.ChOrigin.IndexOf(':'));
                }
                else
                {
                    origin = model.ChOrigin;
                }
                model.ChOrigin = string.IsNullOrWhiteSpace(origin) ? "其他" : origin;
                // Each period runs from its own Begin to the next period's Begin. The last period
                // runs to the first period's Begin less one second, so with periods at 06:00,
                // 11:00 and 17:00 the last one is 17:00 to 05:59:59. The first period that matches
                // wins. With a single period, its end is its own Begin less one second. When no
                // period matches or the table is empty, BusTypeText keeps whatever the mapper set.
                for (var i = 0; i < busyTypes.Count; i++)
                {
                    var busyType = busyTypes[i];
                    var endItem = busyTypes[i == busyTypes.Count - 1 ? 0 : i + 1];
                    var endBegin = endItem.Begin;
                    if (i == busyTypes.Count - 1)
                    {
                        endBegin = endBegin.AddSeconds(-1);
                    }
                    if (model.CheckoutTime.IsBetweenTime(busyType.Begin, endBegin))
                    {
                        model.BusTypeText = busyType.Name;
                        break;
                    }
                }
            }

            return models;
        }

        /// <summary>
        /// Loads the still-open checkouts ('Y') of one bill and table, then fills their dish lines
        /// and their pay lists. The helpers replace or fill the list through ref, so they must run
        /// in this order, after the headers.
        /// </summary>
        public IList<BusinessSheetModel> GetPrePaySheets(string billno, string tableno)
        {
            IList<BusinessSheetModel> sheets = GetPrePayModels(billno, tableno);
            GetBusinessSheetDetails(ref sheets);
            GetBusinessSheetPayList(ref sheets);
            return sheets;
        }

        /// <summary>
        /// Returns only checkouts in state 'Y' that match both the table and the bill, newest
        /// first. A null argument is sent as an empty string. Any query exception is logged and
        /// gives an empty list, so callers cannot tell a failure from no rows.
        /// </summary>
        private IList<BusinessSheetModel> GetPrePayModels(string billno, string tableno)
        {
            string sql = @" SELECT selrofen_u_checkout_master.ch_payno as PayNo,                 --结算单号
                            selrofen_u_checkout_master.ch_tableno as TableNo,
                             ifnull(b.vch_tablename,selrofen_u_checkout_master.ch_tableno) as TableName,
                            selrofen_u_checkout_master.ch_billno as OrderNo,                              --开单号
                            selrofen_u_checkout_master.vch_operID as OperId,                                --操作员
                            selrofen_u_checkout_master.ch_bustype as BusType,                               --市别
                            (ifnull(selrofen_u_checkout_master.num_cost, 0)
                              - ifnull(selrofen_u_checkout_master.num_discount, 0)
                              - ifnull(selrofen_u_checkout_master.num_present, 0)
                              -ifnull(selrofen_u_checkout_master.num_allowance, 0)) * 1.00 as DueAmount,                                                    --应收金额
                                       ( CASE WHEN selrofen_u_checkout_master.ch_state = 'N' THEN 0
                                                    ELSE selrofen_u_checkout_master.num_discount  
                                               END ) * 1.00 as Discount,                                       --折扣金额
                            ( CASE WHEN selrofen_u_checkout_master.ch_state = 'N' THEN 0
                                                   ELSE selrofen_u_checkout_master.num_present 
                                              END ) * 1.00 as PresentAmount                                   --赠送金额
                  FROM      selrofen_u_checkout_master
                left join selrofen_bt_table as b  on b.ch_tableno = selrofen_u_checkout_master.ch_tableno
                  WHERE    1= 1  and ";
            sql += @" selrofen_u_checkout_master.ch_state = 'Y'  AND selrofen_u_checkout_master.ch_tableno = @p1 and 
selrofen_u_checkout_master.ch_billno = @p2
                            order by selrofen_u_checkout_master.dt_operdate desc ";

            DbParameter[] param = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
                param = new[]
                    {
                        new NpgsqlParameter("@p1", (object)(tableno ?? string.Empty)),
                        new NpgsqlParameter("@p2", (object)(billno ?? string.Empty))
                    };
            }
            else
            {
                param = new[]
                    {
                        new SQLiteParameter("@p1", (object)(tableno ?? string.Empty)),
                        new SQLiteParameter("@p2", (object)(billno ?? string.Empty))
                    };
            }
            try
            {
                var models = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BusinessSheetModel>(sql,
                    CommandType.Text, param);
                return models;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("GetPrePayModels 异常", ex);
            }
            return new List<BusinessSheetModel>();

        }

        /// <summary>
        /// 获取流水单详细列表
        /// </summary>
        /// <param name="sheets">流水单列表</param>
        private void GetBusinessSheetDetails(ref IList<BusinessSheetModel> sheets)
        {

            // The early return is needed because Aggregate with no seed throws on an empty
            // sequence.
            if (sheets == null || sheets.Count == 0)
            { return; }
            // The pay and bill numbers are placed into the SQL text as quoted literals, with each
            // single quote doubled and a null value treated as ''. A list of "A1" and "B'2"
            // becomes 'A1','B''2'.
            var paynos = sheets.Select(s => "'" + (s.PayNo ?? string.Empty).Replace("'", "''") + "'").Aggregate((joined, next) => { return joined.Trim() + "," + next.Trim(); });
            var billnos = sheets.Select(s => "'" + (s.OrderNo ?? string.Empty).Replace("'", "''") + "'").Aggregate((joined, next) => { return joined.Trim() + "," + next.Trim(); });
            // The SQL matches the trimmed ch_payno of each dish line against the list. Lines come
            // ordered by int_id, so every sheet's Details keep that order. Discount1 is
            // int_discount scaled by 0.01, so 85 gives 0.85. OrderName is 'system' for operator
            // '0000'.
            string sql = string.Format(@"
            SELECT selrofen_u_orderdish.int_flowID ,
               selrofen_u_orderdish.ch_allowanceno as AllowanceNo,
               selrofen_u_orderdish.ch_billno AS OrderNo,
               selrofen_u_orderdish.ch_tableno AS TableNo,
                ifnull(b.vch_tablename,selrofen_u_orderdish.ch_tableno) as TableName,
               selrofen_u_orderdish.int_id as IntId,
               trim(selrofen_u_orderdish.ch_dishno) AS DishNo,
               selrofen_u_orderdish.vch_spec AS Spec,
               selrofen_u_orderdish.num_num AS Qty,
               ifnull(selrofen_u_orderdish.num_allowance,0.00) * 1.00 as DiscountAmount,
               ifnull(selrofen_u_orderdish.vch_chktext, '0.00') as chkText,
               selrofen_u_orderdish.num_back AS ReturnQty,
               ifnull(selrofen_u_orderdish.num_price_org1,selrofen_u_orderdish.num_price_org) AS NumPriceOrg1,
               selrofen_u_orderdish.num_price AS Price,
               selrofen_u_orderdish.num_price_org ,
               selrofen_u_orderdish.num_price_add AS AddPrice,
               selrofen_u_orderdish.int_discount*0.01 AS Discount1,
               selrofen_u_orderdish.int_discount AS Discount,
                ifnull( selrofen_u_orderdish.ch_consult,'0') as Consult,
               --selrofen_u_orderdish.vch_memberno ,
               --'vch_print_memo' = dbo.f_get_order_memo(ch_billno,ch_tableno,int_id) ,
               selrofen_u_orderdish.ch_consult ,
               CASE selrofen_u_orderdish.ch_suitflag WHEN 'Y' THEN 1 ELSE 0 END AS IsSuit,
               selrofen_u_orderdish.ch_suitno ,
               CASE WHEN selrofen_u_orderdish.ch_specialflag = 'Y' or selrofen_u_orderdish.ch_specialflag_m = 'Y' THEN 1 ELSE 0 END AS IsSpecial,
               selrofen_u_orderdish.ch_faviurable ,
               CASE selrofen_u_orderdish.ch_presentflag WHEN 'Y' THEN 1 ELSE 0 END AS IsPresent,
               --selrofen_u_orderdish.ch_hungflag ,
               selrofen_u_orderdish.vch_operID ,
               selrofen_u_orderdish.dt_operdate AS OrderTime,
               --selrofen_u_orderdish.vch_computer ,
               selrofen_u_orderdish.ch_payno as PayNo,
               --selrofen_u_orderdish.wirless_no ,
               --selrofen_u_orderdish.ch_saveflag ,
               --selrofen_u_orderdish.ch_upflag,
	           --ch_allowanceflag,
	           --ch_allowanceno,
	           --num_allowance,
	           selrofen_bt_dish.vch_dishname AS DishName,
	           case WHEN selrofen_u_orderdish.vch_operId = '0000' THEN 'system' else  selrofen_sys_emp.vch_empname END AS OrderName
	           --,'amount_allowance' = (case ch_allowanceflag when 'Y' then (num_num - num_back) * num_allowance  else 0 end)
               , ifnull(selrofen_u_table.ch_wayno, '') AS WayNo   --餐桌方位 
               , selrofen_u_orderdish.ch_kitchenPrintFlag AS KitchenPrintFlag	-- Add 20170410
            FROM selrofen_u_orderdish LEFT JOIN selrofen_bt_dish ON trim(selrofen_bt_dish.ch_dishno) = trim(selrofen_u_orderdish.ch_dishno)
                                  left join selrofen_sys_emp on selrofen_u_orderdish.vch_operID=selrofen_sys_emp.vch_empno 
                                  left join selrofen_bt_table as b  on b.ch_tableno = selrofen_u_orderdish.ch_tableno
                                  left join selrofen_u_table ON selrofen_u_table.ch_tableno = selrofen_u_orderdish.ch_tableno and selrofen_u_table.ch_billno = selrofen_u_orderdish.ch_billno
            WHERE trim(selrofen_u_orderdish.ch_payno) IN ( {0} )  order by  selrofen_u_orderdish.int_id  asc ", paynos);

            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            var details = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BusinessSheetDetailModel>(sql, CommandType.Text);
            // All memos for every listed bill are loaded in one query and then matched in memory
            // to each dish line by bill number, line id and table number.
            sql = string.Format("select a.* from selrofen_u_orderdish_memo as a where trim(a.ch_billno) in( {0} )", billnos);
            var memos = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDishMemo>(sql, CommandType.Text);
            foreach (var item in details)
            {
                var temp = memos.Where(m => m.ChBillno.Equals(item.OrderNo) && m.IntId == item.IntId && m.ChTableno.Equals(item.TableNo)).ToList();
                if (temp.Count > 0)
                {
                    // Several memos on one line are joined with commas in the order the query
                    // returned them. A line with no memo keeps its mapped MakePractice.
                    item.MakePractice = temp.Select(m => m.VchPrintMemo).Aggregate((joined, next) => { return joined + "," + next; });
                }
            }
            foreach (var sheet in sheets)
            {
                // Dish lines are shared out to sheets by exact pay number, and a sheet with no
                // matching line gets an empty list.
                sheet.Details = details.Where(d => d.PayNo.Equals(sheet.PayNo)).ToList();
            }
        }

        /// <summary>
        /// Returns the finished handovers (ch_flag 'Y') handed over by this operator, newest end
        /// time first. The handing and accepting operators are shown by employee name, or as
        /// 'system' when no employee matches.
        /// </summary>
        public IList<HandoverModel> GetAccountHistory(string OperID)
        {
            string sql = @"  SELECT  ifnull(b.vch_empname, 'system') AS OperID ,
                                                a.dt_end AS dtEnd ,
                                                ifnull(c.vch_empname, 'system') AS Operator ,
                                                a.dt_begin AS dtBegin,
                                                a.uuid AS UUID,
                                                a.vch_memo AS Memo
                                        FROM    selrofen_u_handover a
                                                LEFT JOIN selrofen_sys_emp b ON a.vch_operID = b.vch_empno
                                                LEFT JOIN selrofen_sys_emp c ON a.vch_accept_operID = c.vch_empno
                                        WHERE   a.ch_flag = 'Y'
                                                AND a.vch_operID = @p1 
                                        order by dt_end desc ";
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            return _masterRepository.DatabaseHelper.ExecuteQueryAsList<HandoverModel>(sql, CommandType.Text, CreateTextParameter("@p1", OperID));
        }

        /// <summary>
        /// The business sheet of one payment, with its dish lines and pay list, as GetPrePaySheets
        /// builds them; null when the pay number has no checkout.
        /// </summary>
        public BusinessSheetModel GetBusinessSheetByPayno(string payno)
        {
            // There is no state filter here, unlike GetPrePayModels, so a checkout in any state is
            // returned. Discount and PresentAmount are not forced to 0 for state 'N' either.
            string sql = @" SELECT m.ch_payno as PayNo, m.vch_memberno as MemberNo, m.ch_tableno as TableNo,
                            ifnull(b.vch_tablename, m.ch_tableno) as TableName, m.ch_billno as OrderNo,
                            m.vch_operID as OperId, m.ch_bustype as BusType,
                            (ifnull(m.num_cost, 0) - ifnull(m.num_discount, 0) - ifnull(m.num_present, 0) - ifnull(m.num_allowance, 0)) * 1.00 as DueAmount,
                            ifnull(m.num_discount, 0) * 1.00 as Discount, ifnull(m.num_present, 0) * 1.00 as PresentAmount
                  FROM selrofen_u_checkout_master m left join selrofen_bt_table as b on b.ch_tableno = m.ch_tableno
                  WHERE m.ch_payno = @p1 ";
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // The lookup on pay number is expected to give at most one row. The same detail and
            // pay list loaders as GetPrePaySheets then fill it.
            IList<BusinessSheetModel> sheets = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BusinessSheetModel>(sql, CommandType.Text, CreateTextParameter("@p1", payno));
            GetBusinessSheetDetails(ref sheets);
            GetBusinessSheetPayList(ref sheets);
            return sheets.FirstOrDefault();
        }

        /// <summary>
        /// Every checkout of the bill whatever its state (fully refunded ones too), each with its
        /// payment lines and their pay modes.
        /// </summary>
        public List<CheckoutMasterModel> GetCheckOutMasterByBillNo(string billNo)
        {
            var masters = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CheckoutMaster>(
                "select * from selrofen_u_checkout_master where ch_billno = @billno", CommandType.Text, CreateTextParameter("@billno", billNo));
            // Each checkout runs one more query for its detail lines, so a bill with three
            // checkouts costs four queries.
            var models = masters.MapTo<List<CheckoutMasterModel>>();
            foreach (var item in models)
            {
                var details = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CheckoutDetail>(
                    "select * from selrofen_u_checkout_detail where ch_payno = @payno", CommandType.Text, CreateTextParameter("@payno", item.Payno));
                item.Details = details.MapTo<List<CheckoutDetailModel>>();
                foreach (var detail in item.Details)
                {
                    // Pay modes are matched from the cached _allPayMode by code. PayMode stays
                    // null when the cache is null or holds no such code.
                    detail.PayMode = _allPayMode == null ? null : _allPayMode.FirstOrDefault(x => x.Paymodeno.Equals(detail.PayModeNo));
                }
            }
            return models;
        }

        /// <summary>
        /// True when a payment line of this pay mode already holds the scanned code, as
        /// IsExistMobilePayFlowNo checks a trade number: the memo ends with it.
        /// </summary>
        public bool IsExistMTCFlowNo(string payway, string barcode)
        {
            // The pattern is '%' followed by the barcode, so the match only needs the memo to end
            // with the code, whatever comes before it.
            object count = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(
                "SELECT COUNT(0) FROM selrofen_u_checkout_detail WHERE ch_paymodeno = @payway AND vch_memo LIKE @barcode", CommandType.Text,
                CreateTextParameter("@payway", payway), CreateTextParameter("@barcode", "%" + barcode));
            return count.TryInt() > 0;
        }

        #region 总部服务端的资料(转给服务端)

        /// <summary>
        /// Each access creates a new proxy to the configured server address. The methods below make
        /// no local database call; they pass their arguments and ref error straight to the server.
        /// </summary>
        private static IOrderMasterService Server
        {
            get { return ServiceProxy.Create<IOrderMasterService>(ClientConfig.Current.ServerAddress); }
        }

        /// <summary>
        /// The partial return amount for this pay number and pay mode comes only from the server.
        /// </summary>
        public decimal GetPartReturnAmountByPayMode(string payno, string paymodeno) { return Server.GetPartReturnAmountByPayMode(payno, paymodeno); }

        /// <summary>
        /// Both part-refund refresh variants and the whole-order variant report failure through ref
        /// error, as filled in by the server call.
        /// </summary>
        public bool RefreshPartRefundData(string billno, string payno, List<OrderDishModel> dishList, ref string error) { return Server.RefreshPartRefundData(billno, payno, dishList, ref error); }

        public bool RefreshPartRefundDataNew(string billno, string payno, List<OrderDishModel> dishList, ref string error) { return Server.RefreshPartRefundDataNew(billno, payno, dishList, ref error); }

        public bool RefreshPartRefundWholeOrderDishes(string billno, string payno, ref string error) { return Server.RefreshPartRefundWholeOrderDishes(billno, payno, ref error); }

        /// <summary>
        /// The dates are passed as strings, unparsed, for the server to interpret.
        /// </summary>
        public List<CheckoutDetail> QueryVipCheck(string beginDate, string endDate) { return Server.QueryVipCheck(beginDate, endDate); }

        /// <summary>
        /// The three star ratings and the text are forwarded unchecked, and the server's result is
        /// returned as it is.
        /// </summary>
        public bool SaveFeedbackInfo(string payno, decimal service_star, decimal environment_star, decimal flavor_star, string feedback_content)
        {
            return Server.SaveFeedbackInfo(payno, service_star, environment_star, flavor_star, feedback_content);
        }

        #endregion
    }
}
