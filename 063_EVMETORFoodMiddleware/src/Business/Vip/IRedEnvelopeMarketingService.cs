/*
 * Declares the IRedEnvelopeMarketingService contract for two sheet families, the RedRecharge and
 * CostRed groups. Each group has master and detail queries, action, save and audit members, and
 * the contract adds approval, city, marking-setting and operator members. Several members come in
 * plain and New pairs with identical signatures, so the contract alone does not say which one a
 * caller should use. Most queries take a WebRequestModel and return object, and actions return a
 * WebResponseModel.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface IRedEnvelopeMarketingService
    {
        object RedRechargeMarketingQueryMastData(WebRequestModel requestModel);

        object RedRechargeMarketingQueryMastDataNew(WebRequestModel requestModel);
        object RedRechargeMarketingQueryMastDetial(WebRequestModel requestModel);

        WebResponseModel RedRechargeMarketingFun(WebRequestModel requestModel);
        WebResponseModel RedRechargeMarketingFunNew(WebRequestModel requestModel);

        WebResponseModel RedRechargeMarketingFunSave(WebRequestModel requestModel);

        WebResponseModel RedRechargeMarketingFunAudit(WebRequestModel requestModel);

        /// <summary>
        /// Reads a single model by its sheetNo string and returns it untyped; GetCostRedDataModel
        /// mirrors it for the CostRed group.
        /// </summary>
        object GetDataModel(string sheetNo);

        object CostRedMarketingQueryMastData(WebRequestModel requestModel);
        object CostRedMarketingQueryMastDataNew(WebRequestModel requestModel);
        object CostRedMarketingQueryMastDetial(WebRequestModel requestModel);

        WebResponseModel CostRedMarketingFun(WebRequestModel requestModel);

        WebResponseModel CostRedMarketingFunNew(WebRequestModel requestModel);

        WebResponseModel CostRedMarketingFunSave(WebRequestModel requestModel);
        /// <summary>
        /// The CostRed group has two audit members, this one and CostRedMarketingFunAudit, with the
        /// same signature.
        /// </summary>
        WebResponseModel CostRedDoActionAuditNew(WebRequestModel requestModel);

        WebResponseModel CostRedMarketingFunAudit(WebRequestModel requestModel);

        object GetCostRedDataModel(string sheetNo);

        object GetCityList();

        object GetRechargeRedApproveData(WebRequestModel requestModel);
        object GetRechargeRedApproveDataNew(WebRequestModel requestModel);

        object GetRechargeRedApproveSituationData(WebRequestModel requestModel);
        object GetRechargeRedApproveSituationDataNew(WebRequestModel requestModel);

        object GetRechargeRedApproveSituationDetialData(WebRequestModel requestModel);

        WebResponseModel AduitRechargeRedApprove(WebRequestModel requestModel);

        WebResponseModel AduitRechargeRedApproveNew(WebRequestModel requestModel);

        WebResponseModel SaveMarkingSetting(WebRequestModel requestModel);

        object InitMarkingSettingData(WebRequestModel requestModel);

        /// <summary>
        /// Takes an operator id and a branch number as raw strings and returns a plain string
        /// rather than an envelope.
        /// </summary>
        string GetRechargeRedNoToOperIdAndBracnh(string operId, string branchNo);

        object GetRechargeRedList();

        WebResponseModel SetOperRed(WebRequestModel requestModel);

        /// <summary>
        /// Takes no input and returns a plain string.
        /// </summary>
        string GetStartRechargeRed();
    }
}
