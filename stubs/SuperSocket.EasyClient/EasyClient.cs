// Stand-in for SuperSocket's EasyClient (not in the served SuperSocket.ClientEngine.Core 0.9.0):
// a TCP client on the package's AsyncTcpSession that cuts received bytes into packages with a
// receive filter and hands each package to a handler.
using System;
using System.Net;
using System.Threading.Tasks;
using SuperSocket.ProtoBase;

namespace SuperSocket.ClientEngine
{
    public class EasyClient
    {
        private AsyncTcpSession _session;
        private Action<byte[], int, int> _receive;
        private TaskCompletionSource<bool> _connecting;

        public int ReceiveBufferSize { get; set; }

        public bool IsConnected
        {
            get { return _session != null && _session.IsConnected; }
        }

        public event EventHandler Connected;
        public event EventHandler Closed;
        public event EventHandler<ErrorEventArgs> Error;

        /// <summary>
        /// Sets the filter that cuts the received bytes into packages and the handler of each
        /// package; bytes that do not yet make a whole package wait for the next ones.
        /// </summary>
        public void Initialize<TPackageInfo>(IReceiveFilter<TPackageInfo> receiveFilter, Action<TPackageInfo> handler)
            where TPackageInfo : IPackageInfo
        {
            var pending = new BufferList();
            _receive = (data, offset, length) =>
            {
                byte[] copy = new byte[length];
                Buffer.BlockCopy(data, offset, copy, 0, length);
                pending.Add(new ArraySegment<byte>(copy));
                while (pending.Total > 0)
                {
                    TPackageInfo package;
                    int rest;
                    try
                    {
                        package = receiveFilter.Filter(pending, out rest);
                    }
                    catch (Exception)
                    {
                        return; // not a whole package yet
                    }
                    if (package == null)
                    {
                        return;
                    }
                    byte[] left = new byte[rest];
                    var all = new BufferStream();
                    all.Initialize(pending);
                    all.Position = pending.Total - rest;
                    all.Read(left, 0, rest);
                    pending.Clear();
                    if (rest > 0)
                    {
                        pending.Add(new ArraySegment<byte>(left));
                    }
                    receiveFilter.Reset();
                    handler(package);
                }
            };
        }

        public Task<bool> ConnectAsync(EndPoint remoteEndPoint)
        {
            var done = new TaskCompletionSource<bool>();
            _connecting = done;
            var session = new AsyncTcpSession();
            if (ReceiveBufferSize > 0)
            {
                session.ReceiveBufferSize = ReceiveBufferSize;
            }
            session.Connected += (s, e) =>
            {
                done.TrySetResult(true);
                Connected?.Invoke(this, EventArgs.Empty);
            };
            session.Error += (s, e) =>
            {
                done.TrySetResult(false);
                Error?.Invoke(this, e);
            };
            session.Closed += (s, e) =>
            {
                done.TrySetResult(false);
                Closed?.Invoke(this, EventArgs.Empty);
            };
            session.DataReceived += (s, e) => _receive?.Invoke(e.Data, e.Offset, e.Length);
            _session = session;
            session.Connect(remoteEndPoint);
            return done.Task;
        }

        public void Send(byte[] data)
        {
            _session.Send(new ArraySegment<byte>(data));
        }

        /// <summary>
        /// Closes the connection; a connect still under way ends as failed.
        /// </summary>
        public void Close()
        {
            _session?.Close();
            _connecting?.TrySetResult(false);
        }
    }
}
