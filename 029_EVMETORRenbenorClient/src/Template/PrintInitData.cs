using System.Collections.Generic;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;

namespace EVMETOR.Renbenor.Client.Template
{
    /// <summary>
    /// What PrintSheet2 needs to print or preview a sheet: the sheet type, the report file, the
    /// parameter values, the grid's columns and the detail query. (Line B's twin in 057 carries
    /// line B's sheet-type enum and names the report file PrintReportName.)
    /// </summary>
    public class PrintInitData
    {
        public PrintSheetTypeEnum PrintSheetType { get; set; }

        public string PrintReportFileName { get; set; }

        public Dictionary<string, object> ParamterValues { get; set; }

        public List<DataColumnParm> DgvCols { get; set; }

        public string QuerySql { get; set; }
    }
}
