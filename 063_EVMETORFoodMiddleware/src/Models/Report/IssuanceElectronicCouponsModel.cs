using System;
using System.Collections.Generic;


namespace EVMETOR.Food.Middleware.Models.Report
{
    /// <summary>
    /// One coupon campaign row. Counts and amounts are strings, so they must be parsed before any
    /// arithmetic.
    /// </summary>
    public class IssuanceElectronicCouponsModel
    {
        /// <summary>
        /// 商家名称
        /// </summary>
        public string MerchantName { get; set; }

        /// <summary>
        /// 门店Id
        /// </summary>
        public string ShopId { get; set; }

        /// <summary>
        /// 优惠券id
        /// </summary>
        public string CouponsId { get; set; }

        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string CouponsName { get; set; }
        /// <summary>
        /// 优惠券总数量
        /// </summary>
        public string CouponsNumber { get; set; }
        /// <summary>
        /// 领用数量
        /// </summary>
        public string ReceiveNumber { get; set; }
        /// <summary>
        /// 剩余数量
        /// </summary>
        public string HaveReceiveNumber { get; set; }
        /// <summary>
        /// 领用人数
        /// </summary>
        public string HaveReceiveNumberPeople { get; set; }
        /// <summary>
        /// 满额金额
        /// </summary>
        public string FullMoney { get; set; }
        /// <summary>
        /// 抵扣金额
        /// </summary>
        public string MinusMoney { get; set; }

        /// <summary>
        /// 活动开始日期
        /// </summary>
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// 活动结束日期
        /// </summary>
        public DateTime EndDate { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// 领取方式
        /// </summary>
        public string ReceiveType { get; set; }


    }

    /// <summary>
    /// Response envelope wrapping a list of coupon rows. The lowercase name must stay as written
    /// for code that binds to it.
    /// </summary>
    public class result
    {
        /// <summary>
        /// Check State before using Data, since Data may be null on failure.
        /// </summary>
        public bool State { get; set; }
        public string Code { get; set; }
        public string Msg { get; set; }
        public List<IssuanceElectronicCouponsModel> Data { get; set; }
    }
}
