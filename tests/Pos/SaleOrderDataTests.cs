using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Xunit;

namespace Enterprise.Tests.Pos
{
    public class SaleOrderDataTests
    {
        /// <summary>
        /// The paid amount of an order sums its payment lines and leaves rounding lines out.
        /// </summary>
        [Fact]
        public void PayAmountSumsPaymentLinesButNotRounding()
        {
            var order = new SaleOrderData()
            {
                PayList = new List<PayItemData>()
                {
                    new PayItemData() { PayAction = PayAction.Pay, PayAmount = 60m },
                    new PayItemData() { PayAction = PayAction.Pay, PayAmount = 40m },
                    new PayItemData() { PayAction = PayAction.Round, PayAmount = 0.5m },
                },
            };

            Assert.Equal(100m, order.PayAmount);
        }

        /// <summary>
        /// A deposit paid with a card counts, and stays in the pay list, when a deposit without
        /// a card comes before it.
        /// </summary>
        [Fact]
        public void PayAmountKeepsACardedDepositAfterAnUncardedOne()
        {
            var order = new SaleOrderData()
            {
                PayList = new List<PayItemData>()
                {
                    new PayItemData() { PayAction = PayAction.Pay, PayAmount = 50m },
                    new PayItemData() { PayAction = PayAction.Pay, PayAmount = 20m, IsDeposit = true },
                    new PayItemData() { PayAction = PayAction.Pay, PayAmount = 100m, IsDeposit = true, PayCardNo = "A001" },
                },
            };

            Assert.Equal(170m, order.PayAmount);
            Assert.Equal(3, order.PayList.Count);
        }

        /// <summary>
        /// An order's source text is the remark of its FromType, also for a source that other
        /// names share.
        /// </summary>
        [Fact]
        public void SourceTextIsTheRemarkOfTheSource()
        {
            var order = new SaleOrderData() { FromType = OrderFromType.Desk };

            Assert.Equal("营业", order.FromTypeStr);
        }

        /// <summary>
        /// A bill of the cloud bill list keeps its customer's name, and its consumer count
        /// becomes the order's.
        /// </summary>
        [Fact]
        public void BillListKeepsCustomerNameAndConsumerCount()
        {
            string json = @"{""Bills"":[{""HexId"":""1f"",""ClientCode"":""01"",""BillNo"":""B001"",""SaleMoney"":""88"",
                ""CardNo"":"""",""DiscountType"":""0"",""SaleWay"":""0"",""OperatorCode"":""1001"",""Memo"":"""",
                ""CusName"":""张三"",""CusPhone"":""13800000000"",""CustNum"":""3"",""OperDate"":""2024-05-01 12:00:00"",
                ""SourceBillNo"":"""",""ReturnReason"":"""",""MobileOrderStatus"":""0"",""PayStatus"":""0"",
                ""PayFlows"":[],""FromType"":""0"",""SaleStatus"":""0""}]}";
            var bills = new List<SaleOrderData>();

            new Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData.SaleOrderService().DeserializeBills(bills, json);

            Assert.Equal("张三", bills[0].CustomerInfo.CustomerName);
            Assert.Equal(3, bills[0].ConsumerCount);
        }
    }
}
