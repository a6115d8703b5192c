/*
 * Serializable record of one item line in an offline return. It holds the item, quantity, money,
 * price, reason, operator and source bill number. Every member is a plain stored value except
 * SaleMoney, whose getter flips the sign of the stored amount.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder
{
    /**
     * 线下退货使用该类
     * */
    [Serializable]
    public class ReturnInfoData : BaseData
    {
        private long m_itemId;
        private string m_itemCode;
        private string m_itemName;
        private string m_saleFlag;
        private decimal m_quantity;
        private decimal m_saleMoney;
        private decimal m_salePrice;
        private string m_reason;
        private string m_operCode;
        private string m_operName;
        /// <summary>
        /// OperDate is a DateTime value, so it reads as DateTime.MinValue until set, while the
        /// string fields read as null.
        /// </summary>
        private DateTime m_operDate;
        private string m_sourceBillNo;

        /**
         * 下单退货数量
         * */
        public ReturnQtyType ReturnQtyType
        {
            get;
            set;
        }

        public ReturnInfoData()
        {
            // Empty statement; the constructor leaves every field at its default.
            ;
        }

        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        public string ItemCode
        {
            get { return m_itemCode; }
            set { m_itemCode = value; }
        }

        public string ItemName
        {
            get { return m_itemName; }
            set { m_itemName = value; }
        }

        public string SaleFlag
        {
            get { return m_saleFlag; }
            set { m_saleFlag = value; }
        }

        public decimal Quantity
        {
            get { return m_quantity; }
            set { m_quantity = value; }
        }

        public decimal SaleMoney
        {
            // The stored value is negated on every read, so setting 25.50 reads back as -25.50 and
            // setting -25.50 reads back as 25.50. Copying SaleMoney between objects by get then
            // set flips the sign each time.
            get { return m_saleMoney * -1; }
            set { m_saleMoney = value; }
        }

        public decimal SalePrice
        {
            // SalePrice is returned as stored, without SaleMoney's sign flip, so the two can read
            // with opposite signs.
            get { return m_salePrice; }
            set { m_salePrice = value; }
        }

        public string Reason
        {
            get { return m_reason; }
            set { m_reason = value; }
        }

        public string OperCode
        {
            get { return m_operCode; }
            set { m_operCode = value; }
        }

        public string OperName
        {
            get { return m_operName; }
            set { m_operName = value; }
        }

        public DateTime OperDate
        {
            get { return m_operDate; }
            set { m_operDate = value; }
        }

        public string SourceBillNo
        {
            get { return m_sourceBillNo; }
            set
            {
                m_sourceBillNo = value;
            }
        }

    }
}
