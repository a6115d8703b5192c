using System;
using System.Data;
using System.Collections;
using System.Data.Common;
using System.Linq.Expressions;
using Newtonsoft.Json;
using System.Collections.Generic;
using NPOI.HSSF.UserModel;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.BaseData;
using System.ServiceModel;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.Vip.Xiaoxiang;
using System.Web;

namespace EVMETOR.Middleware.Services.Vip
{
    /// <summary>
    /// Main member contract: cards, top-ups, coupons, marketing plans, messaging and guest records.
    /// </summary>
    public interface IVipMember
    {
        #region 查询会员菜品券

        /// <summary>
        /// Returns dish coupons by member number without branch filtering; the methods below filter
        /// by branch.
        /// </summary>
        List<VipDishTicketModel> GetDishTicketsByMemNo(string memNo);
        /// <summary>
        /// 查询可用折扣类券且投放门店包含此门店的
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="memNo"></param>
        /// <param name="use_env"></param>
        /// <returns></returns>
        List<VipDishTicketModel> GetDishDiscountTicketsByMemNoAndBranchNo(string branchno, string memNo, string use_env);
        /// <summary>
        /// 查询可用非折扣类券且投放门店包含此门店的
        /// </summary>
        /// <param name="memNo"></param>
        /// <param name="use_env"></param>
        /// <returns></returns>
        List<VipDishTicketModel> GetDishTicketsExceptDicountTicketByMemNoAndBranchNo(string branchno, string memNo);
        /// <summary>
        /// 查询消费券，但只是公司的才会被查询出来
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="memNo"></param>
        /// <param name="use_env"></param>
        /// <returns></returns>
        List<VipDishTicketModel> GetDishTicketsByMemNoAndBranchNo(string branchno, string memNo, string use_env = "0");
        /// <summary>
        /// Unlike the filtered variants above, this one takes no use_env and no discount split.
        /// </summary>
        List<VipDishTicketModel> GetAllDishTicketsByMemNoAndBranchNo(string branchno, string memNo);
        #endregion

        #region 获取会员信息列表
        /// <summary>
        /// 获取会员信息列表
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="strState"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        IList<VipMemberModel> GetAllMember(string strType, string strState, string filter);
        /// <summary>
        /// Returns all information for one member as seen from the given branch.
        /// </summary>
        VipMemberModel GetAllInfo(string memberNo, string branchNo);//根据卡号和门店获取其所有信息
        #endregion

        #region 获取会员门店
        /// <summary>
        /// Takes a phone number and returns guest records, so one phone may map to several entries.
        /// </summary>
        IList<GuestModel> GetMemberByPhone(string phoneNo);
        #endregion

        #region 保存会员信息
        /// <summary>
        /// Saves the member record and returns whether the save succeeded.
        /// </summary>
        bool SaveMemberInfo(VipMemberModel vip);
        #endregion

        /// <summary>
        /// 检查faceid是否已经绑定
        /// </summary>
        /// <param name="faceId"></param>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        bool CheckFaceIdBind(string faceId, string memberNo);

        /// <summary>
        /// isExact and isExactPhone switch between exact and partial matching on the filter;
        /// isExactPhone defaults to false.
        /// </summary>
        List<VipMemberModel> GetMultMember(string filter, string branchNo, bool isExact, bool isExactPhone = false);

        #region 有停车场的会员查询
        /// <summary>
        /// Returns several tables together as a DataSet.
        /// </summary>
        DataSet GetYktInfo();
        #endregion

        #region 海洋公园
        /// <summary>
        /// Returns several tables together as a DataSet.
        /// </summary>
        DataSet GetOceanParkInfo();
        /// <summary>
        /// Returns a single table, unlike GetOceanParkInfo.
        /// </summary>
        DataTable GetOceanParkTD();
        /// <summary>
        /// Stores a link between a payment number, a branch and a bill; getBbyP reads it back by
        /// payment and branch.
        /// </summary>
        void savePB(string payNO, string branchNO, string billNOpw);
        /// <summary>
        /// Reads back what savePB stored for this payment and branch.
        /// </summary>
        string getBbyP(string payNO, string branchNO);
        #endregion

