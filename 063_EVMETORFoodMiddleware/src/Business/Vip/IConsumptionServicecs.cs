using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// 消费接口.
    /// </summary>
    public interface IConsumptionServicecs
    { /// <summary>
      /// 根据单据号获取对应对象.
      /// </summary>
      /// <param name="request">请求参数.</param>
      /// <returns>返回对应实体.</returns>
        object QueryProductList(WebRequestModel request);
        /// <summary>
        /// 获取消费单票券.
        /// </summary>
        /// <param name="sheetno">单据号.</param>
        /// <param name="memberNo">会员号.</param>
        /// <returns>票券列表.</returns>
        object QueryTicktList(string sheetno, string flowId);

        /// <summary>
        /// 根据单据号获取对应对象.
        /// </summary>
        /// <param name="request">请求参数.</param>
        /// <returns>返回对应实体.</returns>
        object QueryProductBySheetNo(string sheetNo);

        /// <summary>
        /// 根据单据号获取对应对象.
        /// </summary>
        /// <param name="memberNo">会员号.</param>
        /// <param name="sheetNo">单据号.</param>
        /// <returns>返回对应票券信息.</returns>
        object QueryTicketInfo(string sheetno, string flowId);
        /// <summary>
        /// 增改物品处理业务.
        /// </summary>
        /// <param name="request">请求参数.</param>
        /// <returns>返回处理结果.</returns>
        WebResponseModel DoProductAction(WebRequestModel request);
        /// <summary>
        /// 审核.
        /// </summary>
        /// <param name="sheetno">单据号.</param>
        /// <returns>返回处理结果.</returns>
        WebResponseModel Aduit(string sheetno);

        /// <summary>
        /// 止用.
        /// </summary>
        /// <param name="sheetno">单据号.</param>
        /// <returns>返回处理结果.</returns>
        WebResponseModel Stop(string sheetno);
       /// <summary>
       /// 启用.
       /// </summary>
       /// <param name="sheetno">单据号.</param>
       /// <returns>返回处理结果.</returns>
        WebResponseModel Start(string sheetno);
        /// <summary>
        /// 删除.
        /// </summary>
        /// <param name="sheetNo">单据号.</param>
        /// <returns>返回处理结果.</returns>
        WebResponseModel Delete(string sheetNo);
        /// <summary>
        /// 保存票券.
        /// </summary>
        /// <param name="requestModel">请求参数.</param>
        /// <returns>返回结果</returns>
        object SaveCostTicket(WebRequestModel requestModel);
        /// <summary>
        /// 删除票券.
        /// </summary>
        /// <param name="itemNo">票券号.</param>
        /// <returns>返回结果.</returns>
        WebResponseModel DeleteTicket(string itemNo);
        /// <summary>
        /// 删除明细.
        /// </summary>
        /// <param name="sheetNo">单据号.</param>
        /// <param name="itemNo">票券号.</param>
        /// <returns>返回结果.</returns>
        WebResponseModel DeleteCostDetial(string sheetNo, string itemNo);
       /// <summary>
       /// 菜式类型.
       /// </summary>
       /// <returns>返回结果.</returns>
        object GetDishType();
    }
}
