using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using NetMQ;
using NetMQ.Sockets;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.ProcessSocket
{
    public class ZMQResponse
    {

        private ResponseSocket _serverSocket;
        private Task _listenTask;
        public Action<string> MessageProcessAction;
        
        private TimeSpan _timeout = new TimeSpan(0, 0, 3);
        /// <summary>
        /// Starts true so no loop runs before StartListening; it is the only condition that ends
        /// the loop.
        /// </summary>
        private bool _isStopListening = true;


        public int LocalPort { get; private set; }

        public string LocalIP { get; private set; }


        public bool StartListening(int port)
        {
            try
            {
                LocalPort = port;
                LocalIP = GetLocalIp();

                // Releases any previous socket on the port so Bind can reuse it; this also runs
                // when Listening restarts after an error.
                if (_serverSocket != null)
                {
                    try
                    {
                        _serverSocket.Unbind($"tcp://*:{LocalPort}");
                    }
                    catch
                    {
                    }

                    _serverSocket.Close();
                    _serverSocket.Dispose();
                }

                _serverSocket = new ResponseSocket();
                _serverSocket.Bind($"tcp://*:{LocalPort}");

                _isStopListening = false;

                // The loop runs on one task only; when Listening's catch calls StartListening, the
                // running loop continues on the new socket.
                if (_listenTask == null)
                {
                    _listenTask = Task.Factory.StartNew(Listening);
                }

                GLog.Instance.WriteLog("数据同步：开启监听----", GLogEnum.Process);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void StopListening()
        {
            _isStopListening = true;

            try
            {
                // Before any StartListening, _listenTask is null and the resulting exception is
                // swallowed by the catch.
                _listenTask.Wait(_timeout);

                GLog.Instance.WriteLog("数据同步：停止监听----", GLogEnum.Process);
            }
            catch (Exception)
            {
            }
        }

        private void Close()
        {
            try
            {
                if (_serverSocket != null)
                {
                    try
                    {
                        _serverSocket.Unbind($"tcp://*:{LocalPort}");
                    }
                    catch
                    {
                    }

                    _serverSocket.Close();
                    _serverSocket.Dispose();
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // The handler is cleared, so MessageProcessAction must be set again before the
                // next StartListening.
                MessageProcessAction = null;
                LocalIP = null;
                LocalPort = 0;
                _serverSocket = null;
                // Clearing the task lets the next StartListening start a new loop.
                _listenTask = null;

                GC.Collect();
            }
        }

        private void Listening()
        {
            while (!_isStopListening)
            {
                string msg = "";
                try
                {
                    if (!_serverSocket.TryReceiveFrameString(out msg))
                    {
                        Thread.Sleep(100);
                        continue;
                    }
                    // The reply is sent before the message is handled, so a requester's "true"
                    // means the message was received, not that it was processed.
                    _serverSocket.TrySendFrame("true");
                }
                catch (Exception ex)
                {
                    // Binds a fresh socket on the same port and retries; _isStopListening stays
                    // false, so the loop continues.
                    StartListening(LocalPort);
                    GLog.Instance.WriteLog($"数据同步监听出错：{JsonConvert.SerializeObject(ex)}、并StartListening(LocalPort)", GLogEnum.Process);
                    continue;
                }

                if (string.IsNullOrEmpty(msg) || msg == "connect")
                {
                    continue;
                }

                if (MessageProcessAction != null)
                {
                    // BeginInvoke runs the handler on another thread, so the loop does not wait
                    // for it and handler calls can overlap.
                    MessageProcessAction.BeginInvoke(msg, null, null);
                }

                GLog.Instance.WriteLog($"数据同步监听msg：{msg}", GLogEnum.Process);
            }

            Close();
        }

        private string GetLocalIp()
        {
            try
            {
                // Returns the first host address that passes IPCheck, or an empty string if none
                // passes or the lookup throws.
                var ipAddrs = Dns.GetHostAddresses(Dns.GetHostName());

                foreach (var ipAddr in ipAddrs)
                {
                    var ip = ipAddr.ToString();

                    if (IPCheck(ip))
                    {
                        return ip;
                    }
                }

                return "";
            }
            catch (Exception ex)
            {
                return "";
            }
        }


        private bool IPCheck(string IP)
        {
            if (string.IsNullOrEmpty(IP))
            {
                return false;
            }

            if (IP.EndsWith(".1"))
            {
                return false;
            }

            // Matches dotted IPv4 addresses with each octet from 0 to 255 and no leading zeros;
            // IPv6 addresses do not match.
            string num = @"^((?:(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d)))\.){3}(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d))))$";
            return Regex.IsMatch(IP, num);
        }

        public ZMQResponse()
        {
        }
    }
}
