/*
 * A cash daily report contract covering generation, saving to query results and querying, each
 * driven by a WebRequestModel. The tax and discount-share lookups take no input, and both save
 * operations take a list of BranchInfoModel.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Report
{
    /// <summary>
    /// Every member returns a WebResponseModel, so callers read success or failure from that one
    /// response type.
    /// </summary>
    public interface ICashDaliyReportService
    {
        //2生成数据
        WebResponseModel generateData(WebRequestModel p);
        //3保存到查询结果
        WebResponseModel generateDataQuery(WebRequestModel p);
        //4查询2 

        WebResponseModel DataQuery(WebRequestModel p);
        //5抓取税费
        WebResponseModel taxDataQuery();
        //6分摊折扣查询2
        WebResponseModel discountShareQuery();
        //7税费保存
        WebResponseModel SaveBranchTax(List<BranchInfoModel> listBranch);

        //8分摊保存
        WebResponseModel SaveDiscountShare(List<BranchInfoModel> listBranch);
    }
}
