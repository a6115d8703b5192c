/*
 * Declares list, save and delete for supplier announcements. Each call takes a WebRequestModel,
 * and save and delete report back as a string.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    public interface IProviderAnnouncementService
    {
        IList<ProviderAnnouncementModel> GetList(WebRequestModel parameter);
        string Save(WebRequestModel parameter);
        string Delete(WebRequestModel parameter);
    }
}
