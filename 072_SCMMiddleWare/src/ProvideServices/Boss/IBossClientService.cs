/*
 * Declares typed owner-client queries for branches, monitoring, KPI and member data; IBossService
 * has matching names that return EvmeTorResponse instead.
 */
using System.Collections.Generic;
using SCM.MiddleWare.Models.Boss;
using SCM.MiddleWare.Models.Boss.Portal;


namespace SCM.MiddleWare.ProvideServices.Boss
{
    public interface IBossClientService : IProductBusiness
    {
        IList<AreaToBranchItem> GetBranches(int type);

        PortalMonitorModel GetMonitorData(string branchNo);

        /// <summary>
        /// dateType is a string here, not an int code.
        /// </summary>
        PortalKpiModel GetKpiData(string dateType, string branchNo, string opercode);

        PortalVipModel GetVipData(string dateType, string branchNo, string opercode);
    }
}
