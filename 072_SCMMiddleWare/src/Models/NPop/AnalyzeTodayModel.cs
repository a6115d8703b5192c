/*
 * Today's headline figures for sales, purchases, stock and members. Quantities and counts are
 * decimal while amounts are double, so arithmetic that mixes them needs an explicit conversion.
 */
namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzeTodayModel
    {
        public decimal SaleQty { get; set; }
        public double SaleAmt { get; set; }
        public decimal PurQty { get; set; }
        public double PurAmt { get; set; }
        /// <summary>
        /// 今日库存数量
        /// </summary>
        public decimal StockQty { get; set; }
        /// <summary>
        ///今日库存额
        /// </summary>
        public double StockAmt { get; set; }
        /// <summary>
        ///今日新增会员数
        /// </summary>
        public decimal VipAddCount { get; set; }
        /// <summary>
        ///今日会员卡消费额
        /// </summary>
        public double VipPayAmt { get; set; }
    }
}
