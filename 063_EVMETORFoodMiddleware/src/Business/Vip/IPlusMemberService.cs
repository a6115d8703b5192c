/*
 * Declares the IPlusMemberService contract and leaves all behaviour to an implementing class. Most
 * members take a WebRequestModel and answer with a WebResponseModel, so inputs and results travel
 * in that shared envelope. A few take a plain string key or nothing at all, and the point-setting
 * group at the end works with typed models instead.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.MemberMarketing;
using EVMETOR.Food.Middleware.Models.Vip;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface IPlusMemberService
    {
        WebResponseModel PMTypeSave(WebRequestModel p);
        WebResponseModel PMTypeQueryPurchaseLog(WebRequestModel p);
        WebResponseModel PMPlanSave(WebRequestModel p);
        WebResponseModel PMMDSave(WebRequestModel p);
        WebResponseModel PMAdd(WebRequestModel p);
        WebResponseModel PMDASave(WebRequestModel p);
        WebResponseModel PMDiscountProjectSave(WebRequestModel p);
        WebResponseModel PMSpecialProjectSave(WebRequestModel p);
        WebResponseModel PMPurchaseGiftProjectSave(WebRequestModel p);
        WebResponseModel GetInfoByID(WebRequestModel p);
        WebResponseModel GetPlanByID(WebRequestModel p);
        WebResponseModel GetDAByID(WebRequestModel p);
        WebResponseModel PMTypeQuery();
        WebResponseModel PMPlanQuery(WebRequestModel p);
        WebResponseModel checkWCT3Status();
        WebResponseModel PMGetProject();
        WebResponseModel PMPurchaseLogQuery(WebRequestModel p);
        /// <summary>
        /// The two export members return typed PlusMemberPLModel lists rather than the envelope.
        /// This one takes the full request, while PMConsumeLogQueryExport takes only a string.
        /// </summary>
        IList<PlusMemberPLModel> PMPurchaseLogQueryExport(WebRequestModel p);
        IList<PlusMemberPLModel> PMConsumeLogQueryExport(string p);
        WebResponseModel PMGetColumnSetting(WebRequestModel p);
        WebResponseModel PMcolumnSettingSave(WebRequestModel p);
        WebResponseModel PMConsumeLogQuery(WebRequestModel p);
        WebResponseModel PMDPQuery(WebRequestModel p);
        WebResponseModel PMSPQuery(WebRequestModel p);
        WebResponseModel PMPGPQuery(WebRequestModel p);
        WebResponseModel PMPPQuery(WebRequestModel p);
        WebResponseModel PMInfoQuery(string keyCode);
        WebResponseModel PMDAQuery();
        /// <summary>
        /// Returns a bare string instead of a WebResponseModel, so the caller gets no envelope
        /// fields with this result.
        /// </summary>
        string queryPTReport(WebRequestModel p);
        WebResponseModel PMInfoStatusChange(WebRequestModel p);
        WebResponseModel GetDiscountScheme(string p);
        WebResponseModel GetSpecialPrice(string p);
        WebResponseModel GetPurchaseGift(string p);
        WebResponseModel GetMemberPM();
        WebResponseModel GetPMType();

        /// <summary>
        /// The save takes a whole PlusMemberPointModel, and the three getters below read data back
        /// by the same projectNO string.
        /// </summary>
        WebResponseModel SavePlusMemberPointSetting(PlusMemberPointModel m);
        PlusMemberPointModel GetPMPointSetting(string projectNO);
        /// <summary>
        /// GetPMPointSeries and GetPMPointType share one signature and element type, so calling one
        /// in place of the other still compiles.
        /// </summary>
        IList<PlusMemberPointSeriesModel> GetPMPointSeries(string projectNO);
        IList<PlusMemberPointSeriesModel> GetPMPointType(string projectNO);
    }
}
