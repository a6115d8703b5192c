/*
 * Sends print data to a network printer over a plain IPv4 TCP connection. Open must succeed first:
 * it connects within a two-second limit and keeps the socket that Write sends through and Close
 * shuts down.
 */
using System;
using System.Net.Sockets;
using System.Net;
using MellaFen.Client.PrintDriver.Param;

namespace MellaFen.Client.PrintDriver.Channel
{
    public class SocketChannel : IPrintChannel
    {
        private Socket _soc = null;

        public void Open(ChannelInitParam initParam)
        {

            // Spaces anywhere in the configured address are removed before parsing; a host name
            // instead of a numeric address throws here.
            IPEndPoint serverIpEp = new IPEndPoint(IPAddress.Parse(initParam.Ip.Replace(" ","")), initParam.Port);
            _soc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            var result = _soc.BeginConnect(serverIpEp, null, _soc);
            // Blocks for up to 2000 ms; on timeout the socket is closed and the print is reported
            // as failed.
            var isConnected=result.AsyncWaitHandle.WaitOne(2000);
            if(!isConnected)
            {
                _soc.Close();
                throw new Exception("打印失败，连接网络端口超时");
            }
            // Completes the connect and throws if it ended with an error, such as a refused
            // connection.
            _soc.EndConnect(result);
        }

        /// <summary>
        /// Completes the asynchronous connect; any connect error is swallowed here.
        /// </summary>
        public void ConnectCallbak(IAsyncResult ar)
        {
            try
            {
                var clientSocket = ar.AsyncState as Socket;
                clientSocket.EndConnect(ar);
            }
            catch (Exception)
            {

            }
            
        }

        public void Close()
        {
            if (_soc != null)
            {
                if (_soc.Connected)
                {
                    _soc.Disconnect(true);
                    _soc.Close();
                }
                else
                {
                    _soc.Close();
                }
            }
        }


        public void Write(byte[] byteSend)
        {
            // Throws a null reference error if Open was never called.
            _soc.Send(byteSend, byteSend.Length, SocketFlags.None);
        }
    }
}
