// Stand-in for the cloud's socket server (and, on its own ports, the KZ cashier plug-in's): it
// takes the helpers' connections in the packet format of JalviNo.SocketBase (013), keeps each
// helper under the sign it sends (SetClientKey), answers heartbeats, and carries a call handed to
// it to the helper with that sign (CallClient: a 36-character guid, then the JSON array of
// interface, method and arguments), giving back what the helper answers under that guid.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using JalviNo.SocketBase;

namespace WCT3CloudStandIn
{
    public class SocketServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly ConcurrentDictionary<string, NetworkStream> _clients = new ConcurrentDictionary<string, NetworkStream>();
        private readonly ConcurrentDictionary<string, TaskCompletionSource<string>> _calls = new ConcurrentDictionary<string, TaskCompletionSource<string>>();
        private volatile bool _stopped;

        public SocketServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public event Action<string> Log;

        public void Start()
        {
            _listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "socket accept" }.Start();
        }

        /// <summary>Whether a helper with this sign is connected.</summary>
        public bool IsOnline(string sign)
        {
            return _clients.ContainsKey(sign);
        }

        /// <summary>Waits until a helper with this sign is connected.</summary>
        public bool WaitOnline(string sign, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!IsOnline(sign))
            {
                if (DateTime.Now > end)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        /// <summary>
        /// Sends the call (JSON array: interface name, method name, arguments) to the helper with
        /// this sign and answers what the helper sent back, or a failure text.
        /// </summary>
        public string Call(string sign, string request, int timeoutMilliseconds = 60000)
        {
            NetworkStream stream;
            if (!_clients.TryGetValue(sign, out stream))
                return "[ERR:]助手不在线：" + sign;
            string guid = Guid.NewGuid().ToString();
            var answer = new TaskCompletionSource<string>();
            _calls[guid] = answer;
            try
            {
                Send(stream, CallMethod.CallClient, guid + request);
                if (!answer.Task.Wait(timeoutMilliseconds))
                    return "[ERR:]助手应答超时";
                return answer.Task.Result;
            }
            catch (Exception ex)
            {
                return "[ERR:]" + ex.Message;
            }
            finally
            {
                TaskCompletionSource<string> done;
                _calls.TryRemove(guid, out done);
            }
        }

        private void Accept()
        {
            while (!_stopped)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true, Name = "socket client" }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            string sign = null;
            NetworkStream stream = client.GetStream();
            try
            {
                while (!_stopped)
                {
                    var packet = new BasePackageInfo(stream);
                    switch (packet.CallType)
                    {
                        case CallMethod.Default:
                            return; // the line was closed
                        case CallMethod.CallServer:
                            var data = new CallServerData(packet.Data);
                            if (data.Method == "SetClientKey" && data.Data.Count > 0)
                            {
                                sign = data.Data[0];
                                _clients[sign] = stream;
                                Log?.Invoke("上线：" + sign);
                            }
                            break;
                        case CallMethod.HeartBeat:
                            Send(stream, CallMethod.HeartBeat, "");
                            break;
                        case CallMethod.ClientBack:
                            if (packet.Data.Length >= 36)
                            {
                                TaskCompletionSource<string> answer;
                                if (_calls.TryGetValue(packet.Data.Substring(0, 36), out answer))
                                    answer.TrySetResult(packet.Data.Substring(36));
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log?.Invoke("连接断开：" + sign + " " + ex.Message);
            }
            finally
            {
                NetworkStream current;
                if (sign != null && _clients.TryGetValue(sign, out current) && current == stream)
                {
                    _clients.TryRemove(sign, out current);
                    Log?.Invoke("下线：" + sign);
                }
                client.Close();
            }
        }

        private static void Send(NetworkStream stream, CallMethod method, string data)
        {
            byte[] bytes = new BasePackageInfo(method, data).GetByteData();
            lock (stream)
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        public void Dispose()
        {
            _stopped = true;
            _listener.Stop();
            foreach (var stream in _clients.Values)
            {
                try { stream.Close(); } catch (Exception) { }
            }
            _clients.Clear();
        }
    }
}
