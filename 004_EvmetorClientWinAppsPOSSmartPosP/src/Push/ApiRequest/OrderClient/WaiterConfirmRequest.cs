namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    /// <summary>
    /// 下单请求
    /// </summary>
    public class WaiterConfirmRequest : BaseApiRequest
    {
        /// <summary>
        /// type is a string code, "1" to "3" as listed in its summary.
        /// </summary>
        public WaiterConfirmRequest() { }

        /// <summary>
        /// 操作类型
        /// 1普通催单 2紧急催单 3上菜完成
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 桌台编码
        /// </summary>
        public string tableno { get; set; }

        /// <summary>
        /// 操作员编码
        /// </summary>
        public string empno { get; set; }

        /// <summary>
        /// 补充备注信息
        /// </summary>
        public string memo { get; set; }
    }
}
