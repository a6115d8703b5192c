using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// V9.14.1.2	4671  【营销】会员检核讨论 
    /// </summary>
    public interface IMemberOnlineMarketingService
    {
        /// <summary>
        /// 保存或者删除
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        WebResponseModel ScenarioMarketingFun(WebRequestModel requestModel);

        /// <summary>
        /// Takes the same request type as ScenarioMarketingFun; the New methods run alongside the
        /// older ones, so changing one side does not change the other.
        /// </summary>
        WebResponseModel ScenarioMarketingFunNew(WebRequestModel requestModel);

        /// <summary>
        /// 主数据查询
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        object ScenarioMarketingQueryMastData(WebRequestModel requestModel);

        /// <summary>
        /// Takes the same input as ScenarioMarketingQueryMastData.
        /// </summary>
        object ScenarioMarketingQueryMastDataNew(WebRequestModel requestModel);

        /// <summary>
        /// 账目主页的操作
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        object ScenarioMarketingQueryDataDetial(WebRequestModel requestModel);

        /// <summary>
        /// 常规信息
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        object GetDataModel(string sheetNo);

        /// <summary>
        /// Takes the same input as GetDataModel.
        /// </summary>
        object GetDataModelNew(string sheetNo);

        /// <summary>
        /// 	20	2	【营销】会员充值半价赠券或储值
        ///  保存或者删除
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        WebResponseModel RechargeMarketingFun(WebRequestModel requestModel);

        /// <summary>
        /// 主数据查询
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        object RechargeMarketingQueryMastData(WebRequestModel requestModel);

        /// <summary>
        /// 账目主页的操作
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        object RechargeMarketingQueryDataDetial(WebRequestModel requestModel);

        /// <summary>
        /// 常规信息
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        object GetRechargeMarketingDataModel(string sheetNo);


        #region 固定送票券

        /// <summary>
        /// 固定送票券的查询
        /// </summary>
        /// <param name="requestModel">会员号 flowId</param>
        /// <returns></returns>
        object QueryTicketData(WebRequestModel requestModel);

        /// <summary>
        /// The level, protect number, protect item and ticket type come in as separate strings next
        /// to the request.
        /// </summary>
        object SaveTicket(string levelType,string protcetNo, string protectItemNo, string ticketType, WebRequestModel requestModel);

        /// <summary>
        /// 修改赠购物卷的赠送类型
        /// </summary>
        /// <param name="otherPresentID"></param>
        /// <returns></returns>
        object updateTicketNotes(string otherPresentID);

        /// <summary>
        /// Takes only the request, unlike SaveTicket, which also takes separate key strings.
        /// </summary>
        object SaveTicketNew(WebRequestModel requestModel);

        /// <summary>
        /// Deletes ticket rows picked by the request.
        /// </summary>
        object DeleteTicket(WebRequestModel requestModel);

        #endregion

        /// <summary>
        /// Returns the deposit present mode as a string.
        /// </summary>
        string GetDepositPresentMode();
    }
}
