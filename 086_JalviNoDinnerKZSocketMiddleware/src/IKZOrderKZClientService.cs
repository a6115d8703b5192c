using System.ServiceModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JALVINO.BCP;
using System.Collections.Generic;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    /// <summary>
    /// 提供客制化和POS间接口
    /// </summary>
    [ServiceContract(Name = "OrderKZClientService", Namespace = "http://www.posvendor.example/")]
    [ServiceCategory("OrderKZClientService", Description = "客制化中间库订单", Alias = "OrderKZClientService")]
    public interface IKZOrderKZClientService : ISocketServiceBase
    {
        /// <summary>
        /// 推送订单到POS
        /// </summary>
        [OperationContract]
        [OperationDescription("KezhiPushOrder"
            , Description = @""
            , TraceFilter = @""
            , DebugFilter = @""
            , RequestModel = @"string fTaskNum"
            , ResponseModel = @"APIResult 执行情况"
            )]
        APIResult KezhiPushOrder(string fTaskNum);

        /// <summary>
        /// 推送订单到POS
        /// </summary>
        [OperationContract]
        [OperationDescription("KezhiPushOrderData"
            , Description = @""
            , TraceFilter = @""
            , DebugFilter = @""
            , RequestModel = @"string fTaskNum"
            , ResponseModel = @"APIResult 执行情况"
            )]
        APIResult KezhiPushOrderData(KeZhiOrderPushBody data);

        /// <summary>
        /// 获取POS订单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetKezhiPayOrder"
            , Description = @""
            , TraceFilter = @""
            , DebugFilter = @""
            , RequestModel = @"string fTaskNum"
            , ResponseModel = @"APIResult 执行情况"
            )]
        APIResult GetKezhiPayOrder(string ftableId,string shopMode, string fOrderNumber, string fTaskNum);

        /// <summary>
        /// 获取POS订单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetKezhiPayOrderData"
            , Description = @""
            , TraceFilter = @""
            , DebugFilter = @""
            , RequestModel = @"string ftableId;List<ReturnOrderDetailInfo>details;"
            , ResponseModel = @"APIResult 执行情况"
            )]
        APIResult GetKezhiPayOrderData(string ftableId,string shopMode, string fOrderNumber, string fThirdOrderNum);


        /// <summary>
        /// 获取POS订单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("CreateKezhiPayOrderData"
            , Description = @""
            , TraceFilter = @""
            , DebugFilter = @""
            , RequestModel = @"string ftableId;List<ReturnOrderDetailInfo>details;"
            , ResponseModel = @"APIResult 执行情况"
            )]
        APIResult CreateKezhiPayOrderData(List<ReturnOrderDetailInfo> list, List<ReturnOrderMemo> memos);

        /// <summary>
        /// 推送反结账订单到POS
        /// </summary>
        [OperationContract]
        [OperationDescription("NoticeKeZhiTaiKuang"
            , Description = @""
            , TraceFilter = @""
            , DebugFilter = @""
            , RequestModel = @""
            , ResponseModel = @"APIResult 执行情况"
            )]
        APIResult NoticeKeZhiTaiKuang(KeZhiTaiKuangNoticeBody notice);
        /// <summary>
        /// 台位已下单状态获取
        /// </summary>
        /// <param name="fTableCode"></param>
        /// <param name="fOrderNum"></param>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetTableOrderState"
            , Description = @""
            , TraceFilter = @""
            , DebugFilter = @""
            , RequestModel = @""
            , ResponseModel = @"APIResult 执行情况"
            )]
        APIResult GetTableOrderState(string fTableCode, string fOrderNum, string fTaskNum);

        /// <summary>
        /// 获取POS台位开台信息、信息描述
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetTableAmt"
            , Description = @""
            , TraceFilter = @""
            , DebugFilter = @""
            , RequestModel = @""
            , ResponseModel = @"APIResult 执行情况"
            )]
        APIResult GetTableAmt(string fTaskNum);

        /// <summary>
        /// 获取统计信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("GetDaysSumTotal"
            , Description = @""
            , TraceFilter = @""
            , DebugFilter = @""
            , RequestModel = @"string date"
            , ResponseModel = @"APIResult 执行情况"
            )]
        APIResult GetDaysSumTotal(string date);

    }
}
