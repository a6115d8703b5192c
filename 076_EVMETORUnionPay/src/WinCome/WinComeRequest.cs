// Plain stand-in for the campus-card (一卡通) system client that adapter 127 and its chooser
// FrmBankchoose127 call (card reader and card server, not had here): no card can be read and the
// card server answers every request as unavailable (result "1"), so nothing is charged.
namespace EVMETOR.UnionPay.WinCome
{
    /// <summary>
    /// The card system's reply: result "0" is success; card number, order id, balance and message.
    /// </summary>
    public class OutputPara
    {
        public string result = "1";
        public string cardNo = string.Empty;
        public long orderId;
        public decimal balance;
        public string msg = string.Empty;
    }

    public static class WinComeRequest
    {
        private const string Unavailable = "一卡通服务不可用";

        public static bool ReadCardNo(out string cardNo)
        {
            cardNo = "未连接一卡通读卡器";
            return false;
        }

        public static OutputPara Consume(BankParm input, string cardNo)
        {
            return new OutputPara { cardNo = cardNo, msg = Unavailable };
        }

        public static OutputPara GetBalance(string cardNo)
        {
            return new OutputPara { cardNo = cardNo, msg = Unavailable };
        }
    }
}
