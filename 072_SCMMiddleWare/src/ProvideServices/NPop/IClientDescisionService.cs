using System.Collections.Generic;
using SCM.MiddleWare.Models.NPop;
using SCM.MiddleWare.Models.NPop.Descision;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    /// <summary>
    /// 客户端决策分析服务
    /// </summary>
    public interface IClientDescisionService : IProductBusiness
    {
        /// <summary>
        /// 获取销售查询数据
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        IList<DescisionSaleModel> GetDesSaleData(NPopCondition condition);
        /// <summary>
        /// 获取批次进项统计
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        DescisionPurGrossModel GetPurBatchData(NPopCondition condition);

        /// <summary>
        /// 获取进项统计
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        DescisionPurGrossModel GetPurData(NPopCondition condition);
    }
}
