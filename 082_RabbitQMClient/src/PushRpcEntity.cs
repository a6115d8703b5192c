/*
 * Request body that AddServer deserializes: RouteKey selects the registered handler and is empty
 * unless the JSON sets it, Operation selects the method, and Param is that method's argument.
 */
using System;

namespace RabbitQMClient
{
    public class PushRpcEntity
    {
        string m_routeKey = string.Empty;
        public string RouteKey { get { return m_routeKey; } set { m_routeKey = value; } }
        public OperationType Operation { get; set; }
        public Object Param { get; set; }
    }
}
