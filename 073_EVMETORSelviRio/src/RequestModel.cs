/*
 * JSON envelopes: requests pair a payload with a timestamp string, and the non-generic reply
 * carries only Code and Message, as returned by Business.
 */
namespace EVMETOR.SelviRio
{
    public class RequestModel<T>
    {
        public T Data { get; set; }
        public string Timestamp { get; set; }
    }


    public class ResponseModel<T>
    {
        public string Code { get; set; }
        public T Data { get; set; }
        public string Message { get; set; }
    }

    public class ResponseModel
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
