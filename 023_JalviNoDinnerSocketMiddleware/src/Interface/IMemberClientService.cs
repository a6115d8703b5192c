using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Model;
using System;

namespace JalviNo.Dinner.SocketMiddleware.Interface
{
    /// <summary>
    /// 会员服务接口
    /// </summary>
    public interface IMemberClientService : ISocketServiceBase
    {
        /// <summary>
        /// 储值卡卡结账接口
        /// </summary>
        /// <param name="payno">账单号</param>
        /// <param name="memberno">会员号</param>
        /// <param name="cost">账单金额</param>
        /// <param name="plusdisc">折扣金额</param>
        /// <returns></returns>
        APIResult PlusCheckOut(string payno, string memberno, decimal cost, decimal plusdisc, string branchno);

        /// <summary>
        /// 购买plus卡
        /// </summary>
        /// <param name="memberno">会员号</param>
        /// <param name="sxid">微信openid</param>
        /// <param name="plus_id">plus会员类别</param>
        /// <param name="outtradeno">微信支付单号</param>
        /// <param name="tradedate">支付时间</param>
        /// <returns></returns>
        APIResult BuyPlusMember(string memberno, string sxid, string plus_id, string outtradeno, System.DateTime tradedate);
        /// <summary>
        /// 登录和注册
        /// (有会员信息返回会员号码，没有则自动注册一个会员返回信息)
        /// (新增会员成功后赠送积分)
        /// </summary>
        /// <param name="loginViewModel"></param>
        /// <returns></returns>
        APIResult LoginRegist(LoginViewModel loginViewModel);

        /// <summary>
        /// 得到储蓄赠送的信息（储值送储值，储值送礼品）
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="branchNo"></param>
        /// <param name="floatRecharge_amount"></param>
        /// <returns></returns>
        APIResult GetDepositPresent(string memberno, string branchNo, decimal floatRecharge_amount);
        /// <summary>
        /// 储值预览
        /// </summary>
        APIResult GetDepositPresentPreView(string depositno);
        /// <summary>
        /// 计算储值促销赠送金额 显示金额等
        /// </summary>
        /// <returns></returns>
        APIResult GetPresent(string memberno, decimal amount);
        /// <summary>
        /// 会员充值接口
        /// </summary>
        /// <param name="branchno">储值门店</param>
        /// <param name="sxid">充值的sxid</param>
        /// <param name="phoneno">充值会员手机号码</param>
        /// <param name="amount">实收金额</param>
        /// <param name="presentAmount">会员赠送金额</param>
        /// <param name="wx_flow_no">第三方支付返回支付流水(微信不然传空)</param>
        /// <param name="tableno">充值桌台号</param>
        /// <param name="MarketingPlanNo">提取储值方案是否启用阶梯赠送改为传入储值方案号或者赠送方案方案号</param>
        /// <param name="OtherPresentID">储值赠品</param>
        /// <param name="pay_way">支付方式（微信、支付宝）</param>
        /// <param name="oper_type">操作类型（P 储值卡充值、O 会员注册送储值，H 节日赠送储值）</param>
        /// <param name="memberno">会员号</param>

        /// <returns></returns>
        APIResult RechargeOrPay(string branchno, string sxid, string phoneno, decimal amount, decimal presentAmount, string wx_flow_no, string tableno, string MarketingPlanNo, int OtherPresentID, string pay_way, string oper_type, string memberno);

        /// <summary>
        /// 获取会员信息 
        /// </summary>
        /// <param name="openid">微信openid</param>
        /// <param name="phone">会员手机号</param>
        /// <returns></returns>
        APIResult GetMemberInfo(string openid, string phone, string memberno= "", string sxid= "");
        /// <summary>
        /// 微信积分操作
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="memberno"></param>
        /// <param name="num_point"></param>
        /// <param name="cardno"></param>
        /// <param name="payno"></param>
        /// <returns></returns>
        void AddMemberPointRecord(string branchno,string memberno, decimal num_point, string cardno, string payno);



        /// <summary>
        /// 系列化参数并调出会员积分计算公式(原始算法)
        /// </summary>
        /// <param name="tableno">台号</param>
        /// <param name="billno">账单号</param>
        /// <param name="payno">付款单号</param>
        /// <param name="memberJson">会员参数包</param>
        /// <param name="payamount">实际支付</param>
        /// <returns></returns>
        APIResult GetPointFirst(string tableno, string billno, string payno, string memberJson, decimal payamount);


