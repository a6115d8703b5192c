using Evmetor.Client.WinApps.POS.SmartLog;

namespace WebService.Model.Message.Request
{
    /// <summary>A log line a till sends to the master till's log, with the till's mark.</summary>
    public class MasterLogRequest : BaseRequest
    {
        public string Msg { get; set; }
        public string Mark { get; set; }
        public GLogEnum GLogEnum { get; set; }
    }
}
