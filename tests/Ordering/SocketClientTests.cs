using System.Net;
using System.Net.Sockets;
using JalviNo.SocketBase;
using JalviNo.SocketClient;
using Xunit;

namespace Enterprise.Tests.Ordering
{
    public interface IEchoService : ISocketServiceBase
    {
        string Echo(string text);
    }

    public class EchoService : IEchoService
    {
        public string Echo(string text)
        {
            return text + "!";
        }
    }

    public class SocketClientTests
    {
        [Fact]
        public void ConnectedClientSendsItsKeyAsACallServerPacket()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var client = new JalviNoClient("1001_02", "isscyms3", "9.0", typeof(SocketClientTests).Assembly, typeof(SocketClientTests).Assembly);
            try
            {
                Assert.True(client.Connect(IPAddress.Loopback, port));
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    server.ReceiveTimeout = 10000;
                    var packet = new BasePackageInfo(server.GetStream());
                    var call = new CallServerData(packet.Data);

                    Assert.Equal(CallMethod.CallServer, packet.CallType);
                    Assert.Equal("SetClientKey", call.Method);
                    Assert.Equal(new[] { "1001_02", "isscyms3", "9.0" }, call.Data);
                }
            }
            finally
            {
                client.CloseClient();
                listener.Stop();
            }
        }
    
        [Fact]
        public void ServerCallRunsTheClientServiceAndIsAnsweredUnderItsGuid()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var client = new JalviNoClient("1001_02", "isscyms3", "9.0", typeof(SocketClientTests).Assembly, typeof(SocketClientTests).Assembly);
            try
            {
                Assert.True(client.Connect(IPAddress.Loopback, port));
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    server.ReceiveTimeout = 10000;
                    var stream = server.GetStream();
                    new BasePackageInfo(stream); // SetClientKey
                    string guid = System.Guid.NewGuid().ToString();
                    byte[] call = new BasePackageInfo(CallMethod.CallClient, guid + "[\"Enterprise.Tests.Ordering.IEchoService\",\"Echo\",\"hi\"]").GetByteData();
                    stream.Write(call, 0, call.Length);

                    var answer = new BasePackageInfo(stream);

                    Assert.Equal(CallMethod.ClientBack, answer.CallType);
                    Assert.Equal(guid + "\"hi!\"", answer.Data);
                }
            }
            finally
            {
                client.CloseClient();
                listener.Stop();
            }
        }

        [Fact]
        public void ClientClosedWhileRetryingAfterTheServerDroppedDoesNotReconnect()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var client = new JalviNoClient("1001_02", "isscyms3", "9.0", typeof(SocketClientTests).Assembly, typeof(SocketClientTests).Assembly);
            TcpListener again = null;
            try
            {
                Assert.True(client.Connect(IPAddress.Loopback, port));
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    new BasePackageInfo(server.GetStream()); // SetClientKey
                    listener.Stop();
                }
                // the line dropped: the client's reconnect is refused and it waits to retry
                System.Threading.Thread.Sleep(1500);
                client.CloseClient();

                again = new TcpListener(IPAddress.Loopback, port);
                again.Start();
                System.Threading.Thread.Sleep(6000);
                Assert.False(again.Pending());
            }
            finally
            {
                client.CloseClient();
                again?.Stop();
            }
        }
    }
}
