using System;
using System.IO;
using EVMETOR.UnionPay;
using Xunit;

namespace Enterprise.Tests.Payments
{
    /// <summary>
    /// Card payments through the Bank facade (the till's UnionPayProxy path: ParseOutput, Request,
    /// ParseInput), with bank adapter 006 and the stand-in card terminal of stubs/Terminals.
    /// </summary>
    public class BankFacadeTests : IDisposable
    {
        private readonly string _saved;

        public BankFacadeTests()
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

        private static BankParm Send(BankParm parm)
        {
            Bank bank = new Bank();
            return bank.ParseInput(bank.Request(bank.ParseOutput(parm)));
        }

        private static string SendAndReadLog(BankParm parm)
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "UnionPay_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            long start = File.Exists(log) ? new FileInfo(log).Length : 0;

            Send(parm);

            using (FileStream fs = new FileStream(log, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs))
            {
                fs.Seek(start, SeekOrigin.Begin);
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void Payment_is_declined_by_the_terminal_and_the_reply_is_parsed()
        {
            new BankSetting { BankCode = "006", PrintNum = 2 }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.Pay, Amount = 12.34m, PosID = "01", OperID = "1001" });

            Assert.Equal(TransType.Pay, result.TransType);
            Assert.Equal(0, result.Response);
            Assert.Equal("交易失败 代码: 99", result.MessageText);
            Assert.Equal(2, new Bank().printNum);
        }

        [Fact]
        public void Refund_above_the_original_amount_is_refused_before_the_terminal()
        {
            new BankSetting { BankCode = "006" }.Save();
            string memo = "123456/000123/10.00/" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm");

            BankParm result = Send(new BankParm { TransType = TransType.Return, Amount = 20m, PosID = "01", OperID = "1001", Memo = memo });

            Assert.Equal(0, result.Response);
            Assert.Contains("大于原付款金额[10.00]", result.MessageText);
        }

        [Fact]
        public void Adapter_038_refuses_a_transaction_its_terminal_does_not_offer()
        {
            new BankSetting { BankCode = "038" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.SignOut, Amount = 0m, PosID = "01", OperID = "1001" });

