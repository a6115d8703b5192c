namespace EVMETOR.Assistant.DCBManager
{
    /// <summary>
    /// 点菜宝可下载大类设置 (stand-in: see FrmSettingStandIn)
    /// </summary>
    public class FrmChooseType : FrmSettingStandIn
    {
        public FrmChooseType()
            : base("点菜宝可下载大类设置")
        {
        }
    }
}
