/*
 * A shift duty count statistics query and its detail query, each taking a WebRequestModel and
 * returning an untyped object.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    public interface IShiftDutyQueryService
    {
        //班次表数量统计
        object FindShiftDutyData(WebRequestModel request);
        //班次表数量统计明细查询
        object FindShiftDutyDetail(WebRequestModel request);
    }
}
