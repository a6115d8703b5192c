using System;
using System.Web;
using System.Data.SqlClient;
using Dapper;
using Dapper.Contrib;
using Dapper.Contrib.Extensions;


namespace EVMETOR.Food.Middleware.Entities.DapperEntites
{
    /// <summary>
    /// Promotion plan header. Its detail and branch rows share ch_sheetno.
    /// </summary>
    [Table("t_bt_dish_promotion_master")]
    public class t_bt_dish_promotion_master
    {
        public t_bt_dish_promotion_master()
        { }
        #region Model
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? dt_begintime { set; get; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? dt_endtime { set; get; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? dt_begin { set; get; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? dt_end { set; get; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? dt_audit { set; get; }
        /// <summary>
        /// 建档日期
        /// </summary>
        public DateTime? dt_operdate { set; get; }
        /// <summary>
        /// 方案金额
        /// </summary>
        public decimal num_amt { set; get; }
        /// <summary>
        /// 方案编号
        /// </summary>
        public string ch_sheetno { set; get; }
        /// <summary>
        /// 规格
        /// </summary>
        public string vch_spec { set; get; }
        /// <summary>
        /// 审核人
        /// </summary>
        public string vch_audit { set; get; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string vch_operid { set; get; }
        /// <summary>
        /// 方案类型
        /// </summary>
        public string ch_mode { set; get; }
        /// <summary>
        /// 方案号
        /// </summary>
        public string plan_no { set; get; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string ch_dishno { set; get; }
        /// <summary>
        /// 状态
        /// </summary>
        public string ch_state { set; get; }
        /// <summary>
        /// 停用标志
        /// </summary>
        public string ch_stop { set; get; }
        /// <summary>
        /// 高级方案
        /// </summary>
        public string ch_trans { set; get; }
        /// <summary>
        /// 周日
        /// </summary>
        public string ch_sun { set; get; }
        /// <summary>
        /// 周一
        /// </summary>
        public string ch_mon { set; get; }
        /// <summary>
        /// 周二
        /// </summary>
        public string ch_tues { set; get; }
        /// <summary>
        /// 周三
        /// </summary>
        public string ch_wed { set; get; }
        /// <summary>
        /// 周四
        /// </summary>
        public string ch_thurs { set; get; }
        /// <summary>
        /// 周五
        /// </summary>
        public string ch_friday { set; get; }
        /// <summary>
        /// 周六
        /// </summary>
        public string ch_sat { set; get; }
        /// <summary>
        /// 方案名称
        /// </summary>
        public string plan_name { set; get; }
        #endregion
    }
}
