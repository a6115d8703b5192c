using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Stock
{
    /// <summary>
    /// MonthSumup - 月结表
    /// </summary>
    [Serializable]
    public class MonthSumupModel
    {
        /// <summary>
        /// 店号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 月份
        /// </summary>
        public virtual DateTime Month { get; set; }
        /// <summary>
        /// 制单人
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 制单时间
        /// </summary>
        public virtual DateTime? OperDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 标记 目前未出现过该值
        /// </summary>
        public virtual string UpFlag { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        public virtual string DelFlag { get; set; }
        /// <summary>
        /// 配货中心编号
        /// </summary>
        public virtual string DcenterNo { get; set; }
        /// <summary>
        /// 配货中心名称
        /// </summary>
        public virtual string DcenterName { get; set; }
    }

    /// <summary>
    /// Month-end closing settings. Property names are kept in lower case with underscores.
    /// </summary>
    public class MonthParamentModel
    {
        /// <summary>
        /// 月末结方式
        /// </summary>
        public string monthly_daytype { get; set; }
        /// <summary>
        /// 月末结日期
        /// </summary>
        public int monthly_day { get; set; }
        /// <summary>
        /// (月初结分开/月访问外部/月末结方式)间隔天数
        /// </summary>
        public int monthly_intervalday { get; set; }
        /// <summary>
        /// 月访问取数小时段
        /// </summary>
        public int monthly_intervalhour { get; set; }
        /// <summary>
        /// 重建取数日
        /// </summary>
        public List<string> monthly_resetday {get;set;}
    }
}
