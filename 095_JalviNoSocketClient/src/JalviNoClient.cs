/*
 * Keeps a SuperSocket EasyClient connection to a server alive and answers the server's remote
 * calls with results from a ClientServiceContainer. Connect registers a receive handler, blocks on
 * the connect, retries with growing delays on failure, and starts a background heartbeat thread;
 * the Connected event then sends the client key. Incoming server requests are split into a
 * 36-character reply prefix and a payload, optionally passed to the logger and auth filter
 * delegates, then answered with a DistributeMessage. Reconnects come from the Closed event and
 * from heartbeat timeouts, and both are held back by the shared isClosed and isStopped flags,
 * which CloseClient and a server ban set.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using JalviNo.SocketBase;
using SuperSocket.ClientEngine;
using SuperSocket.ProtoBase;

namespace JalviNo.SocketClient
{
    public class JalviNoClient
    {
        /// <summary>
        /// Stored by Connect so the Closed handler and the heartbeat thread can reconnect to the
        /// same endpoint.
        /// </summary>
        private int port = 0; //远程访问端口
        private IPAddress ip = null;//远程访问IP
        private EasyClient evmetorClient = null; //连接工具，使用的SuperSocket
        string clientKey = "";
        string product = "";
        string clientVersion = "";

        /// <summary>
        /// Set to 20 seconds after heartBeatStart in each round; a reply only counts if the wait
        /// ends before this moment.
        /// </summary>
        private DateTime heartBeatEnd; //心跳返回信息期限
        private DateTime heartBeatStart;//心跳返回信息开始时间

        /// <summary>
        /// True while a close is deliberate: the Closed handler skips its reconnect and the
        /// heartbeat loop stops; Connect sets it before closing a live connection and clears it
        /// after connecting.
        /// </summary>
        private bool isClosed = false;

        // closed by its owner (CloseClient): a reconnect under way stops retrying
        private bool isStopped = false;

        // 服务容器
        private ClientServiceContainer serviceContainer = null;

        private Thread heartBeatThread = null;//心跳线程
        /// <summary>
        /// Signalled by the receive handler when a heartbeat reply arrives; auto-reset, so each
        /// signal releases a single wait.
        /// </summary>
        private AutoResetEvent heartBeatResetEvent = new AutoResetEvent(false); //用于线程对象等待判断心跳返回

        /// <summary>
        /// 授权过滤事件，可以用于调用远端方法的过滤操作
        /// <para>1.抛错终止用户执行（抛出的错误会执行到远端的错误回调）</para>
        /// <para>2.不返回状态终止用户操作（不弹出任何错误信息）</para>
        /// </summary>
        public SocketAuthFilterHandler SocketAuthFilterInstance = null;

        /// <summary>
        /// 记录逻辑
        /// </summary>
        public SocketLoggerHandler SocketLoggerInstatce = null;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="clientKey">客户端令牌</param>
        public JalviNoClient(string clientKey, string product, string clientVersion, Assembly service, Assembly iface)
        {
            SocketLogger.Info("客户端初始化");

            this.clientKey = clientKey;
            this.product = product;
            this.clientVersion = clientVersion;

            evmetorClient = new EasyClient();
            // 1024 * 1024 + 180 * 1024 = 1,232,896 bytes.
            evmetorClient.ReceiveBufferSize = 1024 * 1024 + 180 * 1024; //接收缓冲区增大

            evmetorClient.Connected += evmetorClient_Connected;
            evmetorClient.Closed += evmetorClient_Closed;
            evmetorClient.Error += new EventHandler<SuperSocket.ClientEngine.ErrorEventArgs>(evmetorClient_Error);

            // service and iface are passed on unchanged; the container later resolves and runs the
            // methods the server requests.
            serviceContainer = new ClientServiceContainer(service, iface);
        }

        /// <summary>
        /// 检查是否已经连接
        /// </summary>
        /// <returns></returns>
        public bool IsConnected()
        {
            return this.evmetorClient.IsConnected;
        }

        /// <summary>
        /// 客户端异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void evmetorClient_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            SocketLogger.Info("客户端异常：" + e.Exception.Message);
        }

        /// <summary>
        /// 客户端掉线重连
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void evmetorClient_Closed(object sender, EventArgs e)
        {

            //客户端掉线 尝试重连
            if (!isClosed)
            {
                SocketLogger.Info("客户端掉线，尝试重连");
                // Waitsecond 0 makes the first attempt immediate and clears isStopped; Connect
                // then keeps retrying until it connects or is stopped.
                Connect(ip, port, 0);//重新启动连接
            }
        }

        /// <summary>
        /// 连接正常，向服务器传递clientKey 资源key，用于在服务器端标识target客户端标识
        /// 必须要先发送clientKey以后的任何命令才会被接收 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void evmetorClient_Connected(object sender, EventArgs e)
        {
            //发送clientKey
            if (!string.IsNullOrEmpty(this.clientKey))
            {
                SocketLogger.Info("SetClientKey:" + this.clientKey + " " + this.product + " " + this.clientVersion);
                // Sent unzipped with three string arguments, and skipped entirely when clientKey
                // is null or empty.
                CallServer("SetClientKey", false, this.clientKey, this.product, this.clientVersion);
            }

        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data"></param>
        private void SendMessage(byte[] data)
        {
            // Unlike the package overload below, this one skips the send when disconnected; in
            // both, send failures are only logged, never thrown.
            if (this.evmetorClient.IsConnected)
            {
                try
                {
                    this.evmetorClient.Send(data);//发送
                }
                catch (Exception ex)
                {
                    //发送失败 
                    SocketLogger.Info("SendMessage Error:" + ex.Message);

                }
            }
            else
            {
                SocketLogger.Info("Socket 客户端已掉线，无法发送信息");
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="msg"></param>
        private void SendMessage(CommonPackageInfo msg)
        {
            try
            {
                this.evmetorClient.Send(msg.GetByteData());
            }
            catch (Exception ex)
            {
                SocketLogger.Info("SendMessageError:" + ex.Message);
            }
        }

        /// <summary>
        /// 关闭客户端
        /// </summary>
        public void CloseClient()
        {
            // isStopped ends any pending retry wait in Connect, while isClosed stops the heartbeat
            // loop and keeps the Closed event from reconnecting; both must be set before Close
            // raises that event.
            this.isStopped = true;
            this.isClosed = true;
            this.evmetorClient.Close();
        }

        /// <summary>
        /// 客户端连接
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="waitsecond"></param>
        /// <returns></returns>
        public bool Connect(IPAddress ip, int port, int waitsecond = 0)
        {
            // Retry target: each failed attempt jumps back here with a longer waitsecond.
            retryConnect:
            if (waitsecond > 0)
            {
                // Only retries sleep; after waking, a CloseClient call made in the meantime aborts
                // the loop with false.
                Thread.Sleep(waitsecond * 1000);
                if (this.isStopped)
                {
                    return false;
                }
            }
            else
            {
                this.isStopped = false;
            }

            SocketLogger.Info("开始连接服务器");

            this.port = port;
            this.ip = ip;
            
            // Checked after ip and port are stored and inside the retry loop, so a bad port throws
            // on the first attempt.
            if (port < 1000 || port > 60000)
            {
                throw new Exception("有效端口范围在1000~60000之间");
            }

            // isClosed is raised first so closing the old connection does not trigger a second
            // reconnect from the Closed handler.
            if (this.evmetorClient.IsConnected)
            {
                this.isClosed = true;
                this.evmetorClient.Close();
            }

            //初始化服务端回调消息
            this.evmetorClient.Initialize<CommonPackageInfo>(new JalviNoReceiveFilter(), (info) =>
            {
                try
                {
                    // This handler is registered again on every Connect call, before ConnectAsync.
                    switch (info.CallType)
                    {
                        //服务器端返回指令
                        case CallMethod.CallMethod_Server_Response:
                            //解析返回的guid
                            string guid = GetAndRemoveClientBackGuid(info);

                            //---------过滤器调用 达到 需要连续多次调用的方法内问询过滤器
                            string filterResultStr = "";
                            // Starts true so the service runs when no filter is set or the filter
                            // gives no verdict.
                            bool isSafe = true;
                            #region 过滤器处理

                            try
                            {
                                if (this.SocketLoggerInstatce != null)
                                {
                                    this.SocketLoggerInstatce(JsonConvert.SerializeObject(info));
                                }
                            }
                            catch (Exception ex)
                            {
                                SocketLogger.Info("SocketLoggerInstatce: " + ex.Message);
                            }

                            try
                            {
                                // 授权事件过滤
                                if (this.SocketAuthFilterInstance != null)
                                {
                                    // The filter is consulted only when both the method name and a
                                    // "uuid" request parameter are non-blank; appversion may be
                                    // empty.
                                    string method = serviceContainer.GetRequestMethodName(info);
                                    string uuid = serviceContainer.GetRequestParam(info, "uuid");
                                    string appversion = serviceContainer.GetRequestParam(info, "appversion");

                                    if (!string.IsNullOrWhiteSpace(method) && !string.IsNullOrWhiteSpace(uuid))
                                    {
                                        var result = this.SocketAuthFilterInstance(method, uuid, appversion);   //执行过滤器方法
                                        // A null result lets the call proceed; otherwise its State
                                        // property is read by reflection, so a result without a
                                        // bool State throws and lands in the catch below.
                                        if (result != null)
                                        {
                                            //不继续执行
                                            var state = (bool)result.GetType().GetProperty("State").GetValue(result, null);
                                            if (state == false)
                                            {
                                                //终止返回
                                                isSafe = false;
                                                // The serialized filter result replaces the service
                                                // result as the reply body.
                                                filterResultStr = JsonConvert.SerializeObject(result);

                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                SocketLogger.Info("SocketAuthFilterInstance: " + ex.Message);
                                // A throwing filter also blocks the service; the reply then
                                // carries only the guid prefix.
                                isSafe = false; //终止执行
                                filterResultStr = "";
                            }

                            #endregion
                            //---------过滤器调用
                            if (isSafe)
                            {
                                // Runs after GetAndRemoveClientBackGuid has stripped the prefix
                                // from info.Data, so the container sees only the payload.
                                filterResultStr = this.serviceContainer.GetServiceResult(info);
                            }

                            // The reply puts the 36-character prefix in front of the body and is
                            // sent gzipped.
                            CommonPackageInfo respCmd = new CommonPackageInfo(CallMethod.DistributeMessage, guid + filterResultStr, true);
                            SendMessage(respCmd);
                            break;

                        case CallMethod.CallMethod_HeartBeat_Accept:

                            // Releases the heartbeat thread's WaitOne early.
                            heartBeatResetEvent.Set();//设置判断值
                            break;

                        case CallMethod.Server_Ban:
                            //服务器强制下线
                            SocketLogger.Info("收到服务器端下线通知（Ban）");
                            // Sets both stop flags before closing, so the ban is not followed by a
                            // reconnect.
                            this.CloseClient();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    //用户指令处理异常
                    SocketLogger.Info(ex.Message);

                }

            });

            IPEndPoint ipeAndPort = new IPEndPoint(ip, port);
            bool connectResult = false;

            try
            {
                // Blocks until the asynchronous connect completes; an exception is logged and
                // treated as a failed attempt.
                connectResult = this.evmetorClient.ConnectAsync(ipeAndPort).Result;

            }
            catch (Exception ex)
            {
                SocketLogger.Info("Socket客户端连接失败:" + ex.Message);
            }

            // CloseClient ran during the connect, so the fresh connection is dropped instead of
            // kept.
            if (connectResult && this.isStopped)
            {
                // closed by its owner while connecting
                this.evmetorClient.Close();
                return false;
            }

            if (connectResult)//创建连接
            {
                // Re-enables the Closed handler's reconnect and the heartbeat loop.
                this.isClosed = false;

                //启动心跳线程
                if (heartBeatThread == null || !heartBeatThread.IsAlive)
                {
                    //启动心跳线程
                    heartBeatThread = new Thread(new ThreadStart(this.RollHeartBeat));
                    // the heartbeat (and the reconnects it runs) ends with the program
                    heartBeatThread.IsBackground = true;
                    // Only one heartbeat thread runs at a time; a still-running one carries on
                    // across reconnects, including those it starts itself.
                    heartBeatThread.Start();
                 }
                return connectResult;
                
            }
            else
            {
                // Backoff: 0 → 5 → 15 → 30 → 60 seconds, and 60 stays 60 because no branch raises
                // it further; e.g. the fourth and every later consecutive failure waits 60
                // seconds.
                if (waitsecond == 0)
                {
                    waitsecond = 5;
                }
                else if (waitsecond == 5)
                {
                    waitsecond = 15;

                }

                else if (waitsecond == 15)
                {
                    waitsecond = 30;

                }
                else if (waitsecond == 30)
                {
                    waitsecond = 60;
                }

                SocketLogger.Info("Socket客户端" + waitsecond.ToString() + "秒后执行连接重试 ");
                goto retryConnect;
       

            }
      
        }

        private void RollHeartBeat()
        {
            // One round every 15 seconds plus the reply wait; the loop ends once isClosed is seen.
            while (!this.isClosed)
            {
                Thread.Sleep(15000);
                if (this.isClosed) break; // closed while asleep: no heartbeat, no reconnect

                try
                {
                    heartBeatStart = DateTime.Now;
                    Debug.WriteLine(ip?.ToString() + "_start:" + heartBeatStart.ToString());
                    // The 20-second deadline matches the WaitOne timeout below.
                    heartBeatEnd = heartBeatStart.AddSeconds(20);
                    Debug.WriteLine(ip?.ToString() +"_end:" +heartBeatEnd.ToString());

                    // Empty body, not gzipped; the receive handler treats a packet of this same
                    // call type as the reply.
                    CommonPackageInfo pbc = new CommonPackageInfo(CallMethod.CallMethod_HeartBeat_Accept, "", false);
                    //发送心跳包
                    this.SendMessage(pbc.GetByteData());

                    //阻塞心跳返回线程，最多等待20秒
                    heartBeatResetEvent.WaitOne(20000);      //20000

                    DateTime nowTime = DateTime.Now;
                    Debug.WriteLine(ip?.ToString() +"_back:"+ nowTime.ToString() );
                    //判断最后心跳返回时间 是否大于心跳结束时间 
                    //超时或者 心跳返回时间正常
                    if (heartBeatEnd > nowTime)
                    {
                        // The reply arrived in time and WaitOne returned early, e.g. reply 2
                        // seconds after start against a deadline at 20 seconds, so now is before
                        // heartBeatEnd.
                        continue;
                    }
                    else
                    {
                        //心跳超时，执行重连动作
                        SocketLogger.Info(ip?.ToString() +"心跳超时:s_" + heartBeatStart.ToString() + "e_" + heartBeatEnd.ToString() + "n_" + nowTime.ToString());
                        // On timeout WaitOne returns after about 20 seconds, so now has reached
                        // the deadline; Connect with waitsecond 0 closes the old connection if
                        // still open and blocks here until it reconnects or is stopped.
                        Connect(ip, port);//socket客户端连接
                        // Extra pause after reconnecting before the next 15-second heartbeat
                        // cycle.
                        Thread.Sleep(20000);
                    }


                }
                catch
                {
                }

            }

        }

        private string GetAndRemoveClientBackGuid(BasePackageInfo request)
        {
            // Strictly greater than 36: data of 36 characters or fewer is left untouched and
            // yields an empty prefix.
            if (request.Data.Length > 36)
            {
                //返回消息包的唯一标识码
                string backGuid = request.Data.Substring(0, 36);
                // Mutates the request, so the prefix must be taken before the payload is read;
                // e.g. 40 characters of data leave 4.
                request.Data = request.Data.Substring(36, (request.Data.Length - 36));
                return backGuid;
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// 远程调用(将方法名+参数通过Json转换传递)
        /// </summary>
        /// <param name="Method">方法名</param>
        /// <param name="args">方法参数列表</param>
        public void CallServer(string Method, bool needGzip, params string[] args)
        {
            // CallServerData packs the method name and arguments; its encoding is sent as a
            // CallMethod package.
            CallServerData callServerData = new CallServerData(Method, args);

            CommonPackageInfo callCmd = new CommonPackageInfo(CallMethod.CallMethod, callServerData.Encode(), needGzip);

            SendMessage(callCmd);

        }
    }
}
