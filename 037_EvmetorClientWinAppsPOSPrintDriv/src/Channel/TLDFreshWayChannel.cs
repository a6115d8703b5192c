// Stand-in for the channel of the Toledo all-in-one printer (a device whose SDK can't be had
// here): it keeps what the driver writes between Open and Close, so the driver's code runs.
using System.IO;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Channel
{
    public class TLDFreshWayChannel : BaseYTJChannel
    {
        private MemoryStream m_buffer;

        public override void Open(ChannelInitParam initParam)
        {
            m_buffer = new MemoryStream();
        }

        public override void Close()
        {
            m_buffer = null;
        }

        public override void Write(byte[] byteSend)
        {
            m_buffer.Write(byteSend, 0, byteSend.Length);
        }
    }
}
