using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// 会员可售券设置
    /// </summary>
    public interface IMemberSaleTicketSetService
    {
        /// <summary>
        /// 获取所有会员可售券设置
        /// </summary>
        /// <returns></returns>
        IList<MemberSaleTicketSetModel> GetAll();

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="request">请求参数</param>
        [LogAttribute]
        WebResponseModel Delete(WebRequestModel request);

        /// <summary>
        /// Same request shape as Delete but without the logging attribute, so calls through here
        /// are not logged.
        /// </summary>
        WebResponseModel DeleteNew(WebRequestModel request);

        /// <summary>
        /// Saves ticket parameters from a raw request rather than from a typed model.
        /// </summary>
        WebResponseModel SaveTicketPara(WebRequestModel request);
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model">实体类</param>
        [LogAttribute]
        WebResponseModel Update(MemberSaleTicketSetModel model);

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="model">实体类</param>
        [LogAttribute]
        WebResponseModel Add(MemberSaleTicketSetModel model);

        /// <summary>
        /// Adds from a raw request instead of a model and carries no logging attribute, unlike Add.
        /// </summary>
        WebResponseModel AddNew(WebRequestModel request);
    }
}
