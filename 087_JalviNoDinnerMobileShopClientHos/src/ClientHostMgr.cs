/*
 * Starts and inspects the outbound socket client and supplies its callbacks. StartSocketClient
 * builds a single JalviNoClient under a lock and picks the publish or test server endpoint. It
 * then connects on a new thread after wiring SocketAuthFilterMethod and SocketLoggerMethod into
 * the client. SocketAuthFilterMethod applies the same version, trial and device rules as
 * AuthDrivesFilterAttribute, but returns an APIResult instead of an HTTP response. GetSocketState
 * reads the client's connection flag and needs StartSocketClient to have run first, since client
 * starts as null.
 */
using System;
using System.Linq;
using System.Drawing;
using Newtonsoft.Json;
using System.Threading;
using System.Net;

using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using EVMETOR.Mobile.Common;
using JalviNo.Dinner.MobileShop.ClientService.Util;
using JalviNo.Dinner.MobileShop.ClientService;
using JalviNo.SocketClient;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;

namespace JalviNo.Dinner.MobileShop.ClientHost
{
    /// <summary>
    /// 开启服务入口
    /// </summary>
    public static class ClientHostMgr
    {
        /// <summary>
        /// socket
        /// </summary>
        private static JalviNoClient client = null;

        /// <summary>
        /// Guards the null check and creation of client, so concurrent callers cannot create two
        /// clients.
        /// </summary>
        private static Object LOCK_ITEM = new Object();
        /// <summary>
        /// 启动socket客户端
        /// </summary>
        /// <param name="product"></param>
        /// <param name="productVersion"></param>
        public static void StartSocketClient(string product, string productVersion)
        {  
            string id = GlobalSettings.GetClientID();

            lock (LOCK_ITEM)
            {
                if (client == null)
                {
                    client = new JalviNoClient(id, product, productVersion,
                    ClientServiceHandler.GetExecuteAssembly(), MiddlewareHandler.GetExecuteAssembly());
                }
                else
                {
                    // Every later call returns here, so it neither reconnects nor repeats the
                    // statistics upload at the end of the method.
                    return;
                }
            }

            try
            {
                //socket 线程
                string ip = ClientContext.Config.PublishServer.SocketIP;
                int port = ClientContext.Config.PublishServer.SocketPort;
                // When ClientContext.IsTest is set, the test server's socket address replaces the
                // publish server's.
                if (ClientContext.IsTest)
                {
                    ip = ClientContext.Config.TestServer.SocketIP;
                    port = ClientContext.Config.TestServer.SocketPort;
                }

                // The catch below covers only building and starting the thread. An exception from
                // IPAddress.Parse or Connect happens on the new thread and is not caught here.
                Thread t1 = new Thread(new ThreadStart(
                () =>
                {
                    // Both callbacks are assigned before Connect is called.
                    client.SocketAuthFilterInstance = SocketAuthFilterMethod;
                    client.SocketLoggerInstatce = SocketLoggerMethod;

                    ClientLogger.Info("begin SocketClient Connected " + ip + ":" + port.ToString() + " clientKey:" + id);
                    client.Connect(IPAddress.Parse(ip), port);
                }
                ));
                t1.Start();
            }
            catch (Exception)
            {
                ClientLogger.Info("SocketClient Connect failed:" + id);
            }
            
            //统计上送
            LocalFileStatisticsMgr.UploadAll();
        }

        /// <summary>
        /// 显示移动pos二维码—— 本地
        /// </summary>
        /// <returns></returns>
        public static Bitmap GetBindQrCode(string ip, string port)
        {
            string www = "";
            try
            {
                if (ClientContext.IsTest)
                    www = ClientContext.Config.TestServer.WWW;
                else
                    www = ClientContext.Config.PublishServer.WWW;
            }
            catch 
            {
                // If reading the server config throws, a fixed fallback address is used as the www
                // value.
                www = "http://203.0.113.10";
            }

            QRCodeModel model = new QRCodeModel();
            model.localroot = string.Format("http://{0}:{1}", ip, port);
            model.www = www;
            string url = JsonConvert.SerializeObject(model);
            ClientLogger.Info("BindQrCode info:" + url);
            return QRCodeUtil.GetQRCode(url);
        }

        /// <summary>
        /// 获取socket状态
        /// </summary>
        /// <returns></returns>
        public static APIResult GetSocketState()
        {
            APIResult result = new APIResult();
            // Throws a NullReferenceException if called before StartSocketClient has created the
            // client.
            result.State = client.IsConnected();
            result.Data = GlobalSettings.GetClientID();
            return result;
        }


