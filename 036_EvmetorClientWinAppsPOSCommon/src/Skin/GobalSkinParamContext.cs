namespace Evmetor.Client.WinApps.POS.Common.Skin
{
    /// <summary>
    /// 全局皮肤：当前使用的皮肤参数
    /// </summary>
    public static class GobalSkinParamContext
    {
        /// <summary>
        /// 当前皮肤
        /// </summary>
        public static ClientParamSkinObject CurrentSkinObject { get; set; } = new ClientParamSkinObject() { SkinName = "default" };
    }
}
