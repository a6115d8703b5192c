namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting
{
    /// <summary>
    /// POS机设备类型
    /// </summary>
    public enum PosType
    {
        /// <summary>
        /// 无
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 旺泽BF-S90
        /// </summary>
        BF_S90 = 1,
        /// <summary>
        /// 西古代G3
        /// </summary>
        XGD_G3 = 2
    }
}
