/*
 * Holds one pushed takeaway message: the takeaway platform type, the push order type and the
 * payload, which is kept as an unparsed string.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Push
{
    public class PushTakeawayOrder
    {
        private TakeawayType m_takeawayType;

        private TakeawaPushOrderType m_takeawaPushOrderType;

        private string m_data;

        /// <summary>
        /// The lowercase property names are public; renaming them changes every caller that uses
        /// them.
        /// </summary>
        public TakeawayType takeawayType
        {
            get { return m_takeawayType; }
            set { m_takeawayType = value; }
        }

        public TakeawaPushOrderType takeawaPushOrderType
        {
            get { return m_takeawaPushOrderType; }
            set { m_takeawaPushOrderType = value; }
        }

        public string data
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }
}
