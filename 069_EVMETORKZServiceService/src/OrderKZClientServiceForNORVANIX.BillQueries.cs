/*
 * Implements the bill-query operations of the order client service: dishes and dish notes on a
 * bill, a stub for the wait-for-checkout state, and a one-day statistics summary. Bill lookups
 * build SQL text by formatting caller values into the query through EscapeSqlValue. Each lookup
 * then queries the current and temporary order tables of the PostgreSQL database named by
 * PgConfig.Current. The daily summary takes rows from the remote settlement service at
 * ClientConfig.Current.ServerAddress and adds table and seat counts from the local database. Each
 * method logs its start, wraps work in try/catch, and turns any caught exception into an APIResult
 * with State false and the exception message.
 */
using Newtonsoft.Json;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.PGSQLServer;
using JalviNo.Dinner.KZSocketMiddleware;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using JALVINO.BCP;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AutoMapper;
using Logger = EVMETOR.Middleware.Logger;

namespace EVMETOR.KZService.Service
{
    /// <summary>
    /// 客至部分接口实现
    /// </summary>
    public partial class OrderKZClientServiceForNORVANIX : BaseService, IOrderClientService
    {
        /// <summary>
        /// 转义SQL字符串字面量中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // A null value becomes an empty string, and each single quote is doubled so the value
            // stays inside a quoted SQL literal; for example O'Neil becomes O''Neil.
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// 查询账单点的菜
        /// <param name="billno">账单号</param>
        /// <param name="tableno">台号</param>
        /// <param name="payno">结账流水</param>
        /// </summary>
        public APIResult QueryBillOrderDish(string billno, string tableno, string payno)
        {
            // State starts true with an empty list, so a query that matches nothing still returns
            // success with zero rows.
            APIResult rel = new APIResult() { State = true, Data = new List<ReturnOrderDetailInfo>() };
            Logger.KZLog(string.Format("QueryBillOrderDish开始 billno:{0} tableno:{1} payno:{2}", billno, tableno, payno));
            // The helper is created before the try block, so an exception from its constructor
            // reaches the caller instead of being turned into a State false result; the using
            // block disposes it on every path.
            using (PGSqlHelper db = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                // For each dish row, num_price is the average unit price: num_price plus
                // num_price_add spread over the net quantity (num_num - num_back), or just
                // num_price_add when the net is zero. For example price 20, add-on 6, ordered 3,
                // returned 0 gives 20 + 6/3 = 22. At 90 percent discount, num_amt is 3*20*90*0.01
                // + 6 = 60. A gift row (ch_presentflag Y) has num_amt 0 and present_amt 3*20 + 6 =
                // 66. Rows whose net quantity and average price are both zero are dropped.
                try
                {
                    // The first half reads from selrofen_u_tmp_orderdish and the second from
                    // selrofen_u_orderdish, joined by UNION ALL. Both halves must keep the same
                    // columns in the same order.
                    string sql = string.Format(@"
SELECT 
	 'Y' as issuccess, 
	 'OK' as ret_message,
   
	RTRIM(a.ch_billno) as ch_billno, 
	RTRIM(a.ch_tableno) as ch_tableno, 
    (SELECT vch_tablename FROM selrofen_bt_table WHERE RTRIM(selrofen_bt_table.ch_tableno) =RTRIM(a.ch_tableno) limit 1) as ch_tablename,
    coalesce(a.num_price_org1,a.num_price) as num_price_org,
   (SELECT  coalesce(int_person,1) FROM selrofen_u_tmp_table WHERE RTRIM(selrofen_u_tmp_table.ch_tableno) =RTRIM(a.ch_tableno) and RTRIM(selrofen_u_tmp_table.ch_billno) =RTRIM(a.ch_billno) limit 1) as int_person,
	a.ch_dishno  as ch_dishno, 
	 (case when a.ch_suitflag = 'Y' then '[套]' 
		when ch_hungflag = 'Y' then '[挂]'
		when ch_presentflag = 'Y' then '[赠]' 
		when ch_consult = '3' then '[特]' 
		when ch_consult = '4' then '[券]' 
		else '' end)  ||  b.vch_dishname  as ch_dishname,
	  b.ch_seriesno as ch_seriesno,	----大类
     ( select coalesce(vch_seriesname,'')  FROM selrofen_bt_dish_series WHERE selrofen_bt_dish_series.ch_seriesno = b.ch_seriesno) as vch_seriesname, ----大类名称
      a.vch_spec as vch_spec,
      b.ch_typeno as ch_typeno,		----小类
	 ( select coalesce(vch_typename,'')  FROM selrofen_bt_dish_type WHERE selrofen_bt_dish_type.ch_typeno = b.ch_typeno) as vch_typename,----小类名称             
	num_num - num_back as num_num,		-- 数量 , 
	round((CASE when num_num - num_back = 0 then num_price_add		-- 单价这个是平均单价
		   else num_price + num_price_add/(num_num - num_back) END )::numeric,4) as num_price,
	a.num_price_add as num_price_add, 
	int_discount  as int_discount, 
	coalesce(( case when ch_presentflag ='Y' then 0 else ((num_num - coalesce(num_back,0)) * num_price * int_discount * 0.01 	-- 金额 
 					+ coalesce(num_price_add,0)) END ) ,0.00 ) as num_amt,
 	coalesce( ( (num_num - coalesce(num_back,0))) * coalesce(num_price_org1,0)   ,0.00 ) as num_amt_org,					    -- 原价金额 
	coalesce(( case when ch_presentflag ='Y' then  ((num_num - num_back) * num_price	-- 金额 
 					+ num_price_add)  else 0 END ) ,0.00 ) as present_amt,  ----赠送金额
 	a.kz_flowid as kz_flowid,
 	a.int_id as int_id,
 	(select  kzorderno from selrofen_kz_order_bill where ch_billno = a.ch_billno limit 1) as kzorderno,---客至订单号
	case when coalesce(a.ch_suitflag,'N') = 'N' then coalesce(a.num_price_add_suit,0.00) else 0 end  as num_price_add_tmp,-----抹零的金额，线上没有套菜换明细
	a.num_price * int_discount * 0.01 as num_price2,-----线上存下来的单价
    ch_presentflag as ch_presentflag,
    to_number(case when (coalesce(vch_chktext,'0.00') = '' or char_length(trim(vch_chktext)) > 10) then '0.00' else coalesce(vch_chktext,'0.00') end ,'9999999.99') as fTicketSplitMoney,
    a.int_id as int_flowid,
   (coalesce(num_allowance,0.00) -  ( case when coalesce(a.ch_suitflag,'N') = 'N' then 0 else coalesce(a.num_price_add_suit,0.00) end ) ) as fTicketSplitMoneyOfPos
	 FROM selrofen_u_tmp_orderdish a,selrofen_bt_dish b 
	 WHERE a.ch_billno = '{0}' and a.ch_tableno = '{1}' and a.ch_payno = '{2}' 
	  and  rtrim(a.ch_dishno) = rtrim(b.ch_dishno)
	  AND ((num_num - num_back ) <> 0		
	 OR round((CASE when num_num - num_back = 0 then num_price_add		-- 单价 
		   else num_price + num_price_add/(num_num - num_back) END ) ::numeric,4) <> 0 )

	 union all

SELECT 
	 'Y' as issuccess, 
	 'OK' as ret_message,
	RTRIM(a.ch_billno) as ch_billno, 
	RTRIM(a.ch_tableno) as ch_tableno, 
    (SELECT vch_tablename FROM selrofen_bt_table WHERE RTRIM(selrofen_bt_table.ch_tableno) =RTRIM(a.ch_tableno) limit 1) as ch_tablename,
    coalesce(a.num_price_org1,a.num_price) as num_price_org,
  (SELECT  coalesce(int_person,1) FROM selrofen_u_table WHERE RTRIM(selrofen_u_table.ch_tableno) =RTRIM(a.ch_tableno) and RTRIM(selrofen_u_table.ch_billno) =RTRIM(a.ch_billno) limit 1) as int_person,
	a.ch_dishno  as ch_dishno, 
	 (case when a.ch_suitflag = 'Y' then '[套]' 
		when ch_hungflag = 'Y' then '[挂]'
		when ch_presentflag = 'Y' then '[赠]' 
		when ch_consult = '3' then '[特]' 
		when ch_consult = '4' then '[券]' 
		else '' end)  ||  b.vch_dishname  as ch_dishname,
	  b.ch_seriesno as ch_seriesno,	----大类
     ( select coalesce(vch_seriesname,'')  FROM selrofen_bt_dish_series WHERE selrofen_bt_dish_series.ch_seriesno = b.ch_seriesno) as vch_seriesname, ----大类名称
      a.vch_spec as vch_spec,
      b.ch_typeno as ch_typeno,		----小类
	 ( select coalesce(vch_typename,'')  FROM selrofen_bt_dish_type WHERE selrofen_bt_dish_type.ch_typeno = b.ch_typeno) as vch_typename,----小类名称             
	num_num - num_back as num_num,		-- 数量 , 
	round((CASE when num_num - num_back = 0 then num_price_add		-- 单价这个是平均单价
		   else num_price + num_price_add/(num_num - num_back) END )::numeric,4) as num_price,
	a.num_price_add as num_price_add, 
	int_discount as int_discount, 
	coalesce(( case when ch_presentflag ='Y' then 0 else ((num_num - coalesce(num_back,0)) * num_price * int_discount * 0.01	-- 金额 
 					+ coalesce(num_price_add,0)) END ) ,0.00 ) as num_amt,
 	coalesce( ( (num_num - coalesce(num_back,0)) * coalesce(num_price_org1,0)  ) ,0.00 ) as num_amt_org,					    -- 原价金额 
	coalesce(( case when ch_presentflag ='Y' then  ((num_num - num_back) * num_price	-- 金额 
 					+ num_price_add)  else 0 END ) ,0.00 ) as present_amt,  ----赠送金额
 	a.kz_flowid as kz_flowid,
 	a.int_id as int_id,
 	(select  kzorderno from selrofen_kz_order_bill where ch_billno = a.ch_billno limit 1) as kzorderno,---客至订单号
	case when coalesce(a.ch_suitflag,'N')  = 'N' then coalesce(a.num_price_add_suit,0.00) else 0 end as num_price_add_tmp,-----抹零的金额，线上没有套菜换明细
	a.num_price * int_discount * 0.01 as num_price2,-----线上存下来的单价
    ch_presentflag as ch_presentflag,
    to_number(case when (coalesce(vch_chktext,'0.00') = '' or char_length(trim(vch_chktext)) > 10)  then '0.00' else coalesce(vch_chktext,'0.00') end ,'9999999.99') as fTicketSplitMoney,
    a.int_id as int_flowid,
  (coalesce(num_allowance,0.00) -( case when coalesce(a.ch_suitflag,'N') = 'N' then 0 else coalesce(a.num_price_add_suit,0.00) end ) ) as fTicketSplitMoneyOfPos
	 FROM selrofen_u_orderdish a,selrofen_bt_dish b
	 WHERE a.ch_billno = '{0}' and a.ch_tableno = '{1}' and a.ch_payno = '{2}'
	  and  rtrim(a.ch_dishno) = rtrim(b.ch_dishno)
	  AND ((num_num - num_back ) <> 0		
	 OR round((CASE when num_num - num_back = 0 then num_price_add		-- 单价 
		   else num_price + num_price_add/(num_num - num_back) END ) ::numeric,4) <> 0 )

		   ", EscapeSqlValue(billno), EscapeSqlValue(tableno), EscapeSqlValue(payno));
                    // The DataTable is turned into JSON text and read back as
                    // ReturnOrderDetailInfo objects, so each column alias in the SQL must match a
                    // property name for Json.NET to fill it.
                    var dataTable = JsonConvert.SerializeObject(db.ExecuteQueryAsDataTable(sql, CommandType.Text));
                    Logger.KZLog(string.Format("QueryBillOrderDish查询结果：{0} ", JsonConvert.SerializeObject(dataTable)));
                    var firstOrDefault = JsonConvert.DeserializeObject<List<ReturnOrderDetailInfo>>(dataTable);
                    // Deserializing the JSON literal null gives null, which is replaced by an
                    // empty list so Data is never null on success.
                    rel.Data = firstOrDefault == null ? new List<ReturnOrderDetailInfo>() : firstOrDefault.ToList();



                }
                catch (Exception ex)
                {
                    Logger.KZLog("QueryBillOrderDish异常", ex);
                    // On failure a fresh result without Data is returned, and the closing result
                    // log below is skipped.
                    return new APIResult() { State = false, Msg = ex.Message };
                }
            }
            Logger.KZLog(string.Format("QueryBillOrderDish返回结果：{0} ", JsonConvert.SerializeObject(rel)));
            return rel;
        }

        /// <summary>
        /// 查询账单点菜备注
        /// <param name="billno">账单号</param>
        /// <param name="tableno">台号</param>
        /// </summary>
        public APIResult GetOrderMemo(string billno, string tableno)
        {
            // Same pattern as the dish query: success with an empty list unless rows are found.
            APIResult rel = new APIResult() { State = true, Data = new List<ReturnOrderMemo>() };
            Logger.KZLog(string.Format("GetOrderMemo开始 billno:{0} tableno:{1}", billno, tableno));
            using (PGSqlHelper db = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {

                    // Combines notes from the main and temporary note tables, keeping only rows
                    // with int_id above zero, then orders the union by int_id. RTRIM is applied to
                    // the stored bill and table numbers but not to the arguments, so an argument
                    // with trailing spaces matches nothing.
                    string sql = string.Format(@"select *From (
                                               SELECT 
                                               'Y' as issuccess, 
                                               'OK' as ret_message,
                                               rtrim(b.ch_billno) as ch_billno, 
                                               RTRIM(b.ch_tableno) as ch_tableno, 
                                               b.int_id as int_id, -----点菜流水中cybr_u_tmp_orderdish 的int_id
                                               rtrim(b.ch_no) as memo_no,-----做法编号
                                               (select  vch_print_memo from selrofen_cp_memo where trim(ch_no) = trim(b.ch_no) limit 1) as memo_name,----做法名称
                                               (num_num - num_back) as memo_num,----做法数量
                                               num_price_add as memo_price----做法价格
                                               FROM selrofen_u_orderdish_memo b
                                               WHERE RTRIM(b.ch_billno) = '{0}'	AND RTRIM(b.ch_tableno) = '{1}'
                                               and int_id > 0 
                                               
                                               UNION all
                                               SELECT 
                                               'Y' as issuccess, 
                                               'OK' as ret_message,
                                               rtrim(b.ch_billno) as ch_billno, 
                                               RTRIM(b.ch_tableno) as ch_tableno, 
                                               b.int_id as int_id, -----点菜流水中cybr_u_tmp_orderdish 的int_id
                                               rtrim(b.ch_no) as memo_no,-----做法编号
                                               (select  vch_print_memo from selrofen_cp_memo where trim(ch_no) = trim(b.ch_no) limit 1) as memo_name,----做法名称
                                               (num_num - num_back) as memo_num,----做法数量
                                               num_price_add as memo_price----做法价格
                                               FROM selrofen_u_tmp_orderdish_memo b
                                               WHERE RTRIM(b.ch_billno) = '{0}'	AND RTRIM(b.ch_tableno) = '{1}'
                                               and int_id > 0 
                                               )T
                                               order by int_id", EscapeSqlValue(billno), EscapeSqlValue(tableno));
                    // Rows are mapped straight to ReturnOrderMemo here, without the JSON round
                    // trip used for dishes; a null result becomes an empty list.
                    var firstOrDefault = db.ExecuteQueryAsList<ReturnOrderMemo>(sql, CommandType.Text);
                    rel.Data = firstOrDefault == null ? new List<ReturnOrderMemo>() : firstOrDefault.ToList();
                }
                catch (Exception ex)
                {
                    Logger.KZLog("GetOrderMemo异常", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }
            }

            Logger.KZLog(string.Format("GetOrderMemo返回结果：{0} ", JsonConvert.SerializeObject(rel)));
            return rel;
        }

        /// <summary>
        /// 结账等待状态
        /// <param name="tableNo">台号</param>
        /// </summary>
        public APIResult Waitbalance(string tableNo)
        {
            // Does no lookup: it returns State true with no Data for any table number, which is
            // only logged.
            APIResult rel = new APIResult() { State = true};
            Logger.KZLog(string.Format("Waitbalance开始 tableno:{0}  ", tableNo));
            Logger.KZLog(string.Format("Waitbalance返回结果：{0} ", JsonConvert.SerializeObject(rel)));
            return rel;
        }

        /// <summary>
        /// 查询当天日统计数据
        /// </summary>
        public APIResult GetDaysSumTotal(string date)
        {
            // Data starts as a list but is replaced by a single KZDaysSumTotal object on every
            // successful path.
            APIResult rel = new APIResult() { State = true, Data = new List<KZDaysSumTotal>() };
            // A non-empty date is logged as given here. It is parsed inside the try block, so an
            // unparseable date returns State false.
            Logger.KZLog(string.Format("GetDaysSumTotal开始 date:{0}", string.IsNullOrEmpty(date) ? "空" : date));
            using (PGSqlHelper postgresqlDbHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    // A null dateTime is passed to the settlement service when no date is given.
                    DateTime? dateTime = null;
                    if (!string.IsNullOrEmpty(date))
                        dateTime = DateTime.Parse(date);

                    #region 客户端的

                    KZDaysSumTotal data = new KZDaysSumTotal();
                    // dateTime is passed by ref, so the service call can write a value back. The
                    // fStatisticDate set at the end reads the original date string, not this
                    // variable.
                    DataTable dayResult = ServiceProxy.Create<ISettlementService>(ClientConfig.Current.ServerAddress).GetSigleDataForDaySumUp(ref dateTime, ClientConfig.Current.BranchNo);
                    // With no rows the result is a KZDaysSumTotal with every field at its default,
                    // still with State true, and it is logged and returned early.
                    if (dayResult == null || dayResult.Rows.Count == 0)
                    {
                        rel.Data = data;
                        Logger.KZLog(string.Format("GetDaysSumTotal返回结果：{0} ", JsonConvert.SerializeObject(rel)));
                        return rel;
                    }
                    var list = dayResult.Rows.OfType<DataRow>().ToList();
                    int fOrderCount = 0, fPaperOrderCount = 0, fPeopleCount = 0; decimal fSingelSaleTimeTemp = 0, num_amt;
                    // Each metric below selects settlement rows by item_no and ch_type, always
                    // with ch_bustype ZZ, and sums their num_amt column. The SYS/04 total is kept
                    // in fOrderCount because the average order time below divides by it.
                    var rows = list.FindAll(p => p["item_no"].ToString() == "SYS" && p["ch_type"].ToString() == "04" && p["ch_bustype"].ToString() == "ZZ");
                    if (rows != null && rows.Count > 0)
                    {
                        //						按账单人数
                        data.fOrderCount = rows.Sum(x => x["num_amt"].TryInt());
                        fOrderCount = data.fOrderCount;
                    }

                    // The ZDS/00 total is the divisor for the average sale price computed further
                    // down.
                    rows = list.FindAll(p => p["item_no"].ToString() == "ZDS" && p["ch_type"].ToString() == "00" && p["ch_bustype"].ToString() == "ZZ");
                    if (rows != null)
                    {
                        //						做单次数
                        data.fPaperOrderCount = rows.Sum(x => x["num_amt"].TryInt());
                        fPaperOrderCount = data.fPaperOrderCount;
                    }

                    // The RS/0q total becomes fPeopleCount, the numerator of the seat rate.
                    rows = list.FindAll(p => p["item_no"].ToString() == "RS" && p["ch_type"].ToString() == "0q" && p["ch_bustype"].ToString() == "ZZ");
                    if (rows != null)
                    {
                        //						做单人数 = POS客户数
                        data.fPeopleCount = rows.Sum(x => x["num_amt"].TryInt());
                        fPeopleCount = data.fPeopleCount;
                    }

                    rows = list.FindAll(p => p["item_no"].ToString() == "MZSC" && p["ch_type"].ToString() == "07" && p["ch_bustype"].ToString() == "ZZ");
                    if (rows != null)
                    {
                        //						点单时间 = 总合计
                        num_amt = rows.Sum(x => x["num_amt"].TryDec());
                        // With no SYS/04 orders, fSingelSaleTimeTemp stays 0. Otherwise it is the
                        // total time divided by orders, rounded to two places and then truncated
                        // by the int cast. For example 125 over 10 orders gives 12.50, stored as
                        // 12.
                        if (fOrderCount == 0)
                            num_amt = 0;
                        else
                            fSingelSaleTimeTemp = Math.Round(num_amt / fOrderCount, 2, MidpointRounding.AwayFromZero);
                        data.fSingelSaleTime = (int)fSingelSaleTimeTemp;
                    }

                    // This is the same SYS/04 filter as fOrderCount, so TotalTable starts equal to
                    // that count.
                    rows = list.FindAll(p => p["item_no"].ToString() == "SYS" && p["ch_type"].ToString() == "04" && p["ch_bustype"].ToString() == "ZZ");
                    if (rows != null)
                    {
                        //						总订单数
                        int TotalTable = 0;
                        TotalTable = rows.Sum(x => x["num_amt"].TryInt());
                        // The divisor is every row in selrofen_bt_table, not only tables in use.
                        int UsingTable = postgresqlDbHelper.ExecuteQueryAsSingle("select count(1) from selrofen_bt_table", CommandType.Text).TryInt();//餐桌总数
                        // Integer arithmetic gives a whole percentage, truncated. For example 7
                        // orders over 20 tables gives 700 / 20 = 35. A zero or negative table
                        // count gives 0 instead of dividing.
                        if (UsingTable <= 0)
                            TotalTable = 0;
                        else
                            TotalTable = (TotalTable * 100) / UsingTable;
                        data.fOpenTablePer = TotalTable;
                    }

                    decimal decXFZE = 0;
                    rows = list.FindAll(p => p["item_no"].ToString() == "XFZE" && p["ch_type"].ToString() == "0b" && p["ch_bustype"].ToString() == "ZZ");
                    if (rows != null)
                    {
                        //						消费总额  = (Sum(int_num) - Sum(int_back)) * Sum(num_price) + Sum(num_price_add)
                        //int_num = 点菜量  int_back = 退菜量  Sum(num_price) = 菜金额合计  Sum(num_price_add)=做法金额合计
                        decXFZE = rows.Sum(x => x["num_amt"].TryDec());
                    }

                    var decSingelSalePrice = 0M;
                    if (fPaperOrderCount != 0)
                        decSingelSalePrice = Math.Round((decXFZE * 100) / fPaperOrderCount, 2, MidpointRounding.AwayFromZero);

                    data.fSingelSalePrice = (int)decSingelSalePrice;

                    var fSeatPerTemp = 0.00M;
                    int fSeatNum = 0;
                    // Seats are summed over all tables. When the sum reads as 0, fSeatPer keeps
                    // its default.
                    fSeatNum = postgresqlDbHelper.ExecuteQueryAsSingle("select sum(int_person) from selrofen_bt_table", CommandType.Text).TryInt();
                    if (fSeatNum != 0)
                    {
                        //						上座率 = 做单人数 / 座位总数
                        fSeatPerTemp = Math.Round(fPeopleCount * 100.00M / fSeatNum, 2, MidpointRounding.AwayFromZero);
                        data.fSeatPer = (int)fSeatPerTemp;
                    }

                    var fSingelConsumePriceTemp = 0.00M;
                    rows = list.FindAll(p => p["item_no"].ToString() == "FWF" && p["ch_type"].ToString() == "0h" && p["ch_bustype"].ToString() == "ZZ");
                    if (rows != null)
                    {
                        //						个人消费
                        fSingelConsumePriceTemp = rows.Sum(x => x["num_amt"].TryDec());
                        // The FWF/0h sum is scaled by 100 and truncated by the cast. For example
                        // 12.345 becomes 1234.
                        data.fSingelConsumePrice = (int)(fSingelConsumePriceTemp * 100);
                    }

                    decimal decGetMoney = 0;
                    decimal decRealGetMoney = 0;
                    // This sum takes every ch_type 02 row whatever its item_no, so it also
                    // includes the ZK rows counted separately as fKzPay below.
                    rows = list.FindAll(p => p["ch_type"].ToString() == "02" && p["ch_bustype"].ToString() == "ZZ");
                    if (rows != null)
                    {
                        decGetMoney = rows.Sum(x => x["num_amt"].TryDec());
                        data.fGetMoney = (int)(decGetMoney * 100);

                    }

                    // Only payment modes whose ch_receivedflag is Y count toward the real received
                    // total. With no such modes, fRealGetMoney keeps its default.
                    var arrPayMode = postgresqlDbHelper.ExecuteQueryAsDataTable("SELECT ch_paymodeno FROM selrofen_bt_paymode WHERE ch_receivedflag = 'Y'", CommandType.Text);
                    if (arrPayMode != null && arrPayMode.Rows.Count > 0)
                    {
                        // array is a deferred query, so each Contains call in the filter below
                        // enumerates the payment-mode rows again.
                        var array = arrPayMode.Rows.OfType<DataRow>().ToList().Select(x => x[0].ToString());
                        // This is the same ch_type 02 filter as fGetMoney, narrowed to rows whose
                        // item_no is one of the received payment-mode numbers.
                        rows = list.FindAll(p => p["ch_type"].ToString() == "02" && p["ch_bustype"].ToString() == "ZZ" && array.Contains(p["item_no"].ToString()));
                        if (rows != null)
                        {
                            //							实收总额
                            decRealGetMoney = rows.Sum(x => x["num_amt"].TryDec());
                            data.fRealGetMoney = (int)(decRealGetMoney * 100);
                        }
                    }

                    var decFreeMoney = 0M;
                    // The ZK rows are a subset of the ch_type 02 rows summed into fGetMoney,
                    // scaled by 100 and truncated the same way.
                    rows = list.FindAll(p => p["item_no"].ToString() == "ZK" && p["ch_type"].ToString() == "02" && p["ch_bustype"].ToString() == "ZZ");
                    if (rows != null)
                    {
                        //						折扣金额
                        decFreeMoney = rows.Sum(x => x["num_amt"].TryDec());
                        data.fKzPay = (int)(decFreeMoney * 100);
                    }

                    // With no date the current local time is stamped; otherwise the date string is
                    // parsed again and formatted with a time part.
                    data.fStatisticDate = string.IsNullOrEmpty(date) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : DateTime.Parse(date).ToString("yyyy-MM-dd HH:mm:ss");
                    rel.Data=data;
                    #endregion
                }
                catch (Exception ex)
                {
                    // Any failure, including an unparseable date, a settlement service error or a
                    // database error, yields State false with the message, and the closing log is
                    // skipped.
                    Logger.KZLog("GetDaysSumTotal异常", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }
            }
            // The final result is logged as JSON before returning, as in the other query methods.
            Logger.KZLog(string.Format("GetDaysSumTotal返回结果：{0} ", JsonConvert.SerializeObject(rel)));
            return rel;
        }

    }
}
