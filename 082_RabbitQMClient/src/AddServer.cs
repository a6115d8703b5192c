/*
 * Answers RPC requests arriving through a RabbitMQ SimpleRpcServer subscription. Each request body
 * is read as UTF-8 JSON holding a PushRpcEntity. Its RouteKey picks a registered RpcPushService,
 * and its Operation picks which BaseRpcPushProxy method to call. The outcome is returned as a
 * BaseRpcResponse serialized to UTF-8 JSON, so handler failures reach the caller as an error
 * message rather than as an exception. BaseRpcPushProxy must be assigned before requests arrive;
 * while it is null, each call is answered with an error that echoes the request body.
 */
using Newtonsoft.Json;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using RabbitMQ.Client.MessagePatterns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RabbitQMClient
{
    public class AddServer : SimpleRpcServer
    {

        /// <summary>
        /// Route-key table shared by every call; it stays null until BaseRpcPushProxy is set, and
        /// while null HandleSimpleCall only replies with an error.
        /// </summary>
        private Dictionary<string, RpcPushService> m_baserpcpushproxy;

        public AddServer(Subscription subscription)
            : base(subscription)
        {

        }

        /// <summary>
        /// 调用端调用方法后服务端需要处理的方法
        /// </summary>
        public Dictionary<string, RpcPushService> BaseRpcPushProxy
        {
            get { return m_baserpcpushproxy; }
            set { m_baserpcpushproxy = value; }
        }



        public override byte[] HandleSimpleCall(bool isRedelivered,
                                                IBasicProperties requestProperties,
                                                byte[] body,
                                                out IBasicProperties replyProperties)
        {
            // Status starts at -1 and ErrMessage empty, so any path that never gets a handler
            // result replies with -1.
            var strResponse = new BaseRpcResponse();
            RpcResult<object> result = null;
            replyProperties = null;
            if (m_baserpcpushproxy != null)
            {
                try
                {
                    PushRpcEntity entity = JsonConvert.DeserializeObject<PushRpcEntity>(Encoding.UTF8.GetString(body));
                    if (this.BaseRpcPushProxy.Keys.Contains(entity.RouteKey))
                    {
                        RpcPushService rps = this.BaseRpcPushProxy[entity.RouteKey];
                        // Param is an object-typed member filled by Json.NET, so it is turned back
                        // into a JSON string for the handler; a missing Param becomes the text
                        // "null".
                        string dataStr = JsonConvert.SerializeObject(entity.Param);
                        // An Operation value outside the four enum members matches no case and
                        // leaves result null.
                        switch (entity.Operation)
                        {
                            case OperationType.Add:
                                result = rps.pushService.Add(dataStr);
                                break;
                            case OperationType.Update:
                                result = rps.pushService.Update(dataStr);
                                break;
                            case OperationType.Delete:
                                result = rps.pushService.Delete(dataStr);
                                break;
                            case OperationType.All:
                                result = rps.pushService.All(dataStr);
                                break;
                        }
                        // Status becomes 1 whenever a handler returns an object, even one whose
                        // ErrMessage is set, such as the BaseRpcPushProxy defaults.
                        if (result != null)
                        {
                            strResponse.Status = 1;
                            strResponse.ErrMessage = result.ErrMessage;
                            strResponse.Data = result.Data;
                        }
                        else
                        {
                            strResponse.ErrMessage = string.Format("客户端未实现RouteKey[{0}]的操作[{1}]", entity.RouteKey, entity.Operation.ToString());
                        }
                    }
                    else
                    {
                        strResponse.ErrMessage = string.Format("客户端未实现RouteKey[{0}]", entity.RouteKey);
                    }
                }
                catch (Exception ex)
                {
                    // Malformed JSON, a body of JSON null (which gives a null entity) or a handler
                    // exception all end here, leaving Status at -1.
                    strResponse.ErrMessage = ex.Message;
                }
            }
            else
            {
                strResponse.ErrMessage = "未找到绑定处理【" + Encoding.UTF8.GetString(body) + "】的对象，请在pc端实现";

            }
            string msg = JsonConvert.SerializeObject(strResponse);
            return Encoding.UTF8.GetBytes(msg);
        }

        public override void ProcessRequest(BasicDeliverEventArgs evt)
        {
            base.ProcessRequest(evt);
        }
    }
}
