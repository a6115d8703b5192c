using EVMETOR.Client.Common;

namespace EVMETOR.KBOrderServices
{
    /// <summary>
    /// The Koubei order settings of this till: the branch and client type come from the till's
    /// settings (ClientConfig); the shop, operator and test flag are set by the start.
    /// </summary>
    public class KBOrderConfig
    {
        private static KBOrderConfig _current;

        public static KBOrderConfig Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new KBOrderConfig
                    {
                        BranchNo = ClientConfig.Current.BranchNo,
                        ClientType = ClientConfig.Current.ClientType
                    };
                }
                return _current;
            }
        }

        public bool IsTest { get; set; }

        public string ShopId { get; set; }

        public string BranchNo { get; set; }

        /// <summary>
        /// "0" single till (SQLite), else the branch PostgreSQL.
        /// </summary>
        public string ClientType { get; set; }

        public string OperId { get; set; }
    }
}
