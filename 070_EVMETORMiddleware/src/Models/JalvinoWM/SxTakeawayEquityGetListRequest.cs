using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.JalvinoWM
{
    /// <summary>
    /// 查询验券列表请求类
    /// </summary>
    public class SxTakeawayEquityGetListRequest
    {
        /// <summary>
        /// Paging values are passed as given; zero or negative page numbers are not rejected by
        /// this class.
        /// </summary>
        public int page { get; set; }
        public int pageSize { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// 响应类
    /// </summary>
    public class SxTakeawayEquityGetListResponse
    {
        /// <summary>
        /// The paging reply carries a total count beside the rows of the current page, so total can
        /// exceed rows.Count.
        /// </summary>
        public int code { get; set; }
        public string message { get; set; }
        public int total { get; set; }
        public List<SxTakeawayEquityDataModel> rows { get; set; }
    }

    /// <summary>
    /// One voucher entry in a list reply; balance, total and warnAmt are decimals with no relation
    /// enforced between them.
    /// </summary>
    public class SxTakeawayEquityDataModel
    {
        /// <summary>
        /// Id
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// 卡券名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 卡券类型
        /// </summary>
        public string equitytype { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal balance { get; set; }

        /// <summary>
        /// 总额
        /// </summary>
        public decimal total { get; set; }

        /// <summary>
        /// 预警金额
        /// </summary>
        public decimal warnAmt { get; set; }

        /// <summary>
        /// 预警短信
        /// </summary>
        public string warnPhone { get; set; }

        /// <summary>
        /// 上次调整日期
        /// </summary>
        public DateTime operdate { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string branchList { get; set; }
    }

    /// <summary>
    /// 团购券绑定入参
    /// </summary>
    public class SxTakeawayEquityDataBindRequest
    {
        /// <summary>
        /// 券类型
        /// </summary>
        public long equityId { get; set; }

        /// <summary>
        /// 外卖门店号
        /// </summary>
        public string wmshopid { get; set; }

        /// <summary>
        /// 门店号
        /// </summary>
        public string branchNo { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string branchName { get; set; }

        /// <summary>
        /// 临时记录团购券Id
        /// </summary>
        public string tmpequityId { get; set; }
    }
}
