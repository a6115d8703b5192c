/*
 * Event data for a completed push: the push type as an int, the message text, and a FreshUI flag.
 */
using System;

namespace RabbitQMClient
{
    //推送返回实体
   public class RabbitClientArgs : EventArgs
    {
        
        public RabbitClientArgs()
        {
        }

        /// <summary>
        /// Holds a PushDataType value as a plain int, as PushService does.
        /// </summary>
        public int PushDataType { get; set; }

        /// <summary>
        /// [{"operation":0,"data":[{"strategyId":"1431","strategyCode":"00005","strategyName":"updatetest",
        /// "strategyType":138000,"startDate":"2017-12-25 01:01:00","endDate":"2018-12-25 01:01:00",
        /// "itemId":"7005","qty":3.0,"price":4.0}]},{"operation":0,"data":[{"strategyId":"1431",
        /// "strategyCode":"00005","strategyName":"updatetest","strategyType":138000,"startDate":"2017-12-25 01:01:00","endDate":"2018-12-25 01:01:00","itemId":"7008","qty":3.0,"price":5.0}]}]
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// FreshUI reads true unless something sets it to false.
        /// </summary>
        private bool m_freshui = true;


        public bool FreshUI { get { return m_freshui; } set { m_freshui = value; } }

    }
}
