using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 046's number and discount input dialogs (quantity, price, waiver and discount entry of the
    /// sale and pay screens): values outside the range or with too many decimals are refused.
    /// </summary>
    public class InputDialogTests
    {
        [Fact]
        public void NumericInputKeepsToItsRangeAndDecimals()
        {
            using (var frm = new FrmInputNumeric { Prompt = "请输入退菜数量", MinValue = 0.00001M, MaxValue = 3M, DecimalPlace = 2 })
            {
                frm.Show();
                frm.txtValue.Text = "4";
                frm.btnConfirm.PerformClick();
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.Contains("3", frm.lblNote.Text);

                frm.txtValue.Text = "1.255";
                frm.btnConfirm.PerformClick();
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);

                frm.txtValue.Text = "2.5";
                frm.btnConfirm.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(2.5M, frm.Value);
            }
        }

        [Fact]
        public void DiscountInputRefusesARateOverAHundred()
        {
            using (var frm = new FrmInputDiscount("整单折扣"))
            {
                frm.Show();
                frm.txtValue.Text = "120";
                frm.btnConfirm.PerformClick();
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);

                frm.rbAmount.Checked = true;
                frm.btnConfirm.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(DiscountMode.Amount, frm.DiscountMode);
                Assert.Equal(120M, frm.Value);
            }
        }
    }
}
