/*
 * Extends the push client settings with a second table mapping route keys to RPC handlers, the
 * same kind of map AddServer looks up by RouteKey.
 */
using RabbitMQ.Client.MessagePatterns;
using System.Collections.Generic;

namespace RabbitQMClient
{
    public class RabbitRpcClientConfig : RabbitClientConfig
    {

        Dictionary<string, RpcPushService> m_dicConfigRpc;

        public Dictionary<string, RpcPushService> DicConfigRpc { get { return m_dicConfigRpc; } set { m_dicConfigRpc = value; } }


    }
}
