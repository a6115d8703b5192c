/*
 * Sends raw bytes to a named Windows printer through the print spooler. Open opens the printer and
 * starts one document and one page, keeping the handle that Write and Close use. If a step fails,
 * Open undoes the earlier steps before throwing. Write copies each buffer to unmanaged memory for
 * WritePrinter and frees that memory straight after the call.
 */
using System;
using System.Runtime.InteropServices;
using MellaFen.Client.PrintDriver.Param;

namespace MellaFen.Client.PrintDriver.Channel
{
    public class WinspoolChannel:IPrintChannel 
    {
        private IntPtr _hPrinter = new IntPtr(0);
        public WinspoolChannel()
        {
        }

        public void Close()
        {
            // Page, document and printer are ended in reverse order of Open; the printer is
            // closed even if ending the page or document fails, and the failure is then thrown.
            bool ended = PrinterHelper.EndPagePrinter(_hPrinter);
            ended &= PrinterHelper.EndDocPrinter(_hPrinter);
            PrinterHelper.ClosePrinter(_hPrinter);
            if (!ended)
            {
                throw new Exception("结束打印失败");
            }
        }

        
        public void Open(ChannelInitParam initParam)
        {

            DOCINFOA diDocInfo = new DOCINFOA();
            diDocInfo.pDocName = "WinspoolChannel Document";
            // RAW makes the spooler pass the bytes to the printer unchanged, so they must already
            // be in the printer's own command language.
            diDocInfo.pDataType = "RAW";

            if (!PrinterHelper.OpenPrinter(initParam.PrinterName.Normalize(), out _hPrinter, IntPtr.Zero))
            {
                throw new Exception("连接失败");
            }
            // Level 1 means the document information is passed as the DOCINFOA structure.
            if (!PrinterHelper.StartDocPrinter(_hPrinter, 1, diDocInfo))
            {
                PrinterHelper.ClosePrinter(_hPrinter);
                _hPrinter = IntPtr.Zero;
                throw new Exception("启动文档打印失败");
            }
            if (!PrinterHelper.StartPagePrinter(_hPrinter))
            {
                PrinterHelper.EndDocPrinter(_hPrinter);
                PrinterHelper.ClosePrinter(_hPrinter);
                _hPrinter = IntPtr.Zero;
                throw new Exception("开启打印失败");
            }
        }

        public  void Write(byte[] byteSend)
        {
            int iWritten = 0;
            IntPtr pBytes = ArrayToIntptr(byteSend);
            bool written = PrinterHelper.WritePrinter(_hPrinter, pBytes, byteSend.Length, out iWritten);
            Marshal.FreeHGlobal(pBytes);
            // A partial write also counts as failure: for example, 100 of 120 bytes written
            // throws.
            if (!written || iWritten != byteSend.Length)
            {
                throw new Exception("写入打印数据失败");
            }
        }

        private IntPtr ArrayToIntptr(byte[] source)
        {
            if (source == null)
            {
                return IntPtr.Zero;
            }

            // The caller owns the returned block and must release it with FreeHGlobal, as Write
            // does.
            IntPtr pUnmanagedBytes = System.Runtime.InteropServices.Marshal.AllocHGlobal(source.Length);
            System.Runtime.InteropServices.Marshal.Copy(source, 0, pUnmanagedBytes, source.Length);
            return pUnmanagedBytes;
        }


    }
}
