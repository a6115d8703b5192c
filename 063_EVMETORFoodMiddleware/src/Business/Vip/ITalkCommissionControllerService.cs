/*
 * Declares the ITalkCommissionControllerService contract, pairing basic and marketing plan members
 * with beneficial-owner binding members and a TX log. Its plan members repeat the shapes of
 * IRechargeMarketingNewService: saves go through the request envelope, while checks and enable or
 * disable members take a plan number string. Most read members return an untyped object.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.MemberMarketing;
using EVMETOR.Food.Middleware.Models.Vip;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface ITalkCommissionControllerService
    {
        //取消绑定
        WebResponseModel CancelBeneficialOwner(string vch_member, string beneficialOwner);

        WebResponseModel BaseSave(WebRequestModel parameter);
        WebResponseModel BaseAdd(WebRequestModel parameter);
        WebResponseModel MarketingAdd(WebRequestModel parameter);
        WebResponseModel MarketingSave(WebRequestModel parameter);

        object GetBasicPlan(WebRequestModel request);
        object GetMarketingPlan(WebRequestModel request);
        /// <summary>
        /// Returns the typed BasicPlanMasterDistributionModel, while the other plan lookups return
        /// object.
        /// </summary>
        BasicPlanMasterDistributionModel GetBasicPlanAll(string BasicPlanNo);
        //获取客户列表
        object GetBeneficialOwnerList(WebRequestModel request);
        //获取客户详情
        object GetBeneficialOwnerDetail(WebRequestModel request);
        object GetTalkCommissionBinds(WebRequestModel request);
        object GetCurMemberBindsVipDetails(WebRequestModel request);
        //获取客户获益人
        string GetBeneficialOwner(string vch_member);
        object GetMarketingPlanAll(string MarketingPlanNo);
        WebResponseModel BasicPlanCheck(string BasicPlanNo);
        WebResponseModel MarketingPlanEnable(String BasicPlanNo);
        WebResponseModel MarketingPlanDisable(String BasicPlanNo);
        WebResponseModel BasicPlanUnCheck(string BasicPlanNo);

        object MarketingReport(string BranchNo);

        object MarketingReportNew(string BranchNo, int pageIndex, int pageSize);
        //获取会员卡类别
        object GetMemberType();
        //根据会员卡类别获取营销数据
        object GetMarketingPlanByTypeNo(string TypeNo);

        //获取会员卡可用营销
        object GetMPList(string MemberNo);

        #region 礼券营销
        WebResponseModel attentionGiftSave(WebRequestModel parameter);
        /// <summary>
        /// Takes only a plan number string, unlike the request-based saves around it.
        /// </summary>
        WebResponseModel ClearBasicPlanDetail(string BasicPlanNo);

        WebResponseModel ticketSave(WebRequestModel parameter);
        object getAttentionGift();

        object getRegisterGift();

        WebResponseModel TXLogGet(WebRequestModel p);

        /// <summary>
        /// Export counterpart of TXLogGet. It takes a string rather than the request and yields
        /// PlusMemberPLModel rows, the same element type used by the IPlusMemberService exports.
        /// </summary>
        IList<PlusMemberPLModel> TXLogExport(string p);

        #endregion

    }
}
