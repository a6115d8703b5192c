namespace JALVINO.BCP
{
    /// <summary>
    /// The socket service marker under the name the older contracts (023, 086) and their services
    /// use; it is the socket base's marker.
    /// </summary>
    public interface ISocketServiceBase : JalviNo.SocketBase.ISocketServiceBase
    {
    }
}
