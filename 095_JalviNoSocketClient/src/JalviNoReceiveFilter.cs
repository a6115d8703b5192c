/*
 * Splits SuperSocket's received bytes into packages. Each Filter call parses one CommonPackageInfo
 * from the start of the buffered data and reports how many bytes are left over, so SuperSocket can
 * feed them back for the next package.
 */
using SuperSocket.ProtoBase;

namespace JalviNo.SocketClient
{
    /// <summary>
    /// Socket通信接收数据过滤器
    /// </summary>
    public class JalviNoReceiveFilter : IReceiveFilter<CommonPackageInfo>
    {
        public CommonPackageInfo Filter(BufferList data, out int rest)
        {
            rest = 0;
            BufferStream stream = new BufferStream();
            stream.Initialize(data);

            int total = data.Total;


            var package = new CommonPackageInfo(stream);
            // The stream position after parsing is taken as the package length; with 120 bytes
            // buffered and 100 consumed, rest is 20.
            int packageLen = (int)stream.Position;
           
            if (total >= packageLen)
            {
                rest = total - packageLen;
                return package;
            }
            else
            {                
                SocketLogger.Info("Filter Error total < packageLen");
                return null;
            }
        }

        public IReceiveFilter<CommonPackageInfo> NextReceiveFilter { get; protected set; }
        public FilterState State { get; protected set; }


        public void Reset()
        {
            NextReceiveFilter = null;
            State = FilterState.Normal;
        }
    }
}
