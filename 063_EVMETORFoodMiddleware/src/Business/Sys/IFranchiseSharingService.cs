using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Sys;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    /// Service for franchise accounts, assignment settings, configuration sheets, flow queries and
    /// enable or disable actions. Only the four account write members carry the Log attribute. The
    /// setting, business and enable members do not, although they also write.
    /// </summary>
    public interface IFranchiseSharingService
    {
        #region 供应商（客户）账户
        /// <summary>
        /// 获取全部客户（供应商）账户信息
        /// </summary>
        WebResponseModel GetAllFranchiseAccount();

        /// <summary>
        /// 删除客户（供应商）账户
        /// </summary>
        [Log]
        WebResponseModel DeleteFranchiseAccount(FranchiseAccountModel model);

        /// <summary>
        /// 添加供应商（加盟）账户
        /// </summary>
        [Log]
        WebResponseModel AddFranchiseAccount(FranchiseAccountModel model);

        /// <summary>
        /// 修改供应商（加盟）账户
        /// </summary>
        [Log]
        WebResponseModel ModifyFranchiseAccount(FranchiseAccountModel model);


        /// <summary>
        /// Checks a pay number by shop id and returns the result as a web response.
        /// </summary>
        WebResponseModel CheckZalreNoNo(string shopid);

        /// <summary>
        /// 生成私钥交易码
        /// </summary>
        /// <param name="private_key"></param>
        /// <returns></returns>
        string CreateAccountKey(ref string private_key);
        #endregion

        #region 加盟业务设置
        /// <summary>
        /// 获取加盟指派参数表列表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel GetListFranchiseSettingMaster(WebRequestModel parameter);

        /// <summary>
        /// 获取加盟指派参数表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel GetSingleFranchiseSettingMaster(WebRequestModel parameter);

        /// <summary>
        /// 加盟指派参数表　－　删除
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel DeleteFranchiseSetting(FranchiseSettingMasterModel model);

        /// <summary>
        /// 加盟指派参数表　－　新增
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel AddFranchiseSetting(FranchiseSettingMasterModel model);

        /// <summary>
        /// 加盟指派参数表　－　修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel ModifyFranchiseSetting(FranchiseSettingMasterModel model);
        #endregion

        #region 加盟配置
        /// <summary>
        /// 获取加盟账户表列表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel GetListAccount(WebRequestModel parameter);

        /// <summary>
        /// 获取加盟配置表列表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel GetListFranchiseBusinessMaster(WebRequestModel parameter);

        /// <summary>
        /// 获取加盟配置服
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        WebResponseModel GetSingleFranchiseBusinessMaster(string sheet_no);

        /// <summary>
        /// 加盟配置表　－　删除
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel DeleteFranchiseBusiness(FranchiseBusinessMasterModel model);

        /// <summary>
        /// 加盟配置表　－　新增
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel AddFranchiseBusiness(FranchiseBusinessMasterModel model);

        /// <summary>
        /// 加盟配置表　－　修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel ModifyFranchiseBusiness(FranchiseBusinessMasterModel model);

        /// <summary>
        /// 加盟单　－　审核
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel AuditFranchiseBusiness(FranchiseBusinessMasterModel model);

        /// <summary>
        /// 获取加盟设置列表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel GetListSetting(WebRequestModel parameter);
        #endregion

        #region 加盟数据查询
        /// <summary>
        /// 加盟数据查询　－　单据流水汇总表
        /// </summary>
        object BusinessFlowSummaryOutQuery(WebRequestModel parameter);

        /// <summary>
        /// 加盟数据查询　－　单据流水汇总表
        /// </summary>
        object BusinessFlowSummaryInQuery(WebRequestModel parameter);

        /// <summary>
        ///加盟数据查询　－　单据流水明细表
        /// </summary>
        object BusinessFlowDetailQuery(WebRequestModel parameter);
        #endregion

        #region 加盟总部
        /// <summary>
        /// 获取加盟总部信息
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        WebResponseModel GetMainShopData(string shopid);
        #endregion

        #region 加盟启用/停用 ＋ 查询
        /// <summary>
        /// 启用加盟
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        WebResponseModel StartFranchiseBusiness(FranchiseBusinessDetailModel detail);

        /// <summary>
        /// 查询启用加盟情况
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel QueryFranchiseState(WebRequestModel parameter);

        /// <summary>
        /// 重新启用加盟
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        WebResponseModel ReStartFranchise(FranchiseBusinessDetailModel detail);
        #endregion
    }
}
