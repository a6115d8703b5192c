/*
 * Drives a network kitchen printer over TCP: SocketPortPrinter builds print bytes and status
 * queries, and SocketPortUtil wraps each connection. The constructor picks the port layout by
 * model file. Printers listed as 9100-only share one socket on port 9100 for status and data;
 * others query status on port 4000 and send data on 9100, and each layout has its own fallback
 * command and state files. Open connects the status socket and, when the base-class IsPrint
 * allows, the data socket. Print streams bytes in chunks, flushed once 1024 bytes build up or at
 * the last item, and checks the printer after each chunk. CommandExceted, CheckIsPrint and
 * CheckAllPrint build status commands from the loaded files and report every parsed state through
 * SendCurrentState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using EVMETOR.Client.Common.KitchenPrintClass;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    /// <summary>
    /// socket打印机
    /// </summary>
    public class SocketPortPrinter : Printer
    {

        /// <summary>
        /// Socket used for the status queries in CommandExceted; in the 9100-only case it is the
        /// same object as sendDataSocket.
        /// </summary>
        public IDev getDataSocket;
        /// <summary>
        /// Socket that carries print data as well as the traffic of the self check, CheckIsPrint
        /// and CheckAllPrint.
        /// </summary>
        public IDev sendDataSocket;
        /// <summary>
        /// When set, Print runs the status self check after each sent chunk instead of asking
        /// IsPrint.
        /// </summary>
        private bool misgsorder = false;
        public SocketPortPrinter(string Connection, string FileName, int waitTime, int printTimeSpeed, string projectid, bool isgsorder)
            : base(waitTime, printTimeSpeed, projectid)
        {
            // For FileName "X" the model files are X.xml and XState.xml under PrintCommand; a
            // missing file falls back to a shared default that depends on the port layout.
            string GuidPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\PrintCommand\\";
            string _printFile = "", _printStateFile = "";
            _printFile = GuidPath + FileName + ".xml";
            _printStateFile = GuidPath + FileName + "State.xml";
            misgsorder = isgsorder;


            // The 9100-only set is searched by the command file name, so FileName selects both the
            // XML files and the port layout.
            if (网口只支持9100的打印机集合.Instance.Find(FileName))
            {//先支持这种，如果有其他话再用上面的标识，目前9100口设备打印速度较快，可以多次重试
                if (!System.IO.File.Exists(_printFile))
                    _printFile = GuidPath + "PrinterCommand.xml";
                if (!System.IO.File.Exists(_printStateFile))
                    _printStateFile = GuidPath + "PrinterState.xml";
                InitXmlFiles(_printStateFile, _printFile);

                // One SocketPortUtil serves both roles, so Open and Close reach it twice. OpenPort
                // returns early on a live socket, and isClosed makes ClosePort act only once.
                getDataSocket = sendDataSocket = new SocketPortUtil(ConnectionParse.ParseConnection(Connection, "IP"), 9100);
            }
            else
            {
                if (!System.IO.File.Exists(_printFile))
                    _printFile = GuidPath + "WebPrinterCommand.xml";
                if (!System.IO.File.Exists(_printStateFile))
                    _printStateFile = GuidPath + "WebPrinterState.xml";
                InitXmlFiles(_printStateFile, _printFile);


                // Separate connections to the address parsed from the connection string: status on
                // port 4000, data on port 9100.
                getDataSocket = new SocketPortUtil(ConnectionParse.ParseConnection(Connection, "IP"), 4000);
                sendDataSocket = new SocketPortUtil(ConnectionParse.ParseConnection(Connection, "IP"), 9100);
            }
        }
        public override void Open()
        {
            try
            {
                // The status socket is always opened first; the data socket is opened only when
                // IsPrint is true at this point.
                getDataSocket.OpenPort();
                if (IsPrint())
                    sendDataSocket.OpenPort();
            }
            catch (System.IO.IOException es)
            {
                // On any failure both sockets are closed before the exception is rethrown.
                Close();
                throw es;
            }
            catch (Exception es)
            {
                Close();
                throw es;
            }
        }

        public override void Close()
        {
            // The null checks allow Close before both sockets exist, and ClosePort itself ignores
            // a socket that is already closed.
            if (getDataSocket != null)
            {
                getDataSocket.ClosePort();
            }
            if (sendDataSocket!=null)
            {
                sendDataSocket.ClosePort();
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="Content"></param>
        /// <returns></returns>
        public override bool Print(List<PirntCommands> Content)
        {
            // Every failure is logged, reported as an error message and turned into false: a short
            // write, a CanotPrintException from the checks, or a socket error. The sockets are
            // left open. An empty Content returns true without sending anything.
            try
            {
                List<byte> byteArr = new List<byte>();
                int contentLen = 0;
                // A blank configured end-of-line command falls back to "0A".
                string endCmd = 当前打印机指令.获取打印指令("打印结束符");
                if ((endCmd ?? "").Trim().Length == 0)
                    endCmd = "0A";
                int queryCount = 0, contentCount = 0;
                foreach (var item in Content)
                {
                    queryCount++;              
                    if (item.IsContent)
                    {//依次判断是否为打印条码或特殊字符(;;;)开头
                        contentCount++;
                        // Barcode bytes follow the same order as on the parallel-port printer:
                        // settings, start, text, end, then the text again as plain characters.
                        if (item.CommandDesc == "条形码")
                        {
                            string cmd = 当前打印机指令.获取打印指令("条形码高度");
                            byteArr.AddRange(HexBytes.HexToByte(cmd));
                            cmd = 当前打印机指令.获取打印指令("条形码字符位置");
                            byteArr.AddRange(HexBytes.HexToByte(cmd));
                            cmd = 当前打印机指令.获取打印指令("条形码字符型号");
                            byteArr.AddRange(HexBytes.HexToByte(cmd));
                            cmd = 当前打印机指令.获取打印指令("条形码");
                            byteArr.AddRange(HexBytes.HexToByte(cmd));
                            // A null or blank barcode Command becomes an empty string here, and
                            // the human-readable copy below uses the same value.
                            var newbyteArr = (string.IsNullOrWhiteSpace(item.Command) ? "" : item.Command.Trim());

                            #region 条码转为Gbk编码  汉字传参出现乱码

                            byte[] encbytes = Encoding.Default.GetBytes(newbyteArr);
                            char[] v = Encoding.GetEncoding("GB18030").GetChars(encbytes);
                            var Gbk = Encoding.GetEncoding("GB18030").GetBytes(v);
                            byteArr.AddRange(Gbk);
                            #endregion

                            cmd = 当前打印机指令.获取打印指令("条形码结束");
                            byteArr.AddRange(HexBytes.HexToByte(cmd));

                            #region 协助汉字传参
                            byte[] encbytes2 = Encoding.Default.GetBytes(newbyteArr);
                            char[] v2 = Encoding.GetEncoding("GB18030").GetChars(encbytes2);
                            var Gbk2 = Encoding.GetEncoding("GB18030").GetBytes(v2);
                            byteArr.AddRange(Gbk2);
                            #endregion
                        }
                        else if (item.CommandDesc.IndexOf(";;;") == 0)
                        {//特殊字符，需要将";;;"分割的内容加上样式进行打印，
                            //CommandDesc属性存储某个字符前的样式，CommandStyle存储要打印的字符。
                            string[] splitSpecailChar = (item.CommandStyle ?? "").Split(new string[] { ";;;" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var splitchar in splitSpecailChar)
                            {
                                string praseValue = 当前打印机指令.获取打印指令(splitchar);
                                if ((praseValue ?? "").Trim().Length > 0)
                                {
                                    byteArr.AddRange(HexBytes.HexToByte(praseValue));
                                    SendCurrentState(praseValue, splitchar, "", DateTime.Now, PrintMsgType.SendContent);
                                }
                                else
                                {
                                    if ((splitchar ?? "").Length == 0)
                                        continue;

                                    #region 协助汉字传参
                                    byte[] encbytes2 = Encoding.Default.GetBytes(splitchar);
                                    char[] v2 = Encoding.GetEncoding("GB18030").GetChars(encbytes2);
                                    var Gbk2 = Encoding.GetEncoding("GB18030").GetBytes(v2);
                                    byteArr.AddRange(Gbk2);
                                    #endregion

                                    SendCurrentState("", splitchar, "打印", DateTime.Now, PrintMsgType.SendContent);
                                }
                            }
                            byteArr.AddRange(HexBytes.HexToByte(endCmd));
                        }
                        else
                        {
                            #region 协助汉字传参
                            // The status report is raised before the end-of-line bytes are added
                            // and before anything is sent.
                            byte[] encbytes2 = Encoding.Default.GetBytes(item.Command);
                            char[] v2 = Encoding.GetEncoding("GB18030").GetChars(encbytes2);
                            var Gbk2 = Encoding.GetEncoding("GB18030").GetBytes(v2);
                            byteArr.AddRange(Gbk2);
                            #endregion

                            SendCurrentState(endCmd, item.Command, "打印", DateTime.Now, PrintMsgType.SendContent);
                            byteArr.AddRange(HexBytes.HexToByte(endCmd));
                            contentLen += item.Command.Length;
                        }
                    }
                    else
                    {
                        int error = 0;
                        // A setup item with no bytes is skipped unless it is the last item; in
                        // that case the loop still falls through so the buffered bytes get
                        // flushed.
                        var HexArr = PrintSetuptoByte(item.Command, item.CommandDesc, out error);
                        if (HexArr == null && item != Content.Last())
                            continue;
                        if (HexArr != null)
                            byteArr.AddRange(HexArr);
                        // The feed count is appended only when the setup command produced bytes; a
                        // CommandDesc that does not parse adds 0.
                        if (HexArr != null && item.Command == "进纸N行")
                        {
                            int hts = 0;
                            int.TryParse(item.CommandDesc, out hts);
                            byteArr.Add((byte)hts);
                        }
                        contentLen = contentLen;
                    }
                    // Bytes build up across items and a single large item is sent whole. For two
                    // content items of 600 and 500 bytes, line ends included, nothing is sent
                    // after the first and all 1100 bytes go out after the second.
                    if (byteArr.Count >= 1024 || item == Content.Last())
                    {
                        // WriteData returns how many bytes the socket accepted; anything short of
                        // the buffer length triggers the one retry below.
                        int sendSize = sendDataSocket.WriteData(byteArr.ToArray());
                        if (!(byteArr.Count == sendSize))
                        {
                            // A short write is retried once by sending only the unsent remainder.
                            sendSize += sendDataSocket.WriteData(byteArr.Skip(sendSize).ToArray());
                            if (!(byteArr.Count == sendSize))
                            {
                                // When the retry still falls short, both counts are logged, and
                                // the thrown exception ends the job through the catch below.
                                Logger.WriteKitchenPrintLogs(string.Format("网口打印机，打印失败，打印不完整！传入数据量：{0}， 实际打印数据量：{1}！", byteArr.Count, sendSize));

                                throw new Exception("打印不完整");
                            }
                        }


                        //一票一控这种连续打多张模式就不进行自检
                        if (misgsorder)
                        {
                            // The self check throws CanotPrintException on an empty status reply,
                            // which stops the job.
                            打印中的自检();
                            System.Threading.Thread.Sleep(200);
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(200);
                            // In the other mode the job stops with CanotPrintException when
                            // IsPrint reports false 200 ms after a chunk.
                            if (!IsPrint())
                            {
                                throw new CanotPrintException();
                            }
                        }
                        // The buffer is cleared only after a flush, so bytes not yet sent carry
                        // over into the next item.
                        contentCount = 0;
                        queryCount = 0;
                        byteArr.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // The log gets the exception message with a timestamp, and the full exception text
                // goes out as an ErrorMsg.
                Logger.WriteKitchenPrintLogs(String.Format("时间：{0},打印中出现错误：{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ex.Message));
                SendCurrentState("", "打印中出现错误" + ex.ToString(), "打印", DateTime.Now, PrintMsgType.ErrorMsg);
                return false;
            }

            return true;
        }
        /// <summary>
        /// 打印中的自检步骤
        /// </summary>
        public override void 打印中的自检()
        {
            // Uses the data socket: sends the "发送状态" command, waits up to 5000 ms for at most 4
            // reply bytes and reports each parsed state. Error states are only reported; the
            // method throws only on an empty reply, and a missing command definition skips the
            // check silently.
            byte[] ReceiveBuffer = new byte[4];
            打印指令 指令 = null;
            if (!当前打印机指令.Try构建打印指令("发送状态", null, out 指令))
                return;
            int ret = sendDataSocket.SendCommand(指令.获取打印指令ToByte(), ref ReceiveBuffer, 5000);
            // Receive returns 0 only when the peer closed the connection. A silent printer instead
            // raises a SocketException after the 5-second timeout passed to SendCommand.
            if (ret == 0)
            {
                SendCurrentState("", "打印机超时", "电源或连线错误", DateTime.Now, PrintMsgType.ConnectErrorMsg);
                throw new CanotPrintException();
            }
            // The whole 4-byte buffer is parsed even when fewer bytes arrived; the unfilled bytes
            // are zero because the buffer is new on each call.
            List<返回状态> state = 指令.获取当前状态(ReceiveBuffer);

            if (state == null)
            {
                // An unrecognised reply is reported with its bytes in hex and printing continues.
                SendCurrentState("发送状态", 指令.获取打印指令(), "当前返回状态未知?" + HexBytes.ByteToHex(ReceiveBuffer), DateTime.Now, PrintMsgType.Unrecognized);
            }
            else
            {
                foreach (返回状态 zt in state)
                {
                    // States typed "错误" are reported as errors, all others as status messages.
                    SendCurrentState("发送状态", 指令.获取打印指令(), zt.状态 + "[" + zt.状态值 + "]", DateTime.Now, zt.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.StateMsg);
                }
            }
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <returns></returns>
        protected override bool CommandExceted(Queue<PrinterStatusCommand> 打印机状态命令集合)
        {
            // Walks the status state machine from the step marked "开始". Each command goes out on
            // the status socket, and the parsed reply chooses the next one. bState starts true and
            // turns false at the first reply that 可以打印 rejects. The remaining steps are still sent
            // and reported, but the result stays false.
            bool bState = true;
            //定义接收指令缓冲区
            byte[] ReceiveBuffer = new byte[4];
            string sendCmd = "";
            // Without a "开始" step, or when its command is blank, the check fails before anything
            // is sent.
            PrinterStatusCommand 有指令可发的打印机命令 = 打印机状态命令集合.FirstOrDefault(query => query.步骤 == "开始");
            if (有指令可发的打印机命令 == null || (有指令可发的打印机命令.命令 ?? "").Trim().Length == 0)
            {
                SendCurrentState(sendCmd, "获取指令", "获取指令失败", DateTime.Now, PrintMsgType.ErrorMsg);
                return false;
            }
            // The loop runs while there is a current command that has a non-blank command or a
            // non-empty list of step commands; the state machine ends it by returning null or an
            // empty step.
            while (有指令可发的打印机命令 != null && ((有指令可发的打印机命令.命令 ?? "").Trim().Length > 0 || ((有指令可发的打印机命令.步骤命令 != null) && 有指令可发的打印机命令.步骤命令.Count > 0)))
            {
                sendCmd = 有指令可发的打印机命令.命令;
                打印指令 _带打印指令 = null;
                // If the command cannot be built, the check reports failure.
                if (!当前打印机指令.Try构建打印指令(sendCmd, null, out _带打印指令))
                    return false;
                SendCurrentState(sendCmd, _带打印指令.获取打印指令(), "发送指令", DateTime.Now, PrintMsgType.SendMsg);
                // The receive timeout is the base-class _waitTime. The 4-byte buffer is shared
                // across steps and parsed whole, so a reply shorter than four bytes leaves bytes
                // of the previous reply in its tail.
                int ret = getDataSocket.SendCommand(_带打印指令.获取打印指令ToByte(), ref ReceiveBuffer, _waitTime);

                // CheckConnect judges the received byte count; a failed connection ends the check
                // with false.
                if (!CheckConnect(ret))
                    return false;
                List<返回状态> currState = _带打印指令.获取当前状态(ReceiveBuffer);

                if (currState == null)
                {
                    // After an unrecognised reply bState is set to false and the loop ends.
                    bState = false;
                    SendCurrentState(sendCmd, _带打印指令.获取打印指令(), "当前返回状态未知?" + HexBytes.ByteToHex(ReceiveBuffer), DateTime.Now, PrintMsgType.Unrecognized);
                    break;
                }
                else
                {
                    foreach (返回状态 zt in currState)
                    {
                        SendCurrentState(sendCmd, _带打印指令.获取打印指令(), zt.状态 + "[" + zt.状态值 + "]", DateTime.Now, zt.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.StateMsg);
                    }
                    if (bState)
                    {
                        bState = _带打印指令.可以打印(currState);
                    }
                    //根据上一个指令得到的结果去设置下一个打印指令
                    有指令可发的打印机命令 = 打印机状态机.下一个打印命令(有指令可发的打印机命令, 打印机状态命令集合, currState);

                }
            }
            // Socket exceptions from SendCommand are not caught here and reach the caller.
            return bState;
        }
        /// <summary>
        /// 一票一控
        /// </summary>
        /// <returns></returns>
        public override bool CheckIsPrint()
        {
            // 定义接收指令缓冲区
            byte[] ReceiveBuffer = new byte[4];
            // Sends the "一票一控开启" command on the data socket and waits _printTimeSpeed ms for the
            // reply. It returns false when the command is not defined or the reply is
            // unrecognised. It throws CanotPrintException on an empty reply or any error state,
            // and returns true otherwise; socket exceptions propagate.
            打印指令 _带打印指令 = null;
            if (!当前打印机指令.Try构建打印指令("一票一控开启", null, out _带打印指令))
                return false;
            int ret = sendDataSocket.SendCommand(_带打印指令.获取打印指令ToByte(), ref ReceiveBuffer, _printTimeSpeed);
            if (ret == 0)
            {
                SendCurrentState("", "打印机超时", "电源或连线错误", DateTime.Now, PrintMsgType.ConnectErrorMsg);
                throw new CanotPrintException();
            }
            List<返回状态> state = _带打印指令.获取当前状态(ReceiveBuffer);

            if (state == null)
            {
                SendCurrentState("发送状态", _带打印指令.获取打印指令(), "当前返回状态未知?" + HexBytes.ByteToHex(ReceiveBuffer), DateTime.Now, PrintMsgType.Unrecognized);
                return false;
            }
            else
            {
                foreach (返回状态 zt in state)
                {
                    SendCurrentState("发送状态", _带打印指令.获取打印指令(), zt.状态 + "[" + zt.状态值 + "]", DateTime.Now, zt.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.StateMsg);
                }

                // One error state is enough to refuse printing, whatever the other states say.
                返回状态 ErrorState = state.FirstOrDefault(query => query.类型 == "错误");
                if (ErrorState != null)
                {
                    throw new CanotPrintException();
                }
                return true;
            }
        }
        /// <summary>
        /// 一票一控
        /// </summary>
        /// <returns></returns>
        public override bool CheckAllPrint()
        {
            // Sends nothing: it reads what the printer has pushed on the data socket, up to 1024
            // bytes within 2000 ms, and parses it with the "一票一控开启" command's reply rules. Every
            // exception is caught and reported, including the CanotPrintException thrown for an
            // error state and a receive timeout, so every failure comes back as false.
            try
            {
                // 定义接收指令缓冲区
                var ReceiveBuffer = ((SocketPortUtil)sendDataSocket).ReceiveData(2000);
                打印指令 _带打印指令 = null;
                if (!当前打印机指令.Try构建打印指令("一票一控开启", null, out _带打印指令))
                    return false;
                List<返回状态> state = _带打印指令.获取当前状态(ReceiveBuffer);

                if (state == null)
                {
                    SendCurrentState("发送状态", _带打印指令.获取打印指令(), "当前返回状态未知?" + HexBytes.ByteToHex(ReceiveBuffer), DateTime.Now, PrintMsgType.Unrecognized);
                    return false;
                }
                else
                {
                    foreach (返回状态 zt in state)
                    {
                        SendCurrentState("发送状态", _带打印指令.获取打印指令(), zt.状态 + "[" + zt.状态值 + "]", DateTime.Now, zt.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.StateMsg);
                    }

                    返回状态 ErrorState = state.FirstOrDefault(query => query.类型 == "错误");
                    if (ErrorState != null)
                    {
                        throw new CanotPrintException();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                SendCurrentState("错误", ex.ToString(), "错误", DateTime.Now, PrintMsgType.ErrorMsg);
            }
            return false;
        }
    }
    /// <summary>
    /// socket连接口，开放时就被打上了连接标识
    /// </summary>
    public class SocketPortUtil : IDev
    {
        private System.Exception socketexception;
        private string _ipAddress;
        private int _ipPort;
        /// <summary>
        /// Null until OpenPort succeeds, and null again after ClosePort or after a probe that found
        /// the link gone.
        /// </summary>
        public Socket currentSocket = null;
        private int _waittime = 300;
        public SocketPortUtil(string ip, int port)
        {
            _ipAddress = ip;
            _ipPort = port;
        }
        public SocketPortUtil(string ip, int port, int waittime)
        {
            _ipAddress = ip;
            _ipPort = port;
            _waittime = waittime;
        }

        public String IPAddress
        {
            get { return _ipAddress; }
            set { this._ipAddress = value; }
        }

        public int IPPort
        {
            get { return _ipPort; }
            set { this._ipPort = value; }
        }

        public int WaitTime
        {
            get { return _waittime; }
            set { this._waittime = value; }
        }

        /// <summary>
        /// Reset by OpenPort and set by ClosePort, so an instance shared by both roles is closed
        /// only once.
        /// </summary>
        public bool isClosed { get; set; }
        #region 方法

        public bool IsOpen
        {
            get
            {
                // Socket.Connected reflects the state as of the last send or receive.
                return currentSocket.Connected;
            }
        }

        /// <summary>
        /// Probes the connection by sending zero bytes in non-blocking mode. A SocketException other
        /// than would-block means the link is gone; the socket is then closed and currentSocket is
        /// set to null, so the finally block skips restoring Blocking.
        /// </summary>
        private bool  isContected()
        {
            bool blockState = currentSocket.Blocking;
            bool isOutTime = false;
            try
            {
                byte[] tmp = new byte[1];
                currentSocket.Blocking = false;
                currentSocket.Send(tmp, 0, SocketFlags.None);
            }
            catch (SocketException e)
            {
                if (e.SocketErrorCode == SocketError.WouldBlock)
                    return true;
                try
                {
                    currentSocket.Close();
                }
                catch (Exception ex)
                {
                    EvmetorFileAccess.WriteErrorFile(ex);
                }

                currentSocket = null;
                isOutTime = true;
                return false;
            }
            catch (ObjectDisposedException e)
            {
                // A disposed socket is reported as not connected but keeps its reference; the next
                // OpenPort replaces it.
                isOutTime = true;
                return false;
            }
            finally
            {
                if (!isOutTime)
                    currentSocket.Blocking = blockState;
            }
            return true;
        }

        public void OpenPort()
        {
            // A live existing socket is reused, which makes a second OpenPort on a shared instance
            // do nothing.
            if (currentSocket != null && isContected())
                return;

            currentSocket = null;
            socketexception = null;
            // Each attempt creates a new TCP socket with 5-second send and receive timeouts.
            Socket tmpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            tmpSocket.SendTimeout = 5000;
            tmpSocket.ReceiveTimeout = 5000;
            this.isClosed = false;
            // The connect runs asynchronously so it can be given up after 5 seconds; the callback
            // is empty and EndConnect below raises any connect error.
            IAsyncResult connectResult = tmpSocket.BeginConnect(_ipAddress, _ipPort, new AsyncCallback(CallBackMethod), tmpSocket);
            if (!connectResult.AsyncWaitHandle.WaitOne(5000, false))
            {
                tmpSocket.Close();
                throw new System.Exception("5秒内未能连上打印机");
            }
            try
            {
                // On a connect failure the socket is closed before rethrowing, and currentSocket
                // stays null.
                tmpSocket.EndConnect(connectResult);
            }
            catch
            {
                tmpSocket.Close();
                throw;
            }
            currentSocket = tmpSocket;
            if (tmpSocket.Connected)
            {
                // Success is announced through DataReceived as a text message, not as received
                // data.
                this.SendMsg("连接成功");
            }
            else
            {
                throw new System.Exception("连接上不,不存在4000/9100的端口");
            }

        }

        public void ClosePort()
        {
            // Errors while closing are logged and swallowed; the reference is dropped either way.
            if (currentSocket != null && !this.isClosed)
            {
                this.isClosed = true;
                try
                {
                    currentSocket.Dispose();
                    currentSocket.Close();
                }
                catch (Exception ex)
                {
                    Logger.Error("网口关闭异常", ex, true);
                    EvmetorFileAccess.WriteErrorFile(ex);
                }
                currentSocket = null;
            }
        }

        public int SendCommand(byte[] SendData, ref byte[] ReceiveData, int Overtime)
        {
            // The liveness probe may itself close and clear the socket; either way the call fails
            // with "已断开" before sending.
            if ((currentSocket == null) || (!isContected()))
            {
                throw new Exception("已断开");
            }
            // Send and receive block the calling thread. The receive timeout is Overtime, and the
            // returned count may be smaller than the buffer.
            currentSocket.Send(SendData);
            int accessibleDataLen = 0;
            // The receive timeout set here stays on the socket for later receives.
            currentSocket.ReceiveTimeout = Overtime;
            accessibleDataLen = currentSocket.Receive(ReceiveData);
            return accessibleDataLen;
        }

        public int WriteData(byte[] msg)
        {
            if ((currentSocket == null) || (!isContected()))
            {
                throw new Exception("已断开");
            }
            // Returns the count Socket.Send reports, which the printer's Print compares with the
            // buffer length.
            return currentSocket.Send(msg);
        }
        void SendMsg(string errorstring)
        {
            if (DataReceived != null)
            {
                DataReceived(new DataReceivedEventArgs(errorstring));
            }
        }
        /// <summary>
        /// Left empty: OpenPort waits on the wait handle and calls EndConnect itself.
        /// </summary>
        void CallBackMethod(IAsyncResult asyncresult)
        {
        }
        public byte[] ReceiveData(int Overtime)
        {
            if ((currentSocket == null) || (!isContected()))
                throw new Exception("已断开");
            // Reads at most 1024 bytes in one Receive and trims the array to the received count. A
            // closed peer yields an empty array; a timeout raises SocketException.
            byte[] ReceiveData = new byte[1024];
            int accessibleDataLen = 0;
            currentSocket.ReceiveTimeout = Overtime;
            accessibleDataLen = currentSocket.Receive(ReceiveData);
            Array.Resize(ref ReceiveData, accessibleDataLen);
            return ReceiveData;
        }
        #endregion
        #region IDevInterface 成员
        public event DataReceivedEventHandler DataReceived;
        #endregion

        #region IDev 成员


        public string DevName
        {
            // Address and port are joined without a separator, e.g. "printer" and 9100 give
            // "printer9100".
            get { return _ipAddress + _ipPort.ToString(); }
        }

        public void PrinterData(List<Printer.PirntCommands> 打印指令)
        {
            // Print data goes through WriteData instead; this IDev member is not supported.
            throw new NotSupportedException();
        }
        #endregion
    }
}
