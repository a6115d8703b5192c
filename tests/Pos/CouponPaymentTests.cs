using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 046's coupon payment offers only the member's coupons this order can take: unused, in
    /// their dates, over the minimum spend, and for an item coupon the item on the order; TikTok
    /// cash tickets worth more than the balance are refused before any is written off.
    /// </summary>
    public class CouponPaymentTests
    {
        [Fact]
        public void OnlyCouponsTheOrderCanTakeAreOffered()
        {
            var ext = Assembly.Load("System.Resources.Extensions, Version=8.0.0.0, Culture=neutral, PublicKeyToken=cc7b13ffcd2ddd51");
            ResolveEventHandler resolve = (o, a) => new AssemblyName(a.Name).Name == ext.GetName().Name ? ext : null;
            AppDomain.CurrentDomain.AssemblyResolve += resolve;
            try
            {
                var order = new SaleOrderData { SaleAmount = 80m, ItemList = new List<SaleItemData> { new SaleItemData { ItemId = 5, SaleQuantity = 1 } } };
                Func<long, ECouponType, MemberCoupon> coupon = (id, type) => new MemberCoupon { Id = id, CouponType = type, Status = CouponUseStatus.UnUse, ValidityType = ECouponValidType.FixedDate, ValidBeginDate = DateTime.Today.AddDays(-1), ValidEndDate = DateTime.Today.AddDays(1), Value = 10m, ItemList = new List<CouponItem>() };
                var coupons = new List<MemberCoupon>
                {
                    coupon(1, ECouponType.Amount),
                    coupon(2, ECouponType.Amount),
                    coupon(3, ECouponType.Amount),
                    coupon(4, ECouponType.Amount),
                    coupon(5, ECouponType.SkuPlan),
                    coupon(6, ECouponType.SkuPlan),
                };
                coupons[1].ValidEndDate = DateTime.Today.AddDays(-1);
                coupons[2].MiniConsume = 100m;
                coupons[3].Status = CouponUseStatus.Used;
                coupons[4].ItemList.Add(new CouponItem { ItemId = 5 });
                coupons[5].ItemList.Add(new CouponItem { ItemId = 6 });
                using (var frm = new FrmCouponPayment())
                {
                    Assert.Equal(new long[] { 1, 5 }, frm.CheckUsageCoupon(coupons, order).Select(c => c.Id));
                }
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= resolve;
            }
        }

        [Fact]
        public void TikTokTicketsOverTheBalanceAreNotWrittenOff()
        {
            Func<string, decimal, TikTokCashTicketListData> ticket = (no, worth) => new TikTokCashTicketListData { TicketNo = no, Amount = new TicketAmountInfo { original_amount = worth } };
            using (var frm = new FrmTikTokCashSelect(new List<TikTokCashTicketListData> { ticket("T1", 30m), ticket("T2", 30m) }) { MaxAmount = 50m })
            {
                frm.Show();
                frm.lstTicket.SetItemChecked(0, true);
                frm.lstTicket.SetItemChecked(1, true);
                frm.btnConfirm.PerformClick();
                Assert.Contains("60", frm.lblNote.Text);
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.Equal(0m, frm.PayAmount);
            }
        }
    }
}
