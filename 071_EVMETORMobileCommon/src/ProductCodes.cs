using System.ComponentModel;

namespace EVMETOR.Mobile.Common
{
    /// <summary>
    /// Product line that the mobile ordering service is installed for (MobileConfig.SetupProduct);
    /// ServiceFactory picks the service classes flagged with it (the
    /// members after isshsk9 are the flags of 012's services).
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
        Mobile_Shop = 3,

        [Description("BusinessMobileShop")]
        BusinessMobileShop = 4,

        [Description("EvmetorDinner")]
        EvmetorDinner = 5,

        [Description("Restaurant")]
        Restaurant = 6,

        [Description("NORVANIX")]
        NORVANIX = 7,

        [Description("SaleWine")]
        SaleWine = 8,

        [Description("SystemOper")]
        SystemOper = 9,

        [Description("EPOS")]
        EPOS,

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
