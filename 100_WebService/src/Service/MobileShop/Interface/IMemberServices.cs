using System.ServiceModel;
using System.ServiceModel.Web;
using WebService.Model.MobileShop.Request.Member;
using WebService.Model.Message.MobileShop;

namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// 会员相关
    /// </summary>
    public interface IMemberServices : IBaseMobileShop
    {
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetMember(GetMemberRequest request);

        /// <summary>
        /// 会员改密
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult ChangePwd(ChangePwdRequest request);

        /// <summary>
        /// 获取会员充值金额列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetChargeList(GetChargeListRequest request);

        /// <summary>
        /// 会员充值
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult MemberRecharge(MemberRechargeRequest request);

        /// <summary>
        /// 获取存酒信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetStoringWine(GetStoringWineRequest request);

        /// <summary>
        /// 取出存酒
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult TakeOutStoringWine(TakeOutStoringWineRequest request);

        /// <summary>
        /// 注销存酒
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult CancelStoringWine(CancelStoringWineRequest request);

        /// <summary>
        /// 登记存入存酒
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult AddStoringWine(AddStoringWineRequest request);

        /// <summary>
        /// 获取停用券信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetInvalidTicketList(GetInvalidTicketListRequest request);

        /// <summary>
        /// 获取可参与商品折扣的优惠券
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetDishFavTikets(GetDishFavTiketsRequest request);

        /// <summary>
        /// 获取优惠券信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetTikets(GetTiketsRequest request);

        /// <summary>
        /// 获取充值记录信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetAmountList(GetAmountListRequest request);

        /// <summary>
        /// 获取操作记录信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetOperList(GetOperListRequest request);

        /// <summary>
        /// 获取卡券信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetTicketList(GetTicketListRequest request);

        /// <summary>
        /// 获取会员积分变更信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetPointChange(GetPointChangeRequest request);

        /// <summary>
        /// Lists the member's points records; no summary comment is given here, unlike the
        /// neighbouring operations. It takes a single request object and returns APIResult like the
        /// rest of this contract. Because it is an OperationContract, renaming it or changing its
        /// request type changes the wire contract, so every handheld and mobile client calling it
        /// must be updated at the same time. GetPointChange above is a separate operation for point
        /// changes, so keep both in step when the points model changes.
        /// </summary>
        [OperationContract]
        APIResult GetPointList(GetPointListRequest request);
    }
}