        /// <summary>
        /// Returns State true to let a socket call through, and State false with Code and Msg to
        /// refuse it. The checks run in this order: the version check for Regist and Login, the
        /// TSMobileIPad bypass, a pass for a blank action name or uuid, the trial check, the action
        /// whitelist, and then the device lookup.
        /// </summary>
        public static APIResult SocketAuthFilterMethod(string actionName, string uuid, string appversion)
        {
            APIResult result = new APIResult() { State = true };

            try
            {
                //*********************************公共注册检查步骤************************************//

                //注册，在调用注册接口之前需要校验版本
                if (actionName == "Regist" || actionName == "Login")
                {
                    ClientLogger.Info("【#001 外网模式 SocketAuthFilterMethod---LocalEPosHost.CheckAppVersion】：开始执行");
                    APIResult versionResult = LocalEPosHost.CheckAppVersion(appversion);
                    ClientLogger.Info(string.Format("【#002 外网模式 SocketAuthFilterMethod---LocalEPosHost.CheckAppVersion】：执行结果--{0}", JsonConvert.SerializeObject(versionResult)));
                    if (versionResult.State == false)
                    {
                        return versionResult;
                    }
                }

                //说明为掌上超市，不做注册限制
                if (MobileCofingContext.Current.SetupProduct == ProductCodes.TSMobileIPad)
                {
                    result.State = true;
                    return result;
                }

                // Unlike the HTTP filter, which refuses a missing uuid, this lets through a socket
                // call with a blank action name or uuid, and it does so before the trial check.
                if (string.IsNullOrWhiteSpace(actionName) || string.IsNullOrWhiteSpace(uuid))
                {
                    result.State = true;
                    return result;
                }

                if (!GlobalSettings.IsRegist)
                {
                    if (GlobalSettings.TryLast < DateTime.Now)
                    {
                        ClientLogger.Info("AuthDrivesFilter---SocketAuthFilterMethod: 移动POS试用期已过! ");
                        result.Code = "500";
                        result.State = false;
                        result.Msg = "移动POS试用期已过，请联系代理购买";
                        return result;
                    }
                }

                if (actionName == "GetAppEposConfig" || actionName == "CheckDownloadList" || actionName=="Regist")
                {
                    result.State = true;
                    return result;
                }

                if (!string.IsNullOrEmpty(uuid))
                {
                    if (MobileCofingContext.Current.MobileConfig != null)
                    {
                        DriveInfo drive = null;
                        if (MobileCofingContext.Current.MobileConfig.DriveInfoList != null)
                        {
                            // Compares the trimmed stored DeviceId with the uuid exactly as
                            // received. The first match wins.
                            drive = MobileCofingContext.Current.MobileConfig.DriveInfoList.FirstOrDefault(o => (o.DeviceId.Trim()) == uuid);
                            if (drive == null)
                            {
                                ClientLogger.Info("AuthDrivesFilter---SocketAuthFilterMethod: 未检查到设置注册信息，请扫码注册！ ");
                                result.State = false;
                                result.Code = "500";
                                result.Msg = "未检查到设置注册信息，请扫码注册！";
                                return result;
                            }
                            else
                            {
                                if (MobileCofingContext.Current.MobileConfig.DownloadSetting.EnableAccessControl)
                                {
                                    // This branch sets the refusal without returning. The result
                                    // reaches the caller through the final return.
                                    if (drive.IsAccess.ToUpper() != "Y")
                                    {
                                        ClientLogger.Info("AuthDrivesFilter---SocketAuthFilterMethod: 没有勾选允许访问权限，请去门店服务端勾选！ ");
                                        result.State = false;
                                        result.Code = "666";
                                        result.Msg = "没有勾选允许访问权限，请去门店服务端勾选！";
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ClientLogger.Info("AuthDrivesFilter Error" + ex.Message);
                // On any exception the call is allowed, overriding a refusal that may already have
                // been set.
                result.State = true;
            }

            return result;
        }

        /// <summary>
        /// Logs a received socket message only when the installed product is one of the five listed
        /// codes. For any other product the message is not logged.
        /// </summary>
        public static void SocketLoggerMethod(string json)
        {
            if (MobileCofingContext.Current.SetupProduct == ProductCodes.SMMobilePos ||
                MobileCofingContext.Current.SetupProduct == ProductCodes.MobileIPad ||
                MobileCofingContext.Current.SetupProduct == ProductCodes.TSMobileIPad ||
                MobileCofingContext.Current.SetupProduct == ProductCodes.MobileAndroidPad ||
                MobileCofingContext.Current.SetupProduct == ProductCodes.TSMobileAndroidPad)
            {
                ClientLogger.Info(string.Format("【##】scoket客户端 接收到 来自 socket服务端的 消息：[{0}]", json));
            }
        }
    }
}
