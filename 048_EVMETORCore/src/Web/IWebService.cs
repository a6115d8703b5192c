namespace EVMETOR.Core.Web
{
    /// <summary>
    /// 以Windows服务方式安装的Web服务的描述
    /// </summary>
    public interface IWebService
    {
        string Description { get; }

        string DisplayName { get; }

        string ServiceName { get; }
    }
}
