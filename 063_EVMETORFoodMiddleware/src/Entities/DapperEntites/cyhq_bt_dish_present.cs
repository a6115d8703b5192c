/*
 * Dapper.Contrib row type for table cyhq_bt_dish_present, describing a present plan: the ordered
 * dish and spec, the present dish and its quantity, a date and time-of-day window, per-day columns
 * and a state. Its int_flowID is the only property marked as the key.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using Dapper;
using Dapper.Contrib;
using Dapper.Contrib.Extensions;


namespace EVMETOR.Food.Middleware.Entities.DapperEntites
{
    [Table("cyhq_bt_dish_present")]
    public class cyhq_bt_dish_present
    {
        public cyhq_bt_dish_present()
        { }
        #region Model
        private long _int_flowid;

        /// <summary>
        /// Dapper.Contrib's [Key] marks a database-generated identity, so Insert leaves int_flowID
        /// out of the statement and returns the new identity value.
        /// </summary>
        [Key]
        public long int_flowID
        {
            set { _int_flowid = value; }
            get { return _int_flowid; }
        }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? dt_begin { set; get; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? dt_end { set; get; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? dt_begintime { set; get; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? dt_endtime { set; get; }
        /// <summary>
        /// 建档日期
        /// </summary>
        public DateTime? dt_operdate { set; get; }
        /// <summary>
        /// Non-nullable like num_num, so a new instance carries 0 here until set.
        /// </summary>
        public decimal num_base { set; get; }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal num_num { set; get; }
        /// <summary>
        /// 菜规格
        /// </summary>
        public string vch_spec { set; get; }
        /// <summary>
        /// 点菜规格
        /// </summary>
        public string vch_pre_spec { set; get; }
        /// <summary>
        /// vch_operid has no comment here; t_bt_dish_promotion_master documents the same name as
        /// the operator.
        /// </summary>
        public string vch_operid { set; get; }
        /// <summary>
        /// 方案类型(0.口味菜 1.赠送菜)
        /// </summary>
        public string ch_mode { set; get; }
        /// <summary>
        /// 方案编号
        /// </summary>
        public string plan_no { set; get; }
        /// <summary>
        /// 点菜菜品编号
        /// </summary>
        public string ch_dishno { set; get; }
        /// <summary>
        /// 赠送菜品编号
        /// </summary>
        public string ch_presentno { set; get; }
        /// <summary>
        /// One string column per day name, Sunday through Saturday; t_bt_dish_promotion_master
        /// documents the same set of names as weekdays.
        /// </summary>
        public string ch_sun { set; get; }
        public string ch_mon { set; get; }
        public string ch_tues { set; get; }
        public string ch_wed { set; get; }
        public string ch_thurs { set; get; }
        public string ch_friday { set; get; }
        public string ch_sat { set; get; }
        /// <summary>
        /// 状态（0.正常单据 1. 删除单据 ）
        /// </summary>
        public string ch_state { set; get; }
        /// <summary>
        /// 方案名称
        /// </summary>
        public string plan_name { set; get; }
        #endregion
    }
}