        /// <summary>
        /// 查询plus会员信息
        /// 剩余次数
        /// 借记余额
        /// 查询信息
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        VipMemberModel GetPlusInfo(string cardID);
        /// <summary>
        ///  未消费则将此会员状态改为失效
        /// </summary>
        /// <param name="cardID"></param>
        void StopPlus(string cardID);

        /// <summary>
        /// 通过faceid查询会员门店
        /// </summary>
        /// <param name="faceId"></param>
        /// <param name="branchNo"></param>
        /// <param name="isExact"></param>
        /// <param name="isExact"></param>
        /// <returns></returns>
        List<VipMemberModel> GetMultMemberByFaceId(string faceId, string branchNo, bool isExact);
        /// <summary>
        /// Looks up one member by member number as seen from the given branch.
        /// </summary>
        VipMemberModel GetMemberByMemberno(string memberno, string branchNo);
        /// <summary>
        /// Returns the same model as GetMemberByPhone; callers choose one of the two.
        /// </summary>
        IList<GuestModel> GetMemberByPhoneNew(string phoneNo);
        /// <summary>
        /// Issues a card; the failure reason comes back through strError.
        /// </summary>
        bool SendCardSave(VipMemberModel vip, string computer, string paymodeNo, ref string strError);

        /// <summary>
        /// 会员卡派送-保存地址信息
        /// </summary>
        /// <param name="address"></param>
        /// <param name="branchNO"></param>
        /// <param name="code"></param>
        /// <param name="ID"></param>
        /// <param name="shopID"></param>
        /// <param name="shortName"></param>
        /// <returns></returns>
        bool TCAddressSave(string address, string branchNO, string code, string ID, string shopID, string shortName);

        /// <summary>
        /// 会员卡派送-更新地址状态
        /// </summary>
        /// <param name="code"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        bool TCAddressStateChange(string code, string state);

