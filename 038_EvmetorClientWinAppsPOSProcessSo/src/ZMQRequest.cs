/*
 * Sends string requests to a NetMQ response socket over TCP and counts the reply "true" as
 * success. Connect replaces any existing socket with one aimed at ip:port and sends a "connect"
 * handshake through SendMessage. A send timeout, a receive timeout or an exception sets
 * _hasException, and the next SendMessage rebuilds the socket before it sends. A request socket
 * must strictly alternate sending and receiving, so this rebuild is what lets it send again after
 * a missed reply. Close releases the socket and clears the stored address.
 */
using System;
using NetMQ;
using NetMQ.Sockets;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.ProcessSocket
{
    public class ZMQRequest
    {
        private RequestSocket _clientSocket;
        /// <summary>
        /// This three-second limit applies to both the send and the receive in SendMessage.
        /// </summary>
        private TimeSpan _timeout = new TimeSpan(0, 0, 3);

        /// <summary>
        /// Set after a failed exchange; SendMessage checks it and recreates the socket before
        /// sending.
        /// </summary>
        private bool _hasException;

        public string ServerIp { get; private set; }

        public int ServerPort { get; private set; }

        public bool Connect(string ip, int port)
        {
            try
            {
                ServerIp = ip;
                ServerPort = port;

                if (_clientSocket != null)
                {
                    try
                    {
                        // Errors from disconnecting the endpoint are ignored, so the old socket is
                        // still closed and disposed.
                        _clientSocket.Disconnect($"tcp://{ServerIp}:{ServerPort}");
                    }
                    catch
                    {
                    }

                    _clientSocket.Close();
                    _clientSocket.Dispose();
                }

                _clientSocket = new RequestSocket();
                _clientSocket.Connect($"tcp://{ServerIp}:{ServerPort}");
                _hasException = false;

                // Returns true only if the server answers the handshake with "true" within the
                // timeouts.
                var res= SendMessage("connect");

                return res;
            }
            catch (Exception ex)
            {
                _hasException = true;
                return false;
            }
        }

        public void Close()
        {
            try
            {
                if (_clientSocket != null)
                {
                    try
                    {
                        _clientSocket.Disconnect($"tcp://{ServerIp}:{ServerPort}");
                    }
                    catch
                    {
                    }

                    _clientSocket.Close();
                    _clientSocket.Dispose();
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                ServerIp = null;
                ServerPort = 0;
                _clientSocket = null;
                GC.Collect();
            }
        }

        public bool SendMessage(string msg)
        {
            try
            {
                if (string.IsNullOrEmpty(msg))
                {
                    // An empty message counts as success without touching the socket.
                    return true;
                }

                // Before Connect the socket is null, so this path throws; the outer catch then
                // returns false.
                if (_hasException)
                {
                    try
                    {
                        _clientSocket.Disconnect($"tcp://{ServerIp}:{ServerPort}");
                    }
                    catch
                    {
                    }

                    _clientSocket.Close();
                    _clientSocket.Dispose();

                    _clientSocket = new RequestSocket();
                    _clientSocket.Connect($"tcp://{ServerIp}:{ServerPort}");

                    _hasException = false;
                }

                if (!_clientSocket.TrySendFrame(_timeout, msg))
                {
                    _hasException = true;
                    return false;
                }

                string result;
                if (!_clientSocket.TryReceiveFrameString(_timeout,out result))
                {
                    // Logs the message that got no reply before marking the socket for rebuild.
                    GLog.Instance.WriteLog($"接收响应超时：{msg}", GLogEnum.Error);
                    _hasException = true;
                    return false;
                }

                // A reply other than exactly "true" returns false but leaves _hasException clear,
                // because the send/receive cycle finished normally.
                return result == "true";
            }
            catch (Exception)
            {
                _hasException = true;
                return false;
            }
        }
    }
}
