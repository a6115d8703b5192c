using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BusinesStats
{
    /// <summary>
    /// 经营数据统计类
    /// </summary>
    public class SaleRankingData
    {
        /// <summary>
        /// 订单条数
        /// </summary>
        public int OrderCount { get; set; }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleMoney { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal SaleQty { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 销售的类型1普通商品，2 附属品，3 做法，4 时价商品, 5 捆绑商品
        /// </summary>
        public int ItemType { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }
    }

    /// <summary>
    /// Per-kitchen-print-category (Subd) sales row: SaleQty counts sold quantity and PackQty the
    /// kitchen-printed quantity, kept as separate columns.
    /// </summary>
    public class CategoryRanking
    {
        /// <summary>
        /// 商品的名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// Subd的ID
        /// </summary>
        public long SubdId { get; set; }
        /// <summary>
        /// Subd的名称
        /// </summary>
        public string SubdName { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal SaleQty { get; set; }
        /// <summary>
        /// 厨打数量
        /// </summary>
        public decimal PackQty { get; set; }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleMoney { get; set; }
    }


    /// <summary>
    /// 会员储值数据
    /// </summary>
    public class MemberSummaryData
    {
        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal DepositAmount { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal RealAmount { get; set; }
        /// <summary>
        /// 充值次数
        /// </summary>
        public int RechargeCount { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal RewardAmount { get; set; }
        /// <summary>
        /// 开卡人数
        /// </summary>
        public int AddMemberCount { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal ReturnRealAmount { get; set; }
        /// <summary>
        /// 消费订单数
        /// </summary>
        public int MemberOrderCount { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal PayDiffAmt { get; set; }
        /// <summary>
        /// 销售总金额
        /// </summary>
        public decimal SaleMoney { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal MemberPayAmt { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal MemberPayDiffAmt { get; set; }
    }

    /// <summary>
    /// 营业税业务模型
    /// </summary>
    public class TaxesData
    {
        /// <summary>
        /// 营业订单数
        /// </summary>
        public int OrderCount { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal PayDiffAmt { get; set; }
        /// <summary>
        /// 销售总金额
        /// </summary>
        public decimal SaleMoney { get; set; }
        /// <summary>
        /// 营业菜品份数
        /// </summary>
        public int SaleQty { get; set; }
    }

    /// <summary>
    /// Filter for the business statistics queries; TenantId and BranchId scope every query, and
    /// BeginTime/EndTime bound the reporting window.
    /// </summary>
    public class BusinesQuery
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public long TenantId { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 统计开始时间
        /// </summary>
        public DateTime BeginTime { get; set; }
        /// <summary>
        /// 统计结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 区域ID
        /// </summary>
        public long AreaId { get; set; }
        /// <summary>
        /// 区域下的桌台
        /// </summary>
        public long DeskId { get; set; }
        /// <summary>
        /// 点按方式1堂食 3 外卖 4预定 5 导入 
        /// </summary>
        public int FromType { get; set; }
        /// <summary>
        /// 点按方式1堂食 3 外卖 4预定 5 导入 
        /// </summary>
        public int BillType { get; set; }

        /// <summary>
        /// Site code filter carried with the other query conditions; no format is imposed here.
        /// </summary>
        public string SiteCode { get; set; }
        
        /// <summary>
        /// 是否查外卖类型的来源渠道
        /// </summary>
        public bool IsTakeawayFromType { get; set; }
        
        /// <summary>
        /// 1 自取 2 美团外卖 3 饿了么外卖 4 百度外卖 5 京东到家 7 微信 8 小程序 
        /// </summary>
        public List<int> TakewayList { get; set; }
    }

    /// <summary>
    /// 经营数据统计参数
    /// </summary>
    public class BusinesStatsParam
    {
        /// <summary>
        /// 营业数据
        /// </summary>
        public StatsParam Integrative { get; set; }

        /// <summary>
        /// 营业数据集合（有选中和没选中的状态）
        /// </summary>
        public List<StatsParam> IntegrativeList { get; set; }

        /// <summary>
        /// 商品分类销售
        /// </summary>
        public StatsParam ItemCategory { get; set; }

        /// <summary>
        /// 销售排行
        /// </summary>
        public StatsParam SaleRanking { get; set; }

        /// <summary>
        /// 厨打分类销售
        /// </summary>
        public StatsParam SubdCategoryRanking { get; set; }

        /// <summary>
        /// 厨打分类销售集合
        /// </summary>
        public List<StatsParam> SubdCategoryRankingList { get; set; }

        /// <summary>
        /// 会员交易统计
        /// </summary>
        public StatsParam MemberTrade { get; set; }
    }

    /// <summary>
    /// 统计参数
    /// </summary>
    public class StatsParam
    {
        /// <summary>
        /// 参数名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelect { get; set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string Text { get; set; }
    }
}
