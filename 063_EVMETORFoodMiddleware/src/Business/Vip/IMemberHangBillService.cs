using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip.MemberHang;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// 会员挂账账单接口.
    /// </summary>
    public interface IMemberHangBillService
    {
        /// <summary>
        /// 获取会员挂账账单表格.
        /// </summary>
        /// <param name="request">接收参数.</param>
        /// <returns>返回列表.</returns>
        object GetList(WebRequestModel request);

        /// <summary>
        /// 获取会员挂账账单表格未审核的所有数据.
        /// </summary>
        /// <param name="request">接收参数.</param>
        /// <returns>返回列表.</returns>
        IList<MemberHangModel> GetAllList();

        /// <summary>
        /// 进入页面时 载入会员挂账账单表格列表.
        /// </summary>
        /// <param name="request">接收参数.</param>
        /// <returns>返回列表.</returns>
        object GetMemberHangConsumeDetailTable(WebRequestModel request);
    }
}
