using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.UnionPay;
using Xunit;

namespace Enterprise.Tests.Payments
{
    /// <summary>
    /// Card-terminal adapters that ask the cashier for the pay mode (FrmBankchoose158, and
    /// FrmBankchoose153 with its wallet chooser) before they build the terminal request. The
    /// terminal library is not had here, so a request ends at the library call; the request the
    /// adapter built is in its day log.
    /// </summary>
    public class BankChooserTests : IDisposable
    {
        private readonly string _saved;

        public BankChooserTests()
        {
            _saved = File.Exists(BankSetting.FilePath) ? File.ReadAllText(BankSetting.FilePath) : null;
        }

        public void Dispose()
        {
            if (_saved == null)
                File.Delete(BankSetting.FilePath);
            else
                File.WriteAllText(BankSetting.FilePath, _saved);
        }

        private static string LogPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "UnionPay_" + DateTime.Now.ToString("yyyyMMdd") + ".log"); }
        }

        /// <summary>
        /// Sends the request through the Bank facade while a timer answers the dialogs it opens,
        /// one answer per dialog, in order: "mode/code" picks that mode of a chooser (typing the
        /// code), "close" closes a message box.
        /// </summary>
        private static BankParm Send(string bankCode, BankParm parm, params string[] answers)
        {
            new BankSetting { BankCode = bankCode }.Save();
            int next = 0;
            Form answered = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form == null || form == answered || next >= answers.Length)
                    return;
                answered = form;
                string[] answer = answers[next++].Split('/');
                if (answer[0] == "close")
                {
                    form.Close();
                    return;
                }
                form.Controls.OfType<RadioButton>().Single(r => r.Text.EndsWith(" " + answer[0])).Checked = true;
                if (answer.Length > 1)
                    form.Controls.OfType<TextBox>().First(t => t.Enabled).Text = answer[1];
                form.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
            };
            timer.Start();
            try
            {
                Bank bank = new Bank();
                return bank.ParseInput(bank.Request(bank.ParseOutput(parm)));
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void Adapter_158_sends_the_chosen_card_plan_to_the_terminal()
        {
            BankParm result = Send("158", new BankParm { TransType = TransType.Pay, Amount = 12.34m, PosID = "01", OperID = "1001" }, "卡计划/6222001");

            Assert.Equal(0, result.Response);
            string log = File.ReadAllText(LogPath);
            Assert.Contains("01      1001    60000000001234", log);
            Assert.Contains("6222001".PadRight(300, ' '), log);
        }

        [Fact]
        public void Adapter_158_refuses_to_refund_a_huiju_plan_sale()
        {
            BankParm result = Send("158", new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "01", OperID = "1001", OperDate = DateTime.Now, Memo = "6222001/000123/5.00/90" }, "close");

            Assert.Equal(0, result.Response);
            Assert.Equal("惠兜圈类交易不支持撤销或退货！", result.MessageText);
        }

        [Fact]
        public void Adapter_299_reports_the_terminal_reply_of_a_card_payment()
        {
            BankParm result = Send("299", new BankParm { TransType = TransType.Pay, Amount = 3m, PosID = "01", OperID = "1001", FlowNo = "000123" });

            Assert.Equal(0, result.Response);
            Assert.StartsWith("交易失败，响应码：99", result.MessageText);
        }

        [Fact]
        public void Adapter_153_puts_the_wallet_code_and_the_bill_code_in_the_request()
        {
            BankParm result = Send("153", new BankParm { TransType = TransType.Pay, Amount = 1m, PosID = "01", OperID = "1001" }, "支付宝/JF001", "支付宝/2888000111");

            Assert.Equal(0, result.Response);
            string log = File.ReadAllText(LogPath);
            Assert.Contains("JF001".PadRight(50, ' ') + "2888000111".PadRight(300, ' '), log);
        }
    }
}
