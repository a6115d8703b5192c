/*
 * Pairs a server push type with its payload; Data is typed object, so code reading it has to cast
 * it before use.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Push
{
    public class ServerOrder
    {
        private PushServerOrderType m_pushServerOrderType;

        private object m_data;

        public PushServerOrderType PushServerOrderType
        {
            get { return m_pushServerOrderType; }
            set { m_pushServerOrderType = value; }
        }

        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }
}
