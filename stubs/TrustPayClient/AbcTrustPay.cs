// Plain stand-in for the agricultural-bank TrustPay client SDK's com.abc.trustpay.client classes
// that bank adapter 240 calls (a payment gateway with the merchant's certificate, neither had
// here). A request keeps its fields, but postJSONRequest never reaches the bank: the last answer,
// read through JSON.GetKeyValue, is always ReturnCode "ER" (the SDK's own failure before sending).
using System.Collections.Generic;

namespace com.abc.trustpay.client
{
    public class MerchantConfig
    {
    }

    /// <summary>
    /// The answer of the last request sent (as the SDK keeps it); a key not in it reads as ""
    /// </summary>
    public static class JSON
    {
        internal static Dictionary<string, string> Last = new Dictionary<string, string>();

        public static string GetKeyValue(string key)
        {
            string value;
            return Last.TryGetValue(key, out value) ? value : string.Empty;
        }
    }
}

namespace com.abc.trustpay.client.ebus
{
    public abstract class TrxRequest
    {
        public void postJSONRequest()
        {
            JSON.Last = new Dictionary<string, string>
            {
                { "ReturnCode", "ER" },
                { "ErrorMessage", "未配置农行商户证书，交易未发送" }
            };
        }
    }

    public class UnifiedPaymentRequest : TrxRequest
    {
        public Dictionary<string, string> dicOrder = new Dictionary<string, string>();
        public Dictionary<string, string> dicRequest = new Dictionary<string, string>();
        public Dictionary<int, Dictionary<string, string>> dic = new Dictionary<int, Dictionary<string, string>>();
    }

    public class AlipayRequest : TrxRequest
    {
        public Dictionary<string, string> dicOrder = new Dictionary<string, string>();
        public Dictionary<string, string> dicRequest = new Dictionary<string, string>();
        public Dictionary<int, Dictionary<string, string>> dic = new Dictionary<int, Dictionary<string, string>>();
    }

    public class QueryOrderRequest : TrxRequest
    {
        public Dictionary<string, string> queryRequest = new Dictionary<string, string>();
    }

    public class RefundRequest : TrxRequest
    {
        public Dictionary<string, string> dicRequest = new Dictionary<string, string>();
    }
}
