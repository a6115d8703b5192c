using System.ComponentModel;

namespace EVMETOR.Mobile.Common
{
    /// <summary>
    /// Product line that the mobile ordering service is installed for (MobileConfig.SetupProduct);
    /// ServiceFactory picks the service classes flagged with it.
    /// </summary>
    public enum ProductCodes
    {
        [Description("None")]
        None = 0,

        [Description("isshsk9")]
        isshsk9 = 1,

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
