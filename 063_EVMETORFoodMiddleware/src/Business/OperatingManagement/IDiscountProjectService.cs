/*
 * Declares discount handling over two model families: DiscountSchemeModel schemes and
 * DiscountProjectModel projects. Project writes, download-scope writes and the delete-by-number
 * operations carry LogAttribute, while scheme writes do not. A marketing region adds branch-scoped
 * MarketingDisProjectModel operations. Those return a mix of DataTable, typed models and
 * WebResponseModel.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IDiscountProjectService
    {
        /// <summary>
        /// 获取所有可以使用的折扣表方案
        /// </summary>
        /// <returns></returns>
        IList<DiscountProjectModel> GetAllDiscountProject(bool avaliableOnly = false);

        /// <summary>
        /// Scheme add, modify and delete all pass a full DiscountSchemeModel, while enabling and
        /// disabling takes only ProjectNo and an isEnable string.
        /// </summary>
        WebResponseModel AddDiscountScheme(DiscountSchemeModel model);

        /// <summary>
        /// 方案停用启用
        /// </summary>
        /// <returns></returns>
        WebResponseModel DiscountSchemeEnable(string ProjectNo, string isEnable);

        WebResponseModel ModifyDiscountScheme(DiscountSchemeModel model);

        WebResponseModel DeleteDiscountScheme(DiscountSchemeModel model);

        /// <summary>
        /// Looks up a scheme by its string number.
        /// </summary>
        DiscountSchemeModel GetDiscountScheme(string no);

        /// <summary>
        /// FindDiscountSchemes and FindDiscountSchemesNew share one signature, with an extra int
        /// type alongside the request.
        /// </summary>
        object FindDiscountSchemes(WebRequestModel request, int type);

        object FindDiscountSchemesNew(WebRequestModel request, int type);

        /// <summary>
        /// FindDiscountProject and GetDiscountProjectsNoPage take the same WebRequestModel and
        /// return the same list type.
        /// </summary>
        IList<DiscountProjectModel> FindDiscountProject(WebRequestModel request);

        IList<DiscountProjectModel> GetDiscountProjectsNoPage(WebRequestModel request);

        DiscountProjectModel GetDiscountProject(string no);

        [LogAttribute]
        WebResponseModel AddDiscountProject(DiscountProjectModel model);

        [LogAttribute]
        WebResponseModel ModifyDiscountProject(DiscountProjectModel model);

        [LogAttribute]
        WebResponseModel DeleteDiscountProject(DiscountProjectModel model);
        
        /// <summary>
        /// SaveDownloadProejct and ProjectRangeDel both operate on a
        /// DiscountProjectDownloadScopeModel.
        /// </summary>
        [LogAttribute]
        WebResponseModel SaveDownloadProejct(DiscountProjectDownloadScopeModel model);

        [LogAttribute]
        WebResponseModel ProjectRangeDel(DiscountProjectDownloadScopeModel model);

        /// <summary>
        /// branchNos is one string covering possibly several branches.
        /// </summary>
        [LogAttribute]
        WebResponseModel DelProjectByShopNos(string branchNos);

        /// <summary>
        /// DelProjectByProjectNos takes a single branchNo but a projectNos string that can name
        /// several projects.
        /// </summary>
        [LogAttribute]
        WebResponseModel DelProjectByProjectNos(string branchNo, string projectNos);


        #region 营销活动

        /// <summary>
        /// Returns a DataTable for one branch, while GetMarketingDisProjectByBranchno returns typed
        /// models for the same key.
        /// </summary>
        DataTable GetDisProjectByBranchno(string branchNo);

        MarketingDisProjectModel GetDisProjectInfoByNo(string projectNo);

        IList<MarketingDisProjectModel> GetMarketingDisProjectByBranchno(string branchNo);

        /// <summary>
        /// AddMarketingDisProject takes a raw WebRequestModel. AddMarketingDisProjectByModel takes
        /// the typed model plus a branchNos string.
        /// </summary>
        WebResponseModel AddMarketingDisProject(WebRequestModel request);

        /// <summary>
        /// Identifies the marketing project only by an ID string.
        /// </summary>
        WebResponseModel AbolishMarketingDisProjectByID(string ID);

        /// <summary>
        /// Answers with a string rather than a model or flag.
        /// </summary>
        string QueryBranchNoByProjectNo(string projectNo, string branchNo);

        /// <summary>
        /// Takes a branchNos string, unlike GetDisProjectByBranchno above which takes a single
        /// branchNo.
        /// </summary>
        DataTable GetDisProjectByBranchnos(string branchNos);

        WebResponseModel AddMarketingDisProjectByModel(MarketingDisProjectModel model,string branchNos);
        #endregion

    }
}
