/*
 * Exposes a local service that remote clients call to check the server version, print orders,
 * write log entries and get a take number, with the real work handed to one shared proxy. Each
 * public method checks its input, calls the proxy, and turns failures into a status or message for
 * the caller instead of throwing. Failures are also written to the local operation log. Take
 * numbers are cached per request GUID, so a repeated request gets the same answer.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using WebService.Common;
using WebService.Model;
using WebService.Model.Message.Request;
using WebService.Model.Message.Response;
using WebService.Service;
using System;
using System.Collections.Generic;
using System.Runtime.Caching;

namespace WebService
{
    public class CyService : BaseService, ICyService
    {
        /// <summary>
        /// One proxy instance is created with the service and shared by every method below, so all
        /// calls go through the same object.
        /// </summary>
        private readonly WebServiceProxy m_webserviceproxy = new WebServiceProxy();

        public CyService()
        {
        }

        /// <summary>
        /// Ignores all three codes and reports success without contacting anything.
        /// </summary>
        public bool ConnectServer(string tenantCode, string branchCode, string clientCode)
        {
            return true;
        }

        public string ServerVersion()
        {
            // Any failure is logged locally and turned into an empty string, so callers must treat
            // "" as "version unknown" rather than catch an exception.
            try
            {
                return m_webserviceproxy.ServerVersion();
            }
            catch (Exception ex)
            {
                GLog.WriteLocalOperLog("本地服务，获取版本号失败，原因：" + ex.Message);
                return "";
            }
        }

        public PrintOrderResponseMessage PrintOrder(PrintOrderRequestMessage request)
        {
            PrintOrderResponseMessage message = new PrintOrderResponseMessage();

            // A null request or empty BillNo skips all work and returns a message with no text
            // set.
            try
            {
                if (request != null && !string.IsNullOrEmpty(request.BillNo))
                {
                    PrintType printType = request.PrintType;
                    SaleOrderData data = Newtonsoft.Json.JsonConvert.DeserializeObject<SaleOrderData>(request.SaleOrderData);
                    List<SaleItemData> its=new List<SaleItemData>();
                    // Items come as a separate JSON list and replace the order's own ItemList only
                    // when both are present; otherwise whatever ItemList was in SaleOrderData is
                    // printed.
                    if (request.ItemDatas != null && data != null)
                    {
                        its = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SaleItemData>>(request.ItemDatas);
                        data.ItemList = its;
                    }
                    if (data != null)
                    {
                        // PrintType is tested as bit flags, so several jobs can run for one
                        // request in a fixed order: kitchen, label, sale receipt, total receipt.
                        // For example, KitPrint|SaleReceipt runs the kitchen print and then the
                        // receipt, and both results are appended to Message.
                        if ((printType & PrintType.KitPrint) == PrintType.KitPrint)
                        {
                            GLog.WriteLocalOperLog(string.Format("远程[{0}]调用厨打[{1}]操作:{2}", request.ClientIP,data.OrderNo, Newtonsoft.Json.JsonConvert.SerializeObject(data.ItemList)));
                            message.Message += m_webserviceproxy.KitPrint(data, request.KitPrintType, request.SourceAreaName);
                        }
                        if ((printType & PrintType.PrintLabel) == PrintType.PrintLabel)
                        {
                            GLog.WriteLocalOperLog(string.Format("远程[{0}]调用打印标签[{1}]操作:{2}", request.ClientIP, data.OrderNo, Newtonsoft.Json.JsonConvert.SerializeObject(data.ItemList)));
                            message.Message += m_webserviceproxy.PrintLabel(data);
                        }
                        if ((printType & PrintType.SaleReceipt) == PrintType.SaleReceipt)
                        {
                            GLog.WriteLocalOperLog(string.Format("远程[{0}]调用打印小票[{1}]操作:{2}", request.ClientIP, data.OrderNo, Newtonsoft.Json.JsonConvert.SerializeObject(data.ItemList)));
                            message.Message += m_webserviceproxy.SaleReceipt(data, request.SaleReceiptTitle);
                        }
                        if ((printType & PrintType.TotalReceipt) == PrintType.TotalReceipt)
                        {
                            GLog.WriteLocalOperLog(string.Format("远程[{0}]调用打印小票总单[{1}]操作:{2}", request.ClientIP, data.OrderNo, Newtonsoft.Json.JsonConvert.SerializeObject(data.ItemList)));
                            message.Message += m_webserviceproxy.TotalReceipt(data, request.PrintAgain, request.IsReturn);
                        }
                    }
                    else
                    {
                        message.Message += string.Format("未找到订单[{0}]", request.BillNo);
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.WriteLocalOperLog("本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                // Assignment rather than append, so text from print jobs that finished before the
                // exception is replaced by the error.
                message.Message = "调用异常：" + ex.Message;
            }
            return message;
        }


        /// <summary>
        /// 远程调用记日志功能,便于排查问题
        /// </summary>
        /// <param name="request">日志请求</param>
        public string MasterLog(MasterLogRequest request)
        {
            if (request == null)
            {
                return "参数不能为空！";
            }
            if (string.IsNullOrEmpty(request.Msg))
            {
                return "日志信息不能为空！";
            }
            if (string.IsNullOrEmpty(request.Mark))
            {
                return "日志客户端标记不能为空！";
            }
            string result = "";
            try
            {
                if (request != null)
                {
                    // The text is prefixed with a fixed marker and followed by the client mark in
                    // brackets, so secondary-client entries stand out in the shared log.
                    Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("[副]{0}【{1}】", request.Msg, request.Mark), request.GLogEnum);
                }
            }
            catch (Exception ex)
            {
                GLog.WriteLocalOperLog(string.Format("远程调用日志操作异常:{0}", ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Code starts at 1 (failure) and becomes 0 only when a take number is returned from cache
        /// or proxy; if the proxy gives neither error nor data, Code stays 1 with no message.
        /// </summary>
        public BaseResponse GetCurrentTakeNo(SettingRequest request)
        {
            BaseResponse response = new BaseResponse();
            response.Code = 1;
            if (request == null)
            {
                response.Message = "参数不能为空！";
                return response;
            }
            if (string.IsNullOrEmpty(request.RequestGuid))
            {
                response.Message = "参数[RequestGuid]不能为空！";
                return response;
            }
            try
            {
                // The request GUID makes the call idempotent: a retry with the same GUID gets the
                // cached number instead of taking a new one from the proxy.
                string tmpData = MemoryCache.Default[request.RequestGuid]?.ToString();
                if (!string.IsNullOrEmpty(tmpData))
                {
                    response.Code = 0;
                    response.Message = tmpData;
                    return response;
                }
                Microsoft.Common.SQLResult<String> message = m_webserviceproxy.GetCurrentTakeNo();
                if (!string.IsNullOrEmpty(message.ErrMessage))
                {
                    response.Message = message.ErrMessage;
                    return response;
                }
                if (!string.IsNullOrEmpty(message.Data))
                {
                    var cacheItem = new CacheItem(request.RequestGuid,message.Data);
                    var cacheItemPolicy = new CacheItemPolicy();
                    // MaxValue means no absolute limit, which MemoryCache requires when a sliding
                    // expiration is set. The entry lives until 60 seconds pass without access; for
                    // example, a GUID read again at 50 seconds stays cached for 60 more.
                    cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.MaxValue;
                    cacheItemPolicy.SlidingExpiration = TimeSpan.FromSeconds(60);
                    cacheItemPolicy.Priority = CacheItemPriority.Default;
                    // Add does not overwrite an existing key, so a concurrent request that cached
                    // first keeps its value.
                    MemoryCache.Default.Add(cacheItem, cacheItemPolicy);
                    response.Code = 0;
                    response.Message = message.Data;
                }
            }catch(Exception ex)
            {
                response.Code = 1;
                response.Message= string.Format("远程调用日志操作异常:{0}", ex.Message);
                GLog.WriteLocalOperLog(response.Message);
            }
            return response;
        }
    }
}
