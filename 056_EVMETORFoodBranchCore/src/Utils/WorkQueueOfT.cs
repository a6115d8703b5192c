using System;
using System.Collections.Generic;
using System.Threading;

namespace EVMETOR.Food.Branch.Core.Utils
{
    /// <summary>
    /// 工作队列:入队的项目由后台线程按顺序交给UserWork事件处理
    /// </summary>
    public class WorkQueue<T>
    {
        private readonly Queue<T> _queue = new Queue<T>();
        private bool _running;

        /// <summary>
        /// 处理每个入队的项目
        /// </summary>
        public event UserWorkEventHandler<T> UserWork;

        public void EnqueueItem(T item)
        {
            lock (_queue)
            {
                _queue.Enqueue(item);
                if (_running) return;
                _running = true;
            }
            ThreadPool.QueueUserWorkItem(_ => Run());
        }

        private void Run()
        {
            while (true)
            {
                T item;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                    {
                        _running = false;
                        return;
                    }
                    item = _queue.Dequeue();
                }
                var handler = UserWork;
                if (handler != null)
                {
                    handler(this, new EnqueueEventArgs(item));
                }
            }
        }

        public class EnqueueEventArgs : EventArgs
        {
            public EnqueueEventArgs(T item)
            {
                this.Item = item;
            }

            public T Item { get; private set; }
        }
    }
}
