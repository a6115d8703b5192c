/*
 * Handles table bookings for the POS web interface: creating and validating local bookings,
 * listing bookings and desk occupancy, cancelling bookings, copying wct3 bookings into local ones,
 * and opening a table from a booking. Each public method builds a query scoped to the logged-in
 * operator's tenant and branch from SysEnvironment, so a login must exist before any call. Results
 * go back in an SQLResult, and a non-empty ErrMessage is the failure signal the methods test for
 * each other. Both booking-creation paths run ValiateDesk before the insert and TotalReceipt after
 * it. ReservationOperTable checks the date and meal period, calls OpenTable, and only then marks
 * the booking completed.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// Every field below is created with the instance and only read afterwards, so one proxy
    /// instance serves all calls made on this object.
    /// </summary>
    public class WebReservationProxy : WebBaseMobileShopProxy
    {
        private DeskProxy deskProxy = new DeskProxy();
        private SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
        private DeskSubProxy deskSubProxy = new DeskSubProxy();

        /// <summary>
        /// Used only by OpenTable's multi-desk branch, to turn the operator id into the waiter of
        /// the new order.
        /// </summary>
        private OperatorDao m_operatorDao =  new OperatorDao();
        /// <summary>
        /// Used only by OpenTable's single-desk branch, which creates the order, looks up the
        /// operator and attaches the order to the desk through it.
        /// </summary>
        private WebDinnerTableProxy webDinnerTableProxy = new WebDinnerTableProxy();

        /// <summary>
        /// Merges items, calculates promotions, checks sell-outs and prints for both branches of
        /// OpenTable.
        /// </summary>
        private WebOrderProxy webOrderProxy = new WebOrderProxy();

        /// <summary>
        /// 获取基础信息
        /// </summary>
        private WebDownloadBaseDataProxy webDownloadBaseDataProxy = new WebDownloadBaseDataProxy();

        /// <summary>
        /// Rebinds a booking's deposit to the new order number when OpenTable opens a booking that
        /// has a deposit.
        /// </summary>
        DepositInfoProxy _depositproxy = new DepositInfoProxy();


        //付款码类型
        private string[] _paycode = new String[] { "ZFB", "WX", "SXP", "EF", "SXP_ALI", "SXP_WX", "CITICIB", "SXP_UNIONPAY", "SXYLP" };


        /// <summary>
        /// 取消预订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="reservaNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SQLResult<bool> CancelReservation(string uuid, string reservaNo, string operId,string reson)
        {
            // Data stays false on every early return, so callers can rely on Data only together
            // with an empty ErrMessage.
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                GLog.Instance.WriteLog("取消预订单CancelReservation:reservaNo：" + reservaNo + ",operId:" + operId + ",reson:" + reson, GLogEnum.POS_BUSSINESS);
                // The query asks only for bookings still in the booking state, so a booking that
                // is already voided or completed is reported as not found.
                var queryData = new DeskSubQuery();
                queryData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                queryData.Branchid = SysEnvironment.LoginData.OperatorData.BranchId;
                queryData.Desksubstate = DeskSubState.预订中;
                queryData.Timetype = TimeType.全部;
                // reservaNo must be the numeric booking id, the ReservaNo value from
                // QuerReservationListData's local branch; a non-numeric value throws here and the
                // catch returns the parse message.
                queryData.id = int.Parse(reservaNo);

                var desksubdatas = deskSubProxy.Select(queryData).Data;
                if ((desksubdatas == null) || (desksubdatas.Count < 1))
                {
                    result.Data = false;
                    result.ErrMessage = "没有找到对应的预定单！";
                    return result;
                }
                // The void state is set on the in-memory record before the deposit check; when a
                // deposit blocks the cancel, Update is never called, so nothing is stored.
                desksubdatas[0].Desksubstate = DeskSubState.已作废;
                //如果有押金，不能取消。
                if (desksubdatas[0].DepositAmount > 0)
                {
                    result.Data = false;
                    result.ErrMessage = "存在押金，请到前台处理，谢谢！";
                    return result;
                }
                // Only this Update stores the cancellation, and its ErrMessage decides between
                // failure and Data = true.
                var updateResult = deskSubProxy.Update(desksubdatas[0]);
                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                {
                    result.Data = false;
                    result.ErrMessage = updateResult.ErrMessage;
                    return result;
                }

                result.Data = true;
            }
            catch (Exception ex)
            {
                result.Data = false;
                result.ErrMessage = ex.Message;
            }

            return result;

        }
        /// <summary>
        /// 取消微餐厅3预订单
        /// </summary>
        public SQLResult<bool> CancelWct3Reservation(string uuid, string wct3ResNo, string operId, string reson)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                // The reason text is only written to the business log; it is not stored on the
                // booking.
                GLog.Instance.WriteLog("取消微餐厅3预订单CancelWct3Reservation:wct3ResNo：" + wct3ResNo + ",operId:" + operId + ",reson:" + reson, GLogEnum.POS_BUSSINESS);
                var queryData = new DeskSubQuery();
                queryData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                queryData.Branchid = SysEnvironment.LoginData.OperatorData.BranchId;
                queryData.Phone = "";
                queryData.Status = "1";//1-已预约 2-已失约 3-已完成 4-已取消
                // Only the first page of up to 1000 booked-status orders is fetched, so a booking
                // outside that page is reported as not found.
                PaginationResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.DeskSubData>> orderlistResult = deskSubProxy.GetOrderList(queryData, 1,1000);
                if ((orderlistResult.Data == null)||(orderlistResult.Data.Count < 1))
                {
                    result.Data = false;
                    result.ErrMessage = "没有找到对应的预订单!";
                    return result;
                }
                // wct3ResNo is matched against BillNo, and the first hit wins if several orders
                // share it.
                var ReservationData = orderlistResult.Data.Where(x => x.BillNo == wct3ResNo).FirstOrDefault();
                if (ReservationData == null)
                {
                    result.Data = false;
                    result.ErrMessage = "没有找到对应的预订单!";
                    return result;
                }

                // Only Status is filled in on this second query object; it is passed together with
                // the found booking to UpdateOrderStatus.
                var Operqueryresult = new DeskSubQuery();

                Operqueryresult.Status = "4";

                var statusResult = deskSubProxy.UpdateOrderStatus(ReservationData, Operqueryresult);
                // This checks the result from UpdateOrderStatus, so a failed status update is
                // reported.
                if (!string.IsNullOrEmpty(statusResult.ErrMessage))
                {
                    result.Data = false;
                    result.ErrMessage = statusResult.ErrMessage;
                    return result;
                }
                result.Data = true;
                // On success ErrMessage carries a confirmation text, so callers of this method
                // must test Data, not ErrMessage, to detect failure.
                result.ErrMessage = "取消成功!";
            }
            catch (Exception ex)
            {
                result.Data = false;
                result.ErrMessage = ex.Message;
            }

            return result;

        }

        /// <summary>
        /// 根据时段名称 获取对应的时段信息
        /// </summary>
        /// <param name="booktime">例如:【11:30 09：30 15:05】</param>
        /// <param name="shibielist"></param>
        /// <returns></returns>
        public ShiBie GetShiBieByBooktime(string booktime,List<ShiBie> shibielist)
        {
            // Linear scan that returns the first period whose timeArry contains the booking time,
            // for example "11:30" in a lunch period.
            foreach (var item in shibielist)
            {
                if (item.timeArry.Contains(booktime))
                {
                    return item;
                }
            }

            // With no match the first period is returned as a default; an empty list throws
            // ArgumentOutOfRangeException here.
            return shibielist[0];
        }

        /// <summary>
        /// 查询预定信息列表
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="querDate"></param>
        /// <param name="queryType"></param>
        /// <returns></returns>
        public SQLResult<List<object>> QuerReservationListData(string uuid, string querDate, string queryType)
        {
            SQLResult<List<object>> result = new SQLResult<List<object>>();
            try
            {
                List<object> resultList = new List<object>();
                // Only the exact value "wct" selects the wct3 orders; any other value, null
                // included, lists local bookings.
                if (queryType == "wct")
                {
                    DeskSubQuery _query = new DeskSubQuery();
                    _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    _query.Branchid = SysEnvironment.LoginData.OperatorData .BranchId;
                    _query.Phone = "";
                    _query.Status = "1";//1-已预约 2-已失约 3-已完成 4-已取消
                    // Same first-page limit of 1000 booked-status orders as the cancel path.
                    var orderlist= deskSubProxy.GetOrderList(_query, 1, 1000).Data;
                    // The period list is fetched once and reused for every order in the loop.
                    var shibielist= webDownloadBaseDataProxy.GetShiBieNew().Data;

                    // A null order list throws inside this call; the catch then sets ErrMessage
                    // and leaves Data unset.
                    orderlist.ForEach(x =>
                    {
                        // An order whose time matches no period still gets a name, the first
                        // period's, because of the fallback in GetShiBieByBooktime.
                        ShiBie shibie = GetShiBieByBooktime(x.SubDatetime, shibielist);
                        // Anonymous objects are used, so the property names here, spelling
                        // included, are the field names the caller receives.
                        resultList.Add(new
                        {
                            id = x.BillNo,
                            Date = x.SubDate,
                            Time = x.SubDatetime,
                            Mealtimetype = shibie.name,
                            PresonNum = x.SubNum,
                            Person = x.SubCustomer,
                            Phone = x.SubPhone,
                            Memo = x.Memo
                        });
                    });
                }
                else
                { 
                    DeskSubQuery _query = new DeskSubQuery();
                    _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    _query.Branchid = SysEnvironment.LoginData.OperatorData.BranchId;
                    _query.Desksubstate = DeskSubState.预订中;
                    _query.Timetype = TimeType.全部;
                    // With SubdateEqual ">=" and today's date in yyyy/MM/dd, only bookings for
                    // today or later are returned.
                    _query.SubdateEqual = ">=";
                    _query.Subdate = DateTime.Now.ToString("yyyy/MM/dd");
                    _query.BillNo = "";
                    var orderlist= deskSubProxy.Select(_query).Data;

                    orderlist.ForEach(x =>
                    {
                        resultList.Add(new
                        {
                            ReservaNo = x.DeskSubId,
                            BookTime = x.SubTime.ToString("yyyy-MM-dd HH:mm"),
                            PresonNum = x.SubNum,
                            Person = x.SubCustomer,
                            Phone = x.SubPhone,
                            TableNo = x.DeskIds,
                            Desks = x.DeskIds,
                            DropDeskName = x.DeskName,
                            ReservaState = x.Desksubstate == DeskSubState.预订中 ? "0" : x.Desksubstate== DeskSubState.已失约 ? "2" : x.Desksubstate == DeskSubState.已作废 ? "2" : x.Desksubstate == DeskSubState.已完成 ? "1" : x.Desksubstate == DeskSubState.已转单 ? "1" : "0",
                            Memo = x.Memo
                        });
                    });
                }
                result.Data = resultList;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 查询预定桌位信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="querDate"></param>
        /// <param name="busType"></param>
        /// <returns></returns>
        public SQLResult<List<object>> QuerReservationTableData(string uuid, string busType, string querDate)
        {
            SQLResult<List<object>> result = new SQLResult<List<object>>();
            try
            {
                List<object> resultList = new List<object>();
                DeskQuery deskquery = new DeskQuery();

                // "state-desks" with both attach flags set asks for desks together with their
                // orders and bookings, which the loop below reads through DeskSubdata.
                deskquery.Action = "state-desks";
                deskquery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                deskquery.IsAttachOrder = "1";

                // An empty busType means the current meal period from MealTimeModel; otherwise
                // busType must be the numeric TimeType value, and a non-numeric one throws into
                // the catch.
                deskquery.Timetype = (TimeType)Convert.ToInt32(
                    string.IsNullOrEmpty(busType) ? new MealTimeModel().GetMealTimeTypeByNow("", true) : busType);

                deskquery.IsAttachSubcrible = "1";
                deskquery.kind = "1";
                // querDate may be in any form DateTime.Parse accepts; it is normalised to
                // yyyy/MM/dd, and an unparsable value ends in the catch.
                deskquery .Subdate= DateTime.Parse(querDate).ToString("yyyy/MM/dd");

                var table = deskProxy.Select(deskquery).Data;

                table.ForEach(x =>
                {
                    // A desk with an attached booking is reported as State "1" with that booking's
                    // time and customer; a free desk is "0" with empty strings.
                    if (x.DeskSubdata != null)
                    {
                        resultList.Add(
                          new
                          {
                              TableNo = x.DeskId,
                              TableName = x.DeskName,
                              State = "1",
                              BookTime = x.DeskSubdata.SubDatetime,
                              Person = x.DeskSubdata.SubCustomer,
                              Areaid = x.AreaId
                          });

                    }
                    else
                    {
                        resultList.Add(
                            new
                            {
                                TableNo = x.DeskId,
                                TableName = x.DeskName,
                                State = "0",
                                BookTime = "",
                                Person = "",
                                Areaid = x.AreaId
                            });
                    }
                });

                result.Data = resultList;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 预定操作
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="presonNum"></param>
        /// <param name="resPresonName"></param>
        /// <param name="arriveDate"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SQLResult<bool> Reservation(string uuid, string tableNo, string resDate, string city, string resPresonName, string resPhone, string presonNum, string arriveDate, string saveDate, string operId, string memo, string marketerId, string showResInfoTime = "45")
        {
            SQLResult<bool> result = new SQLResult<bool>();

            // The request is logged before validation, so rejected bookings also appear in the
            // log.
            GLog.Instance.WriteLog("添加预订单:uuid:" + uuid + ",tableNo:" + tableNo + ",resDate:" + resDate + ",city:" + city + ",resPresonName:" + resPresonName +
                ",resPhone:" + resPhone + ",presonNum:" + presonNum + ",arriveDate:" + arriveDate + ",saveDate:" + saveDate + ",showResInfoTime:" + showResInfoTime + ",operId:" + operId + ",memo:" + memo +
                ",marketerId:" + marketerId, GLogEnum.POS_STANDARD);
            try
            {
                // A blank marketer id becomes "0" so that Convert.ToInt64 further down cannot fail
                // on it.
                if (string.IsNullOrWhiteSpace(marketerId))
                {
                    marketerId = "0";
                }
                // city is the numeric meal period; its span text is split on '-' into start and
                // end times, so a span without '-' or a non-numeric city throws into the catch.
                string city_Span = new MealTimeModel().GetMealTimeSpan(int.Parse(city));
                TimeSpan span = DateTime.Parse(city_Span.Split('-')[0]).TimeOfDay;
                TimeSpan end = DateTime.Parse(city_Span.Split('-')[1]).TimeOfDay;


                // The booking moment is the date part reformatted as yyyy-MM-dd plus arriveDate
                // with seconds appended, for example arriveDate "18:30" gives a time of
                // "18:30:00".
                resDate = Convert.ToDateTime(resDate).ToString("yyyy-MM-dd")+" "+ arriveDate+":00";

                // A booking moment earlier than now is rejected; a moment equal to now passes.
                if (global::System.DateTime.Compare(DateTime.Now, DateTime.Parse(resDate))>0) {
                    result.Data = false;
                    result.ErrMessage = "预订时间不能早于当前时间";
                    return result;
                }
                string presonName = resPresonName;
                // Trim is applied before the empty check, so a phone made only of spaces counts as
                // missing; the name and person count are not trimmed for this check.
                string phone = resPhone.Trim();
                string presonNumber = presonNum;
                if (string.IsNullOrEmpty(presonName) || string.IsNullOrEmpty(phone) ||   string.IsNullOrEmpty(presonNumber))
                {
                    result.Data = false;
                    result.ErrMessage = "请输入订餐人、预订电话和订餐人数";
                    return result;
                }
                // The phone must be exactly eleven digits: "13800000000" passes, while "138 0000
                // 0000" or a ten-digit number fails.
                Regex regex = new Regex(@"^\d{11}$");
                if (!regex.IsMatch(phone))
                {
                    result.Data = false;
                    result.ErrMessage = "请正确输入订餐电话!";
                    return result;
                }
                // Int32.Parse throws on a non-numeric count, which the catch returns as the error
                // message.
                if (Int32.Parse(presonNumber) > 999)
                {
                    result.Data = false;
                    result.ErrMessage = "订餐人数不超过999!";
                    return result;
                }

                List<DeskData> desks = new List<DeskData>();
                List<DepositInfoData> depositData = new List<DepositInfoData>();
                List<SaleItemData> FOTItemList = new List<SaleItemData>();
                string newDeskSubOrderNo = "";

                DeskQuery deskquery = new DeskQuery();

                deskquery.Action = "state-desks";
                deskquery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                deskquery.IsAttachOrder = "1";

                // tableNo must be a numeric desk id; the query asks for that one desk with its
                // orders and bookings attached.
                deskquery.DeskId = Convert.ToInt32(tableNo);
                deskquery.IsAttachSubcrible = "1";

                desks = deskProxy.Select(deskquery).Data;

                // Only a null list is rejected here.
                if (desks == null)
                {
                    result.Data = false;
                    result.ErrMessage = "没有找到对应的餐桌信息!";
                    return result;
                }
                // The next booking order number is taken before validation and becomes the new
                // booking's BillNo.
                newDeskSubOrderNo = new DeskSubProxy().SelectNextOrderNo();

                var  _deskSubData = new DeskSubData();

                _deskSubData.TenantId =SysEnvironment.LoginData.OperatorData.TenantId;
                _deskSubData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                _deskSubData.DeskList = desks;
                _deskSubData.SubCustomer = presonName.Trim(); 
                _deskSubData.SubNum = Int32.Parse(string.IsNullOrEmpty(presonNumber.Trim()) ? "0" : presonNumber.Trim());
                _deskSubData.SubPhone = resPhone.Trim();
                _deskSubData.Memo = (memo??"").Trim();
                // The same numeric city value used for the span above is stored as the booking's
                // meal period.
                _deskSubData.Mealtimetype = (TimeType)Int32.Parse(city);
                _deskSubData.LateTime = saveDate;
                _deskSubData.AdvanceTime = showResInfoTime;
                _deskSubData.SubTime = Convert.ToDateTime(resDate);
                _deskSubData.Desksubstate = DeskSubState.预订中;
                // The expiry is the booking time plus saveDate minutes and the show time is the
                // booking time minus showResInfoTime minutes: 18:30 with "30" and "45" gives an
                // expiry of 19:00 and a show time of 17:45. Both must be integer strings.
                _deskSubData.ExprieTime = _deskSubData.SubTime.AddMinutes(Int32.Parse(_deskSubData.LateTime));
                _deskSubData.ShowTime = _deskSubData.SubTime.AddMinutes(-Int32.Parse(_deskSubData.AdvanceTime));
                // Bookings made here never take a deposit: deposit checking is off, the deposit
                // list is empty and the input amount is zero.
                _deskSubData.CheckDeposit = false;

                _deskSubData.DepositList = depositData;


                _deskSubData.SubItemFlows = FOTItemList;
                // The item list was just created empty, so IsSubItem is false on this path.
                _deskSubData.IsSubItem = _deskSubData.SubItemFlows.Count > 0;

                _deskSubData.MarketerId = Convert.ToInt64(marketerId);
                Decimal decdepositInputAmount = 0;
                Decimal.TryParse("0", out decdepositInputAmount);
                _deskSubData.DepositInputAmount = decdepositInputAmount;

                _deskSubData.BillNo = newDeskSubOrderNo;

                // The conflict check runs before the insert; a desk already booked in the same
                // period and day returns its message and stops the insert.
                var validateResult = ValiateDesk(_deskSubData, city);

                if (!string.IsNullOrEmpty(validateResult.ErrMessage))
                {
                    result.Data = false;
                    result.ErrMessage = validateResult.ErrMessage;
                    return result;
                }

                SQLResult<DeskSubData> insertResult = deskSubProxy.Insert(_deskSubData);

                if (!string.IsNullOrEmpty(insertResult.ErrMessage))
                {
                    result.Data = false;
                    result.ErrMessage = insertResult.ErrMessage;
                }
                else
                {
                    // Starts the receipt print in the background; the notifications below do not
                    // wait for it.
                    this.TotalReceipt(_deskSubData);

                    if (!string.IsNullOrWhiteSpace(_deskSubData.SubPhone))
                    {
                        SmsMsgSend smsInfo = new SmsMsgSend();
                        smsInfo.Phone = _deskSubData.SubPhone;
                        smsInfo.MemberId = 0;
                        smsInfo.BranchId = _deskSubData.BranchId;
                        smsInfo.TenantId = _deskSubData.TenantId;
                        smsInfo.SMSCode = "SubscribeMessage";
                        smsInfo.Data = new SmsKey()
                        {
                            OrderNo = _deskSubData.BillNo,
                            BranchName = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchName,
                            DeskName=  _deskSubData.DeskName,
                        SubDate=  _deskSubData.SubDate + " " + _deskSubData.SubDatetime,
                        PeopleNumber=  _deskSubData.SubNum.ToString(),
                        name =  _deskSubData.SubCustomer,
                        phone =  _deskSubData.SubPhone,
                        TransactionDate=  DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                        };

                       // Template SMS first; only when it answers with the exact "reminder not
                       // enabled" text is a plain SMS with a built message sent instead.
                       var msgResult =  new WeChatMessageService().SendSMSForTemplate(smsInfo);

                        if (msgResult.ErrMessage == "提醒未开启")
                        {
                            SmsMessage message = new SmsMessage
                            {
                                Phone = _deskSubData.SubPhone,
                                SendTitle = "预订成功提醒",
                                Content = "尊敬的" + _deskSubData.SubPhone + "客户您好,您已成功预订门店(" + Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchName + ")的(" + _deskSubData.DeskName + ")餐位,就餐时间(" + _deskSubData.SubDate + " " + _deskSubData.SubDatetime + ")",
                                Remark = ""
                            };
                            new WeChatMessageService().SendSMS(message);

                        }
                    }

                    // Everything after the insert runs inside the same try, so an exception while
                    // notifying is reported as a failure although the booking is already stored.
                    MemberQuery mbquery = new MemberQuery();
                    mbquery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;

                    mbquery.Phone = phone;

                    // Members are looked up by the trimmed booking phone within the tenant.
                    var customerDataResult = new MemberDao().Select(mbquery);

                    //微信推送
                    if (customerDataResult.Data != null && customerDataResult.Data.Any())

                    {
                        // When several members share the phone, the one with the highest MemberId
                        // is notified.
                        var customerData = customerDataResult.Data.OrderByDescending(c => c.MemberId).FirstOrDefault();

                        GLog.Instance.WriteLog(string.Format("====预订推送微信_{0}", customerData.MemberId), GLogEnum.POS_STANDARD);

                        // Only a positive MemberId gets a WeChat message.
                        if (customerData.MemberId > 0)
                        {

                            WeChatMessage resData = new WeChatMessage()
                            {
                                MemberId = customerData.MemberId.ToString(),
                                TemplateType = 10,
                                Title = "预订结果通知",
                                First = "尊敬的" + phone + "客户您好，您的餐位已预订成功",
                                Keyword1 = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchName,
                                Keyword2 = _deskSubData.DeskName,
                                Keyword3 = "预订成功",
                                Keyword4 = resDate ?? "",
                                Remark = ""
                            };
															
                            var resultFlag =new WeChatMessageService().SendWeChatMessage(resData);
															
                            // The category message is a fallback used only when the template
                            // message returns Data false; a null result does not trigger it.
                            if (resultFlag != null && resultFlag.Data == false)
                            {
																	
                                WeChatMessage weCategorySendModel = new WeChatMessage()
                                {
                                    MemberId = customerData.MemberId.ToString(),
                                    TemplateType = 48132,
                                    thing1 = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchName + "(预订)",
                                    character_string2 = _deskSubData.BillNo + "(" + phone + ")",
                                    character_string6 = _deskSubData.DeskName,
                                    time5 = resDate ?? "",
                                };

                                GLog.Instance.WriteLog("预订通知类目消息发送：OrderNo:" + _deskSubData.BillNo + ","+phone+", weCategorySendModel:" + JsonConvert.SerializeObject(weCategorySendModel), GLogEnum.POS_RECEIPT);

                                new WeChatMessageService().SendWeChatCategoryMsg(weCategorySendModel);
                          
                             }
                             
                        }
                    }
                    // Success is reported whether or not any notification went out.
                    result.Data = true;
                    result.ErrMessage = "已预订" + _deskSubData.DeskName + "桌位成功！";
                }

            }
            catch (Exception ex)
            {
                result.Data = false;
                result.ErrMessage = ex.Message;
            }

            return result;
        }



        /// <summary>
        /// 预订开台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="reservaNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SQLResult<bool> ReservationOperTable(string uuid, string tableNo, string reservaNo, string operId,bool billPrint=true)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                // The lookup below uses reservaNo, the numeric local booking id, and not the
                // tableNo argument.
                GLog.Instance.WriteLog("预定单开台ReservationOperTable，tableNo：" + tableNo + "，reservaNo：" + reservaNo + "，operId:" + operId, GLogEnum.POS_BUSSINESS);
                var queryData = new DeskSubQuery();
                queryData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                queryData.Branchid = SysEnvironment.LoginData.OperatorData.BranchId;
                // Only bookings still in the booking state can be opened, so opening the same
                // booking twice finds nothing the second time.
                queryData.Desksubstate = DeskSubState.预订中;
                queryData.Timetype = TimeType.全部;
                queryData.id = int.Parse(reservaNo);

                var desksubdatas = deskSubProxy.Select(queryData).Data;
                if ((desksubdatas == null)|| (desksubdatas.Count<1))
                {
                    result.Data = false;
                    result.ErrMessage = "没有找到对应的预定单！";
                    return result;
                }
                var deskSubData = desksubdatas[0];
                // The date check uses the booked time, so a booking whose grace period runs past
                // midnight still opens on its booked date.
                if (string.Compare(deskSubData.SubTime.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"))!=0)
                {
                    // Data is left false on this and the following early returns.
                    result.ErrMessage = "不是预定日期不能开台！";
                    return result;
                }
                // Both the booked time and the current time are mapped to period codes with
                // GetTimeShibie; the table opens only when both fall into the same period.
                var reservationTime = GetTimeShibie(Convert.ToDateTime(deskSubData.SubTime).ToString("HH:mm"));
                var nowTime = GetTimeShibie(DateTime.Now.ToString("HH:mm"));
                if (string.IsNullOrEmpty(reservationTime))
                {
                    // An empty code on the booking side is treated as "0", the same code
                    // GetTimeShibie returns for a time before the first period.
                    reservationTime = "0";
                }
                if (reservationTime != nowTime)
                {
                    result.ErrMessage = "不是同一个市别，不能开台！";
                    return result;
                }

                // operId is passed as operator, marketer and waiter alike, and the bill and
                // booking numbers are left empty.
                var operTableResult = OpenTable(deskSubData, uuid, "", tableNo, deskSubData.SubNum, "", operId, operId, operId, "预定开台",billPrint);
                if (!string.IsNullOrEmpty(operTableResult.ErrMessage))
                {
                    result.ErrMessage = operTableResult.ErrMessage;
                    return result;
                }
                // The booking is marked completed only after the table opened successfully. The
                // update result is checked and a failed update is reported.
                deskSubData.Desksubstate = DeskSubState.已完成;
                var updateResult = deskSubProxy.Update(deskSubData);
                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                {
                    result.Data = false;
                    result.ErrMessage = updateResult.ErrMessage;
                    return result;
                }
                result.Data = true;
            }
            catch (Exception)
            {

                // Unlike the other public methods, exceptions here are rethrown to the caller
                // instead of being returned in ErrMessage.
                throw;
            }

            return result;

        }

        /// <summary>
        /// 微餐厅3预订单转成区域预定单
        /// </summary>
        public SQLResult<bool> Wct3ReservationToLocalRes(string uuid,string wct3ResNo, string tableNo, string operId)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                var queryData = new DeskSubQuery();
                queryData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                queryData.Branchid = SysEnvironment.LoginData.OperatorData.BranchId;
                queryData.Phone = "";
                queryData.Status = "1";//1-已预约 2-已失约 3-已完成 4-已取消

                // Same first-page limit of 1000 booked-status orders as the other wct3 paths.
                PaginationResult<List<DeskSubData>> orderlistResult = deskSubProxy.GetOrderList(queryData, 1, 1000);
                if ((orderlistResult.Data == null) || (orderlistResult.Data.Count < 1))
                {
                    result.Data = false;
                    result.ErrMessage = "没有找到对应的预订单!";
                    return result;
                }
                var wct3DeskSubData = orderlistResult.Data.Where(x => x.BillNo == wct3ResNo).FirstOrDefault();
                if (wct3DeskSubData == null)
                {
                    result.Data = false;
                    result.ErrMessage = "没有找到对应的预订单!";
                    return result;
                }
                List<DeskData> desks = new List<DeskData>();
                List<DepositInfoData> depositData = new List<DepositInfoData>();
                List<SaleItemData> FOTItemList = new List<SaleItemData>();

                DeskQuery deskquery = new DeskQuery();

                deskquery.Action = "state-desks";
                deskquery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                deskquery.IsAttachOrder = "1";

                deskquery.DeskId = Convert.ToInt32(tableNo);
                deskquery.IsAttachSubcrible = "1";

                desks = deskProxy.Select(deskquery).Data;

                if (desks == null)
                {
                    result.Data = false;
                    result.ErrMessage = "没有找到对应的餐桌信息!";
                    return result;
                }
                // Both sides use the fixed-width yyyy-MM-dd HH:mm format, so the string comparison
                // orders them by time; a booking for the current minute is still accepted.
                if (string.Compare(wct3DeskSubData.SubTime.ToString("yyyy-MM-dd HH:mm"), DateTime.Now.ToString("yyyy-MM-dd HH:mm")) < 0) {
                    result.Data = false;
                    result.ErrMessage = "已经过期微客宝预订单,不允许转!";
                    return result;
                }
                // The local meal period is derived from the booked time, since the wct3 order is
                // not given one here.
                var reservationTime = GetTimeShibie(Convert.ToDateTime(wct3DeskSubData.SubTime).ToString("HH:mm"));
           
                if (string.IsNullOrEmpty(reservationTime))
                {
                    reservationTime = "0";
                }

                var _deskSubData = new DeskSubData();

                _deskSubData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _deskSubData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                _deskSubData.DeskList = desks;
                _deskSubData.SubCustomer = wct3DeskSubData.SubCustomer;
                _deskSubData.SubNum = wct3DeskSubData.SubNum;
                _deskSubData.SubPhone = wct3DeskSubData.SubPhone;
                _deskSubData.Memo = wct3DeskSubData.Memo;
                // The period code must parse as a 16-bit integer before it is cast to TimeType; a
                // non-numeric code throws into the catch.
                _deskSubData.Mealtimetype = (TimeType)(Int32)Convert.ToInt16(reservationTime);
                // Converted bookings get a fixed 30-minute grace and 45-minute advance display, so
                // a 12:00 booking expires at 12:30 and shows from 11:15.
                _deskSubData.LateTime = "30";
                _deskSubData.AdvanceTime = "45";
                _deskSubData.SubTime = wct3DeskSubData.SubTime;
                _deskSubData.Desksubstate = DeskSubState.预订中;
                _deskSubData.ExprieTime = _deskSubData.SubTime.AddMinutes(Int32.Parse(_deskSubData.LateTime));
                _deskSubData.ShowTime = _deskSubData.SubTime.AddMinutes(-Int32.Parse(_deskSubData.AdvanceTime));
                _deskSubData.CheckDeposit = false;

                _deskSubData.DepositList = depositData;


                _deskSubData.SubItemFlows = FOTItemList;
                _deskSubData.IsSubItem = _deskSubData.SubItemFlows.Count > 0;
                Decimal decdepositInputAmount = 0;
                Decimal.TryParse("0", out decdepositInputAmount);
                _deskSubData.DepositInputAmount = decdepositInputAmount;

                // The local booking keeps the wct3 bill number, and this same object is later
                // passed to UpdateOrderStatus.
                _deskSubData.BillNo = wct3DeskSubData.BillNo;

                // The period is turned back into its numeric string, because ValiateDesk parses
                // its second argument with Convert.ToInt32.
                var validateResult = ValiateDesk(_deskSubData,((Byte)(int)_deskSubData.Mealtimetype).ToString());

                if (!string.IsNullOrEmpty(validateResult.ErrMessage))
                {
                    result.Data = false;
                    result.ErrMessage = validateResult.ErrMessage;
                    return result;
                }

                SQLResult<DeskSubData> insertResult = deskSubProxy.Insert(_deskSubData);

                if (!string.IsNullOrEmpty(insertResult.ErrMessage))
                {
                    result.Data = false;
                    result.ErrMessage = insertResult.ErrMessage;
                    return result;
                }
                else
                {
                    // Starts the receipt print in the background; the status update below does not
                    // wait for it.
                    TotalReceipt(_deskSubData);
                    result.Data = true;
                    result.ErrMessage = "微餐厅3订单转成本地预订单成功！";
                }

                // The remote order is set to status 2 only after a successful insert; a failed
                // insert returns before this.
                var operqueryData = new DeskSubQuery();
                operqueryData.Status = "2";
                // The return value of this update is not inspected, so result stays successful
                // whatever it returns.
                deskSubProxy.UpdateOrderStatus(_deskSubData, operqueryData);

            }
            catch (Exception ex)
            {
                result.Data = false;
                result.ErrMessage = ex.Message;
            }

            return result;

        }



        /// <summary>
        /// Opens a table for a booking. A booking with more than one desk builds a multi-desk order
        /// here with the first desk as master; a single-desk booking goes through
        /// webDinnerTableProxy. In both branches the booked items replace the order's items before
        /// merging, promotion and sell-out checks, and the order is printed last. deskSubData is
        /// read right away, so it must not be null.
        /// </summary>
        public SQLResult<bool> OpenTable(DeskSubData deskSubData, string uuid, string billno, string tableNo, Int32 preson, string bookNo, string operId, string markid, string waiter, string memo,bool billPrint=true)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                if (deskSubData.DeskList.Count > 1)
                {
                    List<DeskData> oldcorrlationdesk = null;
                    if (deskSubData.DeskList.Count > 1)
                    {
                        // Every desk except those sharing the first desk's DeskId becomes an
                        // associated desk.
                        oldcorrlationdesk = deskSubData.DeskList.Where(f => f.DeskId != deskSubData.DeskList[0].DeskId).ToList();
                    }
                    // The first desk of the booking is always the master of the new order.
                    DeskData _masterDesk = deskSubData.DeskList[0];
                    _masterDesk.IsMaster = "1";
                    SaleOrderData _order = null;
                    _order = CreateInitOrder();
                    if (_order == null)
                    {
                        // This path returns an error result when no initial order can be
                        // created.
                        result.Data = false;
                        result.ErrMessage = string.Format("生成订单[{0}]错误", billno);
                        return result;
                    }

                    _order.FromType = OrderFromType.后台POS;
                    _order.State = OrderState.P已点份待下单;
                    _order.AuxState.ModifyStatus = "add";
                    _order.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    _order.ConsumerCount = preson;

                    _order.DeskMode = DeskMode.正常版;
                    _order.SeatNum = 0;
                  
                    // Items already submitted as held orders keep that state; every other item is
                    // marked as printed once.
                    foreach (var item in _order.ItemList)
                    {
                        item.ProgressState = item.ProgressState == SaleItemProgressStatus.挂单提交 ? SaleItemProgressStatus.挂单提交 : SaleItemProgressStatus.打印一次;
                    }
                   
                    // This is a reference comparison, and the list holds only desks with a
                    // different DeskId, so every associated desk gets IsMaster "0".
                    foreach (var corrlationdesk in oldcorrlationdesk)
                    {
                        if (corrlationdesk != _masterDesk)
                        {
                            corrlationdesk.IsMaster = "0";
                        }
                    }
                    if (!oldcorrlationdesk.Exists(f => f.DeskId == _masterDesk.DeskId))
                    {
                        // Because the filter above dropped every desk with the master's DeskId,
                        // the master is put back at index 0 and becomes the first desk of the
                        // order.
                        oldcorrlationdesk.Insert(0, _masterDesk);
                    }

                    // Desks the fresh order already carries are added only when the master desk
                    // has no child desks and no master desk of its own.
                    if (_order != null && !deskSubData.DeskList[0].IsExistChildDesk && deskSubData.DeskList[0].MasterDesk == null)
                    {
                        foreach (var link in _order.DeskList)
                        {
                            if (!oldcorrlationdesk.Exists(f => f.DeskId == link.DeskId))
                            {
                                oldcorrlationdesk.Add(link);
                            }
                        }
                    }
                 
                    // For each desk of the fresh order that did not end up in the final list, that
                    // desk's master-desk orders are loaded by desk name; each gets its first desk
                    // flagged as master and is saved and recalculated.
                    foreach (var removedesk in _order.DeskList)
                    {
                        if (!oldcorrlationdesk.Exists(f => f.DeskId == removedesk.DeskId))
                        {
                            SaleOrderQuery _query = new SaleOrderQuery();

                            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                            _query.CardNo = removedesk.DeskName;
                            _query.IsAttachItems = "1";
                            _query.IsAttachMemberInfo = "1";
                            _query.IsAttachDesks = "1";
                            _query.IsAscOrderBy = "1";
                            var orderdatas = new DeskProxy().SelectMasterDeskOrders(_query).Data;
                            if (orderdatas.Count > 0)
                            {
                                foreach (var orderdata in orderdatas)
                                {
                                    orderdata.DeskList[0].IsMaster = "1";
                                    var upRes = saleOrderProxy.Update(orderdata, true);
                                    this.refreshOrder(upRes.Data);
                                }
                            }
                        }
                    }
                 
                    // The waiter is set only when the operator lookup succeeds; otherwise the
                    // order keeps whatever waiter it was created with.
                    SQLResult<OperatorData> operatorData = m_operatorDao.Select(0, operId, SysEnvironment.LoginData.OperatorData.TenantCode);
                    if (operatorData != null && string.IsNullOrEmpty(operatorData.ErrMessage) && operatorData.Data != null)
                    {
                        OperatorData oData = operatorData.Data;
                        _order.WaiterId = oData.Id;
                    }
                    _order.DeskList = oldcorrlationdesk;

                    if (deskSubData != null && deskSubData.DepositAmount > 0)
                    {
                      // The deposit is rebound to the new order number using all order desk names
                      // joined by commas, and a failure stops the opening before anything is
                      // saved.
                      var depositBillNoUpdResult=  _depositproxy.UpdateBillNo(String.Join(",", _order.DeskList.Select(f => f.DeskName)), _order.OrderNo, deskSubData.BillNo);

                        if (!string.IsNullOrEmpty(depositBillNoUpdResult.ErrMessage))
                        {
                            result.ErrMessage = depositBillNoUpdResult.ErrMessage;
                            return result;
                        }
                    }

                    if (deskSubData != null)
                    {
                        // Items ordered with the booking replace the order's items only when there
                        // are any.
                        deskSubData = deskSubProxy.AttachSubItemFlow(deskSubData);

                        if (deskSubData.SubItemFlows.Count > 0)
                        {
                            _order.ItemList = deskSubData.SubItemFlows;
                        }
                    }

                    // The merged list is used only for the sell-out check below; promotion, save
                    // and print work on the order's own item list.
                    var mergeResult = webOrderProxy.MergeItemList(_order.ItemList);
                    if (!string.IsNullOrEmpty(mergeResult.ErrMessage))
                    {
                        result.Data = false;
                        result.ErrMessage = mergeResult.ErrMessage;
                        return result;
                    }

                    List<SaleItemData> itemDatas = mergeResult.Data;

                    //计算促销
                    var calPromoResult = webOrderProxy.CalculatePromotion(_order);

                    if (!string.IsNullOrEmpty(calPromoResult.ErrMessage))
                    {
                        result.ErrMessage = calPromoResult.ErrMessage;
                        return result;
                    }

                  var stResult= webOrderProxy.IsItemsSellOut(itemDatas);
                    if (!string.IsNullOrEmpty(stResult.ErrMessage))
                    {
                        result.ErrMessage = stResult.ErrMessage;
                        return result;
                    }

                    // The order is saved before the desk states change, so a failed desk update
                    // leaves a saved order behind.
                    var saveResult = saleOrderProxy.Save(_order, true, true);
                    if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                    {
                        result.ErrMessage = saveResult.ErrMessage;
                        return result;
                    }

                    var deskProxy = new DeskProxy();
                    // All desks of the order are set to in use with the current time as the start
                    // time.
                    var updataresult = deskProxy.UpdataState(_order.DeskList, DeskState.使用中, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (!string.IsNullOrEmpty(updataresult.ErrMessage))
                    {
                        result.ErrMessage = updataresult.ErrMessage;
                        return result;
                    }

                    // A multi-desk order with a desk id is recalculated, and the refreshed order
                    // replaces the saved data.
                    if (_order.DeskList.Count > 1 && _order.DeskId > 0)
                    {
                        saveResult.Data = refreshOrder(_order);
                    }
                    if (_order.AuxState.ModifyStatus == "add")
                    {
                        // The saved order is added to the master desk's own order list only for a
                        // newly added order.
                        _masterDesk.OrderList.Add(saveResult.Data);
                    }
                   
                    webOrderProxy.PrintOrder(_order, _order.ItemList, billPrint, operId, false, null);
                }
                else
                {

                    // The desk is looked up by its card number; the first match is used and no
                    // match ends with an error.
                    DeskData _digitTable = GetTableByCardNo(tableNo, "", "0").FirstOrDefault();
                    if (_digitTable == null)
                    {
                        result.Data = false;
                        result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", tableNo);
                        return result;
                    }
                    SaleOrderData _order = webDinnerTableProxy.CreateInitOrder("MP", billno);

                    if (_order == null)
                    {
                        result.Data = false;
                        result.ErrMessage = string.Format("生成订单[{0}]错误", billno);
                        return result;
                    }

                   
                                // Here the deposit is rebound using the desk names of the newly
                                // created order, and the failure is also logged.
                                if (deskSubData.DepositAmount > 0)
                                {
                                    var depositBillNoUpdResult = _depositproxy.UpdateBillNo(String.Join(",", _order.DeskList.Select(f => f.DeskName)), _order.OrderNo, deskSubData.BillNo);

                        if (!string.IsNullOrEmpty(depositBillNoUpdResult.ErrMessage))
                        {
                            result.Data = false;
                            result.ErrMessage = depositBillNoUpdResult.ErrMessage;
                            GLog.Instance.WriteLog(string.Format("DepositUpdate->:[{0}]", depositBillNoUpdResult.ErrMessage), GLogEnum.POS_STANDARD);
                            return result;
                        }
 

                                }

                                _order.ConsumerCount = preson;
                    var lstuserdata = webDinnerTableProxy.GetOperator(operId);
                     // The operator is matched by comparing UserId as text with operId; without a
                     // match the logged-in operator is used, and if there is none either,
                     // OperatorData stays null.
                     _order.OperatorData = lstuserdata.Find(f => f.UserId.ToString() == operId);
                    if (_order.OperatorData == null)
                    {
                        if (SysEnvironment.LoginData?.OperatorData != null)
                        {
                            _order.OperatorData = SysEnvironment.LoginData.OperatorData;
                        }
                    }
                    
                 
                    _order.Memo = memo;

                    deskSubData = deskSubProxy.AttachSubItemFlow(deskSubData);
                    if (deskSubData.SubItemFlows.Count > 0)
                    {
                        // Booked items take the order's tenant and branch and are shown collapsed,
                        // and the order is flagged as opened from a booking.
                        _order.ItemList = deskSubData.SubItemFlows;
                        _order.ItemList.ForEach(f =>
                        {
                            f.TenantId = _order.TenantId;
                            f.BranchId = _order.BranchId;
                            f.IsCollapsed = true;
                        });
                        _order.IsSubOpen = true;
                    }

                    var mergeResult = webOrderProxy.MergeItemList(_order.ItemList);
                    if (!string.IsNullOrEmpty(mergeResult.ErrMessage))
                    {
                        result.Data = false;
                        result.ErrMessage = mergeResult.ErrMessage;
                        return result;
                    }

                    List<SaleItemData> itemDatas = mergeResult.Data;

                    //计算促销
                    var calPromoResult = webOrderProxy.CalculatePromotion(_order);

                    if (!string.IsNullOrEmpty(calPromoResult.ErrMessage))
                    {
                        result.Data = false;
                        result.ErrMessage = calPromoResult.ErrMessage;
                        return result;
                    }

                    var stResult= webOrderProxy.IsItemsSellOut(itemDatas);
                    if (!string.IsNullOrEmpty(stResult.ErrMessage))
                    {
                        result.Data = false;
                        result.ErrMessage = stResult.ErrMessage;
                        return result;
                    }

                     // result is replaced by AddDesk's own result, so its ErrMessage decides
                     // whether printing happens.
                     result = webDinnerTableProxy.AddDesk(_order, _digitTable , null);


                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        result.ErrMessage = result.ErrMessage;
                        return result;
                    }

                    webOrderProxy.PrintOrder(_order, _order.ItemList, billPrint, operId, false, null);

                    result.Data = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either branch are logged in full and returned as the error
                // message.
                result.Data = false;
                result.ErrMessage = ex.Message;
                GLog.Instance.WriteLog(string.Format("WebReservationProxy_OpenTable异常：{0}", ex.ToString()), GLogEnum.POS_STANDARD);
            }
            return result;
        }

        /// <summary>
        /// 创建初次订单
        /// </summary>
        /// <returns></returns>
        private SaleOrderData CreateInitOrder()
        {
            SaleOrderProxy _proxy = new SaleOrderProxy();
            // A failed creation returns null rather than the error, so callers only know that
            // creation failed.
            var result= _proxy.CreateInitOrder(null, "MP");
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return null;
            }
            return result.Data;
        }

        private SaleOrderData refreshOrder(SaleOrderData _orderData)
        {
            SaleOrderProxy _proxy = new SaleOrderProxy();

            try
            {
               // If adding premiums fails, the order is returned unchanged and nothing is saved.
               var resresult = _proxy.AddPremium(_orderData);
                if (!string.IsNullOrEmpty(resresult.ErrMessage))
                {
                    return _orderData;
                }

                // The sale amount is rebuilt as the sum over items of real, attach, child attach
                // and child add-price amounts: one item with 20, 3, 2 and 1 gives 26.
                _orderData.SaleAmount = 0;

                foreach (var item in _orderData.ItemList)
                {
                    _orderData.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                }

                // The update result is ignored; the recalculated order is returned either way, and
                // exceptions are logged and swallowed.
                _proxy.Update(_orderData, true);

                return _orderData;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("FrmOpen->1:[{0}]", ex.Message), GLogEnum.POS_STANDARD);
                return _orderData;
            }
        }

        /// <summary>
        /// 获取预定的时段
        /// </summary>
        /// <param name="_time"></param>
        /// <returns></returns>
        private string GetTimeShibie(string _time) {
            // Walks the periods in list order and keeps the code of the last period whose start
            // time is not later than _time, stopping at the first later one; with starts 06:00,
            // 11:00 and 17:00, "12:30" gives the second code. A time before the first start, or an
            // empty list, gives "0". The result depends on the list being sorted by start time.
            List<IpadShibieData> list = webDownloadBaseDataProxy.GetAllShiBie().Data;
            
            string resultStr = "0";

            foreach (var item in list)
            {
                // Both times are put on the same fixed calendar day so that only the time of day
                // is compared.
                var refTime = Convert.ToDateTime("2021-03-02" + " " + _time);

                var comTime = Convert.ToDateTime("2021-03-02" + " " + item.time);

                if (DateTime.Compare(refTime, comTime) < 0) {
                    break;
                }

                resultStr = item.code;
            }

            return resultStr;

        }


        /// <summary>
        /// 检测预定桌位是否正常
        /// </summary>
        /// <param name="_deskSubData"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        private SQLResult<bool> ValiateDesk(DeskSubData _deskSubData, string city)
        {
            // The conflict is reported through ErrMessage, which is what both callers test, while
            // Data is set to true in every case.
            SQLResult<bool> result = new SQLResult<bool>();

            result.Data = true;


            // Looks for bookings still in the booking state in the same meal period on the same
            // calendar day as the new booking.
            var queryData = new DeskSubQuery();
            queryData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId; 
            queryData.Branchid = SysEnvironment.LoginData.OperatorData.BranchId;
            queryData.Timetype = (TimeType)Convert.ToInt32(city);
            queryData.Desksubstate = DeskSubState.预订中;
            queryData.Subdate = _deskSubData.SubTime.Date.ToString("yyyy-MM-dd");
            Microsoft.Common.SQLResult<List<DeskSubData>> subdata = deskSubProxy.Select(queryData);

            // A null Data from Select throws here; both callers catch it and return the message.
            if (subdata.Data.Count > 0)
            {
                string deskname = "";
                foreach (var item in subdata.Data)
                {
                    foreach (var desk in item.DeskList)
                    {
                        // A desk counts as taken when another booking holds a desk with the same
                        // DeskId; desks of a booking with the same DeskSubId are ignored, so a
                        // booking does not conflict with itself.
                        if ((desk.DeskSubId != _deskSubData.DeskSubId) && (_deskSubData.DeskList.Exists(f => f.DeskId == desk.DeskId)))
                        {
                            deskname += desk.DeskName + ",";
                        }
                    }
                }
                if (!string.IsNullOrEmpty(deskname))
                {
                    result.Data = true;
                    // Every conflicting desk name is listed, each followed by a comma.
                    result.ErrMessage = "该时间段桌台" + deskname + "已有预订信息，不能再次预订";
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// 打印预订小票
        /// </summary>
        /// <param name="deskSubData"></param>
        public void TotalReceipt(DeskSubData deskSubData)
        {
            // The print runs on a task the caller does not wait for, so the caller returns before
            // printing finishes and exceptions thrown in the task never reach the caller's
            // try/catch.
            Task.Factory.StartNew(() =>
            {
                SaleOrderData orderData = deskSubProxy.ConvertToSaleOrder(deskSubData);
                PrintTemplate template = new PrintTemplate();
                template.PrintTotalReceipt(orderData, orderData.ItemList,false,false,false,1, OrderFromType.DeskSub, "总单");
            });
        }

    }
}
