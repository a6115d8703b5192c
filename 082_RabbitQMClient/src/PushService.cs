/*
 * Pairs a numeric push type with the BasePushProxy that handles it, either passed in directly or
 * created by reflection from a type name.
 */
using System;

namespace RabbitQMClient
{
    public class PushService
    {

        /// <summary>
        /// 服务注册（客户端继承基类）
        /// </summary>
        /// <param name="_pushDataType"></param>
        /// <param name="_pushService"></param>
        public PushService(int _pushDataType, BasePushProxy _pushService)
        {
            pushDataType = _pushDataType;
            pushService = _pushService;
        }

        /// <summary>
        /// 按类型名称注册服务
        /// </summary>
        /// <param name="_pushDataType"></param>
        /// <param name="pushServiceString"></param>
        public PushService(int _pushDataType, string pushServiceString)
        {
            try
            {
                pushDataType = _pushDataType;
                // With throwOnError and ignoreCase both true, Type.GetType throws when the name
                // cannot be resolved, and Activator.CreateInstance needs a public parameterless
                // constructor.
                object service = Activator.CreateInstance(Type.GetType(pushServiceString, true, true));
                // A type that is not a BasePushProxy leaves pushService null instead of throwing.
                pushService = service as BasePushProxy;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 订阅类型
        /// </summary>
        public int pushDataType { get; set; }

        /// <summary>
        /// 订阅推送服务
        /// </summary>
        internal BasePushProxy pushService { get; set; }
    }
}
