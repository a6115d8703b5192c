namespace JALVINO.BCP
{
    /// <summary>
    /// Marks a service interface, and the class that implements it, as callable over the socket,
    /// in the older contracts (023, 086) and their services: their service containers register
    /// every type that implements it under each of its other interfaces. (The newer contracts of
    /// 089 and the client 095 use JalviNo.SocketBase.ISocketServiceBase; the containers of each
    /// family look for their own marker only, so the two stay apart.)
    /// </summary>
    public interface ISocketServiceBase
    {
    }
}
