using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    /// <summary>
    /// Member service: cards, tickets, top-ups, status changes, marketing plans, time packages and
    /// guest records.
    /// </summary>
    public interface IVipMember
    {
        /// <summary>
        /// Lists dish tickets for a member across all stores. The overloads below narrow by store.
        /// </summary>
        List<VipDishTicketModel> GetDishTicketsByMemNo(string memNo);

        /// <summary>
        /// Returns discount-type tickets only. use_env defaults to "0" when omitted.
        /// </summary>
        List<VipDishTicketModel> GetDishDiscountTicketsByMemNoAndBranchNo(string branchno, string memNo,
                                                                          string use_env = "0");

        /// <summary>
        /// The complement of the discount variant above for the same store and member.
        /// </summary>
        List<VipDishTicketModel> GetDishTicketsExceptDicountTicketByMemNoAndBranchNo(string branchno,
                                                                                      string memNo);

        /// <summary>
        /// use_env defaults to "0" as in the discount variant; pass it to filter by another
        /// environment.
        /// </summary>
        List<VipDishTicketModel> GetDishTicketsByMemNoAndBranchNo(string branchno, string memNo, string use_env = "0");

        /// <summary>
        /// Has no use_env parameter, so it does not take the environment filter the variants above
        /// use.
        /// </summary>
        List<VipDishTicketModel> GetAllDishTicketsByMemNoAndBranchNo(string branchno, string memNo);
        /// <summary>
        ///取出数据库中会员列表数据
        /// </summary>
        /// <returns></returns>
        IList<VipMemberModel> GetAllMember(string strType, string strState, string filter);

        /// <summary>
        /// 通过IC卡号获取会员信息 
        /// </summary>
        /// <returns></returns>
        VipMemberModel GetAllInfo(string memberNo,string branchNo);

        /// <summary>
        /// GetMemberByPhoneNew has the same signature; the two differ only in implementation.
        /// </summary>
        IList<GuestModel> GetMemberByPhone(string phoneNo);
        /// <summary>
        /// 保存会员信息
        /// </summary>
        /// <param name="vip"></param>
        /// <returns></returns>
        bool SaveMemberInfo(VipMemberModel vip);

        /// <summary>
        /// Checks whether a faceId is already bound, given the member number.
        /// </summary>
        bool CheckFaceIdBind(string faceId, string memberNo);

        /// <summary>
        /// 查询多个会员信息
        /// </summary>
        /// <param name="filter">查询条件，为vch_cardno或handPhoneNo</param>
        /// <param name="branchNo">门店编码</param>
        /// <param name="isExact">Filter是否完整</param>
        /// <param name="isExactPhone">增加一个参数，用来判断是检验手机号的精确度</param>
        /// <returns></returns>
        List<VipMemberModel> GetMultMember(string filter, string branchNo, bool isExact, bool isExactPhone = false);

        /// <summary>
        /// 通过WebService获取一卡通会员相关数据
        /// </summary>
        /// <returns></returns>
        DataSet GetYktInfo();

        /// <summary>
        /// 获取海洋公园等特定会员数据
        /// </summary>
        /// <returns></returns>
        DataSet GetOceanParkInfo();

        /// <summary>
        /// Returns a DataTable to go with the DataSet from GetOceanParkInfo.
        /// </summary>
        DataTable GetOceanParkTD();

        /// <summary>
        /// savePB stores a value against a payment and store; getBbyP reads it back by the same
        /// pair.
        /// </summary>
        void savePB(string payNO, string branchNO, string billNOpw);

        /// <summary>
        /// Reads what savePB stored for the same payNO and branchNO.
        /// </summary>
        string getBbyP(string payNO, string branchNO);

        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        VipMemberModel GetPlusInfo(string cardID);

        /// <summary>
        /// 挂失会员卡
        /// </summary>
        /// <param name="cardID"></param>
        void StopPlus(string cardID);

        /// <summary>
        /// Unlike GetMultMember, this takes no isExactPhone flag.
        /// </summary>
        List<VipMemberModel> GetMultMemberByFaceId(string faceId, string branchNo, bool isExact);

        /// <summary>
        /// Exact lookup by member number within a store.
        /// </summary>
        VipMemberModel GetMemberByMemberno(string memberno, string branchNo);

        /// <summary>
        /// Same signature as GetMemberByPhone.
        /// </summary>
        IList<GuestModel> GetMemberByPhoneNew(string phoneNo);
        /// <summary>
        /// 补办会员卡保存操作
        /// </summary>
        /// <param name="vip"></param>
        /// <returns></returns>
        bool SendCardSave(VipMemberModel vip,string computer,string paymodeNo,ref string strError);

        /// <summary>
        /// 保存会员地址信息
        /// </summary>
        /// <param name="address"></param>
        #region 保存会员地址信息
        bool TCAddressSave(string address, string branchNO, string code, string ID, string shopID, string shortName);
        #endregion

        #region 会员地址状态更改
        /// <summary>
        /// state is a string whose values are set by the implementation.
        /// </summary>
        bool TCAddressStateChange(string code, string state);
        #endregion

        /// <summary>
        /// 查询当前会员卡取状况，此方法为临时方法
        /// </summary>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        VipMemberCuramountModel GetCardCuramount(string memberNo);

        /// <summary>
        /// 查询参数
        /// </summary>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        List<VipParameterModel> GetAllParamenter();

        /// <summary>
        /// 查询储值赠送信息
        /// </summary>
        /// <returns></returns>
        List<VipTypeDepositModel> GetGiftMoney();

        /// <summary>
        /// 查询积分赠送
        /// </summary>
        /// <returns></returns>
        List<VipTypeDepositModel> GetGiftIntegral();
        #region 储售卡，充值操作
        /// <summary>
        /// 储售卡，充值操作
        /// </summary>
        /// <param name="vip">会员信息</param>
        /// <param name="curModel">卡取信息</param>
        /// <param name="giveModel">保存的赠送记录</param>
        /// <param name="moneyModel">赠送的金额储值活动记录</param>
        /// <returns></returns>]
        bool SaveValueCardRecharge(ref VipMemberModel vip, ref VipMemberCuramountModel curModel,
              decimal dGiftMoney, decimal dSMoney, string strMemo,
              string strPaymode, decimal dSSMoney, decimal giftIntegral, string operId = "", string branchNo = "");
        #endregion

        #region 会员挂失，解挂，办理
        /// <summary>
        /// 会员挂失，解挂，办理
        /// </summary>
        /// <param name="vip"></param>
        /// <param name="logModel"></param>
        /// <returns></returns>
        bool SaveChangedSatus(VipMemberModel vip, VipMemberLogModel log);
        #endregion

        #region 会员退卡以及退充值
        /// <summary>
        /// Handles both card return and top-up refund. strType chooses which one, and dMoney and
        /// rMoney carry the two amounts.
        /// </summary>
        bool SaveReturnMoney(VipMemberModel vip, VipMemberLogModel logModel, VipMemberCuramountModel curModel,
               string strType, decimal dMoney, decimal rMoney);
        #endregion

        #region 会员卡转换与续期
        /// <summary>
        /// Covers conversion and renewal. IsTransfer picks transfer behaviour, and the reason for a
        /// failure goes to strError.
        /// </summary>
        bool ChangedCards(VipMemberModel vipModel, VipMemberLogModel logModel
            , string strNewCardID, string strNewMemberNo, bool IsTransfer, decimal decNewBaseMoney, ref string strError);
        /// <summary>
        /// Same signature as ChangedCards.
        /// </summary>
        bool NewChangedCards(VipMemberModel vipModel, VipMemberLogModel logModel
          , string strNewCardID, string strNewMemberNo, bool IsTransfer, decimal decNewBaseMoney, ref string strError);

        #endregion

        #region 会员充值调整以及换卡调整
        /// <summary>
        /// Returns whether the member number exists. isSameCardNo is filled separately to show
        /// whether the card number matches too.
        /// </summary>
        bool CheckMemberNo(string memberno, string cardno, ref bool isSameCardNo);
        /// <summary>
        /// Takes both the before and after amounts (dMoney and rMoney, then endMoney and endrMoney)
        /// so an adjustment can be logged with both sides.
        /// </summary>
        bool SaveChangedReChanged(VipMemberModel vip,
              VipMemberLogModel logModel, VipMemberCuramountModel curModel, decimal dMoney,
              decimal rMoney, decimal endMoney, decimal endrMoney, string memo);
        #endregion

        #region 会员状态调整
        /// <summary>
        /// vip and curModel are passed by ref so the call can change the caller's own models. Read
        /// them again after it returns.
        /// </summary>
        bool SaveChangedStatus(ref VipMemberModel vip, ref VipMemberCuramountModel curModel,
                 ref string strError, MemberStatusChangedModel model);

        /// <summary>
        /// 会员明细账
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="dtStartDate"></param>
        /// <param name="dtEndDate"></param>
        /// <returns></returns>
        DataTable GetMemberDetailFlow(string memberno, string dtStartDate, string dtEndDate);
        #endregion
        /// <summary>
        /// 查询分店储值营销
        /// </summary>
        /// <param name="BranchNo"></param>
        /// <returns></returns>
        DataTable GetBranchRecharge(string BranchNo);
        /// <summary>
        /// 查询分店本日可用余额
        /// </summary>
        /// <param name="BranchNo"></param>
        /// <returns></returns>
        decimal GetBranchNumLimit(string BranchNo);
        /// <summary>
        /// b以前台的密码开启
        /// </summary>
        /// <param name="BranchNo"> </param>
        /// <returns></returns>
        bool SetPassWord(bool IsCheck, VipMemberModel vip, string strOld, string strNew, ref string strError);

        /// <summary>
        /// Checks a member number under one franchisee. The reason for a failure goes to strError.
        /// </summary>
        bool CheckBKMemberNo(string franchiseesNo, string memberno, ref string strError);

        /// <summary>
        /// Times are passed as strings, so their format must match what the implementation parses.
        /// </summary>
        DataTable GetMemeberRecharge(string startTime,string endTime, string  branchNo);

        /// <summary>
        /// Returns raw member parameter rows.
        /// </summary>
        DataTable GetMemberParma();

        /// <summary>
        /// Returns how many uses the member has had today.
        /// </summary>
        int GetMemberDayUsedNum(string memberNo);

        /// <summary>
        /// Works out a gift amount from the real amount paid and returns it as a string.
        /// </summary>
        string GetZSongAmount(string memberNo, decimal realAmount);

        /// <summary>
        /// 检查到账码会员的手机号码是否已被绑定
        /// </summary>
        /// <param name="handPhoneNo"></param>
        /// <returns></returns>
        bool CheckMemberPhone(string handPhoneNo,string memberNo);

        /// <summary>
        /// vip is passed by ref and may come back changed, filled in from the trade.
        /// </summary>
        bool SaveNoCardMember(string payModeNo, string strTradeNo, ref VipMemberModel vip);
        /// <summary>
        /// 新增会员（添加本地储值灵活方案的时候需要）
        /// </summary>
        /// <param name="wxServId">反写到会员表WxServId字段的值</param>
        /// <param name="memberNo">会员卡号，若传入的是手机号，则转换为IC卡</param>
        /// <param name="memberType">储值方案对应的可使用的会员类型（由capitalPlan对应的方案查询出）</param>
        /// <param name="saleEmp">营销员工</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="memberName">会员名称（微生活的会员姓名）</param>
        /// <returns>成功返回true，否则返回false</returns>
        bool AddTmhqDeposit(VipMemberModel vip, string strTradeNo="",string payMode = "00");

        /// <summary>
        /// 查询本店配置的储值方案
        /// </summary>
        /// <returns></returns>
        IList<MemberQueryDepositPresent> QueryDepositPresent(string memberNo);

        /// <summary>
        /// Pairs with QueryDepositPresent for the same member number.
        /// </summary>
        IList<MemberQueryDepositOther> QueryDepositOther(string memberNo);

        /// <summary>
        /// The New variant has the same signature.
        /// </summary>
        IList<MemberQueryDepositFlow> QueryDepositFlow(string memberNo);

        /// <summary>
        /// Same signature as QueryDepositFlow.
        /// </summary>
        IList<MemberQueryDepositFlow> QueryDepositFlowNew(string memberNo);
        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="memberNo"></param>
        /// <param name="flowNo"></param>
        /// <param name="payMode"></param>
        /// <param name="realAmt"></param>
        /// <returns></returns>
        DepositResult Deposit(string memberNo, string flowNo, string wxFlowno, string payMode, decimal realAmt, string saleBranchno, string operId,string redoperId);
        /// <summary>
        /// Adds flowNoUUID and posNo to the Deposit parameters.
        /// </summary>
        DepositResult DepositNew(string memberNo, string flowNo, string wxFlowno, string payMode, decimal realAmt, string saleBranchno, string operId,string redoperId,string flowNoUUID,string posNo);

        /// <summary>
        /// Takes an existing DepositResult, dr, as input instead of a member number and amount.
        /// </summary>
        DepositResult LocalDepositNew(string flowNo, string wxFlowno, string payMode, string saleBranchno, string redoperId, DepositResult dr, string flowNoUUID);

        /// <summary>
        /// 获取openid对应会员
        /// </summary>
        /// <param name="openid"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        VipMemberModel GetMemberByOpenid(string openid,string branchNo, bool isSubOpenid = false);

        /// <summary>
        /// Pushes a string payload for one store. The bool reports success.
        /// </summary>
        bool WctPushPaiHaoInfo(string param,string branchNo);
        /// <summary>
        /// All three values, including the day count, are passed as strings.
        /// </summary>
        bool PushSaveWineMessage(string tableStr,string branchName,string guoqiDay);
        /// <summary>
        /// 推送信息至排队系统
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="wxOperId">营销员</param>
        /// <param name="goodsNum">商品数量</param>
        /// <param name="goodsNumTime">商品数量的更新时间</param>
        /// <param name="danQianJiaoHao">当前叫号</param>
        /// <param name="wateNum">等待人数</param>
        /// <param name="tableName">桌号</param>
        void WctPushPaiHaoInfoToQuHao(string branchNo, string wxOperId, string goodsNum,
            string goodsNumTime, string danQianJiaoHao, string wateNum, string tableName);

        /// <summary>
        /// 查询积分明细
        /// </summary>
        /// <param name="memberNo"></param>
        /// <param name="payNo"></param>
        /// <returns></returns>
        string GetMemberPoint(string memberNo, string payNo);
        /// <summary>
        /// 获取对应会员最新的营销计划
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="typeno"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        List<MarketingPlanModel> GetCurrentMarketPlan(string memberno, string typeno,string branchno);

        /// <summary>
        /// 获取对应会员最新的营销计划 转一系图定制
        /// </summary>
        /// <param name="memberno"></param>
        /// <returns></returns>
        List<BasicPlanDetailModel> GetMarketingPlan(string memberno,string branchno);
        /// <summary>
        /// 付费通营销业务
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        List<BasicPlanDetailModel> GetMarketingPlan2(string memberno, string branchno);

        /// <summary>
        /// 获取对应会员最新的营销计划 转一系图定制
        /// </summary>
        /// <param name="typeNO"></param>
        /// <returns></returns>
        List<BasicPlanDetailModel> GetMarketingPlanForVSC(string typeNO, string birthday, string branchno);


        #region 时长服务业务
        /// <summary>
        /// 时长服务使用计划方案
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="memberno"></param>
        /// <returns></returns>
        List<TimeManagementModel> GetTimeManagementPlan(string branchno,string memberno);

        /// <summary>
        /// 时长服务深龙服务使用中的下单时长流量（储值赠送）
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="branchNO"></param>
        /// <param name="ProjectNO"></param>
        /// <param name="memberNO"></param>
        /// <returns></returns>
        List<TimeManagementModel> GetTimeManagementPlanSL(DateTime begin, DateTime end,string branchNO,string ProjectNO,string memberNO);
        /// <summary>
        /// 时长服务深龙服务领取钟数下单时长流量
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="branchNO"></param>
        /// <param name="ProjectNO"></param>
        /// <param name="memberNO"></param>
        /// <returns></returns>
        List<TimeManagementModel> GetTimeManagementPlanUL(DateTime begin, DateTime end, string branchNO, string ProjectNO, string memberNO);
        /// <summary>
        /// 领取详情
        /// </summary>
        /// <param name="GUID"></param>
        /// <returns></returns>
        List<TimeManagementModel> GetTimeManagementPlanULDetail(string GUID);
        /// <summary>
        ///退时长
        /// </summary>
        /// <param name="guid">guid</param>
        /// <param name="branchNO">门店号</param>
        /// <param name="operID">操作员号</param>
        /// <returns></returns>
        string BackTimeManagementPlanSL(string guid, string branchNO, string operID);
        #endregion
        /// <summary>
        /// 退货退款
        /// </summary>
        /// <param name="model"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveCardRechargeNew(MemberRechargeSubmitModel model, ref string errMsg);

        /// <summary>
        /// On failure the reason goes to errMsg.
        /// </summary>
        bool PurchaseTimePackage(TimeManagementModel model, ref string errMsg);

        /// <summary>
        /// 获取新的抵扣积分规则key=3d263982-6f08-42f2-8ab2-f00179794533,value=ceiling
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        Dictionary<string,string> GetNewPointPayRules(string branchNo);

        /// <summary>
        /// 根据会员卡号、优惠券编码、ID查询出优惠券信息
        /// </summary>
        /// <param name="memNo"></param>
        /// <param name="dishfavno"></param>
        /// <param name="intId"></param>
        /// <returns></returns>
        VipDishTicketModel GetDishTicketsByPK(string memNo, string dishfavno, int intId);

        /// <summary>
        /// All three keys are strings. The result applies only to curBranchNo.
        /// </summary>
        bool IsTicketCanUseInCurrentBranch(string ticketType, string ticketNo, string curBranchNo);

        /// <summary>
        /// Builds the push from the order and checkout models plus a company name.
        /// </summary>
        bool PushCheckoutMessageToWaiter(OrderMasterModel orderMater, string companyName, CheckoutMasterModel checkoutModel);
        /// <summary>
        /// PushReserveMessageToCustomer2 has the same signature.
        /// </summary>
        bool PushReserveMessageToCustomer(WctMessageSendModel sendMessageModel);
        /// <summary>
        /// Same signature as PushReserveMessageToCustomer.
        /// </summary>
        bool PushReserveMessageToCustomer2(WctMessageSendModel sendMessageModel);

        /// <summary>
        /// Returns the amount paid at the store and passes the limit back through ref, so both come
        /// from one call.
        /// </summary>
        decimal GetBranchPayAmountAndLimit(string memberno, string branchno, ref decimal limitAmount);


        /// <summary>
        /// 根据电话号码查询取客户信息
        /// </summary>
        /// <param name="tel"></param>
        /// <returns></returns>
        List<GuestModel> QueryGuestInfoByTel(string tel);

        /// <summary>
        /// 此接口用于判断odin1会员表是否已经存在相关记录，若存在则更新，不存在则插入
        /// </summary>
        bool NewGuestToFrequentGuset(ReservationModel rModel,GuestModel gModel);

        /// <summary>
        /// 短信提醒
        /// </summary>
        /// <param name="rModel"></param>
        /// <returns></returns>
        bool ReverseRemind(ReservationModel rModel);

        /// <summary>
        /// 根据客户信息查询其他地址
        /// </summary>
        /// <returns></returns>
        DataTable QueryOtherAddressByGuestTel(GuestModel guestModel);

        /// <summary>
        /// Edits one guest record; the bool reports success.
        /// </summary>
        bool PosWMCustomerEdit(GuestModel guestModel);

        /// <summary>
        /// tel defaults to an empty string when omitted.
        /// </summary>
        List<GuestModel> QueryAllGuestInfo(string tel = "");

        /// <summary>
        /// Returns void. Amounts are split between decimal cost fields and a string num_payamount,
        /// so pass each in the type it is declared with.
        /// </summary>
        void CostSendGiftGiving(string sheetNo, string sheetItemNo, string memberNo, decimal num_cost, decimal num_realcost,
             string ch_billno, string ch_payno, string ch_payway, string num_payamount, string vch_posno,
              string doType, string ch_location, string branchno, string operid);
        /// <summary>
        /// Filters by member type, use range and store.
        /// </summary>
        DataTable GetCostSendProduct(string memberType,string userange, string branchno);

        /// <summary>
        /// Returns a dictionary keyed by string.
        /// </summary>
        Dictionary<string, VipMemberTypeModel> GetMemberTypeByTypeNo(string branchNo, string typeNo);

        /// <summary>
        /// Checks whether one member type can be used at one store.
        /// </summary>
        bool IsCanUseInThisBranch(string branchNo, string typeNo);
        /// <summary>
        /// 向神灯推送消息
        /// </summary>
        /// <param name="param"></param>
        /// <param name="branchName"></param>
        /// <returns></returns>
        string WctPushMsgAlertToCustomer(string param, string branchName);

        /// <summary>
        /// The MobileShop and list calls below return strings; the caller parses the format the
        /// implementation writes.
        /// </summary>
        string GetMobileShopPointChange(string memberNo);
        /// <summary>
        /// Checks dish discount tickets against one payment.
        /// </summary>
        string MobileShopDishFavTicketsCheck(string param, string payno);
        /// <summary>
        /// Checks out one ticket for an amount at a store.
        /// </summary>
        string MobileShopCheckOutTicket(string payno, string memberno, string ticketno, decimal amt, string ch_branchno);
        /// <summary>
        /// Checks whether the member's type can be used at the store.
        /// </summary>
        string CheckTypeUse(string memberNo, string branchno);

        /// <summary>
        /// Returns one string per member.
        /// </summary>
        string GetIntegraldeDuctions(string memberNo);

        /// <summary>
        /// The paged list calls share pageIndex and pageSize; the implementation decides the page
        /// base.
        /// </summary>
        string GetAmountList(string branchno, string memberNO, int pageIndex, int pageSize);

        /// <summary>
        /// Paged like GetAmountList.
        /// </summary>
        string GetPointList(string branchno, string memberNO, int pageIndex, int pageSize);

        /// <summary>
        /// Paged like GetAmountList.
        /// </summary>
        string GetTicketList(string branchno, string memberNO, int pageIndex, int pageSize);

        /// <summary>
        /// Paged like GetAmountList.
        /// </summary>
        string GetInvalidTicketList(string branchno, string memberNO, int pageIndex, int pageSize);

        /// <summary>
        /// Paged like GetAmountList.
        /// </summary>
        string GetOperList(string branchno, string memberNO, int pageIndex, int pageSize);

        /// <summary>
        /// adecamt is a decimal amount passed alongside the store and member.
        /// </summary>
        string GetMobileShopUseTikets(string branchno, string memberno, decimal adecamt);

        /// <summary>
        /// dishnos carries several dish numbers in one string.
        /// </summary>
        string GetMobileShopUseDishFavTikets(string branchno, string memberno, string dishnos);

        /// <summary>
        /// Returns a count per member.
        /// </summary>
        int GetTicketUseCnt(string memberno);

        /// <summary>
        /// 合并会员，用来解决历史多会员的问题
        /// </summary>
        /// <param name="mainMemberModel"></param>
        /// <param name="sonMemberList"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <param name="cumputer"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        bool MergeMemberCard(VipMemberModel mainMemberModel, List<VipMemberModel> sonMemberList,string branchNo,string operId,string cumputer,ref string strError);

        /// <summary>
        /// 检查卡号在会员皱面是华否已存在
        /// </summary>
        /// <param name="cardno"></param>
        /// <param name="memberNo"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool CheckCardNo(string cardno, string memberNo,ref string msg);
        /// <summary>
        /// 检查门店所属的总部是否开通了钱包充值支付
        /// </summary>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        string CheckBranchMemberRechargeZalreNoSettingInfo(string branch_no);

        /// <summary>
        /// The dates are strings, so their format must match what the implementation parses.
        /// </summary>
        int GetMemberTicketUseCnt(string memberno, string tickettype, string MarkingTagNo, string begindate, string enddate);
    }
}
