using Dapper;
using Dapper.Contrib.Extensions;

namespace JalviNo.Dinner.WCT3.KZClientMiddleWare.Config
{
    /// <summary>
    /// 目前的自定义对接设置
    /// </summary>
    public class ThirdConfig
    {
        /// <summary>
        /// 绑定的格物扫码设备码
        /// </summary>
        public string KZNo { get; set; }
    }
}
