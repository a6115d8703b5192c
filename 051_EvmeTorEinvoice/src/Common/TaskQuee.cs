using System;
using System.Collections.Generic;
using System.Threading;

namespace EvmeTor.Einvoice.Common
{
    /// <summary>
    /// Background queue of GCommonFunc's invoice uploads: Add returns at once; a worker thread
    /// hands everything queued so far to the handler as one batch, one batch at a time.
    /// </summary>
    public class TaskQuee<T>
    {
        private readonly Action<T[]> _handler;
        private readonly Queue<T> _items = new Queue<T>();
        private bool _running;

        public TaskQuee(Action<T[]> handler)
        {
            _handler = handler;
        }

        public void Add(T item)
        {
            lock (_items)
            {
                _items.Enqueue(item);
                if (_running)
                    return;
                _running = true;
            }
            new Thread(Run) { IsBackground = true }.Start();
        }

        private void Run()
        {
            while (true)
            {
                T[] batch;
                lock (_items)
                {
                    if (_items.Count == 0)
                    {
                        _running = false;
                        return;
                    }
                    batch = _items.ToArray();
                    _items.Clear();
                }
                try
                {
                    _handler(batch);
                }
                catch (Exception ex)
                {
                    ELogger.Error("上传队列异常", ex);
                }
            }
        }
    }
}
