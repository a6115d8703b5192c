/*
 * Declares stored-value tool operations on members: type and member lookup, card state, deposits
 * and their reversal, gift calculation, card issue and clearing, and single or batch recharge.
 * Deposit, reversal, card issue and recharge report failure as a false return with the reason in a
 * ref string. Lookups return typed MemberTool models.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.MemberTool;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// 储值工具会员服务接口
    /// </summary>
    public interface IMemberToolMemberService
    {
        /// <summary>
        /// 获取会员类别
        /// </summary>
        /// <returns></returns>
        IList<MemberType> GetMemberTypes();
  
        /// <summary>
        /// 获取会员类型
        /// </summary>
        /// <returns>The member types new.</returns>
        IList<MemberType> GetMemberTypesNew();

        /// <summary>
        /// 查询会员
        /// </summary>
        /// <param name="query">Query.</param>
        IList<MemberInfo> FindMembers(MemberQueryModel query);

        /// <summary>
        /// 根据会员卡号获取信息
        /// </summary>
        /// <param name="memberNo">Member no.</param>
        MemberInfo GetMemberByNo(string memberNo);

        /// <summary>
        /// 设置会员卡状态
        /// </summary>
        bool SetMemberCardState(string memberNo, string operid, string cardno);

        /// <summary>
        /// errMsg is passed by ref, so the caller must initialise it before the call and reads the
        /// failure reason from it when false comes back.
        /// </summary>
        bool MemberDeposit(MemberRechargeViewModel model, ref string errMsg);

        bool MemberUnDeposit(DepositRecord record, ref string errMsg);

        /// <summary>
        /// 获取最新设置
        /// </summary>
        /// <returns></returns>
        MemberSetting GetCurrentMemberSetting();

        /// <summary>
        /// 计算赠送
        /// </summary>
        /// <returns></returns>
        decimal CalcatuePresentAmount(decimal depositAmount);

        /// <summary>
        /// Both out values must be set by every implementation, so a caller always receives a
        /// ticket number and a point amount alongside the returned gift amount.
        /// </summary>
        decimal CalcatuePresentAmountNew(decimal depositAmount,out string ticketNo,out decimal point);

        /// <summary>
        /// 获取上一笔充值记录
        /// </summary>
        /// <returns></returns>
        DepositRecord GetLastDepositRecord(string memberNo);

        bool SendMemberCard(SendMemberCardModel model, ref string errMsg);

        /// <summary>
        /// Returns only a bool, with no message to explain a failure.
        /// </summary>
        bool SaveMemberLog(MemberLog log);

        string GetVipParamenter(string paraNo);

        bool ClearMemberCard(string memberno);

        string GetCardCuramount(string memberNo);

        List<BasicPlanDetailModel> GetCurrentMarketPlan(string memberno,string typeno,string branchno);

        bool SaveCardRechargeNew(MemberRechargeSubmitModel model, ref string errMsg);

        /// <summary>
        /// One errMsg covers the whole list, so a failure message is not tied to a particular
        /// entry.
        /// </summary>
        bool SaveCardBatchRechargeNew(List<MemberRechargeSubmitModel> vip_lst, ref string errMsg);

    }
}
