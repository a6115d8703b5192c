using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's price scale: the scale name the settings page saves (PricingscaleName) is turned back
    /// into the driver that the weighing reads with (BalanceOper, FrmWeigh).
    /// </summary>
    public class PriceScaleTests
    {
        [Fact]
        public void EveryScaleNameOfTheSettingsListPicksThatDriver()
        {
            var names = BalanceProxy.GetName();
            Assert.Equal("NONE", names[0]);
            Assert.Null(BalanceProxy.GetBll(BalanceProxy.GetEnums("NONE")));
            foreach (var name in names.Skip(1))
            {
                Assert.Equal(name, BalanceProxy.GetBll(BalanceProxy.GetEnums(name)).GetName());
            }
        }
    }
}
