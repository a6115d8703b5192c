/*
 * Two string-only shapes. Return353MainInfo carries content as plain text beside sign and
 * nonceStr. Return353PayInfo is a separate flat type, and nothing in this file links it to that
 * content.
 */
namespace EVMETOR.UnionPay
{
    public class Return353MainInfo
    {
        public string applicationName { get; set; }
        public string clientInfo { get; set; }
        public string content { get; set; }
        public string extension { get; set; }
        public string interfaceName { get; set; }
        public string interfaceVersion { get; set; }
        public string merchNo { get; set; }
        public string nonceStr { get; set; }
        public string sign { get; set; }
    }

    public class Return353PayInfo
    {
        public string respCode { get; set; }
        public string result { get; set; }
        public string rrn { get; set; }
        public string orderNo { get; set; }
        public string voucherNo { get; set; }
        public string authNo { get; set; }
    }
}
