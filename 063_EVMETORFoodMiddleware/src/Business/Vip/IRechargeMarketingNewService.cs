/*
 * Declares the IRechargeMarketingNewService contract, split into basic plans, marketing plans,
 * reports and a gift-ticket region. Save and add members take a WebRequestModel and answer with a
 * WebResponseModel. Lookups by a single plan or member number take a string, and most read members
 * return an untyped object.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip;
using System;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface IRechargeMarketingNewService
    {
        WebResponseModel BaseSave(WebRequestModel parameter);
        WebResponseModel BaseAdd(WebRequestModel parameter);
        WebResponseModel MarketingAdd(WebRequestModel parameter);
        WebResponseModel MarketingSave(WebRequestModel parameter);
        WebResponseModel MarketingQuote(WebRequestModel parameter);

        object GetBasicPlan(WebRequestModel request);
        object GetMarketingPlan(WebRequestModel request);
        /// <summary>
        /// This is the only plan lookup returning a typed BasicPlanModel; the matching
        /// GetMarketingPlanAll returns object.
        /// </summary>
        BasicPlanModel GetBasicPlanAll(string BasicPlanNo);
        object GetMarketingPlanAll(string MarketingPlanNo);
        WebResponseModel BasicPlanCheck(string BasicPlanNo);
        /// <summary>
        /// Returns nothing, so a caller gets no outcome back from this call.
        /// </summary>
        void Record(string func_id, string func_name);
        /// <summary>
        /// Enable and disable both take an argument named BasicPlanNo, the same name the basic-plan
        /// check members use.
        /// </summary>
        WebResponseModel MarketingPlanEnable(String BasicPlanNo);
        WebResponseModel MarketingPlanDisable(String BasicPlanNo);
        WebResponseModel BasicPlanUnCheck(string BasicPlanNo);

        object MarketingReport(string BranchNo);

        /// <summary>
        /// Paged form of MarketingReport. pageIndex and pageSize are plain ints, and the contract
        /// sets no base or range for them.
        /// </summary>
        object MarketingReportNew(string BranchNo, int pageIndex, int pageSize);
        //获取会员卡类别
        object GetMemberType();
        //根据会员卡类别获取营销数据
        object GetMarketingPlanByTypeNo(string TypeNo);

        //获取会员卡可用营销
        object GetMPList(string MemberNo);

        #region 礼券营销
        WebResponseModel attentionGiftSave(WebRequestModel parameter);
        WebResponseModel registerGiftSave(WebRequestModel parameter);
        WebResponseModel perfectDataGiftSave(WebRequestModel parameter);
        WebResponseModel ticketSave(WebRequestModel parameter);

        object getSheetInfo(WebRequestModel request);

        object getAttentionGift();
        object getCMparameter();
        object getRegisterGift();
        object getPerfectDataGift();
        object GetRechargeMarketingBranchSetting(WebRequestModel parameter);
        #endregion
    }
}
