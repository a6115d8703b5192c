/*
 * Sends print data to a device over IPv4 TCP. Open connects with a 5 second limit and stores the
 * socket that both Write overloads and Close use, so Open must succeed before any write.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Channel
{
	/// <summary>
	/// SocketChannel 的摘要说明。
	/// </summary>
	public class SocketChannel : IPrintChannel
    {
       #region  连接socket超时设置
        
        Socket _soc;

        public SocketChannel()
        {
        }

        /// <summary>
        /// Completes an asynchronous connect for the socket passed in AsyncState and drops any
        /// error.
        /// </summary>
        public void ConnectCallbak(IAsyncResult ar)
        {
            try
            {
                Socket soc = ar.AsyncState as Socket;
                if (soc != null)
                {
                    soc.EndConnect(ar);
                }
            }
            catch (Exception)
            {
            }
        }

        public void Open(ChannelInitParam initParam)
        {
            IPEndPoint point = new IPEndPoint(!string.IsNullOrWhiteSpace(initParam.Ip) ? IPAddress.Parse(initParam.Ip.Replace(" ", "")) : IPAddress.Parse("127.0.0.1"), initParam.Port);
            _soc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            //使用异步进行连接（解决端口连接超时问题）
            var result = _soc.BeginConnect(point, null, null);
            if (!result.AsyncWaitHandle.WaitOne(5000))
            {
                _soc.Close();
                throw new Exception("连接网络端口超时");
            }
            // EndConnect throws if the connection attempt itself failed.
            _soc.EndConnect(result);
        }

        public void Close()
		{
			if(_soc!=null)
			{
                if (_soc.Connected)
                {
                    // A connected socket is disconnected first; both paths close it.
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
			_soc.Send(byteSend, byteSend.Length, SocketFlags.None);			
        }

        public int Write(byte[] byteSend, ref byte[] receiveData)
        {
            _soc.Send(byteSend, byteSend.Length, SocketFlags.None);
            // The reply is waited for at most 10 seconds before Receive throws; receiveData must
            // already be allocated, and the return value is how many of its bytes were filled.
            _soc.ReceiveTimeout = 10000;
            return _soc.Receive(receiveData);
        }
        #endregion
    }
}
