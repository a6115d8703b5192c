/*
 * Keeps a TCP connection to a network scale and updates a shared current weight from a background
 * thread. BeginConnect opens the socket with a 5 s connect wait and starts the Receive thread.
 * Receive polls the socket, parses each message according to the communication mode and stores the
 * result through SetCurWeight. Callers read the weight with GetCurWeight and check liveness
 * through GetReceiveStatus or IsSocketContected2. Connection failures go to ReConect, which calls
 * BeginConnect again until a counter limit, so the two methods can recurse into each other.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Hardware.Balance;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 6公斤计价称
    /// </summary>
    public class ACS6WAN : BalanceBase
    {
        #region 成员
        /// <summary>
        /// 日志文件存放路径
        /// </summary>
        string LogDirectory = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Log");

        /// <summary>
        /// ReConect increments one of these counters and retries while it is 5 or less. A
        /// successful connect sets ReConectCnt to 1, so a later run of failures gets four retries
        /// (counts 2 to 5); a fresh instance starting at 0 gets five.
        /// </summary>
        private int ReConectCnt = 0;
        private int ReRecieveCnt = 0;
        /// <summary>
        /// BeginConnect stores its arguments here so ReConect can repeat the same connection.
        /// </summary>
        private string _IpAddress = "";
        private string _Port = "";
        private string _CommunicationMode = "";
        //连接状态标记
        private bool isConnect = true;
        //网络稳定性监控
        string StatusFlag = "";
        private readonly ManualResetEvent TimeoutObject = new ManualResetEvent(false);
        #endregion

        //连接到服务端
        Socket socketSend;
        /// <summary>
        /// Holds the single Receive thread; BeginConnect aborts any live one before starting a new
        /// thread.
        /// </summary>
        public Thread threadReceive = null;

        /// <summary>
        /// Written by the Receive thread and by BeginConnect, read by GetCurWeight on the caller's
        /// thread; both paths go through _CurWeightLock.
        /// </summary>
        private decimal _CurWeight;
        private readonly object _CurWeightLock = new object();

        private void SetCurWeight(decimal value)
        {
            lock (_CurWeightLock)
            {
                _CurWeight = value;
            }
        }

        public override string GetName()
        {
            return "大华6公斤网口计价秤";
        }
        // 发送判断是否正接受数
        public override bool GetReceiveStatus()
        {
            // StatusFlag is empty just after BeginConnect, so one 2000 ms wait gives the Receive
            // thread time to set it. The result is true only for "1". Receive sets "1" when data
            // arrives and "2" on receive errors or an unrecognised manual-mode message.
            if (string.IsNullOrEmpty(StatusFlag))
            {
                Thread.Sleep(2000);
            }
            if (StatusFlag.Equals("1"))
            {
                return true;
            }
            return false;
        }
        public override decimal GetCurWeight()
        {
            lock (_CurWeightLock)
            {
                return _CurWeight;
            }
        }
        /// <summary>
        /// 连接数据端口并接受称信息
        /// </summary>
        /// <returns></returns>
        public override bool BeginConnect(string ipAddress, string port, string communicationMode, ref string msg)
        {
            try
            {
                // The weight is zeroed first so readers see 0 rather than a value from the
                // previous connection.
                SetCurWeight(0);
                _IpAddress = ipAddress;
                _Port = port;
                _CommunicationMode = communicationMode;

                // CloseConnect leaves socketSend null and sleeps 500 ms. The check below is
                // therefore entered and a fresh socket is built on each call.
                CloseConnect();
                StatusFlag = "";
                if (socketSend == null || !IsSocketContected())
                {
                    socketSend = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    socketSend.ReceiveTimeout = 3000;
                    IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.Parse(ipAddress.Trim()), Convert.ToInt32(port.Trim()));
                    //使用BeginConnect异步方法
                    if (socketSend.BeginConnect(ipEndPoint, new AsyncCallback(ConnectCallback), socketSend).AsyncWaitHandle.WaitOne(5000, false))
                    {
                        //尝试判别是否连接成功
                        if (socketSend == null || !IsSocketContected())
                        {
                            StatusFlag = "2";
                            BalanceFatory.WriteBalanceLog(string.Format("0.{0}：连接失败！", GetName()));

                            // ReConect may call BeginConnect again, so the value returned below
                            // reflects the socket after any retries.
                            ReConect("C");

                            return socketSend != null && IsSocketContected();
                        }
                        BalanceFatory.WriteBalanceLog("1.连接服务端成功！");
                        ReConectCnt = 1;
                    }
                    else
                    {
                        msg = GetName() + "：连接超时，请检查通信模式以及IP地址设置是否正确！";
                        BalanceFatory.WriteBalanceLog("2.1 " + GetName() + "：连接超时，请检查通信模式以及IP地址设置是否正确！");

                        CloseConnect();

                        return false;
                    }
                }
                // A Receive thread that is still alive is aborted and set to null. The loop runs
                // again after 150 ms, finds the field empty and starts a new thread.
                while (true)
                {
                    //启动接受消息线程
                    if (threadReceive == null || !threadReceive.IsAlive)
                    {
                        threadReceive = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Receive));
                        threadReceive.Name = "ReceiveWeight";
                        threadReceive.IsBackground = true;
                        // The mode string is the thread argument. Receive treats "1" as automatic,
                        // where the scale pushes data. It treats "2" as manual, where a request is
                        // sent on each pass.
                        threadReceive.Start(communicationMode);
                        break;
                    }
                    else
                    {
                        try
                        {
                            threadReceive.Abort();
                            threadReceive.DisableComObjectEagerCleanup();
                            threadReceive = null;
                        }
                        catch (ThreadAbortException ex)
                        {
                            BalanceFatory.WriteBalanceLog("2.2--连接服务端：线程退出异常，" + ex.ToString());

                            ReConect("C");
                        }
                    }
                    Thread.Sleep(150);
                }

                return true;
            }
            catch (ThreadAbortException ex)
            {
                BalanceFatory.WriteBalanceLog("2.3连接服务端：线程退出，" + ex.ToString());

                ReConect("C");
                return false;
            }
            catch (Exception ex)
            {
                // Any other failure aborts the receive thread and tries ReConect. Errors during
                // this cleanup are swallowed, and false is returned.
                try
                {
                    try
                    {
                        BalanceFatory.WriteBalanceLog("3.连接服务端出错：" + ex.ToString());

                        threadReceive.Abort();
                        threadReceive.DisableComObjectEagerCleanup();
                        threadReceive = null;
                    }
                    catch (ThreadAbortException) { }

                    ReConect("C");
                }
                catch { }

                return false;
            }

        }
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // AsyncState is the socket given to BeginConnect. Errors from EndConnect are
                // ignored here because BeginConnect tests the connection itself after the wait.
                if (ar.AsyncState != null)
                {
                    Socket client = (Socket)ar.AsyncState;
                    client.EndConnect(ar);
                }
            }
            catch
            {
                //对关闭 Socket 连接时出现的 异常操作
            }
        }
        /// <summary>
        /// 持续接受消息
        /// </summary>
        private void Receive(object obj)
        {
            try
            {
                string communicationMode = string.Empty;
                if (obj != null)
                {
                    communicationMode = obj.ToString();
                }
                string curMsg = "";
                while (true)
                {
                    // A dropped connection ends the thread with the weight at 0 and isConnect
                    // false; a new thread starts only through BeginConnect.
                    if (socketSend == null || !IsSocketContected())
                    {
                        SetCurWeight(0);
                        isConnect = false;
                        break;
                    }
                    byte[] recvBytes = new byte[2048];

                    if (communicationMode.Equals("2"))
                    {
                        // In mode "2" a request goes out on every pass, including passes that
                        // follow a poll timeout, since continue comes back here.
                        SendMsg("P");
                    }
                    int bytes = 0;
                    try
                    {
                        // Poll takes microseconds, so the receive timeout is converted and this
                        // waits 3 seconds. A timeout clears the weight and tries again.
                        if (socketSend.Poll(socketSend.ReceiveTimeout * 1000, SelectMode.SelectRead) == true)
                        {
                            bytes = socketSend.Receive(recvBytes);
                            isConnect = true;
                        }
                        else
                        {
                            isConnect = false;
                            SetCurWeight(0);
                            continue;
                        }
                    }
                    catch (SocketException e)
                    {
                        // Error code 10060 is handled like a poll timeout and the loop continues.
                        // Any other SocketException falls through with bytes still 0, which ends
                        // the loop below.
                        if (e.ErrorCode == 10060)
                        {
                            isConnect = false;
                            SetCurWeight(0);
                            continue;
                        }
                    }
                    catch
                    {
                        // Other exceptions also leave bytes at 0, so after setting "2" the thread
                        // exits at the check below.
                        StatusFlag = "2";
                        BalanceFatory.WriteBalanceLog("4.接收消息异常：网口称接收数据异常。");
                    }
                    // Receive returns 0 once the peer has closed the connection, so that case also
                    // ends the thread.
                    if (bytes == 0)
                    {
                        SetCurWeight(0);
                        isConnect = false;
                        break;
                    }
                    StatusFlag = "1";
                    string recvStr = Encoding.Default.GetString(recvBytes, 0, bytes);
                    // Only a message that differs from the previous one is appended to the daily
                    // ScaleReceiveInfo file in LogDirectory, so an unchanged reading is logged
                    // once.
                    if (!recvStr.Equals(curMsg))
                    {
                        string info = string.Format("时间：{0}----通信模式：{1}，称重信息：{2}。 \r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), communicationMode.Equals("1") ? "自动" : "手动", recvStr);
                        File.AppendAllText(Path.Combine(LogDirectory, string.Format("ScaleReceiveInfo_{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"))), info);
                    }
                    curMsg = recvStr;

                    if (communicationMode.Equals("1"))//自动模式
                    {
                        // Line breaks become commas and the pieces are reversed so the newest line
                        // is tried first. The first piece whose trimmed length is 19 or 4 is used.
                        string[] strArray = System.Text.RegularExpressions.Regex.Replace(recvStr, @"[\n\r]", ",").Split(',');
                        Array.Reverse(strArray);
                        foreach (string s in strArray)
                        {
                            if (s.Trim().Length == 19)
                            {
                                // Example: a 19-character piece starting "1234" gives "1.234", and
                                // a 4-character piece "0567" gives "0.567". The text is then
                                // handed to TryDec.
                                string t = s.Trim().Substring(0, 4);
                                t = t.Insert(1, ".");
                                SetCurWeight(t.TryDec());
                                break;
                            }
                            //添加一个 一合一模块中 自动获取 的 截取长度
                            if (s.Trim().Length == 4)
                            {
                                string t = s.Trim().Insert(1, ".");
                                SetCurWeight(t.TryDec());
                                break;
                            }
                        }
                        // Auto mode waits 800 ms here plus 200 ms below, about one second per
                        // pass, even when no piece matched.
                        Thread.Sleep(800);
                    }
                    else if (communicationMode.Equals("2"))//手动模式
                    {
                        char Start = (char)2;
                        string StartStr = Start.ToString();
                        // A message with neither (char)2 nor "KG" zeroes the weight. It also skips
                        // the 200 ms pause and the ReRecieveCnt reset.
                        if (recvStr.Contains(StartStr) == false && recvStr.Contains("KG") == false)
                        {
                            StatusFlag = "2";
                            SetCurWeight(0);
                            continue;
                        }
                        else
                        {
                            // TrimEnd treats "KG" as a set of characters, so any trailing run of K
                            // and G is removed. Example: (char)2 + "12.345KG" becomes "12.345".
                            string t = recvStr.Trim().TrimStart(StartStr.ToCharArray()).TrimEnd("KG".ToCharArray()).Trim();
                            SetCurWeight(t.TryDec());
                        }
                    }
                    ReRecieveCnt = 1;
                    Thread.Sleep(200);
                }
            }
            catch (ThreadAbortException ex)
            {
                BalanceFatory.WriteBalanceLog("5.接收消息线程退出：" + ex.Message);
            }
            catch (Exception ex)
            {
                try
                {
                    BalanceFatory.WriteBalanceLog("6.接收消息异常：" + ex.Message);
                    // On any other error the message is logged and the thread is aborted through
                    // threadReceive.
                    if (threadReceive != null)
                    {
                        threadReceive.Abort();
                        threadReceive.DisableComObjectEagerCleanup();
                        threadReceive = null;
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// 实时发送
        /// </summary>
        /// <param name="command"></param>
        public void SendMsg(string command)
        {
            try
            {
                // The command is sent as its Encoding.Default bytes, and only while
                // IsSocketContected reports the socket usable. Failures are logged; if the logging
                // itself fails, a new exception is thrown instead.
                if (socketSend != null && IsSocketContected())
                {
                    byte[] str = new byte[50];
                    str = System.Text.Encoding.Default.GetBytes(command);
                    socketSend.Send(str);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    BalanceFatory.WriteBalanceLog("7.发送消息异常：" + ex.Message);
                }
                catch
                {
                    throw new Exception("7.1发送消息异常");
                }
            }
        }
        /// <summary>
        /// 关闭连接
        /// </summary>
        public override void CloseConnect()
        {
            try
            {
                if (socketSend != null)
                {
                    // Shutdown, Dispose and Close errors are ignored so socketSend is set to null
                    // in every case. The 500 ms sleep runs whether or not a socket existed.
                    try
                    {
                        socketSend.Shutdown(SocketShutdown.Both);
                        socketSend.Dispose();
                        socketSend.Close();
                    }
                    catch (Exception)
                    {
                    }
                    socketSend = null;
                }
                Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                try
                {
                    BalanceFatory.WriteBalanceLog("8.断开连接异常：" + ex.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// 重新连接
        /// </summary>
        /// <param name="reConnectType">C：连接   Y:指令接收</param>
        private void ReConect(string reConnectType)
        {
            int counter = 0;
            string title = "";
            // Type "C" uses the connect counter; any other value uses the receive counter.
            if (reConnectType.Equals("C"))
            {
                title = "BeginConnect";
                ReConectCnt++;
                counter = ReConectCnt;
            }
            else
            {
                title = "Recieve";
                ReRecieveCnt++;
                counter = ReRecieveCnt;
            }

            // While the counter is 5 or less, BeginConnect is called again with the stored
            // arguments, which can lead back here. Past 5 the socket is closed and the failure is
            // logged.
            if (counter <= 5)
            {
                BalanceFatory.WriteBalanceLog(string.Format("9.{0}:尝试第{1}次重连。。。\r\n", title, counter));
                string msg = "";
                this.BeginConnect(_IpAddress, _Port, _CommunicationMode, ref msg);
            }
            else
            {
                CloseConnect();
                BalanceFatory.WriteBalanceLog(string.Format("10.{0}:重连失败\r\n", title));
            }
        }


        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // Reports success and leaves decValue and retmsg untouched; this driver publishes its
            // weight through GetCurWeight.
            return true;
        }

        public override bool IsSocketContected()
        {
            bool State = false;
            bool connectState = false;
            try
            {
                // The probe saves the blocking mode, switches to non-blocking and sends zero
                // bytes. On a broken connection that fails at once instead of waiting. socketSend
                // must not be null on entry; every caller in this class checks that first.
                connectState = socketSend.Blocking;

                byte[] tmp = new byte[1];

                socketSend.Blocking = false;

                socketSend.Send(tmp, 0, 0);
            }
            catch (SocketException)
            {
                try
                {
                    // A failed probe disposes and nulls the shared socket. The Receive loop then
                    // sees that as a disconnect and exits.
                    socketSend.Dispose();
                    socketSend.Close();
                }
                catch (Exception ex)
                {
                    try
                    {
                        BalanceFatory.WriteBalanceLog("11.IsContected检测时发生异常：" + ex.ToString());
                    }
                    catch { }
                }
                socketSend = null;
                State = true;
                return false;
            }
            catch (ObjectDisposedException)
            {
                State = true;
                return false;
            }
            finally
            {
                // State marks the failure paths, so the saved blocking mode is restored only after
                // a successful probe.
                if (!State && socketSend != null)
                {
                    socketSend.Blocking = connectState;
                }
            }
            return true;
        }

        public override bool IsSocketContected2()
        {
            try
            {
                int reNeedCnt = 0;
                while (true)
                {
                    // isConnect is read up to four times with no wait in between. Receive sets it
                    // true after data and false on timeouts and disconnects.
                    if (isConnect)
                    {
                        return true;
                    }
                    reNeedCnt++;
                    if (reNeedCnt > 3)
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        private delegate void ReceiveMsgCallBack(string strMsg);
        private delegate void SetTextCallBack(string strValue);
    }
}
