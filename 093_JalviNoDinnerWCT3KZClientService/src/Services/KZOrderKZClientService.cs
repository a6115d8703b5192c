/*
 * Moves orders between an online order service and the store's order service in both directions.
 * Outbound, GetKezhiPayOrder, GetTableOrderState and GetTableAmt read table orders, memos or table
 * amounts through IOrderClientService, turn decimal money into integer hundredths and pass the
 * result to MiddlerWareService for upload. Inbound, KezhiPushOrder pulls a pushed order by task
 * number, and KezhiPushOrderData branches on fOrderOperType, mostly into KezhiPushOrderCommon.
 * KezhiPushOrderCommon gets a bill number, turns sub-items into store dish and memo rows through
 * OnlineModelConvertOffline, and then places the order and, depending on settlement mode and pay
 * state, checks it out. Several public methods report failure as an APIResult with State false
 * instead of throwing.
 */
using Newtonsoft.Json;
using JalviNo.Dinner.KZSocketMiddleware;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientService.ServiceContainer;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;

namespace JalviNo.Dinner.WCT3.KZClientService.Services
{
    /// <summary>
    /// Holds no state apart from the singleton; each method resolves IOrderClientService from
    /// ClientServiceContainer when it is called.
    /// </summary>
    public class KZOrderKZClientService : BaseService, IKZOrderKZClientService
    {
        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static KZOrderKZClientService instance = default;

