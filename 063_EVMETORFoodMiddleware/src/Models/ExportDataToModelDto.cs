using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;

namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 导出用的表格数据:本页行、总行数和合计行
    /// </summary>
    public class ExportDataToModelDto
    {
        public DataTable rows { get; set; }

        public int total { get; set; }

        public List<JObject> footer { get; set; }
    }
}
