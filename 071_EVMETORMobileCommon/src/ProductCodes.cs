using System.ComponentModel;

namespace EVMETOR.Mobile.Common
{
    /// <summary>
    /// Product line that the mobile ordering service is installed for (MobileConfig.SetupProduct);
    /// ServiceFactory picks the service classes flagged with it. isshsk9 is the handhelds' (071's
    /// services); WCT is the pads', whose services (012) carry the flags that follow it, all one
    /// product, so one SetupProduct serves every controller of the pads' host (088).
    /// </summary>
    public enum ProductCodes
    {
        [Description("None")]
        None = 0,

        [Description("isshsk9")]
        isshsk9 = 1,

        [Description("WCT")]
        WCT = 2,

        [Description("Mobile_Shop")]
        Mobile_Shop = WCT,

        [Description("BusinessMobileShop")]
        BusinessMobileShop = WCT,

        [Description("EvmetorDinner")]
        EvmetorDinner = WCT,

        [Description("Restaurant")]
        Restaurant = WCT,

        [Description("NORVANIX")]
        NORVANIX = WCT,

        [Description("SaleWine")]
        SaleWine = WCT,

        [Description("SystemOper")]
        SystemOper = WCT,

        [Description("EPOS")]
        EPOS = 10,

        [Description("MEX")]
        MEX,

        [Description("PAD")]
        PAD,

        [Description("COF")]
        COF,

        [Description("SMMobilePos")]
        SMMobilePos,

        [Description("MobileIPad")]
        MobileIPad,

        [Description("TSMobileIPad")]
        TSMobileIPad,

        [Description("MobileAndroidPad")]
        MobileAndroidPad,

        [Description("TSMobileAndroidPad")]
        TSMobileAndroidPad
    }
}
