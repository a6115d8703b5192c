/*
 * Base class for push handlers. Handle parses a pushed JSON message into an operation plus a list
 * of JSON objects, then forwards the list to the subclass method for that operation. The caller's
 * RabbitClientArgs is passed through unchanged. Subclasses must supply add, update and delete,
 * while All does nothing unless it is overridden.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace RabbitQMClient
{
    public abstract class BasePushProxy
    {

        /// <summary>
        /// 返回true消息保留，false删除消息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="_rabbitClientArgs"></param>
        /// <returns></returns>
        public virtual bool Handle(string data, RabbitClientArgs _rabbitClientArgs = null)
        {
            try
            {
                PushEntity<JObject> push = JsonConvert.DeserializeObject<PushEntity<JObject>>(data);
                // A body of JSON null deserializes to null; it and a message without data are both
                // rejected with false, and nothing is logged.
                if (push == null)
                {
                    return false;
                }
                if (push.Data == null)
                {
                    return false;
                }
                // An empty Data list is still dispatched, and an Operation value matching no case
                // skips every branch yet still returns true.
                switch (push.Operation)
                {
                    case OperationType.Add:
                        AddItem(push.Data, _rabbitClientArgs);
                        break;
                    case OperationType.Update:
                        UpdateItem(push.Data, _rabbitClientArgs);
                        break;
                    case OperationType.Delete:
                        DeleteItem(push.Data, _rabbitClientArgs);
                        break;
                    case OperationType.All:
                        //demo的客户端需要重写All方法，不需要推送全部数据
                        All(push.Data, _rabbitClientArgs);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown by subclass handlers are caught here as well, so any handler
                // failure is logged with the raw message text and reported as false.
                string args = string.Format("推送业务处理失败!\n原因:{0}\n数据:{1}", ex.Message, data);
                GLog.Instance.WriteLog(args, GLogEnum.Error);
                return false;
            }
            return true;
        }




        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="items"></param>
        /// <param name="_rabbitClientArgs"></param>
        protected abstract void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs = null);


        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="items"></param>
        /// <param name="_rabbitClientArgs"></param>
        protected abstract void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs = null);


        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="items"></param>
        /// <param name="_rabbitClientArgs"></param>
        protected abstract void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs = null);

        /// <summary>
        /// 推送全部数据
        /// </summary>
        /// <param name="items"></param>
        /// <param name="_rabbitClientArgs"></param>
        protected virtual void All(List<JObject> items, RabbitClientArgs _rabbitClientArgs = null)
        {

        }
    }
}
