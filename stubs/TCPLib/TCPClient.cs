// Small replacement for the terminal vendor's TCPLib.TCPClient (the library is not served): a TCP
// client to the payment terminal service that bank adapter 086 connects to, sends its request
// bytes through and polls serverMessage for the reply (the text received so far, GB2312).
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TCPLib
{
    public class TCPClient
    {
        private readonly string _host;
        private readonly int _port;
        private readonly StringBuilder _received = new StringBuilder();
        private TcpClient _client;

        public TCPClient(string host, int port)
        {
            _host = host;
            _port = port;
        }

        /// <summary>
        /// 收到的服务端消息（尚未收到时为空串）
        /// </summary>
        public string serverMessage
        {
            get
            {
                lock (_received)
                {
                    return _received.ToString();
                }
            }
        }

        public void ConnectToServer()
        {
            _client = new TcpClient();
            _client.Connect(_host, _port);
            new Thread(Receive) { IsBackground = true }.Start();
        }

        public void SendMessage(byte[] data)
        {
            _client.GetStream().Write(data, 0, data.Length);
        }

        private void Receive()
        {
            Encoding encoding = Encoding.GetEncoding("GB2312");
            byte[] buffer = new byte[4096];
            try
            {
                NetworkStream stream = _client.GetStream();
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (_received)
                    {
                        _received.Append(encoding.GetString(buffer, 0, count));
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
