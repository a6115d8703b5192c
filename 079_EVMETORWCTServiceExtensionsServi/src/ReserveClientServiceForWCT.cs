/*
 * Handles the store side of online reservations and pre-orders. It builds bookable time slots from
 * the reserve settings, and it stores, updates, cancels and reports reservations in the
 * wct_reserveOrder table. It also turns pre-ordered dishes into a temporary order inside a
 * transaction. Each database method opens its own PGSqlHelper on the configured connection and
 * builds SQL text with string.Format, passing caller text through EscapeSql and the party size
 * through SqlNumber. The state column holds 0 pending, 1 confirmed, 4 cancelled and 5 table
 * opened, as the messages in GetReserveState and CancelReserve show. Submit and cancel push a
 * customer notice afterwards, and a push error is only logged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Dapper;
using Newtonsoft.Json;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.PGSQLServer;
using EVMETOR.Middleware;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.SocketMiddleware.Model.Reserve;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.ClientService.Services;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Client.Common.Business;

namespace EVMETOR.WCTServiceExtensions.Service
{
    /// <summary>
    /// 门店扩展 预订服务
    /// </summary>
    public class ReserveClientServiceForWCT : BaseService, IReserveClientService
    {

        private List<ShiBieModel> resultDataList = new List<ShiBieModel>();
        /// <summary>
        /// 获取门店时段
        /// </summary>
        /// <returns></returns>
        public APIResult GetShiBie(string ReserveDateTime)
        {
            try
            {
                // Convert.ToDateTime throws on unparseable input, which the catch turns into State
                // false with an empty list. The date is then cut down to yyyy-MM-dd text so it can
                // be compared with each ReserveDate string exactly.
                DateTime dt = Convert.ToDateTime(ReserveDateTime);
                string paraDateTimeStr = dt.ToString("yyyy-MM-dd");

                List<ReserveTimeInfo> ReserveTimeList = new List<ReserveTimeInfo>();

                ReserveSetting item = CalculateReserverDateDetailInfo();
                if (item != null && item.ReserveDateList != null && item.ReserveDateList.Count > 0)
                {
                    // Only the first settings entry whose ReserveDate text equals the requested
                    // day is used. A day missing from the settings, or settings that failed to
                    // load (null), leaves ReserveTimeList empty.
                    ReserveDateInfo reserveDate = item.ReserveDateList.Where(d => d.ReserveDate == paraDateTimeStr).FirstOrDefault();
                    if (reserveDate != null && reserveDate.ReserveTimeList != null && reserveDate.ReserveTimeList.Count > 0)
                    {
                        // For today, slots are filtered by string comparison of HH:mm text. With
                        // the clock at 14:05, '14:30' compares greater and is kept while '13:30'
                        // is dropped. This depends on ReserveTime being zero-padded 24-hour text,
                        // because '9:30' would sort after '14:05'.
                        if (paraDateTimeStr == DateTime.Now.ToString("yyyy-MM-dd"))
                        {
                            ReserveTimeList = reserveDate.ReserveTimeList.Where(t => t.ReserveTime.CompareTo(DateTime.Now.ToString("HH:mm")) >= 0).ToList();
                        }
                        else
                        {
                            // Other days return every configured slot, including ones whose time
                            // is already past on the clock.
                            ReserveTimeList = reserveDate.ReserveTimeList;

                        }
                    }
                }
                // No slots is still a success. Callers get State true with an empty list rather
                // than an error.
                if (ReserveTimeList == null || ReserveTimeList.Count <= 0)
                {
                    return new APIResult { State = true, Data = new List<ReseveTimeList>() };
                }
                else
                {
                    List<ReseveTimeList> ReseveTypeList = new List<ReseveTimeList>();
                    // Each slot becomes its own entry holding a single time, with Bustype carrying
                    // that slot's Status. Entries are not grouped, so three slots with the same
                    // Status give three entries of one time each.
                    ReserveTimeList.ForEach(T =>
                    {
                        ReseveTimeList model = new ReseveTimeList();
                        model.Bustype = T.Status;
                        model.TimeList = new List<string>();
                        model.TimeList.Add(T.ReserveTime);
                        ReseveTypeList.Add(model);
                    });
                    Logger.WriteWCT3Log("【****】微餐厅3预订返回数据信息：" + JsonConvert.SerializeObject(ReseveTypeList));
                    return new APIResult { State = true, Data = ReseveTypeList };
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("【****】微餐厅3预订获取失败", ex);
                // Data is an empty list on failure too, never null.
                return new APIResult { State = false, Msg = ex.Message, Data = new List<ReseveTimeList>() };
            }
        }

        /// <summary>
        /// 查询可预定的桌台类型
        /// </summary>
        /// <returns></returns>
        public APIResult GetTableType()
        {
            // Reports success with no Data. No table types are looked up.
            return new APIResult() { State = true };
        }

        /// <summary>
        /// 提交预订信息
        /// </summary>
        /// <returns></returns>
        public APIResult SubmitReserve(ReserveTableInfo tableInfo)
        {
            try
            {
                // The operator is fetched before the null check, so a failure while loading it is
                // reported through the catch even when tableInfo is null.
                var ope = GetWct3Operator();
                if (tableInfo == null)
                {
                    return new APIResult { State = false, Msg = "参数不能为空" };
                }
                // The date text and the HH:mm text are joined with a space and parsed as one
                // moment. A moment already past is refused, and text that cannot be parsed throws
                // into the catch.
                if (DateTime.Parse(tableInfo.ReserveDateTime + " " + tableInfo.ReserveTime) < DateTime.Now)
                {
                    return new APIResult { State = false, Msg = "预订时间需要超过当前时间，请重新选择！" };
                }
                // The meal period name comes only from the time of day. Any caller value is
                // overwritten, and an empty name is stored when no period matches or the lookup
                // fails.
                tableInfo.ShiBie = GetShiBieName(tableInfo.ReserveDateTime, tableInfo.ReserveTime);
                using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    // A ReserveId that already has a row is refused. The check is a separate count
                    // query issued before the insert.
                    int orderCount = Convert.ToInt32(helper.ExecuteQueryAsSingle(String.Format("select count(1) From wct_reserveOrder where ReserveId='{0}'", EscapeSql(tableInfo.ReserveId)), CommandType.Text, null));
                    if (orderCount > 0)
                    {
                        return new APIResult
                        {
                            State = false,
                            Msg = "不能重复下单"
                        };
                    }
                    // New rows start in state '0' and are stamped with the WCT3 operator and the
                    // current local time. JalviNoId goes into the wx_operid column. ReserveNumber
                    // is written unquoted, so SqlNumber must turn it into plain invariant numeric
                    // text. Non-numeric text throws while the arguments are built, before any
                    // insert runs.
                    string sql =
                        string.Format(@"insert into wct_reserveOrder(ReserveId,ReserveName,ReserveNumber,ReservePhone,ReserveDateTime,ReserveTime,ShiBie,TableType,Remarks,State,OperId,OperDate,wx_operid)
                                                       values('{0}','{1}',{2},'{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}')",
                                      EscapeSql(tableInfo.ReserveId), EscapeSql(tableInfo.ReserveName), SqlNumber(tableInfo.ReserveNumber), EscapeSql(tableInfo.ReservePhone), EscapeSql(tableInfo.ReserveDateTime), EscapeSql(tableInfo.ReserveTime), EscapeSql(tableInfo.ShiBie), EscapeSql(tableInfo.TableType), EscapeSql(tableInfo.Remarks), "0", ope.VchOperID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(tableInfo.JalviNoId));

                    helper.ExecuteNonQuery(sql, CommandType.Text, null);
                    // WCT3AppContext.GetWctReserveOrderCount runs before
                    // CurrentWct3ReserveOrderCount is read. The front-end callback fires only when
                    // that count is positive and a handler is attached.
                    WCT3AppContext.GetWctReserveOrderCount();
                    if (ClientConfig.Current.CurrentWct3ReserveOrderCount > 0)
                    { 
                        if(WCT3AppContext.ShoWctReserveOrderMessage != null)
                            WCT3AppContext.ShoWctReserveOrderMessage();
                    }
                    
                }
                // The customer notice is sent after the connection is disposed. If the push
                // throws, the error is logged and the stored reservation still reports success.
                try
                {
                // Keyword4 shows the date and time joined by one space. Keyword2 is sent empty and
                // Remark carries the customer's remarks.
                CommonService.PushReserveOrderMessage(
                    new WctMessageSendModel
                    {
                        wx_openid = tableInfo.JalviNoId,
                        Type = "14",
                        TemplateNo = "OPENTM417440100",
                        Title = "预订结果通知",
                        First = "您已成功提交预订，请等候商家审核！",
                        Keyword2 = "",
                        Keyword3 = "商家审核中",
                        Keyword4 = string.Format("{0} {1}", tableInfo.ReserveDateTime, tableInfo.ReserveTime),
                        Remark = tableInfo.Remarks
                    });
                }
                catch (Exception pushEx)
                {
                    ClientLogger.Error("微餐厅3预订获取失败", pushEx);
                }
                return new APIResult { State = true, Msg = "操作成功" };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("微餐厅3预订获取失败", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 取消预订
        /// </summary>
        /// <param name="ReserveId"></param>
        /// <returns></returns>
        public APIResult CancelReserve(string ReserveId)
        {
            try
            {
                // IntId stays 0 when the row has no int_id. That means no store reservation is
                // linked to this order, and the two store-side updates below are skipped.
                int IntId = 0;
                using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    // The whole first matching row is read because later steps need wx_operid, the
                    // date, the time and the remarks for the notice.
                    string selectWctOrderSql = string.Format("select * From wct_reserveOrder where ReserveId='{0}' limit 1", EscapeSql(ReserveId));


                    var allResveOrderWct = helper.ExecuteQueryAsDataTable(selectWctOrderSql, CommandType.Text, null);

                    if (allResveOrderWct.Rows.Count == 0)
                    {
                        return new APIResult { State = false, Msg = "门店未找到该预订单", Data = "门店未找到该预订单" };
                    }
                    // A DBNull int_id is not null, but its ToString is empty, so it also maps to
                    // 0. A non-numeric value would throw and end in the catch.
                    IntId = allResveOrderWct.Rows[0]["int_id"] == null ? 0 : Convert.ToInt32(string.IsNullOrEmpty(allResveOrderWct.Rows[0]["int_id"].ToString()) ? "0" : allResveOrderWct.Rows[0]["int_id"].ToString());

                    // Confirmed (1) and already cancelled (4) orders are refused. Every other
                    // state, including 0 and 5, goes on to be cancelled.
                    string state = allResveOrderWct.Rows[0]["state"] == null ? "0" : allResveOrderWct.Rows[0]["state"].ToString();
                    if (state == "1")
                    {
                        return new APIResult { State = false, Msg = "该预订单门店已确认不能取消", Data = "该预订单门店已确认不能取消" };
                    }
                    if (state == "4")
                    {
                        return new APIResult { State = false, Msg = "该预订单已取消", Data = "该预订单已取消" };
                    }

                    // The statements are gathered as SQL text keys with null parameter arrays and
                    // handed to a single ExecuteNonQuery call.
                    Dictionary<string, DbParameter[]> sqlds = new Dictionary<string, DbParameter[]>();

                    // The online order moves to state 4, the value later checks treat as
                    // cancelled.
                    sqlds.Add(string.Format(@"update wct_reserveOrder set state='4' where  ReserveId='{0}';", EscapeSql(ReserveId)), null);

                    if (IntId != 0)
                    {
                        // For a linked reservation, the store reservation and its detail rows get
                        // ch_state '2'. The details also record the cancel time from the database
                        // clock. IntId is an int here, so it is formatted as a plain number.
                        sqlds.Add(string.Format(@"UPDATE selrofen_bt_table_reservation SET ch_state='2' WHERE int_id ={0}", IntId), null);


                        sqlds.Add(string.Format(@"UPDATE selrofen_bt_table_reservationdetail SET ch_state='2',dt_canceltime=now() WHERE ch_reservationid ={0}", IntId), null);

                    }

                    helper.ExecuteNonQuery(sqlds);

                    // The notice goes to the wx_operid stored on the row, which SubmitReserve
                    // filled from JalviNoId. A DBNull value gives empty text.
                    var wctMessageSendModel = new WctMessageSendModel
                    {
                        wx_openid = allResveOrderWct.Rows[0]["wx_operid"] == null ? ""
                        : allResveOrderWct.Rows[0]["wx_operid"].ToString(),
                        Type = "14",
                        TemplateNo = "OPENTM417440100",
                        Title = "预订结果通知",
                        First = "您好，您已取消预订！",
                        Keyword2 = "",
                        Keyword3 = "已取消预订"
                    };
                    // Keyword4 joins the stored date and time as 'date time'. A DBNull column adds
                    // empty text, so an order with no date yields ' 18:30' with a leading space.
                    string reserveDate = "";
                    if (allResveOrderWct.Rows[0]["reservedatetime"] != null)
                    {
                        reserveDate += allResveOrderWct.Rows[0]["reservedatetime"].ToString();
                    }
                    if (allResveOrderWct.Rows[0]["reservetime"] != null)
                    {
                        reserveDate += " " + allResveOrderWct.Rows[0]["reservetime"].ToString();
                    }
                    wctMessageSendModel.Keyword4 = reserveDate;
                    wctMessageSendModel.Remark = allResveOrderWct.Rows[0]["remarks"] == null ? "" : allResveOrderWct.Rows[0]["remarks"].ToString();
                    // A failed push is only logged. The cancellation already written stays, and
                    // success is returned.
                    try
                    {
                        CommonService.PushReserveOrderMessage(wctMessageSendModel);
                    }
                    catch (Exception pushEx)
                    {
                        ClientLogger.Error("微餐厅3预订获取失败", pushEx);
                    }
                }
                return new APIResult { State = true, Msg = "操作成功" , Data = "操作成功" };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("微餐厅3预订获取失败", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 通过微餐厅ID查询预订单状态
        /// </summary>
        /// <param name="ReserveId"></param>
        /// <returns></returns>
        public APIResult GetReserveState(string ReserveId)
        {
            try
            {
                using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    // Only state and int_id are selected. If several rows share the ReserveId, the
                    // first one decides the answer.
                    string selectWctOrderSql = string.Format("select state,int_id From wct_reserveOrder where reserveid='{0}'", EscapeSql(ReserveId));

                    DataTable allResveOrder = helper.ExecuteQueryAsDataTable(selectWctOrderSql, CommandType.Text, null);

                    if (allResveOrder == null)
                    {
                        return new APIResult { State = false, Msg = "门店未查询到该预订单数据", Data = "门店未查询到该预订单数据" };
                    }
                    if (allResveOrder.Rows.Count == 0)
                    {
                        return new APIResult { State = false, Msg = "门店未查询到该预订单数据", Data = "门店线下未查询到该预订单数据" };
                    }


                    // State 0, 5, 4 and 1 each return State true with the same text in both Msg
                    // and Data. Any other value, such as a store-side rejection code, returns
                    // State false.
                    var rowstate = allResveOrder.Rows[0]["state"].ToString();

                    string intid = allResveOrder.Rows[0]["int_id"] == null ? "" : allResveOrder.Rows[0]["int_id"].ToString();

                    if (rowstate == "0")
                    {
                        return new APIResult { State = true, Msg = "预订中", Data = "预订中" };
                    }
                    else if (rowstate == "5")
                    {
                        return new APIResult { State = true, Msg = "已开台", Data = "已开台" };
                    }
                    else if (rowstate == "4")
                    {
                        return new APIResult { State = true, Msg = "取消预订", Data = "取消预订" };
                    }
                    else if (rowstate == "1")
                    {
                        // The table query runs only for confirmed orders. intid goes into the
                        // subquery unquoted, so an empty int_id makes the statement invalid and
                        // the catch reports the error.
                        var allDeadTableLink = helper.ExecuteQueryAsDataTable(string.Format("select vch_tablename from selrofen_bt_table where ch_tableno in (select ch_tableno From selrofen_bt_table_reservationdetail where ch_reservationid={0})", intid), CommandType.Text, null);

                        List<string> tableNameList = new List<string>();
                        foreach (DataRow item in allDeadTableLink.Rows)
                        {
                            tableNameList.Add(item["vch_tablename"].ToString());

                        }

                        return new APIResult { State = true, Msg = "预订成功", Data = "预订成功" };
                    }
                    else
                    {
                        return new APIResult { State = false, Msg = "预订失败", Data = "预订失败" };
                    }
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("微餐厅3预订获取失败", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 修改预订单信息
        /// </summary>
        /// <returns></returns>
        public APIResult UpdateReserve(ReserveTableInfo tableInfo)
        {
            try
            {
                // A null tableInfo throws a NullReferenceException on first use, and the catch
                // reports it as a failed result.
                using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    // Two count queries refuse confirmed (1) and cancelled (4) orders. A ReserveId
                    // with no row passes both checks, the update then changes nothing, and success
                    // is still returned.
                    string sql = string.Format("select count(1) From wct_reserveOrder where ReserveId='{0}' and  state='1'", EscapeSql(tableInfo.ReserveId));

                    if (Convert.ToInt32(helper.ExecuteQueryAsSingle(sql, CommandType.Text, null).ToString()) > 0)
                    {
                        return new APIResult { State = false, Msg = "订单已确认不能修改！" };
                    }
                    sql = string.Format("select count(1) From wct_reserveOrder where ReserveId='{0}' and  state='4'", EscapeSql(tableInfo.ReserveId));

                    if (Convert.ToInt32(helper.ExecuteQueryAsSingle(sql, CommandType.Text, null).ToString()) > 0)
                    {
                        return new APIResult { State = false, Msg = "订单已取消不能修改！" };
                    }

                    // Placeholder {0} is used only in the WHERE clause. ShiBie is written as the
                    // caller supplied it, unlike SubmitReserve, which derives it from the time.
                    // ReserveNumber again goes through SqlNumber and is written unquoted.
                    sql = string.Format(@"update wct_reserveOrder set ReserveName='{1}',ReserveNumber={2},ReservePhone='{3}',ReserveDateTime='{4}',ReserveTime='{5}',ShiBie='{6}',TableType='{7}',Remarks='{8}' where  ReserveId='{0}'"
                                      , EscapeSql(tableInfo.ReserveId), EscapeSql(tableInfo.ReserveName), SqlNumber(tableInfo.ReserveNumber), EscapeSql(tableInfo.ReservePhone), EscapeSql(tableInfo.ReserveDateTime), EscapeSql(tableInfo.ReserveTime), EscapeSql(tableInfo.ShiBie), EscapeSql(tableInfo.TableType), EscapeSql(tableInfo.Remarks));

                    helper.ExecuteNonQuery(sql, CommandType.Text, null);
                    return new APIResult { State = true, Msg = "操作成功" };
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("微餐厅3预订获取失败", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 获取消费时段
        /// </summary>
        /// <param name="reserveDate">预订日期</param>
        /// <param name="time">预订时间 格式：HH:mm</param>
        /// <returns></returns>
        private string GetShiBieName(string reserveDate, string time)
        {
            string shiBie = string.Empty;
            try
            {
                // Each period's Begin is moved onto today, and its EndTime is set to one second
                // before the next period's Begin. The last period runs to 23:59:59. Periods
                // starting 10:00 and 16:00 become 10:00:00–15:59:59 and 16:00:00–23:59:59. This
                // relies on the list being ordered by start time.
                var busyTypeList = new CommonService().QueryBusTypeList();

                for (int i = 0; i < busyTypeList.Count; i++)
                {
                    busyTypeList[i].Begin = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd ") + busyTypeList[i].Begin.ToString("HH:mm:ss"));

                    if (i == busyTypeList.Count - 1)
                    {
                        busyTypeList[i].EndTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd 23:59:59"));
                    }
                    else
                    {
                        busyTypeList[i].EndTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd ") + busyTypeList[i + 1].Begin.AddSeconds(-1).ToString("HH:mm:ss"));
                    }
                }
                // The reservation date is not used. The time is placed on today so it lines up
                // with the periods rebuilt above. A time earlier than the first Begin matches no
                // period and gives an empty name. With the example periods, 15:30 maps to the
                // first one.
                DateTime dtReeserve = DateTime.Parse(string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd"), time));

                BusyTypeModel timeModel = busyTypeList.Where(b => (b.Begin.CompareTo(dtReeserve) <= 0 && b.EndTime.CompareTo(dtReeserve) >= 0)).FirstOrDefault();

                if (timeModel != null)
                {
                    shiBie = timeModel.Name;
                }
                return shiBie;
            }
            catch
            {
                // Any failure, such as unparseable time text or a failing period query, yields an
                // empty name instead of an exception.
                return "";
            }
        }

        /// <summary>
        /// Returns one Status string per configured reserve date, in settings order. Missing
        /// settings and exceptions both still report State true, with an empty list as Data.
        /// </summary>
        public APIResult GetReserveStateList(DateTime begin)
        {
            try
            {
                APIResult result = null;
                List<string> resultList = new List<string>();
                ReserveSetting item = CalculateReserverDateDetailInfo();
                if (item != null && item.ReserveDateList != null && item.ReserveDateList.Count > 0)
                {
                    foreach (var i in item.ReserveDateList)
                    {
                        resultList.Add(i.Status);
                    }
                    result = new APIResult() { State = true, Msg = null, Data = resultList };
                }
                else
                {
                    result = new APIResult() { State = true, Msg = null, Data = resultList };
                }
                return result;
            }
            catch (Exception e)
            {
                Logger.WriteWCT3Log("GetReserveStateList 发生异常！", e);
                return new APIResult()
                {
                    State = true,
                    Data = new List<string>()
                };
            }
        }

        #region 预点菜
        /// <summary>
        /// 预点菜
        /// </summary>
        /// <param name="midDishDetailJson"></param>
        /// <param name="midMemosJson"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public APIResult Confirm(List<selrofen_u_tmp_orderdish> midDishDetailJson, List<selrofen_u_orderdish_memo> midMemosJson, string uid)
        {
            // Writes a pre-order in one transaction. It takes a new bill number and the fixed
            // table Q001, saves the temp order built by GetMasterModel, then links the bill number
            // to the reservation id. The transaction is committed and the upload started only when
            // both saves succeed.
            using (var helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    Logger.WriteWCT3Log("预点菜信息写入线下");
                    helper.BeginTransaction();

                    #region 生成单号、台号
                    var commonService = new CommonService();
                    // The bill number is requested for the pre-order sheet type with a yyMMdd date
                    // format and a length argument of 4.
                    string billno = commonService.GenerateNewNum(SheetType.PreOrderSheet, "yyMMdd", "", 4);
                    // Every pre-order is placed on the same fixed table number, Q001.
                    string tableno = "Q001";
                    #endregion

                    EVMETOR.Middleware.Models.Sys.OperatorModel ope = GetWct3Operator();

                    #region 构造单据数据
                    var master = GetMasterModel(helper, billno, tableno, midDishDetailJson, midMemosJson, ope.VchOperID);//预点菜写入线下
                    #endregion
                    // The temp order is saved inside this transaction, so aborting it below also
                    // undoes the saved temp order.
                    string saveMsg = string.Empty;
                    var finish = new APIResult { State = Wct3BusinessService.SaveTmpOrder(helper, master, ref saveMsg) };
                    finish.Msg = saveMsg;

                    Logger.WriteWCT3Log("finish" + finish.State.ToString() + " " + finish.Msg);


                    if (!finish.State)
                    {
                        helper.AbortTransaction();
                        return finish;
                    }
                    else
                    {
                        // If linking the bill number to the reservation id fails, the transaction
                        // is aborted so the temp order is not kept, and a fixed message replaces
                        // the save message.
                        if (!commonService.SaveBillNOReserveID(billno, uid))
                        {
                            helper.AbortTransaction();
                            return new APIResult { State = false, Msg = "预点菜信息保存失败" };
                        }
                        helper.CompleteTransaction();
                        //微餐厅3前台 上传数据到总部
                        var ser = new UploadDataServiceForWCT();
                        // The upload to headquarters runs only after a successful commit.
                        ser.UploadWran();
                    }

                    return finish;
                }
                catch (Exception ex)
                {
                    helper.AbortTransaction();
                    Logger.WriteWCT3Log("预点菜数据:" + midDishDetailJson + "做法：" + midMemosJson);
                    Logger.WriteWCT3Log("预点菜存线下菜品数据", ex);
                    return new APIResult { State = false, Msg = ex.Message };
                }
            }
        }

        /// <summary>
        /// 构造订单信息
        /// </summary>
        /// <returns>返回订单对象</returns>
        public OrderTempMasterModel GetMasterModel(PGSqlHelper helper, string billno, string tableno, List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo, string operId = "")
        {
            // The WCT3 operator is always loaded, even when operId is given. Every dish's
            // VchOperID comes from it, while OperID and Waiter use operId when it is provided.
            var ope = GetWct3Operator();
            // The business period comes from DetermineBusyType when the order is built, not from
            // the reservation time.
            string busType = new CommonService().DetermineBusyType();
            OrderTempMasterModel master = new OrderTempMasterModel();
            master.Billno = billno;
            master.State = "1";
            // Business is '1' when SaleMode is 'pos' in any letter case and '2' otherwise. A null
            // SaleMode throws.
            master.Business = ClientConfig.Current.SaleMode.ToLower() == "pos" ? "1" : "2";
            if (string.IsNullOrEmpty(operId))
                master.OperID = ope.VchOperID;
            else
                master.OperID = operId;
            master.Bustype = busType;
            master.OperDate = DateTime.Now;



            // One table object holds every dish of the order, and the operator also serves as the
            // waiter.
            OrderTempTableModel table = new OrderTempTableModel
            {
                Billno = billno,
                TableNo = tableno,
                State = "1",
                OperID = master.OperID,
                DtOperdate = DateTime.Now,
                OrderDishes = new List<OrderDishModel>(),
                Waiter = master.OperID
            };

            // The full dish catalogue is loaded once per call and is used to look up each dish by
            // its trimmed dish number.
            var dishs = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.BaseData.IDishService>().GetAllDishes(false, false);
            var currentTime = DateTime.Now;

            foreach (var dish in listDish)
            {
                #region 菜品数据
                // A dish flagged P with a positive price gets ChConsult 'A'. A zero or negative
                // price keeps ChConsult '0' and marks it presented instead. A dish flagged Y gets
                // ChConsult '3'. Every other flag keeps '0' and 'N'.
                string chConsult = "0";
                string chPresentflag = "N";
                if (dish.special == "P")//择菜
                {
                    if (dish.price > 0)
                        chConsult = "A";
                    else
                        chPresentflag = "Y";
                }
                if (dish.special == "Y")//改价菜
                    chConsult = "3";

                OrderDishModel dm = new OrderDishModel
                {
                    ChBillno = billno,
                    ChTableno = tableno,
                    IntId = dish.id,
                    ChDishno = dish.dishno,
                    VchOperID = ope.VchOperID,
                    VchComputer = "微餐厅3:WCT3",
                    PosNo = ClientConfig.Current.PosNo,

                    IntOldid = dish.id,
                    NumPriceOrg1 = dish.price,

                    VchSpec = dish.spec == null ? "" : dish.spec,
                    NumNum = dish.num,
                    NumPrice = dish.price,
                    NumPriceOrg = dish.price_org,
                    NumPriceAddSuit = dish.amt_change,
                    NumPriceAdd = dish.amt_add,
                    ChSuitflag = dish.suitflag,
                    ChSuitno = dish.suitno,
                    ChPresentflag = chPresentflag,
                    ChConsult = chConsult,
                    ChDishflag = dish.dishflag,
                    DtOperdate = currentTime,
                    ChSpecialflag = dish.special,

                    IntDiscount = 100,
                    ChSaveflag = "0",

                    Memo = new List<OrderDishMemoModel>()
                };

                //售价低于原价时标记为改价菜
                if (dish.price != 0 && dish.price_org != 0 && dish.price < dish.price_org && dm.ChSpecialflag.Trim().ToUpper() != "Y")
                {
                    dm.ChSpecialflag = "Y";
                }
                // SingleOrDefault throws when two catalogue dishes share the trimmed number, which
                // aborts the whole build. An unknown number leaves Dish null and sets NumMPrice to
                // the original price.
                var curDish = dishs.Where(d => d.ChDishno.Trim().Equals(dm.ChDishno.Trim())).SingleOrDefault();
                if (curDish == null)
                {
                    dm.NumMPrice = dm.NumPriceOrg;
                }
                else
                {
                    // A catalogue NumMPrice1 of 0 counts as unset and falls back to NumPriceOrg.
                    dm.NumMPrice = curDish.NumMPrice1 == 0 ? dm.NumPriceOrg : curDish.NumMPrice1;
                }

                dm.Dish = curDish;
                // NumPriceOrg1 is reset to the original price, replacing the sale price set in the
                // initializer.
                dm.NumPriceOrg1 = dm.NumPriceOrg;
                #endregion

                // P and H dishes are tied to the nearest earlier main dish: the N-flag row with
                // the largest id below this one. Ids 1 (N), 2 (N) and 3 (P) give ParentFlowid 2. A
                // P dish priced 8 against an original price of 10 was already reflagged Y above,
                // so it gets no parent.
                if (dm.ChSpecialflag == "P" || dm.ChSpecialflag == "H")
                {
                    var mainDish = listDish.Where(x => x.id < dish.id && x.special == "N").OrderByDescending(x => x.id).FirstOrDefault();
                    if (mainDish != null)
                    {
                        dm.ParentFlowid = mainDish.id;
                    }

                }

                #region 菜品做法
                // Memos are matched to dishes by id. A memo with id 0 is the bill-level memo and
                // sets BillnoMemo on the table. That check is repeated for every dish with the
                // same outcome.
                var tmpDishMemos = listMemo.Where(x => x.id == dm.IntId).ToList();
                if (listMemo.Where(o => o.id == 0).ToList().Count > 0)
                {
                    var tempModel = listMemo.Where(o => o.id == 0).FirstOrDefault();
                    if (tempModel != null)
                    {
                        table.BillnoMemo = tempModel.print_memo;
                    }
                }
                if (tmpDishMemos != null && tmpDishMemos.Count > 0)
                {
                    foreach (var memo in tmpDishMemos)
                    {
                        // Memos of type '2' are materials (ChMaterialflag Y, IsMemo false). All
                        // other types count as cooking memos.
                        dm.Memo.Add(new OrderDishMemoModel
                        {
                            ChBillno = billno,
                            ChTableno = tableno,
                            ChHand = "N",//手工做法仅局域网服务
                            ChMaterialflag = memo.type == "2" ? "Y" : "N",
                            ChNo = memo.no,
                            NumNum = memo.num,
                            ChUpflag = "N",
                            IntId = memo.id,
                            IntPmId = memo.int_pm_id,
                            IsMemo = memo.type == "2" ? false : true,
                            ChQtyflag = memo.qtyflag,
                            NumPriceAdd = memo.price,
                            VchPrintMemo = memo.print_memo,
                            MemoTypeNo = memo.type
                        });
                    }
                }
                #endregion

                table.OrderDishes.Add(dm);
                table.CalcuateCostAmount();
            }

            master.Tables.Add(table);

            return master;
        }

        /// <summary>
        /// 预点菜保存
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public APIResult Finish(OrderTempMasterModel order)
        {
            APIResult result = new APIResult() { State = false };
            using (var helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    // Every dish's VchComputer is overwritten with the WCT3 terminal name before
                    // saving. The transaction is committed only when SaveTmpOrder succeeds and is
                    // aborted on failure or on an exception.
                    helper.BeginTransaction();
                    string msg = string.Empty;
                    string compName = "微餐厅3:WCT3";
                    foreach (OrderTempTableModel table in order.Tables)
                    {
                        foreach (OrderDishModel dm in table.OrderDishes)
                        {
                            dm.VchComputer = compName;
                        }
                    }
                    bool success = Wct3BusinessService.SaveTmpOrder(helper, order, ref msg);
                    result.State = success;
                    result.Msg = msg;
                    if (success)
                    {
                        helper.CompleteTransaction();
                    }
                    else
                    {
                        helper.AbortTransaction();
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    helper.AbortTransaction();
                    Logger.WriteWCT3Log("预点菜 保存异常", ex);
                    return new APIResult { State = false, Msg = ex.Message };
                }
            }
        }
        /// <summary>
        /// 返回预点菜单信息
        /// </summary>
        /// <param name="uid">uid</param>
        /// <returns>ReturnOrderModel</returns>
        public APIResult ReturnOrder(string uid)
        {
            var resultoutsite = new APIResult { State = false };

            using (var helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    // Dishes are found through the ch_billno stored on the wct_reserveorder row
                    // for this reservation id. The left join keeps dishes missing from the
                    // catalogue, with null names. Dish numbers are trimmed on both sides before
                    // they are compared.
                    var SqlDish = string.Format(@"SELECT a.*,c.vch_dishname AS ch_dishname,c.vch_spec,a.ch_suitflag from selrofen_u_tmp_orderdish a inner join wct_reserveorder b ON a.ch_billno=b.ch_billno
LEFT JOIN selrofen_bt_dish c ON Trim(a.ch_dishno)=Trim(c.ch_dishno)
                        WHERE b.reserveid='{0}'", EscapeSql(uid));
                    var dishs = helper.ExecuteQueryAsList<ReturnOrderDetailInfo>(SqlDish, CommandType.Text);
                    var SqlMemo = string.Format(@"SELECT a.int_id AS IntId,a.vch_print_memo AS VchPrintMemo,a.ch_no AS ChNo,a.num_num AS NumNum,a.num_price_add AS NumPriceAdd,a.ch_qtyflag AS CHQtyflag FROM selrofen_u_tmp_orderdish_memo a
	                INNER JOIN wct_reserveorder b ON a.ch_billno=b.ch_billno
	                WHERE reserveid='{0}'", EscapeSql(uid));
                    var dishmemos = helper.ExecuteQueryAsList<OrderDishMemoModel>(SqlMemo, CommandType.Text);
                    foreach (var item in dishs)
                    {
                        var menos = "";
                        // The memos of each dish are matched by int_id and packed as
                        // ChNo^VchPrintMemo^NumNum^NumPriceAdd^ChQtyflag, joined by '|' with the
                        // trailing separator trimmed. Two memos give 'a^x^1^0^N|b^y^2^1.5^N', and
                        // a dish with no memos gets empty text.
                        List<OrderDishMemoModel> memolist = dishmemos.Where(a => a.IntId == item.int_id).ToList();
                        if (memolist != null)
                        {
                            foreach (var itemsec in memolist)
                            {
                                menos = menos + itemsec.ChNo + "^" + itemsec.VchPrintMemo + "^" + itemsec.NumNum.ToString() + "^" + itemsec.NumPriceAdd.ToString() + "^" + itemsec.ChQtyflag + "|";
                            }
                        }
                        menos = menos.TrimEnd('|');
                        item.dishmemo = menos;
                    }
                    resultoutsite.State = true;
                    resultoutsite.Data = dishs;
                    return resultoutsite;
                }
                catch (Exception ex)
                {
                    Logger.WriteWCT3Log("查询线下预点菜信息异常", ex);
                    resultoutsite.State = false;
                    resultoutsite.Msg = ex.Message;
                }
            }
            // This line is reached only after the catch has logged an exception. The result then
            // carries State false and the exception message.
            Logger.WriteWCT3Log("数据库连接失败");
            return resultoutsite;
        }
        #endregion

        /// <summary>
        /// 获取微餐厅前台用户
        /// </summary>
        /// <returns></returns>
        private OperatorModel GetWct3Operator()
        {
            return CommonService.GetWct3Operator();
        }

        /// <summary>
        /// 通过微餐厅预定Id获取门店的预订信息
        /// </summary>
        /// <param name="ReserveId"></param>
        /// <returns></returns>
        public APIResult GetReserveInfo(string ReserveId)
        {
            APIResult result = new APIResult();
            try
            {
                using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    string selectWctOrderSql = string.Format("select state, int_id, reservedatetime, reservetime, shibie, reservename, reservephone, reservenumber From wct_reserveOrder where reserveid='{0}'", EscapeSql(ReserveId));

                    DataTable allResveOrder = helper.ExecuteQueryAsDataTable(selectWctOrderSql, CommandType.Text, null);

                    if (allResveOrder == null || allResveOrder.Rows == null || allResveOrder.Rows.Count <= 0)
                    {
                        result.State = false;
                        result.Msg = "门店未查询到该预订单数据";
                        return result;
                    }
                    int state = allResveOrder.Rows[0]["state"].TryInt();
                    string intid = allResveOrder.Rows[0]["int_id"].TryStr();
                    string reservedatetime = allResveOrder.Rows[0]["reservedatetime"].TryStr();
                    string reservetime = allResveOrder.Rows[0]["reservetime"].TryStr();
                    string shibie = allResveOrder.Rows[0]["shibie"].TryStr();
                    string reservename = allResveOrder.Rows[0]["reservename"].TryStr();
                    string reservephone = allResveOrder.Rows[0]["reservephone"].TryStr();
                    string reservenumber = allResveOrder.Rows[0]["reservenumber"].TryStr();

                    // An empty int_id means no store reservation is linked yet. It is reported as
                    // not confirmed, whatever the state column says.
                    if (string.IsNullOrWhiteSpace(intid))
                    {
                        result.State = false;
                        result.Msg = "该预订单尚未确认，无法获取预订信息";
                        return result;
                    }
                    // Only the first linked table's name is returned. If the reservation has no
                    // detail rows, Rows[0] throws, and the catch reports that error instead of the
                    // table-name message below.
                    string tablename = helper.ExecuteQueryAsDataTable(
                        string.Format("select vch_tablename from selrofen_bt_table where ch_tableno in (select ch_tableno From selrofen_bt_table_reservationdetail where ch_reservationid={0})", intid), CommandType.Text, null)
                        .Rows[0]["vch_tablename"].TryStr();
                    if (string.IsNullOrWhiteSpace(tablename))
                    {
                        result.State = false;
                        result.Msg = "获取预订单关联的餐桌信息失败！";
                        return result;
                    }
                    // BranchNo and ShopId come from local configuration and CommonService, not
                    // from the row. All other fields echo the stored reservation.
                    ReserveTableInfo tableInfo = new ReserveTableInfo()
                    {
                        ReserveState = state,
                        TableName = tablename,
                        BranchNo = ClientConfig.Current.BranchNo,
                        ShopId = new CommonService().GetWct3ShopId(),
                        ReserveId = ReserveId,
                        ReserveDateTime = reservedatetime,
                        ShiBie = shibie,
                        ReserveName = reservename,
                        ReservePhone = reservephone,
                        ReserveTime = reservetime,
                        ReserveNumber = reservenumber
                    };
                    result.State = true;
                    result.Msg = "";
                    result.Data = tableInfo;
                }
            }
            catch (Exception e)
            {
                result.State = false;
                result.Msg = e.Message;
                EVMETOR.Middleware.Logger.ErrorLog("GetReserveInfo 发生异常！", e);
            }
            // The result is logged as JSON after success or an exception. The early returns for a
            // missing row, an unconfirmed order or an empty table name skip this log.
            EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format("GetReserveInfo [ReserveId:{0}] 返回：{1}",ReserveId, Newtonsoft.Json.JsonConvert.SerializeObject(result)));
            return result;
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Single quotes are doubled so a value fits inside a '...' literal, turning it's into
            // it''s. Null stays null, and string.Format writes it as empty text, so a null field
            // is stored as an empty string.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 将数值文本规范为SQL数值
        /// </summary>
        private static string SqlNumber(string value)
        {
            // Parsing uses the invariant culture and number style, so ' 1,000 ' becomes 1000 and
            // '4.0' stays 4.0. Null or non-numeric text throws, which stops the insert or update
            // that needed it.
            return decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #region 预订设置

        /// <summary>
        /// 通过门店数据对象计算预订信息
        /// </summary>
        /// <returns>返回门店预订信息对象</returns>
        private ReserveSetting CalculateReserverDateDetailInfo()
        {
            // Any exception is logged and turned into null. Every caller checks for null and
            // treats it like having no reserve dates.
            try
            {
                CommonService cs = new CommonService();
                return cs.GetReserveSettingFromData();
            }
            catch (Exception e)
            {
                Logger.WriteWCT3Log("微餐厅3获取预订信息时放生异常！", e);
                return null;
            }
        }

        #endregion
    }
}
