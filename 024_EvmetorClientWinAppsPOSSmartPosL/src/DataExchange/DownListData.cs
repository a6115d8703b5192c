/*
 * Describes one download job: a data name, a URL, the table name to save into, and a start id with
 * a request count. It only stores these values; nothing here performs a request or advances
 * StartId.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.DataExchange
{
    using System.Runtime.CompilerServices;

    public class DownListData
    {
        private string m_dataName;
        private string m_url;
        private string m_saveTablename;
        /// <summary>
        /// New instances start with StartId 1 and RequestCount 5000 from these initializers. A
        /// caller that moves through the data must update StartId itself.
        /// </summary>
        private int m_startId = 1;
        private int m_requestCount = 5000;

        public DownListData()
        {
        }


        public string DataName
        {
            get
            {
                return this.m_dataName;
            }
            set
            {
                this.m_dataName = value;
            }
        }

        public string Url
        {
            get
            {
                return this.m_url;
            }
            set
            {
                this.m_url = value;
            }
        }

        public int StartId
        {
            get
            {
                return this.m_startId;
            }
            set
            {
                this.m_startId = value;
            }
        }

        public int RequestCount
        {
            get
            {
                return this.m_requestCount;
            }
            set
            {
                this.m_requestCount = value;
            }
        }

        public string SaveTablename
        {
            get
            {
                return this.m_saveTablename;
            }
            set
            {
                this.m_saveTablename = value;
            }
        }
    }
}
