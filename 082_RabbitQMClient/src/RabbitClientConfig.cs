/*
 * Connection and routing settings for the push client: the broker host and credentials, the
 * tenant, branch and client codes, the queue name, and a table of push handlers.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RabbitQMClient
{
    public class RabbitClientConfig
    {
        string _hostName;
        string _wserName;
        string _password;
        string _tenantId;
        string _branchId;
        string _clientCode;
        string _queryName;

        Dictionary<string, PushService> _dicConfig;


        public string HostName { get { return _hostName; } set { _hostName = value; } }
        /// <summary>
        /// UserName and Password are marked JsonIgnore, so serializing this config with Json.NET
        /// leaves the credentials out while the other settings are still written.
        /// </summary>
        [JsonIgnoreAttribute]
        public string UserName { get { return _wserName; } set { _wserName = value; } }
        [JsonIgnoreAttribute]
        public string Password { get { return _password; } set { _password = value; } }
        public string TenantId { get { return _tenantId; } set { _tenantId = value; } }
        public string BranchId { get { return _branchId; } set { _branchId = value; } }
        public string ClientCode { get { return _clientCode; } set { _clientCode = value; } }
        public string QueryName { get { return _queryName; } set { _queryName = value; } }

        /// <summary>
        /// Maps a string key, such as the one registered in the test start-up, to its PushService;
        /// it stays null until assigned.
        /// </summary>
        public Dictionary<string, PushService> DicConfig { get { return _dicConfig; } set { _dicConfig = value; } }

    }
}
