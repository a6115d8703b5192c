/*
 * Handles takeout orders waiting on a return decision: it lists them for the app, agrees to a
 * return, or rejects one, and also posts a code to a web endpoint. The agree and reject methods
 * reload the pending rows from _uTmpOrderdishQuService, reshape them with GetWaitReturnList, and
 * find the bill. They then stop if the online platform has already rejected or agreed, and call
 * NORVANIXHelper.TakeOutOper for the EL, BD or MT prefixes before changing anything locally.
 * Agreeing sets a local agree status to "1" first and sets it back to "0" on any later failure.
 * Partial returns build new order, checkout and togo records; whole returns go through
 * ReturnOrderOnline.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using EVMETOR.MobileShop.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.PGSQLServer;
using EVMETOR.Core.Utils;
using System.IO;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 外卖服务类 
    /// </summary>
    public partial class TakeOutService : ITakeOutService, IBaseBusiness
    {
        /// <summary>
        /// 请求WEB地址
        /// </summary>
        /// <returns></returns>
        private string GetWebInfo(string takeOut)
        {
            // The operation name is fixed; only the code and shop id vary between calls.
            string operation = "getpaycodeinfo";
            // WSTest starts as "true". If HidePara.ini is missing, the file is created with
            // WSTest=true, so a first run targets the test endpoint. Otherwise the stored value is
            // read, with "true" as its default.
            string WSTest = "true";
            if (!File.Exists(Application.StartupPath + @"\Data\HidePara.ini"))
            {
                IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + @"\Data\HidePara.ini");
            }
            else
            {
                WSTest = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + @"\Data\HidePara.ini");

            }

            // The shop id comes from the server's "wx_shopid" parameter. Its trimmed value goes
            // into the query string next to the trimmed code.
            ISystemInfoService _systemInfoService = ServiceProxy.Create<ISystemInfoService>(ClientConfig.Current.ServerAddress);
            string shopID = _systemInfoService.GetWXParameter("wx_shopid");
            string payUrl = string.Empty;
            // The comparison lower-cases the flag, so "True" or "TRUE" also picks the test
            // endpoint. Any other value, including an empty one, picks the live endpoint.
            if (WSTest.ToLower() == "true")
            {
                payUrl = "http://test-server.example/OperAtion/C?operation=" + operation + "&code=" + takeOut.Trim() + "&shopid=" + shopID.Trim();
            }    
            else
            {
                payUrl ="http://live-server.example/OperAtion/C?operation=" + operation + "&code=" + takeOut.Trim() + "&shopid=" + shopID.Trim();
            }
          
            // The POST body repeats the same trimmed code that is already in the query string, in
            // a single-quoted JSON-like form.
            string jsonPara = "{'code':'" + takeOut.Trim() + "'}";

            // These bytes are only used to supply the value of the length header below.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(jsonPara);
            // With no format arguments, string.Format returns payUrl unchanged, unless the text
            // contains braces, which make it throw FormatException.
            string url = string.Format(payUrl);

            // A keep-alive POST with content type application/text; the length goes in as a plain
            // header entry named ContentLength.
            var wReq = System.Net.WebRequest.Create(url) as System.Net.HttpWebRequest;
            wReq.Method = "POST";
            wReq.KeepAlive = true;
            wReq.Headers.Add("ContentLength", bytes.Length.ToString());
            wReq.ContentType = "application/text";

            //将请求数据写入流对象
            Stream reqStream = wReq.GetRequestStream();
            // Disposing the writer closes the request stream. That completes the body before
            // GetResponse is called.
            using (StreamWriter streamWriter = new StreamWriter(reqStream))
            {
                streamWriter.Write(jsonPara);
            }
            // HttpWebRequest.GetResponse throws WebException for non-success status codes. Nothing
            // here catches it, so it reaches the caller.
            var wRsp = wReq.GetResponse() as System.Net.HttpWebResponse;
            //获得响应的数据
            Stream repStream = wRsp.GetResponseStream();
            string retString = "";
            using (StreamReader streamReader = new StreamReader(repStream))
            {
                retString = streamReader.ReadToEnd();
            }
            // This removes every backslash and then at most one quote at each end, each checked on
            // its own. Example: the raw body "{\"a\":1}" with outer quotes becomes {"a":1}.
            // Backslashes inside real values are removed as well.
            retString = retString.Replace("\\", "");
            if (retString.StartsWith("\""))
            {
                retString = retString.Substring(1);
            }
            if (retString.EndsWith("\""))
            {
                retString = retString.Substring(0, retString.Length - 1);
            }

            return retString;
        }

        /// <summary>
        /// 调用第三方，记录日志来提供待退单以便APP调起
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public APIResult GetWaitReturnOrderData(string uuid)
        {
            // Pending-return rows for the current branch are fetched with empty filters and the
            // fixed arguments true and 24. The app gets exactly this list.
            IList<UTmpOrderdishQuModel> waitReturnUTmpOrderdishQuList = _uTmpOrderdishQuService.GetWaitReturnUTmpOrderdishQuList(ClientConfig.Current.BranchNo, "", "", true, 24);
            List<object> resultList = new List<object>();

            // A null list from the service still produces a successful result, with an empty Data
            // list.
            if (waitReturnUTmpOrderdishQuList != null)
            {
                waitReturnUTmpOrderdishQuList.ToList().ForEach(o =>
                {
                    // Each row becomes an anonymous object whose property names are the JSON keys
                    // sent out. For bill type "KB", orderNo is "0" and fullOrderNo is FullOrderno;
                    // otherwise both are Orderno. totalPrice treats a null Price or Num as 0.
                    // available and quantity use nullable arithmetic, so a null Back gives null.
                    // Example: Price 12, Num 3, Back 1 gives totalPrice 36, available 24, quantity
                    // 2. ChOrigin is the trimmed Origin, or else the first two characters of
                    // Billno.
                    object obj = new
                    {
                        billno = o.Billnoold,
                        orderNo = !string.IsNullOrWhiteSpace(o.BillType) && o.BillType.Trim().Equals("KB") ? "0" : o.Orderno,
                        fullOrderNo = !string.IsNullOrWhiteSpace(o.BillType) && o.BillType.Trim().Equals("KB") ? o.FullOrderno : o.Orderno,
                        takeOut = (object)null,
                        operDate = o.Operdate,
                        tableNo = o.Tableno,
                        people = o.People,
                        peisongfei = o.Peisongfei,
                        vchDiscount = 0m,
                        callMode = "1",
                        takeoutTime = o.Diningtime.HasValue ? o.Diningtime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "",
                        totalPrice = (o.Price.HasValue ? o.Price.Value : 0) * (o.Num.HasValue ? o.Num.Value : 0),
                        available = o.Price * (o.Num - o.Back),
                        quantity = o.Num - o.Back,
                        address = o.Address,
                        realAddress = o.Address,
                        contact = o.Contact,
                        mobile = o.Mobile,
                        diningTime = o.Diningtime.HasValue ? o.Diningtime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "尽快送达",
                        accountPaid = o.Payflag,
                        note = o.Note,
                        discountMemo = o.DiscountMemo,
                        billTypeNo = o.BillType,
                        OrderCancelStatus = o.OrderCancelStatus,
                        ChOrigin = !string.IsNullOrWhiteSpace(o.Origin) && !string.IsNullOrWhiteSpace(o.Origin.Trim()) ? o.Origin.Trim() : o.Billno.Substring(0, 2),
                        Upflag = o.Upflag,
                        OrderType = o.OrderType
                    };
                    // Rows keep the order the service returned them in. The anonymous shape is
                    // built fresh for each row, so every row carries the same keys.
                    resultList.Add(obj);
                });
            }

            // The whole outgoing list is serialized into the mobile shop log on every call, before
            // the result is returned.
            Logger.WriteMobileShopLog(JsonConvert.SerializeObject(resultList));
            return new APIResult() { State = true, Data = resultList };
        }

        /// <summary>
        /// 待退单操作：同意退单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult WaitReturnAgreeOperation(string uuid, string billno, string orderNo, string operId)
        {
            // Connection-error display is turned off only around the probe. If CheckConnection
            // throws, the flag is left false, because there is no finally block.
            Logger.IsShowConnectError = false;
            bool isOnLine = CommonService.CheckConnection();
            Logger.IsShowConnectError = true;
            // Going offline returns before any data is read or any platform call is made.
            if (!isOnLine)
                return new APIResult { State = false, Msg = "待退单操作必须联网处理！" };

            // The pending list is fetched again on each call, so the decision uses current data
            // rather than the list the app last showed.
            IList<UTmpOrderdishQuModel> waitReturnUTmpOrderdishQuList = _uTmpOrderdishQuService.GetWaitReturnUTmpOrderdishQuList(ClientConfig.Current.BranchNo, "", "", true, 24);

            // ToList is called on the service result without a null check, unlike
            // GetWaitReturnOrderData, so a null list throws here.
            var waitReturnList = GetWaitReturnList(waitReturnUTmpOrderdishQuList.ToList());
            // The given billno matches either the local bill number (ChBillno, exact) or the
            // online bill number (ChBillnoOnLine, compared trimmed). Only the first match,
            // list[0], is used from here on.
            var list = waitReturnList.Where(o => o.ChBillno == billno || o.ChBillnoOnLine.Trim() == billno.Trim()).ToList();
            if (list == null || list.Count < 1)
                return new APIResult { State = false, Msg = "未找到需要退单的单据，请刷新再试" };

            CommonService commService = new CommonService();
            // Four checks run in order: online rejected, KB rejected, online agreed, KB agreed. A
            // match on any of them stops the request before the platform is contacted. The agreed
            // cases are left to the background processing that the messages mention.
            if (_uTmpOrderdishQuService.IsOnLineRejectedOrder(ClientConfig.Current.BranchNo, list[0].ChBillnoOnLine))
                return new APIResult { State = false, Msg = "当前订单已被线上平台拒绝退单，请刷新后重新选择单据！" };
            if (commService.IsKbOnLineRejectedOrder(list[0].ChBillnoOnLine))
                return new APIResult { State = false, Msg = "当前订单已被线上平台拒绝退单，请刷新后重新选择单据！" };
            if (_uTmpOrderdishQuService.IsOnLineAgreedOrder(ClientConfig.Current.BranchNo, list[0].ChBillnoOnLine))
                return new APIResult { State = false, Msg = "当前订单已被线上平台同意退单，其由后台线程处理中，请刷新后重新选择单据！" };
            if (commService.IsKbOnLineAgreedOrder(list[0].ChBillnoOnLine))
                return new APIResult { State = false, Msg = "当前订单已被线上平台同意退单，其由后台线程处理中，请刷新后重新选择单据！" };


            var orderStatus = list[0];
            // A user cancellation request sets the online status to "2" and returns at once. It
            // skips the platform call and all return records. A null OrderCancelStatus throws
            // here.
            if (orderStatus.OrderCancelStatus.Equals("用户申请取消"))
            {
                if (_uTmpOrderdishQuService.UpdateOnLineOrderStatus(orderStatus, ClientConfig.Current.BranchNo, "2"))
                {
                    return new APIResult { State = true, Msg = "订单取消成功" };
                }
                else
                {
                    return new APIResult { State = false, Msg = "订单取消失败" };
                }
            }

            // KB-origin entries are looked up by their local bill number through CommonService.
            // All others are looked up by the trimmed online bill number within the branch, or by
            // "" when that number is blank.
            UTmpOrderdishQuModel orderModel = null;
            if (!string.IsNullOrWhiteSpace(orderStatus.ChOrigin) && orderStatus.ChOrigin.Trim().Equals("KB"))
            {
                orderModel = commService.GetKbUTmpOrderdishQuByOldBillNo(orderStatus.ChBillno.Trim());
            }
            else
            {
                orderModel = _uTmpOrderdishQuService.GetUTmpOrderdishQuByBillno(ClientConfig.Current.BranchNo, string.IsNullOrWhiteSpace(orderStatus.ChBillnoOnLine) ? "" : orderStatus.ChBillnoOnLine.Trim());
            }
            if (orderModel == null)
                return new APIResult { State = false, Msg = string.Format("单号：{0}未找到线上订单", orderStatus.ChBillno) };

            // The platform is called only when BillType is not "KB" and the online bill number
            // starts with EL, BD or MT. Any other prefix goes straight to local processing without
            // a platform call.
            if (string.IsNullOrWhiteSpace(orderModel.BillType) || !orderModel.BillType.Trim().Equals("KB"))            
            {
                string headStr = orderModel.Billno.Substring(0, 2);
                if (headStr.Equals("EL") || headStr.Equals("BD") || headStr.Equals("MT"))
                {
                    // The request asks for "ConfirmReturnOrder", passing the platform order
                    // number, the branch and the two-letter prefix.
                    var result = NORVANIXHelper.TakeOutOper.Invoke(orderModel.Orderno, ClientConfig.Current.BranchNo, headStr, "ConfirmReturnOrder", string.Empty);
                    if (result == null)
                    {
                        return new APIResult { State = false, Msg = "待退单：" + orderModel.Billnoold + "同意退单失败！" };
                    }
                    else
                    {
                        // Only the ErrorCode strings "Sucess" and "AlreadyRefund" count as
                        // success. A null result, a null code or any other code returns failure,
                        // with the platform's ErrorMessage added when it is present.
                        if (result.ErrorCode == null || (!result.ErrorCode.Equals("Sucess") && !result.ErrorCode.Equals("AlreadyRefund")))
                        {
                            if (string.IsNullOrEmpty(result.ErrorMessage))
                                return new APIResult { State = false, Msg = "待退单：" + orderModel.Billnoold + "同意退单失败！" };
                            else
                                return new APIResult { State = false, Msg = string.Format("待退单：{0}同意退单失败，原因：{1}！", orderModel.Billnoold, result.ErrorMessage) };
                        }
                        else
                        {
                            // For "AlreadyRefund", the row is marked through
                            // UpdateOnLineOrderStatusForReturnFail with true. Local processing
                            // then continues exactly as on success.
                            if (result.ErrorCode.Equals("AlreadyRefund"))
                            {
                                _uTmpOrderdishQuService.UpdateOnLineOrderStatusForReturnFail(orderModel.Billno.Trim(), ClientConfig.Current.BranchNo, true);
                            }
                        }
                    }
                }
            }

            #region 添加部分退单相关
            // An ApplyType of "Part", compared case-insensitively in the current culture, takes
            // the partial-return path. Anything else, including blank, takes the whole-order path
            // below.
            if (!string.IsNullOrWhiteSpace(orderStatus.ApplyType)
                && orderStatus.ApplyType.Equals("Part", StringComparison.CurrentCultureIgnoreCase))
            {
                // The agree status is set to "1" before the new records are built. If a later step
                // fails below, it is set back to "0".
                bool updateReturnStatus = _uTmpOrderdishQuService.UpdateAgreeReturnStatusForPartRefund(orderModel.Orderno, ClientConfig.Current.BranchNo, "1", orderModel.Reason);
                // A failure to set the status to "1" is only logged; the partial return still goes
                // ahead.
                if (!updateReturnStatus)
                {
                    Logger.LogSystem("部分退单：调用同意退单接口成功，但是UpdateAgreeReturnStatus更新为1处理失败！");
                }

                #region  给部分退单生成新的退单的单号

                //1.生成退单点菜单新单号
                string newOrderNo = commService.GenerateNewNum(SheetType.Order);
                // By this point the platform has already agreed. On failure, only the local status
                // is set back to "0" before returning.
                if (string.IsNullOrEmpty(newOrderNo))
                {
                    Logger.LogSystem("WaitReturnAgreeOperation：退单生成新的开单单号失败！");
                    _uTmpOrderdishQuService.UpdateAgreeReturnStatusForPartRefund(orderModel.Orderno, ClientConfig.Current.BranchNo, "0", orderModel.Reason);
                    return new APIResult { State = false, Msg = "WaitReturnAgreeOperation：退单生成新的开单单号失败！" };
                }

                // Billnoold is overwritten with the new order number, so WriteBackPartRefundInfo
                // and the records built later all see the new number.
                orderModel.Billnoold = newOrderNo;

                //2.生成结算单新单号
                string newPayNo = commService.GenerateNewNum(SheetType.Checkout);
                // A missing checkout number is handled the same way as a missing order number: the
                // status goes back to "0" and the method returns.
                if (string.IsNullOrEmpty(newPayNo))
                {
                    Logger.LogSystem("WaitReturnAgreeOperation：退单生成新的结算单号失败！");
                    _uTmpOrderdishQuService.UpdateAgreeReturnStatusForPartRefund(orderModel.Orderno, ClientConfig.Current.BranchNo, "0", orderModel.Reason);
                    return new APIResult { State = false, Msg = "WaitReturnAgreeOperation：退单生成新的结算单号失败！" };
                }

                // Payno is also replaced before the write-back, so the saved return information
                // carries both new numbers.
                orderModel.Payno = newPayNo;

                #endregion

                // If the write-back fails, the status is set back to "0" and the method returns.
                bool writeBackRes = _uTmpOrderdishQuService.WriteBackPartRefundInfo(orderModel, ClientConfig.Current.BranchNo);
                if (!writeBackRes)
                {
                    _uTmpOrderdishQuService.UpdateAgreeReturnStatusForPartRefund(orderModel.Orderno, ClientConfig.Current.BranchNo, "0", orderModel.Reason);
                    return new APIResult { State = false, Msg = "待退单：同意退单失败！" };
                }

                // This is always true here, because a false result already returned above.
                if (writeBackRes)
                {
                    #region "处理部分退单"
                    // The order master for the return bill uses the new order number. Busmode and
                    // Business are "3", and Bustype comes from the current time slot.
                    OrderMasterModel orderMaster = new OrderMasterModel
                    {
                        Billno = newOrderNo,
                        Busmode = "3",//Take Out
                        Business = "3",//Take Out
                        OperDate = DateTime.Now,
                        OperID = operId,
                        Bustype = commService.DetermineBusyType(null),//就算没联网，也应用当前的时段来计算
                    };
                    // For the MT, BD, EL and KB prefixes, compared upper-cased, the online number
                    // is filled in. KB uses the first 16 characters of FullOrderno, which throws
                    // if it is shorter. The others use Orderno plus DiscountMemo. Any other prefix
                    // leaves ChBillnoOnLine unset.
                    if (orderModel.Billno.ToUpper().Substring(0, 2) == "MT" || orderModel.Billno.ToUpper().Substring(0, 2) == "BD" || orderModel.Billno.ToUpper().Substring(0, 2) == "EL" || orderModel.Billno.ToUpper().Substring(0, 2) == "KB")
                    {
                        if (orderModel.Billno.ToUpper().Substring(0, 2) == "KB")
                        {
                            orderMaster.ChBillnoOnLine = orderModel.FullOrderno.Substring(0, 16);
                        }
                        else
                        {
                            orderMaster.ChBillnoOnLine = orderModel.Orderno;
                            orderMaster.DiscountMemo = orderModel.DiscountMemo;
                        }
                    }
                    // A single table is added. Person defaults to 1 when People is null. The
                    // dishes come from the matched pending entry, not from orderModel. Cost is
                    // Price × (Num − Back) with nulls read as 0, for example 10 × (5 − 2) = 30.
                    orderMaster.Tables.Add(new OrderTableModel
                    {
                        Billno = newOrderNo,
                        TableNo = orderModel.Tableno.Trim(),
                        Person = orderModel.People.HasValue ? orderModel.People.Value : 1,
                        OperID = operId,
                        DtOperdate = DateTime.Now,
                        OrderDishes = orderStatus.OrderDishList,
                        PayNo = "",
                        Upflag = "N",
                        ChOrigin = orderModel.Billno.ToUpper().Substring(0, 2),
                        Cost = (orderModel.Price.HasValue ? orderModel.Price.Value : 0) * ((orderModel.Num.HasValue ? orderModel.Num.Value : 0) - (orderModel.Back.HasValue ? orderModel.Back.Value : 0)),
                    });

                    // The main table number is taken from the single table just added.
                    orderMaster.MainTableno = orderMaster.Tables.First().TableNo.Trim();

                    //设置结账单中的信息
                    var computerName = orderStatus.OriginComputerName;
                    // The origin computer name is passed through CutString with a limit of 30
                    // before it is stored as Computer.
                    computerName = CommonService.CutString(computerName, 30, true);
                    // Discount starts as the negated num_disamt, and Calcuate then works on this
                    // checkout using the order master and the cash settings.
                    CheckoutMasterModel checkout = new CheckoutMasterModel
                    {
                        Billno = newOrderNo,
                        Tableno = orderModel.Tableno,
                        OperID = operId,
                        DtOperdate = DateTime.Now,
                        Discount = -orderModel.num_disamt,
                        Present = 0,//订单相关，非取消订单
                        MemberNo = orderModel.Memberno,
                        PayDiscount = 0,
                        State = "Y",
                        Computer = computerName,
                        PosNo = ClientConfig.Current.PosNo,
                        Gift = 0,
                        Giftflag = "N",
                        Upflag = "N",
                        DtDate = ClientConfig.Current.CurrentSettime,
                        GetFoodNo = orderModel.Getfoodno,
                    };
                    //酒水最低消费有的话，产生酒水账
                    checkout.Calcuate(orderMaster, _cashSetting);

                    // NumDiscount adds num_disamt back onto checkout.Discount, which started at
                    // −num_disamt. If Calcuate left Discount unchanged, the result is 0. The memo
                    // is the note prefixed with "#部分退单：", and ChWxpayno carries the platform order
                    // number.
                    UTogoModel togoMaster = new UTogoModel
                    {
                        ChBillno = newOrderNo,//应为点菜单号，03.05-结算单号取消该字段
                        NumCost = checkout.Cost,//消费金额，按照退单生成的结算金额
                        NumDiscount = checkout.Discount + orderModel.num_disamt,//全单折扣，按照退单生成的结算金额
                        NumPresent = checkout.Present,
                        NumBlotout = checkout.Wipe,//抹零
                        NumIntend = 0,//定金
                        VchTogoOperID = string.Empty,//外卖员
                        VchAddress = orderModel.Address,
                        VchPerson = orderModel.Contact,
                        VchTel = orderModel.Mobile,
                        VchOperID = operId,
                        DtOperdate = orderModel.Operdate,
                        DtOrderDate = DateTime.Now,
                        Diningtime = orderModel.Diningtime,//送出时间
                        ChPayflag = orderModel.Payflag,//是否支付标记
                        ChUpflag = "N",
                        VchMemo = "#部分退单："+ (string.IsNullOrWhiteSpace(orderModel.Note) ? "" : orderModel.Note),
                        VchMemberno = orderModel.Memberno,

                        ChWxpayno = orderModel.Orderno,
                        Allowance = checkout.Allowance,
                        WsFlag = "Y",
                        DaySeq = orderModel.DaySeq,
                        Getfoodno = orderModel.Getfoodno,
                        ChOrigin = orderModel.Billno.ToUpper().Substring(0, 2),//订单类型
                    };
                    //获取部分退单原单相关内容
                    var partRefundOrigiannlModel = _togoService.QueryPartRefundOriginalModel(orderModel.Orderno);
                    // The delivery operator is copied, trimmed, from the original record when one
                    // is found. Otherwise it stays empty.
                    if (partRefundOrigiannlModel != null)
                    {
                        togoMaster.VchTogoOperID = string.IsNullOrWhiteSpace(partRefundOrigiannlModel.VchTogoOperID) ? "" : partRefundOrigiannlModel.VchTogoOperID.Trim();
                    }
                    // The togo record gets the online number using the same prefix rules as the
                    // order master.
                    if (orderModel.Billno.ToUpper().Substring(0, 2) == "MT" || orderModel.Billno.ToUpper().Substring(0, 2) == "BD" || orderModel.Billno.ToUpper().Substring(0, 2) == "EL" || orderModel.Billno.ToUpper().Substring(0, 2) == "KB")
                    {
                        if (orderModel.Billno.ToUpper().Substring(0, 2) == "KB")
                        {
                            togoMaster.ChBillnoOnLine = orderModel.FullOrderno.Substring(0, 16);
                        }
                        else
                        {
                            togoMaster.ChBillnoOnLine = orderModel.Orderno;
                            togoMaster.DiscountMemo = orderModel.DiscountMemo;
                        }
                    }

                    // When there is no get-food number, one is made from "A" plus the last four
                    // characters of the new order number; a number ending "0123" gives "A0123".
                    // The order master then gets the same value, so both records agree.
                    if (string.IsNullOrEmpty(checkout.GetFoodNo))
                    {
                        checkout.GetFoodNo = "A" + checkout.Billno.Substring(checkout.Billno.Length - 4, 4);
                    }
                    orderMaster.GetFoodNo = checkout.GetFoodNo;

                    // This runs on the fully built order, checkout and togo objects and before
                    // PartRefund. Anything it sets on those same objects is carried into the save.
                    GenerateCheckoutInfoOne(orderModel, checkout, togoMaster, orderMaster, operId);

                    // If the save fails, the failure is logged and the status is set back to "0".
                    // A failed revert is logged separately before failure is returned.
                    bool partRefundRes = _togoService.PartRefund(orderMaster, togoMaster, checkout);
                    if (!partRefundRes)
                    {
                        Logger.LogSystem("WaitReturnAgreeOperation.PartRefund：部分退单处理失败！");

                        updateReturnStatus = _uTmpOrderdishQuService.UpdateAgreeReturnStatusForPartRefund(orderModel.Orderno, ClientConfig.Current.BranchNo, "0", orderModel.Reason);
                        if (!updateReturnStatus)
                        {
                            Logger.LogSystem("部分退单：UpdateAgreeReturnStatus更新为0处理失败！");
                        }
                        return new APIResult { State = false, Msg = "待退单：同意退单失败！" };
                    }
                    else
                    {
                        #region "打印厨房单--按设置打印厨房单"
                        // The kitchen ticket prints only after a successful save, and only when
                        // _generalSetting exists and WMReturnOrderKP is on. The togo record is
                        // passed in a one-item list with the flag true.
                        if (_generalSetting != null && _generalSetting.WMReturnOrderKP)
                        {
                            var tmpTogoMterList = new List<UTogoModel>();
                            tmpTogoMterList.Add(togoMaster);
                            KitchenPrintMethod(tmpTogoMterList, operId, true);
                        }
                        #endregion
                    }
                    #endregion
                }
            }
            #endregion
            else {
                // The whole-order path keys the status by the trimmed online bill number, while
                // the partial path keys it by Orderno. The status is set to "1" first, and a
                // failure here is only logged.
                bool updateReturnStatus = _uTmpOrderdishQuService.UpdateAgreeReturnStatus(orderModel.Billno.Trim(), ClientConfig.Current.BranchNo, "1", orderModel.Reason);
                if (!updateReturnStatus)
                {
                    Logger.LogSystem(string.Format("单据：{0}  调用同意退单接口成功，但是UpdateAgreeReturnStatus更新为1处理失败！", orderModel.Billno));
                }
                // ReturnOrderOnline does the local return. On failure the status is set back to
                // "0" and its result is returned unchanged, so the caller sees its message.
                var res = ReturnOrderOnline(orderModel, operId);
                if (!res.State)
                {
                    Logger.LogSystem(string.Format("[#]待退单ReturnOrder：  单据：{0}  同意退单接口调用成功，线下退单处理失败！", orderModel.Billno));
                    updateReturnStatus = _uTmpOrderdishQuService.UpdateAgreeReturnStatus(orderModel.Billno.Trim(), ClientConfig.Current.BranchNo, "0", orderModel.Reason);
                    if (!updateReturnStatus)
                    {
                        Logger.LogSystem(string.Format("整单退ReturnOrder：  单据：{0}   UpdateAgreeReturnStatus更新为0处理失败！", orderModel.Billno));
                    }
                    return res;
                }
            }

            // Both paths reach this point on success, including orders the platform reported as
            // "AlreadyRefund".
            return new APIResult { State = true, Msg = "待退单：同意退单成功！" };
        }

        /// <summary>
        /// 待退单操作：拒绝退单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult WaitReturnRejectOperation(string uuid, string billno, string orderNo, string operId)
        {
            // The same silent connectivity probe as in the agree operation; going offline returns
            // before any lookup.
            Logger.IsShowConnectError = false;
            bool isOnLine = CommonService.CheckConnection();
            Logger.IsShowConnectError = true;
            if (!isOnLine)
                return new APIResult { State = false, Msg = "待退单操作必须联网处理！" };

            IList<UTmpOrderdishQuModel> waitReturnUTmpOrderdishQuList = _uTmpOrderdishQuService.GetWaitReturnUTmpOrderdishQuList(ClientConfig.Current.BranchNo, "", "", true, 24);

            var waitReturnList = GetWaitReturnList(waitReturnUTmpOrderdishQuList.ToList());
            // Rejection matches only the local bill number exactly. Unlike agreeing, it does not
            // accept the online bill number.
            var list = waitReturnList.Where(o => o.ChBillno == billno).ToList();
            if (list == null || list.Count < 1)
                return new APIResult { State = false, Msg = "未找到需要退单的单据，请刷新再试" };

            var orderStatus = list[0];
            // Cancellation requests cannot be rejected. This is checked before the four
            // platform-state checks.
            if (orderStatus.OrderCancelStatus.Equals("用户申请取消"))
                return new APIResult { State = false, Msg = "不能拒绝用户申请取消订单" };

            CommonService commService = new CommonService();
            if (_uTmpOrderdishQuService.IsOnLineRejectedOrder(ClientConfig.Current.BranchNo, list[0].ChBillnoOnLine))
                return new APIResult { State = false, Msg = "当前订单已被线上平台拒绝退单，请刷新后重新选择单据！" };
            if (commService.IsKbOnLineRejectedOrder(list[0].ChBillnoOnLine))
                return new APIResult { State = false, Msg = "当前订单已被线上平台拒绝退单，请刷新后重新选择单据！" };
            if (_uTmpOrderdishQuService.IsOnLineAgreedOrder(ClientConfig.Current.BranchNo, list[0].ChBillnoOnLine))
                return new APIResult { State = false, Msg = "当前订单已被线上平台同意退单，其由后台线程处理中，请刷新后重新选择单据！" };
            if (commService.IsKbOnLineAgreedOrder(list[0].ChBillnoOnLine))
                return new APIResult { State = false, Msg = "当前订单已被线上平台同意退单，其由后台线程处理中，请刷新后重新选择单据！" };
            // Only entries whose status is "用户申请退单" are processed. Any other status skips
            // everything below and returns success without doing anything.
            if (orderStatus.OrderCancelStatus.Equals("用户申请退单"))//用户申请退单才进行拒绝退单
            {
                UTmpOrderdishQuModel orderModel = null;
                if (!string.IsNullOrWhiteSpace(orderStatus.ChOrigin) && orderStatus.ChOrigin.Trim().Equals("KB"))
                {
                    orderModel = commService.GetKbUTmpOrderdishQuByOldBillNo(orderStatus.ChBillno.Trim());
                }
                else
                {
                    orderModel = _uTmpOrderdishQuService.GetUTmpOrderdishQuByBillno(ClientConfig.Current.BranchNo, string.IsNullOrWhiteSpace(orderStatus.ChBillnoOnLine) ? "" : orderStatus.ChBillnoOnLine.Trim());
                }
                if (orderModel == null)
                    return new APIResult { State = false, Msg = string.Format("单号：{0}未找到线上订单", orderStatus.ChBillno) };

                // The prefix decides the outcome. KB returns success with no call; MT is refused;
                // EL and BD call the platform with "RegectReturnOrder"; any other prefix falls
                // through to success. No branch changes local status.
                string headStr = orderModel.Billno.Substring(0, 2);
                if (headStr.Equals("KB"))
                    return new APIResult { State = true };
                if (headStr.Equals("MT"))
                    return new APIResult { State = false, Msg = "不能拒绝美团用户申请的退单！" };
                if (headStr.Equals("EL") || headStr.Equals("BD"))
                {
                    var result = NORVANIXHelper.TakeOutOper.Invoke(orderModel.Orderno, ClientConfig.Current.BranchNo, headStr, "RegectReturnOrder", string.Empty);
                    if (result == null)
                    {
                        return new APIResult { State = false, Msg = "待退单：" + orderModel.Billnoold + "拒绝退单失败！" };
                    }
                    else
                    {
                        // Only "Sucess" counts as success here; there is no "AlreadyRefund" case
                        // as there is when agreeing.
                        if (result.ErrorCode == null || !result.ErrorCode.Equals("Sucess"))
                        {
                            if (string.IsNullOrEmpty(result.ErrorMessage))
                                return new APIResult { State = false, Msg = "待退单：" + orderModel.Billnoold + "拒绝退单失败！" };
                            else
                                return new APIResult { State = false, Msg = string.Format("待退单：{0}拒绝退单失败，原因：{1}！", orderModel.Billnoold, result.ErrorMessage) };
                        }
                    }
                }
            }
            return new APIResult { State = true };
        }

        /// <summary>
        /// 获取待退单列表
        /// </summary>
        /// <param name="waitReturnList"></param>
        /// <returns></returns>
        private List<UTogoModel> GetWaitReturnList(List<UTmpOrderdishQuModel> waitReturnList)
        {
            // A null or empty input returns an empty list, and the callers then report that no
            // bill was found.
            var listResult = new List<UTogoModel>();
            if (waitReturnList != null && waitReturnList.Count > 0)
            {
                foreach (var item in waitReturnList)
                {
                    // ChBillno takes the local number (Billnoold) and ChBillnoOnLine takes the
                    // online number (Billno). The agree and reject lookups match against these two
                    // fields. A blank ApplyType becomes "", and any other value is trimmed.
                    var tempModel = new UTogoModel()
                    {
                        DaySeq = item.DaySeq,
                        VchPerson = item.Contact,
                        VchTel = item.Mobile,
                        Diningtime = item.Diningtime,
                        VchAddress = item.Address,
                        ChPayflag = item.Payflag,
                        ChBillno = item.Billnoold,
                        ChBillnoOnLine = item.Billno,
                        DtOrderDate = item.Operdate,
                        OrderDishList = item.OrderDishList,
                        OrderCancelStatus = item.OrderCancelStatus,
                        VchOperID = item.Operid,
                        ApplyType = string.IsNullOrWhiteSpace(item.ApplyType) ? "" : item.ApplyType.Trim(),
                    };

                    // The status text is picked in priority order: a cancellation request gives
                    // "新订单"; otherwise a Payno gives "已结算"; otherwise a local bill number gives
                    // "待送出"; otherwise it is left unset. A null OrderCancelStatus throws.
                    if (item.OrderCancelStatus.Equals("用户申请取消"))
                    {
                        tempModel.OrderCurrentStatus = "新订单";
                    }
                    else if (!string.IsNullOrEmpty(item.Payno))
                    {
                        tempModel.OrderCurrentStatus = "已结算";
                    }
                    else if (!string.IsNullOrEmpty(item.Billnoold))
                    {
                        tempModel.OrderCurrentStatus = "待送出";
                    }
                    // ChOrigin is set only for the four known prefixes, and the agree path's KB
                    // lookup depends on it. Substring throws when Billno is shorter than two
                    // characters.
                    if (item.Billno.Substring(0, 2).Equals("EL"))
                    {
                        tempModel.ChOrigin = "EL";
                    }
                    else if (item.Billno.Substring(0, 2).Equals("MT"))
                    {
                        tempModel.ChOrigin = "MT";
                    }
                    else if (item.Billno.Substring(0, 2).Equals("BD"))
                    {
                        tempModel.ChOrigin = "BD";
                    }
                    else if (item.Billno.Substring(0, 2).Equals("KB"))
                    {
                        tempModel.ChOrigin = "KB";
                    }

                    // Entries keep the input order, so list[0] in the callers is the first
                    // matching row the service returned.
                    listResult.Add(tempModel);

                }
            }
            return listResult;
        }
    }
}
