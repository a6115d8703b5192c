namespace EVMETOR.UnionPay.XinHeMis
{
    /// <summary>
    /// What the waiting windows of the MIS adapters (FrmWaitFlb159, FrmWaitFlb426) hand back:
    /// status (set by each window, read by its adapter), the message, the pay code and the order
    /// number, and for adapters 172 and 246 the amount and the terminal's transaction id.
    /// </summary>
    public class RetParam
    {
        public string parCode { get; set; }

        public string orderNo_SX { get; set; }

        public string status { get; set; }

        public string Msg { get; set; }

        public string trxamt { get; set; }

        public string trxidNo { get; set; }
    }
}
