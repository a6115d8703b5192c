using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// Order counts per branch and sub-merchant. The three outcome counts are separate fields, and
    /// their sum is not checked against OrderTotalNum.
    /// </summary>
    public class OrderTotal
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string Branch { get; set; }
        /// <summary>
        /// 子商户编号
        /// </summary>
        public string ShopId { get; set; }
        /// <summary>
        /// 当前订餐总数量
        /// </summary>
        public int OrderTotalNum { get; set; }
        /// <summary>
        /// 下单成功的订单数量
        /// </summary>
        public int SucessOrderTotalNum { get; set; }

        /// <summary>
        /// 下单超时的订单数量
        /// </summary>
        public int TimeOutOrderTotalNum { get; set; }

        /// <summary>
        ///其他异常的订单数量
        /// </summary>
        public int OtherExceptionOrderTotalNum { get; set; }


    }
    /// <summary>
    /// Date strings are in the yyyy-mm-dd form from the comment; nothing here parses or checks
    /// them.
    /// </summary>
    public class OrderTotalRequest
    {
        /// <summary>
        /// 2 点餐
        /// </summary>
        public string BusinessType { get; set; }
        /// <summary>
        /// 开始日期yyyy-mm-dd
        /// </summary>
        public string BeginDate { get; set; }
        /// <summary>
        /// 结束日期yyyy-mm-dd
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// 子商户编号
        /// 见ShopList
        /// </summary>
        public string ShopId { get; set; }

        /// <summary>
        /// QueryOrderType has no values defined here.
        /// </summary>
        public string QueryOrderType { get; set; }
        public List<OrderTotal> OrderTotalList { get; set; }

    }
    public class OrderTotalResponse
    {
        /// <summary>
        /// The response returns BusinessType together with the per-shop list.
        /// </summary>
        public string BusinessType { get; set; }


        public List<OrderTotal> OrderTotalList { get; set; }
    }

}
