/*
 * Carries a download reply: a total and a count as ints, plus two untyped payloads.
 * PartialEntityList and model are plain objects, so readers must cast them to the type they
 * expect.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.DataExchange
{
    using System.Runtime.CompilerServices;

    public class DownRespon
    {
        /// <summary>
        /// Total and Count are stored independently, and nothing checks that Count stays within
        /// Total.
        /// </summary>
        private int m_total;
        private int m_count;
        private object m_partialEntityList;
        private object m_model;

        public DownRespon()
        {
        }

        public int Total
        {
            get
            {
                return this.m_total;
            }
            set
            {
                this.m_total = value;
            }
        }

        public int Count
        {
            get
            {
                return this.m_count;
            }
            set
            {
                this.m_count = value;
            }
        }

        public object PartialEntityList
        {
            get
            {
                return this.m_partialEntityList;
            }
            set
            {
                this.m_partialEntityList = value;
            }
        }

        /// <summary>
        /// Unlike the other properties this one has a lower-case name, and callers must refer to it
        /// exactly as model.
        /// </summary>
        public object model
        {
            get
            {
                return this.m_model;
            }
            set
            {
                this.m_model = value;
            }
        }
    }
}
