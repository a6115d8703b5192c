/*
 * Collects table, sales and payment figures from a PostgreSQL point-of-sale database and writes
 * order, price and payment data that arrives from the KZ side into local tables and models.
 * GetTableAmt lists every table with its open bill and unpaid amount. GetSalesStatistics calls
 * GetSalesStatisticsDetail once for the calendar day and once for the business period; that method
 * runs a chain of aggregate queries and scales money to whole cents. Each database method opens
 * its own PGSqlHelper from PgConfig.Current, splices values into SQL text after passing strings
 * through EscapeSqlText, and logs exceptions and turns them into a failure value instead of
 * rethrowing. CutDecimalWithN and GetValueToCla turn query cells into truncated decimals, while
 * ConvertKZPayListToLocalPayList maps incoming pay entries onto configured pay modes with
 * ConvertKZpayModeNoToLocal as its fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.BaseData;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using EVMETOR.Middleware.Models;
using EVMETOR.PGSQLServer;
using EVMETOR.Middleware;
using System.Data;
using EVMETOR.Core;
using System.Data.Common;
using Newtonsoft.Json;
using JalviNo.Dinner.KZSocketMiddleware;

namespace EVMETOR.KZService.Service
{
    public partial class OrderKZClientServiceForNORVANIX : BaseService, IOrderClientService
    {
        #region private 字段

        /// <summary>
        /// Label written into the Computer field of every payment detail built here, cut to at most
        /// 30 characters by CutString. Its first two characters equal one of the two prefixes the
        /// income query in GetSalesStatisticsDetail tests on vch_computer.
        /// </summary>
        private string vchComputer = CommonService.CutString($"餐易:{Computer.Instance.ComputerName}", 30, true);


        #endregion

        #region GetTableAmt 
        /// <summary>
        /// 请求桌台金额
        /// </summary>
        /// <returns></returns>
        public APIResult GetTableAmt()
        {
            // Starts as success with an empty list, so a query that returns no rows still yields
            // State true. An exception returns a separate failure result with no Data.
            APIResult result = new APIResult
            {
                State = true,
                Data = new List<KZTableState>()
            };

            EVMETOR.Middleware.Logger.KZLog($"GetTableAmt开始");

            List<KZTableState> kZTableStates = new List<KZTableState>();
            using (PGSqlHelper sqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    // Every row of selrofen_bt_table is kept by the LEFT JOIN; it gets a bill only
                    // when selrofen_u_tmp_table holds an open row (state '1', empty pay number)
                    // matching both table number and bill number, otherwise ch_billno is '' and
                    // is_open is '0'. Each dish line counts ((num_num - num_back) * num_price +
                    // num_price_add) * int_discount%, rounded to 2 places: 3 ordered, 1 returned,
                    // price 20, add 5, discount 90 gives (2*20+5)*0.9 = 40.50. kzorderno is the
                    // link row with the highest int_flowid.
                    string sql = $@"
                    SELECT  a.ch_tableno as ch_tableno,        --桌号
        a.vch_tablename as vch_tablename, ---桌名称
        RTRIM(a.ch_typeno) as ch_typeno,  ----桌类编号
        coalesce(b.ch_billno, '') as ch_billno,
       (CASE
                        WHEN
                        (
                            b.ch_billno IS NOT NULL
                            AND b.ch_billno <> ''
                        ) THEN
                            '1'
                        ELSE
                            '0'
                    END
                   ) as is_open,                     ------1已开台  0未开台
      
       (
           SELECT coalesce(ROUND(SUM(((num_num - num_back) * num_price + num_price_add) * int_discount * 0.01), 2), 0.00)
           FROM selrofen_u_orderdish
           WHERE selrofen_u_orderdish.ch_billno = b.ch_billno
                 AND selrofen_u_orderdish.ch_tableno = b.ch_tableno
       ) as amt_havebalance,                                 ----已结金额
       
       (
           SELECT coalesce(ROUND(SUM(((num_num - num_back) * num_price + num_price_add) * int_discount * 0.01), 2), 0.00)
           FROM selrofen_u_tmp_orderdish
           WHERE selrofen_u_tmp_orderdish.ch_billno = b.ch_billno
                 AND selrofen_u_tmp_orderdish.ch_tableno = b.ch_tableno
       ) as amt_notbalance,                                 ----未结金额
       
       (
           SELECT 
               kzorderno
           FROM selrofen_kz_order_bill
           WHERE selrofen_kz_order_bill.ch_billno = b.ch_billno 
           ORDER BY int_flowid DESC  limit 1
       )  as kzorderno                                 ---客至订单号
FROM selrofen_bt_table a
    LEFT JOIN
    (
        SELECT  RTRIM(ch_billno) as ch_billno,
               RTRIM(ch_tableno) as ch_tableno
        FROM selrofen_u_tmp_table
        WHERE  ch_state = '1'
              AND coalesce(ch_payno, '') = ''
    ) b
        ON (a.ch_tableno = b.ch_tableno) and (a.ch_billno = b.ch_billno) ;

		   ";

                    var kzinfo = sqlHelper.ExecuteQueryAsList<TableState>(sql, CommandType.Text).ToList();

                    // Only the unsettled amount from the temporary order table feeds fOrderMoney,
                    // as cents through an int cast: 40.50 becomes 4050. Table and type codes are
                    // trimmed here because the query trims the type code but not a.ch_tableno.
                    kzinfo.ForEach(p =>
                    {
                        ///<param name="fOrderNumber">客至订单号(如果桌台未开台则为空)</param>
                        ///<param name="fTableCode">桌台Id</param>
                        ///<param name="fOrderMoney">订单号显示订单金额</param>
                        ///<param name="fTableState">桌台状态(1开台占用、0空闲)</param>
                        ///<param name="fTableTypeCode">桌台类型Code</param>
                        kZTableStates.Add(new KZTableState()
                        {
                            fOrderNumber = p.kzorderno,//<param name="fExtOrderNumber">第三方订单号</param>
                            fExtOrderNumber = p.ch_billno,
                            fOrderMoney = (int)(p.amt_notbalance * 100),///<param name="fOrderMoney">订单号显示订单金额</param>
                            fTableCode = p.ch_tableno.Trim(),
                            fTableState = p.is_open,
                            fTableTypeCode = p.ch_typeno.Trim()
                        });

                    });

                    result.State = true;
                    result.Data = kZTableStates;

                }
                catch (Exception ex)
                {
                    // The failure result carries the exception message in Msg and skips the final
                    // result log.
                    EVMETOR.Middleware.Logger.KZLog("GetTableAmt异常", ex);
                    return new APIResult
                    {
                        State = false,
                        Msg = ex.Message
                    };
                }
            }


            

            // The whole result, every table included, is serialized into the log on each
            // successful call.
            EVMETOR.Middleware.Logger.KZLog($"GetTableAmt返回结果：{JsonConvert.SerializeObject(result)} ");


            return result;
        }

        /// <summary>
        /// 删除账单
        /// </summary>
        /// <param name="billno">账单号</param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult DeleteBillML(string billno, string tableno)
        {
            // Reports success with null Data after logging the bill and table numbers; no database
            // work is done.
            APIResult result = new APIResult();

            result.State = true;

            result.Data = null;

            EVMETOR.Middleware.Logger.KZLog($"DeleteBillML开始 billno :{billno}  tableno:{tableno}");

            return result;
        }

        #endregion

        #region 获取客至销售数据上传返回

        /// <summary>
        /// 获取客至销售数据上传返回
        /// </summary>
        /// <returns></returns>
        public List<SalesStatistics> GetSalesStatistics()
        {
            // Both bounds cover today in local time, from midnight to 23:59:59. The calendar-day
            // request uses them as they stand, while the business-period request replaces them
            // inside GetSalesStatisticsDetail.
            string beginDate = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
            string endDate = DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59";
            List<SalesStatistics> list = new List<SalesStatistics>();
            // A null result, which GetSalesStatisticsDetail returns only after an exception, is
            // left out, so the list holds zero, one or two entries, with the calendar day first
            // when present.
            var calendarDayStatistics = GetSalesStatisticsDetail("1", beginDate, endDate);//当天营业数据
            if (calendarDayStatistics != null)
            {
                list.Add(calendarDayStatistics);
            }
            var businessDayStatistics = GetSalesStatisticsDetail("2", beginDate, endDate);//营业数据
            if (businessDayStatistics != null)
            {
                list.Add(businessDayStatistics);
            }
            return list;

        }
        /// <summary>
        /// Builds one snapshot for the window from beginTime to endTime; for fDataType "2" the
        /// window is first moved onto the business period from selrofen_u_day_sumup. Money outputs
        /// are scaled to cents and truncated, ratios are truncated to two decimals, and any
        /// exception is logged and yields null.
        /// </summary>
        public SalesStatistics GetSalesStatisticsDetail(string fDataType, string beginTime, string endTime)
        {
            SalesStatistics result = new SalesStatistics();
            try
            {
                // The times are spliced into quoted SQL literals, so single quotes are doubled
                // first.
                beginTime = EscapeSqlText(beginTime);
                endTime = EscapeSqlText(endTime);

                //客户端查询方式和AE服务端调整成一样的场景

                string sql = "";

                ///开台率
                decimal decTableRate = 0;
                ///上座率
                decimal decAttendance = 0;
                ///人均
                decimal decPerPrice = 0;

                // Holds net income per room guest, computed once the queries below have run.
                decimal decAvePrice = 0;

                using (PGSqlHelper sqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {

                    // Only the business-period request re-derives the window; the calendar-day
                    // request keeps midnight to 23:59:59.
                    if (fDataType == "2")
                    {
                        //获取餐厅经营数据最近一次的结算营业日期
                        string sqlOperdate = $"SELECT  * FROM  selrofen_u_day_sumup " +
                              $" where dt_date <= '{beginTime}' " +
                              $" order by dt_end desc limit 1";
                        // Picks the sumup row with the latest dt_end among those whose dt_date is
                        // not after the start of today.
                        DataTable dtdate = sqlHelper.ExecuteQueryAsDataTable(sqlOperdate, CommandType.Text);

                        // With no sumup row, the window runs from the earliest dt_operdate in
                        // selrofen_u_checkout_master up to now; when the lookup itself returns
                        // null the original day bounds stay.
                        if (dtdate == null || dtdate.Rows.Count == 0)
                        {
                            //不存在昨天的营业日期，就随便取结账表的营业日期
                            sqlOperdate = "select min(dt_operdate) from selrofen_u_checkout_master ";
                            object miDt = sqlHelper.ExecuteQueryAsSingle(sqlOperdate, CommandType.Text);
                            if (miDt != null)
                            {
                                beginTime = miDt.ToStr();
                                endTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            }

                        }
                        else
                        {
                            // If the latest sumup is dated today, its closed period dt_begin to
                            // dt_end is used; otherwise the open period since the last close
                            // applies. For a close dated yesterday with dt_end at 23:30 the window
                            // becomes yesterday 23:30 until now.
                            if (DateTime.Parse(dtdate.Rows[0]["dt_date"].ToString()).Date == DateTime.Parse(beginTime).Date)
                            {
                                beginTime = DateTime.Parse(dtdate.Rows[0]["dt_begin"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                                endTime = DateTime.Parse(dtdate.Rows[0]["dt_end"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                            }
                            else
                            {
                                beginTime = DateTime.Parse(dtdate.Rows[0]["dt_end"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                endTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            }


                        }
                    }

                    //----------------------------------------------------------- 上座率 start 2022-1-27 ---------------------------------------------

                    //1 每个桌台总人数
                    decimal decTotalTableNum = 0;
                    //2 总桌台数
                    decimal decTotalTablePersons = 0;
                    // Counts tables not marked stopped (a null ch_stopflag counts as 'N') and sums
                    // their int_person capacity. The capacity total lands in decTotalTableNum and
                    // the table count in decTotalTablePersons.
                    sql = string.Format("select sum(COALESCE(int_person,0)) as allPersons, COUNT(1) as allPlatform from selrofen_bt_table where COALESCE(ch_stopflag,'N') = \'N\'");
                    DataTable dtTotalTable = sqlHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (dtTotalTable != null && dtTotalTable.Rows.Count > 0)
                    {
                        // GetValueToCla turns a NULL sum, as when no table qualifies, into "0" so
                        // Convert.ToDecimal does not fail.
                        decTotalTableNum = Convert.ToDecimal(GetValueToCla(dtTotalTable.Rows[0]["allPersons"]));
                        decTotalTablePersons = Convert.ToDecimal(GetValueToCla(dtTotalTable.Rows[0]["allPlatform"]));

                    }

                    //selrofen_u_checkout_master a
                    //selrofen_u_table b
                    //selrofen_u_master c   c.ch_busmode = '1' 包房
                    decimal decAllPersons = 0;
                    decimal decAllPlatform = 0;

                    //总桌台有人(包房)
                    sql = string.Format(@"Select COALESCE(sum(a.int_person),0) as persons,
	                                       count(a.ch_tableno) as platforms
	                                      from selrofen_u_table a,selrofen_u_checkout_master b,selrofen_u_master c
	                                      where a.ch_payno = b.ch_payno 
	                                      and a.ch_billno = c.ch_billno
	                                      and	c.ch_busmode = '1'
	                                      and b.ch_state = 'Y' 
	                                      and	b.dt_operdate between '{0}' and '{1}'", beginTime, endTime);
                    // The query counts table rows and their guests over settled checkouts
                    // (ch_state 'Y') in the window whose bill has ch_busmode '1'; COALESCE keeps
                    // the guest sum at 0 when nothing matches.
                    DataTable dtRoomPersons = sqlHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (dtRoomPersons != null)
                    {
                        if (dtRoomPersons.Rows.Count > 0)
                        {
                            decAllPersons = Convert.ToDecimal(GetValueToCla(dtRoomPersons.Rows[0]["persons"]));
                            decAllPlatform = Convert.ToDecimal(GetValueToCla(dtRoomPersons.Rows[0]["platforms"]));
                        }
                    }
                    //现在桌数（当前所有开过台的桌台）
                    decimal decNowPlatform = 0;
                    // Counts tables whose own ch_billno is currently non-empty; the window plays
                    // no part here.
                    sql = string.Format(@"select COUNT(a.ch_tableno) as platforms_current from selrofen_bt_table a where COALESCE(ch_billno, '') != ''");
                    DataTable dtNowPlatform = sqlHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (dtNowPlatform != null && dtNowPlatform.Rows.Count > 0)
                    {
                        decNowPlatform = Convert.ToDecimal(GetValueToCla(dtNowPlatform.Rows[0]["platforms_current"]));
                    }

                    //----------------------------------------------------------- 上座率 end 2022-1-27 ---------------------------------------------

                    //----------------------------------------------------------- 人均及桌均 ---------------------------------------------
                    decimal decAverageIncome = 0;
                    decimal decTotalCost = 0;
                    // Net income is cost minus discount minus present summed over settled
                    // checkouts in the window: cost 1000, discount 80, present 20 gives 900, and
                    // the gross cost 1000 is kept apart for the per-order figure.
                    sql = string.Format(@"select 
	                 cost - discount - present  as incomecount, cost as cost
	                 from(
	                 	Select COALESCE(sum(num_cost),0) as cost, 
	                 		COALESCE(sum(num_discount),0) as discount,
	                 		COALESCE(sum(num_present),0) as present
	                 	from selrofen_u_checkout_master 
	                 	where ch_state = 'Y' 
	                 	and dt_operdate between '{0}' and '{1}'
	                 )t1", beginTime, endTime);
                    DataTable dtIncome = sqlHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (dtIncome != null && dtIncome.Rows.Count > 0)
                    {
                        decAverageIncome = Convert.ToDecimal(GetValueToCla(dtIncome.Rows[0]["incomecount"]));
                        decTotalCost = Convert.ToDecimal(GetValueToCla(dtIncome.Rows[0]["cost"]));
                    }

                    //订单数
                    decimal decKZOrderCount = 0;
                    //堂食单数
                    decimal decTangShi = 0;
                    //外卖
                    decimal decTakeOut = 0;

                    // Every settled checkout in the window that has a matching row in
                    // selrofen_u_master is one order; ch_busmode '3' counts as takeout and any
                    // other value, NULL included, counts as dine-in. Checkouts without a master
                    // row drop out of all three counts.
                    sql = string.Format(@"select count(1) as ordercount,
	                                    sum(case when b.ch_busmode = '3' then 1 else 0 end) as takeouts,
	                                    sum(case when b.ch_busmode = '3' then 0 else 1 end) as tangshis
	                                    from  selrofen_u_checkout_master a
	                                    inner join selrofen_u_master b on a.ch_billno = b.ch_billno
	                                    where a.ch_state = 'Y'
	                                    and a.dt_operdate between '{0}' and '{1}'", beginTime, endTime);

                    DataTable dtOrderCount = sqlHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (dtOrderCount != null)
                    {
                        if (dtOrderCount.Rows.Count > 0)
                        {
                            decKZOrderCount = Convert.ToDecimal(GetValueToCla(dtOrderCount.Rows[0]["ordercount"]));
                            decTakeOut = Convert.ToDecimal(GetValueToCla(dtOrderCount.Rows[0]["takeouts"]));
                            decTangShi = Convert.ToDecimal(GetValueToCla(dtOrderCount.Rows[0]["tangshis"]));
                        }
                    }


                    // Each ratio below falls back to 0 when its divisor is 0. Attendance is room
                    // guests over seat capacity, truncated to two decimals: 45 guests over 120
                    // seats is 0.375, stored as 0.37.
                    if (decTotalTableNum == 0)
                    {
                        decAttendance = 0;
                    }
                    else
                    {
                        //截取百分比
                        decAttendance = CutDecimalWithN(decAllPersons / decTotalTableNum * Convert.ToDecimal(0.01) * 100, 2);
                    }
                    // Table rate is dine-in orders over the count of active tables: 30 orders over
                    // 40 tables gives 0.75.
                    if (decTotalTablePersons == 0)
                    {
                        decTableRate = 0;
                    }
                    else
                    {
                        //截取百分比
                        decTableRate = CutDecimalWithN(decTangShi / decTotalTablePersons * Convert.ToDecimal(0.01) * 100, 2);
                    }
                    // Net income per room guest: 900 over 45 guests is 20.00.
                    if (decAllPersons == 0)
                    {
                        decAvePrice = 0;
                    }
                    else
                    {
                        decAvePrice = CutDecimalWithN(decAverageIncome / decAllPersons * Convert.ToDecimal(0.01) * 100, 2);
                    }


                    // Gross cost per order: 1000 over 40 orders is 25.00.
                    if (decKZOrderCount == 0)
                    {
                        decPerPrice = 0;
                    }
                    else
                    {
                        decPerPrice = CutDecimalWithN(decTotalCost / decKZOrderCount * Convert.ToDecimal(0.01) * 100, 2);
                    }


                    // Sums num_payamount over detail rows of settled checkouts in the window, but
                    // only rows whose vch_computer begins with one of two fixed two-character
                    // prefixes; the result becomes KzMoney.
                    decimal decKZIncomeAmount = 0;
                    //客至实收:当天支付金额
                    sql = $@"	select  COALESCE(sum(num_payamount),0) as ldec_amt_zk
	                                       from selrofen_u_checkout_detail a
	                                       where exists(select 1 from selrofen_u_checkout_master b where b.dt_operdate between '{beginTime}' and '{endTime}' and b.ch_state = 'Y' and a.ch_payno = b.ch_payno)
                                           and (left(a.vch_computer,2)='餐易' or left(a.vch_computer,2)='客至')";

                    DataTable dtKZIncome = sqlHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (dtKZIncome != null && dtKZIncome.Rows.Count > 0)
                    {
                        decKZIncomeAmount = Convert.ToDecimal(GetValueToCla(dtKZIncome.Rows[0]["ldec_amt_zk"]));

                    }

                    //2023-7-20 获取中台今日实收消费金额（已收钱）
                    decimal decTodayTotalAmount = 0;
                    decimal decNoIncomeTodayAmount = 0;
                    // Splits num_realamount by whether the row's pay mode has ch_receivedflag 'Y'.
                    // A detail row with no matching pay mode has a NULL flag, coalesced to '', so
                    // it is counted as not received; a NULL SUM over no rows is handled by
                    // GetValueToCla.
                    sql = $@"select 
			          SUM(case when COALESCE(cp.ch_receivedflag,'')  = 'Y' then ccd.num_realamount else 0 end) as num_realamount,
		              SUM(case when COALESCE(cp.ch_receivedflag,'') <> 'Y' then ccd.num_realamount else 0 end) as not_income
	                  from selrofen_u_checkout_detail ccd
	                  left join selrofen_bt_paymode cp on ccd.ch_paymodeno = cp.ch_paymodeno 
	                  where 
	                  exists(select 1 from selrofen_u_checkout_master b where b.dt_operdate between '{beginTime}' and '{endTime}' and b.ch_state = 'Y'
		              and ccd.ch_payno = b.ch_payno )";//今日实际收入消费金额

                    DataTable dtTodayAmount = sqlHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (dtTodayAmount != null && dtTodayAmount.Rows.Count > 0)
                    {
                        decTodayTotalAmount = Convert.ToDecimal(GetValueToCla(dtTodayAmount.Rows[0]["num_realamount"]));
                        decNoIncomeTodayAmount = Convert.ToDecimal(GetValueToCla(dtTodayAmount.Rows[0]["not_income"]));
                    }



                    // Money fields are multiplied by 100 and truncated to whole cents, for example
                    // 900.456 becomes 90045. PerPrice and AvePrice are truncated to whole units
                    // without scaling, so 25.37 becomes 25. ToDayTableCount adds room tables used
                    // in the window to tables open now, and fStartTime and fEndTime report the
                    // window after any business-period adjustment.
                    return new SalesStatistics
                    {
                        OriMoney = CutDecimalWithN(decAverageIncome * 100, 0),//原价金额
                        Amount = CutDecimalWithN(decTodayTotalAmount * 100, 0),//销售金额
                        KzMoney = CutDecimalWithN(decKZIncomeAmount * 100, 0),//客至支付方式金额
                        OrderCount = Convert.ToInt32(decKZOrderCount),//订单数
                        TableRate = decTableRate,//开台率
                        Attendance = decAttendance,//上座率
                        PerPrice = CutDecimalWithN(decPerPrice, 0),//人均消费
                        AvePrice = CutDecimalWithN(decAvePrice, 0),//桌均消费
                        ToDayTableCount = Convert.ToInt32(decAllPlatform + decNowPlatform),//当天使用桌台数目
                        NowTableCount = Convert.ToInt32(decNowPlatform),//现在使用台台数目
                        fToDayConsumeAmount = CutDecimalWithN(decNoIncomeTodayAmount * 100, 0),//未收金额
                        fDateType = fDataType,
                        fStartTime = beginTime,
                        fEndTime = endTime
                    };
                }

            }
            catch (Exception ex)
            {
                // Returning null makes GetSalesStatistics drop this entry.
                EVMETOR.Middleware.Logger.KZLog("GetSalesStatisticsDetail异常", ex);
                return null;
            }
        }
        #endregion

        #region 客至订单写入到订单临时表
        /// <summary>
        /// 保存客至订单列表
        /// </summary>
        private void SaveKeZhiOrderList()
        {
            // Copies each settled checkout that has a row in selrofen_kz_order_bill into
            // kz_orderlist with order state '1' and vch_state '0', skipping any order number and
            // bill pair already stored. New inserts go together to one ExecuteNonQuery call, and
            // exceptions are only logged.
            try
            {
                using (PGSqlHelper sqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {

                //结账成功且结账信息表中存在该订单的信息的订单状态需要上传给客至
                DataTable dt = sqlHelper.ExecuteQueryAsDataTable($@"select 
                                                                           bl.int_flowid as int_flowid,
                                                                           bl.kzorderno as vch_fOrderNum,
                                                                           ma.ch_tableno as vch_fTableCode,
                                                                           '1' as vch_fOrderState,
                                                                           ma.ch_billno,
                                                                           ma.ch_payno
                                                                           From  selrofen_u_checkout_master ma 
                                                                           inner join  selrofen_kz_order_bill bl on ma.ch_billno=bl.ch_billno
                                                                           where coalesce(ma.ch_payno,'')<>'' and ma.ch_state='Y'", CommandType.Text);
                if (dt != null)
                {
                    Dictionary<string, DbParameter[]> sqlsDict = new Dictionary<string, DbParameter[]>();
                    // A bill linked to several order numbers yields one row per link, and each
                    // link is checked and inserted on its own.
                    foreach (DataRow dr in dt.Rows)
                    {
                        //判断该订单是否已经存在临时表中
                        if (Convert.ToInt32(sqlHelper.ExecuteQueryAsSingle($"select count(1) From kz_orderlist where vch_fordernum='{EscapeSqlText(dr["vch_fOrderNum"].ToString())}' and vch_billno='{EscapeSqlText(dr["ch_billno"].ToString())}' ", CommandType.Text)) == 0)
                        {
                            // One timestamp fills both date columns, int_cnt starts at 0 and
                            // vch_memo is empty.
                            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            string sql = $@"INSERT INTO kz_orderlist
                           (vch_fOrderNum, vch_fTableCode, vch_fOrderState,vch_billno, vch_state,date_createdate,date_operdate,int_cnt, vch_memo, vch_payno)
                           VALUES
                           (   '{EscapeSqlText(dr["vch_fOrderNum"].ToString())}','{EscapeSqlText(dr["vch_fTableCode"].ToString())}','1',  '{EscapeSqlText(dr["ch_billno"].ToString())}', '0','{now}', '{now}', 0,  '{""}',  '{EscapeSqlText(dr["ch_payno"].ToString())}' )
                           ";
                            // The SQL text is the dictionary key and the parameter array is null
                            // because all values are already inlined.
                            sqlsDict.Add(sql, null);
                        }
                    }
                    if (sqlsDict.Count > 0)
                    {
                        sqlHelper.ExecuteNonQuery(sqlsDict);
                    }
                }
                }

            }
            catch (Exception ex)
            {

                Logger.KZLog("SaveKeZhiOrderList异常", ex);

            }

        }
        #endregion

        #region 将客至传递的支付方式转换成中台支付方式实体信息
        /// <summary>
        /// 将客至传递的支付方式转换成中台支付方式实体信息
        /// </summary>
        /// <param name="payList"></param>
        /// <param name="_checkout"></param>
        /// <param name="_allPayMode"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        private List<CheckoutDetailModel> ConvertKZPayListToLocalPayList(List<PayMethodInfo> payList, CheckoutMasterModel _checkout, IList<PayModeModel> _allPayMode, string operId)
        {
            // For each pay entry the pay mode is found by comparing trimmed, upper-cased codes
            // with PayType. If none matches, the code is mapped through ConvertKZpayModeNoToLocal
            // and looked up again. Entries that still match nothing are skipped without error, and
            // SingleOrDefault throws InvalidOperationException when two modes share a normalized
            // code.
            List<CheckoutDetailModel> checkOutPayDetailList = new List<CheckoutDetailModel>();

            payList.ForEach(item =>
            {

                var pay = _allPayMode.Where(p => p.Paymodeno.Trim().ToUpper().Equals(item.PayType.Trim().ToUpper())).SingleOrDefault(); ;///根据客至传进来的支付编码获取支付方式信息
                if (pay == null)
                {
                    string payModelNo = ConvertKZpayModeNoToLocal(item.PayType);
                    pay = _allPayMode.Where(p => p.Paymodeno.Trim().ToUpper().Equals(payModelNo.Trim().ToUpper())).SingleOrDefault(); ///转换成中台支付编码后再获取支付方式信息
                }

                if (pay == null)
                {
                    return;
                }

                CheckoutDetailModel itemPayDetail = new CheckoutDetailModel();
                itemPayDetail.DtOperdate = DateTime.Now;
                // Face, Payamount and RealAmount all take item.Fee and ChangeRmb is 0, so no
                // change is ever recorded.
                itemPayDetail.Face = item.Fee;
                itemPayDetail.Payno = _checkout.Payno;
                // Flow ids continue after the checkout's existing details and the entries already
                // added: with 3 existing details the second kept entry gets 3 + 1 + 1 = 5. A
                // skipped entry does not use up a number.
                itemPayDetail.FlowID = _checkout.Details.Count + checkOutPayDetailList.Count + 1;
                itemPayDetail.OperID = operId;
                itemPayDetail.PayMode = pay;
                itemPayDetail.Payamount = item.Fee;
                itemPayDetail.RealAmount = item.Fee;
                itemPayDetail.ChangeRmb = 0;
                itemPayDetail.PayModeNo = pay.Paymodeno;
                itemPayDetail.Rate = pay.Rate;
                itemPayDetail.Upflag = "N";
                itemPayDetail.Computer = vchComputer;
                itemPayDetail.PosNo = ClientConfig.Current.PosNo;
                itemPayDetail.Memo = item.PayNum;
                itemPayDetail.VoucherName = "";
                itemPayDetail.Kind = "U";
                // The member number comes from the checkout's VIP member when present, otherwise
                // from the entry's fRemark.
                itemPayDetail.MemberNo = _checkout.VipMember == null ? item.fRemark : _checkout.VipMember.Memberno;
                // Only pay mode code "WP" gets "N"; every other code gets "Y".
                itemPayDetail.OfflineWxpayflag = pay.Paymodeno == "WP" ? "N" : "Y";
                itemPayDetail.Computer = vchComputer;
                checkOutPayDetailList.Add(itemPayDetail);

            });

            return checkOutPayDetailList;
        }

        /// <summary>
        /// 支付方式转换(客至支付编码转换成中台支付编码)
        /// </summary>
        /// <param name="kezPayModeno">客至支付编码</param>
        /// <returns></returns>
        private string ConvertKZpayModeNoToLocal(string kezPayModeno)
        {

            // Maps the numeric incoming codes to local pay mode codes. Codes not listed, such as
            // "6" or "9", and a null code all fall to "ZK", the same result as "10".
            string payModeNo = "ZK";

            switch (kezPayModeno)
            {
                case "1":
                    payModeNo = "ZC";//现金
                    break;
                case "2":
                    payModeNo = "Z8";//充值卡支付
                    break;
                case "3":
                    payModeNo = "ZF";//支付宝
                    break;
                case "4":
                    payModeNo = "ZT";//饿了么支付 ZT
                    break;
                case "5":
                    payModeNo = "ZW";//美团外卖支付 ZW
                    break;
                case "7":
                    payModeNo = "03";//抖音支付
                    break;
                case "8":
                    payModeNo = "00";//微信支付
                    break;
                case "10":
                    payModeNo = "ZK";//优惠券
                    break;
                case "11":
                    payModeNo = "ZO";//挂帐
                    break;
                case "12":
                    payModeNo = "ZA";//套餐优惠券
                    break;
                default:
                    payModeNo = "ZK";
                    break;
            }

            return payModeNo;
        }
        #endregion

        #region 数值转换及截取
        /// <summary>
        /// 数值截取
        /// </summary>
        /// <param name="d"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        private decimal CutDecimalWithN(decimal d, int n)
        {
            // Truncates rather than rounds by cutting the decimal's string form. With no point, or
            // fewer than n digits after it, F formatting only pads, so 2.5 with n = 2 becomes
            // "2.50". Otherwise the string is cut after n digits: 3.14159 with n = 2 gives 3.14,
            // and 3.99 with n = 0 gives 3, while -1.239 with n = 2 gives -1.23 because the cut
            // works toward zero.
            string curren = d.ToString();
            int index = curren.IndexOf(".");
            if (index == -1 || curren.Length < index + n + 1)
            {
                curren = String.Format("{0:F" + n + "}", d);
            }
            else
            {
                int lenth = index;
                if (n != 0)
                {
                    lenth = index + n + 1;
                }
                curren = curren.Substring(0, lenth);
            }
            return decimal.Parse(curren);
        }

        /// <summary>
        /// Returns "0" for null and for any value whose string form is empty, which covers DBNull,
        /// so the result can always go to Convert.ToDecimal; other values are returned as their
        /// string form.
        /// </summary>
        private string GetValueToCla(object obj)
        {
            if (obj == null)
            {
                return "0";
            }
            else
            {
                if (String.IsNullOrEmpty(obj.ToString()))
                {
                    return "0";
                }
                else
                {
                    return obj.ToString();
                }
            }
        }

        /// <summary>
        /// SQL 字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 让菜变价
        /// <summary>
        /// 让菜变价
        /// </summary>
        /// <param name="item"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult UpdateDishPrice(KeZhiOrderSubItem item, string billno, string tableno)
        {
            // Updates one dish row in selrofen_u_tmp_orderdish chosen by int_id from fPOSId
            // together with the bill and table. Incoming money is in cents and is divided by 100,
            // and the branch depends on fIsOnlineModifyPrice.
            APIResult result = new APIResult();

            string sql = string.Empty;

            try
            {
                Logger.KZLog("UpdateDishPrice :" + JsonConvert.SerializeObject(item));

                using (var sqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    string safeBillno = EscapeSqlText(billno);
                    string safeTableno = EscapeSqlText(tableno);
                    // Convert.ToInt64 throws on a non-numeric fPOSId, which lands in the catch and
                    // yields a failure result.
                    long posId = Convert.ToInt64(item.fPOSId);

                    //进行临时订单让菜变价
                    //fIsOnlineModifyPrice  	是否为账单项设置了线上优惠 1是,0否
                    if (item.fIsOnlineModifyPrice == "1")
                    {
                        // Without a ticket split the row gets ch_consult '2', the new price,
                        // fOtherMoney as num_price_add_suit, and num_price_add raised by
                        // fOtherMoney - fOtherBefore: 300 and 100 cents set the suit add to 3.00
                        // and raise num_price_add by 2.00.
                        if (item.fTicketSplitMoney == 0)
                        {
                            sql = string.Format("update selrofen_u_tmp_orderdish set ch_consult = '2',num_price = {0} ,vch_memo = '{1}',num_price_add_suit = {4},num_price_add = coalesce(num_price_add,0.00) + {5} WHERE int_id = {2} AND ch_billno = '{3}' and ch_tableno = '{6}' ",
                            (decimal)item.fGoodsPrice / 100,
                            item.fIsOnlineModifyPrice == "1" ? "餐易特价" : "餐易优惠",
                            posId,
                            safeBillno,
                            Convert.ToDecimal(item.fOtherMoney) / 100,
                           Convert.ToDecimal(item.fOtherMoney - item.fOtherBefore) / 100, safeTableno);
                        }
                        else
                        {
                            // With a ticket split the row also gets the allowance flag and number,
                            // and the split amount is stored as text through to_char.
                            sql = string.Format("update selrofen_u_tmp_orderdish set  num_price = {0} ,vch_memo = '{1}',ch_allowanceflag='Y',ch_allowanceno='线上用券' ,vch_chktext = to_char({4},'999999990.99'),num_price_add_suit = {5},num_price_add = coalesce(num_price_add,0.00) + {6}  WHERE int_id = {2} AND ch_billno = '{3}' and ch_tableno = '{7}'",
                            (decimal)item.fGoodsPrice / 100,
                            item.fIsOnlineModifyPrice == "1" ? "餐易特价" : "餐易优惠",
                            posId,
                            safeBillno,
                            Convert.ToDecimal(item.fTicketSplitMoney) / 100,
                            Convert.ToDecimal(item.fOtherMoney) / 100,
                            Convert.ToDecimal(item.fOtherMoney - item.fOtherBefore) / 100, safeTableno);


                        }

                    }
                    else if (item.fIsOnlineModifyPrice == "2")
                    {

                        // Value "2" only marks the coupon use and stores the split amount; the
                        // price and add-on fields stay as they are.
                        sql = string.Format("update selrofen_u_tmp_orderdish set  ch_allowanceflag='Y',ch_allowanceno='线上用券',vch_chktext = to_char({0},'999999990.99') WHERE int_id = {1} AND ch_billno = '{2}' and ch_tableno = '{3}'",
                            Convert.ToDecimal(item.fTicketSplitMoney) / 100,
                            posId,
                            safeBillno, safeTableno);
                    }

                    sqlHelper.ExecuteNonQuery(sql, CommandType.Text);

                }

                // Success is reported regardless of how many rows the update touched.
                return new APIResult()
                {
                    State = true
                };
            }
            catch (Exception ex)
            {
                // The exception message is returned in Msg with State false.
                EVMETOR.Middleware.Logger.KZLog("UpdateDishPrice异常", ex);

                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message
                };

            }

        }
        #endregion




    }
}
