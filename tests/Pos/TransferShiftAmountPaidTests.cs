using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's handover amount dialog (shift handover with the CheckMoney grant): a typed amount is
    /// taken with its memo; text that is no number keeps the dialog open with a note.
    /// </summary>
    public class TransferShiftAmountPaidTests
    {
        [Fact]
        public void AmountAndMemoAreTaken()
        {
            using (var frm = new FrmAmountPaid())
            {
                frm.Show();
                frm.txtAmount.Text = "1250.5";
                frm.txtMemo.Text = "备用金 200";
                frm.btnConfirm.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(1250.5m, frm.OperAmountPaid);
                Assert.Equal("备用金 200", frm.Memo);
            }
        }

        [Fact]
        public void TextThatIsNoNumberIsRefused()
        {
            using (var frm = new FrmAmountPaid())
            {
                frm.Show();
                frm.txtAmount.Text = "abc";
                frm.btnConfirm.PerformClick();
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.False(string.IsNullOrEmpty(frm.Note));
            }
        }
    }
}
