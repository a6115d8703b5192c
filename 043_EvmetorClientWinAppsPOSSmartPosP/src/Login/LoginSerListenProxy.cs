
/*
 * Starts login listening by handing off to LoginTool.StartListening.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login
{
    public class LoginSerListenProxy
    {
        public static void StartListening()
        {
            LoginTool.StartListening();
        }
    }
}
