// Stand-in for the vendor's cloud sign-in listener (LoginTool): there is no cloud sign-in here, so
// StartListening listens for nothing and DoLogin reports through LogError that it cannot sign in.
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
