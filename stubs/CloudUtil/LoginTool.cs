// Stand-in for the vendor's cloud sign-in listener (LoginTool): StartListening listens for nothing.
// The till asks DoLogin only while CloudUtil holds no session (no online sign-in since the start);
// it has no password to sign in with, so it reports through LogError that it cannot sign in.
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro
{
    /// <summary>
    /// 云端登录监听（替身）
    /// </summary>
    public static class LoginTool
    {
        /// <summary>
        /// 监听出错时的提示
        /// </summary>
        public static Func<string, bool> LogError { get; set; }

        public static void StartListening()
        {
        }

        public static void DoLogin()
        {
            LogError?.Invoke("cloud sign-in is not available");
        }
    }
}
