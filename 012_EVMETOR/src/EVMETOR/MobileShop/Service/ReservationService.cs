/*
 * Handles table reservations for the mobile shop. It lists local and Wct3 reservations, shows each
 * table's booking state for a meal period, creates local reservations, cancels local and Wct3
 * ones, copies a Wct3 reservation into a local one and opens a table from a reservation. Data
 * access goes through the CommonService instance, except in ReservationOperTable, which also runs
 * raw meal-period queries through the database helper. Each public method returns an APIResult
 * whose State reports success. After a successful write, notification pushes and guest-profile
 * linking run on background tasks that work on a serialized copy of the model, and the
 * NORVANIXHelper delegates are invoked when set so that the Wct3 reservation counts refresh.
 */
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.MobileShop.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// Plain data holder for a table type. TableTypePreson holds the capacity as text, while
    /// MinPreson and MaxPreson hold the numeric person range.
    /// </summary>
    public class TableTypeModel
    {
        /// <summary>
        /// 餐桌类型名称
        /// </summary>
        public string TableTypeName { get; set; }
        /// <summary>
        /// 餐桌类型编码
        /// </summary>
        public string TableTypeNo { get; set; }
        /// <summary>
        /// 可容纳人数
        /// </summary>
        public string TableTypePreson { get; set; }
        /// <summary>
        /// 最小容纳人数
        /// </summary>
        public int MinPreson { get; set; }
        /// <summary>
        /// 最大容纳人数
        /// </summary>
        public int MaxPreson { get; set; }
        /// <summary>
        /// 排队数量
        /// </summary>
        public int TableTypeQueuingCount { get; set; }

        /// <summary>
        /// 点菜排队-微餐厅界面的文本
        /// </summary>
        public string GoodsNoTitle { get; set; }
    }

    /// <summary>
    /// 预定业务逻辑
    /// </summary>
    [ProductFlag(ProductCodes.NORVANIX)]
    public class ReservationService : JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface.IReservationService, JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface.IBaseBusiness
    {
        /// <summary>
        /// Database helper from the data provider factory; in this class it is used only by
        /// ReservationOperTable for its direct SQL queries against the meal-period table.
        /// </summary>
        protected EVMETOR.Core.Data.IDatabaseHelper _dbHelper;
        /// <summary>
        /// Shared gateway for reservation reads and writes; every method in this class that loads
        /// or saves reservation data goes through it.
        /// </summary>
        private CommonService _commonService = new CommonService();

        /// <summary>
        /// Creates the database provider and the CommonService that the methods below depend on, so
        /// an instance is ready to use right after construction.
        /// </summary>
        public ReservationService()
        {
            this._dbHelper = EVMETOR.MobileShop.Common.DataProviderFactory.CreateDataProvider();

            // Assigns a fresh CommonService, replacing the instance created by the field
            // initializer.
            this._commonService = new CommonService();
        }

        /// <summary>
        /// 取消微餐厅3的网上预订
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="wct3ResNo">微餐厅3订单号</param>
        /// <param name="operId">操作员编码</param>
        /// <param name="reson"></param>
        /// <returns></returns>
        public APIResult CancelWct3Reservation(string uuid, string wct3ResNo, string operId, string reson)
        {
            // The order number itself is what gets passed to CancelWct3ConfirmReserveOrder below.
            var sql = wct3ResNo;
            // The confirmed Wct3 orders are read before the cancel call, so the notification
            // fields come from the order row as it was before cancelling.
            var data = this._commonService.QueryWct3ConfirmReserveOrder("");
            DataRow currentRow = null;
            if (data != null)
            {
                // Linear scan by string comparison of ReserveId; the first match wins, and with no
                // match currentRow stays null, so the message is sent with an empty openid, time
                // and remark.
                foreach (DataRow r in data.Rows)
                {
                    if (r["ReserveId"].ToString() == wct3ResNo)
                    {
                        currentRow = r; break;
                    }
                }
            }

            // Only a successful cancel leads to the notification and the count refresh; a failed
            // cancel returns a failure result and sends nothing.
            if (this._commonService.CancelWct3ConfirmReserveOrder(sql))
            {
                //发送消息通知微餐厅3
                string wx_openid = "";
                string ch_time = "";
                string remark = "";
                if (currentRow != null)
                {
                    // Each field keeps its empty default unless the row supplies it; the time is
                    // built as the date text, a space and then the time text.
                    if (currentRow["wx_openid"] != null)
                    {
                        wx_openid = currentRow["wx_openid"].ToString().Trim();
                    }
                    if (currentRow["ReserveDateTime"] != null)
                    {
                        ch_time = currentRow["ReserveDateTime"].ToString().Trim();
                        if (currentRow["ReserveTime"] != null)
                        {
                            ch_time += " " + currentRow["ReserveTime"].ToString().Trim();
                        }
                    }
                    if (currentRow["Remarks"] != null)
                    {
                        remark = currentRow["Remarks"].ToString().Trim();
                    }
                }

                // Keyword4 carries the combined reservation date and time, and Keyword2 is left
                // empty for a cancellation.
                var sendMessageModel = new WctMessageSendModel()
                {
                    wx_openid = wx_openid,
                    Type = "14",
                    TemplateNo = "OPENTM417440100",
                    Title = "预订结果通知",
                    First = "您好，您已取消预订！",
                    Keyword2 = "",
                    Keyword3 = "已取消预订",
                    Keyword4 = ch_time,
                    Remark = remark
                };
                // The model is serialized here and deserialized inside the task, so the background
                // work uses its own copy rather than the instance built on this thread.
                var sendMessageModelData = SerializationHelper.SerializeObjectToBytes(sendMessageModel);
                // The task is not awaited: the success result is returned whether or not the push
                // works, and any exception inside the push is swallowed by the empty catch.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var curmsg = SerializationHelper.DeserializeObjectFromBytes<WctMessageSendModel>(sendMessageModelData);
                        CommonService.PushReserveOrderMessage(curmsg);
                    }
                    catch (Exception exp)
                    {
                    }
                });

                //更新微餐厅3的预订数量统计
                if (EVMETOR.MobileShop.Common.NORVANIXHelper.GetWctReserveOrderCount != null)
                {
                    NORVANIXHelper.GetWctReserveOrderCount();
                }
                if (EVMETOR.MobileShop.Common.NORVANIXHelper.ShoWctReserveOrderMessage != null)
                {
                    NORVANIXHelper.ShoWctReserveOrderMessage();
                }

                return new APIResult() { State = true };
            }
            else
            {
                return new APIResult() { State = false, Msg = "取消微餐厅3预订单失败" };
            }
        }
        /// <summary>
        /// 取消网上预订
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="reservaNo"></param>
        /// <param name="operId"></param>
        /// <param name="reson"></param>
        /// <returns></returns>
        public APIResult CancelReservation(string uuid, string reservaNo, string operId, string reson)
        {
            try
            {
                var data = new ReservationModel();
                // A reservaNo that is not an integer makes int.Parse throw; the catch below turns
                // that into a failure result carrying the exception message.
                data.ID = int.Parse(reservaNo);
                // The "del" mode gets a model with only the ID set, so the ID alone identifies the
                // reservation to remove.
                var flag = _commonService.ReservationSave("del", data);

                if (!flag)
                {
                    return new APIResult() { State = false, Msg = "取消订单失败" };
                }
            }
            catch (Exception ex)
            {
                return new APIResult() { State = false, Msg = ex.Message };
            }

            return new APIResult() { State = true };
        }
        /// <summary>
        /// 预定表状态查询
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="querDate">查询日期</param>
        /// <param name="queryType">查询类型（wct：微餐厅3预订单，其他：本地预订单）</param>
        /// <returns></returns>
        public APIResult QuerReservationListData(string uuid, string querDate, string queryType)
        {
            List<object> obj;
            try
            {
                obj = new List<object>();

                // The comparison is exact and case-sensitive; any other queryType, including null,
                // goes to the local-reservation branch.
                if (queryType == "wct")//查询微餐厅3的预订单
                {
                    var tempYYTable = this._commonService.QueryWct3ConfirmReserveOrder("");
                    // If the query returns null, reading Rows throws and the catch turns it into a
                    // failure result.
                    foreach (DataRow dr in tempYYTable.Rows)
                    {
                        // Every Wct3 row becomes an anonymous object of string values, including
                        // the meal-period name and remarks; this shape has no TableNo or State.
                        obj.Add(new
                        {
                            ResId = dr["ReserveId"].ToString(),
                            ResDate = dr["ReserveDateTime"].ToString(),
                            ResTime = dr["ReserveTime"].ToString(),
                            ResCheShiName = dr["shibie"].ToString(),//市别名字
                            ResPresonNum = dr["ReserveNumber"].ToString(),
                            RealName = dr["ReserveName"].ToString(),
                            CallPhone = dr["ReservePhone"].ToString(),
                            MemoInfo = dr["Remarks"].ToString()//备注说明
                        });
                    }
                }
                else
                {
                    string tempDate = "";
                    string tempState = "";
                    tempDate = "1";
                    tempState = "1";
                    // Local reservations are fetched with the date and state filters both set to
                    // "1" and the first two arguments empty.
                    var resType = _commonService.GetReservationListForMobilePosShop("", "", tempDate, tempState);
                    foreach (DataRow dr in resType.Rows)
                    {
                        string ch_tableno = dr["ch_tableno"].ToString();
                        // Local entries carry TableNo, State and an always-empty FrequentGuestName
                        // instead of the Wct3 ResTime and meal-period name, so callers have to
                        // handle two shapes depending on queryType.
                        obj.Add(new
                        {
                            ResId = dr["int_id"].ToString(),
                            ResDate = dr["ch_time"] == null ? "" : dr["ch_time"].TryDateTime().Value.ToString("yyyy-MM-dd HH:mm"),
                            ResPresonNum = dr["ch_reservationnum"].ToString(),
                            RealName = dr["ch_bookingperson"].ToString(),
                            CallPhone = dr["ch_appointmentphone"].ToString(),
                            FrequentGuestName = "",
                            TableNo = ch_tableno,
                            State = dr["ch_state"].ToString(),
                            MemoInfo = dr["ch_remark"].ToString()//备注说明
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                return new APIResult() { State = false, Msg = ex.Message };
            }
            return new APIResult() { State = true, Data = obj };
        }

        /// <summary>
        /// 预定信息查询
        /// </summary>
        /// <param name="uuid">客户端惟一标识</param>
        /// <param name="busType">市别编号</param>
        /// <param name="querDate">查询日期</param>
        /// <returns>返回成功或失败</returns>
        /// <remarks>
        /// 返回数据格式:
        ///  [{"TableNo":"1","TableName":"1","state":"0","reservationDate":"","preson":"","TableTypeNo":"c01"},{"TableNo":"2","TableName":"2","state":"1","reservationDate":"10:00:00","preson":"1","TableTypeNo":"c01"}]
        /// </remarks>
        public APIResult QuerReservationTableData(string uuid, string busType, string querDate)
        {
            List<object> ts;
            try
            {
                ts = new List<object>();
                string CurrentSelectBusType = busType;
                // Finds the meal period whose Bustype equals busType and takes its Begin time; if
                // none matches, FirstOrDefault yields null, reading Begin throws and a failure
                // result is returned.
                var resTime = _commonService.QueryBusTypeList().Where(o => o.Bustype == CurrentSelectBusType).FirstOrDefault().Begin;
                // Tables are loaded for today's date at the period's begin time, while the
                // reservations below are loaded for querDate.
                List<ReservationTableModel> tables = _commonService.GetAllTables(DateTime.Now.ToString("yyyy-MM-dd"), resTime.ToString("HH:mm:ss"));

                var tableResData = _commonService.GetReservationListToMobileShop(querDate, busType);
                // With no reservation rows, every table is reported as free with state "0" and
                // empty time and person fields.
                if (tableResData.Rows.Count == 0)//没有预订信息
                {
                    foreach (var one in tables)
                    {
                        ts.Add(new { TableNo = one.Tableno, TableName = one.Tablename, state = "0", reservationDate = "", preson = "", TableTypeNo = one.Typeno.Trim() });
                    }
                }
                else
                {
                    // For each table every reservation row is scanned, comparing trimmed table
                    // numbers. Each matching row adds an entry with state "1", so a table with two
                    // matching rows appears twice, and a table with no match gets one state "0"
                    // entry. Example: tables 1 and 2 with one row for table 2 give table 1 as "0"
                    // and table 2 as "1".
                    foreach (var one in tables)
                    {
                        bool findFlag = false;
                        foreach (DataRow dr in tableResData.Rows)
                        {
                            if (dr["ch_tableno"].ToString().Trim() == one.Tableno.Trim())
                            {

                                findFlag = true;
                                // reservationDate keeps only the time of day through
                                // ToLongTimeString, which follows the current culture's format,
                                // and preson is filled from ch_bookingperson.
                                ts.Add(new { TableNo = one.Tableno, TableName = one.Tablename, state = "1", reservationDate = Convert.ToDateTime(dr["ch_time"]).ToLongTimeString(), preson = dr["ch_bookingperson"].ToString(), TableTypeNo = one.Typeno.Trim() });
                            }
                        }

                        if (!findFlag)
                        {
                            ts.Add(new { TableNo = one.Tableno, TableName = one.Tablename, state = "0", reservationDate = "", preson = "", TableTypeNo = one.Typeno.Trim() });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return new APIResult() { State = false, Msg = ex.Message };
            }
            return new APIResult() { State = true, Data = ts };
        }
        /// <summary>
        /// 餐桌预定
        /// </summary>
        /// <param name="uuid">客户端惟一标识(手机IMEI)</param>
        /// <param name="tableNo">预定餐桌号</param>
        /// <param name="resDate">预约日期</param>
        /// <param name="city">市别编码</param>
        /// <param name="resPresonName">预约人</param>
        /// <param name="resPhone">预约人手机</param>
        /// <param name="presonNum">预约人数</param>
        /// <param name="arriveDate">到达时间</param>
        /// <param name="operId">操作员编码</param>
        /// <param name="memo">备注</param>
        /// <returns></returns>
        /// <remarks>
        /// 现改为单个预订触发IBP端预订，去除预订合台功能，合台会导致一次预订多张台这样的问题
        /// </remarks>
        private APIResult SaveReservation(string uuid, string tableNo, string resDate, string city, string resPresonName, string resPhone, string presonNum, string arriveDate, string saveDate, string operId, string memo, string marketerId, string showResInfoTime)
        {
            try
            {
                //验证餐桌预订信息
                string resDay = Convert.ToDateTime(resDate).ToString("yyyy-MM-dd");
                DateTime arriveTime = DateTime.Parse(resDay + " " + arriveDate + ":00");
                // The table number is wrapped as a quoted SQL literal with embedded single quotes
                // doubled, so O'1 is sent as 'O''1'; a non-empty result names the conflicting
                // table and ends the save.
                string bookingTable = this._commonService.CheckReservation("'" + (tableNo ?? "").Replace("'", "''") + "'", resDay, arriveTime.ToString("HH:mm:ss"));

                if (!String.IsNullOrEmpty(bookingTable))
                {
                    return new APIResult { State = false, Msg = "餐桌[" + bookingTable + "]已被预定，请重新选择！" };
                }
                // resDate is rebuilt from the date and arrival time into the full timestamp string
                // that becomes the reservation time.
                resDate = Convert.ToDateTime(resDate).ToString("yyyy-MM-dd") + " " + arriveDate + ":00";
                var data = new ReservationModel();
                // The marketer falls back to the operator when marketerId is null or empty.
                data.MarkerID = string.IsNullOrEmpty(marketerId) ? operId : marketerId;
                data.WaiterID = operId;
                // A null phone, name or person count makes Trim throw, and the outer catch returns
                // the exception message.
                data.AppointmentPhone = resPhone.Trim();
                data.BookingPerson = resPresonName.Trim();
                data.Reservationnum = presonNum.Trim();
                data.Bustype = city;
                // saveDate must be an integer string, or int.Parse throws and the save is
                // abandoned before anything is written.
                data.Limit = int.Parse(saveDate);
                data.Time = DateTime.Parse(resDate);
                data.State = "1";
                data.Opertime = DateTime.Now;
                data.Remark = memo;
                data.Operid = operId;
                // Warn is set only when a reminder time is given; Reservation passes null, so its
                // reservations keep the model's default.
                if (!string.IsNullOrEmpty(showResInfoTime)) data.Warn = int.Parse(showResInfoTime);
                // Exactly one detail row is added, so each save reserves a single table.
                data._ReservationDetailModelList = new List<ReservationDetailModel>();
                var reservationDetail = new ReservationDetailModel();
                reservationDetail.State = "1";
                reservationDetail.CancelOperid = operId;
                reservationDetail.CancelTime = DateTime.Parse("1900-01-01 00:00:00");
                reservationDetail.TableNo = tableNo;
                data._ReservationDetailModelList.Add(reservationDetail);

                // The "add" mode saves the header and its detail rows; the return flag alone
                // decides between the success and failure results.
                var flag = _commonService.ReservationSave("add", data);
                if (flag)
                {
                    #region 客户通过微信公众号提交的预定可能会没有创建预订客户档案
                    // The guest-profile step runs only after a successful save, and its outcome
                    // never changes the success result returned below.
                    try
                    {
                        byte[] ReservationModelData = SerializationHelper.SerializeObjectToBytes(data);
                        // The background task converts the booker into a frequent guest through
                        // the IVipMember proxy at the configured server address, logs whether it
                        // worked, and logs any exception instead of rethrowing.
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                var curReservationModel = SerializationHelper.DeserializeObjectFromBytes<ReservationModel>(ReservationModelData);
                                // The guest gets the current branch and Origin "2"; the other
                                // guest data is taken from the reservation model passed alongside
                                // it.
                                GuestModel g = new GuestModel();
                                g.Address = "";
                                g.BranchNo = ClientConfig.Current.BranchNo;
                                g.Sex = "";
                                g.Origin = "2";

                                IVipMember member = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                                var isSucceed = member.NewGuestToFrequentGuset(curReservationModel, g);
                                Logger.RecordString(string.Format("新客[{0}-{1}]转熟客{2}！", curReservationModel.BookingPerson, curReservationModel.AppointmentPhone, isSucceed ? "成功" : "失败"));
                            }
                            catch (Exception exp)
                            {
                                Logger.Error(exp);
                            }
                        });
                    }
                    catch
                    {

                    }
                    #endregion
                    return new APIResult() { State = true, Msg = "添加预定成功" };
                }
                else
                {
                    return new APIResult() { State = false, Msg = "添加预订失败！" };
                }
            }
            catch (Exception exp)
            {
                return new APIResult() { State = false, Msg = exp.Message };
            }

        }

        /// <summary>
        /// Saves a reservation without an advance-reminder time by passing null for
        /// showResInfoTime.
        /// </summary>
        public APIResult Reservation(string uuid, string tableNo, string resDate, string city, string resPresonName, string resPhone, string presonNum, string arriveDate, string saveDate, string operId, string memo, string marketerId = null)
        {
            return SaveReservation(uuid, tableNo, resDate, city, resPresonName, resPhone, presonNum, arriveDate, saveDate, operId, memo, marketerId, null);
        }

        /// <summary>
        /// 营销员预订：showResInfoTime 为提前提醒的分钟数
        /// </summary>
        public APIResult ReservationNew(string uuid, string tableNo, string resDate, string city, string resPresonName, string resPhone, string presonNum, string arriveDate, string saveDate, string showResInfoTime, string operId, string memo, string marketerId = null)
        {
            // Unlike Reservation, this overload takes showResInfoTime before operId, so callers
            // must keep that argument order when switching between the two.
            return SaveReservation(uuid, tableNo, resDate, city, resPresonName, resPhone, presonNum, arriveDate, saveDate, operId, memo, marketerId, showResInfoTime);
        }

        #region 转换本地预定单
        /// <summary>
        /// 将预约单转为开台信息
        /// 开台后自动取消此网上预定记录。
        /// </summary>
        /// <param name="uuid">手机IMEI</param>
        /// <param name="tableNo">预定的餐桌号</param>
        /// <param name="reservaNo">预约流水号</param>
        /// <param name="operId">操作员编码</param>
        /// <returns></returns>
        public APIResult ReservationOperTable(string uuid, string tableNo, string reservaNo, string operId)
        {
            try
            {
                // Looks the reservation up by id and table number; no rows means it does not exist
                // for that table.
                var data = _commonService.GetReservationListToMobileShopById(reservaNo, tableNo);
                if (data.Rows.Count == 0)
                {
                    return new APIResult() { State = false, Msg = "未能找到预定信息" };
                }
                // The reservation time comes from the first matching row; if it cannot be read as
                // a date, the table is not opened.
                var resTime = data.Rows[0]["ch_time"].TryDateTime();
                if (!resTime.HasValue)
                {
                    return new APIResult() { State = false, Msg = "预订信息丢失，无法获取预订时间，开台失败！" };
                }
                #region 获取预订就餐市别结束时间

                // Each dt_begin is reduced to its time of day and placed on today's date, so the
                // periods are compared with now as times within the current day.
                string sql = @" SELECT to_timestamp(to_char(now(),'yyyy-MM-dd ')|| to_char(dt_begin,'HH24:MI:SS'),'YYYY-mm-dd HH24:MI:SS.MS') as beginTime
				                FROM   selrofen_bt_bustype 
				                WHERE  to_timestamp( to_char(now(),'yyyy-MM-dd ')|| to_char(dt_begin, 'HH24:MI:SS'),'YYYY-mm-dd HH24:MI:SS.MS')<now()
				                ORDER by dt_begin desc limit 1";
                // Despite the name, this is the begin time of the latest meal period that has
                // already started today (its dt_begin put on today's date and before now). If no
                // meal period has started yet today, the latest one put on yesterday's date is used.
                var yesterdayLastDinnerTime = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text).TryDateTime();
                // Finds the start of the next meal period later today: the earliest dt_begin
                // placed on today's date that is after now.
                sql = @"SELECT to_timestamp(to_char(now(),'yyyy-MM-dd ')|| to_char(dt_begin,'HH24:MI:SS'),'YYYY-mm-dd HH24:MI:SS')
				        FROM selrofen_bt_bustype
				        WHERE to_timestamp( to_char(now(),'yyyy-MM-dd ')|| to_char(dt_begin, 'HH24:MI:SS'),'YYYY-mm-dd HH24:MI:SS')>now()
				        ORDER by dt_begin asc limit 1";
                var ensuingDinnerTime = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text).TryDateTime();
                if (!yesterdayLastDinnerTime.HasValue)
                {
                    sql = @"SELECT to_timestamp(to_char(now() - interval '1 day','yyyy-MM-dd ')|| to_char(dt_begin,'HH24:MI:SS'),'YYYY-mm-dd HH24:MI:SS') FROM selrofen_bt_bustype ORDER by dt_begin desc limit 1";
                    yesterdayLastDinnerTime = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text).TryDateTime();
                }
                if (!ensuingDinnerTime.HasValue)
                {
                    sql = @"SELECT to_timestamp(to_char(now() + interval '1 day','yyyy-MM-dd ')|| to_char(dt_begin,'HH24:MI:SS'),'YYYY-mm-dd HH24:MI:SS') FROM selrofen_bt_bustype ORDER by dt_begin asc limit 1";
                    ensuingDinnerTime = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text).TryDateTime();
                }
                // Both meal-period bounds are required. After the last period of the day has
                // started, the first period start put on tomorrow's date is used as the next start.
                if (!yesterdayLastDinnerTime.HasValue || !ensuingDinnerTime.HasValue)
                {
                    return new APIResult() { State = false, Msg = "无法获取当前时间所属市别，请检查【总部系统--基础资料--市别设置】是否完成设置！" };
                }

                // Moving one second back turns the next period's start into the end of the current
                // period, so a next start at 17:00:00 gives 16:59:59.
                ensuingDinnerTime = ensuingDinnerTime.Value.AddSeconds(-1);

                #endregion

                #region 判断当前时间当前时间是否已过预订时间市别的结束时间

                // limit is the number of minutes the reservation is held; it stays 0 when the
                // column reads as null.
                double limit = 0;
                if (data.Rows[0]["ch_limit"] != null)
                {
                    limit = double.Parse(data.Rows[0]["ch_limit"].ToString());
                }
                DateTime minDate = resTime.Value.AddMinutes(limit);
                // Expired when reservation time plus limit is already past: a 12:00 reservation
                // held 30 minutes is rejected at 12:31.
                if (minDate.CompareTo(DateTime.Now) < 0)
                {
                    return new APIResult() { State = false, Msg = $"当前预订时间为[{resTime}]，仅可保留[{limit}]分钟，当前已过期，无法预订开台！" };
                }

                #endregion

                #region 判断预订的时间是否在当前时间所属的市别范围内
                // Only the upper bound is compared here; a reservation from earlier in the day is
                // limited only by the expiry check above. With the current period ending 16:59:59,
                // an 18:00 reservation is rejected.
                if (resTime.Value.CompareTo(ensuingDinnerTime.Value) > 0)
                {
                    return new APIResult() { State = false, Msg = $"当前时间不在预订市别时间范围内，请在[{ensuingDinnerTime}]后再预订开台！" };
                }
                #endregion

                // A person count that is not a valid integer throws here, and the catch returns
                // the message without opening the table.
                int resNum = Convert.ToInt32(data.Rows[0]["ch_reservationnum"].ToString());
                string resId = data.Rows[0]["int_id"].ToString();
                string markId = data.Rows[0]["vch_markerid"].ToString();
                string waiterId = data.Rows[0]["vch_waiterid"].ToString();
                string ch_remark = data.Rows[0]["ch_remark"].ToString();

                var service = new DinnerTableService();
                // The reservation id is appended after '^', so table A01 with id 57 becomes
                // "A01^57", and OpenTable receives it in that combined form with isReserve set.
                tableNo = tableNo + String.Format("^{0}", resId);
                var result = service.OpenTable(uuid, "", tableNo, resNum, ch_remark, operId, isReserve: true);
                // A failure from OpenTable is returned as it is, with its own message.
                if (!result.State)
                {
                    return result;
                }

                return new APIResult() { State = true, Msg = "操作成功" };
            }
            catch (Exception ex)
            {
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }

        public APIResult Wct3ReservationToLocalRes(string uuid, string wct3ResNo, string tableNo, string operId)
        {
            DataRow currentRow = null;
            try
            {
                // All rows are scanned without breaking, so if several rows share the ReserveId,
                // the last one is used.
                var tempYYTable = this._commonService.QueryWct3ConfirmReserveOrder("");
                foreach (DataRow dr in tempYYTable.Rows)
                {
                    if (dr["ReserveId"].ToString() == wct3ResNo)
                    {
                        currentRow = dr;
                    }
                }
                if (currentRow == null)
                {
                    return new APIResult { State = false, Msg = "未找到该预定单" };
                }

                // MarkerID and WaiterID come from operId, while Operid and CancelOperid below come
                // from the current client user.
                var data = new ReservationModel();
                data.MarkerID = operId;
                data.WaiterID = operId;
                data.AppointmentPhone = currentRow["ReservePhone"].ToString().Trim();//手机号
                data.BookingPerson = currentRow["ReserveName"].ToString().Trim();//预定人姓名
                data.Reservationnum = currentRow["ReserveNumber"].ToString().Trim();//预定人数
                // The meal period is matched by name against the trimmed ShiBie text; if no name
                // matches, FirstOrDefault yields null, reading Bustype throws, and the catch sends
                // a failure message.
                data.Bustype = this._commonService.QueryBusTypeList().Where(o => o.Name == currentRow["ShiBie"].ToString().Trim()).FirstOrDefault().Bustype;//就餐市别
                // Wct3 reservations converted here are always held for 60 minutes.
                data.Limit = 60;//预定保留分钟

                // The date and time texts are joined with a space and parsed; text that does not
                // parse throws into the catch below.
                data.Time = DateTime.Parse(currentRow["ReserveDateTime"].ToString().Trim() + " " + currentRow["ReserveTime"].ToString().Trim());//就餐时间
                data.State = "1";//预定状态（未就餐）
                data.Opertime = DateTime.Now;//操作时间
                data.Remark = currentRow["Remarks"].ToString().Trim();//备注信息

                data.Operid = ClientConfig.Current.CurrentClientUser.OperId;//预订人操作员编码
                // The openid is copied so that later notifications can reach the customer who
                // placed the Wct3 order.
                data.wx_openid = currentRow["wx_openid"] != null ? currentRow["wx_openid"].ToString().Trim() : "";

                data._ReservationDetailModelList = new List<ReservationDetailModel>();

                var reservationDetail = new ReservationDetailModel();
                reservationDetail.State = "1";
                reservationDetail.CancelOperid = ClientConfig.Current.CurrentClientUser.OperId;
                reservationDetail.CancelTime = DateTime.Parse("1900-01-01 00:00:00");
                reservationDetail.TableNo = tableNo;
                data._ReservationDetailModelList.Add(reservationDetail);

                // Saves the local reservation together with the Wct3 order id, so the local record
                // is tied to the order it came from.
                var flag = _commonService.Wct3ReservationSave("add", data, currentRow["ReserveId"].ToString().Trim());
                if (flag)
                {
                    //重新同步微餐厅3预订单的数量统计
                    if (NORVANIXHelper.GetWctReserveOrderCount != null)
                    {
                        NORVANIXHelper.GetWctReserveOrderCount();
                    }
                    //更新微餐厅3预订单按钮
                    if (NORVANIXHelper.ShoWctReserveOrderMessage != null)
                    {
                        NORVANIXHelper.ShoWctReserveOrderMessage();
                    }
                    // The model is serialized so the background task works on its own copy after
                    // this method returns.
                    var curRowData = SerializationHelper.SerializeObjectToBytes(data);
                    #region 客户通过微信公众号提交的预定可能会没有创建预订客户档案
                    // The task pushes the success message and links the guest profile only while
                    // ClientConfig.Current.IsOnLine is true; offline, it logs that both steps were
                    // skipped.
                    Task.Factory.StartNew(() =>
                    {
                        ReservationModel curReservationModel = SerializationHelper.DeserializeObjectFromBytes<ReservationModel>(curRowData);

                        try
                        {
                            if (ClientConfig.Current.IsOnLine)
                            {
                                //发送消息通知微餐厅3预订成功
                                var sendMessageModel = new WctMessageSendModel()
                                {
                                    wx_openid = curReservationModel.wx_openid,
                                    Type = "14",
                                    TemplateNo = "OPENTM417440100",
                                    Title = "预订结果通知",
                                    First = "您好，您已预订成功！",
                                    Keyword2 = "",
                                    Keyword3 = "预订成功",
                                    Keyword4 = curReservationModel.Time.ToString("yyyy-MM-dd HH:mm"),
                                    Remark = curReservationModel.Remark
                                };
                                // Builds the table list for Keyword2: for each detail row it uses
                                // the table name from AllTablesInfo when that is present and not
                                // blank, otherwise the table number. Entries are joined with ';'
                                // and the trailing ';' is trimmed, so A01 named Window plus A02
                                // gives "Window;A02".
                                string reverseTables = "";
                                if (curReservationModel._ReservationDetailModelList != null
                                    && curReservationModel._ReservationDetailModelList.Count > 0)
                                {
                                    var tableNos = curReservationModel._ReservationDetailModelList.ToList();
                                    tableNos.ForEach(r =>
                                    {
                                        var t = ClientConfig.Current.AllTablesInfo.Where(o => o.Tableno.Equals(r.TableNo)).FirstOrDefault();
                                        if (t != null && !string.IsNullOrWhiteSpace(t.Tablename))
                                        {
                                            reverseTables = reverseTables + t.Tablename + ";";
                                        }
                                        else
                                        {
                                            reverseTables = reverseTables + r.TableNo + ";";
                                        }
                                    });
                                }
                                sendMessageModel.Keyword2 = reverseTables.Trim(';');
                                sendMessageModel.Keyword4 = curReservationModel.Time.ToString("yyyy-MM-dd HH:mm");
                                CommonService.PushReserveOrderMessage(sendMessageModel);

                                //将本地餐厅端的预订客户档案和微信端的会员账户关联
                                GuestModel g = new GuestModel();
                                g.Address = "";
                                g.BranchNo = ClientConfig.Current.BranchNo;
                                g.Sex = "";
                                g.Origin = "2";

                                IVipMember member = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                                var isSucceed = member.NewGuestToFrequentGuset(curReservationModel, g);
                                Logger.RecordString(string.Format("新客[{0}-{1}]转熟客{2}！", curReservationModel.BookingPerson, curReservationModel.AppointmentPhone, isSucceed ? "成功" : "失败"));
                            }
                            else
                            {
                                Logger.RecordString($"【1.微餐厅3预订】由于断网，无法推送[{curReservationModel.wx_openid}]预订审核成功的消息！");
                                Logger.RecordString($"【2.微餐厅3预订】由于断网，无法执行新客[{curReservationModel.BookingPerson}-{curReservationModel.AppointmentPhone}]转熟客！");
                            }
                        }
                        catch (Exception exp)
                        {
                            Logger.Error(exp);
                        }
                    });
                    #endregion
                }
                else
                {
                    // When the save fails, the failure message is pushed on the calling thread
                    // before returning; Keyword4 includes seconds here, while the success message
                    // stops at minutes.
                    var sendMessageModel = new WctMessageSendModel()
                    {
                        wx_openid = data.wx_openid,
                        Type = "14",
                        TemplateNo = "OPENTM417440100",
                        Title = "预订结果通知",
                        First = "您好，您已预订失败！",
                        Keyword2 = "",
                        Keyword3 = "预订失败",
                        Keyword4 = data.Time.ToString("yyyy-MM-dd HH:mm:ss"),
                        Remark = data.Remark
                    };
                    // If this push throws, the outer catch logs the error and tries to send a
                    // second failure message built from currentRow.
                    CommonService.PushReserveOrderMessage(sendMessageModel);

                    return new APIResult { State = false, Msg = "预定失败" };
                }
            }
            catch (Exception ex)
            {
                // Logs the error, then tries to notify the customer; currentRow may still be null
                // here, and any error building or sending that message is swallowed so only the
                // failure result is returned.
                Logger.Error(ex);

                try
                {
                    var sendMessageModel = new WctMessageSendModel()
                    {
                        wx_openid = currentRow["wx_openid"] != null ? currentRow["wx_openid"].ToString().Trim() : "",
                        Type = "14",
                        TemplateNo = "OPENTM417440100",
                        Title = "预订结果通知",
                        First = "您好，您已预订失败！",
                        Keyword2 = "",
                        Keyword3 = "预订失败",
                        Keyword4 = currentRow["ReserveDateTime"].ToString().Trim() + " " + currentRow["ReserveTime"].ToString().Trim(),
                        Remark = currentRow["Remarks"].ToString().Trim()
                    };
                    try
                    {
                        CommonService.PushReserveOrderMessage(sendMessageModel);
                    }
                    catch
                    {

                    }
                }
                catch { }

                // The exception message is appended so the caller can see why the conversion
                // failed.
                return new APIResult { State = false, Msg = "预定失败:" + ex.Message };
            }
            // Reached only after a successful save; the background notification and guest linking
            // may still be running when this result is returned.
            return new APIResult { State = true, Msg = "操作成功" };
        }
        #endregion
    }
}
