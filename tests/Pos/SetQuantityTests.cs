using System.Reflection;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.SetQuantity;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's sell-off quantity dialog: Enter takes the typed remainder into the item; text that is
    /// no number keeps the dialog open and the item as it was.
    /// </summary>
    public class SetQuantityTests
    {
        private static void PressEnter(Form _frm)
        {
            MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            onKeyDown.Invoke(_frm, new object[] { new KeyEventArgs(Keys.Return) });
        }

        [Fact]
        public void EnterSetsTheRemainder()
        {
            var data = new SellOffData { ItemName = "宫保鸡丁", RemainQuantity = 10 };
            using (var frm = new FrmSetQuantity(data))
            {
                frm.Show();
                frm.txtRemainQuantity.SetText("3.5");
                PressEnter(frm);
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(3.5m, data.RemainQuantity);
            }
        }

        [Fact]
        public void TextThatIsNoNumberIsRefused()
        {
            var data = new SellOffData { ItemName = "宫保鸡丁", RemainQuantity = 10 };
            using (var frm = new FrmSetQuantity(data))
            {
                frm.Show();
                frm.txtRemainQuantity.SetText("abc");
                PressEnter(frm);
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.Equal(10m, data.RemainQuantity);
            }
        }
    }
}
