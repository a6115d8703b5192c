using System.ServiceModel;

namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// Base-data download for the mobile devices; DownloadBaseData answers only the shared calls.
    /// </summary>
    [ServiceContract]
    public interface IDownloadBaseData : IBaseMobileShop
    {
    }
}
