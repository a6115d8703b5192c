using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// Contract for stored value: importing balances, recharge, reverse recharge, batch recharge
    /// and Excel import.
    /// </summary>
    public interface IVipMemberCuramount
    {
        /// <summary>
        /// 保存基础资料中引入的会员充值数据到临时表
        /// </summary>
        /// <param name="memberAmtList"></param>
        /// <returns></returns>
        WebResponseModel ImportBaseDataMemberChargeToTempTable(List<ImportVipMemberCuramountModel> memberAmtList);
        /// <summary>
        /// 获取基础资料中引入的会员充值数据
        /// </summary>
        /// <returns></returns>
        IList<ImportVipMemberCuramountModel> GetAllMemberCuramountTempData();
        /// <summary>
        /// 基础资料引入会员充值数据
        /// </summary>
        /// <param name="memberAmtList"></param>
        /// <returns></returns>
        WebResponseModel ImportBaseDataMemberChargeNew(List<ImportVipMemberCuramountModel> memberAmtList);
        /// <summary>
        /// 基础资料引入会员充值数据
        /// </summary>
        /// <param name="memberAmtList"></param>
        /// <returns></returns>
        WebResponseModel ImportBaseDataMemberCharge(List<VipMemberCuramountModel> memberAmtList);

        /// <summary>
        /// 獲取所有會員的帳戶
        /// </summary>
        /// <returns></returns>
        List<VipMemberCuramountModel> GetAllMemberCuramount(string filter);

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="vip"></param>
        /// <returns></returns>
        WebResponseModel SaveValueCardRecharge(VipMemberModel vip);
        /// <summary>
        /// 保存数据(手机和刷卡段号码承接)
        /// </summary>
        /// <param name="vip"></param>
        /// <returns></returns>
        WebResponseModel SaveValueCardRechargeNew(VipMemberModel vip);

        /// <summary>
        /// 反充值检查
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        WebResponseModel CheckBackRecharged(VipMemberModel member);
        /// <summary>
        /// 保存反充值
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel SaveBackRecharged(MemberStatusChangedModel model);
        VipMemberCuramountModel GetSingleCur(string memberNo);
        List<VipMemberModel> GetRechargeMember(WebRequestModel parameter);
        object GetRechargeMemberBatch(WebRequestModel parameter);
        WebResponseModel SaveMultRecharge(WebRequestModel parameter);
        /// <summary>
        /// Pay mode defaults to "00" and the mark id to empty when not given.
        /// </summary>
        WebResponseModel SaveImportExcel(DataTable dt, string paymodeNO = "00", string markId = "");
        object memberFilter(DataTable dt);

        /// <summary>
        /// Returns the gift amount for a recharge request.
        /// </summary>
        WebResponseModel GetZSongAmount(WebRequestModel parameter);
    }
}
