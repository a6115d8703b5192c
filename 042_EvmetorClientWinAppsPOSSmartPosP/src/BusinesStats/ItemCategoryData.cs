/*
 * Carries one category's figures for a report: its id, name, sale amount, paid amount and a flag,
 * all stored as set, with nothing derived.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BusinesStats
{
    public class ItemCategoryData
    {
        public string SubdName { get; set; }
        public long SubdId { get; set; }
        public decimal SaleMoney { get; set; }
        /// <summary>
        /// 是否本门店
        /// </summary>
        public bool IsPremium { get; set; }
        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal RealPayAmt { get; set; }
    }
}
