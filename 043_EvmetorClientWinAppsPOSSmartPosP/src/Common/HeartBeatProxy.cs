/*
 * Sends a periodic store heartbeat to the scan-code server from a timer owned by a single lazily
 * created instance. Start replaces any running timer and Stop disposes it.
 */
using System;
using System.Threading;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
    /// <summary>
    /// 心跳定时管理类
    /// </summary>
    public sealed class HeartBeatProxy
    {
        static Timer _timer = null;//定时心跳Timer
        static readonly string _requestHeartBeat = SysConfig.GetKeyValue("RequestHeartBeat");//请求心跳时间

        private HeartBeatProxy()
        {
        }

        /// <summary>
        /// 实例化入口
        /// </summary>
        public static HeartBeatProxy Instance
        {
            get { return lazy.Value; }
        }

        /// <summary>
        /// 开启心跳
        /// </summary>
        public void Start()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
            int _time;
            int.TryParse(_requestHeartBeat, out _time);
            // A missing, non-numeric or non-positive setting falls back to 60 seconds, and the
            // first beat is sent immediately.
            _time = _time <= 0 ? 60 : _time;
            _timer = new Timer(ShopAlive, null, 0, _time * 1000);
        }

        /// <summary>
        /// 关闭心跳
        /// </summary>
        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        /// <summary>
        /// 门店心跳
        /// </summary>
        /// <param name="state"></param>
        void ShopAlive(object state)
        {
            try
            {
                var _shopAliveURL = SysConfig.SetScanCodeUrl(SysConfig.SCAN_SHOPALIVE);
                var _requestData = new JObject();
                // The payload is the system version and the logged-in operator code; the response
                // is ignored.
                _requestData["Version"] = SysEnvironment.SysVersionsNo;
                _requestData["OperCode"] = SysEnvironment.LoginData.OperatorData.UserCode;
                SysHttpHelper.HttpPost<object>(_shopAliveURL, _requestData);

            }
            catch (Exception ex)
            {
                // Any failure, including one from reading the login data, is logged under the Http
                // category, and the next tick tries again.
                GLog.Instance.WriteLog(string.Format("ShopAlive错误:{0}", ex.Message), GLogEnum.Http);
            }
        }

        static readonly Lazy<HeartBeatProxy> lazy = new Lazy<HeartBeatProxy>(() => new HeartBeatProxy());
    }
}
