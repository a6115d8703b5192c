/*
 * Serializes database work onto a single background thread that is started on demand and ends when
 * the queue runs dry. Callers hand QueueInvokeItem objects to AddQueue, which never waits on the
 * work itself. The worker dequeues each item and calls its Action with Args and the one
 * MsSqlHelper built in the constructor from AppSetting.ConnectionString. Both methods take the
 * class's static _lock around queue and flag changes.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using EVMETOR.Core;
using EVMETOR.Core.Data;

namespace EVMETOR.DeliveryService.DataQueue
{
    public class ElmRefundDataBaseQueueTask
    {
        private static object _lock = new object();

        /// <summary>
        /// The null check and the assignment run under _lock, so only one instance is created.
        /// </summary>
        public static ElmRefundDataBaseQueueTask Current
        {
            get
            {
                lock (_lock)
                {
                    if (Singleton<ElmRefundDataBaseQueueTask>.Instance == null)
                        Singleton<ElmRefundDataBaseQueueTask>.Instance = new ElmRefundDataBaseQueueTask();
                    return Singleton<ElmRefundDataBaseQueueTask>.Instance;
                }
            }
        }
        private IDatabaseHelper _dataHelper;
        private Thread _workThread;
        private Boolean _threadlockState = false;
        private ConcurrentQueue<QueueInvokeItem> _currentInvokeQueue = new ConcurrentQueue<QueueInvokeItem>();

        public ElmRefundDataBaseQueueTask()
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
                    _threadlockState = true;
                    _workThread = new Thread(DequeueSyncToDb);
                    // Background threads do not keep the process alive, so items still queued at
                    // shutdown are not run.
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
                // An item that is null or has no Action is dequeued and dropped without logging.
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
                lock (_lock)
                {
                    // This is checked under the same lock AddQueue holds. An item added while the
                    // last action ran makes Count 1 here, so the loop runs again instead of
                    // exiting and leaving that item unprocessed.
                    if (_currentInvokeQueue.Count == 0)
                    {
                        _threadlockState = false;
                        return;
                    }
                }
            } while (true);
        }
    }
}
