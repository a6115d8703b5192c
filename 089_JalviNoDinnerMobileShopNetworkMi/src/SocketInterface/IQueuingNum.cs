using JalviNo.SocketBase;

namespace  JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{
    /// <summary>
    /// Socket contract for queue numbers. Its members match IQueuingNumServices, so keep signature
    /// changes in step between the two.
    /// </summary>
    public interface IQueuingNum:ISocketServiceBase
    {
        /// <summary>
        /// 查看桌位池
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableType"></param>
        /// <returns></returns>
        APIResult QuerQueuingList(string uuid, string tableType);

        /// <summary>
        /// 排号点餐
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="phone"></param>
        /// <param name="memberNo"></param>
        /// <param name="presonNum"></param>
        /// <returns></returns>
        APIResult TakeQueuing(string uuid, string phone, string memberNo,string presonNum);

        /// <summary>
        /// 叫号
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableType"></param>
        /// <param name="cellNo"></param>
        /// <returns></returns>
        APIResult CallQueuing(string uuid,string tableType, string cellNo);

        /// <summary>
        /// 叫号后开台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="cellNo"></param>
        /// <param name="tableNo"></param>
        /// <param name="presonNum"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult OpernTableToQueuing(string uuid,string cellNo, string tableNo,int presonNum,string operId);

        /// <summary>
        /// 叫号后开台 新版
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="cellNo"></param>
        /// <param name="tableNo"></param>
        /// <param name="presonNum"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult OpenTableToQueuingNew(string uuid, string billno, string cellNo, string tableNo, int presonNum, string operId);

        /// <summary>
        /// 过号
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="cellNo"></param>
        /// <returns></returns>
        APIResult PassQueuing(string uuid, string cellNo);


        /// <summary>
        /// Prints by queue number alone, with no uuid or operator.
        /// </summary>
        APIResult PrintNo(string quequeno);

    }
}
