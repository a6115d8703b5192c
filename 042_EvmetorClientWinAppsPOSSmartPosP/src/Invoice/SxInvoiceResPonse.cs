/*
 * Carries a result code, a message and an untyped payload, which callers must cast or convert
 * themselves.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice
{
    public class SxInvoiceResPonse
    {
        //0-成功 1-失败
        public int Code { get; set; }

        public string Message { get; set; }

        public object Data { get; set; }
    }
}
