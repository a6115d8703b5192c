using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Odd;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Xunit;

namespace Enterprise.Tests.Pos
{
    public class OddFaceTests
    {
        /// <summary>
        /// With the "cut to the jiao" rule a sale of 12.37 is charged 12.30 and 0.07 is rounded off;
        /// an earlier automatic rounding line is dropped first.
        /// </summary>
        [Fact]
        public void CutToJiaoRoundsOffTheCents()
        {
            SystemParmProxy.Npgsysparm = new Dictionary<string, string> { { "SmallChangeRound", "1" } };
            var order = new SaleOrderData()
            {
                SaleType = OrderType.SALE,
                SaleAmount = 12.37m,
                PayList = new List<PayItemData>() { new PayItemData() { PayAction = PayAction.ODD, PayAmount = 0.07m } },
            };

            Assert.Equal(0.07m, OddFace.TrimOdd(order));
            Assert.Equal(12.30m, order.SaleAmount);
            Assert.Empty(order.PayList);
        }

        /// <summary>
        /// A rounding the cashier entered by hand stays, and no automatic rounding is made.
        /// </summary>
        [Fact]
        public void ManualRoundingIsKept()
        {
            SystemParmProxy.Npgsysparm = new Dictionary<string, string> { { "SmallChangeRound", "1" } };
            var order = new SaleOrderData()
            {
                SaleType = OrderType.SALE,
                SaleAmount = 12.37m,
                PayList = new List<PayItemData>() { new PayItemData() { PayAction = PayAction.ODD, PayAmount = 0.37m, Memo = "手动抹零" } },
            };

            Assert.Equal(0m, OddFace.TrimOdd(order));
            Assert.Equal(12.37m, order.SaleAmount);
            Assert.Single(order.PayList);
        }
    }
}