        /// <summary>
        /// 根据种类获取会员积分计算公式
        /// </summary>
        /// <param name="typeno"></param>
        /// <returns></returns>
        APIResult GetPointSeriesType(string typeno);

        /// <summary>
        /// 系列化参数并调出会员积分计算公式（根据用户返回的种类系列化参数调出）
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="memberJson"></param>
        /// <param name="dishTyoeCalcJson"></param>
        /// <returns></returns>
        APIResult GetPointFirstBySeries(string payno, string memberJson, string dishTyoeCalcJson);


        /// <summary>
        /// 计算会员积分
        /// </summary>
        /// <param name="memberno">会员号</param>
        /// <param name="ldec_point_all">前台返回积分</param>
        /// <returns></returns>
        APIResult GetPointSecond(string memberno, decimal ldec_point_all);

        /// <summary>
        /// 会员积分结账
        /// </summary>
        /// <param name="payno">账单号</param>
        /// <param name="memberno">会员号</param>
        /// <param name="point">使用积分</param>
        /// <param name="branchno">门店号</param>
        /// <param name="amount">折算金额</param>
        /// <returns></returns>
        APIResult CheckOutPoint(string payno, string memberno, decimal point, string branchno, decimal amount);

        /// <summary>
        /// 储值记录（开卡-全部储值-消费）
        /// </summary>
        /// <param name="memberno">会员号</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">条数</param>
        /// <returns></returns>
        APIResult GetDepositlList(string memberno, int pageIndex, int pageSize);

        /// <summary>
        /// 储值记录（储值消费情况）
        /// </summary>
        /// <param name="memberno">会员号</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">条数</param>
        /// <returns></returns>
        APIResult GetDepositlPayList(string memberno, int pageIndex, int pageSize);

        /// <summary>
        /// 积分记录
        /// </summary>
        /// <param name="memberno">会员号</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">条数</param>
        /// <returns></returns>
        APIResult GetPointList(string memberno, int pageIndex, int pageSize);

        /// <summary>
        /// 会员店创办单位信息
        /// </summary>
        /// <returns></returns>
        APIResult GetCompanyInfo();

        #region 代金券


        /// <summary>
        /// 发送代金券  
        /// </summary>
        /// <param name="memberno">会员号码</param>
        /// <param name="vch_ticketname">代金券消息</param>
        /// <param name="begin">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="num">数量</param>
        /// <param name="ticket_amt">消费金额</param>
        /// <param name="num_amt">代金券金额</param>       
        /// <param name="begin_time">每天允许使用开始时间</param>
        /// <param name="end_time">每天允许使用结束时间</param>
        /// <param name="origin">来源（储值赠送，积分赠送，参加活动获得，转赠，营销赠送）</param>
        /// <param name="num_buyprice">购买代金券的价格</param>
        /// <param name="ls_mess">促销计划编号</param>
        /// <returns></returns>
        APIResult SendTicket(string memberno, string vch_ticketname, DateTime begin, DateTime end, decimal num, decimal ticket_amt, decimal num_amt, DateTime begin_time, DateTime end_time, string origin, decimal num_buyprice, string ls_mess, string vch_branchno, string vch_week);


        /// <summary>
        /// 赠送代金券  会员赠送
        /// </summary>
        /// <param name="memberno">会员号码</param>
        /// <param name="vch_ticketname">代金券消息</param>
        /// <param name="begin">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="num">数量</param>
        /// <param name="ticket_amt">消费金额</param>
        /// <param name="num_amt">代金券金额</param>       
        /// <param name="begin_time">每天允许使用开始时间</param>
        /// <param name="end_time">每天允许使用结束时间</param>
        /// <param name="origin">来源</param>
        /// <param name="ticket_type">代金券类型（储值代金券"SAV",饮料代金券"DRI",参与活动"ACT"）</param>
        /// <param name="share_ticketno">分享的代金券</param>
        /// <returns></returns>
        APIResult SendTicketShare(string memberno, string vch_ticketname, DateTime begin, DateTime end, decimal num, decimal ticket_amt, decimal num_amt, DateTime begin_time, DateTime end_time, string origin, string ticket_type, string share_ticketno, string oldmemberno);

        /// <summary>
        /// 代金券赠送操作记录
        /// </summary>
        /// <param name="memberno_old">通过会员号赠送会员sxid：不取odlopenid</param>
        /// <param name="memberno_new">会员接受赠送会员号：不取newopenid</param>
        /// <param name="tickettype">会员代金卷类型：ACT参与活动获得、CAN餐厅代金券、DRI饮料代金券</param>
        /// <param name="ticketno">赠送的代金卷编号</param>
        /// <param name="int_id">微信消息体内的序号，用于消费短信发送判断</param>
        APIResult SendTicketPresent(string memberno_old, string memberno_new, string tickettype, string ticketno, string int_id);


