/*
 * Holds the stock query result: the warehouses available for selection and the stock rows for a
 * branch, filled by JSON deserialization from the ObjectData field of the stock response.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Stock
{
    /// <summary>
    /// 库存查询数据类
    /// </summary>
    public class StockQueryData
    {
        public List<WareHouse> WareHouseList { get; set; }
        public List<StockData> StockData { get; set; }
    }

    public class WareHouse
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    public class StockData
    {
        public long Id { get; set; }
        public string MaterialName { get; set; }
        public decimal StockQty { get; set; }
        /// <summary>
        /// Defaults to true, so a row counts as printable unless the JSON payload sets this to
        /// false.
        /// </summary>
        public bool IsPrint { get; set; } = true;
    }
}
