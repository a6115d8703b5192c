/*
 * Exposes the ordering, payment, printing and refund operations that mobile ordering devices call.
 * Most public methods log their inputs, call the shared WebOrderProxy inside ExecuteCommand, and
 * turn the proxy result into an APIResult: a non-empty ErrMessage becomes State false with Msg,
 * otherwise State true with the result's Data. Several methods first look up the calling device's
 * type in MobileConfig.DriveInfoList and read the business mode and print flags from
 * DownloadSetting, then pass the derived flags (offline printing, cash business, order source) to
 * the proxy. PayCallback can skip the proxy and hand a cash confirmation to NoticeCashPayConfirm
 * on a background task, which raises CompleteEvent and kitchen-prints the table's orders. The four
 * checkout methods at the end call delegates on NORVANIXHelper instead, parse the JSON they return
 * and report failure by throwing WebNormalException.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MobileShop.Common;

using JalviNo.Dinner.MobileShop.NetworkMiddleware;

using MobileShop.Service;
using Microsoft.Common;
using WebService.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Newtonsoft.Json;
using EVMETOR.MobileShop.Common;
using EVMETOR.MobileShop.Model;
using JalviNo.MobileShop.Context;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Evmetor.Client.WinApps.POS.Common.Object;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System.Threading.Tasks;
using JalviNo.Dinner.MobileShop.ClientService;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;

namespace MobileShop.Service
{
    /// <summary>
    /// 点菜服务接口
    /// </summary>
    [ProductFlag(ProductCodes.PosSmart)]
    public partial class OrderServices : BaseMobileShopService, IOrderServices
    {
        protected IDatabaseHelper _dbHelper;
        /// <summary>
        /// One proxy instance, created with the service and used by every method that talks to the
        /// order backend, including the background cash-confirmation task; NoticeCashPayConfirm
        /// also casts it to WebBaseMobileShopProxy to reach the table lookup.
        /// </summary>
        WebOrderProxy m_webOrderProxy = new WebOrderProxy();

        /// <summary>
        /// 菜品赠送
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="presentFlag"></param>
        /// <param name="memo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult PresentDish(string uuid, string tableNo, string dishIntId, string dishNo, string presentFlag, string memo, string operId)
        {
            // Grants a dish for free or cancels the grant; on success only Msg is filled and Data
            // stays unset.
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                var rst = m_webOrderProxy.PresentDish(uuid, tableNo, dishIntId, dishNo, presentFlag, memo, operId);
                // The proxy reports failure through ErrMessage rather than by throwing, so its
                // text is passed through to the caller unchanged.
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                result.State = true;
                // Only the exact value "Y" counts as granting; any other flag, including null or a
                // lowercase "y", gets the cancellation success message.
                if (presentFlag == "Y")
                {
                    result.Msg = "赠送成功!";
                }
                else
                {
                    result.Msg = "取消赠送成功!";
                }
                return result;
            });
        }

        /// <summary>
        /// 离线历史数据保存
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="midDishDetailJson"></param>
        /// <param name="midMemos"></param>
        /// <param name="memberJson"></param>
        /// <param name="empno"></param>
        /// <param name="operId"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult RequestOfflineDataV2(string uuid, string midDishDetailJson, string midMemos, string memberJson, string empno, string operId, string tableno)
        {
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                // The raw JSON payloads are written to the local operation log before anything is
                // sent, so a failed save can still be traced from the log.
                GLog.WriteLocalOperLog("RequestOfflineDataV2临时数据保存midDishDetailJson：" + midDishDetailJson);
                GLog.WriteLocalOperLog("RequestOfflineDataV2临时数据保存midMemosJson：" + midMemos);
                GLog.WriteLocalOperLog("RequestOfflineDataV2临时数据保存memberJson：" + memberJson.ToString());
                GLog.WriteLocalOperLog("RequestOfflineDataV2临时数据保存tableno：" + tableno);
                // The business mode goes to the proxy as the decimal string of its enum value, for
                // example "0" or "1", not as the enum name.
                string businessModel = ((int)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode).ToString();
                if (string.IsNullOrEmpty(businessModel))
                {
                    businessModel = "0";
                }
                // GLog.serviceFee and GLog.isWeightCount are shared static settings read at call
                // time, so whatever values they hold at that moment go to the proxy.
                var rst = m_webOrderProxy.RequestOfflineDataV2(uuid, midDishDetailJson, midMemos, memberJson, empno, operId, businessModel, tableno, GLog.serviceFee, GLog.isWeightCount);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                result.State = true;
                // The proxy's Data is turned back into text and re-parsed with Newtonsoft's
                // untyped DeserializeObject, so the caller receives a JSON token tree rather than
                // a typed model.
                result.Data = JsonConvert.DeserializeObject(rst.Data.ToString());
                GLog.WriteLocalOperLog("RequestOfflineDataV2:" + rst.Data.ToString());
                return result;
            });
        }

        /// <summary>
        /// 确认加菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="midDishDetailJson"></param>
        /// <param name="midMemosJson"></param>
        /// <param name="int_people"></param>
        /// <param name="empno"></param>
        /// <param name="uid"></param>
        /// <param name="operId"></param>
        /// <param name="is_multi_table_oper"></param>
        /// <returns></returns>
        public APIResult Confirm(string uuid, string midDishDetailJson, string midMemosJson, int int_people, string empno, string uid, string operId, string is_multi_table_oper = "0")
        {
            // Submits the pending dish lines and memos for a table; uid prefixes every log line so
            // the entries of one confirmation can be picked out from concurrent ones.
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                GLog.WriteLocalOperLog(uid + "Confirm临时数据保存midDishDetailJson：" + midDishDetailJson);
                GLog.WriteLocalOperLog(uid + "Confirm临时数据保存midMemosJson：" + midMemosJson);
                // The device ID comes from the socket context, not from a parameter, and is
                // matched against the configured device list to find out what kind of device is
                // calling.
                string deviceId = JalviNo.SocketClient.JalviNoContext.GetUUID();
                string deviceType = "EPos";
                bool isOfflinePrint;
                // A device missing from DriveInfoList, or listed with a blank DeviceType, is
                // treated as "EPos"; Find is called only after Any has confirmed a match, so
                // currDriveInfo is not null here.
                if (MobileShopApplictionContext.Current.MobileConfig.DriveInfoList != null && MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Any(c => c.DeviceId == deviceId))
                {
                    var currDriveInfo = MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Find(c => c.DeviceId == deviceId);
                    deviceType = string.IsNullOrWhiteSpace(currDriveInfo.DeviceType) ? "EPos" : currDriveInfo.DeviceType;
                }
                // Example: a device registered as "CloudPad" always gets offline printing even
                // when IsOfflinePrintTotal is false; an "EPos" device follows the setting.
                isOfflinePrint = deviceType == "CloudPad" || MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflinePrintTotal;

                string isweightpay = "N";
                // Weight-based payment is sent as "Y" only when the business mode value is 0 and
                // the static weight-count flag is exactly "Y"; every other combination sends "N".
                if (((int)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode).ToString() == "0" && GLog.isWeightCount =="Y")
                {
                    isweightpay = "Y";
                }

                // is_multi_table_oper defaults to "0"; the proxy's Data is handed back as-is with
                // no re-parsing, unlike RequestOfflineDataV2.
                var rst = m_webOrderProxy.ConfirmNew(uuid, midDishDetailJson, midMemosJson, int_people, operId, uid, is_multi_table_oper, isOfflinePrint, GLog.serviceFee, isweightpay);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    GLog.WriteLocalOperLog(uid + "Confirm临时数据保存返回errmsg:" + rst.ErrMessage);
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                GLog.WriteLocalOperLog(uid + "Confirm临时数据保存返回");
                return result;
            });
        }

        /// <summary>
        /// 获取点菜单号
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="kind"></param>
        /// <param name="original"></param>
        /// <returns></returns>
        public APIResult GetBillNo(string tableno, string kind, string original)
        {
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                // Fetches an order number for the table; kind and original are passed through
                // without checks, and on success Data carries the proxy's value.
                var rst = m_webOrderProxy.GetBillNo(tableno, kind, original);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                GLog.WriteLocalOperLog("获取订单号GetBillNo,tableno:" + tableno + "，kind：" + kind + "，original：" + original + ",返回：rst.Data ");
                result.State = true;
                result.Data = rst.Data;
                return result;
            });
        }

        /// <summary>
        /// 菜品退单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="orderQty"></param>
        /// <param name="returnQty"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        public APIResult ReturnDish(string uuid, string operId, string tableNo, string dishIntId, string dishNo, decimal orderQty, decimal returnQty, string reason)
        {
            return ExecuteCommand(delegate ()
            {
                // All arguments, including both quantities and the reason, are logged before the
                // call so a returned dish can be audited even if the proxy fails.
                GLog.WriteLocalOperLog(string.Format("退菜ReturnDish开始:uuid:{0},tableNo:{1} ,dishIntId:{2},dishNo:{3},orderQty:{4}，returnQty：{5}，reason：{6},operId:{7}"
                    , uuid
                    , tableNo
                    , dishIntId
                    , dishNo
                    , orderQty
                    , returnQty
                    , reason
                    , operId));

                APIResult result = new APIResult();
                // orderQty and returnQty are forwarded as given; any check that the returned
                // amount does not exceed the ordered amount is left to the proxy.
                var rst = m_webOrderProxy.ReturnDish(uuid, operId, tableNo, dishIntId, dishNo, orderQty, returnQty, reason);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }

                result.State = true;
                result.Data = rst.Data;
                return result;
            });
        }
        /// <summary>
        /// 缓存订单
        /// </summary>
        /// <param name="sxid"></param>
        /// <param name="phoneno"></param>
        /// <param name="afterpay"></param>
        /// <param name="ticketno"></param>
        /// <param name="ticketamt"></param>
        /// <param name="num_buyprice"></param>
        /// <param name="sk"></param>
        /// <param name="intducid"></param>
        /// <param name="intducamt"></param>
        /// <param name="intductype"></param>
        /// <param name="intducnum"></param>
        /// <param name="operId"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public APIResult CachePayOrder(string sxid, string phoneno, string afterpay,
            string ticketno, decimal ticketamt, decimal num_buyprice, string sk, string intducid, decimal intducamt,
            int intductype, int intducnum, string operId, ReturnPayOrder order)
        {
            // Pure pass-through: the order and all coupon and deduction fields go to the proxy
            // unchanged, and its Data is returned on success.
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                var rst = m_webOrderProxy.CachePayOrder(sxid, phoneno, afterpay, ticketno, ticketamt, num_buyprice, sk,
                    intducid, intducamt, intductype, intducnum, operId, order);

                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                return result;
            });
        }

        /// <summary>
        /// 转菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="originalTableNo"></param>
        /// <param name="newTableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="num"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult ChangeDish(string uuid, string originalTableNo, string newTableNo, string dishIntId, string dishNo, string num, string operId)
        {
            // Moves a quantity of one dish from one table to another; num stays a string and is
            // passed through without parsing.
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                GLog.WriteLocalOperLog("转菜ChangeDish开始:uuid:" + uuid + ",originalTableNo:" + originalTableNo + ":newTableNo:" + newTableNo + ",dishIntId:" + dishIntId + ",dishNo:" + dishNo + ",num:" + num + ",operId:" + operId);
                var rst = m_webOrderProxy.ChangeDish(uuid, originalTableNo, newTableNo, dishIntId, dishNo, num, operId);
                // Because of the null-conditional check, a null proxy result is handled like one
                // without an error message and is reported as a successful transfer.
                if (!string.IsNullOrEmpty(rst?.ErrMessage))
                {
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Msg = "转菜成功";
                return result;
            });
        }

        /// <summary>
        /// 划菜操作
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult DishMakeOut(string uuid, string tableNo, string dishNo, string dishIntId, string operId)
        {
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                GLog.WriteLocalOperLog("划单DishMakeOut开始:uuid:" + uuid + ",tableNo:" + tableNo + ":dishNo:" + dishNo + ",dishIntId:" + dishIntId + ",operId:" + operId);
                // Marks a dish as served; the business mode is sent as the string of its value
                // after a byte cast, rather than the int cast used elsewhere in this class.
                var rst = m_webOrderProxy.DishMakeOut(uuid, tableNo, dishNo, dishIntId, ((byte)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode).ToString());
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                // On success both the proxy's Data and a fixed success message are returned.
                result.Msg = "划菜成功!";
                return result;
            });
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="openid">openid</param>
        /// <param name="phone">手机</param>
        /// <param name="memberno"></param>
        /// <param name="sxid"></param>
        /// <returns></returns>
        public APIResult GetMemberInfo(string openid, string phone, string memberno = "", string sxid = "")
        {
            // Returns a successful result with no Data and performs no lookup, whatever
            // identifiers are passed.
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                result.State = true;
                return result;
            });
        }


        /// <summary>
        /// 查询订单单(优先通过客户端的billno查询)
        /// </summary>
        /// <param name="evmetor_uuid"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="kind"></param>
        /// <param name="memberJson">会员信息</param>
        /// <param name="isDiscount"></param>
        /// <returns></returns>
        public APIResult GetOrder(string evmetor_uuid, string billno, string tableno, string kind, string memberJson, bool isDiscount)
        {
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                try
                {
                    GLog.WriteLocalOperLog(string.Format("获取线下点菜明细GetOrder开始:evmetor_uuid:{0},billno:{1}:tableno:{2},kind:{3},memberJson:{4},isDiscount:{5}", evmetor_uuid, billno, tableno, kind, memberJson, isDiscount));
                    // The business mode decides whether the proxy may open the check from the
                    // bitmap: only EAT_SERVICE and ALL_BUSI enable it.
                    var businessModel = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode; //默认点餐模式
                    var isOpenCheckFromBitmap = businessModel == BunessMode.EAT_SERVICE || businessModel == BunessMode.ALL_BUSI;
                    // The operator number sent with the query comes from the socket context, not
                    // from the caller.
                    string empno = JalviNo.SocketClient.JalviNoContext.GetOperId();
                    SQLResult<ReturnPayOrder> rst = new SQLResult<ReturnPayOrder>();
                    // Example: tableno "A01,A02" with kind "1" goes to GetOrders as a merged
                    // checkout; "A01" with kind "1", or "A01,A02" with kind "0", goes to the
                    // single-table GetOrder.
                    if (!string.IsNullOrWhiteSpace(tableno) && tableno.Contains(",") && kind == "1")//合并结账    int kind 点菜类型 0 点菜 1 结账
                    {
                        rst = m_webOrderProxy.GetOrders(evmetor_uuid, billno, tableno, kind, memberJson, isDiscount, isOpenCheckFromBitmap, empno);
                    }
                    else
                    {
                        rst = m_webOrderProxy.GetOrder(evmetor_uuid, billno, tableno, kind, memberJson, isDiscount, isOpenCheckFromBitmap, empno);
                    }

                    if (!string.IsNullOrEmpty(rst.ErrMessage))
                    {
                        result.State = false;
                        result.Msg = rst.ErrMessage;
                        // On failure the proxy's Tag, when present, is copied into Code so the
                        // caller can tell error kinds apart beyond the message text.
                        if (rst.Tag != null)
                        {
                            result.Code = rst.Tag.ToString();
                        }
                        return result;
                    }
                    result.State = true;
                    result.Data = rst.Data;
                    // The full order is serialized into the log on every successful query, so log
                    // size grows with the order.
                    GLog.WriteLocalOperLog("获取线下点菜明细GetOrder返回:Data:" + JsonConvert.SerializeObject(rst.Data) + " ");
                    return result;
                }
                catch (Exception ex)
                {
                    GLog.WriteLocalOperLog("获取线下点菜明细GetOrder出错了:错误:" + ex.ToString() + " ");
                    result.State = false;
                    return result;
                }
            });
        }

        /// <summary>
        /// 查询订单单(优先通过账单索引查询)
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult GetOrderIntId(string billno, string tableno)
        {
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                // Looks the order up by bill number and table; the proxy's Data is returned
                // unchanged.
                var rst = m_webOrderProxy.GetOrderIntId(billno, tableno);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                return result;
            });
        }

        /// <summary>
        /// 获取支付单号
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public APIResult GetPayNo(string kind)
        {
            // Always succeeds with null Data; no pay number is generated here.
            return ExecuteCommand(() => new APIResult { State = true, Data = null });
        }

        /// <summary>
        /// 获取销售结算信息
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="cardno"></param>
        /// <returns></returns>
        public APIResult GetSaleInformation(string billno, string tableno, string cardno)
        {
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                GLog.WriteLocalOperLog(" 获取销售结算信息（应收和优惠）GetSaleInformation开始:billno:" + billno + ",tableno:" + tableno + ":cardno:" + cardno);
                // Returns the amount due and discounts for a bill; cardno is forwarded so the
                // proxy can price the bill for that card.
                var rst = m_webOrderProxy.GetSaleInformation(billno, tableno, cardno);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                return result;
            });
        }



        /// <summary>
        /// 会员支付
        /// </summary>
        /// <param name="sxid"></param>
        /// <param name="phoneno"></param>
        /// <param name="afterpay"></param>
        /// <param name="amount"></param>
        /// <param name="ticketno"></param>
        /// <param name="ticketamt"></param>
        /// <param name="num_buyprice"></param>
        /// <param name="sk"></param>
        /// <param name="intducid"></param>
        /// <param name="intducamt"></param>
        /// <param name="intductype"></param>
        /// <param name="intducnum"></param>
        /// <param name="memberno"></param>
        /// <param name="operId"></param>
        /// <param name="miandanAmount"></param>
        /// <param name="voucherTicketNo"></param>
        /// <param name="voucherTicketAmount"></param>
        /// <param name="order"></param>
        /// <param name="miandanReason"></param>
        /// <param name="isPrePay"></param>
        /// <returns></returns>
        public APIResult MemberPay(string sxid, string phoneno,
            string afterpay, decimal amount, string ticketno, decimal ticketamt, decimal num_buyprice, string sk, string intducid, decimal intducamt,
            int intductype, int intducnum, string memberno, string operId, decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount, ReturnPayOrder order, string miandanReason, bool isPrePay)
        {
            // Settles a bill with member, coupon, deduction and waiver amounts; the device type
            // and business mode decide the order source and the cash and print flags sent along.
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                string deviceId = JalviNo.SocketClient.JalviNoContext.GetUUID();
                string deviceType = "EPos";
                var orderform = OrderFromType.From_HTMLMobilePosPro;
                // Any registered device type other than "EPos", including "CloudPad", is recorded
                // as a pad order; an unregistered device keeps the mobile POS source.
                if (MobileShopApplictionContext.Current.MobileConfig.DriveInfoList != null && MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Any(c => c.DeviceId == deviceId))
                {
                    var currDriveInfo = MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Find(c => c.DeviceId == deviceId);
                    deviceType = string.IsNullOrWhiteSpace(currDriveInfo.DeviceType) ? "EPos" : currDriveInfo.DeviceType;
                    orderform = deviceType == "EPos" ? OrderFromType.From_HTMLMobilePosPro : OrderFromType.From_HTMLMobilePad;
                }

                var businessModel = ((int)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode).ToString();
                bool isCashBusiness = false;
                if (!string.IsNullOrEmpty(businessModel))
                {
                    // Example: a mode value of "0" or "1" marks a cash business; any other value
                    // leaves isCashBusiness false. The empty-string check around it only guards
                    // the comparison.
                    if (businessModel == "1" || businessModel == "0")
                    {
                        isCashBusiness = true;
                    }
                }
                // Cash confirmation is requested only for a cash business paying after the meal:
                // mode "1" with isPrePay true gives false, with isPrePay false gives true.
                bool isCashPayCofirm = isCashBusiness && !isPrePay;

                // Two separate flags: isOfflinePrint follows IsOfflinePrintTotal and
                // canOfflineTotalPrint follows IsOfflineCheckPrint, and a "CloudPad" device forces
                // both to true.
                bool isOfflinePrint = deviceType == "CloudPad" || MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflinePrintTotal;
                bool canOfflineTotalPrint = deviceType == "CloudPad" || MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflineCheckPrint;
                // The business mode is sent twice, once as a byte and once as its decimal string,
                // alongside the derived cash flags and order source.
                var rst = m_webOrderProxy.MemberPay(sxid, phoneno, afterpay, amount, ticketno, ticketamt, num_buyprice, sk, intducid, intducamt,
                    intductype, intducnum, memberno, operId, miandanAmount, voucherTicketNo, voucherTicketAmount, order, isOfflinePrint, canOfflineTotalPrint,
                    (byte)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode, isCashBusiness, businessModel, isCashPayCofirm, orderform);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                GLog.WriteLocalOperLog("（PayCallBack）结账支付返回," + JsonConvert.SerializeObject(result));
                return result;
            });
        }

        /// <summary>
        /// 台位支付
        /// </summary>
        /// <param name="sxid"></param>
        /// <param name="phoneno"></param>
        /// <param name="payCode"></param>
        /// <param name="total_cost"></param>
        /// <param name="mlje"></param>
        /// <param name="pay_way"></param>
        /// <param name="afterPay"></param>
        /// <param name="operId"></param>
        /// <param name="miandanAmount"></param>
        /// <param name="voucherTicketNo"></param>
        /// <param name="voucherTicketAmount"></param>
        /// <param name="otherPayModeInfo"></param>
        /// <param name="sorder"></param>
        /// <param name="miandanReason"></param>
        /// <param name="isPrePay"></param>
        /// <returns></returns>
        public APIResult PayCallback(string sxid, string phoneno,
            string payCode, decimal total_cost, decimal mlje, string pay_way, string afterPay, string operId, decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount, List<OtherPayMode> otherPayModeInfo, ReturnPayOrder sorder, string miandanReason, bool isPrePay)
        {
            // Completes a table payment made with the given pay code and pay modes, or, for cash
            // in a cash-confirming business, hands the order to the front desk for confirmation
            // instead.
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                string deviceId = JalviNo.SocketClient.JalviNoContext.GetUUID();
                string deviceType = "EPos";
                var orderform = OrderFromType.From_HTMLMobilePosPro;
                if (MobileShopApplictionContext.Current.MobileConfig.DriveInfoList != null && MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Any(c => c.DeviceId == deviceId))
                {
                    var currDriveInfo = MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Find(c => c.DeviceId == deviceId);
                    deviceType = string.IsNullOrWhiteSpace(currDriveInfo.DeviceType) ? "EPos" : currDriveInfo.DeviceType;
                    orderform = deviceType == "EPos" ? OrderFromType.From_HTMLMobilePosPro : OrderFromType.From_HTMLMobilePad;
                }

                var businessModel = ((int)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode).ToString();

                // The confirmation path needs all of: mode value "1", the IsCashPayCofirm setting
                // on, and a non-null pay mode list that contains an entry named cash.
                if (businessModel == "1" && MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsCashPayCofirm && otherPayModeInfo != null)
                {
                    if (otherPayModeInfo.Any(c => c.payModeName == "现金"))
                    {
                        // The notification is started only when someone is subscribed to
                        // CompleteEvent; without a subscriber nothing is notified or printed, yet
                        // success is still returned below.
                        if (MobileShopApplictionContext.Current.CompleteEvent != null)
                        {
                            // Runs on a thread-pool task, so this method returns before the
                            // notification and kitchen printing finish, and an exception inside
                            // the task never reaches this caller.
                            Task.Factory.StartNew(() => NoticeCashPayConfirm(operId, sorder));
                        }
                        // In this branch the payment is not sent through the proxy and Data stays
                        // unset; the caller only learns that the request was accepted for
                        // confirmation.
                        result.State = true;
                        return result;
                    }
                }

                bool isOfflinePrint = deviceType == "CloudPad" || MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflinePrintTotal;
                bool canOfflineTotalPrint = deviceType == "CloudPad" || MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflineCheckPrint;
                // The first argument sent is this device's ID, not sxid; the print flags, business
                // mode and order source are derived the same way as in MemberPay.
                var rst = m_webOrderProxy.PayCallback(deviceId,
                    phoneno, payCode, total_cost, mlje, pay_way, afterPay, operId, miandanAmount, voucherTicketNo, voucherTicketAmount, otherPayModeInfo, sorder, isOfflinePrint, canOfflineTotalPrint, (byte)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode, isPrePay, businessModel, orderform);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                GLog.WriteLocalOperLog("（PayCallBack）结账支付返回," + JsonConvert.SerializeObject(result));
                return result;
            });
        }

        /// <summary>
        /// 现金结账需确认：通知前台并厨打
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="sorder"></param>
        private void NoticeCashPayConfirm(string operId, ReturnPayOrder sorder)
        {
            // Falls back to an empty operator name when no operator data is found, so the message
            // still reads correctly.
            string operName = "";
            OperatorData operatorData = m_webOrderProxy.GetOperatorData(operId);
            if (operatorData != null)
            {
                operName = operatorData.Name;
            }
            // The table is looked up by the order's table number through the base proxy type; only
            // the first desk returned is used.
            List<DeskData> desks = ((WebBaseMobileShopProxy)m_webOrderProxy).GetTableByCardNo(sorder.tableno, "", "0");
            var confirmParam = new ConfirmParam();
            // Example: a first desk named "A01" and operator "Li" produce a message starting
            // "A01桌【Li】"; with no desk the fallback name "餐" is used in place of the desk name.
            string msg = (desks.FirstOrDefault()?.DeskName ?? "餐") + "桌【" + operName + "】移动pos现金结账需确认，请及时处理";
            confirmParam.NoticeMsg = msg;
            confirmParam.VoiceMsg = msg;
            var args = new MobileShopClientArgs();
            args.ShowType = ShowType.Confirm;
            args.Param = confirmParam;
            // The same text is used for the on-screen notice and the voice prompt, and the front
            // desk is notified before any kitchen printing starts.
            MobileShopApplictionContext.Current.CompleteEvent?.Invoke(this, args);

            var desk = desks.FirstOrDefault();
            var kitprtProxy = new KitchenPrintProxy();
            // Each order on the first desk is first marked as sent out and then printed as a
            // kitchen ticket with all of its items, one order after another.
            if (desk != null && desk.OrderList.Any())
            {
                foreach (SaleOrderData saleOrder in desk.OrderList)
                {
                    m_webOrderProxy.DishOut(saleOrder);
                    kitprtProxy.KitPrint(saleOrder, saleOrder.ItemList, KitPrintType.Kitchen, null, "");
                }
            }
        }

        /// <summary>
        /// 预打印结账单
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="operId">操作员ID</param>
        /// <returns></returns>
        public APIResult PreCheckOutPrint(string billno, string tableno, string operId)
        {
            // Prints a provisional bill before payment; the proxy's Data is returned and the
            // outcome is logged either way.
            return ExecuteCommand<APIResult>(delegate ()
            {
                var result = new APIResult();
                GLog.WriteLocalOperLog($"预打印结账单,billno:{billno},tableno:{tableno}，operId：{operId}");

                // Unlike the other print paths, the device type is not consulted here: only
                // IsOfflineCheckPrint chooses between the pad source and the mobile POS source.
                var orderform = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflineCheckPrint ? OrderFromType.From_Pad : OrderFromType.From_HTMLMobilePosPro; //打印方式：线下/线上

                var rst = m_webOrderProxy.PrintPreBill(billno, tableno, operId, orderform);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    GLog.WriteLocalOperLog($"预打印结账单出错了,billno:{billno},tableno:{tableno}，operId：{operId}，err：{rst.ErrMessage}");
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                GLog.WriteLocalOperLog("预打印结账单" + billno + "_" + tableno + ", 返回," + JsonConvert.SerializeObject(result));
                return result;
            });
        }

        /// <summary>
        /// 重打账单
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        public APIResult RePrintCheckoutOrder(string payno)
        {
            return ExecuteCommand<APIResult>(delegate ()
               {
                   var result = new APIResult();
                   GLog.WriteLocalOperLog("重打账单,payno:" + payno);

                   // Reprints a settled bill by pay number; IsOfflineCheckPrint is passed directly
                   // as the offline-print switch.
                   var rst = m_webOrderProxy.ReprintBill(payno, MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflineCheckPrint);
                   if (!string.IsNullOrEmpty(rst.ErrMessage))
                   {
                       result.State = false;
                       result.Msg = rst.ErrMessage;
                       GLog.WriteLocalOperLog("重打账单出错了,payno:" + payno + "，err：" + rst.ErrMessage);
                       return result;
                   }
                   result.State = true;
                   result.Data = rst.Data;
                   GLog.WriteLocalOperLog("重打账单返回," + JsonConvert.SerializeObject(result));
                   return result;
               });
        }

        /// <summary>
        /// 退单
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="refundType"></param>
        /// <returns></returns>
        public APIResult RefundOrder(string payno, string refundType)
        {
            // Refunds a whole paid order; the operator number comes from the socket context.
            return ExecuteCommand<APIResult>(delegate ()
            {
                var result = new APIResult();
                GLog.WriteLocalOperLog("退单,payno:" + payno + " ，refundType：" + refundType);
                string empno = JalviNo.SocketClient.JalviNoContext.GetOperId();
                // Only refundType "1" sends true for the third argument; any other value,
                // including null, sends false, and the fourth argument is always true.
                var rst = m_webOrderProxy.OrderRefund(payno, empno, refundType == "1" ? true : false, true);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    GLog.WriteLocalOperLog("退单出错了,payno:" + payno + "，err：" + rst.ErrMessage);
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                return result;
            });
        }

        /// <summary>
        ///（服务端）部分退单
        /// </summary>
        /// <param name="dishList"></param>
        /// <returns></returns>
        public APIResult PartRefundOrder(List<PartRefundDishModel> dishList)
        {
            // Logged before ExecuteCommand, so the request is recorded even if the wrapped body
            // never runs.
            GLog.WriteLocalOperLog("（PartRefundOrder）部分退单dishList," + JsonConvert.SerializeObject(dishList));
            return ExecuteCommand<APIResult>(delegate ()
             {
                 var result = new APIResult();
                 // A null or empty list skips all proxy calls; the untouched result is logged and
                 // returned at the end.
                 if (dishList != null && dishList.Any())
                 {
                     // The bill number is taken from the first item only, so every item in the
                     // list is expected to belong to that same bill.
                     string billno = dishList.FirstOrDefault().payno;


                     //关联原订单
                     var rstOriOrder = m_webOrderProxy.GetOrderByNo(billno);

                     // A missing original order ends in the failure message below rather than an
                     // exception.
                     if (rstOriOrder.Data != null)
                     {
                         var oriOrder = new SaleOrderData()
                         {
                             TenantId = rstOriOrder.Data.TenantId,
                             BranchId = rstOriOrder.Data.BranchId
                         };

                         string empno = JalviNo.SocketClient.JalviNoContext.GetOperId();
                         // dishno, intflowid and dishcnt go through Convert, so a non-numeric
                         // value throws a FormatException and a null becomes 0; uuid is kept as
                         // the line key.
                         var returnItemList = dishList.Select(c => new SaleItemData
                         {
                             HexId = c.uuid,//主键
                             ItemId = Convert.ToInt64(c.dishno),//商品ID
                             RowNo = Convert.ToInt32(c.intflowid),//行号
                             ItemName = c.dishname,//商品名
                             Memo = c.dishmemo,
                             SaleQuantity = Convert.ToDecimal(c.dishcnt)//退货日志
                         }).ToList();
                         // Builds a new return document from the original order and the selected
                         // lines; the refund is attempted only after this succeeds.
                         var returnRst = m_webOrderProxy.GetReturnData(rstOriOrder.Data, returnItemList);//生成新的退货单
                         if (!string.IsNullOrEmpty(returnRst.ErrMessage))
                         {
                             result.State = false;
                             result.Msg = returnRst.ErrMessage;
                             GLog.WriteLocalOperLog("退单信息获取出错了,payno:" + billno + "，err：" + returnRst.ErrMessage);
                             return result;
                         }
                         // The refund gets both the generated return document and the original
                         // order, and its Data is what the caller receives.
                         var rst = m_webOrderProxy.PartialRefund(returnRst.Data, rstOriOrder.Data);
                         if (!string.IsNullOrEmpty(rst.ErrMessage))
                         {
                             result.State = false;
                             result.Msg = rst.ErrMessage;
                             GLog.WriteLocalOperLog("退单出错了,payno:" + billno + "，err：" + rst.ErrMessage);
                             return result;
                         }
                         result.State = true;
                         result.Data = rst.Data;
                         return result;
                     }
                     GLog.WriteLocalOperLog("部分退单关联原订单查询为空,payno:" + billno);
                     result.State = false;
                     result.Msg = "部分退单关联原订单查询为空";
                 }
                 GLog.WriteLocalOperLog("（PartRefundOrder）部分退单返回," + JsonConvert.SerializeObject(result));
                 return result;
             });
        }

        /// <summary>
        /// 结台（暂结桌台）
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult CheckoutClearTable(string tableno)
        {
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                GLog.WriteLocalOperLog("结台（暂结桌台）,tableno:" + tableno);

                // These three values are passed by ref and filled in by TemporaryPay; each starts
                // empty so the proxy can tell nothing has been collected yet.
                ArrayList bills = new ArrayList(); //存放审核订单信息的列表
                int[] oldOrderStates = null; //存放审核订单状态的数组
                int count = 0; //发起请求的客户端个数
                string deviceId = JalviNo.SocketClient.JalviNoContext.GetUUID();
                var deviceType = "EPos";
                string operId = JalviNo.SocketClient.JalviNoContext.GetOperId();
                if (MobileShopApplictionContext.Current.MobileConfig.DriveInfoList != null && MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Any(c => c.DeviceId == deviceId))
                {
                    var currDriveInfo = MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Find(c => c.DeviceId == deviceId);
                    deviceType = string.IsNullOrWhiteSpace(currDriveInfo.DeviceType) ? "EPos" : currDriveInfo.DeviceType;
                }
                // A "CloudPad" device always gets offline check printing; other devices follow
                // IsOfflineCheckPrint.
                bool isOfflineCheckPrint = deviceType == "CloudPad" || MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflineCheckPrint; //打印方式：线下/线上
                // Temporarily settles the table; the empty string and false are fixed arguments,
                // and this device's ID and the current operator are sent with it.
                SQLResult<object> rst = m_webOrderProxy.TemporaryPay(tableno, deviceId, ref bills, ref oldOrderStates, ref count, "", false, isOfflineCheckPrint, operId);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    // The message meaning "the table has unpaid orders" is not treated as a
                    // failure: Code becomes "101" and execution falls through to return State true
                    // with the proxy's Data.
                    if (rst.ErrMessage == "桌台有未结订单")
                    {
                        result.Code = "101";
                    }
                    else
                    {
                        result.State = false;
                        result.Msg = rst.ErrMessage;
                        GLog.WriteLocalOperLog("结台（暂结桌台）出错了,tableno:" + tableno + "，err：" + rst.ErrMessage);
                        return result;
                    }
                }
                result.State = true;
                result.Data = rst.Data;
                GLog.WriteLocalOperLog("结台（暂结桌台）返回," + JsonConvert.SerializeObject(result));
                return result;
            });
        }

        /// <summary>
        /// 获取pad上支付码 状态
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult GetPadQrCodePayCheck(string tableno)
        {
            return ExecuteCommand<APIResult>(delegate ()
            {
                APIResult result = new APIResult();
                GLog.WriteLocalOperLog("GetPadQrCodePayCheck,tableno:" + tableno);

                // Asks whether the payment code shown on a pad for this table has been paid; Data
                // carries the proxy's answer.
                var rst = m_webOrderProxy.GetPadQrCodePayCheck(tableno);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                return result;
            });
        }

        /// <summary>
        /// 菜品折扣：1.菜品整单折扣2.菜品取消折扣
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="operType"></param>
        /// <param name="operValue"></param>
        /// <param name="isSave"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="DishNoAndSpec"></param>
        /// <param name="reason"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult FixDishDiscount(string uuid, string operType, decimal operValue, string isSave, string tableNo, string dishIntId, string DishNoAndSpec, string reason, string operId)
        {
            // Applies or cancels a discount on one dish; operType selects the action and operValue
            // the amount.
            return ExecuteCommand(delegate ()
            {
                GLog.WriteLocalOperLog("单品折扣FixDishDiscount开始,uuid:" + uuid + "，operType：" + operType + "，isSave：" + isSave + "，tableNo：" + tableNo + ",dishIntId:" + dishIntId + ",DishNoAndSpec:" + DishNoAndSpec + ",reason:" + reason + ",operId:" + operId);

                APIResult result = new APIResult();
                try
                {
                    var rst = m_webOrderProxy.FixDishDiscount(uuid, operType, operValue, isSave, tableNo, dishIntId, DishNoAndSpec, reason, operId);
                    // On a proxy error only Msg is filled; State is set to true only on the
                    // success path.
                    if (!string.IsNullOrEmpty(rst.ErrMessage))
                    {
                        result.Msg = rst.ErrMessage;
                        return result;
                    }

                    result.State = true;
                    result.Msg = "单品折扣成功";

                }
                catch (Exception e)
                {
                    GLog.WriteLocalOperLog("单品折扣，调用，异常：" + e.Message + "\n" + e.StackTrace);
                    result.Msg = "调用异常：" + e.Message;
                    result.Msg += "单品折扣失败:" + e.ToString();
                }
                return result;
            });
        }

        /// <summary>
        /// 补打总单
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult RePrintZD(string billno, string tableno, string operId)
        {
            // Reprints the summary order for a bill and table, following IsOfflinePrintTotal.
            return ExecuteCommand<APIResult>(delegate ()
            {
                var result = new APIResult();
                GLog.WriteLocalOperLog("重打账单,payno:" + billno);

                var rst = m_webOrderProxy.ReTotalPrintBill(billno, tableno, operId, MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflinePrintTotal);
                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    GLog.WriteLocalOperLog("补打总单出错了,payno:" + billno + "，err：" + rst.ErrMessage);
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                // A successful call with null Data is reported as State false with a message
                // meaning the job was sent to offline printing, so the caller can tell it apart
                // from a printed result.
                if (rst.Data == null)
                {
                    result.State = false;
                    result.Msg = "已提交线下打印";
                }
                GLog.WriteLocalOperLog("补打总单返回," + JsonConvert.SerializeObject(result));
                return result;
            });
        }

        /// <summary>
        /// 获取销售结算信息(券支付)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public APIResult GetSaleInformation_UseTicket(RequestBase<QueryPayInfoModel> param)
        {
            // Works out the amount due for a bill when tickets are applied to specific dishes.
            return ExecuteCommand(delegate ()
            {
                APIResult result = new APIResult();
                var useTicketDishInfos = new List<UseTicketDishInfo>();
                // A null ticket list is allowed and sends an empty list, so the call then prices
                // the bill without any ticket.
                if (param.Data.useticket_dishlist!=null)
                {
                    #region 平台票
                    // Only entries with tickettype "0" are forwarded; example: types "0", "1", "0"
                    // give two entries, and only dishno, ticketamt and ticketno are copied.
                    if (param.Data.useticket_dishlist.Any(a => a.tickettype == "0"))
                    {
                            param.Data.useticket_dishlist.Where(a => a.tickettype == "0").ToList().ForEach(a =>
                            {
                                useTicketDishInfos.Add(new UseTicketDishInfo()
                                {
                                    dishno = a.dishno,
                                    ticketamt = a.ticketamt,
                                    ticketno = a.ticketno
                                });
                            });
                        
                    }
                    #endregion
                }

                var rst = m_webOrderProxy.GetSaleInformation_UseTicket(param.Data.billno, param.Data.tableno, param.Data.cardno, useTicketDishInfos);

                if (!string.IsNullOrEmpty(rst.ErrMessage))
                {
                    result.State = false;
                    result.Msg = rst.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Data = rst.Data;
                return result;


            });
        }

        /// <summary>
        /// 微派结算
        /// <param name="payamount">应收总额（当前时使用剩余支付额方式）</param>
        /// <param name="payCode">微信付款码</param>
        /// </summary>
        public APIResult WPCheckout(decimal payamount, string payCode)
        {
            // Unlike the methods above, errors here are raised as WebNormalException and the body
            // returns the model itself, so the generic ExecuteCommand overload builds the
            // response.
            return ExecuteCommand<CheckoutDetailModel>(() =>
            {
                // The payment delegate is assigned outside this class; when it has not been set
                // the call fails at once with a "not implemented" message.
                if (NORVANIXHelper.WPCheckout == null)
                {
                    throw new WebNormalException("微信支付接口未实现");
                }
                // The delegate returns JSON text that must match SQLResult of CheckoutDetailModel;
                // a non-empty ErrMessage in it is raised as an exception.
                string retStr = NORVANIXHelper.WPCheckout(payamount,payCode);
                SQLResult<CheckoutDetailModel> res = JsonConvert.DeserializeObject<SQLResult<CheckoutDetailModel>>(retStr);
                if (!string.IsNullOrEmpty(res.ErrMessage))
                {
                    throw new WebNormalException(res.ErrMessage);
                }
                return res.Data;
            });
        }

        /// <summary>
        /// 支付宝支付
        /// <param name="payamount">应收总额（当前时使用剩余支付额方式）</param>
        /// <param name="payCode">支付宝付款码</param>
        /// </summary>
        public APIResult AliPayCheckout(decimal payamount, string payCode)
        {
            // Same flow as WPCheckout, but through the AliPayCheckout delegate and with its own
            // "not implemented" message.
            return ExecuteCommand<CheckoutDetailModel>(() =>
            {
                if (NORVANIXHelper.AliPayCheckout == null)
                {
                    throw new WebNormalException("支付宝支付接口未实现");
                }
                string retStr = NORVANIXHelper.AliPayCheckout(payamount, payCode);
                SQLResult<CheckoutDetailModel> res = JsonConvert.DeserializeObject<SQLResult<CheckoutDetailModel>>(retStr);
                if (!string.IsNullOrEmpty(res.ErrMessage))
                {
                    throw new WebNormalException(res.ErrMessage);
                }
                return res.Data;
            });
        }

        /// <summary>
        /// 思迅支付
        /// <param name="payamount">应收总额（当前时使用剩余支付额方式）</param>
        /// <param name="payCode">付款码</param>
        /// </summary>
        public APIResult ZalreNoCheckout(decimal payamount, string payCode)
        {
            // Same flow as WPCheckout, through the ZalreNoCheckout delegate; payamount and payCode
            // are passed to it unchanged.
            return ExecuteCommand<CheckoutDetailModel>(() =>
            {
                if (NORVANIXHelper.ZalreNoCheckout == null)
                {
                    throw new WebNormalException("思迅pay支付接口未实现");
                }
                string retStr = NORVANIXHelper.ZalreNoCheckout(payamount, payCode);
                SQLResult<CheckoutDetailModel> res = JsonConvert.DeserializeObject<SQLResult<CheckoutDetailModel>>(retStr);
                if (!string.IsNullOrEmpty(res.ErrMessage))
                {
                    throw new WebNormalException(res.ErrMessage);
                }
                return res.Data;
            });
        }

        /// <summary>
        /// 现金结账
        /// </summary>
        /// <param name="payamount"></param>
        /// <param name="due"></param>
        /// <returns></returns>
        public APIResult CashPayCheckOut(decimal payamount, decimal due)
        {
            // Same parse-and-throw flow for cash; the delegate receives the amount paid and the
            // amount due, and the returned model carries its outcome.
            return ExecuteCommand<CheckoutDetailModel>(() =>
            {
                if (NORVANIXHelper.CashCheckout == null)
                {
                    throw new WebNormalException("现金支付接口未实现");
                }
                string retStr = NORVANIXHelper.CashCheckout(payamount, due);
                SQLResult<CheckoutDetailModel> res = JsonConvert.DeserializeObject<SQLResult<CheckoutDetailModel>>(retStr);
                if (!string.IsNullOrEmpty(res.ErrMessage))
                {
                    throw new WebNormalException(res.ErrMessage);
                }
                return res.Data;
            });
        }
    }
}
