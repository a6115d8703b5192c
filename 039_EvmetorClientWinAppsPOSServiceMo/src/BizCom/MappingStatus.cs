using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 门店映射状态
    /// </summary>
    public enum MappingStatus
    {
        /// <summary>
        /// 审核中
        /// </summary>
        审核中 = 10,
        /// <summary>
        /// 审核通过
        /// </summary>
        审核通过 = 30,
        /// <summary>
        /// 预审核通过
        /// </summary>
        预审核通过 = 31,
        /// <summary>
        /// 门店中台id已映射过错误码40
        /// </summary>
        门店ID已映射过 = 40,
        /// <summary>
        /// 点评ID已映射错误码50
        /// </summary>
        点评ID已映射过 = 50,
        /// <summary>
        /// 点评ID不存在错误码60
        /// </summary>
        点评ID不存在 = 60
    }
}
