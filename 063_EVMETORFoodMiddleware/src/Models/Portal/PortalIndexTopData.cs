/*
 * Groups request parameters and result rows for the portal dashboard. It covers top-line figures
 * held as strings, chart and table query parameters using period codes D, W and M, and member
 * (HY), store (MD) and supply (GYL) ranking parameters with their rows. It also holds a branch
 * id/name pair. PortalIndexChartParam and PortalIndexTableParam inherit DataType and Branch from
 * PortalIndexParam. NewPortalIndexTableParam repeats QuerySale and DataType without Branch and
 * without that base.
 */
namespace EVMETOR.Food.Middleware.Models.Portal
{
    /// <summary>
    /// Every figure is a string, so number formatting is done before assignment, and any arithmetic
    /// on these values needs parsing first.
    /// </summary>
    public  class PortalIndexTopData
    {
        /// <summary>
        /// 营业额
        /// </summary>
        public string sumamt { get; set; }
        /// <summary>
        /// 交易笔数
        /// </summary>
        public string custbill { get; set; }
        /// <summary>
        /// 客流人次
        /// </summary>
        public string custcount { get; set; }
        /// <summary>
        /// 客单价
        /// </summary>
        public string custprice { get; set; }
        /// <summary>
        /// 人均消费
        /// </summary>
        public string custperamt { get; set; }
        /// <summary>
        /// realamt and chargeamt share their names with the ChartType codes realamt and chargeamt
        /// listed below.
        /// </summary>
        public string realamt { get; set; }
        public string chargeamt { get; set; }
        public string newmem { get; set; }
        public string memcount { get; set; }
    }

    public  class PortalIndexParam
    {
        /// <summary>
        /// 统计周期（日：D，周：W，月：M）
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// 店铺编号
        /// </summary>
        public string Branch { get; set; }
    }

    /// <summary>
    /// The listed ChartType codes mix case (SaleAmt, sumbill), and sumbill differs from the
    /// custbill field name above. Nothing here checks the value.
    /// </summary>
    public class PortalIndexChartParam : PortalIndexParam
    {
        /// <summary>
        /// 图表区域（营业额：SaleAmt，交易笔数：sumbill，客流人次：custcount，客单价：custprice，实收金额：realamt，会员收款：chargeamt）
        /// </summary>
        public string ChartType { get; set; }
    }

    public class NewPortalIndexTableParam
    {
        /// <summary>
        /// 查询类别（菜品：Dish，分类：Series）
        /// </summary>
        public string QuerySale { get; set; }

        /// <summary>
        /// 统计周期（日：D，周：W，月：M）
        /// </summary>
        public string DataType { get; set; }
    }

    /// <summary>
    /// Adds the Dish or Series query kind to the period and branch inherited from PortalIndexParam.
    /// </summary>
    public class PortalIndexTableParam : PortalIndexParam
    {
        /// <summary>
        /// 查询类别（菜品：Dish，分类：Series）
        /// </summary>
        public string QuerySale { get; set; }
    }

    public  class PortalIndexTableData
    {
        public string code { get; set; }
        public string name { get; set; }
        public double saleamt { get; set; }
        public double salecount { get; set; }
    }

    /// <summary>
    /// PortalHYParam and PortalMDParam declare the same three string fields but share no base type,
    /// so one cannot be passed where the other is expected.
    /// </summary>
    public class PortalHYParam
    {
        /// <summary>
        /// 统计周期（日：D，周：W，月：M）
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// 范围（分店：Branch，会员账号：CustomerNo）
        /// </summary>
        public string RangeType { get; set; }

        /// <summary>
        /// 金额类型（会员消费：A，充值：R）
        /// </summary>
        public string AmtType { get; set; }
    }

    public class PortalHYTableData
    {
        public string code { get; set; }
        public string name { get; set; }
        public double amt { get; set; }     
    }

    public class PortalMDParam
    {
        /// <summary>
        /// 统计周期（日：D，周：W，月：M）
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// 范围（分店：Branch，会员账号：CustomerNo）
        /// </summary>
        public string RangeType { get; set; }

        /// <summary>
        /// 金额类型（会员消费：A，充值：R）
        /// </summary>
        public string AmtType { get; set; }

        /// <summary>
        /// This nested PortalMDTableData has the same five members as the top-level
        /// PortalMDTableData below, but it is a distinct type. Using it needs the
        /// PortalMDParam.PortalMDTableData name, and instances do not convert between the two.
        /// </summary>
        public class PortalMDTableData
        {
            public string code { get; set; }
            public string name { get; set; }
            public double amt { get; set; }
            public double count { get; set; }
            public double realamt { get; set; }
        }

    }

    public class PortalMDTableData
    {
        public string code { get; set; }
        public string name { get; set; }
        public double amt { get; set; }
        public double count { get; set; }
        public double realamt { get; set; }
    }

    /// <summary>
    /// Here DataType selects the item kind (B or C), not a period as in the other parameter
    /// classes.
    /// </summary>
    public  class PortalGYLParam
    {
        /// <summary>
        /// 统计类别（商品：B，分类：C）
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// 金额类型（销售额：S，成本额：E，毛利额：G，利润率：P）
        /// </summary>
        public string AmtType { get; set; }
    }

    public  class PortalGYLTableData
    {
        public string code { get; set; }
        public string name { get; set; }
        public double amt { get; set; }
    }

    public class IndexBranchData
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
