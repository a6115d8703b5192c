/*
 * Feeds pending pay-after-meal order confirmations into one in-memory queue and processes them on
 * a single background task. A timer refills the queue only while it is empty, from two sources:
 * the scan-code cache endpoint and local pending table orders from the sale-order store. The
 * consumer takes one item at a time and hands it to RpcPushWct4Proxy.HandlerLocalConfirm, and
 * OrderEnqueue lets callers push an order directly. Start must run before anything is processed,
 * because it also launches the consumer. The timer, queue and consumer flag are static and shared
 * by the single instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
    /// <summary>
    /// 待结账订单下单缓存管理
    /// </summary>
    public sealed class ConfirmCacheProxy
    {
        /// <summary>
        /// Lazy creates one instance, thread-safely, on the first access to Instance.
        /// </summary>
        private static readonly Lazy<ConfirmCacheProxy> _lazy = new Lazy<ConfirmCacheProxy>(() => new ConfirmCacheProxy());

        private ConfirmCacheProxy()
        {
        }

        public static ConfirmCacheProxy Instance
        {
            get { return _lazy.Value; }
        }

        static Timer _timer = null;

        /// <summary>
        /// The interval in seconds is read once, when the type loads; Start applies the fallback
        /// value.
        /// </summary>
        static readonly string _requestConfirmCache = SysConfig.GetKeyValue("RequestConfirmCache");//请求下单缓存间隔时间

        static readonly RpcPushWct4Proxy _wct4Proxy = new RpcPushWct4Proxy();//下单代理类
        static readonly SaleOrderProxy _saleOrderProxy = new SaleOrderProxy();//单据代理类
        //缓存队列
        static ConcurrentQueue<ConfirmBillRequest> _billQueue = new ConcurrentQueue<ConfirmBillRequest>();
        //出队线程是否已启动
        static int _dequeueStarted = 0;

        /// <summary>
        ///     开始缓存轮询
        /// </summary>
        public void Start()
        {
            //缓存订单
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }

            int _time;
            int.TryParse(_requestConfirmCache, out _time);
            // A missing or non-numeric setting leaves 0 after TryParse, so that case and negatives
            // both fall back to 30 seconds. For example, "45" gives a 45000 ms period.
            _time = _time <= 0 ? 30 : _time;
            // A due time of 0 runs the first refill immediately, and disposing the old timer first
            // ensures only one timer ticks.
            _timer = new Timer(Enqueue, null, 0, _time * 1000);
            // Only the first call launches the consumer; later calls return at once.
            StartDequeue();
        }

        /// <summary>
        ///     停止缓存轮询
        /// </summary>
        public void Stop()
        {
            // Stops only the refill timer; the consumer task keeps draining whatever is already
            // queued.
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        public void OrderEnqueue(ConfirmBillRequest confirmBillRequest)
        {
            try
            {
                // A null request is ignored without logging.
                if (confirmBillRequest != null)
                {
                    _billQueue.Enqueue(confirmBillRequest);
                    return;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("餐后支付订单[" + confirmBillRequest.Guid + "]入队列失败:" + ex.Message, GLogEnum.Error);
                //如果加入队列失败，并且更新表间订单队列成功
                if (ConfirmCacheProxy._saleOrderProxy.UpdateWctTablePendingOrderHandleStatus(confirmBillRequest.Guid, 0, ex.Message).Data)
                {
                    Confirm(confirmBillRequest);
                }
            }
        }

        #region Thread Queue

        /// <summary>
        ///     订单入队列-主要入口
        /// </summary>
        void Enqueue(object state)
        {
            try
            {
                // Refills only an empty queue, so a tick while earlier items still wait adds
                // nothing and does not queue the same orders twice.
                if (!_billQueue.IsEmpty)
                {
                    return;
                }
                //本地缓存的
                List<ConfirmBillRequest> _cacheConfirms = GetCache(0);
                if (_cacheConfirms != null && _cacheConfirms.Count > 0)
                {
                    _cacheConfirms.ForEach((_cacheData) =>
                    {
                        // Orders from the cache endpoint are flagged Loop = true. Local table
                        // orders get IsLocal = true and Loop = false, and HandlerLocalConfirm
                        // receives these flags.
                        _cacheData.Loop = true;
                        _billQueue.Enqueue(_cacheData);
                    });
                }
                //本地未处理表间订单
                List<ConfirmBillRequest> _localConfirms = GetLocalConfirmBills();
                if (_localConfirms != null && _localConfirms.Count > 0)
                {
                    _localConfirms.ForEach((_localData) =>
                    {
                        _billQueue.Enqueue(_localData);
                    });
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("下单缓存轮询Enqueue失败:" + ex.Message, GLogEnum.Error);
            }
        }

        /// <summary>
        /// 获取待入队的本地订单
        /// </summary>
        /// <returns></returns>
        List<ConfirmBillRequest> GetLocalConfirmBills()
        {
            List<ConfirmBillRequest> _localConfirms = new List<ConfirmBillRequest>();
            // Checks the count first and fetches the full list only when at least one pending
            // order exists.
            if (_saleOrderProxy.GetWctPendingOrderCount(null).Data > 0)
            {
                List<WctTablePendingOrder> pendingOrder = _saleOrderProxy.GetWctTablePendingOrders((string)null)?.Data;
                if (pendingOrder != null && pendingOrder.Count > 0)
                {
                    foreach (var m in pendingOrder)
                    {
                        DateTime tempTime = DateTime.Now;
                        // When CreateTime does not parse, TryParse sets tempTime to
                        // DateTime.MinValue, so such orders are skipped as too old.
                        DateTime.TryParse(m.CreateTime, out tempTime);
                        // Orders created more than 24 hours ago are dropped; at 12:00, one created
                        // at 11:00 the previous day is skipped.
                        if (tempTime.CompareTo(DateTime.Now.AddHours(-24)) < 0)
                        {
                            continue;
                        }
                        ConfirmBillRequest orderDto = new ConfirmBillRequest
                        {
                            tenantid = m.TenantId,
                            branchid = m.BranchId,
                            Guid = m.Guid,
                            IsLocal = true,
                            Loop = false
                        };
                        _localConfirms.Add(orderDto);
                    }
                }
            }

            return _localConfirms;
        }

        #endregion Thread Queue

        #region Task Dequeue

        /// <summary>
        ///     订单出队列
        /// </summary>
        void StartDequeue()
        {
            // Exchange returns the previous flag, so exactly one caller sees 0 and starts the
            // loop.
            if (Interlocked.Exchange(ref _dequeueStarted, 1) == 1)
            {
                return;
            }
            Task.Factory.StartNew(() =>
            {
                ConfirmBillRequest _cacheData = null;
                // The loop never ends, so the task runs for the rest of the process.
                while (true)
                {
                    try
                    {
                        if (!_billQueue.IsEmpty)
                        {
                            if (_billQueue.TryDequeue(out _cacheData) && _cacheData != null)
                            {
                                Confirm(_cacheData);
                            }

                            // The 100 ms pause between items caps throughput at about ten
                            // confirmations a second, while an empty queue is polled every 5
                            // seconds.
                            Thread.Sleep(100);
                        }
                        else
                        {
                            Thread.Sleep(5000);
                        }
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog("下单缓存轮询Dequeue失败:" + ex.Message, GLogEnum.Error);
                        // After an error the loop waits 5 seconds and continues; the dequeued item
                        // that failed is not put back.
                        Thread.Sleep(5000);
                    }
                }
            });
        }

        #endregion Task Dequeue

        #region Worker

        /// <summary>
        ///     调用接口读取本地缓存
        /// </summary>
        public List<ConfirmBillRequest> GetCache(int pageSize = 0)
        {
            string _scanCodeCachURL = "";
            try
            {
                //请求推送缓存的订单
                _scanCodeCachURL = SysConfig.SetScanCodeUrl(SysConfig.SCAN_GETCONFIRMCACHE);
                var packet = new JObject();
                // The timer passes a Size of 0.
                packet["Size"] = pageSize;
                var _resConfirmCache = SysHttpHelper.HttpPost<JObject>(_scanCodeCachURL, packet);
                RpcResult<List<ConfirmBillRequest>> _resConfirmCacheResult = _wct4Proxy.ToResponseObject<List<ConfirmBillRequest>>(_resConfirmCache);
                // A non-blank error message or any exception yields null, which Enqueue treats as
                // nothing cached.
                if (!string.IsNullOrWhiteSpace(_resConfirmCacheResult.ErrMessage))
                {
                    return null;
                }

                return _resConfirmCacheResult.Data;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("请求" + _scanCodeCachURL + "失败:" + ex.Message, GLogEnum.Error);
                return null;
            }
        }

        public void Confirm(ConfirmBillRequest _cacheData)
        {
            // Runs synchronously and is called both by the consumer task and by the OrderEnqueue
            // fallback.
            _wct4Proxy.HandlerLocalConfirm(_cacheData);
        }

        #endregion Worker
    }
}
