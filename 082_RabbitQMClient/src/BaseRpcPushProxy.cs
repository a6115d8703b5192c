/*
 * Base class for RPC handlers that AddServer calls with the request Param as a JSON string. Add,
 * Update and Delete default to returning a result that carries an error message, while All must be
 * overridden.
 */
using Newtonsoft.Json;
using System;

namespace RabbitQMClient
{
    public abstract class BaseRpcPushProxy
    {

        public static EventHandler<RpcRabbitClientArgs> CompleteEvent;


        public virtual RpcResult<Object> Add(string _data) { return new RpcResult<object> { ErrMessage = "调用到父类新增，pc客户端需要实现相关方法" }; }

        public virtual RpcResult<Object> Update(string _data) { return new RpcResult<object> { ErrMessage = "调用到父类修改，pc客户端需要实现相关方法" }; }

        public virtual RpcResult<Object> Delete(string _data) { return new RpcResult<object> { ErrMessage = "调用到父类删除，pc客户端需要实现相关方法" }; }

        public abstract RpcResult<Object> All(string _data);


    }
}
