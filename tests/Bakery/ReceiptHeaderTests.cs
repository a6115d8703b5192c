using System.Collections.Generic;
using EVMETOR.Hardware.Printer;
using EVMETOR.Renbenor.Device;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// 030's receipt layout (PrintPaper): a header pair shares one line when it fits the paper.
    /// </summary>
    public class ReceiptHeaderTests
    {
        [Fact]
        public void HeaderPairThatFitsSharesOneLinePaddedToThePaperWidth()
        {
            PrintInfo.PrtLen = 32;
            var lines = new List<PrintString>();

            new PrintPaper(null).PrintHeaderDetail(lines, " No:0001 ", "Cashier:01");

            Assert.Single(lines);
            Assert.Equal("No:0001" + new string(' ', 15) + "Cashier:01", lines[0].PrtSrt);
        }

        [Fact]
        public void HeaderPairThatFillsThePaperGoesOnTwoLines()
        {
            PrintInfo.PrtLen = 32;
            var lines = new List<PrintString>();

            new PrintPaper(null).PrintHeaderDetail(lines, new string('L', 20), new string('R', 12));

            Assert.Equal(new[] { new string('L', 20), new string('R', 12) }, lines.ConvertAll(l => l.PrtSrt));
        }
    }
}
