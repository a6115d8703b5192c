using System;
using System.Collections.Generic;
using System.Data.Common;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Entities.Sys;
using System.Transactions;
using EVMETOR.Middleware.Models.Sys;
using Newtonsoft.Json;
using System.ServiceModel;

namespace EVMETOR.Middleware.Services.Vip
{
    /// <summary>
    /// Member balance contract: consumption, top-up reversal, point conversion and handling of
    /// failed checkouts.
    /// </summary>
    public interface IVipMemberCuramount
    {
        /// <summary>
        /// Returns balance records that match the raw filter string.
        /// </summary>
        List<VipMemberCuramountModel> GetAllMemberCuramount(String filter);
        /// <summary>
        /// 会员消费
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveMemberConsume(ref SaveMemberConsumeParameterModel consumeParameter, ref string errMsg);

        /// <summary>
        /// 优惠券销售
        /// </summary>
        /// <param name="cmdDic"></param>
        void SaveMemberTicketSale(Dictionary<string, DbParameter[]> cmdDic);

        #region -----------------积分兑换------------------
        /// <summary>
        /// The reason goes to strError and the details of the change go to model, both by
        /// reference.
        /// </summary>
        bool CheckBackRecharged(string strMemberNo, ref string strError, ref MemberStatusChangedModel model);
        /// <summary>
        /// Takes model by value and reports only strError by reference.
        /// </summary>
        bool CheckBackRecharged2(string strMemberNo, MemberStatusChangedModel model, ref string strError);
        /// <summary>
        /// 
        /// 检查是否开启充值发红包这个活动
        /// </summary>
        /// <param name="payNo"></param>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        bool CheckIsRedRechargeSend(string memberNo, string flowId);
        /// <summary>
        /// 执行积分充值流程
        /// </summary>
        /// <param name="vip"></param>
        /// <param name="strError"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveBackRecharged(ref VipMemberModel vip, MemberStatusChangedModel model, ref string strError);
        /// <summary>
        /// 积分兑现金
        /// </summary>
        /// <param name="vip"></param>
        /// <param name="strError"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SavePointToMoney(ref VipMemberModel vip, MemberStatusChangedModel model, ref string strError);
        /// <summary>
        /// 查询单条
        /// </summary>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        VipMemberCuramountModel GetSingleCur(string memberNo);
        #endregion
        /// <summary>
        /// 会员柜台消费
        /// </summary>
        /// <param name="consumeParameter"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveMemberPoint(Models.Pos.UTogoModel togoModel, ref SaveMemberConsumeParameterModel consumeParameter, ref string errMsg);

        /// <summary>
        /// 数版兑积分 (微生活)
        /// </summary>
        /// <param name="vip"></param>
        /// <param name="strError"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        bool UpdateMemberPoint(ref VipMemberModel vip, MemberStatusChangedModel model, ref string strError);

        /// <summary>
        /// Fills model with the member's last top-up; the reason for a failure goes to strError.
        /// </summary>
        bool GetLastReCharge(string strMemberNo, ref string strError, ref MemberStatusChangedModel model);
        /// <summary>
        /// 查询回滚会员信息
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="paraWCFSisDBServiceClient"></param>
        /// <param name="branchNo"></param>
        /// <param name="beginDate"></param>
        /// <param name="paynos"></param>
        /// <returns></returns>
        SaveMemberConsumeParameterModel QueryRollBackMemberInfo(string serverAddress, string branchNo, string paynos, string beginDate);
        /// <summary>
        /// 删除会员异常数据
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        bool DeleteExceptionCheckoutInfo(string payno, string memberNo);
        /// <summary>
        /// 标记会员异常数据
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="memberNo"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        bool UpdateExceptionCheckoutInfo(string payno, string memberNo, string branchNo);
        /// <summary>
        /// Same parameters as SaveMemberPoint; consumeParameter is ref and may be replaced.
        /// </summary>
        bool SaveMemberPointNew(Models.Pos.UTogoModel togoModel, ref SaveMemberConsumeParameterModel memberConsumeParametes, ref string errMsg);
        /// <summary>
        /// 查询会员卡菜品券的交班统计数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="handoverBeginTime"></param>
        /// <param name="handoverEndTime"></param>
        /// <returns></returns>
        void QueryMemberWct3UserTicketData(string branchNo, string handoverBeginTime, string handoverEndTime, out decimal dishFavePurcAmout, out decimal dishFaveTicketAmount, out decimal eleTicketPurcAmount, out decimal eleTicketAmount);

        /// <summary>
        /// 回滚会员储值卡异常充值
        /// </summary>
        /// <param name="operid"></param>
        /// <param name="posNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="beginDate"></param>
        /// <param name="offLineDepositInfo"></param>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        bool RollBackDepositExceptionDataAction(string operid, string posNo, string branchNo, string beginDate,Dictionary<string,string> offLineDepositInfo, string memberNo = "");
        /// <summary>
        /// 查询会员储值卡异常数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        List<VipMemberPay> QueryVipExceptionOrder(string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 标记会员储值卡异常数据
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        bool MarkVipExceptionOrder(string branchNo, string memberno, string payno);


        /// <summary>
        /// 查询会员消费详细
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="payno"></param>
        /// <param name="memberno"></param>
        /// <returns></returns>
        SaveMemberConsumeParameterModel QueryRollBackDetail(string branchNo, string payno, string memberno);
    }
}
