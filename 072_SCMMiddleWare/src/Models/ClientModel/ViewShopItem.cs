/*
 * Holds the view of one shop for the client, including its connection string. Conn and
 * SqlConnectionClient are rebuilt from Connection on every read and are skipped by JSON. Both are
 * null when Connection is null or empty. ViewState starts as Validating.
 */
using System.Data.SqlClient;using Newtonsoft.Json;

namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// Shop View 对象
    /// </summary>
    public class ViewShopItem
    {
        public ViewShopItem()
        {
            ViewState = ViewDatabaseState.Validating;
        }
        public string RalvibexId{get;set;}
        public string ShopNo{get;set;}
        public string ShopId{get;set;}
        public string ShopName { get; set; }
        public string ShopAddress{get;set;}
        public string ProductCode{get;set;} 
        public string InviteCode{get;set;}
        public string Connection { get; set; }
        [JsonIgnore]
        public SqlConnectionStringBuilder Conn
        {
            get
            {
                if (!string.IsNullOrEmpty(Connection))
                {
                    // A new builder is parsed on each read, so changes made to it do not alter
                    // Connection.
                    return new SqlConnectionStringBuilder(Connection);
                }

                return null;
            }
        }
        [JsonIgnore]
        public SqlConnection SqlConnectionClient 
        {
            get
            {
                if (!string.IsNullOrEmpty(Connection))
                {
                    // Each read creates a new, unopened SqlConnection, which the caller owns and
                    // must dispose.
                    return new SqlConnection(Connection);
                }

                return null;
            }
        }
        public string QrcSrc { get; set; }
        public string QrcExpiredTime { get; set; }
        public string ExpiredTime { get; set; }
        public int WeiXinUserLimitCount { get; set; }
        /// <summary>
        /// WCF地址
        /// </summary>
        public string RemotingAddress { get; set; }
        public ViewDatabaseState ViewState { get; set; }
    }
    /// <summary>
    /// Validating is 0, the default value and also the one the constructor sets.
    /// </summary>
    public enum ViewDatabaseState
    {
        Validating = 0,
        Normal = 1,
        Error = 2,
    }
}
