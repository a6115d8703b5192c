using JalviNo.SocketBase;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{
    /// <summary>
    /// Dish warning operations. A warning is identified by dishNo together with dishSpec, so both
    /// are needed to cancel one.
    /// </summary>
    public interface ISocketDishWarn : ISocketServiceBase
    {
        /// <summary>
        /// 取消提醒
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="dishNo"></param>
        /// <param name="dishSpec"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult Cancel(string uuid,string dishNo,string dishSpec,string operId);

        /// <summary>
        /// 添加提醒
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="dishNo"></param>
        /// <param name="dishSpec"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="num_warn"></param>
        /// <param name="num_warn_inform"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult AddWarn(string uuid, string dishNo, string dishSpec,string beginDate,string endDate, int num_warn,int num_warn_inform, string operId);
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult Query(string uuid);
    }
}
