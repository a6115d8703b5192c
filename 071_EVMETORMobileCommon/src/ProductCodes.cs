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
        isshsk9 = 1
    }
}
