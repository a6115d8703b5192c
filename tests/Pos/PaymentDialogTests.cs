using System;
using System.Reflection;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 046's payment and input dialogs: the custom payment refuses more than the order's balance,
    /// and the handwriting pad returns the typed name with a refused quantity falling back to 1.
    /// </summary>
    public class PaymentDialogTests
    {
        [Fact]
        public void CustomPaymentRefusesMoreThanTheBalance()
        {
            using (var frm = new FrmNewCustom { PayModeCode = "ZDY", MaxAmount = 85.5m })
            {
                frm.Show();
                Assert.Equal("85.5", frm.txtPayAmount.Text);

                frm.txtPayAmount.Text = "90";
                frm.btnConfirm.PerformClick();
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.Equal(0m, frm.PayAmount);
                Assert.Contains("85.5", frm.lblNote.Text);

                frm.txtPayAmount.Text = "50";
                frm.txtTradeNo.Text = "T001";
                frm.btnConfirm.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(50m, frm.PayAmount);
                Assert.Equal("T001", frm.TradeNo);
            }
        }

        [Fact]
        public void HandwritingPadReturnsTheTypedName()
        {
            using (var frm = new FrmEtfHand())
            {
                frm.Show();
                Func<string, Control> field = n => (Control)typeof(FrmEtfHand).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                field("txtValue").Text = "张三";
                field("txtQty").Text = "abc";
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field("btnOk"), new object[] { EventArgs.Empty });
                Assert.Equal("张三", frm.HandValue);
                Assert.Equal(1m, frm.QtyValue);
            }
        }
    }
}
