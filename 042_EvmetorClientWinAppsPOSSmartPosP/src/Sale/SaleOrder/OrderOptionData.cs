/*
 * Serializable pair of order option flags held as strings with no default, so both read as null
 * until assigned. Nothing here limits which string values they hold.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder
{
    [Serializable]
    public class OrderOptionData
    {
        private string m_isTakeAway;
        private string m_isPrintKitBill;

        public OrderOptionData() 
        {
        }

        public string IsTakeAway
        {
            get
            {
                return m_isTakeAway;
            }
            set
            {
                m_isTakeAway = value;
            }
        }

        public string IsPrintKitBill
        {
            get
            {
                return m_isPrintKitBill;
            }
            set
            {
                m_isPrintKitBill = value;
            }
        }
    }

}
