/*
 * Declares member sales analyses: twelve chart queries in three groups of four (CP, DZ, KY), each
 * taking a WebRequestModel and returning an untyped object. It also declares SetMarkTagNos, which
 * takes a string of tag numbers and returns nothing.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Charts
{
    public interface IMemberSaleAnalysesService
    {
        void SetMarkTagNos(string markTagNos);

        object CP1(WebRequestModel request);
        object CP2(WebRequestModel request);
        object CP3(WebRequestModel request);
        object CP4(WebRequestModel request);

        object DZ1(WebRequestModel request);
        object DZ2(WebRequestModel request);
        object DZ3(WebRequestModel request);
        object DZ4(WebRequestModel request);

        object KY1(WebRequestModel request);
        object KY2(WebRequestModel request);
        object KY3(WebRequestModel request);
        object KY4(WebRequestModel request);
    }
}
