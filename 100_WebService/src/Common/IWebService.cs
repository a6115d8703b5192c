namespace WebService.Common
{
    /// <summary>
    /// The local web service as WebServerHelper drives it: open it, and close it again.
    /// </summary>
    public interface IWebService
    {
        void Start();

        void Close();
    }
}
