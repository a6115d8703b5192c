namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 注册信息及配置信息 (SiteConfigInfo.eshopToolSetting); no caller reads a member of it yet.
    /// </summary>
    public class eShopToolSetting
    {
    }
}
