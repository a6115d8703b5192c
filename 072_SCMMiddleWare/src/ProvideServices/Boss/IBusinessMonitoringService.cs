/*
 * Declares monitoring queries for one branch that return EvmeTorResponse: day statistics and table
 * status, plus five paged reports on discounts, returned dishes, gifts and price cuts.
 */
using SCM.MiddleWare.Models;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    public interface IBusinessMonitoringService
    {
        EvmeTorResponse GetBusinessStatisticsTheDayData(string branchNo);

        EvmeTorResponse GetDeskStatusQueryData(string branchNo);

        /// <summary>
        /// Whether pageIndex counts from zero or one is not fixed here.
        /// </summary>
        EvmeTorResponse GetDiscountQueryData(string branchNo,int pageIndex, int pageSize);

        EvmeTorResponse GetBackDishReportData(string branchNo,int pageIndex, int pageSize);

        EvmeTorResponse GetDiscountReportData(string branchNo,int pageIndex, int pageSize);

        EvmeTorResponse GetGiftQueryData(string branchNo,int pageIndex, int pageSize);

        EvmeTorResponse GetReducePriceReportData(string branchNo,int pageIndex, int pageSize);
    }
}
