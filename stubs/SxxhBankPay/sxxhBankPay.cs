// Plain stand-in for the Shaanxi rural-credit MIS terminal SDK's sxxhBankPay (not had here): the
// two calls bank adapter 299 makes. No terminal is connected, so every call answers reply code
// "99" with that message and nothing is approved.
public static class sxxhBankPay
{
    private const string NoTerminalCode = "99";
    private const string NoTerminalMsg = "未连接银联终端";

    public static void BankMis_Call(int transType, string authCode, string opCode, string amount, string orderId, ref string repCode, ref string repMsg)
    {
        repCode = NoTerminalCode;
        repMsg = NoTerminalMsg;
    }

    public static void BankMis_Check(string hostMsg, ref string repCode, ref string repMsg)
    {
        repCode = NoTerminalCode;
        repMsg = NoTerminalMsg;
    }
}
