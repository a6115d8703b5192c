/*
 * Holds a sales person's id, code, name and a sale amount; unlike the other models here it has no
 * base class, and all values are stored as given with no checks.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SaleMan
{
    [Serializable]
    public class SaleManData
    {
        private long m_saleManId;
        private string m_saleManCode;
        private string m_saleManName;
        private decimal m_saleAmount;

        public SaleManData()
        {
        }

        public long SaleManId
        {
            get { return m_saleManId; }
            set { m_saleManId = value; }
        }

        public string SaleManCode
        {
            get { return m_saleManCode; }
            set { m_saleManCode = value; }
        }

        public string SaleManName
        {
            get { return m_saleManName; }
            set { m_saleManName = value; }
        }

        /// <summary>
        /// A decimal starting at 0; nothing in this class adds to it.
        /// </summary>
        public decimal SaleAmount
        {
            get { return m_saleAmount; }
            set { m_saleAmount = value; }
        }
    }
}
