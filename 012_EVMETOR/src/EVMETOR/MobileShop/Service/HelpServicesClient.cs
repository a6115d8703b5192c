// Client of the help service that hands an online order on to the web-socket server the tills
// listen on (an outside server, not in the source). Its address is the appSetting
// HelpServicesUrl of the program that loads this library (127.0.0.1 on this machine).
using System.Configuration;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace EVMETOR.MobileShop.Service
{
    public class HelpServicesClient
    {
        /// <summary>
        /// Posts the order message (JSON) to the help service; the task fails when the service
        /// is not set or does not answer.
        /// </summary>
        public Task PushOnlineOrderToWebSocketAsync(string message)
        {
            return Task.Run(() =>
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.UploadString(ConfigurationManager.AppSettings["HelpServicesUrl"], message);
                }
            });
        }
    }
}
