namespace JalviNo.SocketBase
{
    /// <summary>
    /// Marks a service interface, and the class that implements it, as callable over the socket:
    /// the service containers register every type that implements it under each of its other
    /// interfaces.
    /// </summary>
    public interface ISocketServiceBase
    {
    }
}
