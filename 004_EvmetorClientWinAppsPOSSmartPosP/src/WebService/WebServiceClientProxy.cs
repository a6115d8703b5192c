/*
 * Sends print and log requests from this till to the master till over HTTP, as JSON POST bodies
 * built on a base object that holds the local IP. Each URL joins the trimmed remote server IP from
 * SQLiteSyncSaleProxy with the port from SyncSaleProxy. KitPrint and WebServicePrint strip desk
 * order lists from the order and serialize it and its items into the body. They try up to three
 * times under one static lock. MasterLog writes locally and, unless this till is the master, posts
 * the message on a background task. Post turns any transport or parse error into a Message field
 * instead of throwing.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.SyncSale;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway;
using System;
using System.Net;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.WebService
{
    /// <summary>
    /// WebService客户端调用（调用主收银机通过连接主库调用接口）
    /// </summary>
    public class WebServiceClientProxy
    {
        private readonly SaleOrderProxy m_saleorderproxy = new SaleOrderProxy();
        private readonly KitchenPrintProxy m_kitchenprintproxy = new KitchenPrintProxy();
        private readonly PrintTemplate m_printtemplate = new PrintTemplate();
        private readonly myhttpHelper m_myhttpHelper = new myhttpHelper();
        /// <summary>
        /// Supplies RemoteServerIp, which is trimmed before going into every request URL.
        /// </summary>
        private readonly SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();
        /// <summary>
        /// Its LocalServerPort is the port in every request URL.
        /// </summary>
        private readonly SyncSaleProxy m_syncSaleProxy = new SyncSaleProxy();
        /// <summary>
        /// Static, so print attempts from KitPrint and WebServicePrint on any instance and thread
        /// run one at a time, each attempt's wait included.
        /// </summary>
        private static readonly object obj = new object();
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        public SQLResult<JObject> KitPrint(SaleOrderData saleOrderData, KitPrintType printType, string sourceAreaName = null)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();
            JObject _httpQuery = new JObject();
            string _url = string.Empty;
            int tryCount = 3;
            // Post reports HTTP and parse failures through Message rather than throwing, so those
            // end the loop on the first attempt with ErrMessage set. Only exceptions raised while
            // building the request, such as a null RemoteServerIp or order, reach the catch and
            // lead to another attempt.
            for (int i = 0; i < tryCount; i++)
            {
                lock (obj)
                {
                    try
                    {
                        _httpQuery = GetHttpQuery();
                        _url = string.Format($"http://{m_sQLiteSyncSaleProxy.RemoteServerIp.Trim()}:{m_syncSaleProxy.LocalServerPort}/cy/Print/PrintOrder");
                        // The fixed PrintType 1 and the numeric value of printType go to the same
                        // endpoint that WebServicePrint calls with a caller-chosen PrintType.
                        _httpQuery["PrintType"] = 1;
                        _httpQuery["BillNo"] = saleOrderData.OrderNo;
                        _httpQuery["KitPrintType"] = (int)printType;
                        _httpQuery["SourceAreaName"] = sourceAreaName;
                        //先置空
                        if (saleOrderData.DeskList != null)
                        {
                            foreach (DeskData desk in saleOrderData.DeskList)
                            {
                                desk.OrderList = null;
                            }
                        }
                        // The order and its item list go into the body as JSON strings nested
                        // inside it, not as JSON objects.
                        _httpQuery["SaleOrderData"] = JsonConvert.SerializeObject(saleOrderData);
                        _httpQuery["ItemDatas"] = JsonConvert.SerializeObject(saleOrderData.ItemList);

                        JObject httpResult = Post(_url, _httpQuery);

                        // A non-empty Message, whether from the server or from Post, becomes
                        // ErrMessage.
                        if (httpResult["Message"] != null && !string.IsNullOrEmpty(httpResult["Message"].ToString()))
                        {
                            result.ErrMessage = httpResult["Message"].ToString();
                        }
                        break;
                    }
                    catch (Exception e)
                    {
                        GLog.Instance.WriteLog($"本地服务，更新服务器桌位接口：第{i.ToString()}次上传失败,原因：{e.Message}", GLogEnum.RUNDATA);
                        result.ErrMessage = $"打印厨打失败，原因：{e.Message}";
                        // The request, body and result are logged only on the second failed
                        // attempt (i is 1), not on the first or third.
                        if (i == 1)
                        {
                            GLog.Instance.WriteLog("(WebService)请求：" + _url, GLogEnum.RUNDATA);
                            GLog.Instance.WriteLog("(WebService)参数：" + JsonConvert.SerializeObject(_httpQuery), GLogEnum.RUNDATA);
                            GLog.Instance.WriteLog("(WebService)返回：" + JsonConvert.SerializeObject(result), GLogEnum.RUNDATA);
                        }
                    }
                    finally
                    {
                        // finally also runs after break, so every attempt, successful or not,
                        // waits 3000 ms (1000 × tryCount) before the lock is released and the
                        // method goes on.
                        System.Threading.Thread.Sleep(1000 * tryCount);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 根据收银主收银打印方法
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        public SQLResult<JObject> WebServicePrint(int printType, SaleOrderData saleOrderData, string saleReceiptTitle = "结账单", bool PrintAgain = false, bool isReturn = false)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();
            JObject _httpQuery = new JObject();
            string _url = string.Empty;
            int tryCount = 3;
            for (int i = 0; i < tryCount; i++)
            {
                lock (obj)
                {
                    try
                    {
                        _httpQuery = GetHttpQuery();
                        _url = string.Format($"http://{m_sQLiteSyncSaleProxy.RemoteServerIp.Trim()}:{m_syncSaleProxy.LocalServerPort}/cy/Print/PrintOrder");
                        // Unlike KitPrint, the caller chooses PrintType, and the body also carries
                        // the receipt title and the reprint and return flags.
                        _httpQuery["PrintType"] = printType;
                        _httpQuery["BillNo"] = saleOrderData.OrderNo;
                        //先置空
                        if (saleOrderData.DeskList != null)
                        {
                            foreach (DeskData desk in saleOrderData.DeskList)
                            {
                                desk.OrderList = null;
                            }
                        }
                        _httpQuery["SaleOrderData"] = JsonConvert.SerializeObject(saleOrderData);
                        _httpQuery["ItemDatas"] = JsonConvert.SerializeObject(saleOrderData.ItemList);
                        _httpQuery["SaleReceiptTitle"] = saleReceiptTitle;
                        _httpQuery["PrintAgain"] = PrintAgain;
                        _httpQuery["IsReturn"] = isReturn;

                        JObject httpResult = Post(_url, _httpQuery);

                        if (httpResult["Message"] != null && !string.IsNullOrEmpty(httpResult["Message"].ToString()))
                        {
                            result.ErrMessage = httpResult["Message"].ToString();
                        }
                        break;
                    }
                    catch (Exception e)
                    {
                        GLog.Instance.WriteLog($"调用主收银打印{printType}接口:第{i}次上传失败,原因:{e.Message}", GLogEnum.RUNDATA);
                        result.ErrMessage = $"打印{printType}失败，原因:{e.Message}";
                        if (i == 1)
                        {
                            GLog.Instance.WriteLog("(WebService)请求：" + _url, GLogEnum.RUNDATA);
                            GLog.Instance.WriteLog("(WebService)参数：" + JsonConvert.SerializeObject(_httpQuery), GLogEnum.RUNDATA);
                            GLog.Instance.WriteLog("(WebService)返回：" + JsonConvert.SerializeObject(result), GLogEnum.RUNDATA);
                        }
                    }
                    finally
                    {
                        // As in KitPrint, each attempt ends with a 3000 ms wait while the lock is
                        // still held.
                        System.Threading.Thread.Sleep(1000 * tryCount);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 日志主收银
        /// </summary>
        /// <param name="msg"></param>
        public void MasterLog(string msg, GLogEnum gLogEnum = GLogEnum.EXCEPTION)
        {
            GLog.Instance.WriteLog(msg, gLogEnum);
            // The message is always written locally first; a master till stops here, so only other
            // tills forward it. This check builds a new SQLiteSyncSaleProxy instead of using the
            // field.
            if (new SQLiteSyncSaleProxy().IsMasterPos)
            {
                return;
            }
            SQLResult<JObject> result = new SQLResult<JObject>();
            JObject _httpQuery = new JObject();
            string _url = string.Empty;
            try
            {
                _httpQuery = GetHttpQuery();
                _url = string.Format($"http://{m_sQLiteSyncSaleProxy.RemoteServerIp.Trim()}:{m_syncSaleProxy.LocalServerPort}/cy/MasterLog");

                _httpQuery["GLogEnum"] = (int)gLogEnum;
                _httpQuery["Msg"] = msg;
                // Mark joins the formatted current time and the local IP with a hyphen.
                _httpQuery["Mark"] = SysTool.TransterDateFormat(DateTime.Now) + "-" + SysTool.GetLocalIp();

                // The post runs on a background task and the method returns without waiting, so no
                // result or error reaches the caller; failures inside the task go only to the
                // local log.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        Post(_url, _httpQuery);
                    }
                    catch (Exception e)
                    {
                        GLog.Instance.WriteLog(string.Format($"异步写日志到主收银异常异常\n原因:{e.Message}"), GLogEnum.RUNDATA);

                    }
                });
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog("本地服务，写日志到主收银异常,原因：" + e.Message, GLogEnum.RUNDATA);
            }
        }

        /// <summary>
        /// 获取HTTP查询条件(客户端IP)
        /// </summary>
        /// <returns></returns>
        private JObject GetHttpQuery()
        {
            // A new object on every call, so fields set in one attempt never carry into the next.
            JObject query = new JObject()
            {
                ["ClientIP"] = SysTool.GetLocalIp()
            };
            return query;
        }

        /// <summary>
        /// 通过HttpPost方式请求应用服务器接口
        /// </summary>
        /// <param name="_url"></param>
        /// <param name="_httpQuery"></param>
        /// <returns></returns>
        private JObject Post(string _url, JObject _httpQuery)
        {
            // Starts empty so that a failure can still return an object holding only Message.
            JObject jObject = new JObject();
            try
            {
                // This WebClient is disposed when the block ends. UploadString sends the body as a POST with
                // UTF-8 encoding.
                using (WebClient wc = new WebClient())
                {
                wc.Encoding = Encoding.UTF8;
                wc.Headers.Add("Content-Type", "application/json");
                string data = JsonConvert.SerializeObject(_httpQuery);
                Console.WriteLine("更新服务器单据接口:" + _url + ";data:" + data);
                // UploadString throws on connection errors and on non-success HTTP status codes,
                // and the catch below turns these into Message.
                string httpResult = wc.UploadString(_url, data);
                Console.WriteLine("更新服务器单据结果:" + httpResult);
                jObject = JsonConvert.DeserializeObject<JObject>(httpResult);
                }
            }
            catch (Exception ex)
            {
                // Callers see the exception text in Message just as they would see an error sent
                // by the server.
                jObject["Message"] = ex.Message;

                GLog.Instance.WriteLog("(WebService)请求：" + _url, GLogEnum.RUNDATA);
                GLog.Instance.WriteLog("(WebService)返回：" + ex.Message, GLogEnum.RUNDATA);
            }
            return jObject;
        }
    }
}
