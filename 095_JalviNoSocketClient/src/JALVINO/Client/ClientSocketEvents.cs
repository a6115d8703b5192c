using System;

namespace JALVINO.Client
{
    public class OnlineStateChangeEventArgs : EventArgs
    {
        public OnlineStateChangeEventArgs(bool online)
        {
            Online = online;
        }

        public bool Online { get; private set; }
    }

    public class BanEventArgs : EventArgs
    {
        public BanEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}

namespace JALVINO.Client.Exceptions
{
    /// <summary>
    /// A business error a service reports to the caller as "[MSG:]" text.
    /// </summary>
    public class ClientBusinessException : JalviNo.SocketClient.ClientBusinessException
    {
        public ClientBusinessException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A service that cannot be found or called.
    /// </summary>
    public class ClientServcieException : JalviNo.SocketClient.ClientServcieException
    {
        public ClientServcieException(string message) : base(message)
        {
        }
    }
}
