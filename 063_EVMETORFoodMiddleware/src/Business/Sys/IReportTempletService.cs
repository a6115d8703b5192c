using System.Collections.Generic;
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Sys;
using EVMETOR.Food.Middleware.Models.Vip;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    ///     报表模板接口.
    /// </summary>
    public interface IReportTempletService
    {
        /// <summary>
        ///     获取列表.
        /// </summary>
        /// <param name="parameters">请求参数.</param>
        /// <param name="rules">规则.</param>
        /// <returns>模型列表.</returns>
        IList<SysReportTempletModel> GetList(WebRequestModel parameters, IList<CondictionRule> rules);


        /// <summary>
        ///     获取报表对象 单个 by motherTypeId.
        /// </summary>
        /// <param name="typeId">报表ID.</param>
        /// <returns>报表对象.</returns>
        SysReportTempletModel GetInfo(string typeId);

        /// <summary>
        ///     判断是否存在报表对象.
        /// </summary>
        /// <param name="typeId">typeId.</param>
        /// <returns>返回报表对象.</returns>
        bool GetExists(string typeId);

        /// <summary>
        ///     添加报表模板
        /// </summary>
        /// <param name="model">实体</param>
        WebResponseModel AddReportTemplet(SysReportTempletModel model);

        /// <summary>
        ///     修改打印模板
        /// </summary>
        /// <param name="model">实体</param>
        WebResponseModel UpdateReportTemplet(SysReportTempletModel model);

        /// <summary>
        ///     #52766  V9.21.6.2 CW 【销售】打印小票销售流水需求
        ///     报表类型获取报表打印模板
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns></returns>
        SysReportTempletModel GetReportTempletByType(string typeId);

        /// <summary>
        /// 单据打印修改查询单据打印数据项
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<SysReportTempletModel> GetReportTemplet(WebRequestModel request);
    }
}