        /// <summary>
        /// Returns the current balance record for one member.
        /// </summary>
        VipMemberCuramountModel GetCardCuramount(string memberNo);
        /// <summary>
        /// Returns all member parameters.
        /// </summary>
        List<VipParameterModel> GetAllParamenter();
        /// <summary>
        /// Returns the gift-money rules for top-ups, the values SaveValueCardRecharge takes as
        /// dGiftMoney.
        /// </summary>
        List<VipTypeDepositModel> GetGiftMoney();
        /// <summary>
        /// Returns the gift-point rules for top-ups, the values SaveValueCardRecharge takes as
        /// giftIntegral.
        /// </summary>
        List<VipTypeDepositModel> GetGiftIntegral();
        /// <summary>
        /// Both vip and curModel are ref, so the caller's objects are replaced with the updated
        /// member and balance.
        /// </summary>
        bool SaveValueCardRecharge(ref VipMemberModel vip, ref VipMemberCuramountModel curModel, decimal dGiftMoney, decimal dSMoney, string strMemo, string strPaymode, decimal dSSMoney, decimal giftIntegral, string operId = "", string branchNo = ""); //dSMoney -散客充值时才有意义
        /// <summary>
        /// Saves a status change together with its log entry in one call.
        /// </summary>
        bool SaveChangedSatus(VipMemberModel vip, VipMemberLogModel log);
        /// <summary>
        /// Refund: strType selects the kind, and dMoney and rMoney are the two amounts handled.
        /// </summary>
        bool SaveReturnMoney(VipMemberModel vip, VipMemberLogModel logModel, VipMemberCuramountModel curModel, string strType, decimal dMoney, decimal rMoney);
        /// <summary>
        /// 换卡
        /// </summary>
        /// <param name="strNewCardID">换卡之后的卡号</param>
        /// <param name="strNewMemberNo">换卡之后的编号</param>
        /// <param name="IsTransfer">是否转储, true表示是转储</param>
        /// <param name="decNewBaseMoney">新卡开卡费</param>
        /// <param name="strError"></param>
        bool ChangedCards(VipMemberModel vipModel, VipMemberLogModel logModel, string strNewCardID, string strNewMemberNo, bool IsTransfer, decimal decNewBaseMoney, ref string strError);
        /// <summary>
        /// Same parameters as ChangedCards; callers choose one of the two.
        /// </summary>
        bool NewChangedCards(VipMemberModel vipModel, VipMemberLogModel logModel, string strNewCardID, string strNewMemberNo, bool IsTransfer, decimal decNewBaseMoney, ref string strError);
        /// <summary>
        /// isSameCardNo is set by reference to show whether the clash is on the card number rather
        /// than the member number.
        /// </summary>
        bool CheckMemberNo(string memberno, string cardno, ref bool isSameCardNo);
        /// <summary>
        /// Dates are passed as strings, so the caller sets their format.
        /// </summary>
        DataTable GetMemberDetailFlow(string memberno, string dtStartDate, string dtEndDate);
        /// <summary>
        /// Takes the before and after amounts (dMoney/rMoney and endMoney/endrMoney) together so
        /// both sides are recorded in one call.
        /// </summary>
        bool SaveChangedReChanged(VipMemberModel vip, VipMemberLogModel logModel, VipMemberCuramountModel curModel, decimal dMoney, decimal rMoney, decimal endMoney, decimal endrMoney, string memo);
        /// <summary>
        /// vip and curModel are ref and are replaced with the state after the change; the failure
        /// reason goes to strError.
        /// </summary>
        bool SaveChangedStatus(ref VipMemberModel vip, ref VipMemberCuramountModel curModel, ref string strError, MemberStatusChangedModel model);
        /// <summary>
        /// Returns top-up records for one branch.
        /// </summary>
        DataTable GetBranchRecharge(string BranchNo);
        /// <summary>
        /// Returns the branch's numeric limit as a decimal.
        /// </summary>
        decimal GetBranchNumLimit(string BranchNo);
        /// <summary>
        /// IsCheck decides whether the old password strOld is verified before strNew is set.
        /// </summary>
        bool SetPassWord(bool IsCheck, VipMemberModel vip, string strOld, string strNew, ref string strError);
        /// <summary>
        /// Checks a member number within one franchisee; the reason for a failed check goes to
        /// strError.
        /// </summary>
        bool CheckBKMemberNo(string franchiseesNo, string memberno, ref string strError);
        /// <summary>
        /// 获取统计会员充值的金额，其中可以查询也是专门查询反充值、现金充值
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        DataTable GetMemeberRecharge(string startTime, string endTime, string branchNo);
        /// <summary>
        /// 获取会员参数
        /// </summary>
        /// <returns></returns>
        DataTable GetMemberParma();
        /// <summary>
        ///  获取会员当天已使用的消费次数
        /// </summary>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        int GetMemberDayUsedNum(string memberNo);
        /// <summary>
        /// 获取赠送金额
        /// </summary>
        /// <returns></returns>
        string GetZSongAmount(string memberNo, decimal realAmount);

        #region 小程序用新会员
        /// <summary>
        /// 云会员-检查输入的手机号是否已经存在会员
        /// </summary>
        /// <param name="handPhoneNo">输入的手机号</param>
        /// <param name="memberNo">会员编号</param>
        /// <returns></returns>
        bool CheckMemberPhone(string handPhoneNo, string memberNo);
        /// <summary>
        /// 云会员-保存推送过来的会员编号和注册会员的手机号
        /// 可以扩展为即插即用，其他客户也可以通过编写小程序继续接入
        /// 不会出现已经为会员状态了再进行一次卡状态验证
        /// 需要处理重发情况或者会员已经有卡了，不能再发了。情况
        /// </summary>
        /// <param name="salseBranchno">注册发卡的门店</param>
        /// <param name="computer">当前服务器名称</param>
        /// <param name="operId">发卡操作员</param>
        /// <param name="paymodeNo">注册会员的支付方式</param>
        /// <param name="vip">会员模型</param>
        /// <param name="strTradeNo">无卡会员的交易编号，微信为唯一值，支付宝为用户UID</param>
        /// <returns></returns>
        bool SaveNoCardMember(string payModeNo, string strTradeNo, ref VipMemberModel vip);
        /// <summary>
        /// 保存微信会员,weixincode
        /// </summary>
        /// <param name="membertype">会员类型编号</param>
        /// <param name="weixincode">会员手机号</param>
        /// <param name="name">姓名</param>
        /// <param name="sexno">性别</param>
        /// <param name="birthday">生日</param>
        /// <param name="memberFrom">会员来源: 0 本地店 1 微信 2小程序 3不知道的其他地方  后面可以根据办会员的地方进行补充</param>
        /// <param name="sendcardbranchno">发卡门店,默认给判断时候所在的门店</param>
        /// <param name="operID">发卡操作员</param>
        /// <param name="typeno">发卡类型编号,有一张配送送便民卡</param>
        /// <returns></returns>
        bool AddTmhqDeposit(VipMemberModel vip, string strTradeNo = "", string payMode = "00");
        #endregion

