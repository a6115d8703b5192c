using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip.MemberHang;



namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// 会员挂账接口.
    /// </summary>
    public interface IHangBalanceService
    {
        /// <summary>
        /// V10.55.5.0 20240415 特色物品-记账结算单列表页
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        object GetHangBalanceList(WebRequestModel requestParameter);

        /// <summary>
        /// 根据挂账结算单号查询挂账结算单
        /// </summary>
        /// <param name="balanceNo">挂账结算单号</param>
        HangBalanceModel GetHangBalanceByBalanceNo(string balanceNo);

        /// <summary>
        /// 验证会员挂账状态，返回信息
        /// 用于记账结算单制单时查询会员档案和会员权限
        /// </summary>
        WebResponseModel MemberCheckValid(string memberNo);

        /// <summary>
        /// 根据会员号查询挂账结算单明细
        /// </summary>
        /// <param name="memberNo">会员号</param>
        IList<HangBalanceDetailModel> GetHangBlanceDetailByMemberNo(string memberNo);

        /// <summary>
        /// 根据会员号查询挂账结算单明细
        /// </summary>
        /// <param name="memberNo">会员号</param>
        /// <param name="dtBegin">开始日期</param>
        /// <param name="dtEnd">结束日期</param>
        IList<HangBalanceDetailModel> GetHangBlanceDetailByMemberNo(string memberNo, string dtBegin, string dtEnd);

        /// <summary>
        /// 挂账结算单制单
        /// </summary>
        [Log]
        WebResponseModel AddSheet(HangBalanceModel model);

        /// <summary>
        /// 冲销挂账结算单
        /// </summary>
        [Log]
        WebResponseModel CancelSettlementSheet(HangBalanceModel model);
    }
}
