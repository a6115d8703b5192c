/*
 * A cash daily report contract with two kinds of result: GetColumns and DataQuery return untyped
 * objects, while the three generate operations return a WebResponseModel that carries their
 * outcome.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    public interface ICashDailyReportVer2Service
    {
        //1获取动态列
        object GetColumns(WebRequestModel parameter);
        //22获取现金日报表数据源
        object DataQuery(WebRequestModel requestParameter);
        //生成数据
        WebResponseModel generateData(WebRequestModel p);
        //保存到查询结果
        WebResponseModel generateDataQuery(WebRequestModel p);
        //批量生成
        WebResponseModel generateDataBatch(WebRequestModel p);
    }
}
