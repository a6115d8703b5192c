using EvmeTor.Einvoice.FP;

namespace EvmeTor.Einvoice.Common
{
    /// <summary>
    /// Posts a JSON request to the head-office e-invoice service (GCommonFunc's upload queue and
    /// settings refresh) and returns the reply text; errors are thrown to the caller.
    /// </summary>
    public class WebInvoke
    {
        public string PostHttpResponse(string url, string json)
        {
            return PFRequest.Instance.HttpReq(url, json, GParam.httpTimeOut);
        }
    }
}
