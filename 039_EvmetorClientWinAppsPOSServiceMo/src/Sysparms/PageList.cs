/*
 * Paging envelope: status Code, Message and ErrorCode, plus total Count, page size, page index and
 * page count. It holds no rows itself.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.Sysparms
{
    public class PageList
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public int ErrorCode { get; set; }
        public int Count { get; set; }
        public int PageSize { get; set; }
        public int PageIndex { get; set; }
        public int PageCount { get; set; }
    }
}
