/*
 * Reply from the invoice service; success needs status "0000" and a qrcodeUrl.
 */
namespace Evmetor.Client.WinApps.POS.Common.Invoice {
   public class NNResult {

        public string status { get; set; }
        public string msg { get; set; }
        public string qrcodeUrl { get; set; }

    }
}
