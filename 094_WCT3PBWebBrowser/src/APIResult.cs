/*
 * Common reply envelope: success flag, numeric code, message and untyped payload.
 */
namespace WCT3.PBWebBrowser
{
    public class APIResult
    {
        public bool State { get; set; }
        public int Code { get; set; }
        public string Msg { get; set; }
        public object Data { get; set; }
    }
}
