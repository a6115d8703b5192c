using Newtonsoft.Json.Linq;

namespace JALVINO.Client
{
    /// <summary>
    /// The services a program hands to its ClientSocketManager: the server calls them by
    /// interface and method name.
    /// </summary>
    public interface IClientServiceContainer
    {
        T GetService<T>();

        object GetService(string interfaceName);

        /// <summary>
        /// The method's result, or an "[ERR:]"/"[MSG:]" text when the call fails.
        /// </summary>
        object GetServiceResult(string interfaceName, string methodName, params JToken[] pars);

        bool CheckServerOnline();
    }
}
