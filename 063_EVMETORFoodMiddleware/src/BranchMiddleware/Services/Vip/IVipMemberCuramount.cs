/*
 * Declares the contract for member stored-value work: reading balances, saving consumption and
 * points for a payment, checking and reversing recharges, converting points to money, and
 * querying, rolling back or marking exception checkouts. Many methods return a bool and pass
 * details back through ref parameters, so the caller's model and error string may be replaced
 * during the call.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip.Xiaoxiang;
using System.Collections.Generic;
using System.Data.Common;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IVipMemberCuramount
    {
        List<VipMemberCuramountModel> GetAllMemberCuramount(string filter);

        /// <summary>
        /// Both arguments are ref, so the implementation can return an updated consumption model
        /// and an error message in place, alongside the bool.
        /// </summary>
        bool SaveMemberConsume(ref SaveMemberConsumeParameterModel consumeParameter, ref string errMsg);

        //餐券销售Handover项汇总用
        void SaveMemberTicketSale(Dictionary<string, DbParameter[]> cmdDic);

        /// <summary>
        /// This overload receives the status model by ref and can return a new one, while
        /// CheckBackRecharged2 takes it by value and returns only the error string by ref.
        /// </summary>
        bool CheckBackRecharged(string strMemberNo, ref string strError, ref MemberStatusChangedModel model);

        bool CheckBackRecharged2(string strMemberNo, MemberStatusChangedModel model, ref string strError);

        bool CheckIsRedRechargeSend(string memberNo, string flowId);

        /// <summary>
        /// SaveBackRecharged, SavePointToMoney and UpdateMemberPoint share one shape: the member
        /// model by ref, the status-change model by value, and the error text by ref.
        /// </summary>
        bool SaveBackRecharged(ref VipMemberModel vip, MemberStatusChangedModel model, ref string strError);

        bool SavePointToMoney(ref VipMemberModel vip, MemberStatusChangedModel model, ref string strError);

        VipMemberCuramountModel GetSingleCur(string memberNo);

        /// <summary>
        /// SaveMemberPoint and SaveMemberPointNew take the same parameters: a UTogoModel, plus the
        /// consumption model and error message by ref.
        /// </summary>
        bool SaveMemberPoint(UTogoModel togoModel, ref SaveMemberConsumeParameterModel consumeParameter, ref string errMsg);

        bool UpdateMemberPoint(ref VipMemberModel vip, MemberStatusChangedModel model, ref string strError);

        bool GetLastReCharge(string strMemberNo, ref string strError, ref MemberStatusChangedModel model);

        /// <summary>
        /// Takes paynos as a single string together with the server address and begin date, and
        /// returns one consumption model.
        /// </summary>
        SaveMemberConsumeParameterModel QueryRollBackMemberInfo(string serverAddress, string branchNo, string paynos, string beginDate);

        bool DeleteExceptionCheckoutInfo(string payno, string memberNo);

        bool UpdateExceptionCheckoutInfo(string payno, string memberNo, string branchNo);

        bool SaveMemberPointNew(UTogoModel togoModel, ref SaveMemberConsumeParameterModel memberConsumeParametes, ref string errMsg);

        /// <summary>
        /// Returns four decimal totals through out parameters, so the implementation assigns all of
        /// them before returning; the handover window is given as begin and end strings.
        /// </summary>
        void QueryMemberWct3UserTicketData(string branchNo, string handoverBeginTime, string handoverEndTime, out decimal dishFavePurcAmout, out decimal dishFaveTicketAmount, out decimal eleTicketPurcAmount, out decimal eleTicketAmount);

        /// <summary>
        /// memberNo defaults to an empty string when omitted; offline deposit details arrive as a
        /// string-to-string dictionary.
        /// </summary>
        bool RollBackDepositExceptionDataAction(string operid, string posNo, string branchNo, string beginDate, Dictionary<string, string> offLineDepositInfo, string memberNo = "");

        /// <summary>
        /// Returns VipMemberPay entities from the Entities.Vip namespace rather than a model type.
        /// </summary>
        List<Entities.Vip.VipMemberPay> QueryVipExceptionOrder(string branchNo, string beginDate, string endDate);

        bool MarkVipExceptionOrder(string branchNo, string memberno, string payno);

        SaveMemberConsumeParameterModel QueryRollBackDetail(string branchNo, string payno, string memberno);
    }
}
