/*
 * Adapts the inherited scale driver to the HR31/HR33 scales by overriding only the display name
 * and Init and hiding the argument setting. Init copies the scale's native library from a fixed
 * folder into the application's startup folder and overwrites any copy already there.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using EVMETOR.Balance.Utils;
using System.IO;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 自动取重量
    /// </summary>
    internal class EvmetorHH_HR : EvmetorTLDISMART
    {
        public EvmetorHH_HR()
            : base()
        {
            this.ArgumentVisible = false;
        }

        /// <summary>
        /// 获取设备名称
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return "辉宏HR31、HR33系列PC秤";
        }


        /// <summary>
        /// 初始化
        /// </summary>
        /// 
        public override void Init()
        {
            string ddlPath = "C:\\HH_PCScale\\Pos_ad_dll.dll";
            // If the source library is absent, Init does nothing and keeps whatever copy is
            // already in the startup folder.
            if (File.Exists(ddlPath))
            {
                try
                {
                    string anotherPath = Application.StartupPath + "\\pos_ad_dll.dll";
                    // An existing copy may be read-only, and resetting its attributes to Normal
                    // lets the overwriting Copy below succeed.
                    if (File.Exists(anotherPath))
                        File.SetAttributes(anotherPath, FileAttributes.Normal);
                    File.Copy(ddlPath, anotherPath, true);
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so Init returns normally even when the library
                    // could not be copied.
                    GLog.WriteBalanceLog("pos_ad_dll.dll文件处理异常：\r\n" + ex.Message);
                }

            }
        }

    }
}
