using System.Collections.Generic;
using System.Linq;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using EVMETOR.Middleware.Models.Vip;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 035's checkout receipt (PrintPaper): the member block of a paid bill.
    /// </summary>
    public class ReceiptMemberTests
    {
        // The member's name and card number print masked, the number by the bill setting's
        // hidden-digit count.
        [Fact]
        public void MemberPrintsMasked()
        {
            var setting = new BillSettingModel { DelTelNo = "4" };
            var order = new OrderMasterModel
            {
                Tables = new List<OrderTableModel> { new OrderTableModel { TableNo = "A01", OrderDishes = new List<OrderDishModel>() } }
            };
            var checkout = new CheckoutMasterModel
            {
                VipMember = new VipMemberModel { Memberno = "13812345678", Member = "张三丰" },
                Details = new List<CheckoutDetailModel>()
            };

            var lines = new PrintPaper(new EVMETOR.Hardware.Printer.PosPrint(), setting).PrintOrderDishDetail(order, checkout, new List<OrderDishModel>(), new PrintFooterModel())
                .Select(p => p.PrtSrt).ToList();

            Assert.Contains(lines, l => l.Contains("会员卡号:138****5678"));
            Assert.Contains(lines, l => l.Contains("会员:张**"));
        }

        // With member savings shown, a paid bill's receipt made without its order still prints
        // the member.
        [Fact]
        public void MemberPrintsWithoutOrderWhenSavingsShown()
        {
            var setting = new BillSettingModel { DelTelNo = "4", ShowMemberYH = true };
            var checkout = new CheckoutMasterModel
            {
                VipMember = new VipMemberModel { Memberno = "13812345678", Member = "张三丰" },
                Details = new List<CheckoutDetailModel>()
            };

            var lines = new PrintPaper(new EVMETOR.Hardware.Printer.PosPrint(), setting).PrintOrderDishDetail(null, checkout, new List<OrderDishModel>(), new PrintFooterModel())
                .Select(p => p.PrtSrt).ToList();

            Assert.Contains(lines, l => l.Contains("会员卡号:138****5678"));
        }
    }
}
