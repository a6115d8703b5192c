using System.Data;
using Newtonsoft.Json;
using EVMETOR.Food.Middleware.Models;



namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    /// 电子发票服务接口.
    /// </summary>
    public interface ISISSEinvoiceService
    {
        /// <summary>
        /// 获取所有分组列表
        /// </summary>
        string GetAllFPGroup(WebRequestModel parameter);

        /// <summary>
        /// 删除分组
        /// </summary>
        /// <param name="parameter">queryParameter</param>
        WebResponseModel DeleteFPGroup(WebRequestModel parameter);

        /// <summary>
        /// 保存分组信息
        /// </summary>
        /// <param name="parameter">parameter</param>
        WebResponseModel AddFPGroup(WebRequestModel parameter);

        /// <summary>
        /// 修改分组信息
        /// </summary>
        /// <param name="parameter">parameter</param>
        WebResponseModel ModifyFPGroup(WebRequestModel parameter);

        /// <summary>
        /// 查询商户银行信息(商户号，银行卡等)
        /// </summary>
        /// <param name="parameter">parameter</param>
        WebResponseModel QueryMerchantNo(WebRequestModel parameter);

        /// <summary>
        /// 获取分店列表
        /// </summary>
        /// <param name="parameter">parameter</param>
        /// <returns></returns>
        DataTable GetBranchBindList(WebRequestModel parameter);

        /// <summary>
        /// 保存分组与分店绑定关系
        /// </summary>
        /// <param name="parameter">parameter</param>
        WebResponseModel SaveFPGroupBranch(WebRequestModel parameter);

        /// <summary>
        /// 获取分店支付方式配置
        /// </summary>
        /// <param name="parameter">parameter</param>
        DataTable GetFPBranchPayMode(WebRequestModel parameter);

        /// <summary>
        /// 保存分店支付方式配置
        /// </summary>
        /// <param name="parameter">parameter</param>
        /// <returns></returns>
        WebResponseModel SaveFPBranchPayMode(WebRequestModel parameter);
    }
}
