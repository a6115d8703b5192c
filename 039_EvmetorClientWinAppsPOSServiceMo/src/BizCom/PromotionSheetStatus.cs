using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;


namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// POS促销单状态
    /// </summary>
    public enum PromotionSheetStatus : byte
    {
        /// <summary>
        /// 草稿
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// 生效
        /// </summary>
        TakeEffect = 1,
        /// <summary>
        /// 失效
        /// </summary>
        Stoped = 2,
    }
}
