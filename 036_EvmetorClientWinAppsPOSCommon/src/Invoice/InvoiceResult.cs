/*
 * Carries an outcome: ErrorCode "1" for success or "0" for failure, a message and a payload.
 */
namespace Evmetor.Client.WinApps.POS.Common.Invoice {
   public class InvoiceResult {
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public object ResData { get; set; }
    }
}
