/*
 * Declares two member-count operations: reading a log by member number, and an update through the
 * request envelope.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface IVipMemberCountService
    {
        object GetMemberCountLog(string memberno);
        WebResponseModel UpdateMemberCount(WebRequestModel parameter);
    }
}
