using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using System.Threading.Tasks;

namespace EVMETOR.Middleware.SaoMaManagement
{
    /// <summary>
    /// 双工服务的一个已连接客户端:回调按顺序在后台队列中发出,通道关闭或出错时通知管理者
    /// </summary>
    /// <typeparam name="TCallback">回调契约</typeparam>
    public abstract class CallbackClientBase<TCallback> : IDisposable where TCallback : class
    {
        private readonly BlockingCollection<Action<TCallback>> _callbackQueue = new BlockingCollection<Action<TCallback>>();
        private readonly TCallback _callback;
        private readonly IContextChannel _channel;

        /// <summary>
        /// 回调执行出错
        /// </summary>
        public event Action<Exception> TaskOnExceptionEvent;

        /// <summary>
        /// 客户端通道已关闭(参数为会话ID)
        /// </summary>
        public event Action<string> CallbackClosedEvent;

        /// <summary>
        /// 会话ID
        /// </summary>
        public string SessionId { get; private set; }

        protected CallbackClientBase(OperationContext currentOc)
        {
            SessionId = currentOc.SessionId;
            _callback = currentOc.GetCallbackChannel<TCallback>();
            _channel = currentOc.Channel;
            if (_channel != null)
            {
                _channel.Closed += Channel_Closed;
                _channel.Faulted += Channel_Closed;
            }
            Task.Factory.StartNew(ConsumeCallbacks, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// 将一次回调放入队列
        /// </summary>
        protected void CallbackProduce(Action<TCallback> callback)
        {
            if (!_callbackQueue.IsAddingCompleted)
            {
                _callbackQueue.Add(callback);
            }
        }

        private void ConsumeCallbacks()
        {
            foreach (Action<TCallback> callback in _callbackQueue.GetConsumingEnumerable())
            {
                try
                {
                    callback(_callback);
                }
                catch (Exception ex)
                {
                    Action<Exception> handler = TaskOnExceptionEvent;
                    if (handler != null)
                    {
                        handler(ex);
                    }
                }
            }
        }

        private void Channel_Closed(object sender, EventArgs e)
        {
            Action<string> handler = CallbackClosedEvent;
            if (handler != null)
            {
                handler(SessionId);
            }
        }

        public virtual void Dispose()
        {
            if (_channel != null)
            {
                _channel.Closed -= Channel_Closed;
                _channel.Faulted -= Channel_Closed;
            }
            _callbackQueue.CompleteAdding();
        }
    }
}
