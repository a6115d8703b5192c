using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;
namespace EVMETOR.Food.Middleware.Business.Pur
{
    /// <summary>
    /// Contract for supplier master data, supplier types, imports and the depot/department lookups
    /// used by purchasing screens.
    /// </summary>
    public interface IProviderService
    {
        /// <summary>
        /// GetAllProviderType
        /// </summary>
        /// <returns></returns>
        IList<ProviderTypeModel> GetAllProviderType();
        /// <summary>
        /// This overload takes no filter. The one taking a WebRequestModel applies request
        /// filtering.
        /// </summary>
        IList<ProviderModel> GetAllProviderList();

        /// <summary>
        /// GetAllProviderType
        /// </summary>
        /// <param name="includeRoot"></param>
        /// <returns></returns>
        IList<ProviderTypeModel> GetAllProviderType(bool includeRoot);
        /// <summary>
        /// Returns a string result rather than a response model.
        /// </summary>
        string SaveProviderType(WebRequestModel parameter);
        /// <summary>
        /// Both imports take whole lists, and the outcome is reported through a single response
        /// model.
        /// </summary>
        WebResponseModel ImportProviderType(List<ProviderTypeModel> modelList);
        WebResponseModel ImportProvider(List<ProviderModel> modelList);
        IList<ProviderModel> GetAllProviderList(WebRequestModel parameter);
        /// <summary>
        /// Looks up the supplier account by supplier number.
        /// </summary>
        ProviderModel GetProviderAccount(string no);

        /// <summary>
        /// GetAllProviderListForPrint
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        IList<ProviderModel> GetAllProviderListForPrint(WebRequestModel parameter);

        /// <summary>
        /// SaveProviderInfo
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveProviderInfo(ProviderModel model);

        /// <summary>
        /// ModifyProviderInfo
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyProviderInfo(ProviderModel model);

        /// <summary>
        /// DeleteProviderInfo
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteProviderInfo(ProviderModel model);

        /// <summary>
        /// GetProvider
        /// </summary>
        /// <param name="providerNo"></param>
        /// <returns></returns>
        ProviderModel GetProvider(string providerNo);
        /// <summary>
        /// Produces a new supplier number for use when creating a supplier.
        /// </summary>
        string NewProviderNo();

        /// <summary>
        /// GetAllProviders
        /// </summary>
        /// <param name="includeRoot"></param>
        /// <returns></returns>
        IList<ItemTypeModel> GetAllProviders(bool includeRoot = true);
        /// <summary>
        /// GetAllProviders by branch_no
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="includeRoot"></param>
        /// <returns></returns>
        IList<ItemTypeModel> GetAllProvidersByBranchNo(string branch_no, bool includeRoot = true);

        /// <summary>
        /// GetDepot
        /// </summary>
        /// <returns></returns>
        IList<ItemTypeModel> GetDepot(string dcNo = "");
        /// <summary>
        /// GetDeptByBranchNo
        /// </summary>
        /// <returns></returns>
        IList<ItemTypeModel> GetDeptByBranchNo(string branch_no = "");
        /// <summary>
        /// GetDepotAll
        /// </summary>
        /// <returns></returns>
        IList<ItemTypeModel> GetDepotAll();
    }
}
