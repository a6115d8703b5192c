using System.IO;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Hardware.Balance;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 035's serial scale (GPosScale) set up from the till's saved scale setting.
    /// </summary>
    public class ScaleInitTests
    {
        // The saved scale and its port settings reach the scale driver; with no scale on the
        // port no weight is read. Without a scale set the set-up refuses.
        [Fact]
        public void ScaleSettingReachesTheDriver()
        {
            var enviroument = ClientConfig.Current.Enviroument;
            string oldFile = enviroument.ConfigFile;
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Configuration></Configuration>");
            try
            {
                enviroument.ConfigFile = file;
                string msg = string.Empty;
                Assert.False(GPosScale.InitScale(ref msg));
                Assert.Equal("未设置计价秤！", msg);

                ClientConfig.Current.SaveLocalSetting(new ScaleSetting { Scale = "顶尖(PS1X)", ScalePort = "COM7", Scalebond = "9600", Scalecheck = "N" });
                msg = string.Empty;
                Assert.True(GPosScale.InitScale(ref msg));
                Assert.Equal(string.Empty, msg);
                Assert.Equal(BalanceType.PS1X, BalanceFatory.Balance);
                Assert.Equal("COM7", BalanceFatory.PrinterPort);
                Assert.Equal(9600, BalanceFatory.BaudRate);
                Assert.Equal('N', BalanceFatory.Cparity);
                Assert.True(BalanceFatory.IsDisplayWgt);

                decimal weight = 1.5M;
                Assert.False(GPosScale.GetWeight(ref weight));
            }
            finally
            {
                enviroument.ConfigFile = oldFile;
                File.Delete(file);
            }
        }
    }
}
