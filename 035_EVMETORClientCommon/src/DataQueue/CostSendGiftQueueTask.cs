/*
 * Runs gift-sending callbacks one at a time on a background thread, so callers of AddQueue return
 * without waiting for them. AddQueue enqueues an item under a static lock and starts a worker only
 * when the running flag is clear. DoWork drains the queue, calling each item's FunAction with the
 * item's own five values and logging any exception. It then takes the same lock and either starts
 * a fresh worker for late arrivals or clears the flag. Current hands out one shared instance
 * through Singleton.
 */
using EVMETOR.Middleware.Models.Pos;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Linq;

using EVMETOR.Core;

namespace EVMETOR.Client.Common.DataQueue
{
    public class CostSendGiftQueueTask
    {
        /// <summary>
        /// 立即执行和队列执行区分
        /// </summary>
        string Is_ImmediatelyExecute { get; set; }



        /// <summary>
        /// Items wait here in arrival order until the worker dequeues them.
        /// </summary>
        private ConcurrentQueue<QueueInvokeItem> _currentInvokeQueue = new ConcurrentQueue<QueueInvokeItem>();
        private Thread _workThread = null;
        /// <summary>
        /// True from the moment a worker is started until a worker finds the queue empty under the
        /// lock; read and written only under _lock, so AddQueue does not start a second worker
        /// while one is draining.
        /// </summary>
        private bool _threadlockState = false;
        /// <summary>
        /// Static, so every instance of this class shares one lock.
        /// </summary>
        private static object _lock = new object();
        /// <summary>
        /// 加入队列
        /// </summary>
        /// <param name="item"></param>
        public void AddQueue(QueueInvokeItem item)
        {
            lock (_lock)
            {
                try
                {
                    _currentInvokeQueue.Enqueue(item);
                    // Testing and setting the flag inside the lock DoWork uses to clear it means
                    // an item added just as a worker finishes is either caught by that worker's
                    // final check or starts a new worker here.
                    if (!_threadlockState)
                    {
                        _threadlockState = true;
                        _workThread = new Thread(DoWork);
                        // A background thread does not keep the process alive when the application
                        // exits.
                        _workThread.IsBackground = true;
                        _workThread.Start();

                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged and not rethrown, so the caller never sees an exception
                    // from queuing.
                    Middleware.Logger.Error(ex, true);

                }
            }
        }
        /// <summary>
        /// Worker body: loops while items remain, then hands off or stops under the lock.
        /// </summary>
        private void DoWork()
        {
            do
            {
                QueueInvokeItem item = null;
                bool hasTryQueryQueue_Result = false;
                lock (_lock)
                {
                    hasTryQueryQueue_Result = _currentInvokeQueue.TryDequeue(out item);
                }
                if (hasTryQueryQueue_Result)
                {
                    if (item != null)
                    {
                        // Items without a callback are dequeued and dropped.
                        if (item.FunAction != null)
                        {
                            try
                            {
                                item.FunAction(item.RealCostAmount, item.DoType, item.Location, item.Order, item.CheckOut);
                            }
                            catch (Exception ex)
                            {
                                // One failing callback is logged and the loop moves on, so later
                                // items still run.
                                Middleware.Logger.Error(ex, true);
                            }
                        }
                    }
                }
            }
            while (_currentInvokeQueue.Count > 0);
            lock
                (_lock)
            {
                // Items that arrived after the loop ended get a new worker here; otherwise clearing
                // the flag lets the next AddQueue start a new worker.
                if (_currentInvokeQueue.Count > 0)
                {
                    _workThread = new Thread(DoWork);
                    _workThread.IsBackground = true;
                    _workThread.Start();
                }
                else
                    _threadlockState = false;
            }
        }
        /// <summary>
        /// Creates the shared instance on first access and returns the same one afterwards.
        /// </summary>
        public static CostSendGiftQueueTask Current
        {
            get
            {
                    if (Singleton<CostSendGiftQueueTask>.Instance == null)
                    Singleton<CostSendGiftQueueTask>.Instance =new CostSendGiftQueueTask();
                return Singleton<CostSendGiftQueueTask>.Instance;
            }
        }
    }
    /// <summary>
    /// Holds a callback plus the arguments DoWork passes to it, in the order RealCostAmount,
    /// DoType, Location, Order, CheckOut.
    /// </summary>
    public class QueueInvokeItem
    {
        /// <summary>
        /// 实际消费金额
        /// </summary>
        public string RealCostAmount { get; set; }
        public string DoType { get; set; }
        /// <summary>
        /// POS机上送位置
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// 订单数据
        /// </summary>
        public OrderMasterModel Order { get; set; }
        /// <summary>
        /// 收银数据
        /// </summary>
        public CheckoutMasterModel CheckOut { get; set; }
        /// <summary>
        /// Its parameter list matches the five properties above, in that order.
        /// </summary>
        public Action<string, string, string, OrderMasterModel, CheckoutMasterModel> FunAction { get; set; }
    }
}