        /// <summary>
        /// 根据会员号获取代金券适用范围管理
        /// </summary>
        /// <param name="memberno">会员号</param>
        /// <param name="adecamt">购物金额（不传-1 当前会员所有代金券  传值-查找对应代金券不包括储值代金券）</param>
        /// <param name="branchno">门店号</param>
        /// <returns></returns>
        APIResult GetTikets(string memberno, decimal adecamt, string branchno);

        /// <summary>
        /// 根据会员号代金券号获取代金券明细
        /// </summary>
        /// <param name="memberno">会员号</param>
        /// <param name="ticketno">代金券号</param>
        /// <returns></returns>
        APIResult GetTicketInfo(string memberno, string ticketno);

        /// <summary>
        /// 代金券预览款台用
        /// </summary>
        /// <param name="ch_depositno">券号</param>
        /// <param name="ch_deposittype">券种类</param>
        /// <param name="int_flowid">券流水号</param>
        /// <returns></returns>
        APIResult GetTicketInfoPreView(string ch_depositno, string ch_deposittype, int int_flowid);

        /// <summary>
        ///通过菜品劵编号获得菜品劵详情
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="ticketno"></param>
        /// <returns></returns>
        APIResult GetDishTicketInfo(string memberno, string ticketno,int int_id);
        /// <summary>
        ///通过菜品劵编号获得菜品劵详情 预览
        /// </summary>
        /// <param name="ch_depositno"></param>
        /// <param name="ch_deposittype"></param>
        /// <returns></returns>
        APIResult GetDishTicketInfoPreview(string ch_depositno, string ch_deposittype, int int_flowid);

        /// <summary>
        /// 会员中心-查看所有代金券（24种状态）按门店区分
        /// </summary>
        /// <param name="memberno"></param>
        /// <returns></returns>
        APIResult GetAllTikets(string memberno, int pageIndex, int pageSize);

        /// <summary>
        /// 会员中心-查看所有可使用的代金券（仅可使用的16种状态）
        /// </summary>
        /// <param name="memberno"></param>
        /// <returns></returns>
        APIResult GetAllUseOrLimitTikets(string memberno, int pageIndex, int pageSize);

        /// <summary>
        /// 会员中心-查看所有代金券
        /// </summary>
        /// <param name="ch_depositno"></param>
        /// <param name="ch_deposittype"></param>
        /// <returns></returns>
        APIResult GetAllTiketsPreView(string ch_depositno, string ch_deposittype);

        /// <summary>
        /// 会员中心——菜品折扣劵
        /// </summary>

        APIResult GetDishFavTikets(string memberno, string dishnos, string branchno);

        #endregion


        /// <summary>
        /// 获取会员权益信息
        /// </summary>
        /// <param name="memberno">会员号</param>
        /// <returns></returns>
        APIResult GetPrivilege(string memberno);

        /// <summary>
        /// 积分抽奖
        /// </summary>
        /// <param name="memberno">会员号</param>
        /// <param name="point">支付积分</param>
        /// <param name="as_type">积分类型</param>
        /// <returns></returns>
        APIResult LotterySignPoint(string memberno, decimal point, string as_type);

        /// <summary>
        /// 积分支付
        /// </summary>
        /// <param name="memberno">会员号</param>
        /// <param name="point">支付积分</param>
        /// <param name="as_type">积分类型</param>
        /// <param name="payno">账单号</param>
        /// <param name="as_memo_ag">积分备注</param>
        /// <returns></returns>
        APIResult PointPay(string memberno, decimal point, string as_type, string payno, string as_memo_ag, string branchno);

        /// <summary>
        /// 通过手机号获取会员信息,绑定时验证
        /// </summary>
        /// <param name="phoneno">手机号</param>
        /// <returns></returns>
        APIResult GetMemberInfoForBind(string phoneno);

        /// <summary>
        /// 非积分会员换绑
        /// </summary>
        /// <param name="sxid">openid</param>
        /// <param name="phoneno">手机号</param>
        /// <param name="shopId">门店号</param>
        /// <param name="memberno_new">要转的会员号</param>
        /// <param name="memberno_old">要换的会员号</param>
        /// <param name="optype">OWN 品牌内， ALL 全网</param>
        /// <returns></returns>
        APIResult MemberChangeBind(string sxid, string phoneno, string shopId, string memberno_new, string memberno_old, string optype, string birthday, string openid);

