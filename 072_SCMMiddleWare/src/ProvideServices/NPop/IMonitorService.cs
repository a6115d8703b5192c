using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.NPop;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    /// <summary>
    /// 监控服务
    /// </summary>
    public interface IMonitorService
    {
        /// <summary>
        /// 获取经营数据
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetMonitorData(NPopCondition condition);

        /// <summary>
        /// 获取门店列表
        /// </summary>
        /// <returns></returns>
        EvmeTorResponse GetBranches();
    }
}
