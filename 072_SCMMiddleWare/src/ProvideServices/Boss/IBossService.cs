/*
 * Declares owner queries that return EvmeTorResponse: a branch list, a monitor snapshot, and KPI
 * and member figures for fixed periods or a custom range.
 */
using SCM.MiddleWare.Models;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    public interface IBossService
    {
        EvmeTorResponse GetBranches(int type);

        EvmeTorResponse GetKpiYestData(string branchCode, string opercode);

        EvmeTorResponse GetKpiWeekData(string branchCode, string opercode);

        EvmeTorResponse GetKpiMonthData(string branchCode, string opercode);

        /// <summary>
        /// The custom range goes in as two date strings ahead of opercode, with no format fixed
        /// here.
        /// </summary>
        EvmeTorResponse GetKpiCustomData(string branchCode, string beginDate, string endDate, string opercode);

        EvmeTorResponse GetVipYestData(string branchCode, string opercode);

        /// <summary>
        /// Only the member figures offer a today period; the KPI periods start at yesterday.
        /// </summary>
        EvmeTorResponse GetVipTodayData(string branchCode, string opercode);


        EvmeTorResponse GetVipWeekData(string branchCode, string opercode);


        EvmeTorResponse GetVipMonthData(string branchCode, string opercode);


        EvmeTorResponse GetVipCustomData(string branchCode, string beginDate, string endDate, string opercode);


        EvmeTorResponse GetMonitorData(string branchNo);
    }
}
