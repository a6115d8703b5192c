namespace Evmetor.Client.WinApps.POS.SysBase.Base
{
    /// <summary>
    /// 窗口处理器基类：持有窗口(Face)、窗口数据(Bean)与业务代理(Proxy)
    /// </summary>
    public class FrmBaseProcessor<TFace, TBean, TProxy> where TBean : FrmBaseBean
    {
        /// <summary>
        /// 处理的窗口
        /// </summary>
        public TFace Face { get; set; }

        /// <summary>
        /// 窗口数据
        /// </summary>
        public TBean Bean { get; set; }

        /// <summary>
        /// 业务代理
        /// </summary>
        public TProxy Proxy { get; set; }
    }
}
