/*
 * Holds one opening period as begin and end strings with no parsing or checks; TakeawayStoreInfo
 * and TakeawayDeliveryRange reuse it for store business hours and delivery hours.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Takeaway
{
    public class TakeawayBusinessTime
    {
        public TakeawayBusinessTime()
        {
            
        }

        private string m_beginTime;

        /// <summary>
        /// 营业开始时间
        /// </summary>
        public string beginTime
        {
            get { return m_beginTime; }
            set { m_beginTime = value; }
        }


        private string m_endTime;

        /// <summary>
        /// 营业结束时间
        /// </summary>
        public string endTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

    }
}
