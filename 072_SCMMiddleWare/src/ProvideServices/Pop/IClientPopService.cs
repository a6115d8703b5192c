using System.Collections.Generic;
using SCM.MiddleWare.Models.Pop;


namespace SCM.MiddleWare.ProvideServices.Pop
{
    /// <summary>
    /// POP client reports. Both methods take the same BossReportRequest, which serves as both the
    /// report query and the branch filter.
    /// </summary>
    public interface IClientPopService:IProductBusiness
    {
        /// <summary>
        /// POP客户端获取报表数据
        /// </summary>
        /// <param name="req">请求模型</param>
        /// <returns>返回报表实例列表</returns>
        IList<base_boss_report> GetReportData(BossReportRequest req);

        /// <summary>
        /// 获取门店列表
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns>门店实体列表</returns>
        IList<base_t_branch_info> GetBranchData(BossReportRequest req);
    }
}
