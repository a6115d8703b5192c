using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Xunit;

namespace Enterprise.Tests.Pos
{
    public class SellOffProxyTests
    {
        /// <summary>
        /// A sold-out item with stock left sells while the quantity fits and is over once it does not.
        /// </summary>
        [Fact]
        public void QuantityAboveTheRemainderIsOver()
        {
            var proxy = new SellOffProxy();
            var stock = new SellOffData() { RemainQuantity = 3m };

            Assert.Equal(SaleState.normal, proxy.GetSaleState(stock, 3m));
            Assert.Equal(SaleState.over, proxy.GetSaleState(stock, 4m));
        }

        /// <summary>
        /// Nothing left, or a stop-sale row, blocks the item whatever quantity is asked.
        /// </summary>
        [Fact]
        public void NothingLeftOrStoppedIsDisabled()
        {
            var proxy = new SellOffProxy();

            Assert.Equal(SaleState.disabled, proxy.GetSaleState(new SellOffData() { RemainQuantity = 0m }, 1m));
            Assert.Equal(SaleState.disabled, proxy.GetSaleState(new SellOffData() { RemainQuantity = 5m, IsDisabled = "1" }, 1m));
        }
    }
}
