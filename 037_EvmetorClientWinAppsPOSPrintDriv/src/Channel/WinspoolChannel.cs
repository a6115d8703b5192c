/*
 * Sends raw bytes to a named Windows printer through the PrinterHelper spooler calls. Open opens
 * the printer and starts one RAW document and one page, keeping the handle in _hPrinter. Write
 * copies each byte array into unmanaged memory and passes it to WritePrinter, and Close ends the
 * page and the document and closes the printer. Open must succeed before Write or Close.
 */
using System;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Channel
{
    public class WinspoolChannel : IPrintChannel
    {
        /// <summary>
        /// 打印机句柄
        /// </summary>
        private IntPtr _hPrinter = new IntPtr(0);

        /// <summary>
        /// 构造函数
        /// </summary>
        public WinspoolChannel()
        {
        }

        /// <summary>
        /// 打开打印机端口
        /// </summary>
        /// <param name="initParam"></param>
        public void Open(ChannelInitParam initParam)
        {
            DOCINFOA di = new DOCINFOA
            {
                pDocName = "WinspoolChannel Document",
                pDataType = "RAW",
            };
            // The printer name is Unicode-normalized to form C before it is looked up.
            if (!PrinterHelper.OpenPrinter(initParam.PrinterName.Normalize(), out _hPrinter, IntPtr.Zero))
            {
                throw new Exception("连接失败");
            }
            // When a step fails, the steps already done are undone and the handle is set back to
            // zero before throwing, so nothing stays open.
            if (!PrinterHelper.StartDocPrinter(_hPrinter, 1, di))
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

        /// <summary>
        /// 关闭端口
        /// </summary>
        public void Close()
        {                        
            // The printer is closed even if ending the page or the document fails; the failure
            // is then thrown.
            bool ended = PrinterHelper.EndPagePrinter(_hPrinter);
            ended &= PrinterHelper.EndDocPrinter(_hPrinter);
            PrinterHelper.ClosePrinter(_hPrinter);                           
            if (!ended)
            {
                throw new Exception("结束打印失败");
            }
        }

        /// <summary>
        /// 打印机写入
        /// </summary>
        /// <param name="byteSend"></param>
        public void Write(byte[] byteSend)
        {
            int written;
            // ArrayToIntptr allocates with AllocHGlobal; the buffer is freed right after the call,
            // before any exception is thrown.
            IntPtr buffer = ArrayToIntptr(byteSend);
            bool ok = PrinterHelper.WritePrinter(_hPrinter, buffer, byteSend.Length, out written);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            // A short write counts as a failure, as does a failed call.
            if (!ok || written != byteSend.Length)
            {
                throw new Exception("写入打印数据失败");
            }
        }

        public int Write(byte[] byteSend, ref byte[] receiveData)
        {
            int written;
            IntPtr buffer = ArrayToIntptr(byteSend);
            // This overload ignores failure, reads nothing into receiveData and returns the byte
            // count the spooler reports as written.
            PrinterHelper.WritePrinter(_hPrinter, buffer, byteSend.Length, out written);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            return written;
        }
        /// <summary>
        /// 将Byte[]数组转换成Intptr类型
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private IntPtr ArrayToIntptr(byte[] source)
        {
            // A null array gives IntPtr.Zero; otherwise the caller owns the copy and must free it
            // with FreeHGlobal.
            if (source == null)
            {
                return IntPtr.Zero;
            }

            IntPtr iptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(source.Length);
            System.Runtime.InteropServices.Marshal.Copy(source, 0, iptr, source.Length);
            return iptr;
        }       
    }
}
