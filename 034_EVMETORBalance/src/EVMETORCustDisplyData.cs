/*
 * Carries display-screen data as plain settable properties with no logic; the change amount is
 * stored, not computed from the paid and due amounts.
 */
namespace EVMETOR.Balance
{
    /// <summary>
    /// 展示屏数据
    /// </summary>
    public class EVMETORCustDisplyData
    {
        public string _msg { get; set; }
        /// <summary>
        /// 实收
        /// </summary>
        public decimal _payAmt { get; set; }
        /// <summary>
        /// 应收
        /// </summary>
        public decimal _totAmt { get; set; }
        /// <summary>
        /// 找零
        /// </summary>
        public decimal _chgAmt { get; set; }
        /// <summary>
        /// Item fields hold one item only; the class has no collection of items.
        /// </summary>
        public string _itemName { get; set; }
        public decimal _itemPrice { get; set; }
        public decimal _itemSaleMoney { get; set; }
        public int _itemType { get; set; }
        public int _itemQty { get; set; }
        public string _itemUnit { get; set; }
    }
}
