/*
 * Finds USB printers through WMI and writes raw bytes to one through the Win32 CreateFile and
 * WriteFile calls. WhoUsbDevice queries Win32_PnPEntity and keeps entries that have a VID/PID pair
 * in their hardware ID and the usbprint service; it then parses both IDs from that text. Open
 * builds a device path from a caller-supplied ID and stores the int handle it gets back, with -1
 * meaning closed. Write throws unless Open succeeded, and Close releases the handle and resets it
 * to -1.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace EVMETOR.Hardware.Device
{
    public class Usb
    {
        /// <summary>
        /// 保存USB打印机的VID，　PID信息
        /// </summary>
        public struct PnPEntityInfo
        {
            public string PNPDeviceID;      /*硬件ID,　Win32_PnPEntity的PNPDeviceID属性值*/
            public string Name;             /*设备名称*/
            public string Description;      /*设备说明*/
            public string Service;          /*服务名称*/
            public string Status;           /*状态为空表示正常，不为空则为不可用，如未能成功安装设备驱动程序*/
            public UInt16 VendorID;         /*Vender ID, 从硬件ID中解析而来*/
            public UInt16 ProductID;        /*Product ID, 从硬件ID中解析而来*/
            public Guid ClassGuid;          /*设备类*/
        }

        /// <summary>
        /// -1 marks the closed state; Opened, Write and Open's result all test against it.
        /// </summary>
        private int iHandle = -1;
        private string filepath;

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        private static extern bool CloseHandle(int hObject);

        //The OVERLAPPED structure contains information used in asynchronous (or overlapped) input and output(I/O).
        //http://msdn.microsoft.com/en-us/library/aa363772(VS.85).aspx para anotações sobre a estrutura
        private struct OVERLAPPED
        {
            private int Internal;
            private int InternalHigh;
            private int Offset;
            private int OffSetHigh;
            private int hEvent;

        }

        [DllImport("kernel32.dll", EntryPoint = "CreateFile")]
        static extern int CreateFile
        (
            String lpFileName,            // 文件名
            uint dwDesiredAccess,         // 访问模式
            int dwShareMode,              // 共享模式
            int lpSecurityAttributes,     // 安全属性
            int dwCreationDisposition,    // 创建选项
            int dwFlagsAndAttributes,     // 文件属性
            int hTemplateFile             // 临时文件的句柄
        );

        [DllImport("kernel32.dll", EntryPoint = "WriteFile")]
        private static extern bool WriteFile
        (
            int hFile,   //打印机的设备文件句柄
            //要写入的数据
            byte[] lBuffer,
            //要写入的数据长度
            int nNumberOfBytesToWrite,
            //实际写入的字节数
            out int lpNumbersOfBytesWritten,
            out OVERLAPPED lpOverlapped
        );

        public bool Opened
        {
            get { return iHandle != -1; }
        }

        public bool Close()
        {
            // CloseHandle is called even when iHandle is -1. The field is reset either way, and
            // the native result is returned.
            bool r = CloseHandle(iHandle);
            iHandle = -1;
            return r;
        }

        /// <summary>
        /// 打开USB连接
        /// </summary>
        /// <param name="usbId"></param>
        /// <returns></returns>
        public bool Open(string usbId)
        {
            // usbId is inserted unchanged between a fixed prefix and a fixed GUID suffix, so the
            // caller must pass an ID in the form that path expects.
            filepath = @"\??\" + usbId + "#{a5dcbf10-6530-11d2-901f-00c04fb951ed}";
            if (string.IsNullOrEmpty(filepath))
            {
                return false;
            }
            // The handle comes back as an int; if CreateFile returns -1, Open returns false and
            // Opened stays false.
            iHandle = CreateFile
            (
                filepath,
                3,
                0,
                0,
                3,
                0,
                0
            );
            return iHandle != -1;
        }

        /// <summary>
        /// 向USB端口发出数据
        /// </summary>
        /// <param name="barray"></param>
        /// <returns></returns>
        public bool Write(byte[] barray)
        {
            // Unlike PortLpt, writing with no open handle throws here instead of returning false.
            if (iHandle == -1)
            {
                throw new Exception("端口未打开！");
            }
            int count;
            OVERLAPPED pov;
            // The byte count and OVERLAPPED are out parameters that are discarded; only
            // WriteFile's success flag is returned.
            return WriteFile(iHandle, barray, barray.Length, out count, out pov);
        }

        /// <summary>
        /// 　获取USB设备ID(判断USB端口是否已接可用设备)
        /// </summary>
        /// <returns></returns>
        public static PnPEntityInfo[] WhoUsbDevice()
        {
            const string drvsvcname = "usbprint";
            List<PnPEntityInfo> list = new List<PnPEntityInfo>();

            // In this WQL LIKE pattern, [_] matches a literal underscore and each bare _ matches
            // one character. Only IDs containing VID_xxxx&PID_xxxx are therefore returned.
            ManagementObjectCollection pc = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE PNPDeviceID LIKE '%VID[_]____&PID[_]____%'").Get();
            if (pc != null)
            {
                foreach (ManagementObject mo in pc)
                {
                    String pnpDevId = mo["PNPDeviceID"] as String;
                    // The regex checks again for hexadecimal digits. Its match, such as
                    // VID_1A2B&PID_3C4D, is the text the two IDs are cut from below.
                    Match mch = Regex.Match(pnpDevId, @"VID_[0-9|A-F]{4}&PID_[0-9|A-F]{4}");
                    if (mch.Success)
                    {
                        String service = mo["Service"] as String;
                        if (!String.IsNullOrEmpty(service) && String.Compare(service, drvsvcname, true) == 0)
                        {
                            String pidVid = mch.Value;

                            PnPEntityInfo pei;
                            pei.PNPDeviceID = pnpDevId;
                            pei.Name = mo["Name"] as String;
                            pei.Description = mo["Description"] as String;
                            pei.Service = service;
                            pei.Status = mo["Status"] as String;
                            // The offsets follow the match layout: characters 4 to 7 are the
                            // vendor digits and 13 to 16 the product digits. For example,
                            // VID_1A2B&PID_3C4D gives 0x1A2B and 0x3C4D.
                            pei.VendorID = Convert.ToUInt16(pidVid.Substring(4, 4), 16);
                            pei.ProductID = Convert.ToUInt16(pidVid.Substring(13, 4), 16);
                            pei.ClassGuid = new Guid(mo["ClassGuid"] as String);

                            // Entries whose vendor ID is 0x2919 are dropped, and every other
                            // usbprint match is kept.
                            if (pei.VendorID != 0x2919) //不是此类设备
                            {
                                list.Add(pei);
                            }
                        }
                    }
                }
            } //end if (pc != null)

            // When nothing matched, this returns null rather than an empty array, so callers must
            // test for null.
            return (list.Count == 0) ? null : list.ToArray();
        }
    }
}
