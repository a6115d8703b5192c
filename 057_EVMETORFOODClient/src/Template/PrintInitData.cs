using System.Collections.Generic;

namespace EVMETOR.FOOD.Client.Template
{
    /// <summary>
    /// Carries what a print or preview needs: the sheet type, the report template, parameter
    /// values, column layout and the detail query.
    /// </summary>
    public class PrintInitData
    {
        /// <summary>
        /// 单据类型
        /// </summary>
        public PrintSheetTypeEnum PrintSheetType { get; set; }

        /// <summary>
        /// 打印模板名称
        /// 如：RefundCapitaSlip.rdlc
        /// </summary>
        public string PrintReportName { get; set; }

        /// <summary>
        /// 单据参数
        /// </summary>
        public Dictionary<string, object> ParamterValues { get; set; }

        /// <summary>
        /// 打印或预览的列数据
        /// </summary>
        public List<object> DgvCols { get; set; }

        /// <summary>
        /// 明值查询语句
        /// </summary>
        public string QuerySql { get; set; }
    }
}
