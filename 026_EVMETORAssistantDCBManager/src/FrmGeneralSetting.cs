namespace EVMETOR.Assistant.DCBManager
{
    /// <summary>
    /// 点菜宝常用参数设置 (stand-in: see FrmSettingStandIn)
    /// </summary>
    public class FrmGeneralSetting : FrmSettingStandIn
    {
        public FrmGeneralSetting()
            : base("点菜宝常用参数设置")
        {
        }
    }
}