        #region 会员充值
        /// <summary>
        /// 会员卡充值-赠送
        /// </summary>
        /// <param name="memberNo">会员卡号</param>
        /// <returns></returns>
        IList<MemberQueryDepositPresent> QueryDepositPresent(string memberNo);
        /// <summary>
        /// 会员卡充值-赠送-其他
        /// </summary>
        /// <param name="memberNo">会员卡号</param>
        /// <returns></returns>
        IList<MemberQueryDepositOther> QueryDepositOther(string memberNo);
        /// <summary>
        /// 会员卡充值-充值流水
        /// </summary>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        IList<MemberQueryDepositFlow> QueryDepositFlow(string memberNo);
        /// <summary>
        /// flowNo and wxFlowno identify the payment flow; redoperId is passed alongside the
        /// operator for red-envelope use.
        /// </summary>
        DepositResult Deposit(string memberNo, string flowNo, string wxFlowno, string payMode, decimal realAmt, string saleBranchno, string operId, string redoperId);

        /// <summary>
        /// Adds a UUID flow number and a POS number to the Deposit parameters.
        /// </summary>
        DepositResult DepositNew(string memberNo, string flowNo, string wxFlowno, string payMode, decimal realAmt, string saleBranchno, string operId, string redoperId, string flowNoUUID, string posNo);
        /// <summary>
        /// Takes an existing DepositResult rather than a member number, so it continues from a
        /// result that DepositNew produced.
        /// </summary>
        DepositResult LocalDepositNew(string flowNo, string wxFlowno, string payMode, string saleBranchno, string redoperId, DepositResult dr, string flowNoUUID);
        #endregion

        #region 公共方法
        /// <summary>
        /// isSubOpenid selects which openid kind is matched; it defaults to false.
        /// </summary>
        VipMemberModel GetMemberByOpenid(string openid, string branchNo, bool isSubOpenid = false);
        /// <summary>
        /// Sends the queue-ticket data as one parameter string.
        /// </summary>
        bool WctPushPaiHaoInfo(string param, string branchNo);
        /// <summary>
        /// The table data goes in as a string, together with the branch name and the number of days
        /// before expiry.
        /// </summary>
        bool PushSaveWineMessage(string tableStr, string branchName, string guoqiDay);

        /// <summary>
        /// Returns nothing, so callers get no confirmation that the push arrived.
        /// </summary>
        void WctPushPaiHaoInfoToQuHao(string branchNo, string wxOperId, string goodsNum, string goodsNumTime, string danQianJiaoHao, string wateNum, string tableName);
        #endregion

        #region 营销方案
        /// <summary>
        /// Returns the member's points for one payment as a string.
        /// </summary>
        string GetMemberPoint(string memberNo, string payNo);
        /// <summary>
        /// Returns the marketing plans in effect for this member, member type and branch.
        /// </summary>
        List<MarketingPlanModel> GetCurrentMarketPlan(string memberno, string typeno, string branchno);
        /// <summary>
        /// Returns the basic plan details for this member at this branch.
        /// </summary>
        List<BasicPlanDetailModel> GetMarketingPlan(string memberno, string branchno);
        /// <summary>
        /// Same signature and return type as GetMarketingPlan; callers choose one of the two.
        /// </summary>
        List<BasicPlanDetailModel> GetMarketingPlan2(string memberno, string branchno);

