using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 支付方式服务
    /// </summary>
    public interface IPayModeService
    {
        /// <summary>
        /// 获取所有支付方式
        /// </summary>
        /// <returns></returns>
        IList<PayModeModel> GetAllPayMode(string branchId = "");

        /// <summary>
        /// 获取积分所有支付方式
        /// </summary>
        /// <returns></returns>
        IList<PayModeModel> GetPointPaymode();

        /// <summary>
        /// 查询支付方式列表By code（分页）
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        IList<PayModeModel> FindPayMode(WebRequestModel parameter);

        /// <summary>
        /// 查询支付方式列表By code
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        IList<PayModeModel> FindPayModeNoPage(WebRequestModel parameter);
        /// <summary>
        /// 获取支付方式
        /// </summary>
        /// <param name="payModeNo"></param>
        /// <returns></returns>
        PayModeModel GetPayModel(string payModeNo);

        /// <summary>
        /// 增加支付方式
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SavePayMode(PayModeModel model);

        /// <summary>
        /// 修改支付方式
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyPayMode(PayModeModel model);

        /// <summary>
        /// 删除支付方式
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeletePayMode(PayModeModel model);


        /// <summary>
        /// 门店可操作支付方式
        /// </summary>
        /// <returns></returns>
        object GetPayModeForCheck();

        /// <summary>
        /// 门店打开支付方式
        /// </summary>
        /// <param name="paymentNo"></param>
        /// <param name="isOpen"></param>
        /// <returns></returns>
        WebResponseModel PayModeCheckOper(string paymentNo,bool isOpen);
    }
}
