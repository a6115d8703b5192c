namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 格式化相关的集合
    /// </summary>
    public class GFormat
    {
        /// <summary>
        /// 金额格式化
        /// </summary>
        public string AmountFormat { get; set; }
        /// <summary>
        /// 数量格式化
        /// </summary>
        public string QtyFormat { get; set; }
        /// <summary>
        /// 数量格式化 去零
        /// </summary>
        public string QtyNoZeroFormat { get; set; }
        /// <summary>
        /// 年月日格式化
        /// </summary>
        public string DateFormat { get; set; }
        /// <summary>
        /// 年月日时分秒格式化
        /// </summary>
        public string DateTimeFormat { get; set; }
        /// <summary>
        /// 年月日时分秒格式化2
        /// </summary>
        public string DateTimeFormat2 { get; set; }
        /// <summary>
        /// 百分比
        /// </summary>
        public string Percent { get; set; }
        /// <summary>
        /// 金额按AmountFormat格式化
        /// </summary>
        public string AmtToStr(decimal amount)
        {
            return amount.ToString(AmountFormat);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public GFormat()
        {
            // The comma between digit placeholders turns on group separators, e.g. 1234.5 shows as 1,234.50.
            AmountFormat = "#,##0.00";
            QtyFormat = "#,##0.00";
            // "#" drops trailing zeros, e.g. 3.50 shows as 3.5 and 3.00 as 3.
            QtyNoZeroFormat = "#,##0.##";
            DateFormat = "yyyy-MM-dd";
            DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            DateTimeFormat2 = "yyyy-MM-dd HH:mm";
            // "%" multiplies by 100, e.g. 0.125 shows as 12.50%.
            this.Percent = "0.00%";
        }
    }
}
