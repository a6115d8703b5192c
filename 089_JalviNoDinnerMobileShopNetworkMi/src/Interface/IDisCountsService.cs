namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// 折扣优惠
    /// </summary>
    public interface IDisCountsService: IBaseBusiness
    {

        /// <summary>
        /// Lists the discount plans whose plan number is passed as projectno to Project.
        /// </summary>
        APIResult GetPlanDiscountList(string uuid);
        /// <summary>
        /// 整单打折
        /// </summary>
        /// <param name="billno">账单号</param>
        /// <param name="tableno">台位号</param>
        /// <param name="int_discount">折扣</param>
        /// <param name="as_reason">打折原因说明</param>
        /// <param name="operId">操作人ID</param>
        /// <param name="memberno">会员卡号</param>
        /// <returns></returns>
        APIResult Whole(string uuid,string billno,string tableno,decimal int_discount,string as_reason,string operId,string memberno);
        /// <summary>
        /// 折扣方案优惠
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="projectno"></param>
        /// <param name="as_reason"></param>
        /// <param name="operId"></param>
        /// <param name="memberno"></param>
        /// <returns></returns>
        APIResult Project(string uuid, string billno, string tableno, string projectno, string as_reason, string operId, string memberno);
        /// <summary>
        /// 折扣权限检测
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="num_discount"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult CheckLimit(string uuid, decimal num_discount, string operId);




        /// <summary>
        /// 优惠券验券
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="costAmount"></param>
        /// <param name="ticketNo"></param>
        /// <returns></returns>
        APIResult CheckVoucher(string uuid, decimal costAmount, string ticketNo);
        

        /// <summary>
        /// kind chooses which discounts are cleared from the table's bill.
        /// </summary>
        APIResult ClearDisCounts(string uuid, string tableno, string kind, string operId);
    }
}
