/*
 * Paged report-query request, serialized by property name: ReportName picks the report, and each
 * QueryParamsModel entry supplies one named filter value.
 */
using System.Collections.Generic;

namespace EVMETOR.SelviRio.Models
{
    public class QueryModel
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public IList<QueryParamsModel> QueryParams { get; set; }
        public string ReportName { get; set; }
    }

    public class QueryParamsModel
    {
        public int DataType { get; set; }
        public int DecData { get; set; }
        public int IntData { get; set; }
        public string Name { get; set; }
        public string StrData { get; set; }
    }


}
