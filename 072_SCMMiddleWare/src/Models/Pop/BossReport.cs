using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Pop
{
    public class base_boss_report
    {
        public decimal num { get; set; }
        /// <summary>
        /// 时间段
        /// </summary>
        public string time_quantum { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string pay_name { get; set; }
        /// <summary>
        /// 品名
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 产品规格
        /// </summary>
        public string item_size { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public decimal stock_qty { get; set; }

        /// <summary>
        /// 当日销量
        /// </summary>
        public decimal day_saleqty { get; set; }

        /// <summary>
        ///  当周销量
        /// </summary>
        public decimal week_saleqty { get; set; }

        /// <summary>
        /// 当月销量
        /// </summary>
        public decimal month_saleqty { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name { get; set; }


        /// <summary>
        /// 金额
        /// </summary>
        public decimal amt { get; set; }
        /// <summary>
        /// 产品类型编码
        /// </summary>
        public string item_clsno { get; set; }
        /// <summary>
        /// 产品类型名称
        /// </summary>
        public string item_clsname { get; set; }
    }
    /// <summary>
    /// 门店信号列表
    /// </summary>
    public class base_t_branch_info
    {
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string provice { get; set; }
        public string city { get; set; }
        public string branch_address { get; set; }
        public string tel { get; set; }
    }
    public class BossReportRequest
    {
        public string oper_type { get; set; }
        public string by_type { get; set; }
        public string time_begin { get; set; }
        public string time_end { get; set; }
        public string item_no { get; set; }
        public string branch_no { get; set; }
    }
    public class BossReportResponse
    {
        public List<base_boss_report> lstData { get; set; }
    }
}