            Assert.Equal(0, result.Response);
            Assert.Equal("没有此接口", result.MessageText);
        }

        [Fact]
        public void Adapter_036_sends_a_refund_request_of_the_full_layout()
        {
            new BankSetting { BankCode = "036" }.Save();
            DateTime sold = DateTime.Now.AddDays(-1);

            string written = SendAndReadLog(new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "01", OperID = "1001", OperDate = sold, Memo = "000123/123456789012", FlowNo = "F001" });

            string request = "09000000000500" + new string(' ', 6) + "01".PadRight(10) + "1001".PadRight(10) + "123456789012000"
                + new string(' ', 6) + sold.ToString("yyyyMMdd") + new string(' ', 21) + "H" + "F001".PadRight(76);
            Assert.Contains("请求" + request, written);
        }

        [Fact]
        public void Adapter_051_stops_when_its_terminal_does_not_answer()
        {
            new BankSetting { BankCode = "051" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.Pay, Amount = 12.34m, PosID = "01", OperID = "1001", FlowNo = "000001" });

            Assert.Equal(TransType.Pay, result.TransType);
            Assert.Equal(0, result.Response);
            Assert.Equal("密码键盘连接失败", result.MessageText);
        }

        [Fact]
        public void Request_without_a_configured_bank_fails()
        {
            new BankSetting { BankCode = "" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.Pay, Amount = 1m });

            Assert.Equal(0, result.Response);
            Assert.Contains("未设置银行接口", result.MessageText);
        }

        [Fact]
        public void Adapter_065_sends_a_refund_for_ids_longer_than_their_fields()
        {
            new BankSetting { BankCode = "065" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "POS000001", OperID = "OPERATOR001", OperDate = DateTime.Now.AddDays(-1), Memo = "@/123456789012/01", FlowNo = "F001" });

            Assert.Equal(0, result.Response);
            Assert.StartsWith("连接银联pos失败", result.MessageText);
        }

        [Fact]
        public void Adapter_088_cuts_a_long_till_id_to_its_eight_character_field()
        {
            new BankSetting { BankCode = "088" }.Save();

            string written = SendAndReadLog(new BankParm { TransType = TransType.Query, Amount = 0m, PosID = "POS-000123", OperID = "1001" });

            Assert.Contains("请求06000000000000POS-0001" + "1001".PadRight(8), written);
        }

        [Fact]
        public void Adapter_110_refuses_to_reprint_a_reference_shorter_than_six_characters()
        {
            new BankSetting { BankCode = "110" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.PrintTheTrans, Amount = 0m, PosID = "01", OperID = "1001", ReferenceNo = "123" });

            Assert.Equal(TransType.PrintTheTrans, result.TransType);
            Assert.Equal(0, result.Response);
            Assert.Equal("参考号无效", result.MessageText);
        }

        [Fact]
        public void Adapter_141_labels_a_scan_code_refund_as_a_refund()
        {
            new BankSetting { BankCode = "141" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "01", OperID = "1001", OperDate = DateTime.Now.AddDays(-1), Memo = "扫码支付/134567890123456789/000123" });

            Assert.Equal(TransType.Return, result.TransType);
            Assert.Equal(0, result.Response);
        }

        [Fact]
        public void Adapter_151_sends_a_short_reprint_reference_at_its_field_width()
        {
            new BankSetting { BankCode = "151" }.Save();

            string written = SendAndReadLog(new BankParm { TransType = TransType.PrintTheTrans, Amount = 0m, PosID = "01", OperID = "1001", ReferenceNo = "123" });

            Assert.Contains("01".PadRight(8) + "1001".PadRight(8) + "04" + new string(' ', 32) + "000123" + new string(' ', 6), written);
        }

        [Fact]
        public void Adapter_173_reports_the_failure_of_its_terminal_library()
        {
            new BankSetting { BankCode = "173" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.SignIn, Amount = 0m, PosID = "01", OperID = "1001" });

            Assert.Equal(0, result.Response);
            Assert.StartsWith("银联接口异常", result.MessageText);
        }

        [Fact]
        public void Adapter_228_refuses_a_wallet_refund_of_an_earlier_day_before_the_terminal()
        {
            new BankSetting { BankCode = "228" }.Save();
            string memo = "微信/123456/000123/000456/ABCDE1234567890/20240101120000/000000000500";

            BankParm result = Send(new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "01", OperID = "1001", OperDate = DateTime.Now.AddDays(-1), Memo = memo });

            Assert.Equal(0, result.Response);
            Assert.Equal("非当天交易,无法退货！", result.MessageText);
        }

        [Fact]
        public void Adapter_245_pays_with_a_terminal_id_longer_than_four_characters()
        {
            new BankSetting { BankCode = "245" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.Pay, Amount = 12.34m, PosID = "POS00001", OperID = "1001", FlowNo = "000001" });

            Assert.Equal(0, result.Response);
            Assert.Contains("Proxydll", result.MessageText);
        }

        [Fact]
        public void Adapter_253_reprints_a_short_voucher_number_padded_with_leading_zeros()
        {
            new BankSetting { BankCode = "253" }.Save();

            string written = SendAndReadLog(new BankParm { TransType = TransType.PrintTheTrans, PosID = "01", OperID = "1001", ReferenceNo = "123" });

            Assert.Contains("传入参数：12" + new string(' ', 12) + "000123" + "01".PadRight(10) + "1001".PadRight(10), written);
        }

        [Fact]
        public void Adapter_299_sends_a_sign_in_to_its_terminal()
        {
            new BankSetting { BankCode = "299" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.SignIn, Amount = 0m, PosID = "01", OperID = "1001" });

            Assert.Equal(TransType.SignIn, result.TransType);
            Assert.Equal(0, result.Response);
            Assert.Contains("未连接银联终端", result.MessageText);
        }

        [Fact]
        public void Adapter_314_pads_the_business_number_of_a_qr_refund_to_its_field()
        {
            new BankSetting { BankCode = "314" }.Save();

            string written = SendAndReadLog(new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "01", OperID = "1001", OperDate = DateTime.Now, Memo = "微信/000123/123456789012/5.00/4200000001" });

            Assert.Contains("21000000000500" + new string(' ', 26) + "4200000001".PadRight(50) + new string(' ', 52), written);
        }

        [Fact]
        public void Adapter_339_refuses_a_one_character_pay_code()
        {
            new BankSetting { BankCode = "339" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.Pay, Amount = 12.34m, PosID = "01", OperID = "1001", PayCode = "1" });

            Assert.Equal(0, result.Response);
            Assert.Equal("只支持微信支付宝银联二维码！", result.MessageText);
        }

        [Fact]
        public void Adapter_400_refunds_a_digital_yuan_payment_on_the_trade_type_it_was_paid_with()
        {
            new BankSetting { BankCode = "400" }.Save();

            string written = SendAndReadLog(new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "01", OperID = "1001", OperDate = DateTime.Now.AddDays(-1), Memo = "数字人民币/ORDER0001/5.00" });

            Assert.Contains("\"tradeType\":\"4\"", written);
        }

        [Fact]
        public void Adapter_404_sends_a_same_day_void_of_a_whole_card_payment()
        {
            new BankSetting { BankCode = "404" }.Save();

            string written = SendAndReadLog(new BankParm { TransType = TransType.Cancel, Amount = 12.50m, PosID = "01", OperID = "1001", OperDate = DateTime.Now, Memo = "银联卡/20240101120000123/12.50" });

            Assert.Contains("\"out_no\":\"20240101120000123\"", written);
        }

        [Fact]
        public void Adapter_020_refuses_to_reprint_a_reference_shorter_than_six_characters()
        {
            new BankSetting { BankCode = "020" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.PrintTheTrans, Amount = 0m, PosID = "01", OperID = "1001", ReferenceNo = "123" });

            Assert.Equal(0, result.Response);
            Assert.Equal("参考号无效", result.MessageText);
        }

        [Fact]
        public void Adapter_142_refunds_a_payment_of_an_unlisted_channel_by_its_barcode()
        {
            new BankSetting { BankCode = "142" }.Save();

            string written = SendAndReadLog(new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "01", OperID = "1001", OperDate = DateTime.Now.AddDays(-1), Memo = "聚合支付/123456789012/000123/20240101000123" });

            Assert.Contains("\"TransType\":\"94\"", written);
            Assert.Contains("\"BarCode\":\"20240101000123\"", written);
        }

        [Fact]
        public void Adapter_168_labels_a_refund_of_an_earlier_day_as_a_refund()
        {
            new BankSetting { BankCode = "168" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "01", OperID = "1001", OperDate = DateTime.Now.AddDays(-1), Memo = "123456/000123/000456/20240101120000" });

            Assert.Equal(TransType.Return, result.TransType);
            Assert.Equal(0, result.Response);
        }

        [Fact]
        public void Adapter_186_reprints_a_short_reference_padded_with_leading_zeros()
        {
            new BankSetting { BankCode = "186" }.Save();

            string written = SendAndReadLog(new BankParm { TransType = TransType.PrintTheTrans, Amount = 0m, PosID = "01", OperID = "1001", ReferenceNo = "123" });

            Assert.Contains("传入参数：" + "1001".PadRight(10) + "P000000000000" + new string(' ', 12) + new string(' ', 32) + "000123", written);
        }

        [Fact]
        public void Adapter_187_sends_a_next_day_card_refund_with_a_four_character_original_date()
        {
            new BankSetting { BankCode = "187" }.Save();
            string memo = "000123/123456789012/20240101/0/01";

            string written = SendAndReadLog(new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "01", OperID = "1001", OperDate = DateTime.Now.AddDays(-1), Memo = memo });

            Assert.Contains("传入参数：1211000000000500" + "0101" + "000123" + "123456789012" + new string(' ', 6) + "01".PadRight(8) + "1001".PadRight(8) + new string(' ', 50), written);
        }

        [Fact]
        public void Adapter_274_refuses_a_refund_whose_memo_has_too_few_parts()
        {
            new BankSetting { BankCode = "274" }.Save();

            BankParm result = Send(new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "01", OperID = "1001", OperDate = DateTime.Now.AddDays(-1), Memo = "6212000000000001/20240101" });

            Assert.Equal(0, result.Response);
            Assert.Equal("退款信息有误!", result.MessageText);
        }

        [Fact]
        public void Adapter_295_sends_a_card_refund_request_of_the_full_layout()
        {
            new BankSetting { BankCode = "295" }.Save();
            DateTime sold = DateTime.Now.AddDays(-1);

            string written = SendAndReadLog(new BankParm { TransType = TransType.Return, Amount = 5m, PosID = "01", OperID = "1001", OperDate = sold, Memo = "银联卡/000123/123456789012/ORDER001/5.00/00" });

            Assert.Contains("银联接口请求参数:00" + new string(' ', 16) + "02000000000500" + sold.ToString("yyyyMMdd") + "123456789012" + new string(' ', 491), written);
        }
    }
}
