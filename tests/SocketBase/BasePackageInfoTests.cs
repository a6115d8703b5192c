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

        private class OneByteAReadStream : MemoryStream
        {
            public OneByteAReadStream(byte[] bytes) : base(bytes) { }

            public override int Read(byte[] buffer, int offset, int count)
            {
                return base.Read(buffer, offset, System.Math.Min(count, 1));
            }
        }

        // A network stream may hand a packet over in several segments.
        [Fact]
        public void PacketArrivingInSmallSegmentsIsReadWhole()
        {
            var sent = new BasePackageInfo(CallMethod.CallServer, "{\"table\":\"A12\"}");

            var received = new BasePackageInfo(new OneByteAReadStream(sent.GetByteData()));

            Assert.Equal(sent.Data, received.Data);
        }

        [Fact]
        public void CallWithAnEmptyValueKeepsItsValuesInPlace()
        {
            var call = new CallServerData(new CallServerData("GetBillNo", "", "1").Encode());

            Assert.Equal("GetBillNo", call.Method);
            Assert.Equal(new[] { "", "1" }, call.Data);
        }
    }
}
