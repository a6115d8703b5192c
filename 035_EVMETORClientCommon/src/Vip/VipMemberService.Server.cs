using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip.Xiaoxiang;
using EVMETOR.Middleware.Entities.Vip;

namespace EVMETOR.Client.Common.Vip
{
    /// <summary>
    /// The contract members that the local service did not hold are head-office member work
    /// (member plans, tickets, deposits, guests, messages to customers): they go to the server's
    /// IVipMember, as SendCardSave and the recharge saves do.
    /// </summary>
    public partial class VipMemberService
    {
        public string BackTimeManagementPlanSL(string guid, string branchNO, string operID)
        {
            return this._parameterRepository.BackTimeManagementPlanSL(guid, branchNO, operID);
        }

        public bool CheckMemberPhone(string handPhoneNo, string memberNo)
        {
            return this._parameterRepository.CheckMemberPhone(handPhoneNo, memberNo);
        }

        public string CheckTypeUse(string memberNo, string branchno)
        {
            return this._parameterRepository.CheckTypeUse(memberNo, branchno);
        }

        public void CostSendGiftGiving(string sheetNo, string sheetItemNo, string memberNo, decimal num_cost, decimal num_realcost, string ch_billno, string ch_payno, string ch_payway, string num_payamount, string vch_posno, string doType, string ch_location, string branchno, string operid)
        {
            this._parameterRepository.CostSendGiftGiving(sheetNo, sheetItemNo, memberNo, num_cost, num_realcost, ch_billno, ch_payno, ch_payway, num_payamount, vch_posno, doType, ch_location, branchno, operid);
        }

        public DepositResult Deposit(string memberNo, string flowNo, string wxFlowno, string payMode, decimal realAmt, string saleBranchno, string operId, string redoperId)
        {
            return this._parameterRepository.Deposit(memberNo, flowNo, wxFlowno, payMode, realAmt, saleBranchno, operId, redoperId);
        }

        public DepositResult DepositNew(string memberNo, string flowNo, string wxFlowno, string payMode, decimal realAmt, string saleBranchno, string operId, string redoperId, string flowNoUUID, string posNo)
        {
            return this._parameterRepository.DepositNew(memberNo, flowNo, wxFlowno, payMode, realAmt, saleBranchno, operId, redoperId, flowNoUUID, posNo);
        }

        public List<VipDishTicketModel> GetAllDishTicketsByMemNoAndBranchNo(string branchno, string memNo)
        {
            return this._parameterRepository.GetAllDishTicketsByMemNoAndBranchNo(branchno, memNo);
        }

        public decimal GetBranchPayAmountAndLimit(string memberno, string branchno, ref decimal limitAmount)
        {
            return this._parameterRepository.GetBranchPayAmountAndLimit(memberno, branchno, ref limitAmount);
        }

        public DataTable GetCostSendProduct(string memberType, string userange, string branchno)
        {
            return this._parameterRepository.GetCostSendProduct(memberType, userange, branchno);
        }

        public List<MarketingPlanModel> GetCurrentMarketPlan(string memberno, string typeno, string branchno)
        {
            return this._parameterRepository.GetCurrentMarketPlan(memberno, typeno, branchno);
        }

        public List<VipDishTicketModel> GetDishDiscountTicketsByMemNoAndBranchNo(string branchno, string memNo, string use_env)
        {
            return this._parameterRepository.GetDishDiscountTicketsByMemNoAndBranchNo(branchno, memNo, use_env);
        }

        public List<VipDishTicketModel> GetDishTicketsByMemNo(string memNo)
        {
            return this._parameterRepository.GetDishTicketsByMemNo(memNo);
        }

        public List<VipDishTicketModel> GetDishTicketsByMemNoAndBranchNo(string branchno, string memNo, string use_env = "0")
        {
            return this._parameterRepository.GetDishTicketsByMemNoAndBranchNo(branchno, memNo, use_env);
        }

        public List<VipDishTicketModel> GetDishTicketsExceptDicountTicketByMemNoAndBranchNo(string branchno, string memNo)
        {
            return this._parameterRepository.GetDishTicketsExceptDicountTicketByMemNoAndBranchNo(branchno, memNo);
        }

        public string GetIntegraldeDuctions(string memberNo)
        {
            return this._parameterRepository.GetIntegraldeDuctions(memberNo);
        }

        public List<BasicPlanDetailModel> GetMarketingPlan(string memberno, string branchno)
        {
            return this._parameterRepository.GetMarketingPlan(memberno, branchno);
        }

        public List<BasicPlanDetailModel> GetMarketingPlan2(string memberno, string branchno)
        {
            return this._parameterRepository.GetMarketingPlan2(memberno, branchno);
        }

        public List<BasicPlanDetailModel> GetMarketingPlanForVSC(string typeNO, string birthday, string branchno)
        {
            return this._parameterRepository.GetMarketingPlanForVSC(typeNO, birthday, branchno);
        }

        public VipMemberModel GetMemberByOpenid(string openid, string branchNo, bool isSubOpenid = false)
        {
            return this._parameterRepository.GetMemberByOpenid(openid, branchNo, isSubOpenid);
        }

        public string GetMobileShopPointChange(string memberNo)
        {
            return this._parameterRepository.GetMobileShopPointChange(memberNo);
        }

        public DataSet GetOceanParkInfo()
        {
            return this._parameterRepository.GetOceanParkInfo();
        }

        public DataTable GetOceanParkTD()
        {
            return this._parameterRepository.GetOceanParkTD();
        }

        public VipMemberModel GetPlusInfo(string cardID)
        {
            return this._parameterRepository.GetPlusInfo(cardID);
        }

