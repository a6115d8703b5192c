/*
 * Declares the order operations that clients call through the socket service base, from submitting
 * dishes to settling and reversing bills. Dish data arrives as string parameters through
 * UploadScanBarCodeOrders, Confirm, RequestOfflineData and RequestOfflineDataV2. Bills are read
 * with GetBillNo, GetOrder and QueryBillOrderDish, and settlement is split across GetPayNo,
 * CheckOutPay, CheckOutTicket and CheckOutSum, the last three each taking a payno.
 * GetKZOrderNotices lists notices, and the two KZOrderNotices update calls mark them by flowId.
 * Most operations wrap their payload in APIResult; GetKZOrderNotices, GetSalesStatistics and
 * GetTableOrderState return typed models, and the two notice updates return nothing.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JALVINO.BCP;

namespace JalviNo.Dinner.KZSocketMiddleware.Interface
{
    /// <summary>
    /// 提供生鲜和客制化间接口
    /// </summary>
    [ServiceContract(Name = "OrderClientService", Namespace = "http://www.posvendor.example/")]
    [ServiceCategory("OrderClientService", Description = "客户端订单服务", Alias = "OrderClientService")]
    public interface IOrderClientService : ISocketServiceBase
    {
        /// <summary>
        /// 上传点单信息,客户端带上用户和台位信息
        /// </summary>
        /// <param name="midDishJson"></param>
        /// <param name="midDishDetailJson"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("UploadScanBarCodeOrders"
            , Description = @"上传客户端扫码点餐订单"
            , TraceFilter = @"上传客户端扫码点餐订单"
            , DebugFilter = @"上传客户端扫码点餐订单"
            , RequestModel = @"string midDishJson, string midDishDetailJson"
            , ResponseModel = @"string jsonResult 执行结果"
            )]
        APIResult UploadScanBarCodeOrders(string midDishJson, string midDishDetailJson);

        /// <summary>
        /// 出单，生成账单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("CallPay", Description = "出单并生成账单，如果传入用户可以做折扣", RespDescription = @"APIResult:
返回数据结构基础对象0成功1失败
Message
返回的帐单
{
'issuccess' : '1', //是否成功标志
'ret_message':'', //下称信息（成功：ok）
'ch_billno' : '', //账单号
'ch_tableno' : '', //台位
'ch_tablename' : '', //台位名称
'num_price_org' : '', //原价
'ch_dishno' : '', //菜品编号
'ch_dishname' : '', //菜品名称
'ch_seriesno' : '', //菜品类型
'vch_seriesname' : '', //菜品类型名称
'vch_spec' : '', //菜品规格
'ch_typeno' : '', //账单类型
'vch_typename' : '', //账单类型名称
'num_num' : '', //数量
'num_price' : '', //价格
'int_discount' : '', //折扣
'num_amt' : '', //总金额
'num_amt_org' : '', //
'dishmemo' : '', //菜品说明
'int_person' : '', //人数
'vch_billmemo' : '', //账单说明
'ch_type' : '', //类型 17=>""套菜"",20=>""特价"",21=>""实价""
'kd_date' : '', //点菜时间
'present_amt' : '', //赠送金额
'kz_flowid': '', //客至订单流水号
'int_id':'', //客至用于更新微生鲜中间表中对应菜品明细中的定位ID
'kzorderno': '', //客至用于更新微生鲜中间表中对应菜品明细中的定位ID
'num_price_add_tmp'
'num_price2'
'ch_presentflag'//是否赠菜，客至端就使用在这里判断存储菜品信息时做标记
}
")]
        APIResult CallPay(string tableNo, string memberJosn);

        /// <summary>
        /// 移除本单会员价
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("RemoveMemberPrice", Description = "出单并生成账单，如果传入用户可以做折扣", RespDescription = @"APIResult:
返回数据结构基础对象0成功1失败
Message
返回的帐单是否成功")]
        APIResult RemoveMemberPrice(string tableNo);


        /// <summary>
        /// 会员打折
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        /// 
        [OperationContract(Name = "DiscMember")]
        [OperationDescription("会员打折", Description = "", RespDescription = @"")]

        APIResult DiscMember(string tableno, string memberJson);


        /// <summary>
        /// 客户端启动时获取配置
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetConfig", Description = "客户端启动时获取配置", RespDescription = @"	第一步：忽略，带客制化加入后处理，需要设定一个账套。

1.传入账套，检查是否有点餐权限（一个店只能有一个微生鲜账套）
2.获取尺寸配置（基础）//不需要处理，结账时使用的
3.生成点单，产生点单账单号(在这里不应判断是否是订单已经确认。而应该在服务器把店铺存在的账套打印出来) 便于启动时追溯设定的账套
4.对于已开台的桌台提供返回账单信息//启动时要与服务器同步一次数据。
返回数据结构
Message
菜品清单（启动同步）
账单清单（启动同步和下单后）
尺寸清单（启动同步你）
桌台清单、桌台类型（启动同步）
")]
        APIResult GetConfig();


        /// <summary>
        /// 普通订单结账
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("OrderFinish"
            , Description = ""
            , TraceFilter = @"客制化前端一键全款支付时调用，传入需要的参数信息。微生鲜中间库生成微生鲜订单和POS账单信息"
            , DebugFilter = @"客制化前端一键全款支付时调用，传入需要的参数信息。微生鲜中间库生成微生鲜订单和POS账单信息"
            , RequestModel = @""
            , ResponseModel = @"OrderFinishResult "
            )]
        APIResult OrderFinish(string tableNo,
            string billno, string pay_way, string out_trade_no, string payAmount
            , string memberno = "", string vch_cardno = "", string ch_typeno = ""
            , DateTime? dt_birthday = null, string bth_flag = ""
            , decimal num_card_remain = 0
            , decimal num_card_point = 0
            );




        /// <summary>
        /// Its trace text says it reports whether payment succeeded for the given order number. It
        /// declares the same OrderFinishResult response model as OrderFinish, so the attribute
        /// describes both results with the same fields: issuccess, ret_message, billno, payno and
        /// onlinepayno. Only the order number is passed, so asking for the result needs no table,
        /// amount or member data.
        /// </summary>
        [OperationContract]
        [OperationDescription("GetOrderFinishResult"
            , Description = ""
            , TraceFilter = @"查询是否支付成功"
            , DebugFilter = @"查询是否支付成功"
            , RequestModel = @"string orderno"
            , ResponseModel = @"OrderFinishResult "
            )]
        APIResult GetOrderFinishResult(string orderno);
        /// <summary>
        /// 普通订单结账
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("RequestOfflineData"
            , Description = ""
            , TraceFilter = @"带离线处理的数据传回服务器进行处理，如果可以挂账，可提前传回服务器进行脱机处理。"
            , DebugFilter = @"带离线处理的数据传回服务器进行处理，如果可以挂账，可提前传回服务器进行脱机处理。"
            , RequestModel = @"string midDishDetailJson, string memberJson"
            , ResponseModel = @"OrderFinishResult "
            )]
        APIResult RequestOfflineData(string midDishDetailJson, string memberJson);

        /// <summary>
        /// 台位停用处理/业务处理，预结时调用，将台位停用
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("Waitbalance", Description = "台位停用处理/业务处理，预结时调用，将台位停用", RespDescription = "APIResult")]
        APIResult Waitbalance(string tableNo);


        /// <summary>
        /// Takes no arguments, so the HQ connection parameters named in its description cannot come
        /// from the caller. Like most operations here, it wraps its result in APIResult. GetConfig,
        /// which its description ties to client startup, also takes no parameters.
        /// </summary>
        [OperationContract]
        [OperationDescription("GetHQConfig", Description = "获取HQ连接参数", RespDescription = "APIResult")]
        APIResult GetHQConfig();

        /// <summary>
        /// 获取账单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("HQconfigUpdate", Description = "更新HQConfig")]
        APIResult GetBillNo(string tableno,
            string kind, bool isbackbill = false, string shopmode = "", string fThirdOrderNum = "");

        /// <summary>
        /// 普通订单结账
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("RequestOfflineData"
            , Description = ""
            , TraceFilter = @"带离线处理的数据传回服务器进行处理，如果可以挂账，可提前传回服务器进行脱机处理。"
            , DebugFilter = @"带离线处理的数据传回服务器进行处理，如果可以挂账，可提前传回服务器进行脱机处理。"
            , RequestModel = @"string midDishDetailJson, string memberJson"
            , ResponseModel = @"OrderFinishResult "
            )]
        APIResult RequestOfflineDataV2(string midDishDetailJson,string midMemos, string memberJson);

        /// <summary>
        /// 检查是否已经支付账单，外卖进行中因为已经做了海鲜的权限控制所以在这里会做权限控制
        /// </summary>
        [OperationContract]
        [OperationDescription("CheckPay", Description = "检查是否已经支付账单", RespDescription = "APIResult")]
        APIResult CheckPay(string billno, string tableno, string kind);

        /// <summary>
        /// 生成支付号
        /// </summary>
        [OperationContract]
        [OperationDescription("GetPayNo", Description = "生成支付号", RespDescription = @"APIResult:
返回数据结构基础对象0成功1失败
Attachs:contac")]
        APIResult GetPayNo(string kind);

        /// <summary>
        /// 结账前台反结账以及拆单处理/业务处理
        /// </summary>
        [OperationContract]
        [OperationDescription("CheckOutPay", Description = "结账前台反结账以及拆单处理/业务处理", RespDescription = "APIResult")]
        APIResult CheckOutPay(string payno, decimal amt, string memberJson);

        /// <summary>
        /// 使用代金券消费后的处理过程
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="memberno"></param>
        /// <param name="ticketno"></param>
        /// <param name="amt"></param>
        /// <param name="ch_branchno"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("CheckOutTicket", Description = "使用代金券消费后的处理过程", RespDescription = "APIResult")]
        APIResult CheckOutTicket(string payno, string memberno, string ticketno, decimal amt, string ch_branchno);


        /// <summary>
        /// 结账汇总处理
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="payno"></param>
        /// <param name="tableno"></param>
        /// <param name="kind"></param>
        /// <param name="cost"></param>
        /// <param name="serviceamt"></param>
        /// <param name="present"></param>
        /// <param name="discount"></param>
        /// <param name="memberno"></param>
        /// <param name="out_trade_no"></param>
        /// <param name="membername"></param>
        /// <param name="cardno"></param>
        /// <param name="paymodeList"></param>
        /// <param name="personnum"></param>
        /// <param name="MJJE"></param>
        /// <param name="ticketno"></param>
        /// <param name="ticketamt"></param>
        /// <param name="kzorderno"></param>
        /// <param name="getfoodno"></param>
        /// <param name="shopmode"></param>
        /// <param name="num_payrealamount"></param>
        /// <param name="card_remain"></param>
        /// <param name="card_point"></param>
        /// <param name="fPaySource"></param>
        /// <param name="fOperID"></param>
        /// <param name="fRemark"></param>
        /// <param name="fEatModel"></param>
        /// <param name="fScheduledTime"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("CheckOutSum", Description = "结账汇总处理", RespDescription = "APIResult")]

        APIResult CheckOutSum(string billno, string payno, string tableno, string kind, decimal cost, decimal serviceamt, decimal present, decimal discount, string memberno, string out_trade_no,
            string membername, string cardno, List<PayMethodInfo> paymodeList, decimal card_remain, decimal card_point, int personnum, decimal MJJE, string ticketno, decimal ticketamt, string kzorderno, string getfoodno, string shopmode, decimal num_payrealamount = 0, string fPaySource = "0", string fOperID = "" ,string fRemark = "",string fEatModel = "",string fScheduledTime = "");


        /// <summary>
        /// 最终确定菜品入库
        /// </summary>
        [OperationContract]
        [OperationDescription("Confirm", Description = "最终确定菜品入库", RespDescription = "APIResult")]
        APIResult Confirm(string midDishDetailJson, string midMemosJson, int int_people, string kzorderno);

        /// <summary>
        /// 获取账单
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="kind"></param>
        /// <param name="memberJson"></param>
        /// <param name="isDiscount"></param>
        /// <param name="shopMode"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetOrder", Description = "获取账单")]
        APIResult GetOrder(string tableno, string kind, string memberJson, bool isDiscount, string shopMode, string fOrderNumber,string fThirdOrderNum = "");
        /// <summary>
        /// 获取订单备注
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetOrderMemo", Description = "获取订单备注")]
        APIResult GetOrderMemo(string billno, string tableno);
        /// <summary>
        /// 通知台位等待结账
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("通知台位等待结账", Description = "通知台位等待结账")]
        APIResult TableWaitBalacnce(string billno, string tableno);

        
        /// <summary>
        /// 获取账单的途正式菜品后获取菜品的订单描述的ID
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("获取账单Intid", Description = "获取账单Intid")]
        APIResult GetOrderIntId(string billno, string tableno);


        /// <summary>
        /// 订单状态调用
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="kzorderno"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("OrderCheck", Description = "下单结果回调", RespDescription = "回调信息：")]
        APIResult OrderCheck(string billno, string tableno, string kzorderno)
            ;
        /// <summary>
        /// 客至反结账
        /// </summary>
        /// <param name="kzorderno_org"></param> 原订单KZOrderNO
        /// <param name="reason"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("KzBackBill", Description = "客至反结账", RespDescription = "回调信息：")]
        APIResult KzBackBill(string kzorderno_org, string reason);

        /// <summary>
        /// 客至换台
        /// </summary>
        /// <param name="kzorderno_old"></param>原订单KZOrderNO
        /// <param name="kzorderno_new"></param> 新账单订单KZOrderNO
        /// <param name="reson"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("KzDeleteBill", Description = "客至换台", RespDescription = "回调信息：")]
        APIResult KzDeleteBill(string kzorderno_old, string kzorderno_new,string reson);

        /// <summary>
        /// 获取客制化需要通知的订单信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetKZOrderNotices", Description = "获取客制化需要通知的订单信息")]
        List<OrderNotice> GetKZOrderNotices();

        /// <summary>
        /// 获取统计信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetSalesStatistics", Description = "获取统计信息")]
        List<SalesStatistics> GetSalesStatistics();

        /// <summary>
        /// 获取订单状态信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetTableOrderState", Description = "获取订单状态信息")]
         OrderState GetTableOrderState(string fTableCode, string fOrderNum);


        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("KZOrderNoticesUpdateCnt", Description = "获取客制化需要通知的订单信息")]
        void KZOrderNoticesUpdateCnt(string flowId);
        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("KZOrderNoticesUpdateCnt", Description = "获取客制化需要通知的订单信息")]
        void KZOrderNoticesUpdateState(string flowId, string result, string reason);


        /// <summary>
        /// 查询账户明细
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("QueryBillOrderDish", Description = "查询账户明细")]
        APIResult QueryBillOrderDish(string billno,string tableno,string payno);


        /// <summary>
        /// 获取台位开台信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetTableAmt", Description = "获取台位开台信息")]
        APIResult GetTableAmt();

        /// <summary>
        /// 获取统计信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetTableAmt", Description = "获取统计信息")]
        APIResult GetDaysSumTotal(string date);


        /// <summary>
        /// 清单
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("DeleteBillML", Description = "清单")]
        APIResult DeleteBillML(string billno, string tableno);

        /// <summary>
        /// 修改菜品价格
        /// </summary>
        /// <param name="item"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("UpdateDishPrice", Description = "修改菜品价格")]
        APIResult UpdateDishPrice(KeZhiOrderSubItem item, string billno, string tableno);
    }
}
