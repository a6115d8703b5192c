/*
 * Defines queries for the business monitoring page, each scoped to one branch number. It extends
 * IProductBusiness, so implementations also provide BOSSPRODUCT_INITCONNECTION. The five paged
 * queries take pageIndex and pageSize and return a Total with one page of Rows. The gift query
 * reuses the returned-dish result shape.
 */
using System;using System.Collections.Generic;
using SCM.MiddleWare.Models.Boss;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// 经营监控页面
    /// </summary>
    public interface IBossClientBusinessMonitoringService : IProductBusiness
    {
        IList<ProjectStatisticsModel> GetBusinessStatisticsTheDayData(string branchNo);

        List<DeskStatusModel> GetDeskStatusQueryData(string branchNo);

        DiscountQueryModel GetDiscountQueryData(string branchNo, int pageIndex, int pageSize);

        BackDishQueryModel GetBackDishReportData(string branchNo, int pageIndex, int pageSize);

        DiscountReportQueryModel GetDiscountReportData(string branchNo, int pageIndex, int pageSize);

        BackDishQueryModel GetGiftQueryData(string branchNo, int pageIndex, int pageSize);

        ReducePriceReportModel GetReducePriceReportData(string branchNo,int pageIndex,int pageSize);
    }
}
