using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 时价菜 (018 CartList.AddItem): the price typed for a current-price dish becomes its retail
    /// price, from which the sale row takes its price; a price that is no number is refused.
    /// </summary>
    public class CurrentPriceTests
    {
        [Fact]
        public void TypedPriceBecomesTheDishPrice()
        {
            var item = new ItemData { ItemName = "Lobster", IsCurrentPrice = "Y" };
            using (var frm = new FrmCurrentPrice { ItemData = item })
            {
                frm.Show();
                frm.txtValue.Text = "abc";
                frm.btnConfirm.PerformClick();
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.Equal(0M, item.PriceData.RetailPrice);

                frm.txtValue.Text = "168.5";
                frm.btnConfirm.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(168.5M, item.PriceData.RetailPrice);
            }
        }
    }
}