        /// <summary>
        /// Works from a member type and birthday instead of a member number, so it can run before a
        /// member record is loaded.
        /// </summary>
        List<BasicPlanDetailModel> GetMarketingPlanForVSC(string typeNO, string birthday, string branchno);
        /// <summary>
        /// 获取餐厅当前可以使用的时长优惠计划 by 有时间范围的计划类型 Q 送多长时长时段、 R 送多长时间的时长时段
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="memberno"></param>
        /// <returns></returns>
        List<TimeManagementModel> GetTimeManagementPlan(string branchno, string memberno);
        /// <summary>
        /// Returns time plans for a date range and project, by member.
        /// </summary>
        List<TimeManagementModel> GetTimeManagementPlanSL(DateTime begin, DateTime end, string branchNO, string ProjectNO, string memberNO);
        /// <summary>
        /// Same parameters as GetTimeManagementPlanSL; GetTimeManagementPlanULDetail expands a
        /// single entry by GUID.
        /// </summary>
        List<TimeManagementModel> GetTimeManagementPlanUL(DateTime begin, DateTime end, string branchNO, string ProjectNO, string memberNO);

        /// <summary>
        /// Returns the detail rows for one time-plan entry, keyed by GUID.
        /// </summary>
        List<TimeManagementModel> GetTimeManagementPlanULDetail(string GUID);
        /// <summary>
        /// Reverses one time-plan entry by GUID and returns a result string.
        /// </summary>
        string BackTimeManagementPlanSL(string guid, string branchNO, string operID);
        #endregion

        #region MicroPlus 版本

        /// <summary>
        /// 保存会员充值信息, 需要重载
        /// </summary>
        /// <param name="model"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveCardRechargeNew(MemberRechargeSubmitModel model, ref string errMsg);


        /// <summary>
        /// 购买时段时长
        /// </summary>
        /// <param name="model"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool PurchaseTimePackage(TimeManagementModel model, ref string errMsg);
        #endregion

        #region 积分支付规则满足金额及折算金额列表     微生活点菜积分支付使用

        /// <summary>
        /// Returns the point payment rules as string pairs for the branch; keys and values are
        /// strings.
        /// </summary>
        Dictionary<string, string> GetNewPointPayRules(string branchNo);
        #endregion

        /// <summary>
        /// 查询会员菜品券
        /// </summary>
        /// <param name="memNo"></param>
        /// <param name="dishfavno"></param>
        /// <param name="intId"></param>
        /// <returns></returns>
        VipDishTicketModel GetDishTicketsByPK(string memNo, string dishfavno, int intId);


        /// <summary>
        /// 检查菜品券是否适用于当前门店
        /// </summary>
        /// <param name="ticketNo"></param>
        /// <param name="curBranchNo"></param>
        /// <returns></returns>
        bool IsTicketCanUseInCurrentBranch(string ticketType, string ticketNo, string curBranchNo);
        /// <summary>
        /// 桌边结账向服务员发送消息
        /// </summary>
        /// <returns></returns>
        bool PushCheckoutMessageToWaiter(Models.Pos.OrderMasterModel orderMater, string companyName, Models.Pos.CheckoutMasterModel checkoutModel);
        /// <summary>
        /// 推送订餐成功消息(日期/时段/台号/用餐人数/备注)
        /// </summary>
        /// <param name="orderMater"></param>
        /// <param name="companyName"></param>
        /// <returns></returns>
        bool PushReserveMessageToCustomer(WctMessageSendModel sendMessageModel);
        /// <summary>
        /// Same argument as PushReserveMessageToCustomer; callers choose one of the two.
        /// </summary>
        bool PushReserveMessageToCustomer2(WctMessageSendModel sendMessageModel);

        /// <summary>
        /// 计算餐厅挂账金额和限额
        /// </summary>
        /// <returns>返回可用金额</returns>
        decimal GetBranchPayAmountAndLimit(string memberno, string branchno, ref decimal limitAmount);
        /// <summary>
        /// 根据手机号查询预定回访信息
        /// </summary>
        /// <param name="tel"></param>
        /// <returns></returns>
        List<GuestModel> QueryGuestInfoByTel(string tel);
        /// <summary>
        /// 更新预定回访信息为非首次
        /// </summary>
        /// <param name="guestTel"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        bool NewGuestToFrequentGuset(ReservationModel rModel, GuestModel gModel);

