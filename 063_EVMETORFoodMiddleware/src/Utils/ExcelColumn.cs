namespace EVMETOR.Food.Middleware.Utils
{
    /// <summary>
    /// 导出Excel的一列(来自页面表格的列定义)
    /// </summary>
    public class ExcelColumn
    {
        /// <summary>
        /// 列标题
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 数据字段
        /// </summary>
        public string field { get; set; }

        /// <summary>
        /// 格式(对应格式化方法或单元格样式的名称)
        /// </summary>
        public string formatter { get; set; }

        /// <summary>
        /// 对齐方式: left, center, right
        /// </summary>
        public string align { get; set; }

        /// <summary>
        /// 列宽(未指定为null)
        /// </summary>
        public int? width { get; set; }

        /// <summary>
        /// 列的顺序
        /// </summary>
        public int orderIndex { get; set; }
    }
}
