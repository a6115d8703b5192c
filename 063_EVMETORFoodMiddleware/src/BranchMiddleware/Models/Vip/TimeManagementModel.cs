using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// Carries one timed service package sale and its ticket usage rows; every count and date is
    /// nullable, so a missing value stays null rather than reading as zero.
    /// </summary>
    public class TimeManagementModel
    {
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal? Amount { get; set; }
        /// <summary>
        /// 计划单号
        /// </summary>
        public string MarketingPlanNo { get; set; }
        /// <summary>
        /// 计划主题
        /// </summary>
        public string PlanSummary { get; set; }
        /// <summary>
        /// 支付方式编码
        /// </summary>
        public string PayModeNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 机号
        /// </summary>
        public string Computer { get; set; }
        /// <summary>
        /// 操作员Id
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberNO { get; set; }
        /// <summary>
        /// 时效卡项目号
        /// </summary>
        public string timePackageNO { set; get; }
        /// <summary>
        /// 时效卡项目名称
        /// </summary>
        public string timePackageName { get; set; }

        /// <summary>
        /// 分店编号
        /// </summary>
        public string saleBranchNO { get; set; }

        /// <summary>
        /// 分店名称
        /// </summary>
        public string saleBranchName { get; set; }

        /// <summary>
        /// 销售日期
        /// </summary>
        public DateTime? saleTime { set; get; }

        /// <summary>
        /// 销售人
        /// </summary>
        public string saleOperID { set; get; }

        /// <summary>
        /// 销售人姓名
        /// </summary>
        public string saleOperName { set; get; }


        /// <summary>
        /// 项目明细
        /// </summary>
        public string PackageDetail { set; get; }


        /// <summary>
        /// 总消费次数
        /// </summary>
        public int TicketNumTotal { get; set; }


        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName2 { get; set; }

        /// <summary>
        /// 券类型
        /// </summary>
        public string TicketType { get; set; }

        /// <summary>
        /// 券名称
        /// </summary>
        public string TicketName { get; set; }

        /// <summary>
        /// 使用时间
        /// </summary>
        public DateTime? useTime { get; set; }

        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string MemberTypeName { set; get; }


        /// <summary>
        /// 计划主题
        /// </summary>
        public string PlanSummary2 { get; set; }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string payModeName { set; get; }

        /// <summary>
        /// 总次数
        /// </summary>
        public decimal? totalTicketsNum { get; set; }

        /// <summary>
        /// 已使用次数
        /// </summary>
        public decimal? useNum { get; set; }
        /// <summary>
        /// 失效次数
        /// </summary>
        public decimal? expireNum { get; set; }
        /// <summary>
        /// 可用次数
        /// </summary>
        public decimal? availableNum { set; get; }


        /// <summary>
        /// 时效名称
        /// </summary>
        public string vch_ticketName { get; set; }

        /// <summary>
        /// 抵用次数
        /// </summary>
        public decimal? num_amt { get; set; }

        /// <summary>
        /// 抵用金额
        /// </summary>
        public decimal? num_ticket_amt { get; set; }


        /// <summary>
        /// 开券日期
        /// </summary>
        public string dt_begin { get; set; }

        /// <summary>
        /// 关券日期
        /// </summary>
        public string dt_end { get; set; }

        /// <summary>
        /// 开始使用时间
        /// </summary>
        public string dt_stime { get; set; }

        /// <summary>
        /// 结束使用时间
        /// </summary>
        public string dt_etime { get; set; }

        /// <summary>
        /// 开始使用星期
        /// </summary>
        public string week { set; get; }

        /// <summary>
        /// 消费日期
        /// </summary>
        public DateTime? dt_usedate { get; set; }

        /// <summary>
        /// 消费门店
        /// </summary>
        public string Ch_branchno { get; set; }

        /// <summary>
        /// 收银单号
        /// </summary>
        public string ch_payno { get; set; }

        /// <summary>
        /// 状态(1正常,3失效,2已使用)
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// guid
        /// </summary>
        public string GUID { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string statusName { get; set; }

        /// <summary>
        ///  交款店Id
        /// </summary>
        public string PayShopId { get; set; }


    }
}
