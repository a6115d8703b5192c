/*
 * Bundles sort strings, page index and size, a row count, an all-data switch, a result DataTable
 * and named decimal totals as plain settable properties, with no logic.
 */
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// 分页数据实体
    /// </summary>
    public class PagingDataModel
    {
        public string DefaultOrder { get; set; }
        public string CustomOrder { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int RowCount { get; set; }
        public bool GeAllData { get; set; }
        public DataTable ResultDt { get; set; }
        public Dictionary<string, decimal> DicSum { get; set; }
    }
}
