/*
 * Generic takeaway result: a success flag, a message and an untyped Data payload that callers must
 * cast to the expected type.
 */
namespace EVMETOR.Middleware.Models.Pos
{
    public class TakeAwayResponseBase
    {
        public bool IsSucess { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
    }
}
