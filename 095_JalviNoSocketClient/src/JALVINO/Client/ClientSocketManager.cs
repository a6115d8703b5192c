using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using JalviNo.SocketBase;
using JalviNo.SocketClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SuperSocket.ClientEngine;

namespace JALVINO.Client
{
    /// <summary>
    /// One connection of a program to a socket server, in the packet format of JalviNo.SocketBase:
    /// it sends the program's sign when connected, runs the calls the server sends through the
    /// service container and answers them, keeps a heartbeat, reconnects when the line drops and
    /// reports its online state and a ban by the server.
    /// </summary>
    public class ClientSocketManager : IDisposable
    {
        private const int GuidLength = 36;
        private readonly string _ip;
        private readonly int _port;
        private readonly string _sign;
        private readonly IClientServiceContainer _container;
        private EasyClient _client;
        private Timer _heartBeat;
        private DateTime _lastHeartBeat;
        private bool _closed;

        public ClientSocketManager(string ip, int port, string sign, IClientServiceContainer container)
        {
            _ip = ip;
            _port = port;
            _sign = sign;
            _container = container;
        }

        public string ClientName { get; set; }

        public bool Online { get; private set; }

        public event EventHandler<OnlineStateChangeEventArgs> OnlineStateChanged;

        public event EventHandler<BanEventArgs> ClientBanned;

        /// <summary>
        /// Connects in the background; the state is reported through OnlineStateChanged.
        /// </summary>
        public void Connect()
        {
            _closed = false;
            ThreadPool.QueueUserWorkItem(_ => Open());
        }

        public void Close()
        {
            _closed = true;
            _heartBeat?.Dispose();
            _client?.Close();
        }

        public void Dispose()
        {
            Close();
        }

        private void Open()
        {
            if (_closed)
            {
                return;
            }
            var client = new EasyClient();
            client.Initialize(new JalviNoReceiveFilter(), OnPackage);
            client.Connected += (s, e) =>
            {
                Send(CallMethod.CallServer, new CallServerData("SetClientKey", _sign).Encode());
                SetOnline(true);
            };
            client.Closed += (s, e) =>
            {
                SetOnline(false);
                Reconnect();
            };
            _client = client;
            _lastHeartBeat = DateTime.Now;
            bool connected = false;
            try
            {
                connected = client.ConnectAsync(new IPEndPoint(IPAddress.Parse(_ip), _port)).Result;
            }
            catch (Exception ex)
            {
                SocketLogger.Info("ClientSocketManager connect: " + ex.Message);
            }
            if (!connected)
            {
                SetOnline(false);
                Reconnect();
                return;
            }
            if (_heartBeat == null)
            {
                _heartBeat = new Timer(_ => HeartBeat(), null, 15000, 15000);
            }
        }

        private void Reconnect()
        {
            if (!_closed)
            {
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    Thread.Sleep(5000);
                    if (!_closed && !_client.IsConnected)
                    {
                        Open();
                    }
                });
            }
        }

        private void HeartBeat()
        {
            if (_closed || !_client.IsConnected)
            {
                return;
            }
            if ((DateTime.Now - _lastHeartBeat).TotalSeconds > 35)
            {
                // no answer to two heartbeats: drop the line, Closed reconnects
                _client.Close();
                return;
            }
            Send(CallMethod.CallMethod_HeartBeat_Accept, "");
        }

        private void SetOnline(bool online)
        {
            if (Online == online && online)
            {
                return;
            }
            Online = online;
            OnlineStateChanged?.Invoke(this, new OnlineStateChangeEventArgs(online));
        }

        private void Send(CallMethod method, string data)
        {
            try
            {
                _client.Send(new CommonPackageInfo(method, data, method == CallMethod.DistributeMessage).GetByteData());
            }
            catch (Exception ex)
            {
                SocketLogger.Info("ClientSocketManager send: " + ex.Message);
            }
        }

        private void OnPackage(CommonPackageInfo info)
        {
            switch (info.CallType)
            {
                case CallMethod.CallMethod_Server_Response:
                    string guid = info.Data.Length > GuidLength ? info.Data.Substring(0, GuidLength) : "";
                    string request = info.Data.Substring(guid.Length);
                    Send(CallMethod.DistributeMessage, guid + Call(request));
                    break;
                case CallMethod.CallMethod_HeartBeat_Accept:
                    _lastHeartBeat = DateTime.Now;
                    break;
                case CallMethod.Server_Ban:
                    _closed = true;
                    ClientBanned?.Invoke(this, new BanEventArgs(info.Data));
                    _client.Close();
                    break;
            }
        }

        /// <summary>
        /// Runs one call: a JSON array of interface name, method name and the arguments.
        /// </summary>
        private string Call(string request)
        {
            List<JToken> pars;
            try
            {
                pars = JsonConvert.DeserializeObject<List<JToken>>(request);
            }
            catch (Exception ex)
            {
                return "[ERR:]" + ex.Message;
            }
            if (pars == null || pars.Count < 2)
            {
                return "[ERR]参数错误，缺少关键参数";
            }
            object result = _container.GetServiceResult(pars[0].Value<string>(), pars[1].Value<string>(), pars.Skip(2).ToArray());
            if (result == null)
            {
                return "[CR_NULL]";
            }
            return result as string ?? JsonConvert.SerializeObject(result);
        }
    }
}
