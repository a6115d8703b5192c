/*
 * Sits between the POS screens and the takeaway back end for orders arriving through the channel
 * codes mt, elm and dy. It lists orders from the local takeaway store (GetOrderListLocal,
 * SelectOrders) or from the remote client API (GetTakeOutOrderList, SelectTakeOutOrders) and turns
 * each TakeawayOrder into a SaleOrderData. It pushes status, refund and delivery changes through
 * WSXwmProxy, then saves the changed bill with SaveToLocal. It also runs the group-purchase coupon
 * calls and the printing helpers. Most public methods catch their own exceptions and report
 * failure through ErrMessage, so callers test that string rather than expecting an exception;
 * PrintOrder, PrinterKit and PrinterLabel are the exceptions and let print errors propagate.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiRequest.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.SxWm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    /// <summary>
    /// 美团外卖网络中心
    /// </summary>
    public class TakeawayWSXwmProxy
    {
        #region 成员变量

        /// <summary>
        /// 美团带打印订单
        /// </summary>
        private readonly List<JObject> meituanOrders = new List<JObject>();

        /// <summary>
        /// 请求工具
        /// </summary>
        private readonly myhttpHelper m_myhttpHelper = new myhttpHelper();

        /// <summary>
        /// 销售单据
        /// </summary>
        private SaleOrderProxy m_saleOrderProxy = new SaleOrderProxy();

        /// <summary>
        /// 外卖
        /// </summary>
        private WSXwmProxy m_jalvinoWmProxy = new WSXwmProxy();

        /// <summary>
        /// 是否扩展新单号
        /// </summary>
        private string m_thirdSn = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.ThirdSn ?? "1";

        /// <summary>
        /// Read once, when the proxy is built, from the environment configuration; a missing value
        /// counts as "1". When the value is "0", every extra line that the conversions add
        /// (delivery fee, box fee, discount, tableware, merchant-borne discount, platform fee) gets
        /// ":NoPrintReceipt" appended to its Memo, which marks it to be left off the receipt.
        /// </summary>
        private string m_candaoReceiptPrintOther = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoReceiptPrintOther ?? "1";

        /// <summary>
        /// Applies only to discount lines. A discount line is marked ":NoPrintReceipt" when either
        /// this value or m_candaoReceiptPrintOther is "0", so hiding all extra lines also hides
        /// discounts whatever this setting says. A missing value counts as "1".
        /// </summary>
        private string m_candaoReceiptPrintDiscounts = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoReceiptPrintDiscounts ?? "1";

        /// <summary>
        /// Only the value "1" makes ConvertToSaleItemData attach the platform's box count and box
        /// price to a dish line as a "condiments" property. A missing value counts as "0", so by
        /// default the box cost appears only as the separate 餐盒费 line.
        /// </summary>
        private string m_candaoItemAttachBox = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoItemAttachBox ?? "0";

        /// <summary>
        /// 直连美团的承担金额方式,0.不添加，1.添加商家承担优惠金额和平台服务费
        /// </summary>
        private string m_candaoMerchantBearPrice = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoMerchantBearPrice ?? "0";

        #endregion 成员变量

        public TakeawayWSXwmProxy()
        {
        }

        #region 查询

        #region 本地数据

        /// <summary>
        /// 获取外卖订单列表(Local)
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_status"></param>
        /// <param name="_page"></param>
        /// <param name="takeawayType"></param>
        /// <param name="orderDeliverType"></param>
        /// <returns></returns>
        public Microsoft.Common.PaginationResult<List<TakeawayOrder>> GetOrderListLocal(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page, TakeawayType takeawayType, OrderDeliverType orderDeliverType = OrderDeliverType.默认取餐)
        {
            // Reads one page of orders that are already stored locally for the logged-in tenant
            // and branch. It builds a TakeawayOrderQuery from the same three helper conversions
            // that the remote listing uses; the remote listing differs only in passing _isPC false
            // for refund statuses. An empty PaginationResult carrying only ErrMessage is returned
            // if anything throws.
            Microsoft.Common.PaginationResult<List<TakeawayOrder>> result = new Microsoft.Common.PaginationResult<List<TakeawayOrder>>();

            try
            {
                // 订单状态
                List<int> statuses = ConvertToTakeawayOrderStatus(_status);

                // 订单退款状态
                List<int> refundstatuses = ConvertToTakeawayOrderRefundStatus(_status);

                // 配送类型
                List<int> orderTypes = ConvertToTakeawayOrderDeliverType(orderDeliverType);

                // 查询表达式
                TakeawayOrderQuery query = new TakeawayOrderQuery();
                // Tenant and branch come from the current login, not from _saleOrderQuery, so an
                // operator only sees orders for the branch they are signed in to.
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                query.FromDate = _saleOrderQuery.FromDate;
                query.ToDate = _saleOrderQuery.ToDate;
                query.Status = statuses;
                query.Refundstatus = refundstatuses;
                // The deliver-type filter is used only for the delivery screens. Example: _status
                // 配送单 with the default 默认取餐 sends the six non-pickup order types from
                // ConvertToTakeawayOrderDeliverType. Any other menu with the default deliver type
                // leaves OrderTypes unset and so does not filter by type.
                if (orderDeliverType == OrderDeliverType.配送订单 || _status == TakeawayMenuType.配送单)
                {
                    query.OrderTypes = orderTypes;
                }
                query.Filter = _saleOrderQuery.SearchText;

                // The channel is fixed to MT whatever takeawayType the caller passes, so this
                // local listing only returns orders stored under that channel.
                query.TakeawayChannel = TakeawayChannel.MT;

                // 执行查询
                result = m_jalvinoWmProxy.SelectPage(query, _page.CurrentPage, _page.PageSize, true);
            }
            catch (Exception ex)
            {
                // Only the exception message is kept. Data and the paging fields stay at their
                // defaults, so callers must check ErrMessage before they read the page.
                result.ErrMessage = string.Format("获取美团外卖单据列表(Local)异常,原因：{0}", ex.Message);
            }

            return result;
        }

        #endregion 本地数据

        #region 第三方API数据

        /// <summary>
        /// 获取美团外卖订单列表
        /// </summary>
        /// <param name="_saleOrderQuery">查询表达式</param>
        /// <param name="_status">美团订单状态</param>
        /// <param name="_page">页码参数</param>
        /// <param name="orderDeliverType">配送筛选</param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<GetOrderListClientResponse> GetTakeOutOrderList(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderQuery _saleOrderQuery, Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.TakeawayMenuType _status, PagerViewModel _page, OrderDeliverType orderDeliverType = OrderDeliverType.默认取餐)
        {
            // Fetches one page of orders from the remote client takeaway endpoint. It blocks the
            // calling thread for 100 ms before building the request. Success is judged by the
            // response status being 1; any other status copies msg into ErrMessage, but the
            // returned data is still assigned.
            Thread.Sleep(100);
            Microsoft.Common.SQLResult<GetOrderListClientResponse> result = new Microsoft.Common.SQLResult<GetOrderListClientResponse>();

            try
            {
                // 订单状态
                List<int> statuses = ConvertToTakeawayOrderStatus(_status);

                // 订单退款状态
                List<int> refundstatuses = ConvertToTakeawayOrderRefundStatus(_status, false);

                // 配送类型
                List<int> orderTypes = ConvertToTakeawayOrderDeliverType(orderDeliverType);

                // The remote page number is 1-based, so CurrentPage 0 is sent as page 1. The
                // status lists go through a serialize/deserialize round trip, which turns each
                // List<int> into a JSON array token inside the JObject.
                var paramData = new JObject()
                {
                    ["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId,
                    ["page"] = _page.CurrentPage + 1,
                    ["PageSize"] =_page.PageSize,
                    ["status"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(statuses)),
                    ["refundstatus"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(refundstatuses)),// 退款状态
                    ["Filter"] = _saleOrderQuery.SearchText,
                    ["orderNo"]=_saleOrderQuery.OrderNo,
                    ["beginTime"]= _saleOrderQuery.FromDate,
                    ["endTime"]= _saleOrderQuery.ToDate,
                };
                // Same rule as in GetOrderListLocal: the order types are added only for the
                // delivery view or when 配送订单 is explicitly chosen.
                if (orderDeliverType == OrderDeliverType.配送订单 || _status == TakeawayMenuType.配送单)
                {
                    paramData["orderTypes"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(orderTypes));
                }
                // When EleHelper.PoiId is set, a nested elmRequest rides along in the same
                // request. Unlike the outer page number, its pageIndex is the unshifted
                // CurrentPage, so page 0 is sent as 0 here but as 1 outside. Its orderId is the
                // search text, or OrderNo when the search text is blank, and its status comes from
                // TakeawayELMProxy.
                if (EleHelper.PoiId.HasValue)
                {
                    paramData["elmRequest"] = JObject.FromObject(new
                    {
                        token = "",
                        shopId = EleHelper.PoiId.Value,
                        pageIndex = _page.CurrentPage,
                        pageSize = _page.PageSize,
                        status = new TakeawayELMProxy().ConvertToMeituanOrderStatus(_status),
                        orderId = string.IsNullOrWhiteSpace(_saleOrderQuery.SearchText) ? _saleOrderQuery.OrderNo : _saleOrderQuery.SearchText
                    });
                }
                // The response is typed as BaseCandaoApiResponse<GetOrderListClientResponse>. Its
                // data holds both the order list and ElmData, which SelectTakeOutOrders later
                // splits apart.
                var mtOrders= m_myhttpHelper.Post<BaseCandaoApiResponse<GetOrderListClientResponse>>(SysConfig.API_CLIENTTAKEAWAY_ORDER, paramData);
                // Data is set before the status check, so a failed call can still return partial
                // data together with an ErrMessage.
                result.Data = mtOrders.data;
                if (mtOrders.status != 1)
                {
                    result.ErrMessage = mtOrders.msg;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("获取美团外卖单据列表异常,原因：{0}", ex.Message);
            }

            return result;
        }

        #endregion 第三方API数据

        /// <summary>
        /// 获取外卖单据
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<TakeawayOrder> GetOrder(string orderId)
        {
            // Loads one order's detail by orderId through WSXwmProxy and converts it into a
            // TakeawayOrder. An error from the detail call stops before the conversion, and
            // exceptions are both logged and copied into ErrMessage.
            Microsoft.Common.SQLResult<TakeawayOrder> result = new SQLResult<TakeawayOrder>();

            try
            {
                Microsoft.Common.SQLResult<WSXwmOrder> res_wm = m_jalvinoWmProxy.GetOrderDetail(new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.GetOrderDetailRequest()
                {
                    orderId = orderId
                });
                // ConvertToTakeawayOrder runs only when the detail call reported no error, so it
                // only ever sees a result whose lookup succeeded.
                if (!string.IsNullOrWhiteSpace(res_wm.ErrMessage))
                {
                    result.ErrMessage = res_wm.ErrMessage;
                    return result;
                }
                else
                {
                    TakeawayOrder order = m_jalvinoWmProxy.ConvertToTakeawayOrder(res_wm.Data);
                    result.Data = order;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取美团外卖单据信息，失败,原因：{0}", ex.Message), GLogEnum.直连思迅);
                result.ErrMessage = string.Format("获取美团外卖单据信息，失败,原因：{0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 团购券验券准备(验券前的查询)，对应返回券码信息
        /// </summary>
        /// <param name="voucherCode">券码</param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<SxTakeawayGroupPurchaseResponse> SxTakeawayTicketPrepare(string voucherCode, string couponCode)
        {
            // Asks the server about a coupon before it is redeemed and returns the coupon details.
            // Only couponCode goes into the payload. It uses the same pattern as the consume and
            // cancel calls: build a JSON body, log the request and response, stop on a transport
            // error, then treat a body code other than 1 as a business failure.
            Microsoft.Common.SQLResult<SxTakeawayGroupPurchaseResponse> result = new SQLResult<SxTakeawayGroupPurchaseResponse>();

            try
            {
                var paramData = new JObject();
                paramData["couponCode"] = couponCode;//券码
                // All three coupon calls send the fixed channel "mtc", which differs from the "mt"
                // code used for order status updates.
                paramData["channel"] = "mtc";
                paramData["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                paramData["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                string url = SysConfig.API_SX_SxTakeawayTicketPrepare;
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog($"直连美团团购券验券准备请求，{JsonConvert.SerializeObject(paramData)}",GLogEnum.直连思迅);
                // SysHttpHelper.Post receives the JSON text of paramData. A non-empty ErrorMessage
                // means the HTTP exchange itself failed, and in that case no body is parsed.
                var res = SysHttpHelper.Post(url, paramData.ToString(), true, false);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog($"直连美团团购券验券准备返回，{JsonConvert.SerializeObject(res)}", GLogEnum.直连思迅);
                if (!string.IsNullOrEmpty(res.ErrorMessage))
                {
                    result.ErrMessage = res.ErrorMessage;
                    return result;
                }

                // res.Data is the raw response text. After it is parsed, code 1 is the only
                // success value, and any other code copies the server's message into ErrMessage
                // while leaving the parsed Data in place.
                result.Data = JsonConvert.DeserializeObject<SxTakeawayGroupPurchaseResponse>(res.Data);
                if (result.Data.code != 1)
                {
                    result.ErrMessage = result.Data.message; 
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("团购券验券准备异常{0},原因：{1}", couponCode, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 团购券核销
        /// </summary>
        /// <param name="orderId">订单号</param>
        /// <param name="memberId">会员ID</param>
        /// <param name="count">核销数量</param>
        /// <param name="couponCode">券码</param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<SxTakeawayGroupConsumeResponse> SxTakeawayTicketConsume(string orderId, long memberId, int count, string couponCode)
        {
            // Redeems count uses of a coupon against the POS order orderId and the member
            // memberId. It follows the same request, log and code-check sequence as
            // SxTakeawayTicketPrepare, with extra fields in the payload.
            Microsoft.Common.SQLResult<SxTakeawayGroupConsumeResponse> result = new SQLResult<SxTakeawayGroupConsumeResponse>();

            try
            {
                var paramData = new JObject();
                paramData["couponCode"] = couponCode;//券码
                paramData["channel"] = "mtc";
                paramData["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                paramData["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                // On top of the tenant and branch ids, the redeem call sends the branch code and
                // name, the operator id and name, the POS order number, the quantity and the
                // member card id.
                paramData["branch_no"] = SysEnvironment.LoginData.OperatorData.BranchCode;
                paramData["branch_name"] = SysEnvironment.LoginData.OperatorData.BranchName;
                paramData["eId"] = SysEnvironment.LoginData.OperatorData.UserId;
                paramData["eName"] = SysEnvironment.LoginData.OperatorData.UserName;
                paramData["eOrderId"] = orderId;
                paramData["count"] = count;
                paramData["card_id"] = memberId;
                string url = SysConfig.API_SX_SxTakeawayTicketConsume;
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog($"直连美团团购券核销请求，{JsonConvert.SerializeObject(paramData)}", GLogEnum.直连思迅);
                var res = SysHttpHelper.Post(url, paramData.ToString(), true, false);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog($"直连美团团购券核销返回，{JsonConvert.SerializeObject(res)}", GLogEnum.直连思迅);
                if (!string.IsNullOrEmpty(res.ErrorMessage))
                {
                    result.ErrMessage = res.ErrorMessage;
                    return result;
                }

                result.Data = JsonConvert.DeserializeObject<SxTakeawayGroupConsumeResponse>(res.Data);
                if (result.Data.code != 1)
                {
                    result.ErrMessage = result.Data.message;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("团购券核销异常{0},原因：{1}", couponCode, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 团购券取消核销
        /// </summary>
        /// <param name="memberId">会员ID</param>
        /// <param name="couponCode">券码</param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<SxTakeawayTicketCancelConsumeResponse> SxTakeawayTicketCancelConsume(long memberId, string couponCode)
        {
            // Reverses a coupon redemption for the given member. A blank couponCode is refused
            // before any request is built or logged. Otherwise it follows the same pattern as the
            // prepare and consume calls.
            Microsoft.Common.SQLResult<SxTakeawayTicketCancelConsumeResponse> result = new SQLResult<SxTakeawayTicketCancelConsumeResponse>();
            // This guard is the only input check among the three coupon calls, and it returns
            // without contacting the server.
            if (string.IsNullOrWhiteSpace(couponCode))
            {
                result.ErrMessage = "团购券取消核销，券号为空";
                return result;
            }

            try
            {
                var paramData = new JObject();
                paramData["couponCode"] = couponCode;//券码
                paramData["channel"] = "mtc";
                paramData["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                paramData["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                paramData["BranchName"] = SysEnvironment.LoginData.OperatorData.BranchName;
                paramData["card_id"] = memberId;
                paramData["eId"] = SysEnvironment.LoginData.OperatorData.UserId;
                paramData["eName"] = SysEnvironment.LoginData.OperatorData.UserName;
                string url = SysConfig.API_SX_SxTakeawayTicketCancelConsume;
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog($"直连美团团购券取消核销请求，{JsonConvert.SerializeObject(paramData)}", GLogEnum.直连思迅);
                var res = SysHttpHelper.Post(url, paramData.ToString(), true, false);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog($"直连美团团购券取消核销返回，{JsonConvert.SerializeObject(res)}", GLogEnum.直连思迅);
                if (!string.IsNullOrEmpty(res.ErrorMessage))
                {
                    result.ErrMessage = res.ErrorMessage;
                    return result;
                }

                result.Data = JsonConvert.DeserializeObject<SxTakeawayTicketCancelConsumeResponse>(res.Data);
                if (result.Data.code != 1)
                {
                    result.ErrMessage = result.Data.message;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("团购券取消核销异常{0},原因：{1}", couponCode, ex.Message);
            }

            return result;
        }

        #endregion 查询

        #region 获取门店基本信息

        /// <summary>
        /// 获取门店基本信息
        /// </summary>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<TakeawayStoreInfo> GetPoiInfo()
        {
            // Fetches the store record for the current branch from the remote endpoint. Status 1
            // means success; any other status copies msg into ErrMessage while still returning the
            // data.
            Microsoft.Common.SQLResult<TakeawayStoreInfo> result = new SQLResult<TakeawayStoreInfo>();

            try
            {
                JObject paramData = new JObject();
                paramData["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                // subStoreId joins tenant id and branch id with an underscore. Example: tenant 5
                // and branch 12 give "5_12". The three Update…Local methods use the same format
                // when a request has none.
                paramData["subStoreId"] = string.Format("{0}_{1}", Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId, Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchId);
                var poiInfo = m_myhttpHelper.Post<BaseCandaoApiResponse<TakeawayStoreInfo>>(SysConfig.API_CLIENTCANDAOMEITUAN_ORDERS, paramData);
                result.Data = poiInfo.data;

                if (poiInfo.status != 1)
                {
                    result.ErrMessage = poiInfo.msg;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("获取美团外卖门店异常,原因：{0}", ex.Message);
            }

            return result;
        }

        #endregion 获取门店基本信息

        #region 点餐控制

        /// <summary>
        /// 开启门店
        /// </summary>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<JObject> OpenPoi()
        {
            Microsoft.Common.SQLResult<JObject> result = new SQLResult<JObject>();
            new JObject()["poiId"] = EleHelper.PoiId;
            var sn = SysEnvironment.LoginData.OperatorData.BranchCode;

            return result;
        }

        /// <summary>
        /// 关闭门店
        /// </summary>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<JObject> ClosePoi()
        {
            Microsoft.Common.SQLResult<JObject> result = new SQLResult<JObject>();
            new JObject()["poiId"] = EleHelper.PoiId;
            var sn = SysEnvironment.LoginData.OperatorData.BranchCode;

            return result;
        }

        /// <summary>
        /// 修改预计开店时间
        /// </summary>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<JObject> UpdateOpenTime(string _openTime)
        {
            Microsoft.Common.SQLResult<JObject> result = new SQLResult<JObject>();
            JObject paramData = new JObject();
            paramData["poiId"] = EleHelper.PoiId;
            paramData["openTime"] = _openTime;
            var sn = SysEnvironment.LoginData.OperatorData.BranchCode;

            return result;
        }

        /// <summary>
        /// 是否平台默认配送
        /// </summary>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<JObject> PoiUpdateAtuoConfirm(bool _isAuto)
        {
            Microsoft.Common.SQLResult<JObject> result = new SQLResult<JObject>();

            return result;
        }

        #endregion 点餐控制

        #region 操作

        #region 本地API

        /// <summary>
        /// 更新订单状态(Local)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> UpdateOrderStatusLocal(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiRequest.MeiTuan.ClientUpdateOrderStatusRequest request, bool ib_CanCelUp)
        {
            // Maps the client-side status request onto the request type WSXwmProxy takes and sends
            // it. ConfirmOrder, CancelOrder, FinishOrder, DeliveringOrder and DeliveredOrder all
            // end up here. ib_CanCelUp is passed through untouched. Success is signalled only by
            // an empty ErrMessage.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                // A blank subStoreId is filled with the "{TenantId}_{BranchId}" form. This fills
                // it on the caller's request object as well, not only on the copy that is sent.
                if (string.IsNullOrWhiteSpace(request.subStoreId))
                {
                    request.subStoreId = string.Format("{0}_{1}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
                }

                // The enum fields are cast from the client enums to the TakeawayCandao… enums. A
                // cast carries the numeric value across, so the two enum sets must keep matching
                // numbers or the status sent will be a different one.
                var _request = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.UpdateOrderStatusRequest()
                {
                    brandId = request.brandId,
                    cancelNote = request.cancelNote,
                    cancelReason = (TakeawayCandaoCancelReason)request.cancelReason,
                    cancelReasonName = request.cancelReasonName,
                    extOrderId = request.extOrderId,
                    extOrderNo = request.extOrderNo,
                    orderId = request.orderId,
                    orderNo = request.orderNo,
                    pickUpTime = request.pickUpTime,
                    sn = request.sn,
                    status = (TakeawayCandaoOrderStatus)request.status,
                    storeId = request.storeId,
                    subStoreId = request.subStoreId,
                    takeNo = request.takeNo,
                    thirdSn = request.thirdSn,
                    updateTime = request.updateTime,
                    channel= request.channel
                };
                // An error text from WSXwmProxy is copied into ErrMessage. Data is set to true
                // after this whether or not that happened, so callers must test ErrMessage rather
                // than Data.
                var res = m_jalvinoWmProxy.UpdateOrderStatus(_request, ib_CanCelUp);
                if (!string.IsNullOrWhiteSpace(res.ErrMessage))
                {
                    result.ErrMessage = res.ErrMessage;
                }
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("思迅外卖更新订单状态异常,原因：{0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 更新退款状态(Local)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> UpdateRefundStatusLocal(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiRequest.MeiTuan.ClientUpdateRefundStatusRequest request)
        {
            // Sends a refund decision (agree or reject) through WSXwmProxy, using the same field
            // mapping and subStoreId default as UpdateOrderStatusLocal. ArgeeRefund,
            // CommitRejectRefund and RejectRefund reach the server through here.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                if (string.IsNullOrWhiteSpace(request.subStoreId))
                {
                    request.subStoreId = string.Format("{0}_{1}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
                }

                // Unlike the order-status mapping, status is copied without a cast, and the refund
                // product list is rebuilt by ReConvertToOrderRefundProducts. That helper turns a
                // null list into an empty one.
                var _request = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.UpdateRefundStatusRequest()
                {
                    agreeReason = request.agreeReason,
                    brandId = request.brandId,
                    subStoreId = request.subStoreId,
                    storeId = request.storeId,
                    consigneePhone = request.consigneePhone,
                    extOrderId = request.extOrderId,
                    extOrderNo = request.extOrderNo,
                    fromType = request.fromType,
                    orderId = request.orderId,
                    orderNo = request.orderNo,
                    orderRefundProducts = ReConvertToOrderRefundProducts(request.orderRefundProducts),
                    refundId = request.refundId,
                    refundPrice = request.refundPrice,
                    refundReason = request.refundReason,
                    refundType = request.refundType,
                    refuseReason = request.refuseReason,
                    status = request.status,
                    channel = request.channel,
                };
                // As with order status, Data becomes true once the call returns, and only
                // ErrMessage tells the caller whether the platform accepted the refund decision.
                var res = m_jalvinoWmProxy.UpdateRefundStatus(_request);
                if (!string.IsNullOrWhiteSpace(res.ErrMessage))
                {
                    result.ErrMessage = res.ErrMessage;
                }
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("美团外卖更新订单退款状态异常,原因：{0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 更新配送状态(Local)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> UpdateDeliveryStatusLocal(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiRequest.MeiTuan.ClientUpdateDeliveryStatusRequest request)
        {
            // Pushes a rider or delivery status change through WSXwmProxy. It uses the same
            // subStoreId default and success rule as the other two Local update methods.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                if (string.IsNullOrWhiteSpace(request.subStoreId))
                {
                    request.subStoreId = string.Format("{0}_{1}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
                }

                // driverStatus is cast by numeric value into TakeawayCandaoDriverStatus, so both
                // enums must agree on their numbers.
                var _request = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.UpdateDeliveryStatusRequest()
                {
                    brandId = request.brandId,
                    deliveryOrderNo = request.deliveryOrderNo,
                    deliverySysName = request.deliverySysName,
                    deliverySysType = request.deliverySysType,
                    driverStatus = (TakeawayCandaoDriverStatus)request.driverStatus,
                    extOrderId = request.extOrderId,
                    extOrderNo = request.extOrderNo,
                    fromType = request.fromType,
                    orderId = request.orderId,
                    orderNo = request.orderNo,
                    remark = request.remark,
                    riderName = request.riderName,
                    riderPhone = request.riderPhone,
                    sn = request.sn,
                    storeId = request.storeId,
                    subStoreId = request.subStoreId,
                    thirdSn = request.thirdSn,
                };
                // Errors from WSXwmProxy are copied into ErrMessage; Data is set to true
                // afterwards either way.
                var res = m_jalvinoWmProxy.UpdateDeliveryStatus(_request);
                if (!string.IsNullOrWhiteSpace(res.ErrMessage))
                {
                    result.ErrMessage = res.ErrMessage;
                }
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("美团外卖更新订单配送状态异常,原因：{0}", ex.Message);
            }

            return result;
        }

        #endregion 本地API

        #region 第三方API

        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> ConfirmOrder(SaleOrderData _order)
        {
            // Accepts an order on the platform and then stores it locally. A null order or a blank
            // OrderId is refused without any request. The remote update must succeed before
            // anything is saved, so a rejected confirm leaves the local data untouched.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();
            string _orderId = _order?.OrderId;
            // _orderId is read with ?. before this null check so that a null _order reaches this
            // branch instead of throwing.
            if (_order == null)
            {
                result.ErrMessage = ("请选择配送订单！");
                return result;
            }
            else if (string.IsNullOrWhiteSpace(_orderId))
            {
                result.ErrMessage = ("订单号不能为空！");
                return result;
            }

            try
            {
                GLog.Instance.WriteLog(string.Format("确认美团外卖单据:{0}", _orderId), Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);

                ClientUpdateOrderStatusRequest param = new ClientUpdateOrderStatusRequest();
                param.orderId = _orderId;
                param.status = TakeawayOrderStatus.已确认订单;

                // The channel is chosen from FromType: 思迅美团 sends mt, 思迅饿了么 sends elm and 思迅抖音
                // sends dy. Any other FromType leaves channel unset. The same three-way choice is
                // repeated in every status and refund method below.
                if (_order.FromType == OrderFromType.思迅美团)
                {
                    param.channel = "mt";
                }
                else if (_order.FromType == OrderFromType.思迅饿了么)
                {
                    param.channel = "elm";
                }
                else if (_order.FromType == OrderFromType.思迅抖音)
                {
                    param.channel = "dy";
                }

                // ib_CanCelUp is false here. Only CancelOrder passes a caller-chosen value.
                result = UpdateOrderStatusLocal(param, false);

                if (!string.IsNullOrWhiteSpace(result.ErrMessage))
                {
                    return result;
                }

                // A local save failure does not undo the confirm that already went through. Its
                // message is appended to the result, so ErrMessage can be non-empty even though
                // the platform accepted the order.
                var resultLocal = SaveToLocal(_order, UploadState.None);
                if (!string.IsNullOrWhiteSpace(resultLocal.ErrMessage))
                {
                    result.ErrMessage +=  string.Format("订单[{0}]保存数据到本地出错:{1}",_order.OrderNo, resultLocal.ErrMessage);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("确认美团外卖单据[{0}]失败,原因：{1}", _orderId, ex.Message);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(result.ErrMessage, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);
            }

            return result;
        }

        public Microsoft.Common.SQLResult<bool> DiningOut(SaleOrderData _order)
        {
            // Reports "food ready" for an order: first to the platform through WSXwmProxy, then to
            // the local takeaway table as 出餐完成. Each failure logs the detail and returns a short
            // fixed message. If the remote call fails, the local status is never changed.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();
            string _orderId = _order.OrderId;
            // 获取请求
            string _orderIds = _order.OrderNo;
            JObject param = new JObject();
            try
            {
                // _orderIds starts as OrderNo but is replaced by the channel code for the three
                // known FromTypes. Only orders of some other source send their OrderNo as the
                // second argument.
                if (_order.FromType == OrderFromType.思迅美团)
                {
                    _orderIds = "mt";
                }
                else if (_order.FromType == OrderFromType.思迅饿了么)
                {
                    _orderIds = "elm";
                }
                else if (_order.FromType == OrderFromType.思迅抖音)
                {
                    _orderIds = "dy";
                }
                // OrderId, not OrderNo, is the key for both the remote call and the local update
                // that follows.
                var resM = m_jalvinoWmProxy.SxTakeAwayOrderDiningOutApi(_orderId,_orderIds);
                if (!string.IsNullOrWhiteSpace(resM.ErrMessage))
                {
                    GLog.Instance.WriteLog("DiningOut请求订单出餐失败:" + _orderId + ",信息:" + resM.ErrMessage, GLogEnum.直连思迅);
                    result.ErrMessage = "出餐操作失败,请求更新返回出错";
                    return result;
                }
                // The local row is updated only after the platform accepted the change, so the
                // local status never shows ready for an order the platform refused.
                var resT = new TakeawayOrderDao().UpdateOrderStatus(_orderId, TakeawayOrderStatus.出餐完成, null);
                if (!string.IsNullOrWhiteSpace(resT.ErrMessage))
                {
                    GLog.Instance.WriteLog("DiningOut出餐后更新订单状态-更新Sixun订单:" + _orderId + ",, 更新本地数据失败:" + resT.ErrMessage, GLogEnum.直连思迅);
                    result.ErrMessage = "出餐操作失败,更新本地数据出错";
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("DiningOut出餐外卖单据[{0}]失败,原因：{1}", _orderId + _orderIds, ex.Message);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(result.ErrMessage, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);
            }

            return result;
        }

        public Microsoft.Common.SQLResult<bool> SxTakeAwayUpdatePushStatus(SaleOrderData _order)
        {
            // Marks the order's push status with the value 1 through WSXwmProxy. A remote error is
            // only logged and the method returns with an empty ErrMessage; only an exception fills
            // ErrMessage.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();
            string _orderId = _order.OrderId;
            try
            {
                var res = m_jalvinoWmProxy.SxTakeAwayUpdatePushStatus(_orderId, 1);
                if (!string.IsNullOrWhiteSpace(res.ErrMessage))
                {
                    GLog.Instance.WriteLog("更新推送状态失败:" + _orderId + ",信息:" + res.ErrMessage, GLogEnum.直连思迅);
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("更新外卖单据推送状态[{0}]异常,原因：{1}", _orderId, ex.Message);
                GLog.Instance.WriteLog("更新推送状态异常:" + _orderId + ",信息:" + ex.Message, GLogEnum.直连思迅);
            }

            return result;
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> CancelOrder(SaleOrderData _order, TakeawayOrderStatus status, string reason, bool ib_CanCelUp = true)
        {
            // Cancels or rejects an order with the status the caller passes. The cancel reason is
            // fixed to 已无法接单 with the name "餐厅繁忙", and the caller's reason goes into cancelNote.
            // After the platform update succeeds, the local outcome depends on whether the order
            // was still new.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();
            string _orderId = _order.OrderId;
            string _orderNo = _order.OrderNo;
            JObject param = new JObject();
            try
            {
                {
                    ClientUpdateOrderStatusRequest updateparam = new ClientUpdateOrderStatusRequest();
                    updateparam.orderId = _orderId;
                    updateparam.status = status;
                    // These cancel fields are the same for every call. Only status, cancelNote and
                    // the channel vary.
                    updateparam.cancelReason = TakeawayCancelReason.已无法接单;
                    updateparam.cancelReasonName = "餐厅繁忙";
                    updateparam.cancelNote = reason;

                    if (_order.FromType == OrderFromType.思迅美团)
                    {
                        updateparam.channel = "mt";
                    }
                    else if (_order.FromType == OrderFromType.思迅饿了么)
                    {
                        updateparam.channel = "elm";
                    }
                    else if (_order.FromType == OrderFromType.思迅抖音)
                    {
                        updateparam.channel = "dy";
                    }
                    // The caller's ib_CanCelUp flag is forwarded here, so whether the cancel is
                    // also pushed up is decided by the caller; the default is true.
                    result = UpdateOrderStatusLocal(updateparam, ib_CanCelUp);
                }

                if (!string.IsNullOrWhiteSpace(result.ErrMessage))
                {
                    // When the platform's error text contains "取消订单失败", a hint telling the
                    // operator to ask the customer to cancel is appended before returning.
                    if (result.ErrMessage.Contains("取消订单失败"))
                    {
                        result.ErrMessage += "\n请联系用户取消订单！";
                    }
                    return result;
                }

                // An order already past 新单 is marked 订单取消 and saved. A return bill (OrderNo with
                // "_1" added) is then built with ConvertToReturnData and saved too, so the local
                // sales records show the reversal.
                if (_order.State != OrderState.新单)
                {
                    _order.State = OrderState.订单取消;

                    var resultLocal = SaveToLocal(_order, UploadState.None);
                    if (!string.IsNullOrWhiteSpace(resultLocal.ErrMessage))
                    {
                        result.ErrMessage += string.Format("订单[{0}]保存数据到本地出错:{1}", _order.OrderNo, resultLocal.ErrMessage);
                    }

                    // The return bill is built from the same _order object that was just set to
                    // 订单取消 and saved. Only ConvertToReturnData failing, or it returning no data,
                    // overwrites ErrMessage.
                    var resM = ConvertToReturnData(_order);
                    if (string.IsNullOrWhiteSpace(resM.ErrMessage))
                    {
                        if (resM.Data != null)
                        {
                            SaveToLocal(resM.Data, UploadState.None);
                        }
                        else
                        {
                            result.ErrMessage = string.Format("订单[{0}]转成退项订单时返回空订单", _orderNo);
                        }
                    }
                    else
                    {
                        result.ErrMessage = string.Format("订单[{0}]转成退项订单时出错，原因:{1}", _orderNo, resM.ErrMessage);
                    }
                }
                else
                {
                    // For a new order this is a rejection, and nothing is saved locally. Callers
                    // get a non-empty ErrMessage carrying the success text "拒单成功", so the text has
                    // to be read, not just tested for emptiness.
                    result.ErrMessage = string.Format("订单[{0}]拒单成功", _orderNo);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("取消美团外卖单据[{0}]失败,原因：{1}", _orderNo, ex.Message);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(result.ErrMessage, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);
            }

            return result;
        }

        /// <summary>
        /// 提交同意退款(在线购物!=用户下订单)
        /// </summary>
        /// <param name="_order"></param>
        /// <param name="_resRefund"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<string> CommitArgeeRefund(SaleOrderData _order, TakeawayOrder _resRefund)
        {
            // Records locally a refund that has already been agreed, using the platform's refund
            // data. A partial refund becomes a "_1" return bill built from the refunded lines; an
            // empty result falls back to a full reversal of _order. Kitchen return tickets and
            // dish-out cleanup follow whenever a return bill exists.
            Microsoft.Common.SQLResult<string> result = new SQLResult<string>();
            SaleOrderData resM = null;
            string _orderId = _order.OrderId;
            try
            {
                // ConvertToSaleOrderData_Refund writes the refund amount into _resRefund.price and
                // merchantPrice, so the caller's TakeawayOrder is changed by this call.
                resM = ConvertToSaleOrderData_Refund(_resRefund);
                // No refunded lines means a whole-order refund. ConvertToReturnData then copies
                // _order and flips every line to 退, unless some lines are already 退, in which case
                // only those lines are kept.
                if (resM == null || resM.ItemList == null || resM.ItemList.Count < 1)//整退
                {
                    Microsoft.Common.SQLResult<SaleOrderData> res = ConvertToReturnData(_order);
                    if (string.IsNullOrWhiteSpace(res.ErrMessage) && res.Data != null)
                    {
                        resM = res.Data;
                    }
                    else
                    {
                        result.ErrMessage = res.ErrMessage;
                    }
                }

                if (resM != null)
                {
                    // 如果本地不存在则保存本地
                    if (!m_saleOrderProxy.Exist(resM.OrderNo).Data)
                    {
                        // Both conversions name the return bill OrderNo + "_1", so the Exist test
                        // above stops a second save of the original and the return when this runs
                        // twice for one order.
                        _order.State = OrderState.订单取消;

                        var resultOrder = SaveToLocal(_order, UploadState.None);
                        if (!string.IsNullOrWhiteSpace(resultOrder.ErrMessage))
                        {
                            result.ErrMessage += string.Format("订单[{0}]保存数据到本地出错:{1}", _order.OrderNo, resultOrder.ErrMessage);
                        }

                        // The return bill goes through SaveToLocal as well, which also records
                        // each 退 line as a ReturnItemData.
                        var resultReturn = SaveToLocal(resM, UploadState.None);
                        if (!string.IsNullOrWhiteSpace(resultReturn.ErrMessage))
                        {
                            result.ErrMessage += string.Format("订单[{0}]保存退项数据到本地出错:{1}", _order.OrderNo, resultReturn.ErrMessage);
                        }

                    }
                    // The kitchen return ticket and the dish-out record deletion happen even when
                    // the bill already existed locally, so running this again reprints the return
                    // ticket.
                    PrinterKit(resM,true);
                    new DishOutProxy().DeleteByOrderNo(_order.OrderNo);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("同意退款异常,单号:{0},原因：{1}", _orderId, ex.Message);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(result.ErrMessage, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);
            }

            return result;
        }

        public Microsoft.Common.SQLResult<string> ArgeeRefund(SaleOrderData _order, string reason)
        {
            // Sends "agree refund" for the order. A blank reason is replaced by "同意退款". It does
            // not save or print anything locally; CommitArgeeRefund handles that part.
            Microsoft.Common.SQLResult<string> result = new Microsoft.Common.SQLResult<string>();
            if (string.IsNullOrWhiteSpace(reason))
            {
                reason = "同意退款";
            }
            Microsoft.Common.SQLResult<bool> res;
            string _orderId = _order.OrderId;
            try
            {
                var param = new ClientUpdateRefundStatusRequest();
                param.orderId = _orderId;
                param.agreeReason = reason;
                param.status = TakeawayOrderRefundStatus.同意退款;

                // The channel rule is the same as in ConfirmOrder; with an unknown FromType the
                // refund request carries no channel.
                if (_order.FromType == OrderFromType.思迅美团)
                {
                    param.channel = "mt";
                }
                else if (_order.FromType == OrderFromType.思迅饿了么)
                {
                    param.channel = "elm";
                }
                else if (_order.FromType == OrderFromType.思迅抖音)
                {
                    param.channel = "dy";
                }
                res = UpdateRefundStatusLocal(param);

                if (!string.IsNullOrWhiteSpace(res.ErrMessage))
                {
                    result.ErrMessage = res.ErrMessage;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("同意退款异常,单号:{0},原因：{1}", _orderId, ex.Message);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(result.ErrMessage, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);
            }

            return result;
        }

        /// <summary>
        /// 提交拒绝退款(在线购物!=用户下订单)
        /// </summary>
        /// <param name="_order"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<string> CommitRejectRefund(SaleOrderData _order, string reason)
        {
            // Sends "reject refund" for the order, with "拒绝退款" when reason is blank. RejectRefund
            // below runs the same steps.
            Microsoft.Common.SQLResult<string> result = new SQLResult<string>();
            if (string.IsNullOrWhiteSpace(reason))
            {
                reason = "拒绝退款";
            }
            string _orderId = _order.OrderId;
            try
            {
                // The shared EleHelper.RefundTip flag is cleared before the request is sent, so it
                // stays cleared even if the platform refuses the rejection.
                EleHelper.RefundTip = false;
                var updateparam = new ClientUpdateRefundStatusRequest();
                updateparam.orderId = _orderId;
                updateparam.refuseReason = reason;
                updateparam.status = TakeawayOrderRefundStatus.拒绝退款;

                if (_order.FromType == OrderFromType.思迅美团)
                {
                    updateparam.channel = "mt";
                }
                else if (_order.FromType == OrderFromType.思迅饿了么)
                {
                    updateparam.channel = "elm";
                }
                else if (_order.FromType == OrderFromType.思迅抖音)
                {
                    updateparam.channel = "dy";
                }
                var res = UpdateRefundStatusLocal(updateparam);

                if (!string.IsNullOrWhiteSpace(res.ErrMessage))
                {
                    result.ErrMessage = res.ErrMessage;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("拒绝退款异常,单号:{0},原因：{1}", _orderId, ex.Message);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(result.ErrMessage, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);
            }

            return result;
        }

        public Microsoft.Common.SQLResult<string> RejectRefund(SaleOrderData _order, string reason)
        {
            // Same request as CommitRejectRefund: the same default reason, the same flag reset and
            // the same channel rule.
            Microsoft.Common.SQLResult<string> result = new SQLResult<string>();
            if (string.IsNullOrWhiteSpace(reason))
            {
                reason = "拒绝退款";
            }
            string _orderId = _order.OrderId;
            try
            {
                // Clearing EleHelper.RefundTip here affects every other user of that static flag.
                EleHelper.RefundTip = false;
                var updateparam = new ClientUpdateRefundStatusRequest();
                updateparam.orderId = _orderId;
                updateparam.refuseReason = reason;
                updateparam.status = TakeawayOrderRefundStatus.拒绝退款;

                if (_order.FromType == OrderFromType.思迅美团)
                {
                    updateparam.channel = "mt";
                }
                else if (_order.FromType == OrderFromType.思迅饿了么)
                {
                    updateparam.channel = "elm";
                }
                else if (_order.FromType == OrderFromType.思迅抖音)
                {
                    updateparam.channel = "dy";
                }

                var res = UpdateRefundStatusLocal(updateparam);

                if (!string.IsNullOrWhiteSpace(res.ErrMessage))
                {
                    result.ErrMessage = res.ErrMessage;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("拒绝退款异常,单号:{0},原因：{1}", _orderId, ex.Message);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(result.ErrMessage, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);
            }

            return result;
        }

        /// <summary>
        /// 自配送-配送中
        /// </summary>
        /// <param name="_orderId"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> DeliveringOrder(string _orderId)
        {
            // Sends status 立即备餐 for the order id through UpdateOrderStatusLocal. No channel is
            // set, because only an id is known here. The SaleOrderData overload wraps this and
            // adds the local save.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                ClientUpdateOrderStatusRequest param = new ClientUpdateOrderStatusRequest();
                param.orderId = _orderId;
                param.status = TakeawayOrderStatus.立即备餐;
                result = UpdateOrderStatusLocal(param, false);
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("美团外卖单据立即备餐异常,单号:{0},原因：{1}", _orderId, ex.Message);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(result.ErrMessage, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);
            }

            return result;
        }

        /// <summary>
        /// 自配送-配送完成
        /// </summary>
        /// <param name="_orderId"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> DeliveredOrder(string _orderId)
        {
            // Sends status 备餐完成 for the order id, without a channel. Used by the
            // DeliveredOrder(SaleOrderData) overload.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                ClientUpdateOrderStatusRequest param = new ClientUpdateOrderStatusRequest();
                param.orderId = _orderId;
                param.status = TakeawayOrderStatus.备餐完成;
                result = UpdateOrderStatusLocal(param, false);
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("美团外卖单据备餐完成异常,单号:{0},原因：{1}", _orderId, ex.Message);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(result.ErrMessage, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);
            }

            return result;
        }

        /// <summary>
        /// 确认完成
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> FinishOrder(SaleOrderData _order)
        {
            // Marks an order as 订单已完成 on the platform, then saves it locally. The steps match
            // ConfirmOrder: null and blank-id checks first, the platform must accept before the
            // save, and a save error is appended to ErrMessage.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();
            string _orderId = _order?.OrderId;

            if (_order == null)
            {
                result.ErrMessage = ("请选择配送订单！");
                return result;
            }
            else if (string.IsNullOrWhiteSpace(_orderId))
            {
                result.ErrMessage = ("订单号不能为空！");
                return result;
            }

            try
            {
                GLog.Instance.WriteLog(string.Format("确认美团外卖单据:{0}", _orderId), Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);

                ClientUpdateOrderStatusRequest param = new ClientUpdateOrderStatusRequest();
                param.orderId = _orderId;
                // Only the status value differs from ConfirmOrder. The local State of _order is
                // not changed before the save.
                param.status = TakeawayOrderStatus.订单已完成;

                if (_order.FromType == OrderFromType.思迅美团)
                {
                    param.channel = "mt";
                }
                else if (_order.FromType == OrderFromType.思迅饿了么)
                {
                    param.channel = "elm";
                }
                else if (_order.FromType == OrderFromType.思迅抖音)
                {
                    param.channel = "dy";
                }

                result = UpdateOrderStatusLocal(param, false);

                if (!string.IsNullOrWhiteSpace(result.ErrMessage))
                {
                    return result;
                }

                // The bill is saved as it came in. SaveToLocal skips the offline save when the
                // order number already exists locally, because update is left false.
                var resultLocal = SaveToLocal(_order, UploadState.None);
                if (!string.IsNullOrWhiteSpace(resultLocal.ErrMessage))
                {
                    result.ErrMessage += string.Format("订单[{0}]保存数据到本地出错:{1}", _order.OrderNo, resultLocal.ErrMessage);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("确认美团外卖单据[{0}]失败,原因：{1}", _orderId, ex.Message);
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(result.ErrMessage, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.直连思迅);
            }

            return result;
        }

        #endregion 第三方API

        #endregion 操作

        #region 打印

        /// <summary>
        /// 打印订单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public void PrintOrder(SaleOrderData _order, bool ib_printBill=false, TakeawayOrder _takeawayOrder = null)
        {

            // Prints the customer receipt and, unless ib_printBill is set, the kitchen and label
            // tickets too. The takeaway record is looked up when the caller did not pass one. With
            // a record, the takeaway template prints the receipt; without one, PrinteEleBill
            // prints it from the bill alone.
            if (_takeawayOrder == null)
            {
                _takeawayOrder = SelectBySaleOrder(_order);
            }

            if (_takeawayOrder != null)
            {
                new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PrintModel.TakeoutPrintTemplate().SaleReceipt(_takeawayOrder, null);
            }
            else
            {
                new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate().PrinteEleBill(_order);
            }

            //配送单不用打小票
            if (!ib_printBill)
            {
                // The ArriveNote edits happen after the receipt has printed, so they only show on
                // the kitchen and label tickets. They also stay on the caller's _order. A takeaway
                // record with book equal to 2 gets the 【预订单】 prefix.
                if (_takeawayOrder != null && _takeawayOrder.book == 2 && _order.CustomerInfo != null)
                {
                    _order.CustomerInfo.ArriveNote = "【预订单】" + _order.CustomerInfo.ArriveNote;
                }
                // A send time less than five minutes after the order time replaces ArriveNote with
                // "立即配送", which also drops any 预订单 prefix just added. Example: ordered 18:10 and
                // sent 18:13 give 3 minutes, so the note becomes 立即配送; 18:10 and 18:55 keep the
                // note.
                if (_takeawayOrder != null && !string.IsNullOrWhiteSpace(_takeawayOrder.sendTime) && !string.IsNullOrWhiteSpace(_takeawayOrder.orderDate))
                {
                    DateTime _sendTime = Convert.ToDateTime(_takeawayOrder.sendTime);
                    DateTime _orderDate = Convert.ToDateTime(_takeawayOrder.orderDate);
                    if (_sendTime.Subtract(_orderDate).TotalMinutes < 5)
                    {
                        _order.CustomerInfo.ArriveNote = "立即配送";
                    }
                }
                // PrinterKit and PrinterLabel rethrow, so a failure here leaves PrintOrder.
                // PrintBill is the wrapper that catches and logs it.
                PrinterKit(_order);
                PrinterLabel(_order);
            }
        }

        /// <summary>
        /// 退项打印
        /// </summary>
        /// <param name="order"></param>
        public void PrintReturnOrder(SaleOrderData order)
        {
            // Prints the kitchen return ticket on a thread-pool task, so the caller does not wait.
            // The continuation logs any failure and throws from inside the continuation task, not
            // on the caller's thread.
            Task.Factory.StartNew(() =>
            {
                //退项打印厨打
                PrinterKit(order, true);
            }).ContinueWith(task =>
            {
                if (task.Exception != null)
                {
                    string errMessage = "美团外卖订单退项厨单打印失败，原因：" + task.Exception.Message;
                    GLog.Instance.WriteLog(errMessage, GLogEnum.SxTW);
                    throw new Exception(errMessage);
                }
            });
        }

        /// <summary>
        /// 打印单据-厨打
        /// </summary>
        /// <param name="bill"></param>
        public void PrinterKit(SaleOrderData bill, bool returnbill = false)
        {
            try
            {
                // With returnbill set, only lines whose ActionType is 退 are printed, in 增量模式打印
                // mode. Otherwise every line is printed as a normal order ticket.
                if (returnbill)
                {
                    new KitchenPrintProxy().KitPrint(bill,bill.ItemList.FindAll(f=>f.ActionType==SeleItemActionType.退),KitPrintType.增量模式打印,null,"");
                }
                else
                {
                    new KitchenPrintProxy().KitPrint(bill, bill.ItemList, KitPrintType.Order);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and then thrown again, so callers decide whether a failed
                // kitchen print stops their flow.
                GLog.Instance.WriteLog("美团外卖单据，接收回调，打印厨打失败，原因：" + ex.Message, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.SxTW);
                throw ex;
            }
        }

        /// <summary>
        /// 标签打印
        /// </summary>
        /// <param name="bill"></param>
        public void PrinterLabel(SaleOrderData bill)
        {
            try
            {
                // Prints labels for every line of the bill. Lines that ConvertToSaleItemData
                // tagged "otheradd" carry label and printer settings of "0". Exceptions are passed
                // to the caller.
                new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate().PrintLabel(bill, bill.ItemList, true, 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion 打印

        #region 私有方法

        /// <summary>
        /// 按外卖特征和sixun订单编号查找单据
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public TakeawayOrder SelectBySaleOrder(SaleOrderData _order)
        {
            // Finds the locally stored TakeawayOrder behind a POS bill. The bill's OrderNo is used
            // as the query's OrderId, and then matched against extOrderId among the rows returned.
            // Returns null when nothing matches.
            TakeawayOrderQuery query = new TakeawayOrderQuery();
            query.TenantId = _order.TenantId;
            query.BranchId = _order.BranchId;
            // ConvertToSaleOrderData_Common sets the bill's OrderNo from extOrderId, which is why
            // the OrderNo goes in here and extOrderId is compared below.
            query.OrderId = _order.OrderNo;
            // The three known sources pick SX_MT, EL or DY. For any other source TakeawayType is
            // left unset on the query.
            if (_order.FromType == OrderFromType.思迅美团)
            {
                query.TakeawayType = TakeawayType.SX_MT;
            }
            if (_order.FromType == OrderFromType.思迅饿了么)
            {
                query.TakeawayType = TakeawayType.EL;
            }
            if (_order.FromType == OrderFromType.思迅抖音)
            {
                query.TakeawayType = TakeawayType.DY;
            }

            var result = new TakeawayOrderDao().Select(query);
            if (result.Data == null)
            {
                return null;
            }
            // Only the first row whose extOrderId equals the bill number is returned, so other
            // rows the query brings back are ignored.
            return result.Data.FirstOrDefault(f => f.extOrderId == _order.OrderNo);
        }

        /// <summary>
        /// 保存到本地
        /// </summary>
        /// <param name="order">单据</param>
        /// <param name="_uploadState">上传状态</param>
        /// <param name="update">已存在时是否仍然保存</param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<string> SaveToLocal(SaleOrderData order, UploadState _uploadState = UploadState.None, bool update = false)
        {
            // Stores a bill offline, records its return lines, then starts an upload. With update
            // false, an order number that already exists locally is not saved again, but the later
            // steps still run.
            Microsoft.Common.SQLResult<string> result = new SQLResult<string>();

            try
            {
                GLog.Instance.WriteLog(string.Format("保存美团外卖单据[{0}]到本地，来源[{1}]", order.OrderNo, order.FromType.ToString()), GLogEnum.直连思迅);

                DataExchangeProxy proxy = new DataExchangeProxy();
                SQLResult<SaleOrderData> localResult = new SQLResult<SaleOrderData>();

                // The offline save runs only for a new order number or when update is true;
                // otherwise localResult stays empty and counts as success.
                if (!m_saleOrderProxy.Exist(order.OrderNo).Data|| update)
                {
                    localResult = m_saleOrderProxy.SaveToOffline(order, true);
                    if (!string.IsNullOrWhiteSpace(localResult.ErrMessage))
                    {
                        result.ErrMessage += string.Format("保存数据到本地出错:{0}", localResult.ErrMessage);
                    }
                }

                // Upload status and return items are only touched when no save error occurred. A
                // skipped save counts as no error.
                if (string.IsNullOrWhiteSpace(localResult.ErrMessage))
                {
                    // The upload status is only set for bills with at least one payment line.
                    if (order.PayList != null && order.PayList.Count > 0)
                    {
                        this.UpdateUploadStatus(order.OrderNo, _uploadState);
                    }
                    // Return items are recorded every time this block is reached, so calling
                    // SaveToLocal twice for a bill with 退 lines records them twice. The
                    // return-item result replaces ErrMessage, which is still empty at this point.
                    var resRt = SaveReturnItem(order);
                    result.ErrMessage = resRt.ErrMessage;
                }

                //提交到服务器
                DataExchangeProxy m_dataExchangeProxy = new DataExchangeProxy();
                // The upload is started after every attempt, including one whose local save
                // failed.
                m_dataExchangeProxy.UploadData(true);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("美团外卖单据，保存到本地失败,单号:{0},原因:{1}", order.OrderNo, ex.Message), GLogEnum.SxTW);
                result.ErrMessage = string.Format("美团外卖单据，保存到本地失败,单号:{0},原因:{1}", order.OrderNo, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 保存退货信息
        /// </summary>
        /// <param name="_returnOrder"></param>
        /// <returns></returns>
        private SQLResult<List<ReturnItemData>> SaveReturnItem(SaleOrderData _returnOrder)
        {
            // Builds one ReturnItemData for each line whose ActionType is 退 and inserts them in
            // one list. Bills with no 退 lines pass an empty list to InsertList.
            Microsoft.Common.SQLResult<List<ReturnItemData>> result = new SQLResult<List<ReturnItemData>>();

            List<ReturnItemData> reqdatalist = new List<ReturnItemData>();
            ReturnItemProxy proxy = new ReturnItemProxy();

            try
            {
                foreach (var item in _returnOrder.ItemList)
                {
                    if (item.ActionType == SeleItemActionType.退)
                    {
                        ReturnItemData data = new ReturnItemData();
                        data.BillNo = _returnOrder.OrderNo;
                        data.TenantId = _returnOrder.TenantId;
                        data.ItemId = item.ItemId;
                        data.ItemName = item.ItemData.ItemName;
                        data.UnitName = item.UnitName;
                        data.Price = item.SalePrice;
                        data.Quantity = item.SaleQuantity;
                        data.CardNo = _returnOrder.CardNo;
                        data.OperId = SysEnvironment.LoginData.OperatorData.UserId;
                        data.OperDate = SysEnvironment.WorkTime;
                        data.Reason = _returnOrder.ReturnReason;
                        // Every record gets the same fixed values: type 订单退, paid "Y", flag 1 and
                        // status 未上传. Operator and time come from the current login and work time,
                        // not from the bill.
                        data.Type = ReturnItemType.订单退;
                        data.IsPaid = "Y";
                        data.Flag = 1;
                        data.DataStatus = ReturnItemDataStatus.未上传;
                        reqdatalist.Add(data);
                    }
                }

                result = proxy.InsertList(reqdatalist);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 更新订单上传状态
        /// </summary>
        /// <param name="_orderno"></param>
        /// <param name="_uploadState"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<OfflineOrderData> UpdateUploadStatus(string _orderno, UploadState _uploadState)
        {
            // Writes the upload state of one offline order for the current tenant and branch.
            OfflineOrderProxy offlineOrderProxy = new OfflineOrderProxy();
            OfflineOrderData data = new OfflineOrderData();
            data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            data.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            // The order number is passed as a quoted literal with single quotes doubled. Example:
            // AB'C becomes 'AB''C'. A null number gives ''.
            data.OrderNo = string.Format(@"'{0}'", _orderno?.Replace("'", "''"));
            data.UploadStatus = _uploadState;
            return offlineOrderProxy.UpdateUploadStatus(data);
        }

        #endregion 私有方法

        #region 抽象转换方法

        /// <summary>
        /// 美团外卖单据列表
        /// </summary>
        /// <param name="_status">美团状态类型：全部、新订单、已取消、已完结</param>
        /// <returns></returns>
        public Microsoft.Common.PaginationResult<List<SaleOrderData>> SelectOrders(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page, TakeawayType takeawayType, OrderDeliverType orderDeliverType = OrderDeliverType.默认取餐)
        {
            // Reads a page of locally stored orders and converts each into a SaleOrderData for the
            // list screen. Paging numbers are copied from the caller and from the local result.
            // Exceptions are only logged, so a failure returns with Data null and no ErrMessage.
            Microsoft.Common.PaginationResult<List<SaleOrderData>> result = new Microsoft.Common.PaginationResult<List<SaleOrderData>>();

            try
            {
                result.PageIndex = _page.CurrentPage;
                result.PageSize = _page.PageSize;

                // takeawayType is passed through, but GetOrderListLocal pins the channel to MT.
                var data = GetOrderListLocal(_saleOrderQuery, _status, _page, takeawayType, orderDeliverType);
                if (!string.IsNullOrWhiteSpace(data.ErrMessage))
                {
                    result.ErrMessage = data.ErrMessage;
                    return result;
                }

                List<TakeawayOrder> takeawayOrders = data.Data;

                result.PageCount = data.PageCount;
                result.RecNum = data.RecNum;
                List<SaleOrderData> list = new List<SaleOrderData>();

                // Each order goes through ConvertToSaleOrderData with fee lines added, and that
                // also looks up takeaway item bindings and pay modes for every order.
                foreach (var m in takeawayOrders)
                {
                    SaleOrderData saleOrderData = ConvertToSaleOrderData(m);
                    list.Add(saleOrderData);
                }


                result.Data = list;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取美团外卖单据列表，失败,原因：{0}", ex.Message), GLogEnum.SxTW);
            }

            return result;
        }

        /// <summary>
        /// 美团外卖单据列表
        /// </summary>
        /// <param name="_status">美团状态类型：全部、新订单、已取消、已完结</param>
        /// <returns></returns>
        public Microsoft.Common.PaginationResult<List<SaleOrderData>> SelectTakeOutOrders(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page, OrderDeliverType orderDeliverType = OrderDeliverType.默认取餐)
        {
            // Builds the list screen from the remote order list. Only TakeawayType.MT orders are
            // converted directly. The All menu also adds paid local pickup bills; other menus add
            // MT_PT orders by looking up their offline bills. ElmData orders, filtered by status,
            // come last. Exceptions are only logged.
            Microsoft.Common.PaginationResult<List<SaleOrderData>> result = new Microsoft.Common.PaginationResult<List<SaleOrderData>>();

            try
            {
                result.PageIndex = _page.CurrentPage;
                result.PageSize = _page.PageSize;

                var data = GetTakeOutOrderList(_saleOrderQuery, _status, _page, orderDeliverType);
                // If the remote call produced no order list, the result is returned with the
                // call's ErrMessage and no Data. That message may be empty.
                if (data?.Data?.data == null || !string.IsNullOrWhiteSpace(data.ErrMessage))
                {
                    result.ErrMessage = data.ErrMessage;
                    return result;
                }

                // PageCount and RecNum come from the remote counts. The rows added later from
                // local or ElmData sources are not counted in them.
                List<TakeawayOrder> takeawayOrders = data.Data.data;
                var elmData = data.Data.ElmData;

                result.PageCount = data.Data.PageCounts;
                result.RecNum = data.Data.ItemCounts;
                List<SaleOrderData> list = new List<SaleOrderData>();
                //自配送

                foreach (var m in takeawayOrders.Where(f => f.TakeawayType == TakeawayType.MT).ToList())
                {
                    SaleOrderData saleOrderData = ConvertToSaleOrderData(m);
                    list.Add(saleOrderData);
                }

                //门店自提
                if (_status == TakeawayMenuType.All)
                {
                    //加载本地门店自提
                    SaleOrderDao m_saleOrderDao = new SaleOrderDao();
                    // The pickup filter is set on the object returned by Serial.Copy rather than
                    // on _saleOrderQuery. It reads the same page index and size as the remote
                    // page.
                    Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderQuery _loadqueyr = Microsoft.Common.Serial.Copy(_saleOrderQuery) as Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderQuery;
                    _loadqueyr.FromType = OrderFromType.外卖自提;
                    _loadqueyr.PayState = OrderPayState.已付款;
                    List<SaleOrderData> saleTakeawayList = m_saleOrderDao.SelectPage(_loadqueyr, _page.CurrentPage, _page.PageSize, true).Data;
                    list.AddRange(saleTakeawayList);
                }
                else
                {
                    // Outside the All menu, MT_PT orders are not converted. Instead their offline
                    // bills are fetched by order number through WctTakeAwayProxy.
                    var takeawayOrderList = takeawayOrders.Where(f => f.TakeawayType == TakeawayType.MT_PT).ToList();
                    if (takeawayOrderList.Count() > 0)
                    {
                        // Each orderNo is rewritten in place as a quoted literal before joining.
                        // Example: O'1 and X2 become 'O''1','X2'. The TakeawayOrder objects keep
                        // these quoted numbers afterwards.
                        takeawayOrderList.ForEach(f => f.orderNo = "'" + f.orderNo?.Replace("'", "''") + "'");
                        string orderNos = string.Join(",", takeawayOrderList.Select(f => f.orderNo));
                        WctTakeAwayProxy m_wctProxy = new WctTakeAwayProxy();
                        var takeawayOrderListT = m_wctProxy.Select_OffLineOrder(takeawayOrderList, orderNos);
                        list.AddRange(takeawayOrderListT);
                    }
                }
                //饿了么
                if (elmData != null)
                {
                    // ElmData is turned into a JObject and its "orders" array is walked. A status
                    // that int.Parse cannot read throws, and the outer catch then discards the
                    // whole list.
                    var orders = JObject.FromObject(elmData)["orders"];
                    foreach (var item in orders)
                    {
                        //筛选传过来的状态
                        var status = (EleOrderStatus)(int.Parse((item["status"]).ToString()));
                        // && binds before ||. The 待确认 menu keeps only 待确认 orders, the 配送单 menu
                        // keeps only 配送中 orders, and every other menu keeps all of them.
                        if (_status == TakeawayMenuType.待确认 && status == EleOrderStatus.待确认 || _status == TakeawayMenuType.配送单 && status == EleOrderStatus.配送中 || (_status != TakeawayMenuType.待确认 && _status != TakeawayMenuType.配送单))
                        {
                            SaleOrderData saleOrderData = new TakeawayELMProxy().ConvertToSaleOrderData(JObject.FromObject(item), true);
                            list.Add(saleOrderData);
                        }
                    }
                }

                result.Data = list;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取美团外卖单据列表，失败,原因：{0}", ex.Message), GLogEnum.SxTW);
            }

            return result;
        }

        public void PrintBill(SaleOrderData _saleOrderData, bool ib_printBill = false, TakeawayOrder _takeawayOrder = null)
        {
            // PrintOrder can throw from the kitchen or label print; this wrapper logs the error
            // instead, so the caller continues as if printing had finished.
            try
            {
                PrintOrder(_saleOrderData, ib_printBill, _takeawayOrder);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("打印美团外卖订单，失败,原因：{0}", ex.Message), GLogEnum.SxTW);
            }
        }

        /// <summary>
        /// 生成出品记录
        /// </summary>
        /// <param name="_order"></param>
        public void DishOutBill(SaleOrderData _order)
        {
            // Records dish-out for a bill on a thread-pool task and returns at once. Errors are
            // only logged. Row numbers are rewritten on the caller's _order items first, and the
            // dish-out save then gets the lines that have no FlowId and have a real item.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Lines with ItemId at or below zero, such as the fee lines built with ItemId
                    // -1, are skipped and keep their row numbers. Children are numbered right
                    // after their parent. Example: dish A with two children, then dish B, gives A
                    // 1, children 2 and 3 with ParentNo 1, and B 4.
                    int num = 1;
                    foreach (var p in _order.ItemList)
                    {
                        if (p.ItemId > 0)
                        {
                            p.RowNo = num++;
                            p.ParentNo = 0;
                            if (p.ChildItems != null)
                            {
                                foreach (SaleItemData childItem in p.ChildItems)
                                {

                                    childItem.RowNo = num++;
                                    childItem.ParentNo = p.RowNo;
                                }
                            }
                        }
                    }
                    var _dishOutitemList = _order.ItemList;

                    // FlowId <= 0 keeps only lines not yet given a flow id, and ItemId > 0 drops
                    // fee and placeholder lines.
                    _dishOutitemList = _dishOutitemList.Where(x => x.FlowId <= 0 && x.ItemId > 0).ToList();
                    var result = new DishOutProxy().DishoutSave(_order, _dishOutitemList, "", "");
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog("直连外卖[" + _order?.OrderNo + "]出品失败：" + ex.ToString(), GLogEnum.SxTW);
                }
            });
        }

        /// <summary>
        /// 自配送-配送中
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> DeliveringOrder(SaleOrderData _order)
        {
            // Wraps the id-based DeliveringOrder with null and blank-id checks and a local save.
            // The remote call sends 立即备餐. The save runs only when that call reports no error, and
            // a save failure is appended to ErrMessage.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();
            string _orderId = _order?.OrderId;

            if (_order == null)
            {
                result.ErrMessage = ("请选择配送订单！");
                return result;
            }
            else if (string.IsNullOrWhiteSpace(_orderId))
            {
                result.ErrMessage = ("订单号不能为空！");
                return result;
            }

            try
            {
                result = DeliveringOrder(_orderId);
                if (string.IsNullOrWhiteSpace(result.ErrMessage))
                {
                    // After a successful remote update the local order is saved with state 订单完成.
                    _order.State = OrderState.订单完成;

                    SQLResult<string> resultLocal = SaveToLocal(_order, UploadState.None);
                    if (!string.IsNullOrWhiteSpace(resultLocal.ErrMessage))
                    {
                        result.ErrMessage += string.Format("保存数据到本地出错:{0}", resultLocal.ErrMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("美团外卖自配送-已配送，失败,原因：{0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 自配送-配送完成
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> DeliveredOrder(SaleOrderData _order)
        {
            // Same steps as the delivering overload, but the remote call sends 备餐完成. The bill is
            // then marked 订单完成 and saved.
            Microsoft.Common.SQLResult<bool> result = new SQLResult<bool>();
            string _orderId = _order?.OrderId;
            if (_order == null)
            {
                result.ErrMessage = ("请选择配送订单！");
                return result;
            }
            else if (string.IsNullOrWhiteSpace(_orderId))
            {
                result.ErrMessage = ("订单号不能为空！");
                return result;
            }

            try
            {
                result = DeliveredOrder(_orderId);
                if (string.IsNullOrWhiteSpace(result.ErrMessage))
                {
                    _order.State = OrderState.订单完成;

                    SQLResult<string> resultLocal = SaveToLocal(_order, UploadState.None);
                    if (!string.IsNullOrWhiteSpace(resultLocal.ErrMessage))
                    {
                        result.ErrMessage += string.Format("保存数据到本地出错:{0}", resultLocal.ErrMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("美团外卖自配送-已送达，失败,原因：{0}", ex.Message);
            }

            return result;
        }

        private static readonly string _updateEleMessageTime = string.Empty;//更新订单时间
        private static JObject m_takeawayapitoken = new JObject();
        #endregion 抽象转换方法

        #region 测试接口

        /// <summary>
        /// 测试订单数据
        /// </summary>
        /// <returns></returns>
        public TakeawayOrder TestOrderData()
        {
            // Returns a fixed sample order for trying the conversions without a platform. Its
            // amounts add up: productPrice 139 plus delivery 2.1 plus box 5 gives originPrice
            // 146.1, and the -39 discount brings price to 107.1.
            TakeawayOrder order = new TakeawayOrder()
            {
                orderId = "927437695",
                extOrderId = "273514693434",
                orderNo = "19122418101",
                thirdSn = "62",
                sn = "115",
                hiddenPhone = "130****0000",
                storeName = "示例门店",
                brandName = "示例饭店",
                menuId = "80",
                counts = 5,
                name = "张**",
                phone = "13000000000,100",
                address = "示例路1号示例小区1栋1单元101",
                orderType = TakeawayOrderType.外卖配送,
                sendTime = "2019-12-24 18:55:11",
                fromType = "ele",
                orderStatus = TakeawayOrderStatus.已确认订单,
                orderTime = "2019-12-24 18:10:11",
                userNote = "不放香菜",
                payType = 2,
                isPayed = true,
                currency = "1",
                isInvoice = false,
                invoiceType = TakeawayInvoiceType.开发票,
                peopleNum = 0,
                isThirdDistribute = false,
                price = 107.1f,
                originPrice = 146.1f,
                realTimeProductPrice = 139,
                productPrice = 139,
                deliveryFee = 2.1f,
                mealFee = 5.0f,
                discountPrice = -39,
                merchantPrice = 96.84f,
                merchantBearPrice = 28.0f,
                thirdPlatformBearPrice = 11,
                commission = 18.56f,
                isStoreFirstOrder = true,
                isBrandFirstOrder = true,
                deliverySysName = "饿了么",
                driverStatus = TakeawayDriverStatus.配送中,
                products = TestProductDatas()
            };

            return order;
        }

        /// <summary>
        /// 商品数据测试
        /// </summary>
        /// <returns></returns>
        public List<TakeawayOrderSaleItem> TestProductDatas()
        {
            // Returns the four sample lines used by TestOrderData. Their totalPrice values 48 + 28
            // + 24 + 39 sum to the sample productPrice of 139. The third line shows a quantity of
            // 2 at 12 giving 24.
            List<TakeawayOrderSaleItem> list = new List<TakeawayOrderSaleItem>();

            TakeawayOrderSaleItem sale1 = new TakeawayOrderSaleItem()
            {
                pid = "26224840",
                subPid = "04144",
                isDiscount = false,
                name = "土茶油蒸熏鸡",
                price = 48,
                totalPrice = 48,
                realTimePrice = 48,
                realTimeTotalPrice = 48,
                num = 1,
                boxNum = 1,
                boxPrice = 1,
                bagNo = "1号篮子",
            };
            List<CandaoOrderProductSku> skus1 = new List<CandaoOrderProductSku>();
            skus1.Add(new CandaoOrderProductSku()
            {
                name = "大"
                ,
                price = 0
            });
            // skus and propertys are stored as JSON strings made from the typed lists, matching
            // the serialized form the order model carries.
            sale1.skus = JsonConvert.SerializeObject(skus1);
            list.Add(sale1);

            TakeawayOrderSaleItem sale2 = new TakeawayOrderSaleItem()
            {
                pid = "26224823",
                subPid = "07915",
                isDiscount = false,
                name = "盐菜肉沫四季豆",
                price = 28,
                totalPrice = 28,
                realTimePrice = 28,
                realTimeTotalPrice = 28,
                num = 1,
                boxNum = 1,
                boxPrice = 1,
                bagNo = "1号篮子",
            };
            List<CandaoOrderProductProperty> propertys2 = new List<CandaoOrderProductProperty>();
            propertys2.Add(new CandaoOrderProductProperty()
            {
                name = "多冰"
            });
            propertys2.Add(new CandaoOrderProductProperty()
            {
                name = "多糖"
            });
            sale2.propertys = JsonConvert.SerializeObject(propertys2);
            list.Add(sale2);

            TakeawayOrderSaleItem sale3 = new TakeawayOrderSaleItem()
            {
                pid = "26224873",
                subPid = "10116",
                isDiscount = false,
                name = "柳橙汁",
                price = 12,
                totalPrice = 24,
                realTimePrice = 12,
                realTimeTotalPrice = 24,
                num = 2,
                boxNum = 1,
                boxPrice = 1,
                bagNo = "1号篮子"
            };
            list.Add(sale3);

            TakeawayOrderSaleItem sales = new TakeawayOrderSaleItem()
            {
                pid = "26224816",
                subPid = "07928",
                isDiscount = false,
                name = "萝卜干炒腊肉",
                price = 39,
                totalPrice = 39,
                realTimePrice = 39,
                realTimeTotalPrice = 39,
                num = 1,
                boxNum = 1,
                boxPrice = 1,
                bagNo = "1号篮子",
                combos = new List<TakeawayOrderSaleItem>()
            };
            // The fourth sample is a combo with two zero-priced children in combos, which
            // exercises the package branch of ConvertToSaleItemData.
            sales.combos.Add(new TakeawayOrderSaleItem()
            {
                name = "清江鱼",
                num = 1,
                price = 0
            });
            sales.combos.Add(new TakeawayOrderSaleItem()
            {
                name = "糖醋排骨",
                num = 1,
                price = 0
            });
            list.Add(sales);

            return list;
        }

        #endregion 测试接口

        #region 转换的私有方法

        /// <summary>
        /// 转SaleOrder
        /// </summary>
        /// <param name="oriOrder"></param>
        /// <returns></returns>
        public SaleOrderData ConvertToSaleOrderData(TakeawayOrder oriOrder, bool IsAddshippingFee = true)
        {
            // Turns a takeaway order into a POS bill. Header fields come from the shared Common
            // step. Fee, discount, tableware and (optionally) merchant-cost lines are appended as
            // extra products. Products become sale lines through the item bindings, and payments
            // come from ConvertToPayItemData.
            SaleOrderData bill = new SaleOrderData();
            // All later steps read and extend the object returned by CloneJson. oriOrder itself is
            // used again only for its TakeawayType.
            TakeawayOrder order = oriOrder.CloneJson<TakeawayOrder>();
            ConvertToSaleOrderData_Common(bill, order);

            if (IsAddshippingFee)
            {
                // Extra lines continue numbering after the highest product RowNo. Example:
                // products 1 to 3 with both a delivery and a box fee give rows 4 and 5. The
                // discounts follow from 6.
                int _rowno = 0;
                if (order.products.Count > 0)
                {
                    _rowno = order.products.Select(f => f.RowNo).Max();
                }
                // A fee of zero adds no line. Fee lines use pid and upc "-1", the extTag
                // "otheradd" (which later turns off their kitchen and label printing), and
                // BranchId taken from brandId.
                if (order.deliveryFee != 0)
                {
                    _rowno++;
                    TakeawayOrderSaleItem deliveryFee = new TakeawayOrderSaleItem()
                    {
                        RowNo = _rowno,
                        PRowNo = 0,
                        name = "配送费",
                        pid = "-1",
                        upc = "-1",
                        num = 1,
                        price = order.deliveryFee,
                        totalPrice = order.deliveryFee,
                        realTimePrice = order.deliveryFee,
                        realTimeTotalPrice = order.deliveryFee,
                        isDiscount = false,
                        orderId = order.orderId,
                        orderNo = order.orderNo,
                        TenantId = order.TenantId,
                        BranchId = order.brandId,
                        extTag = "otheradd"
                    };

                    // Only the Memo marker changes; the fee line is added either way, so totals
                    // are the same whatever the setting.
                    if (m_candaoReceiptPrintOther == "0")//根据配置屏蔽配送费
                    {
                        deliveryFee.Memo += ":NoPrintReceipt";
                    }
                    order.products.Add(deliveryFee);
                }
                if (order.mealFee != 0)
                {
                    _rowno++;
                    TakeawayOrderSaleItem mealFee = new TakeawayOrderSaleItem()
                    {
                        RowNo = _rowno,
                        PRowNo = 0,
                        name = "餐盒费",
                        pid = "-1",
                        upc = "-1",
                        num = 1,
                        price = order.mealFee,
                        totalPrice = order.mealFee,
                        realTimePrice = order.mealFee,
                        realTimeTotalPrice = order.mealFee,
                        isDiscount = false,
                        orderId = order.orderId,
                        orderNo = order.orderNo,
                        TenantId = order.TenantId,
                        BranchId = order.brandId,
                        extTag = "otheradd"
                    };

                    if (m_candaoReceiptPrintOther == "0")//根据配置屏蔽餐盒费
                    {
                        mealFee.Memo += ":NoPrintReceipt";
                    }
                    order.products.Add(mealFee);
                }
                // Each discount entry becomes its own line priced at item.price, named by its
                // content text.
                if (order.discountList.Count > 0)
                {
                    foreach (var item in order.discountList)
                    {
                        _rowno++;
                        TakeawayOrderSaleItem mealFee = new TakeawayOrderSaleItem()
                        {
                            RowNo = _rowno,
                            PRowNo = 0,
                            name = item.content,
                            pid = "-1",
                            upc = "-1",
                            num = 1,
                            price = item.price,
                            totalPrice = item.price,
                            realTimePrice = item.price,
                            realTimeTotalPrice = item.price,
                            isDiscount = false,
                            orderId = order.orderId,
                            orderNo = order.orderNo,
                            TenantId = order.TenantId,
                            BranchId = order.brandId,
                            extTag = "otheradd"
                        };

                        // Discount lines are hidden by either setting, unlike the other extra
                        // lines, which only follow m_candaoReceiptPrintOther.
                        if (m_candaoReceiptPrintOther == "0" || m_candaoReceiptPrintDiscounts == "0")//根据配置屏蔽优惠
                        {
                            mealFee.Memo += ":NoPrintReceipt";
                        }
                        order.products.Add(mealFee);
                    }
                }
                // Tableware is a zero-price line whose quantity is peopleNum, so it shows the
                // count without changing the amount.
                if (order.peopleNum > 0)
                {
                    _rowno++;
                    TakeawayOrderSaleItem peopleFee = new TakeawayOrderSaleItem()
                    {
                        RowNo = _rowno,
                        PRowNo = 0,
                        name = "餐具",
                        pid = "-1",
                        upc = "-1",
                        num = order.peopleNum,//份数
                        price = 0,
                        totalPrice = 0,
                        realTimePrice = 0,
                        realTimeTotalPrice = 0,
                        isDiscount = false,
                        orderId = order.orderId,
                        orderNo = order.orderNo,
                        TenantId = order.TenantId,
                        BranchId = order.brandId,
                        extTag = "otheradd"
                    };

                    if (m_candaoReceiptPrintOther == "0")//根据配置屏蔽餐具
                    {
                        peopleFee.Memo += ":NoPrintReceipt";
                    }
                    order.products.Add(peopleFee);
                }
                // With this setting at "1", the merchant-borne discount and the platform
                // commission are shown as zero-price lines whose names carry the amount negated.
                // Example: merchantBearPrice 28 gives the name 商家承担优惠金额-28.
                if (m_candaoMerchantBearPrice == "1")
                {
                    if (order.merchantBearPrice != 0)
                    {
                        _rowno++;
                        TakeawayOrderSaleItem mBearPrice = new TakeawayOrderSaleItem()
                        {
                            RowNo = _rowno,
                            PRowNo = 0,
                            name = "商家承担优惠金额" + (order.merchantBearPrice * -1).ToString("0.##"),
                            pid = "-1",
                            upc = "-1",
                            num = 1,
                            price = 0,
                            totalPrice = 0,
                            realTimePrice = 0,
                            realTimeTotalPrice = 0,
                            isDiscount = false,
                            orderId = order.orderId,
                            orderNo = order.orderNo,
                            TenantId = order.TenantId,
                            BranchId = order.brandId,
                            extTag = "otheradd"
                        };
                        if (m_candaoReceiptPrintOther == "0")//根据配置屏蔽商家承担优惠金额
                        {
                            mBearPrice.Memo += ":NoPrintReceipt";
                        }
                        order.products.Add(mBearPrice);
                    }
                    if (order.commission != 0)
                    {
                        _rowno++;
                        TakeawayOrderSaleItem commission = new TakeawayOrderSaleItem()
                        {
                            RowNo = _rowno,
                            PRowNo = 0,
                            name = "平台服务费" + (order.commission * -1).ToString("0.##"),
                            pid = "-1",
                            upc = "-1",
                            num = 1,
                            price = 0,
                            totalPrice = 0,
                            realTimePrice = 0,
                            realTimeTotalPrice = 0,
                            isDiscount = false,
                            orderId = order.orderId,
                            orderNo = order.orderNo,
                            TenantId = order.TenantId,
                            BranchId = order.brandId,
                            extTag = "otheradd"
                        };
                        if (m_candaoReceiptPrintOther == "0")//根据配置屏蔽平台服务费
                        {
                            commission.Memo += ":NoPrintReceipt";
                        }
                        order.products.Add(commission);
                    }
                }
            }
            // Item bindings are loaded once per conversion for the order's TakeawayType; an empty
            // binding list sends every line to the name lookup or the placeholder.
            List<TakeawayItemData> takeawayItemDataList = GetTakeawayItemDatas(oriOrder.TakeawayType);
            bill.ItemList = new List<SaleItemData>();

            bill.ItemList.AddRange(ConvertToSaleItemData(order.products, takeawayItemDataList));
            foreach (var item in bill.ItemList)
            {
                item.FromType = ConvertToOrderFromType(order.fromType);
            }
            // This replaces the SaleAmount set by the Common step with merchantPrice alone. The
            // price fallback used there does not apply here, so merchantPrice 0 leaves SaleAmount
            // 0.
            bill.SaleAmount = (decimal)order.merchantPrice;
            bill.SaleType = OrderType.正常单;
            // Payments are built from the cloned order, so the extra fee lines have no effect on
            // the payment amounts.
            bill.PayList = ConvertToPayItemData(order);
            var fromType = SaleOrderTool.GetFromTypeText(bill.FromType);
            // The text "思迅外卖" in each pay mode name is replaced with the display text for the
            // bill's source. The fallback name from ConvertToPayItemData changes only when the
            // source is not one of the named ones.
            if (!string.IsNullOrWhiteSpace(fromType) && bill.PayList != null)
            {
                foreach (var p in bill.PayList)
                {
                    if (p.PayMode?.PayModeName != null)
                    {
                        p.PayMode.PayModeName = p.PayMode.PayModeName.Replace("思迅外卖", fromType);
                    }
                }
            }
            // Memo is rebuilt as userNote followed by the order's Memo, replacing the value the
            // Common step set.
            bill.Memo = $@"{order.userNote??""}{order.Memo??""}";
            return bill;
        }

        /// <summary>
        /// 转退货SaleOrder
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public SaleOrderData ConvertToSaleOrderData_Refund(TakeawayOrder order)
        {
            // Builds the return bill for the last refund record of an order. Each refunded product
            // becomes a 退 line, with a box-fee line after it when the product carries box data.
            // The bill amount is the refund amount; with no refund records it stays 0 and no lines
            // are made.
            SaleOrderData bill = new SaleOrderData();
            ConvertToSaleOrderData_Common(bill, order);

            bill.SaleType = OrderType.退单;
            bill.SourceBillNo = order.orderNo;
            // The Common step set OrderNo to extOrderId, so the return is numbered extOrderId +
            // "_1", the same number ConvertToReturnData uses. SourceBillNo, by contrast, takes the
            // platform's orderNo.
            bill.OrderNo = bill.OrderNo + "_1";
            bill.SourceBillId = order.orderId;

            List<TakeawayItemData> takeawayItemDataList = GetTakeawayItemDatas(order.TakeawayType);
            List<TakeawayOrderSaleItem> list = new List<TakeawayOrderSaleItem>();
            bill.SaleAmount = 0;
            if (order.RefundReasonList != null && order.RefundReasonList.Count > 0)
            {
                // Only the last refund record is used. Its reason is appended to any cancel reason
                // the Common step already placed in ReturnReason.
                var refund = order.RefundReasonList.Last();
                bill.ReturnReason += refund.refundReason;
                bill.SaleAmount = refund.refundPrice;
                if (refund.orderRefundProducts != null && refund.orderRefundProducts.Count > 0)
                {
                    int _rowno = 0;
                    foreach (var _product in refund.orderRefundProducts)
                    {
                        _rowno++;
                        TakeawayOrderSaleItem saleItem = new TakeawayOrderSaleItem();
                        saleItem.TenantId = order.TenantId;
                        saleItem.BranchId = order.brandId;
                        saleItem.orderId = order.orderId;
                        saleItem.orderNo = order.orderNo;
                        saleItem.RowNo = _rowno;
                        saleItem.PRowNo = 0;
                        saleItem.name = _product.pname;//品项名称
                        saleItem.pid = _product.pid;//品项原id
                        saleItem.subPid = _product.subPid;//subSkuId-子MTCode（已过期）
                        saleItem.upc = "-1";//UPC-condiment【2.0专用】
                        // When a refunded product names a skuId, the first product with the same
                        // pid and name whose sku list holds that skuId lends its sku. Without a
                        // match the line has no sku.
                        if (!string.IsNullOrWhiteSpace(_product.skuId))
                        {
                            var items = order.products.FindAll(f => f.pid == _product.pid && f.name == _product.pname && f.skuList.Count > 0);
                            if (items != null)
                            {
                                foreach (var item in items)
                                {
                                    var sku = item.skuList.Find(f => f.skuId == _product.skuId);
                                    if (sku != null)
                                    {
                                        saleItem.skuList.Add(sku);
                                        break;
                                    }
                                }
                            }
                        }

                        // Both prices are the refunded unit price, and both totals are price times
                        // quantity. Example: 2 at 12 gives 24.
                        saleItem.num = _product.num;//数量
                        saleItem.price = _product.price;//原价
                        saleItem.totalPrice = _product.price * _product.num;//原价
                        saleItem.realTimePrice = _product.price;//折扣后价 直接传单价
                        saleItem.realTimeTotalPrice = _product.price * _product.num;//折扣后价 直接传多品项的总价
                        saleItem.isDiscount = false;
                        list.Add(saleItem);

                        //添加餐盒费
                        if (_product.box_price != 0 || _product.box_num != 0)
                        {
                            _rowno++;
                            // The box price is the refund price above the item price, times the
                            // quantity, spread over the box count. A box count of 0 is treated as
                            // 1. Example: refundPrice 13, price 12, num 2 and box_num 2 give (13 -
                            // 12) × 2 / 2 = 1 per box.
                            TakeawayOrderSaleItem boxItem = new TakeawayOrderSaleItem()
                            {
                                RowNo = _rowno,
                                PRowNo = 0,
                                name = "餐盒费",
                                pid = "-1",
                                upc = "-1",
                                num = _product.box_num == 0 ? 1 : _product.box_num,
                                price = (_product.refundPrice - _product.price) * _product.num / (_product.box_num == 0 ? 1 : _product.box_num),
                                totalPrice = (_product.refundPrice - _product.price) * _product.num / (_product.box_num == 0 ? 1 : _product.box_num),
                                realTimePrice = (_product.refundPrice - _product.price) * _product.num / (_product.box_num == 0 ? 1 : _product.box_num),
                                realTimeTotalPrice = (_product.refundPrice - _product.price) * _product.num / (_product.box_num == 0 ? 1 : _product.box_num),
                                isDiscount = false,
                                orderId = order.orderId,
                                orderNo = order.orderNo,
                                TenantId = order.TenantId,
                                BranchId = order.brandId,
                                extTag = "otheradd"
                            };
                            if (m_candaoReceiptPrintOther == "0")//根据配置屏蔽餐盒费
                            {
                                boxItem.Memo += ":NoPrintReceipt";
                            }
                            list.Add(boxItem);
                        }
                    }
                }
            }

            bill.ItemList = new List<SaleItemData>();
            // _return true makes every line a 退 line, which SaveReturnItem and the kitchen return
            // print select by.
            bill.ItemList.AddRange(ConvertToSaleItemData(list, takeawayItemDataList, true));
            foreach (var item in bill.ItemList)
            {
                item.FromType = ConvertToOrderFromType(order.fromType);
            }
            // Writing the refund amount into the order's price and merchantPrice makes
            // ConvertToPayItemData pay out the refund instead of the sale. This changes the
            // caller's TakeawayOrder.
            order.price = (float)bill.SaleAmount;
            order.merchantPrice = (float)bill.SaleAmount;
            bill.PayList = ConvertToPayItemData(order);
            var fromType = SaleOrderTool.GetFromTypeText(bill.FromType);
            if (!string.IsNullOrWhiteSpace(fromType) && bill.PayList != null)
            {
                foreach (var p in bill.PayList)
                {
                    if (p.PayMode?.PayModeName != null)
                    {
                        // The replaced text here is "美团外卖", not the "思迅外卖" used by
                        // ConvertToSaleOrderData.
                        p.PayMode.PayModeName = p.PayMode.PayModeName.Replace("美团外卖", fromType);
                    }
                }
            }
            return bill;
        }

        /// <summary>
        /// 抽象通用点餐部分，用于点单和退单
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="order"></param>
        private void ConvertToSaleOrderData_Common(SaleOrderData bill, TakeawayOrder order)
        {
            // Fills the bill header shared by sale and return conversions. Identity comes from the
            // order, and tenant, branch and operator come from the current login. It also sets
            // customer data, source, deliver type, state, pay state, card number, amount and
            // cancel reason, then looks up any stored take number.
            bill.OrderId = order.orderId;
            // The bill number is the platform's extOrderId. SelectBySaleOrder and the "_1" return
            // numbering rely on this.
            bill.OrderNo = order.extOrderId;
            bill.BillDate = order.orderTime;
            bill.CreateTime = order.orderTime;
            bill.EndBillDate = order.finishTime;
            bill.OperatorData = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User.UserData()
            {
                UserCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.UserCode
            };
            bill.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            bill.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
            bill.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
            bill.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            bill.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

            // 是否为扩展的新识别单号
            if (m_thirdSn == "0")
            {
                // With m_thirdSn "0" the flow number comes from sn; any other value, including the
                // default "1", uses thirdSn. ThirdFlowNo keeps thirdSn either way.
                bill.FlowNo = order.sn;
            }
            else
            {
                bill.FlowNo = order.thirdSn;
            }
            bill.ThirdFlowNo = order.thirdSn;

            if (bill.CustomerInfo == null)
                bill.CustomerInfo = new OrderCustomerData();
            bill.CustomerInfo.CustomerName = order.name;
            bill.CustomerInfo.Telephone = order.phone;
            bill.CustomerInfo.ArriveAddress = order.address;
            bill.CustomerInfo.ArriveNote = order.sendTime;
            // One trailing comma is removed from the phone. Example: "138xxxx," becomes "138xxxx".
            if (bill.CustomerInfo.Telephone.EndsWith(","))
            {
                bill.CustomerInfo.Telephone = bill.CustomerInfo.Telephone.Substring(0, bill.CustomerInfo.Telephone.Length - 1);
            }

            bill.FromType = ConvertToOrderFromType(order.fromType);
            bill.OrderDeliverType = ConvertToOrderDeliverType(order.orderType);
            bill.State = ConvertToOrderState(order.orderStatus);
            bill.driverStatus = (DriverStatus)order.driverStatus;
            if (order.orderDriverList?.Count > 0)
            {
                bill.DriverInfo = "配送人:" + order.orderDriverList[order.orderDriverList.Count - 1].name + "[电话:" + order.orderDriverList[order.orderDriverList.Count - 1].phone + "]";
            }
            // A refund status other than 无 maps the pay state first. The mapping returns 其他 for
            // statuses it does not list, and the next check then falls back to isPayed.
            if (order.RefundStatus != TakeawayOrderRefundStatus.无)
            {
                bill.PayState = ConvertToRefundState(order.RefundStatus);
            }
            // Also catches a pay state still at 未付款 from the new bill. Example: no refund and
            // isPayed true give 已付款.
            if (bill.PayState == OrderPayState.其他 || bill.PayState == OrderPayState.未付款)
            {
                bill.PayState = order.isPayed ? OrderPayState.已付款 : OrderPayState.未付款;
            }
            // The card number joins takeNo and tableNum. A blank result or "0" falls back to
            // thirdSn, and to sn when thirdSn is null.
            bill.CardNo = string.Concat(order.takeNo, order.tableNum);
            if (string.IsNullOrWhiteSpace(bill.CardNo) || bill.CardNo == "0")
            {
                bill.CardNo = order.thirdSn ?? order.sn;
            }
            bill.ConsumerCount = order.peopleNum;
            bill.Memo = order.Memo;
            // merchantPrice is used unless it is zero, in which case the customer price is used.
            // ConvertToSaleOrderData later overwrites this with merchantPrice alone.
            bill.SaleAmount = (decimal)(order.merchantPrice == 0 ? order.price : order.merchantPrice);//平台对商家实际支付的价格

            // Only the last cancel record counts. Reason value 501 with a non-blank Note uses that
            // Note; otherwise the reason's CancelName is used.
            if (order.CancelReasonList != null && order.CancelReasonList.Count() > 0)
            {
                var cancel = order.CancelReasonList.Last();
                if ((int)cancel.Reason == 501 && !string.IsNullOrWhiteSpace(cancel.Note))//其他
                {
                    bill.ReturnReason = cancel.Note;
                }
                else
                {
                    bill.ReturnReason = cancel.CancelName;
                }
            }

            // 查询提货号码
            SQLResult<string> res = m_saleOrderProxy.GetTakeNo(bill.OrderNo);
            // A stored take number replaces the default. A lookup error is only logged and does
            // not stop the conversion.
            if (!string.IsNullOrWhiteSpace(res.Data))
            {
                bill.TakeNo = res.Data;
            }
            if (!string.IsNullOrWhiteSpace(res.ErrMessage))
            {
                GLog.Instance.WriteLog("美团外卖订单转天店订单:" + res.ErrMessage, GLogEnum.直连思迅);
            }

            // An order at 出餐完成 is shown as delivered, overriding the driver status cast from the
            // order a few lines up.
            if (order.orderStatus == TakeawayOrderStatus.出餐完成)
            {
                bill.driverStatus = DriverStatus.已送达;
            }
        }

        /// <summary>
        /// 美团单据来源转换
        /// </summary>
        /// <param name="candaoFromType"></param>
        /// <returns></returns>
        public OrderFromType ConvertToOrderFromType(string candaoFromType)
        {
            // Maps the platform's source code string to OrderFromType. Codes not listed, and null,
            // give 其他普通订单. The pay-mode choice, the item FromType and the receipt naming all
            // follow this result.
            OrderFromType retValue = OrderFromType.其他普通订单;

            switch (candaoFromType)
            {
                case "h5":
                    retValue = OrderFromType.H5订单;
                    break;

                case "web":
                    retValue = OrderFromType.Web订单;
                    break;

                case "ele":
                    retValue = OrderFromType.WSXELM;
                    break;

                // "mt" and "mtdp" map to the same source.
                case "mt":
                case "mtdp":
                    retValue = OrderFromType.WSXMT;
                    break;

                case "8":
                    retValue = OrderFromType.思迅美团;
                    break;
                //抖音
                case "43":
                    retValue = OrderFromType.思迅抖音;
                    break;

                case "7":
                    retValue = OrderFromType.思迅饿了么;
                    break;
                //抖音
                case "dytgps":
                    retValue = OrderFromType.WSXDY;
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Candao数据转换成订单堂食外卖标志
        /// </summary>
        /// <param name="orderType"></param>
        /// <returns></returns>
        private OrderDeliverType ConvertToOrderDeliverType(TakeawayOrderType orderType)
        {
            // Only 外卖自提 maps to 配送订单; every other order type becomes 默认取餐. This is the inverse of
            // ConvertToTakeawayOrderDeliverType.
            OrderDeliverType _orderType = OrderDeliverType.默认取餐;

            if (orderType == TakeawayOrderType.外卖自提)
            {
                _orderType = OrderDeliverType.配送订单;
            }
            return _orderType;
        }

        /// <summary>
        /// Candao数据转换成订单状态
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        private OrderState ConvertToOrderState(TakeawayOrderStatus _status)
        {
            // Statuses not listed in this switch fall back to 异常单.
            OrderState _cur = OrderState.异常单;

            switch (_status)
            {
                case TakeawayOrderStatus.已完成:
                case TakeawayOrderStatus.已确认订单:
                case TakeawayOrderStatus.出餐完成:
                    _cur = OrderState.订单完成;
                    break;

                case TakeawayOrderStatus.完成:
                    _cur = OrderState.订单取消;
                    break;

                case TakeawayOrderStatus.部分退款:
                    _cur = OrderState.部分退单;
                    break;

                case TakeawayOrderStatus.退单:
                    _cur = OrderState.全额退单;
                    break;

                default:
                    break;
            }

            return _cur;
        }

        /// <summary>
        /// 单据支付状态转换
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        private OrderPayState ConvertToRefundState(TakeawayOrderRefundStatus _status)
        {
            // Only the three listed refund statuses map to a pay state; any other status gives 其他,
            // which the Common step then replaces by the isPayed result.
            OrderPayState _type = OrderPayState.其他;

            switch (_status)
            {
                case TakeawayOrderRefundStatus.发起退款申请:
                    _type = OrderPayState.部分退款;
                    break;

                case TakeawayOrderRefundStatus.同意退款:
                    _type = OrderPayState.退款中;
                    break;

                case TakeawayOrderRefundStatus.拒绝退款:
                    _type = OrderPayState.退款拒绝;
                    break;

                default:
                    break;
            }

            return _type;
        }

        /// <summary>
        /// [字典配置]转成服务单明细
        /// </summary>
        /// <param name="saleItemList"></param>
        /// <param name="takeawayItemDataList"></param>
        /// <returns></returns>
        public List<SaleItemData> ConvertToSaleItemData(List<TakeawayOrderSaleItem> saleItemList, List<TakeawayItemData> takeawayItemDataList, bool _return = false, bool _isCombos = false)
        {
            // Turns takeaway lines into sale lines. Each line is matched to a local item: first
            // through the takeaway binding keyed on upc, then by name in the item cache, and
            // finally through a placeholder. Spec, taste and box properties are attached, and
            // package children are added from the local package or from the order's combos.
            List<SaleItemData> list = new List<SaleItemData>();
            foreach (var detail in saleItemList)//同一个点餐项下的不同规格
            {
                // At the top level, child rows (PRowNo not 0) are skipped so they do not appear
                // twice. The recursive call for combos sets _isCombos so children are kept there.
                if (!_isCombos && detail.PRowNo != 0)
                {
                    continue;
                }
                SaleItemData saleflow = new SaleItemData();
                saleflow.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
                saleflow.TenantCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantCode;
                saleflow.TenantName = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantName;
                saleflow.BranchId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchId;
                saleflow.BranchCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchCode;
                saleflow.OperCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.UserCode;
                if (string.IsNullOrWhiteSpace(saleflow.CreateTime))
                {
                    saleflow.CreateTime = Evmetor.Client.WinApps.POS.Common.SysEnvironment.WorkTime;
                }
                // _return decides the action for every line in the list: 退 for refund conversions,
                // 下 otherwise.
                if (_return)
                {
                    saleflow.ActionType = SeleItemActionType.退;
                }
                else
                {
                    saleflow.ActionType = SeleItemActionType.下;
                }
                saleflow.RowNo = detail.RowNo;
                saleflow.ParentNo = detail.PRowNo;


                #region 获取品项信息

                SmartPosPro.LocalMode.BaseInfo.Item.ItemData _item = null;
                // The binding is found by comparing upc with EItemId as text, so fee lines with
                // upc "-1" only match a binding whose EItemId is -1.
                var takes = takeawayItemDataList.FindAll(f => detail.upc.Equals(f.EItemId + ""));
                if (takes.Count > 0)
                {
                    var take = takes.First();
                    // A binding whose spec id or spec name matches the sku is chosen, and the sku
                    // is rewritten to the local spec id, and to the local spec name when that spec
                    // id is above 0. With several skus, the last match decides the item.
                    foreach (var sku in detail.skuList)
                    {
                        var ts = takes.Find(f => f.ESpecId == sku.skuId || f.ESpecName == sku.name);
                        if (ts != null)
                        {
                            take = ts;
                            sku.skuId = $"{ts.ItemSpecId}";
                            sku.name = ts.ItemSpecId > 0 ? ts.ItemSpecName : sku.name;
                        }
                    }
                    _item = take.ItemData;
                    // A line without skus that matches a spec binding gets a synthesized sku
                    // priced at the line price, so the spec property below is still attached.
                    if (detail.skuList.Count == 0 && take.ItemSpecId > 0)
                    {
                        detail.skuList.Add(new TakeawayOrderSku()
                        {
                            skuId = $"{take.ItemSpecId}",
                            name = take.ItemSpecName,
                            price = detail.price
                        });
                    }
                }
                else
                {
                    // Without a binding, the first cached item with the same name supplies id,
                    // code, category and print options. The name and retail price still come from
                    // the order line.
                    var itemModel = SystemParmProxy.itemDataList.Find(x => x.ItemName == detail.name);
                    if (itemModel != null)
                    {
                        _item = new SmartPosPro.LocalMode.BaseInfo.Item.ItemData();
                        _item.ItemId = itemModel.ItemId;
                        _item.ItemCode = itemModel.ItemCode;
                        _item.CategoryId = itemModel.CategoryId;
                        _item.ItemName = detail.name;
                        _item.PriceData.RetailPrice = (decimal)detail.price;
                        _item.PrintOptionData.PrinterNo = itemModel.PrintOptionData.PrinterNo;
                        _item.PrintOptionData.LabelPrintOpened = itemModel.PrintOptionData.LabelPrintOpened;
                    }
                }
                // The placeholder uses id, code and category -1, printer "1" and label printing
                // "Y", so unmatched dishes are still printed.
                if (_item == null)
                {
                    _item = new SmartPosPro.LocalMode.BaseInfo.Item.ItemData();
                    _item.ItemId = -1;
                    _item.ItemCode = "-1";
                    _item.CategoryId = -1;
                    _item.ItemName = detail.name;
                    _item.PriceData.RetailPrice = (decimal)detail.price;
                    _item.PrintOptionData.PrinterNo = "1";
                    _item.PrintOptionData.LabelPrintOpened = "Y";
                }
                #endregion

                #region 属性

                // Only the first sku becomes the "spec" property, priced at that sku's price. A
                // zero realTimePrice takes the sku price, and a zero price then takes
                // realTimePrice.
                if (detail.skuList.Count > 0)
                {
                    AttachPropertyItemData apdata = new AttachPropertyItemData()
                    {
                        PropertyId = 0,
                        PropertyItemId = 0,
                        PropertyItemName = detail.skuList.First().name,
                        PropertyCode = "spec",
                        Quantity = 1,
                        Price = (decimal)detail.skuList.First().price,
                        VipPrice = (decimal)detail.skuList.First().price
                    };
                    saleflow.AttachPropertyItemList.Add(apdata);
                    // Example: a line with price 0, realTimePrice 0 and sku price 15 ends with
                    // both prices at 15 before SalePrice and OriginalPrice are read.
                    if (detail.realTimePrice == 0)
                    {
                        detail.realTimePrice = detail.skuList.First().price;
                    }
                    if (detail.price == 0)
                    {
                        detail.price = detail.realTimePrice;
                    }
                }
                if (detail.propertyList.Count > 0)
                {
                    foreach (var property in detail.propertyList)
                    {
                        if (!string.IsNullOrWhiteSpace(property.name))
                        {
                            AttachPropertyItemData apdata = new AttachPropertyItemData()
                            {
                                PropertyId = 0,
                                PropertyItemId = 0,
                                PropertyItemName = property.name,
                                PropertyCode = "taste",
                                Quantity = 1,
                                Price = 0
                            };
                            saleflow.AttachPropertyItemList.Add(apdata);
                        }
                    }
                }
                // The box property's quantity and price are the line's boxNum and boxPrice, so it
                // adds boxNum × boxPrice to the line's attached amount.
                if (detail.boxNum > 0 && m_candaoItemAttachBox == "1")
                {
                    AttachPropertyItemData apdata = new AttachPropertyItemData()
                    {
                        PropertyId = 0,
                        PropertyItemId = 0,
                        PropertyItemName = "餐盒",
                        PropertyCode = "condiments",
                        Quantity = (decimal)detail.boxNum,
                        Price = (decimal)detail.boxPrice
                    };
                    saleflow.AttachPropertyItemList.Add(apdata);
                }
                #endregion

                saleflow.ItemData = _item;

                #region 套餐信息

                // A line with combos uses the local package when the item has ChildItems. That
                // package is accepted only when every group has all its children default and
                // selects all of them. Example: a group of 3 with SelectQty 3, all default,
                // passes; SelectQty 2 of 3 leaves no children.
                if (detail.combos.Count > 0)
                {
                    var ib = SystemParmProxy.itemDataList.Find(x => x.ItemId == _item.ItemId);
                    // An item with children but no groups gets no children at all on this path.
                    if (ib != null && ib.ChildItems?.Count > 0)
                    {
                        if (ib.ChildItemGroups?.Count > 0)
                        {
                            bool bigool = true;
                            foreach (var group in ib.ChildItemGroups)
                            {
                                int? all = group.ChildItems?.Count;
                                int? def = group.ChildItems?.Where(p => p.PackageIsDefault == 1)?.ToList()?.Count;
                                if (all == group.SelectQty && def == all)
                                {
                                    continue;
                                }
                                bigool = false;
                            }
                            if (bigool)
                            {
                                saleflow.ChildItems = ConvertToSaleItemData(ib.ChildItems);
                                saleflow.ChildItems.ForEach(f =>
                                {
                                    f.ParentNo = saleflow.RowNo;
                                });
                            }
                        }
                    }
                    else
                    {
                        // Only an item with no local package lines converts the order's combos
                        // recursively, with _isCombos set so their own PRowNo is kept.
                        saleflow.ChildItems = ConvertToSaleItemData(detail.combos, takeawayItemDataList, false, true);
                    }
                }
                else
                {
                    // A line without combos whose local item is a fixed package gets its children
                    // filled in, using the same all-default rule, so package lines still show
                    // their parts.
                    var ib = SystemParmProxy.itemDataList.Find(x => x.ItemId == saleflow.ItemData.ItemId);
                    if (ib != null)
                    {
                        if (ib.ChildItems?.Count > 0)
                        {
                            if (detail.combos?.Count < 1)
                            {
                                if (ib.ChildItemGroups?.Count > 0)
                                {
                                    bool bigool = true;
                                    foreach (var group in ib.ChildItemGroups)
                                    {
                                        int? all = group.ChildItems?.Count;
                                        int? def = group.ChildItems?.Where(p => p.PackageIsDefault == 1)?.ToList()?.Count;
                                        if (all == group.SelectQty && def == all)
                                        {
                                            continue;
                                        }
                                        bigool = false;
                                    }
                                    if (bigool)
                                    {
                                        saleflow.ChildItems = ConvertToSaleItemData(ib.ChildItems);
                                        saleflow.ChildItems.ForEach(f =>
                                        {
                                            f.ParentNo = saleflow.RowNo;
                                        });
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion

                if (saleflow.ItemData != null && saleflow.ItemData.PriceData != null)
                {
                    saleflow.OriginalPrice = (decimal)detail.price;
                }
                else
                {
                    saleflow.OriginalPrice = (decimal)detail.price;
                }
                saleflow.DiscountType = DiscountType.无折扣;
                // The sale price is the platform's discounted unit price, while OriginalPrice and
                // OriginalAmount keep the listed price and total.
                saleflow.SalePrice = (decimal)detail.realTimePrice;
                saleflow.SaleQuantity = (decimal)detail.num;
                saleflow.OriginalAmount = (decimal)detail.totalPrice;
                // SaleAmount is realTimeTotalPrice, which already covers the quantity. For a line
                // of 2 at 12, with realTimeTotalPrice 24, this gives 24, as OriginalAmount does.
                saleflow.SaleAmount = (decimal)detail.realTimeTotalPrice;
                saleflow.Memo = detail.Memo;
                saleflow.IsPresented = _item.IsPresented;
                saleflow.WarnOne = _item.WarnOne;
                saleflow.WarnTwo = _item.WarnTwo;

                // Extra lines (fees, discounts, tableware) have their printer and label settings
                // set to "0", and so do their item's print options when label printing is set.
                if (detail.extTag == "otheradd" && saleflow.ItemData != null)
                {
                    saleflow.PrinterNo = "0";
                    saleflow.LabelPrint = "0";

                    if (saleflow.ItemData != null && saleflow.ItemData.PrintOptionData != null && !string.IsNullOrWhiteSpace(saleflow.ItemData.PrintOptionData.LabelPrintOpened))
                    {
                        saleflow.ItemData.PrintOptionData.LabelPrintOpened = "0";
                        saleflow.ItemData.PrintOptionData.PrinterNo = "0";
                    }
                }
                list.Add(saleflow);
            }
            return list;
        }

        /// <summary>
        /// 转成款项明细
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public List<PayItemData> ConvertToPayItemData(TakeawayOrder order)
        {
            // Builds the payment lines for an order. The pay mode is looked up by a code chosen
            // from the source, with a built-in fallback. With zero or one payment detail a single
            // line is made; several details are split so that the sum of PayAmount equals
            // merchantPrice. Exceptions are logged and whatever was built is returned.
            List<PayItemData> list = new List<PayItemData>();
            try
            {
                string paymentCode = "CANDAO";
                string paymentName = "";
                // The case order follows ConvertToOrderFromType. Any source not listed, including
                // 其他普通订单, uses SX_TAKEAWAY.
                switch (ConvertToOrderFromType(order.fromType))
                {
                    case OrderFromType.WSXELM:
                        paymentCode = "CANDAO_ELE";
                        paymentName = "餐道饿了么支付";
                        break;
                    case OrderFromType.WSXMT:
                    case OrderFromType.其他称量流程:
                        paymentCode = "CANDAO_MT";
                        paymentName = "美团外卖支付";
                        break;

                    case OrderFromType.思迅美团:
                        paymentCode = "SX_MEITUAN";
                        paymentName = "思迅美团支付";
                        break;

                    case OrderFromType.思迅饿了么:
                        paymentCode = "SX_ELM";
                        paymentName = "思迅饿了么支付";
                        break;

                    case OrderFromType.思迅抖音:
                        paymentCode = "SX_DY";
                        paymentName = "思迅抖音支付";
                        break;

                    default:
                        paymentCode = "SX_TAKEAWAY";
                        paymentName = "思迅外卖支付";
                        break;
                }
                // A failed lookup or a missing pay mode produces a local PayModeData in RMB with
                // the chosen code and name, so a payment line is still made.
                var queryResult = SelectPayMode(paymentCode);
                var payModeModel = queryResult.Data;
                if (!string.IsNullOrWhiteSpace(queryResult.ErrMessage) || payModeModel == null)
                {
                    GLog.Instance.WriteLog($"获取思迅外卖支付方式出错:{queryResult.ErrMessage}", GLogEnum.SxTW);
                    payModeModel = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode.PayModeData();
                    payModeModel.PayModeCode = paymentCode;
                    payModeModel.PayModeName = paymentName;
                    payModeModel.CurrencyId = 1;
                    payModeModel.CurrencyCode = "RMB";
                    payModeModel.CurrencyName = "人民币";
                    payModeModel.IsDisabled = "0";
                }

                // RealPayAmount is the single detail's money when there is exactly one, and the
                // order price otherwise. PayAmount prefers merchantPrice when positive and uses
                // price otherwise.
                if (order.paymentDetails == null || order.paymentDetails.Count <= 1)
                {
                    PayItemData pay = new PayItemData();
                    pay.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    pay.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                    pay.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                    pay.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    pay.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                    pay.RealPayAmount = (decimal)order.price;
                    if (order.paymentDetails != null && order.paymentDetails.Count == 1)
                    {
                        pay.RealPayAmount = (decimal)order.paymentDetails[0].money;
                    }
                    pay.PayMode = payModeModel;
                    if (order.merchantPrice > 0)//是否需要自动处理折扣舍入差异到一个指定款项方式中
                    {
                        pay.PayAmount = (decimal)order.merchantPrice;
                    }
                    else
                    {
                        pay.PayAmount = (decimal)order.price;
                    }
                    pay.PayAction = PayAction.普通付款;
                    pay.OrderNo = order.extOrderId;
                    list.Add(pay);
                    return list;
                }

                // The split spreads the gap between what the customer paid and merchantPrice over
                // the details in proportion to each detail's money. A merchantPrice of 0 or less
                // leaves the gap at 0.
                decimal total = (decimal)order.paymentDetails.Select(f => f.money).Sum();
                decimal jzje = 0;
                if (order.merchantPrice > 0)
                {
                    jzje = total - (decimal)order.merchantPrice;
                }

                decimal hasjzje = default, tempjzje = default;
                decimal pts = total;
                // A zero total is replaced by 1 only as the divisor, so the share sum below never
                // divides by zero.
                if (pts == 0)
                {
                    pts = 1;
                }
                for (int i = 0; i < order.paymentDetails.Count; i++)
                {
                    TakeawayOrderPayDetail payDetail = order.paymentDetails[i];
                    PayItemData pay = new PayItemData();
                    pay.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    pay.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                    pay.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                    pay.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    pay.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                    pay.PayMode = payModeModel;
                    // The last detail takes whatever gap remains, so the rounded shares add up to
                    // exactly the gap. Example: details 60 and 40 with merchantPrice 80 give a gap
                    // of 20. The first takes 20 × 60 / 100 = 12, paying 48; the last takes 20 − 12
                    // = 8, paying 32; together 80.
                    if (i == order.paymentDetails.Count - 1)
                    {
                        tempjzje = jzje - hasjzje;
                    }
                    else
                    {
                        tempjzje = jzje * (decimal)payDetail.money / pts;
                        hasjzje += tempjzje;
                    }
                    // RealPayAmount keeps the money the customer actually paid on each line, while
                    // PayAmount shows the merchant's share.
                    pay.PayAmount = (decimal)payDetail.money - tempjzje;
                    pay.Memo = payDetail.FromType + payDetail.Memo;
                    pay.RealPayAmount = (decimal)payDetail.money;
                    pay.PayAction = PayAction.普通付款;
                    pay.OrderNo = order.extOrderId;
                    list.Add(pay);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"获取思迅外卖支付出错:{ex.Message}", GLogEnum.SxTW);
            }
            return list;
        }

        /// <summary>
        /// 控制单据显示状态
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public List<int> ConvertToTakeawayOrderStatus(TakeawayMenuType _status)
        {
            // Maps a menu tab to the order statuses that the list queries filter on. All sends
            // only 已提交未付款, and Cancel sends an empty list.
            List<int> list = new List<int>();

            switch (_status)
            {
                case TakeawayMenuType.All:
                    list.Add((int)TakeawayOrderStatus.已提交未付款);
                    break;
                case TakeawayMenuType.待确认:
                case TakeawayMenuType.待完成:
                case TakeawayMenuType.配送单:
                    list.Add((int)TakeawayOrderStatus.已确认订单);
                    list.Add((int)TakeawayOrderStatus.立即备餐);
                    list.Add((int)TakeawayOrderStatus.备餐完成);
                    list.Add((int)TakeawayOrderStatus.已收货);
                    list.Add((int)TakeawayOrderStatus.已完成);
                    list.Add((int)TakeawayOrderStatus.出餐完成);
                    list.Add((int)TakeawayOrderStatus.完成);
                    break;
                // 退款单 and 订单自提 both start with 未知状态 and 退单; 订单自提 adds 部分退款 and 订单已完成.
                case TakeawayMenuType.退款单:
                    list.Add((int)TakeawayOrderStatus.未知状态);
                    list.Add((int)TakeawayOrderStatus.退单);
                    break;
                case TakeawayMenuType.订单自提:
                    list.Add((int)TakeawayOrderStatus.未知状态);
                    list.Add((int)TakeawayOrderStatus.退单);
                    list.Add((int)TakeawayOrderStatus.部分退款);
                    list.Add((int)TakeawayOrderStatus.订单已完成);
                    break;
                case TakeawayMenuType.Cancel:
                    break;
            }

            return list;
        }

        /// <summary>
        /// 转退款的订单状态
        /// </summary>
        /// <param name="_status"></param>
        /// <param name="_isPC">是否是PC端单据查询</param>
        /// <returns></returns>
        public List<int> ConvertToTakeawayOrderRefundStatus(TakeawayMenuType _status, bool _isPC = true)
        {
            // Maps a menu tab to refund statuses for the list queries. All returns an empty list,
            // and Cancel returns only 发起退款申请.
            List<int> list = new List<int>();

            switch (_status)
            {
                case TakeawayMenuType.待确认:
                case TakeawayMenuType.待完成:
                case TakeawayMenuType.配送单:
                    list.Add((int)TakeawayOrderRefundStatus.无);
                    list.Add((int)TakeawayOrderRefundStatus.拒绝退款);
                    list.Add((int)TakeawayOrderRefundStatus.超时未确认订单);
                    break;

                case TakeawayMenuType.订单自提:
                case TakeawayMenuType.退款单:
                    // The remote listing passes _isPC false, so for 订单自提 and 退款单 it sends no
                    // refund statuses, while the local query sends five.
                    if (_isPC)
                    {
                        list.Add((int)TakeawayOrderRefundStatus.同意退款);
                        list.Add((int)TakeawayOrderRefundStatus.已退款);
                        list.Add((int)TakeawayOrderRefundStatus.同意退款成功);
                        list.Add((int)TakeawayOrderRefundStatus.驳回商家退款申请);
                        list.Add((int)TakeawayOrderRefundStatus.强制退款);
                    }
                    break;

                case TakeawayMenuType.Cancel:
                    list.Add((int)TakeawayOrderRefundStatus.发起退款申请);
                    break;

                case TakeawayMenuType.All:
                    break;
            }

            return list;
        }

        /// <summary>
        /// 转订单配送类型
        /// </summary>
        /// <param name="orderDeliverType"></param>
        /// <returns></returns>
        public List<int> ConvertToTakeawayOrderDeliverType(OrderDeliverType orderDeliverType)
        {
            // 配送订单 returns only 外卖自提. Any other choice returns the six remaining order types,
            // which is how the delivery views leave out pickup orders.
            List<int> list = new List<int>();

            if (orderDeliverType == OrderDeliverType.配送订单)
            {
                list.Add((int)TakeawayOrderType.外卖自提);
            }
            else
            {
                list.Add((int)TakeawayOrderType.外卖配送);
                list.Add((int)TakeawayOrderType.非外卖订单);
                list.Add((int)TakeawayOrderType.店铺取件订单_美团);
                list.Add((int)TakeawayOrderType.饿了么合规订单);
                list.Add((int)TakeawayOrderType.店铺自提订单_美团);
                list.Add((int)TakeawayOrderType.外带订单_印度);
            }

            return list;
        }

        /// <summary>
        /// 将退款商品转为接口的退款商品
        /// 必要的转换！
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<CandaoOrderRefundProduct> ReConvertToOrderRefundProducts(List<TakeawayOrderRefundProduct> list)
        {
            // Copies each refund product field by field into the request type. A null list gives
            // an empty list, so the refund request always carries a list.
            List<CandaoOrderRefundProduct> returnModelList = new List<CandaoOrderRefundProduct>();
            if (list == null)
            {
                return returnModelList;
            }

            foreach (var m in list)
            {
                returnModelList.Add(new CandaoOrderRefundProduct()
                {
                    num = m.num,
                    pid = m.pid,
                    pname = m.pname,
                    price = m.price,
                    refundPrice = m.refundPrice,
                    skuId = m.skuId,
                    subPid = m.subPid,
                    subSkuId = m.subSkuId,
                });
            }

            return returnModelList;
        }

        /// <summary>
        /// [数据库结构]转成服务单明细
        /// </summary>
        /// <param name="itemlist"></param>
        /// <returns></returns>
        private List<SaleItemData> ConvertToSaleItemData(List<ItemData> itemlist)
        {
            // Turns local package children into sale lines at price and amount 0, with quantity
            // from PackageQuantity. ParentNo is set afterwards by the caller to the parent's row.
            List<SaleItemData> list = new List<SaleItemData>();

            foreach (ItemData detail in itemlist)
            {
                SaleItemData saleflow = new SaleItemData();

                saleflow.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleflow.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                saleflow.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                saleflow.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                saleflow.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                saleflow.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                if (string.IsNullOrWhiteSpace(saleflow.CreateTime))
                {
                    saleflow.CreateTime = SysEnvironment.WorkTime;
                }

                saleflow.ItemData = detail;
                saleflow.OriginalPrice = detail.PriceData.RetailPrice;
                saleflow.DiscountType = DiscountType.无折扣;
                // Children carry no sale amount of their own, so the parent line's price alone
                // makes up the total.
                saleflow.SalePrice = 0;
                saleflow.SaleQuantity = detail.PackageQuantity;//销售数量
                saleflow.OriginalAmount = detail.SaleAmt;
                saleflow.SaleAmount = 0;//销售金额
                saleflow.IsPresented = detail.IsPresented;
                saleflow.WarnOne = detail.WarnOne;
                saleflow.WarnTwo = detail.WarnTwo;
                list.Add(saleflow);
            }

            return list;
        }

        /// <summary>
        /// 订单转退款单
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> ConvertToReturnData(SaleOrderData _saleOrderData)
        {
            // Builds a return bill from a POS bill: a copy with "_1" added to OrderNo, its source
            // bill number, and type 退单. If the bill already has 退 lines, only those are kept and
            // priced. Otherwise every line is flipped to 退 and the payments are negated.
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                result.Data = SaleOrderTool.CopySaleOrderData(_saleOrderData);
                // Example: bill 12345 becomes return 12345_1. ConvertToSaleOrderData_Refund
                // produces the same number, which is what the Exist test in CommitArgeeRefund
                // relies on.
                result.Data.OrderNo = result.Data.OrderNo + "_1";
                result.Data.SourceBillNo = _saleOrderData.OrderNo;
                result.Data.SaleType = OrderType.退单;

                var returnItemList = result.Data.ItemList.FindAll(x => x.ActionType == SeleItemActionType.退);
                if (returnItemList != null && returnItemList.Count > 0)
                {
                    result.Data.ItemList = returnItemList;
                    result.Data.SaleAmount = 0;
                    foreach (var item in returnItemList)
                    {
                        // Each kept line adds its real amount plus its own and its children's
                        // attached and added-price amounts.
                        result.Data.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                    }

                    // Only the first payment is kept, and its amount is set to the return total,
                    // so one pay line covers the partial refund.
                    if (result.Data.PayList != null && result.Data.PayList.Count > 0)
                    {
                        PayItemData linePayData = result.Data.PayList[0];
                        linePayData.PayAmount = result.Data.SaleAmount;

                        result.Data.PayList = new List<PayItemData>();
                        result.Data.PayList.Add(linePayData);
                    }
                }
                else
                {
                    // For a full return, each line's default amount is recalculated after the
                    // flip, and the bill total is recomputed from the lines.
                    foreach (var item in result.Data.ItemList)
                    {
                        item.ActionType = SeleItemActionType.退;
                        SaleOrderTool.CalculateItemDefaultAmount(item);
                    }

                    result.Data.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(result.Data);

                    // Payments are negated rather than recalculated, so a full return pays back
                    // exactly what was charged.
                    foreach (var pay in result.Data.PayList)
                    {
                        pay.PayAmount = pay.PayAmount * (-1);
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("将订单转为退单失败，原因:{0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 获取美团外卖品项绑定
        /// </summary>
        /// <returns></returns>
        public List<TakeawayItemData> GetTakeawayItemDatas(TakeawayType type)
        {
            // Loads the item bindings for the current tenant and the given takeaway type. An empty
            // result is logged and replaced by an empty list, so callers never get null.
            TakeawayItemQuery query = new TakeawayItemQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.Type = type;
            var res = new TakeawayDao().Select(query);
            if (res.Data == null || res.Data.Count == 0)
            {
                GLog.Instance.WriteLog("未获取到美团外卖的品项绑定", GLogEnum.直连思迅);
                res.Data = new List<TakeawayItemData>();
                return res.Data;
            }

            return res.Data;
        }

        /// <summary>
        /// 根据代码查询支付方式
        /// </summary>
        /// <param name="_code">代码</param>
        /// <returns></returns>
        private SQLResult<PayModeData> SelectPayMode(string _code)
        {
            // Looks up a pay mode by code for the current tenant. ConvertToPayItemData treats an
            // error or a null result as "not found" and builds its fallback.
            PayModeQuery query = new PayModeQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.PayModeCode = _code;
            var proxy = new PayModeProxy();
            return proxy.SelectById(query);
        }


        #endregion 转换的私有方法
    }
}
