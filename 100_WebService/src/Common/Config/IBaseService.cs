namespace WebService.Common.Config
{
    /// <summary>
    /// Marks the classes the local web service hosts (BaseService and the services built on it);
    /// WebServiceHelper's Kernel binds each service contract to one of them.
    /// </summary>
    public interface IBaseService
    {
    }
}
