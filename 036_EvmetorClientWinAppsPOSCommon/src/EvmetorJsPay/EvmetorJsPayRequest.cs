using System.Xml.Serialization;

namespace Evmetor.Client.WinApps.POS.Common.EvmetorJsPay
{
    /// <summary>
    /// 退款结果
    /// </summary>
    public class WxJsPayResult
    {
        public bool State { get; set; }
        public string Msg { get; set; }
    }

    /// <summary>
    /// 支付代理的应答（xml）
    /// </summary>
    [XmlRoot("xml")]
    public class ZalreNoJsReturn
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string err_code_des { get; set; }
    }

    /// <summary>
    /// 签名请求：参数按名排序，MD5签名（k=v&amp;...&amp;key=密钥，大写），以xml发送
    /// </summary>
    public class RequestHandler
    {
        private readonly EVMETOR.UnionPay.RequestHandler_305 handler = new EVMETOR.UnionPay.RequestHandler_305(null);

        public RequestHandler(string key)
        {
            handler.setKey(key);
        }

        public void setParameter(string name, string value)
        {
            handler.setParameter(name, value);
        }

        public void createSign()
        {
            handler.createSign();
        }

        public string parseXML()
        {
            return EVMETOR.UnionPay.Utils.toXml(handler.getAllParameters());
        }
    }
}
