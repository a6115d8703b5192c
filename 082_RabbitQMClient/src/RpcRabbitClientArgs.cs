/*
 * Event data pairing a QueryType with an untyped parameter; this is the type that
 * BaseRpcPushProxy.CompleteEvent carries.
 */
using System;

namespace RabbitQMClient
{
   public class RpcRabbitClientArgs: EventArgs
    {
        public QueryType QueryType { get; set; }
        public Object Param { get; set; }
    }
}