        /// <summary>
        /// 获取可购买菜品劵列表
        /// </summary>
        /// <returns></returns>
        APIResult GetDishFavTicketDefine(int pagesize, int pageindex);

        /// <summary>
        /// 发送菜品代金券
        /// </summary>
        /// <param name="memberno">会员号码</param>
        /// <param name="dishfavno">菜品优惠方案号</param>
        /// <param name="num">数量</param>
        /// <param name="begin">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="begin_time">每天允许使用开始时间</param>
        /// <param name="end_time">每天允许使用结束时间</param>
        /// <param name="num_buyprice">购买代金券的价格</param>
        /// <param name="ls_mess">备注</param>
        /// <param name="vch_branchno">门店)</param>
        /// <param name="vch_ticketname">代金劵名称</param>
        /// <returns></returns>
        APIResult SendDishTicket(string memberno, string dishfavno, int num, string begin, string end, string begin_time, string end_time, decimal num_buyprice, string ls_mess, string vch_branchno, string vch_ticketname);



        /// <summary>
        /// 计算会员积分
        /// </summary>
        /// <param name="as_memberno">会员号</param>
        /// <param name="ldec_point">积分</param>
        /// <returns></returns>
        APIResult PointDeal(string as_memberno, decimal ldec_point);

        /// <summary>
        /// Returns the voucher type settings.
        /// </summary>
        APIResult GetTicketTypeSetting();

        /// <summary>
        /// 获取会员等级
        /// </summary>
        /// <returns></returns>
        APIResult GetMemberTypes();

        /// <summary>
        /// plus会员类型查询（会员购买）
        /// </summary>
        /// <returns></returns>
        APIResult GetPlusMemberTypes();//会员购买plus会员接口


        /// <summary>
        /// Records use of one stored value entry, vch_depositno, for the member vch_memberno.
        /// </summary>
        APIResult Deposituse(string vch_memberno,
                                                    string vch_depositno);

        /// <summary>
        /// Basic profile edit. EditMemberInfo2 below also takes idNumber, email, flavor and is_ws.
        /// </summary>
        APIResult EditMemberInfo(string memberNo, string name, string birthday, string sex, string address);

        APIResult EditMemberInfo2(string memberNo, string name, string birthday, string sex, string address, string idNumber, string email,string flavor,int is_ws);

        /// <summary>
        /// number and flowid come from the queue flow. sxidoropenid accepts either of the two
        /// identifiers.
        /// </summary>
        APIResult QueueUpdateMember(string number, string sxidoropenid, string flowid);

        /// <summary>
        /// The three commission queries take only the member number.
        /// </summary>
        APIResult GetCommissionSituation(string memberno);

        APIResult GetCommissionEtc(string memberno);

        APIResult GetCommissionUnregistered(string memberno);

        /// <summary>
        /// 判断是否有储值代金券未储值
        /// </summary>
        /// <param name="memberno"></param>
        /// <returns></returns>
        APIResult CheckTypeUse(string memberno, string branchno);

        /// <summary>
        /// 判断交易单号 打印 
        /// </summary>
        /// <returns></returns>
        APIResult CheckOutPrint(string billno,string payno,string tableno,string memberno,decimal num_point,string type,string kind);

        /// <summary>
        /// 会员生日代金券领取
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="memberno"></param>
        /// <returns></returns>
        APIResult MHQDeposit(string branchno,
                                                    string memberno,string vch_cardno,decimal adec_deposit,
                                                    decimal adec_realamount,
                                                    string pay_mode,
                                                    string out_trade_no);

        /// <summary>
        /// 会员8.5折，会员卡免费饮优惠查询
        /// </summary>
        APIResult MDrinkQuery(string memberno, string phoneno);

        /// <summary>
        /// Points change history for one member.
        /// </summary>
        APIResult GetPointChange(string memberno);

        // 扫码点餐更新SIXunPay 的 微信支付app公众号
        void SetParameter(string parm, string value, string explain);

        /// <summary>
        /// The five secondary card calls are keyed either by mobile number or by openid.
        /// BindSecCards and UnBindSecCards need both a memberno and an openid.
        /// </summary>
        APIResult GetCanBindSecCards(string mobile);

        APIResult GetBindedSeccards(string mobile);

        APIResult GetSeccards(string openid);

        APIResult UnBindSecCards(string memberno, string openid);

        APIResult BindSecCards(string memberno, string openid);
    }
}
