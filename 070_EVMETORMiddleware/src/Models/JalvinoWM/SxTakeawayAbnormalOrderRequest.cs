/*
 * Defines a paged query for abnormal takeaway orders, its result rows, and a request to process
 * one of them. Each row derives a display platform name from its int platform value. The
 * processing request repeats the query's branch, platform and time filters next to the row id.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.JalvinoWM
{
    /// <summary>
    /// 查询异常订单请求类
    /// </summary>
    public class SxTakeawayAbnormalOrderRequest
    {
        /// <summary>
        /// Both default to 0 when unset; the class does not enforce a minimum page or a positive
        /// size.
        /// </summary>
        public int page { get; set; }
        public int pageSize { get; set; }
        /// <summary>
        /// Times are plain strings with no format fixed here.
        /// </summary>
        public string startTime { get; set; }
        public string endTime { get; set; }
        public string branchno { get; set; }
        public int platform { get; set; }
    }

    /// <summary>
    /// 响应类
    /// </summary>
    public class SxTakeawayAbnormalOrderResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// total is separate from rows, so it can report all matches while rows holds only one
        /// page.
        /// </summary>
        public int total { get; set; }
        public List<SxTakeawayAbnormalOrderDataModel> rows { get; set; }
    }

    public class SxTakeawayAbnormalOrderDataModel
    {
        /// <summary>
        /// Id
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// 美团shopId
        /// </summary>
        public string wmshopid { get; set; }

        /// <summary>
        /// 订单Id
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 平台
        /// </summary>
        public int platform { get; set; }

        /// <summary>
        /// 报文
        /// </summary>
        public string content { get; set; }

        /// <summary>
        /// A string here, while the summary report row uses a long branchId.
        /// </summary>
        public string branchId { get; set; }

        /// <summary>
        /// 处理信息
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 第三方门店Id
        /// </summary>
        public string poiId { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so a missing value reads as DateTime.MinValue.
        /// </summary>
        public DateTime oper_date { get; set; }

        /// <summary>
        /// Computed on each read from platform: 1 gives 美团, 2 gives 饿了么, and any other value, such
        /// as 0 or 3, gives 无法识别. It is get-only, so setting platform is the only way to change it,
        /// and serializers that write public properties will output it.
        /// </summary>
        public string businessType
        {
            get
            {
                if (platform == 1)
                {
                    return "美团";
                }
                else if (platform == 2)
                {
                    return "饿了么";
                }
                else
                {
                    return "无法识别";
                }
            }
        }
    }

    /// <summary>
    /// 处理异常订单请求类
    /// </summary>
    public class SxTakeawayWriteAbnormalOrderRequest
    {
        /// <summary>
        /// id picks the row; the other fields repeat the query filters.
        /// </summary>
        public long id { get; set; }
        public string branchno { get; set; }
        public int platform { get; set; }
        public string startTime { get; set; }
        public string endTime { get; set; }
    }
}
