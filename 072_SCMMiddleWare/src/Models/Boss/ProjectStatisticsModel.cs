/*
 * Defines the return shapes for category and business statistics. ProjectStatisticsModel is a
 * category with a nullable total and its per-name detail amounts. BusinessStatistics holds the
 * platform count, rates, persons and averages. TempStatistics is a raw row of code, name and
 * amount.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 菜系统计数据查询返回模型
    /// </summary>
    public class ProjectStatisticsModel
    {
        public string ProjectName { get; set; }
        /// <summary>
        /// Nullable, so a category without a total stays null instead of reading as zero.
        /// </summary>
        public decimal? TotalAmount { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until a list is assigned.
        /// </summary>
        public List<StatisticsDetailModel> Details { get; set; }
    }
    public class StatisticsDetailModel
    {
        public string Name
        {
            get;
            set;
        }
        public decimal Amount
        {
            get;
            set;
        }
    }
    /// <summary>
    /// 经营情况统计数据查询返回模型
    /// </summary>
    public class BusinessStatistics
    {
        public int Platforms { get; set; }

        public decimal PlatformRate { get; set; }

        public decimal TheravadaRate { get; set; }

        public int AllPersons { get; set; }

        public decimal AvgPrice { get; set; }

        public decimal AvgAmount { get; set; }
    }

    public class TempStatistics
    {
        public string Code { get; set; }
        public string Name { get; set; }
        //营业额
        public decimal Amount { get; set; }
        //主营业务收入1 不是0
        public string ch_incomeflag { get; set; }
    }
}
