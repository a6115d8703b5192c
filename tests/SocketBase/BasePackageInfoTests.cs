using System.IO;
using System.Linq;
using JalviNo.SocketBase;
using Xunit;

namespace Enterprise.Tests.SocketBase
{
    public class BasePackageInfoTests
    {
        [Fact]
        public void GzippedPacketIsReadBackFromAStreamWithLeadingNoise()
        {
            var sent = new BasePackageInfo(CallMethod.CallServer, "{\"table\":\"A12\",\"菜品\":\"宫保鸡丁\"}", true);
            byte[] bytes = new byte[] { 1, 2, 3 }.Concat(sent.GetByteData()).ToArray();

            var received = new BasePackageInfo(new MemoryStream(bytes));

            Assert.Equal(CallMethod.CallServer, received.CallType);
            Assert.Equal(sent.Data, received.Data);
        }

        [Fact]
        public void StreamWithoutSplitMarkGivesDefaultCall()
        {
            var received = new BasePackageInfo(new MemoryStream(new byte[] { 5, 23, 7, 9 }));

            Assert.Equal(CallMethod.Default, received.CallType);
        }
    }
}
