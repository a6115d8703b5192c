/*
 * Gives a static entry point that starts the login listener through LoginTool.StartListening; the
 * class holds no state.
 */
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.Login;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Login
{
    public class LoginSerListenProxy
    {
        public LoginSerListenProxy()
        {
        }

        /// <summary>
        /// 查询出端口号如果服务启动就访问，否则访问失败，修改app.config 相应端口再重试或直接启动服务
        /// </summary>
        public static void StartListening()
        {
            LoginTool.StartListening();
        }
    }
}
