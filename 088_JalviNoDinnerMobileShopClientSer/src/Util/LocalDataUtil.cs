/*
 * Provides two locally stored client settings: a per-installation identifier kept in config/ck.bin
 * and a download page size read from Data/HidePara.ini.
 */
using System;

namespace JalviNo.Dinner.MobileShop.ClientService.Util
{
    public class LocalDataUtil
    {
        static object LOCK_ITEM = new object();
        /// <summary>
        /// 获取当前平板客户端的识别码
        /// </summary>
        /// <returns></returns>
        public static string GetClientKey()
        {
            // The lock stops two concurrent first calls from each generating and writing a
            // different GUID.
            lock (LOCK_ITEM)
            {
                string ckPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"config/ck.bin");
                // On first run a new GUID is written and returned; every later call returns the
                // file's text exactly as stored, without trimming.
                if (!System.IO.File.Exists(ckPath))
                {
                    // 先创建一个目录,避免写入失败
                    CreateConfigPath();
                    // 新建一个ck
                    string guid = Guid.NewGuid().ToString();
                    System.IO.File.WriteAllText(ckPath, guid);
                    return guid;
                }
                else
                {
                    string text = System.IO.File.ReadAllText(ckPath);
                    return text;
                }
            }
        }
        /// <summary>
        /// 创建一个目录
        /// </summary>
        static void CreateConfigPath()
        {
            string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"config");
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// 获取历史订单或者主流程订单中订单明细的每次下载数量
        /// </summary>
        /// <returns></returns>
        public static int GetDownLoadPageSizeSetting()
        {
            try
            {
                int page = 25;
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Data/HidePara.ini");
                // The default depends on mode: 5 when GetIsWWW returns true and 25 otherwise; a
                // value present in the file overrides either default.
                if (SocketClient.JalviNoContext.GetIsWWW())
                {
                    page = Convert.ToInt32(IniFileHelper.GetLocalSysParam("para", "rowsCount", "5", path));
                }
                else
                { 
                    page = Convert.ToInt32(IniFileHelper.GetLocalSysParam("para", "rowsCount", "25", path));
                }
                return page;
            }
            catch
            {
                // A non-numeric rowsCount makes Convert.ToInt32 throw, and this branch then
                // returns 25 regardless of mode.
                return 25;
            }
        }

    }
}
