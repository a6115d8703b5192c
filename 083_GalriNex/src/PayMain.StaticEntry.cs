namespace GalriNex
{
    public partial class PayMain
    {
        /// <summary>调用方先把请求放进 JalvinoPayInput.PayReq，结果从 JalvinoPayOutput.PayRsp 取</summary>
        public void MainS()
        {
            JalvinoPayOutput.PayRsp = Main(JalvinoPayInput.PayReq);
        }
    }

    public static class JalvinoPayInput
    {
        public static ZalreNoInfo PayReq { get; set; }
    }

    public static class JalvinoPayOutput
    {
        public static PayReturnToProduct PayRsp { get; set; }
    }
}
