namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// 目标公司 数据模型
    /// </summary>
    public class BranchTargetModel
    {
        /// <summary>
        /// 年份
        /// </summary>
        public string year { get; set; }

        /// <summary>
        /// 公司编号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 公司编号
        /// </summary>
        public string ch_branchno { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string vch_company { get; set; }

        /// <summary>
        /// 任务金额
        /// </summary>
        public decimal? target_amt { get; set; }

        /// <summary>
        /// 1月金额
        /// </summary>
        public decimal? jan_amt { get; set; }
        /// <summary>
        /// 2月金额
        /// </summary>
        public decimal? feb_amt { get; set; }
        /// <summary>
        /// 3月金额
        /// </summary>
        public decimal? mar_amt { get; set; }
        /// <summary>
        /// 4月金额
        /// </summary>
        public decimal? apr_amt { get; set; }
        /// <summary>
        /// 5月金额
        /// </summary>
        public decimal? may_amt { get; set; }
        /// <summary>
        /// 6月金额
        /// </summary>
        public decimal? jun_amt { get; set; }
        /// <summary>
        /// 7月金额
        /// </summary>
        public decimal? jul_amt { get; set; }
        /// <summary>
        /// 8月金额
        /// </summary>
        public decimal? aug_amt { get; set; }
        /// <summary>
        /// 9月金额
        /// </summary>
        public decimal? sep_amt { get; set; }
        /// <summary>
        /// 10月金额
        /// </summary>
        public decimal? oct_amt { get; set; }
        /// <summary>
        /// 11月金额
        /// </summary>
        public decimal? nov_amt { get; set; }
        /// <summary>
        /// 12月金额
        /// </summary>
        public decimal? dec_amt { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }

    }

    /// <summary>
    /// 目标完成进度 数据模型
    /// </summary>
    public class BranchTargetProgressModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string ch_branchno { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string vch_company { get; set; }

        /// <summary>
        /// 没关标识
        /// </summary>
        public string ch_stopflag { get; set; }

        /// <summary>
        /// 门店目标
        /// </summary>
        public decimal? target_amt { get; set; }

        /// <summary>
        /// 角色目标完成数值
        /// </summary>
        public decimal? year_num_amt { get; set; }

        /// <summary>
        /// 角色年度完成进度
        /// </summary>
        public string year_progress { get; set; }

        /// <summary>
        /// 门店月度目标
        /// </summary>
        public decimal? month_target_amt { get; set; }

        /// <summary>
        /// 角色月度目标完成数值
        /// </summary>
        public decimal? month_num_amt { get; set; }

        /// <summary>
        /// 角色月度完成进度
        /// </summary>
        public string month_progress { get; set; }

        /// <summary>
        /// 目标剩余金额
        /// </summary>
        public decimal? remaining_amt { get; set; }

        /// <summary>
        /// 剩余天数
        /// </summary>
        public int remaining_day { get; set; }

    }
}
