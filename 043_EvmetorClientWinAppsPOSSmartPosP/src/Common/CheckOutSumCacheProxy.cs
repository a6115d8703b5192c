using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
    /// <summary>
    /// 线上结账订单缓存管理:推送来的结账请求入队,由一个后台线程逐个结账
    /// (外卖平台单走微外卖代理,其余走扫码点餐代理),与 ConfirmCacheProxy 的下单队列同样处理。
    /// </summary>
    public sealed class CheckOutSumCacheProxy
    {
        private static readonly Lazy<CheckOutSumCacheProxy> _lazy = new Lazy<CheckOutSumCacheProxy>(() => new CheckOutSumCacheProxy());

        static readonly RpcPushWct4Proxy _wct4Proxy = new RpcPushWct4Proxy();//扫码点餐结账代理类
        static readonly RpcPushWwm4Proxy _wwm4Proxy = new RpcPushWwm4Proxy();//微外卖结账代理类
        //缓存队列
        static ConcurrentQueue<CheckOutSumBillRequest> _billQueue = new ConcurrentQueue<CheckOutSumBillRequest>();

        private CheckOutSumCacheProxy()
        {
            StartDequeue();
        }

        public static CheckOutSumCacheProxy Instance
        {
            get { return _lazy.Value; }
        }

        public void OrderEnqueue(CheckOutSumBillRequest checkOutSumBillRequest)
        {
            if (checkOutSumBillRequest != null)
            {
                _billQueue.Enqueue(checkOutSumBillRequest);
            }
        }

        /// <summary>
        ///     订单出队列
        /// </summary>
        void StartDequeue()
        {
            Task.Factory.StartNew(() =>
            {
                CheckOutSumBillRequest _cacheData = null;
                while (true)
                {
                    try
                    {
                        if (!_billQueue.IsEmpty)
                        {
                            if (_billQueue.TryDequeue(out _cacheData) && _cacheData != null)
                            {
                                CheckOutSum(_cacheData);
                            }
                            Thread.Sleep(100);
                        }
                        else
                        {
                            Thread.Sleep(5000);
                        }
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog("结账缓存轮询Dequeue失败:" + ex.Message, GLogEnum.Error);
                        Thread.Sleep(5000);
                    }
                }
            }, TaskCreationOptions.LongRunning);
        }

        public void CheckOutSum(CheckOutSumBillRequest _cacheData)
        {
            if (_cacheData.FromType == OrderFromType.FOODPLATFROM)
            {
                _wwm4Proxy.CheckOutSum(_cacheData);
            }
            else
            {
                _wct4Proxy.CheckOutSum(_cacheData);
            }
        }
    }
}
