using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Data.SQLite;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Services.Pos;
using Npgsql;
using NpgsqlTypes;
using EVMETOR.Core;
using JalviNo.Dinner.KZClient;
using WcfService;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Entities.BaseData;

namespace EVMETOR.Client.Common.Business.Pos
{
    public class OrderMasterService : IOrderMasterService
    {
        IRepository<OrderMaster> _masterRepository;

        /// <summary>
        /// Builds one row per settled bill between begin and end. The row carries per-payment-type
        /// totals, the order source and the meal period label. When IsDaySum is true, the range
        /// applies to the business date. Otherwise it applies to the operation time or, for
        /// cancelled bills, the cancel time.
        /// </summary>
        private IList<BusinessSheetModel> GetBusinessSheetModels22(DateTime begin, DateTime end, bool IsDaySum)
        {
            // Bills in state 'N' report zero for cost, discounts, cash, card and real amounts. The
            // free, wipe, hang and virtual amounts are still summed for them. Multiplying by 1.00
            // forces a decimal result on both databases.
            string sql = @" SELECT selrofen_u_checkout_master.ch_payno as PayNo,                 --结算单号
                            selrofen_u_checkout_master.vch_memberno as MemberNo,
                            selrofen_u_checkout_master.ch_tableno as TableNo,
                             ifnull(b.vch_tablename,selrofen_u_checkout_master.ch_tableno) as TableName,
                            selrofen_u_checkout_master.ch_billno as OrderNo,                              --开单号
                            selrofen_u_checkout_master.ch_tableno as TableNo,                             --开台号
                            ifnull(( SELECT 
                                                            selrofen_u_table.ch_workno
                                                   FROM     selrofen_u_table
                                                   WHERE    selrofen_u_table.ch_billno = selrofen_u_checkout_master.ch_billno
                                                            AND selrofen_u_checkout_master.ch_tableno = selrofen_u_table.ch_tableno                                            
                                                   limit 1
                                                 ), '') as WorkNo,                                    --手工单号
                            ( CASE WHEN selrofen_u_checkout_master.ch_state = 'N' THEN 0
                                                ELSE selrofen_u_checkout_master.num_cost 
                                           END ) * 1.00 as Cost,                                               --原价金额
                         ifnull(( SELECT    SUM(selrofen_u_checkout_detail.num_payamount)
                                                              FROM      selrofen_u_checkout_detail
                                                              WHERE     selrofen_u_checkout_detail.ch_payno = selrofen_u_checkout_master.ch_payno
                                                                        AND selrofen_u_checkout_detail.ch_paymodeno = 'YY'
                                                            ), 0.00)  * 1.00 as CancelAmount,                                       --免单金额
                            ( CASE WHEN selrofen_u_checkout_master.ch_state = 'N' THEN 0
                                                    ELSE selrofen_u_checkout_master.num_discount  
                                               END ) * 1.00 as Discount,                                       --折扣金额
                            ( CASE WHEN selrofen_u_checkout_master.ch_state = 'N' THEN 0
                                                    ELSE selrofen_u_checkout_master.num_allowance 
                                               END ) * 1.00 as AllowanceAmount,                                --折让券额
                            ( CASE WHEN selrofen_u_checkout_master.ch_state = 'N' THEN 0
                                                   ELSE selrofen_u_checkout_master.num_present 
                                              END ) * 1.00 as PresentAmount,                                   --赠送金额
                            selrofen_u_checkout_master.ch_state as Status,                                  --状态
                            selrofen_u_checkout_master.vch_operID as OperId,                                --操作员
                            --selrofen_u_checkout_master.vch_cancel ,
                            --selrofen_u_checkout_master.dt_cancel as CancelDate,
                            --selrofen_u_checkout_master.vch_computer ,
                           ( CASE WHEN selrofen_u_checkout_master.ch_state = 'N' THEN 0
                                                ELSE selrofen_u_checkout_master.num_gift 
                                           END ) * 1.00 as GiftAmount,                                         --礼券金额
                            ( CASE WHEN selrofen_u_checkout_master.ch_state = 'N' THEN 0
                                                   ELSE selrofen_u_checkout_master.num_invoice 
                                              END ) * 1.00 as InvoiceAmount,                                   --发票金额
                            selrofen_u_checkout_master.ch_bustype as BusType,                               --市别
                            ( CASE WHEN selrofen_u_checkout_master.ch_state = 'N' THEN 0
                                                        ELSE selrofen_u_checkout_master.num_pay_discount
                                                   END ) as num_pay_discount,
                            ifnull(( SELECT 
                                                            vch_memo
                                                  FROM      selrofen_u_table
                                                  WHERE     ch_tableno = selrofen_u_checkout_master.ch_tableno
                                                            AND ch_billno = selrofen_u_checkout_master.ch_billno
                                                            AND ch_payno = selrofen_u_checkout_master.ch_payno                                            
                                                  limit 1
                                                ), '') as Memo,
                                           case when  selrofen_u_checkout_master.ch_state = 'N' then 0 else
 ifnull(( SELECT  SUM(selrofen_u_checkout_detail.num_realamount)
                                                            FROM    selrofen_u_checkout_detail
                                                            WHERE   selrofen_u_checkout_detail.ch_payno = selrofen_u_checkout_master.ch_payno
                                                                    AND selrofen_u_checkout_detail.ch_paymodeno = '00'
                                                          ), 0.00) 
                                              * 1.00 end as CashAmount,                                               --现金支付金额
                         
                                               ifnull(( SELECT   SUM(selrofen_u_checkout_detail.num_payamount)
                                                               FROM     selrofen_u_checkout_detail
                                                               WHERE    selrofen_u_checkout_detail.ch_payno = selrofen_u_checkout_master.ch_payno
                                                                        AND selrofen_u_checkout_detail.ch_paymodeno = 'XX'
                                                             ), 0.00) 
                                          * 1.00 as WipeAmount,                                              --抹零金额
                            0 as num_leave,
                           
                                             ifnull(( SELECT  SUM(selrofen_u_checkout_detail.num_payamount)
                                                            FROM    selrofen_u_checkout_detail
                                                            WHERE   selrofen_u_checkout_detail.ch_payno = selrofen_u_checkout_master.ch_payno
                                                                    AND selrofen_u_checkout_detail.ch_paymodeno = '01'
                                                          ), 0.00) * 1.00 as HangAmount,                                                 --挂账金额
                           case when  selrofen_u_checkout_master.ch_state = 'N' then 0 else
                            ifnull(( SELECT  SUM(selrofen_u_checkout_detail.num_payamount)
                                                            FROM    selrofen_u_checkout_detail
                                                            WHERE   selrofen_u_checkout_detail.ch_payno = selrofen_u_checkout_master.ch_payno
                                                                    AND selrofen_u_checkout_detail.ch_paymodeno = '02'
                                                          ), 0.00)  * 1.00 END as CardAmount,                                                 --充值卡支付金额
                            ifnull(( SELECT SUM(a.num_realamount)
                                                             FROM   selrofen_u_checkout_detail a ,
                                                                    selrofen_bt_paymode b
                                                             WHERE  a.ch_payno = selrofen_u_checkout_master.ch_payno
                                                                    AND a.ch_paymodeno = b.ch_paymodeno
                                                                    AND a.ch_paymodeno NOT IN (
                                                                    '00', 'XX', 'YY', '01',
                                                                    '02' )
                                                           ), 0.00)  * 1.00 as OtherAmount,                                               --其它支付金额 ";
            // PostgreSQL gets the checkout and order-open times as text through to_char in a fixed
            // pattern, such as '2020-01-05 13:07:00'. SQLite gets the raw column values. Each
            // branch must end with a comma, because the next fragment carries on the same select
            // list.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql += @" 
                                                    to_char((CASE selrofen_u_checkout_master.ch_state
                                                              WHEN 'p' THEN selrofen_u_checkout_master.dt_cancel
                                                              ELSE selrofen_u_checkout_master.dt_operdate
                                                            END),'YYYY-MM-DD HH24:MI:SS') as CheckoutTimeText,
                                          to_char((SELECT
                                                                            selrofen_u_master.dt_operdate
                                                                     FROM   selrofen_u_master
                                                                     WHERE  selrofen_u_master.ch_billno = selrofen_u_checkout_master.ch_billno                                     
                                                                     limit 1),'YYYY-MM-DD HH24:MI:SS')    as num_kdprint,  ";
            }
            else
            {
                sql += @"
                                                    (CASE selrofen_u_checkout_master.ch_state
                                                              WHEN 'p' THEN selrofen_u_checkout_master.dt_cancel
                                                              ELSE selrofen_u_checkout_master.dt_operdate
                                                            END) as CheckoutTimeText,                                            --结账时间
                                            ( SELECT
                                                                            selrofen_u_master.dt_operdate
                                                                     FROM   selrofen_u_master
                                                                     WHERE  selrofen_u_master.ch_billno = selrofen_u_checkout_master.ch_billno                                     
                                                                     limit 1
                                                                   ) as num_kdprint,";
            }
            // Head count adds up every table row on the bill, not only the first one, so merged
            // tables all count. A bill with no table rows reports 0.
            sql += @"ifnull(( SELECT   SUM(selrofen_u_table.int_person)
                                                   FROM     selrofen_u_table
                                                   WHERE    selrofen_u_table.ch_billno = selrofen_u_checkout_master.ch_billno
                                                 ), 0) as PersonCount,                                      --人数
                            ifnull(( SELECT 
                                                        selrofen_u_checkout_detail.vch_operID
                                                FROM    selrofen_u_checkout_detail
                                                WHERE   selrofen_u_checkout_detail.ch_payno = selrofen_u_checkout_master.ch_payno
                                                        AND selrofen_u_checkout_detail.ch_paymodeno = 'YY'                                        
                                                limit 1
                                              ), '') as CancelOperId,                                       --免单操作人员

                           --就是计算的下单时间与结账时间的时差(分钟)
                           -- 'longtime' = ifnull(DATEDIFF(mi,
                           --                              ifnull(( SELECT 
                           --                                                 selrofen_u_master.dt_operdate
                           --                                       FROM      selrofen_u_master
                           --                                       WHERE     selrofen_u_master.ch_billno = selrofen_u_checkout_master.ch_billno                                                  
                           --                                      limit 1
                           --                                     ), ''),
                           --                              selrofen_u_checkout_master.dt_operdate), '') ,           
            
                          
                                             (ifnull(selrofen_u_checkout_master.num_cost, 0)
                                                 - ifnull(selrofen_u_checkout_master.num_discount, 0)
                                                 - ifnull(selrofen_u_checkout_master.num_present, 0)
                                                 -ifnull(selrofen_u_checkout_master.num_allowance, 0)) 
                                           * 1.00 as DueAmount,                                                    --应收金额
                            case when  selrofen_u_checkout_master.ch_state = 'N' then 0 else
   ifnull(( SELECT  SUM(selrofen_u_checkout_detail.num_realamount)
                                                                    FROM    selrofen_u_checkout_detail ,
                                                                            selrofen_bt_paymode
                                                                    WHERE   selrofen_u_checkout_detail.ch_paymodeno = selrofen_bt_paymode.ch_paymodeno
                                                                            AND ifnull(selrofen_bt_paymode.ch_incomeflag,
                                                                              '') = 'Y'
                                                                            AND selrofen_u_checkout_detail.ch_payno = selrofen_u_checkout_master.ch_payno
                                                                  ), 0.00)  * 1.00 end as RealAmount,                                       --实收金额
                            
                                                   ifnull(( SELECT  SUM(selrofen_u_checkout_detail.num_realamount)
                                                                FROM    selrofen_u_checkout_detail ,
                                                                        selrofen_bt_paymode
                                                                WHERE   selrofen_u_checkout_detail.ch_paymodeno = selrofen_bt_paymode.ch_paymodeno
                                                                        AND ifnull(selrofen_bt_paymode.ch_incomeflag,
                                                                              '') <> 'Y'
                                                                        AND selrofen_u_checkout_detail.ch_payno = selrofen_u_checkout_master.ch_payno
                                                              ), 0.00)  * 1.00 as VirtualAmount,                                        --虚收金额
                             ifnull( ( SELECT   ifnull(ch_business, '2')
                                              FROM      selrofen_u_master
                                              WHERE     ch_billno = selrofen_u_checkout_master.ch_billno                              
                                              limit 1
                                            ),'2') as ConsumeMode,                                             --消费模式
                              CASE WHEN  ifnull(selrofen_u_checkout_master.CH_TABLENO,'Q000')='Q000' then selrofen_u_checkout_master.ch_getfoodno
                                                  else selrofen_u_checkout_master.CH_TABLENO end as GetFoodNo, 
                            ch_unpayno,
                            case when selrofen_u_checkout_master.vch_computer='扫码点餐' then '扫码订单' else 
                            ifnull(( SELECT  CASE WHEN ifnull(ch_origin, 'XX') = 'XX' THEN '线下'
                                                  WHEN ifnull(ch_origin, 'XX') = 'EL' THEN '饿了么'
                                                  WHEN ifnull(ch_origin, 'XX') = 'BD' THEN '百度外卖'
                                                  WHEN ifnull(ch_origin, 'XX') = 'MT' THEN '美团'
                                                  WHEN ifnull(ch_origin, 'XX') = 'WS' THEN '微餐厅'
                                                  WHEN ifnull(ch_origin, 'XX') = 'WO' THEN '扫码订单'
                                                  WHEN ifnull(ch_origin, 'XX') = 'ZZ' THEN '自助机'
                                                  WHEN ifnull(ch_origin, 'XX') = 'MB' THEN '移动POS'
                                                  WHEN ifnull(ch_origin, 'XX') = 'DB' THEN '点菜宝'
                                                  WHEN ifnull(ch_origin, 'XX') = 'KB' THEN '口碑'
                                             ELSE '未知'
                                             END as ChOrigin
                                FROM      selrofen_u_table
                                WHERE     ch_tableno = selrofen_u_checkout_master.ch_tableno
                                      AND ch_billno = selrofen_u_checkout_master.ch_billno
                                      AND ch_payno = selrofen_u_checkout_master.ch_payno
                                limit 1
                             ), '线下') end as ChOrigin,                                               --来源
                            CASE WHEN EXISTS (SELECT * FROM selrofen_u_togo
                            WHERE ch_billno = selrofen_u_checkout_master.ch_billno ) THEN 1 ELSE 0 END AS IsSellOut 
                  FROM      selrofen_u_checkout_master
                left join selrofen_bt_table as b  on b.ch_tableno = selrofen_u_checkout_master.ch_tableno
                  WHERE    1= 1  and ";
            if (IsDaySum)
            {
                // For a day summary, only bills in state 'Y' count, and they are chosen by
                // business date rather than by operation time.
                sql += @" selrofen_u_checkout_master.ch_state = 'Y'  AND selrofen_u_checkout_master.dt_date BETWEEN @p1 AND @p2 
                            order by selrofen_u_checkout_master.dt_operdate desc ";
            }
            else
            {
                // A bill in state 'P' is placed in the range by its cancel time. Every other bill
                // is placed by its operation time, which matches the choice made for
                // CheckoutTimeText.
                sql += @"( ( selrofen_u_checkout_master.dt_operdate >= @p1
                                 AND selrofen_u_checkout_master.dt_operdate <= @p2
                                AND NOT selrofen_u_checkout_master.ch_state = 'P'
                              )
                              OR ( selrofen_u_checkout_master.dt_cancel >= @p1
                                AND selrofen_u_checkout_master.dt_cancel <= @p2
                                   AND selrofen_u_checkout_master.ch_state = 'P'
                                 )
                            ) order by selrofen_u_checkout_master.dt_operdate desc";
            }
            DbParameter[] tabparams = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                // The SQL is written with SQLite's ifnull, and PostgreSQL has no such function.
                // Every ifnull is rewritten to the standard coalesce, so new SQL added above must
                // use the name ifnull exactly as written for the rewrite to catch it.
                sql = sql.Replace("ifnull", "coalesce");
                // The SQL names its placeholders @p1 and @p2. These PostgreSQL parameters are
                // named @P1 and @P2, so matching them depends on how the provider treats the case
                // of names.
                tabparams = new DbParameter[]{
                                    new NpgsqlParameter("@P1", begin) { DbType = DbType.DateTime, Size = 8 },
                                    new NpgsqlParameter("@P2", end) { DbType = DbType.DateTime, Size = 8 }
                                };
            }
            else
            {
                tabparams = new DbParameter[] {
                    new SQLiteParameter("@p1", begin) { DbType = DbType.DateTime, Size = 8 },
                    new SQLiteParameter("@p2", end) { DbType = DbType.DateTime, Size = 8 }};
            }
            IList<BusinessSheetModel> list = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BusinessSheetModel>(sql, CommandType.Text, tabparams);
            // Meal periods are read in the table's own order. The wrap-around logic below assumes
            // that this order runs from the earliest period start to the latest.
            var busyTypes = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BusyType>("select * from selrofen_bt_bustype", CommandType.Text, new DbParameter[0]);
            foreach (var item in list)
            {
                for (int i = 0; i < busyTypes.Count; i++)
                {
                    var begintuple = busyTypes[i];
                    // The last meal period wraps to the first one, so each period runs from its
                    // own start to the next period's start.
                    var endtuple = busyTypes[i == busyTypes.Count - 1 ? 0 : i + 1];
                    // On the wrap, one second comes off the first period's start so the wrapped
                    // range stops just short of it.
                    var endBegin = endtuple.Begin;
                    if (i == busyTypes.Count - 1)
                        endBegin = endtuple.Begin.AddSeconds(-1);
                    // Periods are tried in table order and the first match wins, so a checkout
                    // time that lies on a shared boundary takes the earlier period. A bill that
                    // matches no period keeps whatever BusTypeText the mapper gave it.
                    if (item.CheckoutTime.IsBetweenTime(begintuple.Begin, endBegin))
                    {
                        item.BusTypeText = begintuple.Name;
                        break;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Lists the completed handovers (flag 'Y') made by one operator, with the newest first. An
        /// employee number with no matching employee shows as 'system'.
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

            DbParameter[] parameters = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                // The query is written with SQLite's ifnull, and this rewrites it to coalesce for
                // PostgreSQL.
                sql = sql.Replace("ifnull", "coalesce");
                // A null operator id is sent as an empty string, so the filter on vch_operID
                // matches rows with an empty id instead of binding a null.
                parameters = new DbParameter[] { new NpgsqlParameter("@p1", (object)OperID ?? string.Empty) };
            }
            else
            {
                parameters = new DbParameter[] { new SQLiteParameter("@p1", (object)OperID ?? string.Empty) };
            }
            IList<HandoverModel> Models = _masterRepository.DatabaseHelper.ExecuteQueryAsList<HandoverModel>(sql, CommandType.Text, parameters);
            return Models;
        }
    }
}
