using JALVINO.BCP;

namespace EVMETOR.DeliveryService.Interface
{
    /// <summary>
    /// Callback entry points for each delivery platform. Every method takes the raw request body as
    /// a string and returns the reply text. Some summaries name a platform other than the region
    /// they sit in, such as MTOrderPartRefundCallback, which is listed under the Ele.me region, so
    /// route by the method name.
    /// </summary>
    public interface ITakeAwayOrderPushCallServices : ISocketServiceBase
    {
        #region 百度外卖

        /// <summary>
        /// 百度订单推送
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string BDOrderPushCallback(string requestArgs);

        /// <summary>
        /// 百度订阅订单状态变更
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string BdOrderStatusChange(string requestArgs);

        #endregion

        #region 饿了么外卖

        /// <summary>
        /// 饿了么订单取消推送
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string ElemOrderCancelCallback(string requestArgs);

        /// <summary>
        /// 饿了么订单推送
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string ElemOrderPushCallback(string requestArgs);

        /// <summary>
        /// 美团外卖--订单部分退款通知
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string MTOrderPartRefundCallback(string requestArgs);

        /// <summary>
        /// 饿了么订单退款推送
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string ElemReturnOrderPushCallback(string requestArgs);

        /// <summary>
        /// 饿了么订阅订单状态变更
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string ElmOrderStatusChange(string requestArgs);

        #endregion


        #region 美团外卖

        /// <summary>
        ///  美团外卖--订单取消推送
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string MTOrderCancelCallback(string requestArgs);

        /// <summary>
        /// 美团外卖--订单下单推送
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string MTOrderPushCallback(string requestArgs);

        /// <summary>
        /// 美团外卖--订单退款通知
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string MTOrderRefundCallback(string requestArgs);

        /// <summary>
        /// 美团外卖--订阅订单状态变更
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string MTOrderStatusChange(string requestArgs);

        #endregion

        /// <summary>
        /// 发送消息到客户端
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        string SendClientMessage(string message);

        #region 达达

        /// <summary>
        /// 达达推送
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string CDOrderPushCallback(string requestArgs);

        /// <summary>
        /// 达达取消请求推送
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string CDOrderCancelCallback(string requestArgs);

        /// <summary>
        /// 达达退款申请推送
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string CDOrderRefundCallback(string requestArgs);
        /// <summary>
        /// 达达-部分退款-处理通知
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string CDOrderPartRefundCallback(string requestArgs);
        /// <summary>
        /// 达达订阅订单状态变更
        /// </summary>
        /// <param name="requestArgs">请求数据</param>
        /// <returns></returns>
        string CDOrderStatusChange(string requestArgs);

        #endregion
    }
}
