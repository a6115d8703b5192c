/*
 * Holds two code and message pairs, returnCode/returnMsg and resultCode/resultMsg, all strings.
 */
namespace EVMETOR.UnionPay
{
    public class Return348PayInfo
    {
        public string returnCode { get; set; }
        public string returnMsg { get; set; }
        public string resultCode { get; set; }
        public string resultMsg { get; set; }
    }
}
