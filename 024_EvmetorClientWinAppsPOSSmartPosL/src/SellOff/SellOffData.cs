/*
 * Per-item data for returns from the sales floor: a product id and name, the quantity still
 * eligible for return and the quantity in stock. The properties read and write their fields
 * directly, so nothing here stops RemainQuantity from exceeding StockQuantity or going negative.
 * Both quantities start at zero and ItemName starts as null.
 */
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;


namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.SellOff
{
    public class SellOffData : BaseData
    {
        #region 成员变量

        private long m_itemId;                                              //商品Id          
        private string m_itemName;                                          //商品名称
        /// <summary>
        /// Tracked separately from StockQuantity; the two are set independently and never compared
        /// in this class.
        /// </summary>
        private decimal m_remainQuantity;                                   //可退数量
        private decimal m_stockQuantity;                                    //库存量

        #endregion

        #region 构造函数

        public SellOffData()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName
        {
            get { return m_itemName; }
            set { m_itemName = value; }
        }

        /// <summary>
        /// 可退数量
        /// </summary>
        public decimal RemainQuantity
        {
            get { return m_remainQuantity; }
            set { m_remainQuantity = value; }
        }

        /// <summary>
        /// 库存量
        /// </summary>
        public decimal StockQuantity
        {
            get { return m_stockQuantity; }
            set { m_stockQuantity = value; }
        }

        #endregion

    }
}
