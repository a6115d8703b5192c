namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Result of one scan-code transaction of the waiting windows (FrmWaitFlb117, FrmWaitFlb252):
    /// the bank's result code, its order number, the pay type and the message to show. The pay
    /// dialogs hand it back to the adapters as str_outputret.
    /// </summary>
    public class retInfor
    {
        public string rescode { get; set; }
        public string orderno { get; set; }
        public string type { get; set; }
        public string returnmsg { get; set; }
    }
}
