/*
 * Holds an order's customer and delivery text as a serializable record. Each field starts as an
 * empty string, and each getter turns a stored null into an empty string, so readers never see
 * null even after null is assigned.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder
{
    [Serializable]
    public class OrderCustomerData
    {
        private String m_customerName = "";
        private String m_telephone = "";
        private String m_arriveAddress = "";
        private String m_arriveNote = "";
        private String m_sendName = "";

        public OrderCustomerData() { }
        public String CustomerName
        {
            // Setters keep null as given. Only reads map it to an empty string, so a serialized
            // copy can still carry null in the field.
            get { return m_customerName ?? ""; }
            set { m_customerName = value; }
        }

        public String Telephone
        {
            get { return m_telephone ?? ""; }
            set { m_telephone = value; }
        }

        public String ArriveAddress
        {
            get { return m_arriveAddress ?? ""; }
            set { m_arriveAddress = value; }
        }

        public String ArriveNote
        {
            get { return m_arriveNote ?? ""; }
            set { m_arriveNote = value; }
        }

        public String SendName
        {
            get { return m_sendName ?? ""; }
            set { m_sendName = value; }
        }
    }

}
