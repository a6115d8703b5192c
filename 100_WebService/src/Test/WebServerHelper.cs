/*
 * Starts or stops one static WebService instance when the front end asks, and returns false only
 * when that step threw.
 */
using WebService.Common;
using System;

namespace WebService.Test
{
    public class WebServerHelper
    {
        private static IWebService wcfService;

        /// <summary>
        /// 提供给前端应用，打开或关闭事件
        /// </summary>
        /// <param name="isOpened">True表示打开 False表示关闭</param>
        public static bool OpenLocalServerEvent(bool isOpened, int port)
        {
            bool status = true;
            try
            {

                //提供服务
                if (isOpened)
                {
                    wcfService = new WebService(port);
                    wcfService.Start();
                }
                else
                {
                    // Closing before anything was opened does nothing and still returns true.
                    if (wcfService != null)
                    {
                        wcfService.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from construction, Start or Close is logged with the flag and port
                // and turns the result into false; the port is logged even when closing, where it
                // is not used.
                GLog.WriteLocalOperLog(string.Format("操作isOpened[{0}]port[{1}]webservice失败:{2}", isOpened.ToString(), port.ToString(), ex.Message));
                status = false;
            }
            return status;

        }
    }
}
