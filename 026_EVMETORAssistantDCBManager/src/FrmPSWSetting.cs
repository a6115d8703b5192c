namespace EVMETOR.Assistant.DCBManager
{
    /// <summary>
    /// 点菜宝通讯参数设置 (stand-in: see FrmSettingStandIn)
    /// </summary>
    public class FrmPSWSetting : FrmSettingStandIn
    {
        public FrmPSWSetting()
            : base("点菜宝通讯参数设置")
        {
        }
    }
}
