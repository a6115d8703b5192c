/*
 * Declares a small contract whose getters return an untyped object, while Save and QueryData use
 * the WebResponseModel envelope.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface IPointCumulativeUpgradeService
    {
        object GetPointTypeData();
        WebResponseModel Save(WebRequestModel request);
        WebResponseModel QueryData();
        object GetRulesGridOneData();
        object GetRulesGridTwoData();
    }
}
