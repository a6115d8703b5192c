/*
 * Holds the query conditions for order channels, extending BaseQuery with a name, a type and a
 * boolean named IsQueryFrontUndisplay.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.OrderChannel
{
    [Serializable]
    public class OrderChannelQuery : Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase.BaseQuery
    {
        private string m_name;
        private byte m_type;
        private bool m_isQueryFrontUndisplay;

        public OrderChannelQuery()
            : base()
        { }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Type is a byte here but an int in OrderChannelData. It starts at 0, just as the boolean
        /// starts at false.
        /// </summary>
        public byte Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        public bool IsQueryFrontUndisplay
        {
            get { return m_isQueryFrontUndisplay; }
            set { m_isQueryFrontUndisplay = value; }
        }
    }
}
