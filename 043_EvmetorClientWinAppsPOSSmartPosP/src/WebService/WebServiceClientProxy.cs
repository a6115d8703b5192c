/*
 * Sends JSON requests from this terminal to the master cashier's HTTP service, using
 * RemoteServerIp and LocalServerPort with paths under /cy/. Every request starts from
 * GetHttpQuery, which adds ClientIP, and goes through Post, which turns request and parse failures
 * into a Message field instead of throwing. KitPrint, WebServicePrint and GetCurrentTakeNo run
 * under one static lock and loop up to three times, waiting three seconds after an exception.
 * MasterLog logs locally and, when this terminal is not the master, forwards the message on a
 * background task without waiting.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.SyncSale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TakeNo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public class WebServiceClientProxy
    {

        #region 全局属性的实例化


        private readonly SaleOrderProxy m_saleorderproxy = new SaleOrderProxy();

        private readonly KitchenPrintProxy m_kitchenprintproxy = new KitchenPrintProxy();

        private readonly PrintTemplate m_printtemplate = new PrintTemplate();

        private readonly myhttpHelper m_myhttpHelper = new myhttpHelper();

        /// <summary>
        /// m_sQLiteSyncSaleProxy supplies the remote IP and m_syncSaleProxy the port for every URL
        /// built below.
        /// </summary>
        private readonly SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();

        private readonly SyncSaleProxy m_syncSaleProxy = new SyncSaleProxy();


        #endregion

        #region 厨打和单据打印接口


        /// <summary>
        /// Static, so the three retrying methods are serialized across every instance in the
        /// process; MasterLog does not take this lock.
        /// </summary>
        private static readonly object obj = new object();

        /// <summary>
        /// 厨打
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="printType">出单类型：厨房收银</param>
        /// <param name="sourceAreaName">来源安排</param>
        /// <returns></returns>
        public SQLResult<JObject> KitPrint(SaleOrderData saleOrderData, KitPrintType printType, string sourceAreaName = null)
        {
            SQLResult<JObject> sql = new SQLResult<JObject>();
            JObject _httpQuery = new JObject();
            string _url = string.Empty;
            // Seconds to wait after a failed attempt: 1000 * 3 = 3000 ms. The wait runs while the
            // lock is held, so other locked calls wait as well.
            int SleepTime = 3;
            int num = 0;
            // num counts attempts 0, 1 and 2; the finally block increments it even on break, and
            // after a third failure the last ErrMessage is returned.
            while (num < 3)
            {
                lock (obj)
                {
                    try
                    {
                        _httpQuery = GetHttpQuery();
                        _url = string.Format("http://{0}:{1}/cy/Print/PrintOrder", m_sQLiteSyncSaleProxy.RemoteServerIp.Trim(), m_syncSaleProxy.LocalServerPort);

                        // PrintType is fixed to 1, the kitchen code in WebServicePrint's printType
                        // list, while the caller's KitPrintType goes in its own field.
                        _httpQuery["PrintType"] = 1;
                        _httpQuery["BillNo"] = saleOrderData.OrderNo;

                        _httpQuery["KitPrintType"] = (int)printType;
                        _httpQuery["SourceAreaName"] = sourceAreaName;

                        // Clears OrderList on every desk of the caller's object before
                        // serializing, and this is not undone afterwards, unlike ItemList below.
                        if (saleOrderData.DeskList != null)
                        {
                            foreach (var item in saleOrderData.DeskList)
                            {
                                item.OrderList = null;
                            }
                        }

                        // The items are sent separately, then the caller's ItemList is replaced
                        // with an empty list so SaleOrderData is not sent with the items twice.
                        // The caller's list is put back afterwards.
                        _httpQuery["ItemDatas"] = JsonConvert.SerializeObject(saleOrderData.ItemList);

                        var itemList = saleOrderData.ItemList;
                        saleOrderData.ItemList = new List<LocalMode.Sale.SaleOrder.SaleItemData>();
                        try
                        {
                            _httpQuery["SaleOrderData"] = JsonConvert.SerializeObject(saleOrderData);
                        }
                        finally
                        {
                            saleOrderData.ItemList = itemList;
                        }

                        // Post does not throw for a failed or unreadable request; it returns a
                        // JObject holding only Message. Such a failure therefore ends the loop on
                        // the first pass, and only exceptions raised while building the request
                        // reach the retry path.
                        JObject backJson = Post(_url, _httpQuery);

                        // Any non-empty Message counts as an error, whether the server sent it or
                        // Post put it there; no other field of the reply is checked.
                        if (backJson["Message"] != null && !string.IsNullOrEmpty(backJson["Message"].ToString()))
                        {
                            sql.ErrMessage = backJson["Message"].ToString();
                        }

                        break;

                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog("本地服务，更新服务器桌位接口：第" + num + "次上传失败,原因：" + ex.Message, GLogEnum.logInfo);
                        sql.ErrMessage = string.Format("打印厨打失败，原因：{0}", ex.Message);

                        // Full request details are logged once, on the second attempt, so three
                        // failures do not log the payload three times.
                        if (num == 1)
                        {
                            GLog.Instance.WriteLog("(WebService)请求：" + _url, GLogEnum.logInfo);
                            GLog.Instance.WriteLog("(WebService)参数：" + JsonConvert.SerializeObject(_httpQuery), GLogEnum.logInfo);
                            // sql here holds the error text just set, not a server reply.
                            GLog.Instance.WriteLog("(WebService)返回：" + JsonConvert.SerializeObject(sql), GLogEnum.logInfo);
                        }
                        System.Threading.Thread.Sleep(1000 * SleepTime);

                    }
                    finally
                    {
                        num++;

                    }

                }
            }

            return sql;

        }


        /// <summary>
        /// 打印结账单
        /// </summary>
        /// <param name="printType">0是全部(厨打默认打印手动出)，1是厨打，2是结账单,3是总单</param>
        /// <param name="saleOrderData"></param>
        /// <param name="saleReceiptTitle"></param>
        /// <param name="PrintAgain"></param>
        /// <param name="isReturn"></param>
        /// <returns></returns>
        public SQLResult<JObject> WebServicePrint(int printType, SaleOrderData saleOrderData, string saleReceiptTitle = "结账单", bool PrintAgain = false, bool isReturn = false)
        {
            SQLResult<JObject> sql = new SQLResult<JObject>();
            JObject _httpQuery = new JObject();
            string _url = string.Empty;
            int SleepTime = 3;
            int num = 0;
            while (num < 3)
            {
                lock (obj)
                {
                    try
                    {

                        _httpQuery = GetHttpQuery();
                        _url = string.Format("http://{0}:{1}/cy/Print/PrintOrder", m_sQLiteSyncSaleProxy.RemoteServerIp.Trim(), m_syncSaleProxy.LocalServerPort);

                        // printType is passed unchanged (0 all, 1 kitchen, 2 checkout bill, 3
                        // total bill) and is not range-checked.
                        _httpQuery["PrintType"] = printType;
                        _httpQuery["BillNo"] = saleOrderData.OrderNo;

                        // As in KitPrint, OrderList of each desk is cleared on the caller's object
                        // and stays cleared.
                        if (saleOrderData.DeskList != null)
                        {
                            foreach (var item in saleOrderData.DeskList)
                            {
                                item.OrderList = null;
                            }
                        }

                        // ItemList is not emptied here as it is in KitPrint, so the items are sent
                        // both inside SaleOrderData and again in ItemDatas.
                        _httpQuery["SaleOrderData"] = JsonConvert.SerializeObject(saleOrderData);

                        _httpQuery["ItemDatas"] = JsonConvert.SerializeObject(saleOrderData.ItemList);

                        _httpQuery["SaleReceiptTitle"] = saleReceiptTitle;

                        _httpQuery["PrintAgain"] = PrintAgain;
                        _httpQuery["IsReturn"] = isReturn;

                        JObject backJson = Post(_url, _httpQuery);

                        if (backJson["Message"] != null && !string.IsNullOrEmpty(backJson["Message"].ToString()))
                        {
                            sql.ErrMessage = backJson["Message"].ToString();
                        }

                        // Same loop as KitPrint: a transport failure returned by Post ends it on
                        // the first pass with ErrMessage set.
                        break;

                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog(string.Format("调用主收银打印{0}接口:第{1}次上传失败,原因:{2}", printType.ToString(), num, ex.Message), GLogEnum.logInfo);
                        sql.ErrMessage = string.Format("打印{0}失败，原因:{1}", printType.ToString(), ex.Message);

                        if (num == 1)
                        {
                            GLog.Instance.WriteLog("(WebService)请求：" + _url, GLogEnum.logInfo);
                            GLog.Instance.WriteLog("(WebService)参数：" + JsonConvert.SerializeObject(_httpQuery), GLogEnum.logInfo);
                            GLog.Instance.WriteLog("(WebService)返回：" + JsonConvert.SerializeObject(sql), GLogEnum.logInfo);
                        }
                        System.Threading.Thread.Sleep(1000 * SleepTime);

                    }
                    finally
                    {
                        num++;

                    }

                }
            }

            return sql;
        }

        #endregion

        #region 日志
        /// <summary>
        /// 写日志到主收银
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="gLogEnum"></param>
        public void MasterLog(string msg, GLogEnum gLogEnum = GLogEnum.logMiddle)
        {
            // The local log is written first, so the message is kept even when forwarding fails or
            // is skipped.
            GLog.Instance.WriteLog(msg, gLogEnum);

            // A new SQLiteSyncSaleProxy is made for this check rather than using the field; on the
            // master itself nothing is forwarded.
            if (new SQLiteSyncSaleProxy().IsMasterPos)
                return;

            JObject _httpQuery = new JObject();
            string _url = string.Empty;

            try
            {
                _httpQuery = GetHttpQuery();
                _url = string.Format("http://{0}:{1}/cy/MasterLog", m_sQLiteSyncSaleProxy.RemoteServerIp.Trim(), m_syncSaleProxy.LocalServerPort);
                _httpQuery["GLogEnum"] = (int)gLogEnum;
                _httpQuery["Msg"] = msg;
                // Mark joins the formatted current time and this terminal's IP with a hyphen.
                _httpQuery["Mark"] = SysTool.TransterDateFormat(System.DateTime.Now) + "-" + SysTool.GetLocalIp();

                // Fire and forget: the caller returns without waiting, and nothing reports whether
                // the post arrived. Post already catches request failures, so the inner catch sees
                // only other exceptions.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        Post(_url, _httpQuery);
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog(string.Format("异步写日志到主收银异常异常\n原因:{0}", ex.Message), GLogEnum.logInfo);

                    }
                });
            }
            catch (Exception ex)
            {
                // Covers building the query and starting the task, not the post itself.
                GLog.Instance.WriteLog("本地服务，写日志到主收银异常,原因：" + ex.Message, GLogEnum.logInfo);
            }
        }
        #endregion

        /// <summary>
        /// 获取当前取餐号
        /// </summary>
        /// <returns></returns>
        public SQLResult<string> GetCurrentTakeNo()
        {
            SQLResult<string> sql = new SQLResult<string>();
            JObject _httpQuery = new JObject();
            string _url = string.Empty;
            int SleepTime = 3;
            int num = 0;
            // One GUID per call, sent unchanged on each retry of that call.
            Guid _guid = System.Guid.NewGuid();
            string GuidStr = _guid.ToString();

            while (num < 3)
            {
                lock (obj)
                {
                    try
                    {
                        _httpQuery = GetHttpQuery();
                        _url = string.Format("http://{0}:{1}/cy/GetCurrentTakeNo", m_sQLiteSyncSaleProxy.RemoteServerIp.Trim(), m_syncSaleProxy.LocalServerPort);
                        _httpQuery["RequestGuid"] = GuidStr;
                        JObject backJson = Post(_url, _httpQuery);
                        // A missing Code counts as "1", a failure, so a Post failure, which has no
                        // Code, puts its exception text into ErrMessage; any other Code, such as
                        // "0", puts Message into Data.
                        string code = backJson["Code"]?.ToString() ?? "1";
                        if (code == "1")
                        {
                            sql.ErrMessage = backJson["Message"]?.ToString() ?? "返回数据失败";
                        }
                        else
                        {
                            // If a successful reply lacks Message, Data gets the same fallback
                            // text used for errors rather than null.
                            sql.Data = backJson["Message"]?.ToString() ?? "返回数据失败";
                        }

                        break;

                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog(string.Format("调用主收银{0}接口:第{1}次上传失败,原因:{2}", "获取取餐号", num, ex.Message), GLogEnum.logInfo);
                        sql.ErrMessage = string.Format("调用主收银{0}失败，原因:{1}", "获取取餐号", ex.Message);

                        if (num == 1)
                        {
                            GLog.Instance.WriteLog("(WebService)请求：" + _url, GLogEnum.logInfo);
                            GLog.Instance.WriteLog("(WebService)参数：" + JsonConvert.SerializeObject(_httpQuery), GLogEnum.logInfo);
                            GLog.Instance.WriteLog("(WebService)返回：" + JsonConvert.SerializeObject(sql), GLogEnum.logInfo);
                        }
                        System.Threading.Thread.Sleep(1000 * SleepTime);

                    }
                    finally
                    {
                        num++;

                    }

                }
            }

            return sql;
        }

        #region 公共代码

        /// <summary>
        /// Returns a fresh JObject per call holding only ClientIP, the local IP from SysTool;
        /// callers add their own fields to it.
        /// </summary>
        private JObject GetHttpQuery()
        {
            JObject httpQuery = new JObject();

            httpQuery["ClientIP"] = SysTool.GetLocalIp();

            return httpQuery;
        }

        /// <summary>
        /// Serializes the query, posts it as UTF-8 JSON and parses the reply into a JObject. Any
        /// exception in sending or parsing is caught and returned as a JObject whose only field is
        /// Message; this includes an HTTP error status, which WebClient raises as a WebException.
        /// </summary>
        private JObject Post(string _url, JObject _httpQuery)
        {
            JObject backJson = new JObject();

            try
            {

                // A new WebClient is created on every call and disposed when the block ends.
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {

                wc.Encoding = System.Text.Encoding.UTF8;

                wc.Headers.Add("Content-Type", "application/json");

                string _qstr = JsonConvert.SerializeObject(_httpQuery);

                // Writes the full payload to the console on every call.
                Console.WriteLine("更新服务器单据接口:" + _url + ";data:" + _qstr);

                // UploadString without a method argument sends a POST for an http URL and blocks
                // until the reply arrives.
                var result = wc.UploadString(_url, _qstr);
       
                Console.WriteLine("更新服务器单据结果:" + result);
                backJson = JsonConvert.DeserializeObject<JObject>(result);
                }
            }
            catch (Exception ex)
            {
                backJson["Message"] = ex.Message;

                GLog.Instance.WriteLog("(WebService)请求：" + _url, GLogEnum.logInfo);
                GLog.Instance.WriteLog("(WebService)返回：" + ex.Message, GLogEnum.logInfo);
            }

            return backJson;
        }

        #endregion

    }
}