        public int GetTicketUseCnt(string memberno)
        {
            return this._parameterRepository.GetTicketUseCnt(memberno);
        }

        public List<TimeManagementModel> GetTimeManagementPlan(string branchno, string memberno)
        {
            return this._parameterRepository.GetTimeManagementPlan(branchno, memberno);
        }

        public List<TimeManagementModel> GetTimeManagementPlanSL(DateTime begin, DateTime end, string branchNO, string ProjectNO, string memberNO)
        {
            return this._parameterRepository.GetTimeManagementPlanSL(begin, end, branchNO, ProjectNO, memberNO);
        }

        public List<TimeManagementModel> GetTimeManagementPlanUL(DateTime begin, DateTime end, string branchNO, string ProjectNO, string memberNO)
        {
            return this._parameterRepository.GetTimeManagementPlanUL(begin, end, branchNO, ProjectNO, memberNO);
        }

        public List<TimeManagementModel> GetTimeManagementPlanULDetail(string GUID)
        {
            return this._parameterRepository.GetTimeManagementPlanULDetail(GUID);
        }

        public DataSet GetYktInfo()
        {
            return this._parameterRepository.GetYktInfo();
        }

        public bool IsCanUseInThisBranch(string branchNo, string typeNo)
        {
            return this._parameterRepository.IsCanUseInThisBranch(branchNo, typeNo);
        }

        public bool IsTicketCanUseInCurrentBranch(string ticketType, string ticketNo, string curBranchNo)
        {
            return this._parameterRepository.IsTicketCanUseInCurrentBranch(ticketType, ticketNo, curBranchNo);
        }

        public string MobileShopCheckOutTicket(string payno, string memberno, string ticketno, decimal amt, string ch_branchno)
        {
            return this._parameterRepository.MobileShopCheckOutTicket(payno, memberno, ticketno, amt, ch_branchno);
        }

        public string MobileShopDishFavTicketsCheck(string param, string payno)
        {
            return this._parameterRepository.MobileShopDishFavTicketsCheck(param, payno);
        }

        public bool NewGuestToFrequentGuset(ReservationModel rModel, GuestModel gModel)
        {
            return this._parameterRepository.NewGuestToFrequentGuset(rModel, gModel);
        }

        public bool PosWMCustomerEdit(GuestModel guestModel)
        {
            return this._parameterRepository.PosWMCustomerEdit(guestModel);
        }

        public bool PurchaseTimePackage(TimeManagementModel model, ref string errMsg)
        {
            return this._parameterRepository.PurchaseTimePackage(model, ref errMsg);
        }

        public bool PushCheckoutMessageToWaiter(OrderMasterModel orderMater, string companyName, CheckoutMasterModel checkoutModel)
        {
            return this._parameterRepository.PushCheckoutMessageToWaiter(orderMater, companyName, checkoutModel);
        }

        public bool PushReserveMessageToCustomer(WctMessageSendModel sendMessageModel)
        {
            return this._parameterRepository.PushReserveMessageToCustomer(sendMessageModel);
        }

        public bool PushReserveMessageToCustomer2(WctMessageSendModel sendMessageModel)
        {
            return this._parameterRepository.PushReserveMessageToCustomer2(sendMessageModel);
        }

        public List<GuestModel> QueryAllGuestInfo(string tel = "")
        {
            return this._parameterRepository.QueryAllGuestInfo(tel);
        }

        public IList<MemberQueryDepositFlow> QueryDepositFlow(string memberNo)
        {
            return this._parameterRepository.QueryDepositFlow(memberNo);
        }

        public IList<MemberQueryDepositFlow> QueryDepositFlowNew(string memberNo)
        {
            return this._parameterRepository.QueryDepositFlowNew(memberNo);
        }

        public IList<MemberQueryDepositOther> QueryDepositOther(string memberNo)
        {
            return this._parameterRepository.QueryDepositOther(memberNo);
        }

        public IList<MemberQueryDepositPresent> QueryDepositPresent(string memberNo)
        {
            return this._parameterRepository.QueryDepositPresent(memberNo);
        }

        public List<GuestModel> QueryGuestInfoByTel(string tel)
        {
            return this._parameterRepository.QueryGuestInfoByTel(tel);
        }

        public DataTable QueryOtherAddressByGuestTel(GuestModel guestModel)
        {
            return this._parameterRepository.QueryOtherAddressByGuestTel(guestModel);
        }

        public bool ReverseRemind(ReservationModel rModel)
        {
            return this._parameterRepository.ReverseRemind(rModel);
        }

        public bool SaveNoCardMember(string payModeNo, string strTradeNo, ref VipMemberModel vip)
        {
            return this._parameterRepository.SaveNoCardMember(payModeNo, strTradeNo, ref vip);
        }

        public void StopPlus(string cardID)
        {
            this._parameterRepository.StopPlus(cardID);
        }

        public bool TCAddressSave(string address, string branchNO, string code, string ID, string shopID, string shortName)
        {
            return this._parameterRepository.TCAddressSave(address, branchNO, code, ID, shopID, shortName);
        }

        public bool TCAddressStateChange(string code, string state)
        {
            return this._parameterRepository.TCAddressStateChange(code, state);
        }

        public string WctPushMsgAlertToCustomer(string param,string branchName)
        {
            return this._parameterRepository.WctPushMsgAlertToCustomer(param, branchName);
        }

        public string getBbyP(string payNO, string branchNO)
        {
            return this._parameterRepository.getBbyP(payNO, branchNO);
        }

        public void savePB(string payNO, string branchNO, string billNOpw)
        {
            this._parameterRepository.savePB(payNO, branchNO, billNOpw);
        }
    }
}
