/*
 * Provides helpers that return the current time in milliseconds since the Unix epoch and list the
 * installed printers. Before listing printers, it starts the Windows Print Spooler service if that
 * service is stopped.
 */
using System.Drawing.Printing;
using System;
using System.Linq;
using System.ServiceProcess;

namespace Evmetor.Client.WinApps.POS.Common
{
    public class SysAssistor
    {
        /// <summary>
        /// 返回基于1970-01-01T00:00:00Z的时间间隔 单位为毫秒
        /// </summary>
        public static long GetTimeSpan()
        {
            var st = new DateTime(1970, 1, 1);
            // The epoch value has an unspecified kind, and DateTime subtraction ignores kind, so
            // this gives milliseconds since the Unix epoch in UTC.
            long t = (long)(DateTime.UtcNow - st).TotalMilliseconds;
            return t;
        }

        /// <summary>
        /// 获取系统已安装的打印机
        /// </summary>
        /// <returns></returns>
        public static PrinterSettings.StringCollection GetSysteamInstalledPrinters()
        {
            try
            {
                ServiceController controller = (from s in ServiceController.GetServices() where s.ServiceName.Equals("Spooler") select s).SingleOrDefault();
                if (controller != null && controller.Status != ServiceControllerStatus.Running && controller.Status != ServiceControllerStatus.StartPending)
                {
                    controller.Start();
                    // Waits up to 30 seconds. A timeout or failed start is caught below and
                    // replaced by a generic exception that asks the user to start the service by
                    // hand, and the original exception's details are dropped.
                    controller.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
                }
                return PrinterSettings.InstalledPrinters;
            }
            catch (Exception)
            {
                throw new Exception("系统打印服务启动失败，请尝试手动开启Print Spooler服务");
            }
        }
    }
}
