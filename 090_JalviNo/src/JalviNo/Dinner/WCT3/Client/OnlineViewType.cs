namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 在线管理页面: the pages of the merchant console that the main window opens in an OnlineView.
    /// </summary>
    public enum OnlineViewType
    {
        BaseData,
        Guide,
        OtherSetting,
        Tiktok,
        WXAPPMgr,
        WxAuthorization,
        WxMarketingData,
        WxSetting
    }
}