        /// <summary>
        /// Returns whether the reminder for this reservation was handled.
        /// </summary>
        bool ReverseRemind(ReservationModel rModel);
        /// <summary>
        /// Looks up other saved addresses for the guest's phone number.
        /// </summary>
        DataTable QueryOtherAddressByGuestTel(GuestModel guestModel);
        /// <summary>
        /// Saves changes to a guest record and returns whether it worked.
        /// </summary>
        bool PosWMCustomerEdit(GuestModel guestModel);
        /// <summary>
        /// An empty tel is the default and is passed through unchanged.
        /// </summary>
        List<GuestModel> QueryAllGuestInfo(string tel = "");

        #region 团餐相关
        /// <summary>
        /// Returns nothing; num_payamount is a string while the other amounts are decimals.
        /// </summary>
        void CostSendGiftGiving(string sheetNo, string sheetItemNo, string memberNo, decimal num_cost, decimal num_realcost, string ch_billno, string ch_payno, string ch_payway, string num_payamount, string vch_posno, string doType, string ch_location, string branchno, string operid);

        #endregion

        #region BtMemberType
        /// <summary>
        /// [团餐兼容][微非BS请用VipMemberType服务]根据门店编码获取对应会员用户列表 
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        DataTable GetCostSendProduct(string memberType, string userange, string branchno);
        #endregion

        /// <summary>
        /// 根据会员类型获取会员类型
        /// </summary>
        /// <param name="typeNo">key=branchNo value=BtMemberType</param>
        /// <returns></returns>
        Dictionary<string, VipMemberTypeModel> GetMemberTypeByTypeNo(string branchNo, string typeNo);
        /// <summary>
        /// Returns whether this member type may be used at the branch.
        /// </summary>
        bool IsCanUseInThisBranch(string branchNo, string typeNo);

        #region 微商城相关
        /// <summary>
        /// Returns a result string for the alert push.
        /// </summary>
        string WctPushMsgAlertToCustomer(string param,string branchName);

        /// <summary>
        /// 微商城积分明显
        /// </summary>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        string GetMobileShopPointChange(string memberNo);
        /// <summary>
        /// 微商城菜品优惠券使用检查
        /// </summary>
        /// <param name="ticketno"></param>
        /// <param name="branchno"></param>
        /// <param name="dishinfo"></param>
        /// <returns></returns>
        string MobileShopDishFavTicketsCheck(string param, string payno);
        /// <summary>
        /// Uses one coupon for a mobile shop payment of amt at the branch; the outcome is a string.
        /// </summary>
        string MobileShopCheckOutTicket(string payno, string memberno, string ticketno, decimal amt, string ch_branchno);

        /// <summary>
        /// 获取会员号是否可以在餐厅号使用
        /// </summary>
        /// <param name="memberNo"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        string CheckTypeUse(string memberNo, string branchno);
        /// <summary>
        /// 获取最大可扣除积分
        /// </summary>
        /// <param name="memberNo"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        string GetIntegraldeDuctions(string memberNo);



        /// <summary>
        /// The paged list methods below all take a 1-based or 0-based pageIndex and pageSize set by
        /// the caller and return serialized strings.
        /// </summary>
        string GetAmountList(string branchno, string memberNO, int pageIndex, int pageSize);
        string GetPointList(string branchno, string memberNO, int pageIndex, int pageSize);
        string GetTicketList(string branchno, string memberNO, int pageIndex, int pageSize);
        string GetInvalidTicketList(string branchno, string memberNO, int pageIndex, int pageSize);
        string GetOperList(string branchno, string memberNO, int pageIndex, int pageSize);

        /// <summary>
        /// 获取微商城使用的优惠券有哪些没有就空向点单返回
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="memberno"></param>
        /// <returns></returns>
        string GetMobileShopUseTikets(string branchno, string memberno, decimal adecamt);
        /// <summary>
        /// dishnos is a single string holding the dish numbers.
        /// </summary>
        string GetMobileShopUseDishFavTikets(string branchno, string memberno, string dishnos);

        /// <summary>
        /// 获取会员已使用的号码牌券数量
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="branchid"></param>
        /// <returns></returns>
        int GetTicketUseCnt(string memberno);
        #endregion
        /// <summary>
        /// 会员卡充值-充值流水
        /// </summary>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        IList<MemberQueryDepositFlow> QueryDepositFlowNew(string memberNo);
    }
}
