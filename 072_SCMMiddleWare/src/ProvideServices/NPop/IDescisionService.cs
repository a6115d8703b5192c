using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.NPop;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    /// <summary>
    /// 决策分析服务
    /// </summary>
    public interface IDescisionService
    {
        /// <summary>
        /// 获取销售查询数据
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetDesSaleData(NPopCondition condition);
        /// <summary>
        /// 获取批次进项统计
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetPurBatchData(NPopCondition condition);

        /// <summary>
        /// 获取进项统计
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetPurData(NPopCondition condition);
    }
}
