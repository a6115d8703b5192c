/*
 * Declares two delivery difference queries, for analysis and for details, each taking a
 * WebRequestModel.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    public interface IDeliveryDifferenceAnalysisService
    {
        object GetDeliveryDifferenceAnalysisData(WebRequestModel request);

        object GetDeliveryDifferenceDetailsData(WebRequestModel request);
    }
}
