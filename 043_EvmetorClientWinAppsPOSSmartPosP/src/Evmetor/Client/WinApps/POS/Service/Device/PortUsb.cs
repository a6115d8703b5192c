/*
 * Sends raw bytes to a Windows printer, chosen by name, through the winspool spooler API called by
 * P/Invoke. SendBytesToPrinter opens the printer, starts one RAW document and one page, writes the
 * buffer, and then closes each level it opened in reverse order. SendFileToPrinter and
 * SendStringToPrinter copy managed bytes into a CoTaskMem buffer, call SendBytesToPrinter, and
 * free the buffer afterwards.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.Service.Device
{
    /// <summary>
    /// PortUsb 的摘要说明。
    /// </summary>
    public class PortUsb
    {
        //将结构块编组以便能传递到非托管代码
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DOCINFOA
        {
            /// <summary>
            /// Sequential layout with LPStr fields gives the DOC_INFO_1A layout that
            /// StartDocPrinterA expects at level 1. Fields left null mean no document name and
            /// output to the printer itself rather than a file.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;

            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;

            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }

        //打开打印机句柄

        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

        //关闭打印机句柄

        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        //开始一个指定类型打印作业。
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        //结束打印作业
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);

        //开始一页打印作业
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);

        //结束一页打印作业
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);

        //物理打印动作
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);

        //向打印机发送字节流 

        public static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount)
        {

            // WritePrinter fills dwWritten, but success is judged only by its return value, not by
            // comparing dwWritten with dwCount.
            Int32 dwError = 0, dwWritten = 0;

            IntPtr hPrinter = new IntPtr(0);

            DOCINFOA di = new DOCINFOA();

            bool bSuccess = false;

            // With the RAW data type the spooler passes the bytes to the printer unchanged, so
            // callers must supply data the printer understands directly.
            di.pDataType = "RAW";

            // If the printer cannot be opened, nothing else is called and the method returns
            // false.
            if (OpenPrinter(szPrinterName, out hPrinter, IntPtr.Zero))
            {

                // Level 1 tells the spooler that di is a DOC_INFO_1 structure.
                if (StartDocPrinter(hPrinter, 1, di))
                {

                    if (StartPagePrinter(hPrinter))
                    {

                        bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out
                        dwWritten);

                        // Each End call runs only when its matching Start succeeded and whether or
                        // not the write worked; their return values are ignored.
                        EndPagePrinter(hPrinter);

                    }

                    EndDocPrinter(hPrinter);

                }

                ClosePrinter(hPrinter);

            }

            // If you did not succeed, GetLastError may give more information
            if (bSuccess == false)
            {
                // The error is read after the cleanup calls, so it reflects the last winspool call
                // made, which may not be the one that failed.
                dwError = Marshal.GetLastWin32Error();

            }

            return bSuccess;

        }



        //向打印机发送文件
        public static bool SendFileToPrinter(string szPrinterName, string szFileName)
        {
            //打开文件
            FileStream fs = new FileStream(szFileName, FileMode.Open);
            //将文件的内容读入到流中
            BinaryReader br = new BinaryReader(fs);

            IntPtr pBytes = new IntPtr(0);
            Int32 dwCount;
            //先得到文件的长度，然后将文件开始到文件结尾处的内容写入到字节流，向打印机发送该字节
            //流
            dwCount = Convert.ToInt32(fs.Length);

            // The whole file is read into memory at once. dwCount comes from Convert.ToInt32, so a
            // file of 2 GB or more throws OverflowException before this read. Closing the reader
            // also closes the FileStream.
            Byte[] data = br.ReadBytes(dwCount);
            br.Close();

            // Allocate some unmanaged memory for those bytes
            pBytes = Marshal.AllocCoTaskMem(dwCount);
            // Copy the managed byte array into the unmanaged array
            Marshal.Copy(data, 0, pBytes, dwCount);
            // Send the unmanaged bytes to the printer
            bool bSuccess = SendBytesToPrinter(szPrinterName, pBytes, dwCount);
            // Free the unmanaged memory that you allocated earlier
            Marshal.FreeCoTaskMem(pBytes);
            // The unmanaged buffer is freed before returning; if SendBytesToPrinter throws,
            // FreeCoTaskMem is not reached.
            return bSuccess;
        }



        //向打印机发送字符串数组

        public static bool SendStringToPrinter(string szPrinterName, Byte[] Bytes)
        {

            IntPtr pBytes;

            // A null Bytes throws here. The buffer is freed after the send, and the method returns
            // what SendBytesToPrinter reports.
            pBytes = Marshal.AllocCoTaskMem(Bytes.Length);
            // The whole array is copied, so dwCount always equals the array length.
            Marshal.Copy(Bytes, 0, pBytes, Bytes.Length);

            bool bSuccess = SendBytesToPrinter(szPrinterName, pBytes, Bytes.Length);

            Marshal.FreeCoTaskMem(pBytes);

            return bSuccess;

        }





    }
}