        /// <summary>
        /// Creates the object on the first get and returns that same object on every later get.
        /// </summary>
        public static KZOrderKZClientService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new KZOrderKZClientService();
                }
                return instance;
            }
        }

        /// <summary>
        /// Builds the pay-order body for a table and uploads it tagged with the task number.
        /// fTaskNum plays no part in the lookup; it only travels in the KZOrderState sent to
        /// UploadTableOrder.
        /// </summary>
        public APIResult GetKezhiPayOrder(string ftableId, string shopMode, string fOrderNumber,string fTaskNum)
        {
            try
            {
                ClientLogger.Info(string.Format("GetKezhiPayOrder  {0} {1} {2} {3}", ftableId, shopMode, fOrderNumber, fTaskNum));
                // Passes an empty third-party order number, so the lookup uses only the table,
                // shop mode and order number.
                var resultData = this.GetKezhiPayOrderData(ftableId, shopMode, fOrderNumber, "");
                // A failed lookup is returned unchanged, carrying GetKezhiPayOrderData's message,
                // and nothing is uploaded.
                if (resultData == null || resultData.State == false)
                {
                    return resultData;
                }
                // On success CreateKezhiPayOrderData puts a KeZhiOrderPushBody in Data, so this
                // cast yields the body built there.
                var data = resultData.Data as KeZhiOrderPushBody;

                KZOrderState kZOrderState = new KZOrderState();
                kZOrderState.fTaskNum = fTaskNum;
                kZOrderState.resultBody = data;
                // UploadTableOrder's result becomes this method's result without further checks.
                var kzResult = JalviNo.Dinner.WCT3.KZClientService.AsyncBusiness.MiddlerWareService.Instance
                        .UploadTableOrder(kZOrderState);
                ClientLogger.Info(string.Format("GetKezhiPayOrder返回  {0} ", JsonConvert.SerializeObject(kzResult)));
                return kzResult;
            }
            catch (Exception er)
            {
                // Any exception, including one from the upload, is logged twice and turned into a
                // failed result with the exception message.
                ClientLogger.Info(string.Format("GetKezhiPayOrder返回异常  {0} ", er.ToString()));
                ClientLogger.Error("GetKezhiPayOrder Error:", er);
                return new APIResult() { State = false, Msg = er.Message };
            }
        }

        /// <summary>
        /// Queries the store's current order lines for the table, rejects empty or failed results,
        /// loads the dish memos of the bill and hands both lists to CreateKezhiPayOrderData.
        /// Errors, including the no-dishes exception thrown below, come back as State false with
        /// the exception message.
        /// </summary>
        public APIResult GetKezhiPayOrderData(string ftableId, string shopMode, string fOrderNumber, string fThirdOrderNum)
        {
            try
            {
                KeZhiOrderPushBody result = new KeZhiOrderPushBody();
                result.fOrderSubList = new List<KeZhiOrderSubItem>();

                var tableOrderService = ServiceContainer.ClientServiceContainer.Instance.GetService<IOrderClientService>();

                // Only the table id, shop mode, order number and third-party order number come
                // from the caller; the other arguments are fixed.
                var tableResult = tableOrderService.GetOrder(ftableId, "1", "", false, shopMode, fOrderNumber, fThirdOrderNum);

                // If Data is not a List<ReturnOrderDetailInfo>, the as-cast gives null and the
                // method takes the empty-order branch below.
                var tableOrder = tableResult.Data as List<ReturnOrderDetailInfo>;

                if (tableOrder == null || tableOrder.Count == 0)
                {
                    ClientLogger.Info(string.Format("GetKezhiPayOrderDAta  GetOrder返回数据: {0} ", Newtonsoft.Json.JsonConvert.SerializeObject(tableResult)));
                    tableOrder = new List<ReturnOrderDetailInfo>();
                    // Throwing here sends the no-billable-dishes message through the catch, so the
                    // caller receives it as Msg.
                    throw new Exception(string.Format("餐桌[{0}]未查询到需要结账的菜品，请咨询服务员！", ftableId));
                }

                result.fTableInfo = new KeZhiTableInfo();

                // The first row flagged issuccess "N" supplies its ret_message as the failure
                // message.
                if (tableOrder.Any(p => p.issuccess == "N"))
                {
                    return new APIResult()
                    {
                        State = false,
                        Msg = tableOrder.FirstOrDefault(p => p.issuccess == "N").ret_message
                    };
                }

                // The bill number for the memo lookup comes from the first row with ch_type "2".
                // If no row has that type, order is null, the next line throws, and the catch
                // returns a failed result.
                var order = tableOrder.FirstOrDefault(p => p.ch_type == "2");

                // Memos are queried by that bill number and the caller's table id, not by the
                // row's own table number.
                var memosDatas = tableOrderService.GetOrderMemo(order.ch_billno, ftableId);

                var memos = memosDatas.Data as List<ReturnOrderMemo>;

                return CreateKezhiPayOrderData(tableOrder, memos);
            }
            catch (Exception ex)
            {
                ClientLogger.Info(string.Format("GetKezhiPayOrderDAta返回异常  {0} ", ex.ToString()));
                ClientLogger.Error("GetKezhiPayOrderData Error:", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Maps store order rows and their memos into a KeZhiOrderPushBody. Each decimal money
        /// value is rounded to two places away from zero, multiplied by 100 and cast to int. The
        /// cast truncates, and it throws OverflowException when the value is beyond int range; the
        /// catch turns that into a failed result.
        /// </summary>
        public APIResult CreateKezhiPayOrderData(List<ReturnOrderDetailInfo> list, List<ReturnOrderMemo> memos)
        {
            try
            {
                KeZhiOrderPushBody result = new KeZhiOrderPushBody();
                result.fOrderSubList = new List<KeZhiOrderSubItem>();

                result.fTableInfo = new KeZhiTableInfo();
                // Repeats the issuccess check so the method also rejects failed rows when it is
                // called directly with its own list.
                if (list.Any(p => p.issuccess == "N"))
                {
                    return new APIResult()
                    {
                        State = false,
                        Msg = list.FirstOrDefault(p => p.issuccess == "N").ret_message
                    };
                }
                // All header fields come from the first ch_type "2" row. A list without such a row
                // makes order null, and the throw that follows is caught below.
                var order = list.FirstOrDefault(p => p.ch_type == "2");
                result.fTableInfo.fTableId = order.ch_tableno.Trim();
                result.fTableInfo.fTablePeopleCount = order.int_person;
                result.fTableInfo.fTableName = order.ch_tablename;
                result.fTableInfo.fOpenTableTime = order.kd_date;
                // A null bill memo becomes an empty string; any other memo is trimmed.
                result.fTableInfo.fBz = order.vch_billmemo == null ? string.Empty : order.vch_billmemo.Trim();
                result.fTableInfo.fOrderNumber = order.kzorderno;
                // Rounds each row before summing, so the total can differ from rounding the sum.
                // Rows of 0.005 and 0.005 give 0.01 + 0.01 = 0.02, so 2, where GetTableOrderState
                // gives 1. Rows of 12.345 and 3.10 give 12.35 + 3.10 = 15.45, so 1545. The sum
                // covers every row, including rows with a ch_type other than "2", which are
                // skipped as sub-items below.
                result.fOrderMoney = (int)(list.Sum(p => decimal.Round(p.num_amt, 2, MidpointRounding.AwayFromZero)) * 100);
                result.fOrderNumber = order.kzorderno;
                // Puts the branch number in front of the bill number, or "0000" when branchno is
                // null; a null branch with bill "B001" gives "0000B001".
                result.fExtOrderNumber = (order.branchno == null ? "0000" : order.branchno) + order.ch_billno;
                result.fOrderOperType = "2";
                result.fExtOrderNum = order.fExtOrderNum;
                /*
                 1：点餐 , 2：正式, 3：预结, 4：冲正, 5:退菜, 6:再次下单, 7:反结账
                */
                result.fOrderType = 4;
                result.fOrderResource = 3;
                result.fBuildTime = order.kd_date;
                // The service fee comes from the header row only and is not summed over rows;
                // 2.505 rounds to 2.51 and becomes 251.
                result.fServiceFee = (int)(decimal.Round(order.fServiceFee, 2, MidpointRounding.AwayFromZero) * 100);
                // Only rows with ch_type "2" become sub-items; the return inside this lambda skips
                // the rest.
                list.ForEach(p =>
                {
                    if (p.ch_type != "2")
                    {
                        return;
                    }
                    KeZhiOrderSubItem model = new KeZhiOrderSubItem();
                    model.fOrderNumber = order.kzorderno;
                    model.fOrderSubNum = p.kz_flowid;
                    model.fGoodsName = p.ch_dishname.Trim();
                    model.fGoodsNum = p.ch_dishno.Trim();
                    model.fGoodsCount = p.num_num;
                    // fGoodsPrice is built from num_price2, while fGoodsOriPrice below comes from
                    // num_price_org.
                    model.fGoodsPrice = (int)(decimal.Round(p.num_price2, 2, MidpointRounding.AwayFromZero) * 100);
                    // Stores the add-on price per unit: num_price_add 6 over num_num 3 gives 2.00,
                    // so 200. A zero quantity gives 0 instead of a division by zero.
                    model.fGoodsAddPrice = p.num_num == 0 ? 0 : (int)(decimal.Round(p.num_price_add / p.num_num, 2, MidpointRounding.AwayFromZero) * 100);
                    model.fGoodsType = 4;
                    model.fSizeName = p.vch_spec == null ? string.Empty : p.vch_spec.Trim();
                    model.fGoodsCls = p.ch_typeno.Trim();
                    model.fGoodsClsName = p.vch_typename.Trim();
                    model.fCookList = new List<KeZhiCookItem>();
                    model.fOtherMoney = (int)(decimal.Round(p.num_price_add_tmp, 2, MidpointRounding.AwayFromZero) * 100);
                    // Both gift flags get the same value: "1" when ch_presentflag, upper-cased and
                    // trimmed, is "Y", and "0" otherwise.
                    model.fIsPostGift = p.ch_presentflag.ToUpper().Trim() == "Y" ? "1" : "0";
                    model.fIsPosGift = p.ch_presentflag.ToUpper().Trim() == "Y" ? "1" : "0";
                    // fPOSId carries the store line's int_flowid as text.
                    model.fPOSId = p.int_flowid.ToString();
                    model.fTicketSplitMoney = (int)(decimal.Round(p.fTicketSplitMoney, 2, MidpointRounding.AwayFromZero) * 100); //分摊金额
                    model.fTicketSplitMoneyOfPos = (int)(decimal.Round(p.fTicketSplitMoneyOfPos, 2, MidpointRounding.AwayFromZero) * 100); //分摊金额
                    // A null fIsOnlineCanMofifyPrice becomes "1" and a null fIsOnlineModifyPrice
                    // becomes "0"; non-null values pass through unchanged.
                    model.fIsOnlineCanMofifyPrice = p.fIsOnlineCanMofifyPrice == null ? "1" : p.fIsOnlineCanMofifyPrice;
                    model.fIsOnlineModifyPrice = p.fIsOnlineModifyPrice == null ? "0" : p.fIsOnlineModifyPrice;
                    model.fGoodsOriPrice = (int)(decimal.Round(p.num_price_org, 2, MidpointRounding.AwayFromZero) * 100);
                    model.fLineSuitFlag = p.fLineSuitFlag;

                    // Memos are attached to a row by matching int_id, so a row without memos keeps
                    // an empty fCookList. A null memos list makes Where throw, and the whole call
                    // then fails through the catch.
                    memos.Where(item => item.int_id == p.int_id).ToList().ForEach(item =>
                    {
                        KeZhiCookItem cookModel = new KeZhiCookItem();
                        //1.订单传入
                        cookModel.fOrderNumber = p.kz_flowid;
                        //3.菜品传入
                        cookModel.fCookCode = item.memo_no;
                        cookModel.fCookName = item.memo_name;
                        // The count is rounded to two places and then truncated by the int cast,
                        // so 2.7 becomes 2, not 3.
                        cookModel.fCookCount = (int)(decimal.Round(item.memo_num, 2, MidpointRounding.AwayFromZero));
                        // Memo prices use hundredths like the other money fields, so 1.5 becomes
                        // 150.
                        cookModel.fPrice = (int)(decimal.Round(item.memo_price, 2, MidpointRounding.AwayFromZero) * 100);
                        model.fCookList.Add(cookModel);
                    });
                    result.fOrderSubList.Add(model);
                });
                // Data holds the KeZhiOrderPushBody; GetKezhiPayOrder casts it back to that type.
                var apiResult = new APIResult() { State = true, Data = result };
                ClientLogger.Info(string.Format("CreateKezhiPayOrderData返回  {0} ", Newtonsoft.Json.JsonConvert.SerializeObject(apiResult)));
                return apiResult;
            }
            catch (Exception ex)
            {
                ClientLogger.Info(string.Format("CreateKezhiPayOrderData返回异常  {0} ", ex.ToString()));
                ClientLogger.Error("CreateKezhiPayOrderData Error:", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Fetches a pushed order by task number and passes it to KezhiPushOrderData. Only the
        /// fetch and the deserialization are guarded here; KezhiPushOrderData has its own catch.
        /// </summary>
        public APIResult KezhiPushOrder(string fTaskNum)
        {
            KeZhiOrderPushBody data = null;
            // The task number is serialized as a JSON string, so the log shows it in quotes.
            ClientLogger.Info("获取订单推送的信息：" + JsonConvert.SerializeObject(fTaskNum));
            try
            {
                var apiResult = JalviNo.Dinner.WCT3.KZClientService.AsyncBusiness.MiddlerWareService.Instance.GetOrderDetail(fTaskNum);
                // A null Data becomes an empty string, which Json.NET deserializes to null, so the
                // call takes the not-found branch.
                data = JsonConvert.DeserializeObject<KeZhiOrderPushBody>(apiResult.Data == null ? "" : apiResult.Data.ToString());
                if (data == null)
                {
                    ClientLogger.Info(string.Format("拉取订单[{0}]失败", fTaskNum));
                    return new APIResult() { State = false, Msg = string.Format("拉取订单[{0}]失败 data为null", fTaskNum) };
                }
                else
                {
                    ClientLogger.Info(string.Format("拉取订单[{0}]成功:{1}", fTaskNum, JsonConvert.SerializeObject(data)));
                }
            }
            catch (Exception er)
            {
                // Any failure in the fetch or the deserialization, including a null apiResult,
                // comes back as a failed result naming the task number.
                ClientLogger.Info(string.Format("拉取订单[{0}]失败:{1}", fTaskNum, er.ToString()));
                return new APIResult() { State = false, Msg = String.Format("拉取订单[{0}]失败:{1}", fTaskNum, er.Message.ToString()) };
            }
            // Runs after the try, so exceptions raised while processing are handled by
            // KezhiPushOrderData and are not reported as a fetch failure.
            return this.KezhiPushOrderData(data);
        }

        /// <summary>
        /// Branches on fOrderOperType. Codes "1" to "4" and any unlisted code go to
        /// KezhiPushOrderCommon. "5" only calls KzDeleteBill, and "7" only calls KzBackBill. "6"
        /// calls KzDeleteBill, gets the bill number and calls DeleteBillML when there are
        /// sub-items, then continues in KezhiPushOrderCommon. A null data throws at the table
        /// lookup and is caught below.
        /// </summary>
        public APIResult KezhiPushOrderData(KeZhiOrderPushBody data)
        {
            ClientLogger.Info("获取订单推送的信息：" + JsonConvert.SerializeObject(data));
            try
            {
                var orderCLientService = ServiceContainer.ClientServiceContainer.Instance.GetService<IOrderClientService>();
                string tableNum = string.Empty;
                // Falls back to fTablId when fTableInfo is missing. KezhiPushOrderCommon reads
                // fTableInfo directly, so the fallback only affects the "6" calls made in this
                // method.
                if (data.fTableInfo == null)
                {
                    tableNum = data.fTablId;
                }
                else
                {
                    tableNum = data.fTableInfo.fTableId;
                }

                //三方标识
                string isThird = data.fBusinessModel == "1" ? "1" : "0";
                // fBusinessModel "1" gives isThird "1", and anything else, including null, gives
                // "0"; fSettlementMode "2" sets isCheckFlag the same way.
                string isCheckFlag = data.fSettlementMode == "2" ? "1" : "0";
                string extOrderNo = data.fOrderNumber;
                string orderOperType = data.fOrderOperType;

                /*
                    1：点餐 , 2：正式, 3：预结, 4：冲正, 5:退菜, 6:再次下单, 7:反结账
                */
                switch (data.fOrderOperType)
                {
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                        return KezhiPushOrderCommon(data);
                    case "5":
                        // A null result gives an empty message; otherwise the service's own
                        // message is passed on.
                        var retuenResult = orderCLientService.KzDeleteBill(data.fOrderNumber, data.fNewOrderNumber, data.fRemark);
                        if (retuenResult == null || retuenResult.State == false)
                        {
                            return new APIResult()
                            {
                                State = false,
                                Msg = retuenResult == null ? string.Empty : retuenResult.Msg
                            };
                        }
                        return new APIResult() { State = true };
                    case "6":
                        var r = orderCLientService.KzDeleteBill(data.fOrderNumber, data.fNewOrderNumber, data.fRemark);
                        if (r == null || r.State == false)
                        {
                            return new APIResult()
                            {
                                State = false,
                                Msg = r == null ? string.Empty : r.Msg
                            };
                        }
                        // KezhiPushOrderCommon repeats this GetBillNo call with the same
                        // arguments, so the number fetched here serves only DeleteBillML.
                        var billnoResult = orderCLientService.GetBillNo(tableNum, isCheckFlag, data.fOrderOperType == "6", isThird, data.fExtOrderNumber);
                        if (billnoResult == null || billnoResult.State == false)
                        {
                            return new APIResult { State = false, Msg = "获取线下开单号失败" + (billnoResult == null ? string.Empty : billnoResult.Msg) };
                        }
                        // On success Data must be non-null, since ToString on null throws; that
                        // exception is caught below.
                        string billNo = billnoResult.Data.ToString();
                        // A null fOrderSubList throws here and is caught below; an empty list
                        // skips DeleteBillML.
                        if (data.fOrderSubList.Count > 0)
                        {
                            var updateRes = orderCLientService.DeleteBillML(billNo, tableNum);
                            if (updateRes == null || updateRes.State == false)
                            {
                                return new APIResult { State = false, Msg = "清除抹零金额失败" + (updateRes == null ? string.Empty : updateRes.Msg) };
                            }
                        }
                        return this.KezhiPushOrderCommon(data);
                    case "7":
                        // Code "7" passes only the order number and the remark; no table or bill
                        // number is used.
                        var fanResult = orderCLientService.KzBackBill(data.fOrderNumber, data.fRemark);
                        if (fanResult == null || fanResult.State == false)
                        {
                            return new APIResult()
                            {
                                State = false,
                                Msg = fanResult == null ? string.Empty : fanResult.Msg
                            };
                        };
                        return new APIResult { State = true };
                    // Unlisted codes, including null, are treated like "1" to "4".
                    default:
                        return this.KezhiPushOrderCommon(data);
                }
            }
            catch (Exception er)
            {
                // Logs the exception first and then the full payload as JSON.
                ClientLogger.Error("KezhiPushOrder Error:", er);
                ClientLogger.Error("KezhiPushOrderJson:" + JsonConvert.SerializeObject(data), null);
                return new APIResult() { State = false, Msg = er.Message };
            }
        }

        /// <summary>
        /// Writes a pushed order into the store and settles it when the payment data calls for
        /// that. The path depends on fSettlementMode: "2" with an fPayMainInfo whose fState is 0
        /// settles; "2" otherwise only places the order; any other mode writes through
        /// RequestOfflineDataV2 and then settles. There is no catch here, so exceptions, including
        /// those thrown on a failed price update, reach the caller; KezhiPushOrderData turns them
        /// into a failed result.
        /// </summary>
        public APIResult KezhiPushOrderCommon(KeZhiOrderPushBody data)
        {
            // Unlike KezhiPushOrderData there is no fallback to fTablId, so a null fTableInfo
            // throws.
            string tableNum = data.fTableInfo.fTableId;
            string isThird = data.fBusinessModel == "1" ? "1" : "0";
            string isCheckFlag = data.fSettlementMode == "2" ? "1" : "0";
            string extOrderNo = data.fOrderNumber;

            var orderCLientService = ServiceContainer.ClientServiceContainer.Instance.GetService<IOrderClientService>();
            // When this is reached through KezhiPushOrderData for "6", the old lines have already
            // been deleted there, and this flag is true.
            var apiResult = orderCLientService.GetBillNo(tableNum, isCheckFlag, data.fOrderOperType == "6", isThird, data.fExtOrderNumber);
            /* 与网厅的区别*/
            if (apiResult == null || apiResult.State == false)
            {
                return new APIResult() { State = false, Msg = "获取线下开单号失败" + (apiResult == null ? "" : apiResult.Msg) };
            }
            // This bill number is the key for every later store call in the method.
            string billNo = apiResult.Data.ToString();

            if (data.fSettlementMode == "2")
            {
                // Settles only when fPayMainInfo exists and its fState is 0; otherwise control
                // goes to OrderCheck and Confirm without payment.
                if (data.fPayMainInfo != null && data.fPayMainInfo.fState == 0)
                {
                    // Only code "6" writes dish rows in the settle path; for other codes no dish
                    // rows are written here before checkout.
                    if (data.fOrderOperType == "6")
                    {
                        // GetOrderIntId supplies the starting line id; OnlineModelConvertOffline
                        // numbers the new rows upward from it.
                        var checkInResult = orderCLientService.GetOrderIntId(billNo, tableNum);
                        if (checkInResult == null || checkInResult.State == false)
                        {
                            return new APIResult { State = false, Msg = "获取线下菜品序号失败" };
                        }
                        // Data is parsed from text, so a non-numeric value throws FormatException.
                        int int_id = Convert.ToInt32(checkInResult.Data.ToString());
                        List<selrofen_u_tmp_orderdish> list = new List<selrofen_u_tmp_orderdish>();
                        List<selrofen_u_orderdish_memo> memos = new List<selrofen_u_orderdish_memo>();

                        //将网厅一体化订单转换为门店格式
                        OnlineModelConvertOffline(data, tableNum, billNo, int_id, list, memos);
                        // Confirm is skipped when there are no sub-items, but the checkout below
                        // still runs.
                        if (list.Count > 0) /* 若存在新加菜品，则进行下单流程 */
                        {
                            string dishJson = JsonConvert.SerializeObject(list);
                            string memoJson = JsonConvert.SerializeObject(memos);
                            var orderRes = orderCLientService.Confirm(dishJson, memoJson, data.fTableInfo.fTablePeopleCount, extOrderNo);
                            if (orderRes == null || orderRes.State == false)
                            {
                                return new APIResult { State = false, Msg = "下单失败" + (orderRes == null ? string.Empty : orderRes.Msg) };
                            }
                        }
                    }

                    /* 标记已下单*/
                    orderCLientService.TableWaitBalacnce(billNo, tableNum);

                    // TableWaitBalacnce runs just before this and its result is not checked, so a
                    // failure there does not stop the checkout. The settle path asks for pay
                    // number type "1"; the non-"2" path below asks for "0".
                    var payResult = orderCLientService.GetPayNo("1");
                    if (payResult == null || payResult.State == false)
                    {
                        return new APIResult { State = false, Msg = "获取payno失败" + (payResult == null ? string.Empty : payResult.Msg) };
                    }
                    ClientLogger.Info("GetPayNo:" + JsonConvert.SerializeObject(payResult));
                    string payNo = payResult.Data.ToString();
                    ClientLogger.Info("PayNo:" + payNo);
                    ClientLogger.Info("kzorderno:" + extOrderNo);
                    ClientLogger.Info("begin CheckOutSum");

                    if (data.fOrderSubList != null)
                    {
                        // Lines whose fIsOnlineModifyPrice is neither empty nor "0" get their
                        // price rewritten in the store before checkout. The first failing update
                        // throws with its message, and the remaining updates do not run.
                        if (data.fOrderSubList.ToList().Exists(x => !string.IsNullOrEmpty(x.fIsOnlineModifyPrice) && x.fIsOnlineModifyPrice != "0"))
                        {
                            /* 菜品改价*/
                            foreach (var item in data.fOrderSubList.ToList().FindAll(x => !string.IsNullOrEmpty(x.fIsOnlineModifyPrice) && x.fIsOnlineModifyPrice != "0"))
                            {

                                var updateResult = orderCLientService.UpdateDishPrice(item, billNo, tableNum);
                                if (updateResult.State == false)
                                {
                                    throw new Exception(updateResult.Msg);
                                }
                            }
                        }
                    }
                    // Each payment sub-record is copied with its fee divided by 100, so 1250
                    // becomes 12.50; pay state and pay type become text.
                    List<PayMethodInfo> payModelList = new List<PayMethodInfo>();
                    if (data.fPayMainInfo != null && data.fPayMainInfo.fPaySubInfoList != null)
                    {
                        data.fPayMainInfo.fPaySubInfoList.ToList().ForEach(item =>
                        {
                            payModelList.Add(new PayMethodInfo()
                            {
                                PayNum = item.fPayNum,
                                PaySubNum = item.fPaySubNum,
                                Fee = item.fFee / (decimal)100,
                                PayState = item.fPayState.ToString(),
                                PayType = item.fPayType.ToString(),
                                PayTime = item.fPayTime,
                                CardCode = item.fCardCode,
                                DarkCode = item.fDarkCode,
                                fRemark = item.fRemark
                            });
                        });
                    }
                    // Converts hundredths back to decimal for CheckOutSum: 250 becomes 2.50, and
                    // the same division applies to fFeeAll.
                    decimal serviceFeeCheck = data.fServiceFee / (decimal)100;
                    // fPayMainInfo is non-null here because of the check above. Unlike the other
                    // checkout call, this one passes empty strings for the eat model and for the
                    // joined schedule text.
                    var resultData = orderCLientService.CheckOutSum(billNo, payNo, tableNum, isCheckFlag, data.fPayMainInfo.fFeeAll / (decimal)100, serviceFeeCheck, 0, 100, string.Empty, data.fPayMainInfo.fPayNum, "", string.Empty, payModelList, 0, 0, data.fTableInfo.fTablePeopleCount, 0, "", 0, extOrderNo, data.fTakeFoodCode, isThird, 0, data.fPayMainInfo.fPaySource, data.fOperId, data.fRemark ?? string.Empty, string.Empty, string.Empty);
                    ClientLogger.Info("fin CheckOutSum");
                    return resultData;
                }
                else
                {
                    // OrderCheck must succeed before the line id is fetched and the dishes are
                    // confirmed.
                    var checkRes = orderCLientService.OrderCheck(billNo, tableNum, extOrderNo);
                    if (checkRes == null || checkRes.State == false)
                    {
                        return new APIResult { State = false, Msg = checkRes == null ? string.Empty : checkRes.Msg };
                    }

                    var checkInResult = orderCLientService.GetOrderIntId(billNo, tableNum);
                    if (checkInResult == null || checkInResult.State == false)
                    {
                        return new APIResult { State = false, Msg = "获取线下菜品序号失败" };
                    }
                    int int_id = Convert.ToInt32(checkInResult.Data.ToString());
                    List<selrofen_u_tmp_orderdish> list = new List<selrofen_u_tmp_orderdish>();
                    List<selrofen_u_orderdish_memo> memos = new List<selrofen_u_orderdish_memo>();

                    //将网厅一体化订单转换为门店格式
                    OnlineModelConvertOffline(data, tableNum, billNo, int_id, list, memos);

                    string dishJson = JsonConvert.SerializeObject(list);
                    string memoJson = JsonConvert.SerializeObject(memos);
                    // Returns Confirm's result directly; this path records no payment.
                    return orderCLientService.Confirm(dishJson, memoJson, data.fTableInfo.fTablePeopleCount, extOrderNo);
                }
            }
            else
            {
                // Settlement modes other than "2" write the dishes with RequestOfflineDataV2 and
                // then check out, whatever the pay state.
                List<selrofen_u_tmp_orderdish> list = new List<selrofen_u_tmp_orderdish>();
                List<selrofen_u_orderdish_memo> memos = new List<selrofen_u_orderdish_memo>();

                var checkInResult = orderCLientService.GetOrderIntId(billNo, tableNum);
                if (checkInResult == null || checkInResult.State == false)
                {
                    return new APIResult { State = false, Msg = "获取线下菜品IntId失败" };
                }
                int int_id = Convert.ToInt32(checkInResult.Data.ToString());

                //将网厅一体化订单转换为门店格式
                OnlineModelConvertOffline(data, tableNum, billNo, int_id, list, memos);
                string disJson = JsonConvert.SerializeObject(list);
                string memoJson = JsonConvert.SerializeObject(memos);
                // The empty third argument is fixed; on failure the message below is fixed and the
                // service's own message is dropped.
                var orderRes = orderCLientService.RequestOfflineDataV2(disJson, memoJson, string.Empty);

                if (orderRes == null || orderRes.State == false)
                {
                    return new APIResult { State = false, Msg = "请求线下数据失败" };
                }

                var payResult = orderCLientService.GetPayNo("0");
                if (payResult == null || payResult.State == false)
                {
                    return new APIResult { State = false, Msg = "获取payno失败" + (payResult == null ? string.Empty : payResult.Msg) };
                }
                ClientLogger.Info("GetPayNo:" + JsonConvert.SerializeObject(payResult));
                string payNo = payResult.Data.ToString();
                ClientLogger.Info("kzorderno:" + extOrderNo);
                ClientLogger.Info("begin CheckOutSum");
                List<PayMethodInfo> payModelList = new List<PayMethodInfo>();
                // fPayMainInfo is read without a null check in this path, so a push without it
                // throws.
                if (data.fPayMainInfo.fPaySubInfoList != null)
                {
                    data.fPayMainInfo.fPaySubInfoList.ToList().ForEach(item =>
                    {
                        payModelList.Add(new PayMethodInfo()
                        {
                            PayNum = item.fPayNum,
                            PaySubNum = item.fPaySubNum,
                            Fee = item.fFee / (decimal)100,
                            PayState = item.fPayState.ToString(),
                            PayType = item.fPayType.ToString(),
                            PayTime = item.fPayTime,
                            CardCode = item.fCardCode,
                            DarkCode = item.fDarkCode,
                            fRemark = item.fRemark
                        });
                    });
                }
                if (data.fOrderSubList != null)
                {
                    if (data.fOrderSubList.ToList().Exists(x => !string.IsNullOrEmpty(x.fIsOnlineModifyPrice) && x.fIsOnlineModifyPrice != "0"))
                    {
                        /* 菜品改价*/
                        foreach (var item in data.fOrderSubList.ToList().FindAll(x => !string.IsNullOrEmpty(x.fIsOnlineModifyPrice) && x.fIsOnlineModifyPrice != "0"))
                        {

                            // Runs after the dishes are written and before CheckOutSum.
                            var updateResult = orderCLientService.UpdateDishPrice(item, billNo, tableNum);
                            if (updateResult.State == false)
                            {
                                throw new Exception(updateResult.Msg);
                            }
                        }
                    }
                }
                // Hundredths back to decimal: 1999 gives 19.99.
                decimal serviceFee = data.fServiceFee / (decimal)100;
                // The last argument joins fScheduledTime, fBuildMemberName and fCusPhone with "^".
                // Null parts become empty, so a time "12:00" with the other two null gives
                // "12:00^^".
                var result = orderCLientService.CheckOutSum(billNo, payNo, tableNum, isCheckFlag,
                    data.fPayMainInfo.fFeeAll / (decimal)100, serviceFee, 0, 100, string.Empty, data.fPayMainInfo.fPayNum,
                    "", string.Empty, payModelList, 0, 0, data.fTableInfo.fTablePeopleCount, 0, "", 0, extOrderNo, data.fTakeFoodCode,
                    isThird, 0, data.fPayMainInfo.fPaySource, data.fOperId, data.fRemark ?? string.Empty, data.fEatModel, data.fScheduledTime + "^" + data.fBuildMemberName + "^" + data.fCusPhone);
                ClientLogger.Info("fin CheckOutSum");
                return result;
            }
        }

        /// <summary>
        /// 将网厅订单结构转换为门店结构
        /// 
        /// 此处有坑： int_id变更和不变更的结果不同,但是不知道原因，
        /// 
        /// 根据修改需求请在两处都修改
        /// </summary>
        /// <param name="order"></param>
        /// <param name="tableno"></param>
        /// <param name="billno"></param>
        /// <param name="int_id"></param>
        /// <param name="list"></param>
        /// <param name="memos"></param>
        private static void OnlineModelConvertOffline(KeZhiOrderPushBody order, string tableno, string billno, int int_id, List<selrofen_u_tmp_orderdish> list, List<selrofen_u_orderdish_memo> memos)
        {
            // An order-level remark becomes one memo row of type "3" with id 0. It is added before
            // the dish memos and is not tied to any dish line.
            if (!string.IsNullOrEmpty(order.fRemark))
            {
                memos.Add(new selrofen_u_orderdish_memo()
                {
                    id = 0,
                    billno = billno,
                    tableno = tableno,
                    type = "3",
                    num = 1,
                    int_pm_id = 1,
                    hand = "N",
                    weigh = "N",
                    no = "",
                    print_memo = order.fRemark,
                    price = 0,
                    qtyflag = "N"
                });
            }

            // Appends to the lists the caller passed in and returns nothing; a null fOrderSubList
            // makes ToList throw.
            order.fOrderSubList.ToList().ForEach(item =>
            {
                /* 存储菜品表 */

                selrofen_u_tmp_orderdish dish = new selrofen_u_tmp_orderdish();
                /* 23/11/25 增加赠送标志 */
                dish.presentflag = item.fIsPostGift=="1"?"Y":"N";
                // presentflag above depends only on fIsPostGift, with "1" giving "Y"; kz_flowid
                // keeps the online sub-item number.
                dish.kz_flowid = item.fOrderSubNum;

                /* 2.addvalue */
                dish.id = int_id;
                /*20210615 增加 赋值POSID*/
                item.fPOSId = int_id.ToString();
                /* 变更时此行必须 */
                int_id++;

                dish.billno = billno;
                dish.tableno = tableno;
                dish.dishno = item.fGoodsNum;

                dish.spec = item.fSizeName;
                // The quantity passes through unchanged, so a negative count stays negative here,
                // while cook memo counts below use its absolute value.
                dish.num = item.fGoodsCount;
                var decimalNum = 100m;
                // decimalNum is fixed at 100, so every zero check in this lambda takes the
                // division branch; fGoodsPrice 1800 gives 18.00.
                dish.price = decimalNum == 0 ? 0 : item.fGoodsPrice / (decimal)decimalNum;
                //元
                dish.price_org = decimalNum == 0 ? 0 : (item.fGoodsOriPrice == 0 ? item.fGoodsPrice : item.fGoodsOriPrice) / (decimal)decimalNum;

                // amt_change holds fOtherMoney as a decimal and is added into amt_add at the end.
                dish.amt_change = decimalNum == 0 ? 0 : item.fOtherMoney / (decimal)decimalNum;
                dish.change_dish = "";
                // suitflag is set to "N" here and then overwritten from fLineSuitFlag further
                // down.
                dish.suitflag = "N";
                dish.suitno = "";
                dish.special = "N";  //有没有特殊账标
                dish.seatflag = "N";//是否追台
                dish.dishflag = "N"; //是否免单
                dish.weigh = "N";
                // operdate takes the local machine time at conversion, not any time carried by the
                // push.
                dish.operdate = DateTime.Now;
                dish.discount = 100;
                /* 20210324 增加分摊金额赋值*/
                dish.fTicketSplitMoney = decimalNum == 0 ? 0 : item.fTicketSplitMoney / (decimal)decimalNum;
                // Both split amounts are hundredths divided by 100, so 350 becomes 3.50.
                dish.fTicketSplitMoneyOfPos = decimalNum == 0 ? 0 : item.fTicketSplitMoneyOfPos / (decimal)decimalNum;
                /* 20210503 增加套餐分组赋值 */
                dish.suitflag = string.IsNullOrEmpty(item.fLineSuitFlag) ? "N" : item.fLineSuitFlag;
                // Just above, a null or empty fLineSuitFlag keeps suitflag "N". A null fCookList
                // adds no memos for this dish.
                if (item.fCookList != null)
                {
                    foreach (var cookItem in item.fCookList)
                    {
                        var int_pm_id = item.fCookList.IndexOf(cookItem) + 1;
                        // IndexOf gives the cook item's position, so int_pm_id numbers items 1, 2,
                        // 3 within each dish, and id points the memo at the dish's line id. The
                        // count is the cook count times the absolute dish quantity: 2 per dish
                        // with quantity -3 gives 6.
                        selrofen_u_orderdish_memo cookModel = new selrofen_u_orderdish_memo()
                        {
                            billno = billno,
                            tableno = tableno,
                            id = dish.id,
                            int_pm_id = int_pm_id,
                            type = "1",
                            no = cookItem.fCookCode,
                            print_memo = cookItem.fCookName,
                            num = cookItem.fCookCount * Math.Abs(item.fGoodsCount),
                            price = decimalNum == 0 ? 0 : (decimal)cookItem.fPrice / decimalNum,
                            qtyflag = cookItem.fType,
                            hand = "N",
                            weigh = "N",
                        };
                        // When fPaySource is "1" the raw fCookCount is kept instead, so the same
                        // example gives 2.
                        if (order.fPayMainInfo != null && order.fPayMainInfo.fPaySource == "1")
                        {
                            /* 支付宝小程序 checkin 加料不乘以数量*/
                            cookModel.num = cookItem.fCookCount;
                        }

                        memos.Add(cookModel);
                    }
                }
                /* 此处加泡 */
                dish.amt_add = (decimalNum == 0 ? 0 : item.fGoodsAddPrice * item.fGoodsCount / decimalNum) + dish.amt_change;
                // Dishes are appended in sub-item order, matching their consecutive ids.
                list.Add(dish);
            });
        }

        /// <summary>
        /// Only logs the notice as JSON and reports success; a serialization exception becomes a
        /// failed result.
        /// </summary>
        public APIResult NoticeKeZhiTaiKuang(KeZhiTaiKuangNoticeBody notice)
        {
            try
            {
                ClientLogger.Info(JsonConvert.SerializeObject(notice));
                return new APIResult() { State = true };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("NoticeKeZhiTaiKuang Error:", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Passes the date straight to IOrderClientService.GetDaysSumTotal and returns its result
        /// unchanged.
        /// </summary>
        public APIResult GetDaysSumTotal(string date)
        {
            return ClientServiceContainer.Instance.GetService<IOrderClientService>().GetDaysSumTotal(date);
        }

        /// <summary>
        /// 获取订单完成情况并推送
        /// </summary>
        /// <param name="fTableCode"></param>
        /// <param name="fOrderNum"></param>
        /// <param name="fTaskNum"></param>
        /// <returns></returns>
        public APIResult GetTableOrderState(string fTableCode, string fOrderNum, string fTaskNum)
        {
            // Reads the state of one table order and uploads it through UploadCheckOutDetail; the
            // full order body is included only when a pay number exists. There is no catch, so a
            // null state or a null dish list throws to the caller.
            var orderCLientService = ServiceContainer.ClientServiceContainer.Instance.GetService<IOrderClientService>();
            var orderState = orderCLientService.GetTableOrderState(fTableCode, fOrderNum);
            var stateResult = new KZOrderState();
            // ch_state is sent as fOrderState whether or not a body is attached.
            stateResult.fOrderState = orderState.ch_state;
            stateResult.fTaskNum = fTaskNum;

            // An empty or null payno sends only the state and the task number; resultBody is left
            // unset.
            if (!string.IsNullOrEmpty(orderState.payno))
            {
                var tableResult = orderCLientService.QueryBillOrderDish(orderState.billno, orderState.tableno, orderState.payno);
                var resultbody = new KeZhiOrderPushBody();
                resultbody.fOrderSubList = new List<KeZhiOrderSubItem>();
                // fExtOrderNumber here is the bare bill number, without the branch prefix that
                // CreateKezhiPayOrderData adds.
                resultbody.fExtOrderNumber = orderState.billno;
                var tableOrder = tableResult.Data as List<ReturnOrderDetailInfo>;
                // An empty list sends a body whose only order number is the caller's fOrderNum.
                if (tableOrder.Count > 0)
                {
                    resultbody.fTableInfo = new KeZhiTableInfo();
                    // Header fields come from the first row, whatever its ch_type, and the memo
                    // lookup uses that row's own table number.
                    var order = tableOrder.FirstOrDefault();
                    var memosDatas = orderCLientService.GetOrderMemo(order.ch_billno, order.ch_tableno);
                    var memos = memosDatas.Data as List<ReturnOrderMemo>;
                    resultbody.fTableInfo.fTableId = order.ch_tableno.Trim();
                    resultbody.fTableInfo.fTablePeopleCount = order.int_person;
                    resultbody.fTableInfo.fOpenTableTime = order.kd_date;
                    resultbody.fTableInfo.fBz = (order.vch_billmemo ?? "").Trim();
                    resultbody.fTableInfo.fOrderNumber = order.kzorderno;
                    // Sums first and rounds once, so rows of 0.005 and 0.005 give 0.01, so 1,
                    // where CreateKezhiPayOrderData gives 2.
                    resultbody.fOrderMoney = (int)(decimal.Round(tableOrder.Sum(item => item.num_amt), 2, MidpointRounding.AwayFromZero) * 100);
                    resultbody.fOrderNumber = order.kzorderno;
                    resultbody.fServiceFee = (int)(decimal.Round(order.fServiceFee, 2, MidpointRounding.AwayFromZero) * 100);
                    // Every row becomes a sub-item, with no ch_type filter, and fewer fields are
                    // filled than in CreateKezhiPayOrderData; for example, fIsPosGift and
                    // fGoodsOriPrice stay unset.
                    tableOrder.ForEach(p =>
                    {
                        KeZhiOrderSubItem model = new KeZhiOrderSubItem();
                        model.fOrderNumber = order.kzorderno;
                        model.fOrderSubNum = p.kz_flowid;
                        model.fGoodsName = p.ch_dishname.Trim();
                        model.fGoodsNum = p.ch_dishno.Trim();
                        model.fPOSId = p.int_flowid.ToString();
                        model.fTicketSplitMoney = (int)(decimal.Round(p.fTicketSplitMoney, 2, MidpointRounding.AwayFromZero) * 100); //分摊金额
                        model.fGoodsCount = p.num_num;
                        model.fGoodsPrice = (int)(decimal.Round(p.num_price2, 2, MidpointRounding.AwayFromZero) * 100);
                        model.fGoodsAddPrice = p.num_num == 0 ? 0 : (int)(decimal.Round(p.num_price_add / p.num_num, 2, MidpointRounding.AwayFromZero) * 100);
                        model.fGoodsType = 4;
                        model.fSizeName = (p.vch_spec ?? "").Trim();
                        model.fGoodsCls = p.ch_typeno.Trim();
                        model.fGoodsClsName = p.vch_typename.Trim();
                        model.fCookList = new List<KeZhiCookItem>();
                        model.fOtherMoney = (int)(decimal.Round(p.num_price_add_tmp, 2, MidpointRounding.AwayFromZero) * 100);
                        model.fIsPostGift = p.ch_presentflag.Trim().ToUpper() == "Y" ? "1" : "0";
                        memos.Where(item => item.int_id == p.int_id).ToList().ForEach(item =>
                        {
                            KeZhiCookItem cookModel = new KeZhiCookItem();
                            //1.订单传入
                            cookModel.fOrderNumber = p.kz_flowid;
                            //3.菜品传入
                            cookModel.fCookCode = item.memo_no;
                            cookModel.fCookName = item.memo_name;
                            // Same truncating cast as in CreateKezhiPayOrderData, so 2.7 becomes
                            // 2.
                            cookModel.fCookCount = (int)(decimal.Round(item.memo_num, 2, MidpointRounding.AwayFromZero));
                            cookModel.fPrice = (int)(decimal.Round(item.memo_price, 2, MidpointRounding.AwayFromZero) * 100);
                            model.fCookList.Add(cookModel);
                        });
                        resultbody.fOrderSubList.Add(model);
                    });
                }
                else
                {
                    // With no rows, fOrderNumber falls back to the caller's fOrderNum.
                    resultbody.fOrderNumber = fOrderNum;
                }

                stateResult.resultBody = resultbody;
            }
            // Returns the upload result; this method logs nothing.
            return JalviNo.Dinner.WCT3.KZClientService.AsyncBusiness.MiddlerWareService.Instance.UploadCheckOutDetail(stateResult);
        }

        /// <summary>
        /// Reads the amounts of all tables from the store and uploads them with the task number.
        /// The store result is logged before the upload and the upload result after it.
        /// </summary>
        public APIResult GetTableAmt(string fTaskNum)
        {
            ClientLogger.Info("GetTableAmt:" + fTaskNum);
            var orderCLientService = ServiceContainer.ClientServiceContainer.Instance.GetService<IOrderClientService>();
            APIResult tableResult = orderCLientService.GetTableAmt();
            ClientLogger.Info("GetTableAmt result:" + JsonConvert.SerializeObject(tableResult));

            // A failed store read is returned without uploading; a null tableResult throws, since
            // there is no catch.
            if (!tableResult.State)
            {
                return tableResult;
            }
            // If Data is of another type, the as-cast gives null, and that null is uploaded as
            // resultArray.
            var tableStates = tableResult.Data as List<KZTableState>;

            KZTableStateMaster newState = new KZTableStateMaster();
            newState.fTaskNum = fTaskNum;
            newState.resultArray = tableStates;
            // tableResult is reused to hold the upload result, which is what the caller receives.
            tableResult = JalviNo.Dinner.WCT3.KZClientService.AsyncBusiness.MiddlerWareService.Instance.UploadTableAmt(newState);
            ClientLogger.Info("UploadTableAmt result:" + JsonConvert.SerializeObject(tableResult));
            return tableResult;
        }
    }
}
