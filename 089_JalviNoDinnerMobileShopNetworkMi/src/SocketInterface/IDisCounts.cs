using JalviNo.SocketBase;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{
    /// <summary>
    /// 折扣服务接口
    /// </summary>
    public interface IDisCounts : ISocketServiceBase
    {
        /// <summary>
        /// 账单打折
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableno"></param>
        /// <param name="int_discount"></param>
        /// <param name="as_reason"></param>
        /// <param name="operId"></param>
        /// <param name="memberno"></param>
        /// <returns></returns>
        APIResult Whole(string uuid, string billno,string tableno, decimal int_discount, string as_reason,string operId,string memberno);

        /// <summary>
        /// 项目打折
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableno"></param>
        /// <param name="projectno"></param>
        /// <param name="as_reason"></param>
        /// <param name="operId"></param>
        /// <param name="memberno"></param>
        /// <returns></returns>
        APIResult Project(string uuid,string billno,string tableno,string projectno,string as_reason,string operId,string memberno);

        /// <summary>
        /// 授权
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="num_discount"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult CheckLimit(string uuid,decimal num_discount,string operId);

        /// <summary>
        /// Checks a voucher against an order amount. The amount is a decimal to match the other
        /// money parameters.
        /// </summary>
        APIResult CheckVoucher(string uuid, decimal costAmount, string ticketNo);

        /// <summary>
        /// Clears the discounts on a table. kind is passed as a string, in the same way GetBillNo
        /// takes it.
        /// </summary>
        APIResult ClearDisCounts(string uuid,string tableno,string kind,string operId);
    }
}
