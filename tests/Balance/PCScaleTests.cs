using System;
using System.IO;
using System.Text;
using EVMETOR.Balance;
using Xunit;

namespace Enterprise.Tests.Balance
{
    /// <summary>
    /// 034's PC scales as the tills open them: the model, port and options named in scale.ini.
    /// </summary>
    public class PCScaleTests
    {
        private static string WriteIni(string _body)
        {
            string path = Path.Combine(Path.GetTempPath(), "scale-" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(path, "[scale]\n" + _body, Encoding.Default);
            return path;
        }

        [Fact]
        public void ScaleIniPicksTheModelAndPortAndAFailedPortGivesNoWeight()
        {
            string ini = WriteIni("model=evmetorzq\nport=/dev/no-such-scale\nbaudrate=4800\nprinter=1\ncashbox=0\n");
            try
            {
                EvmetorBalanceFatory.iniPath = ini;
                EvmetorBalanceFatory factory = new EvmetorBalanceFatory();
                Assert.IsType<EvmetorZQ>(factory.Balance);
                Assert.Equal("/dev/no-such-scale", factory.Balance.PortName);
                Assert.Equal(4800, factory.Balance.BitRate);
                Assert.True(factory.IsPCPrinter);
                Assert.False(factory.IsPCCashBox);

                factory.Init();
                Assert.False(factory.GetWeight()._isSuecess);
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public void UnknownModelLeavesTheTillWithoutAScale()
        {
            string ini = WriteIni("model=NoSuchScale\nport=/dev/null\nprinter=1\n");
            try
            {
                EvmetorBalanceFatory.iniPath = ini;
                EvmetorBalanceFatory factory = new EvmetorBalanceFatory();
                Assert.Null(factory.Balance);
                Assert.False(factory.IsPCPrinter);
                Assert.False(factory.GetWeight()._isSuecess);
                Assert.Equal(-1, factory.SetZero());
            }
            finally
            {
                File.Delete(ini);
            }
        }
    }
}
