/*
 * Keeps two counters, auto-accepted orders and kitchen print failures, in memory and writes each
 * one to its own text file under SysConfig.CachePath whenever it is set. Only the auto-receive
 * count is read back, once, in the constructor, so the kitchen print count starts at zero in each
 * new instance. Getters report negative values as zero. Each setter writes under its own static
 * lock, so instances in one process take turns writing the same file.
 */
using Microsoft.Common;
using System;
using System.IO;

namespace Evmetor.Client.WinApps.POS.Common
{
    public class CacheData
    {
        private static object m_locker = new object();//自动接单值

        private static object m_kitlocker = new object();//厨打打印异常值

        private int m_autoReceiveCount;//自动接单次数

        private int m_kitchPrintAbnormalCount;//厨打打印点单失败次数

        public CacheData()
        {
            GetAutoReceiveValue();
        }

        /// <summary>
        /// 自动接单次数
        /// </summary>
        public int AutoReceiveCount
        {
            get
            {
                if (m_autoReceiveCount < 0)
                {
                    // The clamp changes only the field, and the file keeps whatever value was last
                    // set, negatives included.
                    m_autoReceiveCount = 0;
                }
                return m_autoReceiveCount;
            }
            set
            {
                m_autoReceiveCount = value;
                string filePath = SysConfig.CachePath + "\\autoReceice.txt";
                lock (m_locker)
                {
                    // The number is followed by 30 spaces, and the reader trims before parsing, so
                    // the padding does not stop the value from being read back.
                    IO.WriteStrToFile(filePath, m_autoReceiveCount.ToString() + " ".PadRight(30), false, false);
                }
            }
        }

        /// <summary>
        /// 厨打打印异常打印次数
        /// </summary>
        public int KitchPrintAbnormalCount
        {
            get
            {
                if (m_kitchPrintAbnormalCount < 0)
                {
                    m_kitchPrintAbnormalCount = 0;
                }
                return m_kitchPrintAbnormalCount;
            }
            set
            {
                m_kitchPrintAbnormalCount = value;
                string filePath = SysConfig.CachePath + "\\kitchprintabnormalcount.txt";
                lock (m_kitlocker)
                {
                    IO.WriteStrToFile(filePath, m_kitchPrintAbnormalCount.ToString() + " ".PadRight(30), false, false);
                }
            }
        }

        /// <summary>
        /// 获取自动接单值
        /// </summary>
        private int GetAutoReceiveValue()
        {
            string filePath = SysConfig.CachePath + "\\autoReceice.txt";
            //如果文件存在进行读取
            if (File.Exists(filePath))
            {
                var str = IO.ReadStrFromFile(filePath);
                // A missing or empty file, or non-numeric content, leaves the count at its default
                // of zero.
                if (!string.IsNullOrEmpty(str) && NumericTool.IsNumeric(str.Trim(), false))
                {
                    m_autoReceiveCount = int.Parse(str.Trim());
                }
            }
            return m_autoReceiveCount;
        }
    }
}
