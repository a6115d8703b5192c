/*
 * Processes queued database callbacks in sequence on a worker thread that AddQueue starts only
 * when none is running. The worker dequeues each item and invokes its Action with its Args and the
 * instance's MsSqlHelper, logging any exception and continuing. After each item it asks
 * HasPendingOrRelease whether to go on. That method, under the static _lock, is the only place the
 * running flag is cleared.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using EVMETOR.Core;
using EVMETOR.Core.Data;

namespace EVMETOR.DeliveryService.DataQueue
{
    public class MTDataBaseQueueTask
    {
        private static object _lock = new object();

        /// <summary>
        /// The null check and the assignment run under _lock, so only one instance is created.
        /// </summary>
        public static MTDataBaseQueueTask Current
        {
            get
            {
                lock (_lock)
                {
                    if (Singleton<MTDataBaseQueueTask>.Instance == null)
                        Singleton<MTDataBaseQueueTask>.Instance = new MTDataBaseQueueTask();
                    return Singleton<MTDataBaseQueueTask>.Instance;
                }
            }
        }
        private IDatabaseHelper _dataHelper;
        private Thread _workThread;
        private Boolean _threadlockState = false;
        private ConcurrentQueue<QueueInvokeItem> _currentInvokeQueue = new ConcurrentQueue<QueueInvokeItem>();

        public MTDataBaseQueueTask()
        {
            _dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
        }

        public void AddQueue(QueueInvokeItem item)
        {
            lock (_lock)
            {
                _currentInvokeQueue.Enqueue(item);
                if (!_threadlockState)//如果工作线程是休眠状态，则唤醒线程

                {
                    // For example, adding A to an idle queue sets the flag and starts a thread.
                    // Adding B while A runs only enqueues it, and B then runs after A on the same
                    // thread.
                    _threadlockState = true;
                    _workThread = new Thread(DequeueSyncToDb);
                    _workThread.IsBackground = true;
                    _workThread.Start();
                }
            }
        }

        private void DequeueSyncToDb()
        {
            do
            {
                QueueInvokeItem item = null;
                bool isSucess = false;
                lock (_lock)
                {
                    isSucess = _currentInvokeQueue.TryDequeue(out item);
                }
                if (isSucess && item != null && item.Action != null)
                {
                    try
                    {
                        item.Action(item.Args, _dataHelper);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(new Exception("美团订单处理异常：" + ex.Message + "-- 请求信息：" + item.Args), "MT");
                    }
                }
            } while (HasPendingOrRelease());
        }

        /// <summary>
        /// Returns true while items remain. Otherwise it clears _threadlockState and returns false
        /// in the same locked step, so an AddQueue call arriving afterwards sees the flag cleared
        /// and starts a new worker.
        /// </summary>
        private bool HasPendingOrRelease()
        {
            lock (_lock)
            {
                if (_currentInvokeQueue.Count > 0)
                    return true;
                _threadlockState = false;
                return false;
            }
        }
    }
}
