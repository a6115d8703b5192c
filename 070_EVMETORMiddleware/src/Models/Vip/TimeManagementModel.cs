using EVMETOR.Core;
using System;

//////////////////////////////////////////////
//*
//* 时间管理Model
//*
///////////////////////////////////////////////
namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// Time-package data, partly mapped to the database and partly for display.
    /// </summary>
    public class TimeManagementModel
    {
        #region 数据库对应字段

        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Amount { get; set; }

        /// <summary>
        /// 营销方案代号
        /// </summary>
        public string MarketingPlanNo { get; set; }

        /// <summary>
        /// 营销方案概要
        /// </summary>
        public string PlanSummary { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayModeNo { get; set; }

        /// <summary>
        /// 会员备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 营业部门
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string Computer { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string OperID { get; set; }

        #endregion 数据库对应字段

        /// <summary>
        /// 会员卡代号
        /// </summary>
        public string MemberNO { get; set; }

        /// <summary>
        /// 时间包套餐代号
        /// </summary>
        public string timePackageNO { get; set; }

        /// <summary>
        /// 时间包套餐名称
        /// </summary>
        public string timePackageName { get; set; }

        /// <summary>
        /// 销售部门
        /// </summary>
        public string saleBranchNO { get; set; }
        /// <summary>
        /// 销售部门
        /// </summary>
        public string saleBranchName { get; set; }

        /// <summary>
        /// 销售时间
        /// </summary>
        public DateTime? saleTime { get; set; }

        /// <summary>
        /// 销售员
        /// </summary>
        public string saleOperID { get; set; }

        /// <summary>
        /// 销售员姓名
        /// </summary>
        public string saleOperName { get; set; }

        /// <summary>
        /// 游泳服务详细信息
        /// </summary>
        public string PackageDetail { get; set; }

        /// <summary>
        /// 总计张数
        /// </summary>
        public int TicketNumTotal { get; set; }

        /// <summary>
        /// 会员姓名  编辑用
        /// </summary>
        public string MemberName { get; set; }
        /// <summary>
        ///  会员姓名 显示用
        /// </summary>
        public string MemberName2 { get; set; }

        /// <summary>
        /// 时间包类型
        /// </summary>
        public string TicketType { get; set; }

        /// <summary>
        /// 时间包名称
        /// </summary>
        public string TicketName { get; set; }

        /// <summary>
        /// 最近一次使用时间
        /// </summary>
        public DateTime? useTime { get; set; }

        /// <summary>
        /// 会员卡类型 
        /// </summary>
        public string MemberTypeName { get; set; }

        /// <summary>
        /// 时间包套餐详细描述1
        /// </summary>
        public string PlanSummary2 { get; set; }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string payModeName { get; set; }

        /// <summary>
        /// 时间包列表状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 总次数、总张数
        /// </summary>
        public decimal? totalTicketsNum { get; set; }

        /// <summary>
        /// 已使用次数、已使用张数
        /// </summary>
        public decimal? useNum { get; set; }

        /// <summary>
        /// 已过期次数、已过期张数
        /// </summary>
        public decimal? expireNum { get; set; }

        /// <summary>
        /// 可使用次数、可使用张数
        /// </summary>
        public decimal? availableNum { get; set; }

        /// <summary>
        /// 时间包套餐名称
        /// </summary>
        public string vch_ticketName { get; set; }

        /// <summary>
        /// 抵用券售价(总售价)
        /// </summary>
        public decimal? num_amt { get; set; }

        /// <summary>
        /// T_MEMBER_MARKETING_PLAN_DETAIL表中的字段
        /// </summary>
        public decimal? num_ticket_amt { get; set; }

        /// <summary>
        /// 方案有效期起
        /// </summary>
        public string dt_begin { get; set; }

        /// <summary>
        /// 方案有效期止
        /// </summary>
        public string dt_end { get; set; }

        /// <summary>
        /// 方案使用时间起
        /// </summary>
        public string dt_stime { get; set; }

        /// <summary>
        /// 方案使用时间止
        /// </summary>
        public string dt_etime { get; set; }

        /// <summary>
        /// 方案可使用时间
        /// </summary>
        public string week { get; set; }

        /// <summary>
        /// 使用日期
        /// </summary>
        public DateTime? dt_usedate { get; set; }

        /// <summary>
        /// 营业点
        /// </summary>
        public string Ch_branchno { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string ch_payno { get; set; }

        /// <summary>
        /// GUID
        /// </summary>
        public string GUID { get; set; }


        /// <summary>
        /// 抵用券状态
        /// </summary>
        public string statusName { get; set; }




        /// <summary>
        ///  交款店Id
        /// </summary>
        public string PayShopId { get; set; }
    }
}
