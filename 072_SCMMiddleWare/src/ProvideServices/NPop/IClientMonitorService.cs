using System.Collections.Generic;
using SCM.MiddleWare.Models.NPop;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    /// <summary>
    /// 监控客户端服务
    /// </summary>
    public interface IClientMonitorService : IProductBusiness
    {
        /// <summary>
        /// 获取门店列表
        /// </summary>
        /// <returns></returns>
        IList<BranchShortItem> GetBranches();
        /// <summary>
        /// 获取经营数据
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        MonitorBusinessDataModel GetMonitorData(NPopCondition condition);
    }
}
