/*
 * Client-side socket package, built either from a call type and string data (optionally gzipped)
 * or by reading a stream; all work is done by BasePackageInfo.
 */
using System.IO;
using JalviNo.SocketBase;
using SuperSocket.ProtoBase;

namespace JalviNo.SocketClient
{
    /// <summary>
    /// 客户端与服务端交互的统一封包与拆包类
    /// </summary>
    public class CommonPackageInfo : BasePackageInfo, IPackageInfo
    {
        public CommonPackageInfo(CallMethod callType,string data,bool useGZip = false) : base(callType,data,useGZip)
        {

        }

        public CommonPackageInfo(Stream data) : base(data)
        {

        }
    }
}
