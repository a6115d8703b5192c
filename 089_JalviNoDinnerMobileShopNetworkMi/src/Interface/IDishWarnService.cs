namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// 估清处理API接口类
    /// </summary>
    public interface IDishWarnService : IBaseBusiness
    {
        /// <summary>
        /// 菜品估清取消
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="dishNo"></param>
        /// <param name="dishSpec"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult Cancel(string uuid,string dishNo, string dishSpec,string operId);

        /// <summary>
        /// 菜品估清设置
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
        APIResult AddWarn(string uuid,string dishNo, string dishSpec, string beginDate,string endDate,int num_warn, int num_warn_inform,string operId);

        /// <summary>
        /// 库存预警监控查询
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult Query(string uuid);
    }
}
