using JALVINO.BCP;

namespace JalviNo.Dinner.KB.SocketMiddleware.Interface
{
    /// <summary>
    /// Socket service: the Koubei cloud's dish mappings and order events.
    /// </summary>
    public interface ISyncService : ISocketServiceBase
    {
    }

    /// <summary>
    /// Socket service: the store's base data for the Koubei cloud.
    /// </summary>
    public interface IBasicData : ISocketServiceBase
    {
    }
}
