using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's current-price dialog (a 时价 dish added to the cart): the typed price becomes the
    /// dish's retail price, which the new sale line takes; text that is no number is refused.
    /// </summary>
    public class CurrentPriceTests
    {
        [Fact]
        public void TypedPriceBecomesTheRetailPrice()
        {
            var item = new ItemData { ItemName = "清蒸鲈鱼", IsCurrentPrice = "Y" };
            using (var frm = new FrmCurrentPrice { ItemData = item })
            {
                frm.Show();
                frm.txtPrice.Text = "88.5";
                frm.btnConfirm.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(88.5m, frm.ItemData.PriceData.RetailPrice);
            }
        }

        [Fact]
        public void TextThatIsNoNumberIsRefused()
        {
            var item = new ItemData { ItemName = "清蒸鲈鱼", IsCurrentPrice = "Y" };
            item.PriceData.RetailPrice = 60m;
            using (var frm = new FrmCurrentPrice { ItemData = item })
            {
                frm.Show();
                frm.txtPrice.Text = "abc";
                frm.btnConfirm.PerformClick();
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.Equal(60m, item.PriceData.RetailPrice);
                Assert.False(string.IsNullOrEmpty(frm.Note));
            }
        }
    }
}
