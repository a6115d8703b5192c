/*
 * Wraps a serial-port handle from ServerUtils: Open stores the handle CommOpen returns, and Read,
 * Write and Close pass it back to the matching ServerUtils calls. A handle equal to
 * INVALID_HANDLE_VALUE means no port is open. Read then returns null and the Write overloads
 * return 0, without calling through. The public Opened flag is set by Open and Close rather than
 * computed from the handle.
 */
using System;
using System.Text;
using EVMETOR.Core.Utils;

namespace EVMETOR.Hardware.Device
{
    public class PortCom
    {
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        /// <summary>
        /// Holds -1 until an Open succeeds; Close puts -1 back, so a second Close does nothing.
        /// </summary>
        private IntPtr hComm = INVALID_HANDLE_VALUE;
        public bool Opened;
        public PortCom()
        {

        }

        /// <summary>
        /// Any port already open is closed first; Opened is set only on success.
        /// </summary>
        public bool Open(int PortNum, int BaudRate, char cParity, int ByteSize, int StopBits)
        {
            // Closing first releases any earlier handle before it is overwritten, and it clears
            // Opened, so a failed open below leaves Opened false.
            this.Close();
            this.hComm = ServerUtils.CommOpen(PortNum, BaudRate, cParity, ByteSize, StopBits);
            if (this.hComm == INVALID_HANDLE_VALUE)
            {
                return false;
            }
            this.Opened = true;
            return true;
        }

        /// <summary>
        /// 通信口初始化（参数固定：波特率:9600，无奇偶校验，数据位:8，停止位:1）
        /// </summary>
        /// <param name="PortNum"></param>
        /// <returns></returns>
        public bool Open(int PortNum)
        {
            return this.Open(PortNum, 9600, 'n', 8, 1);
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public void Close()
        {
            if (this.hComm != INVALID_HANDLE_VALUE)
            {
                ServerUtils.CommClose(this.hComm);
                this.hComm = INVALID_HANDLE_VALUE;
                this.Opened = false;
            }
        }

        //从串行口接收数据
        public byte[] Read(int MaxBytes)
        {
            byte[] buffer = null;
            if (this.hComm != INVALID_HANDLE_VALUE)
            {
                // The buffer is sized to MaxBytes, but the method returns CommRead's result rather
                // than this array itself.
                byte[] bytes = new byte[MaxBytes];
                buffer = ServerUtils.CommRead(this.hComm, bytes, MaxBytes);
            }
            return buffer;
        }

        //发送数据到串口
        public int Write(string strOut)
        {
            if (this.hComm != INVALID_HANDLE_VALUE)
            {
                // Text is converted with Encoding.Default, so its bytes depend on the platform's
                // default encoding.
                byte[] buffer = Encoding.Default.GetBytes(strOut);
                return ServerUtils.CommSend(this.hComm, buffer, buffer.Length);
            }
            return 0;
        }

        public int Write(byte[] bWriteBytes)
        {
            if (this.hComm != INVALID_HANDLE_VALUE)
            {
                string data = string.Empty;
                foreach (var item in bWriteBytes)
                {
                    data += string.Format("{0} ", item);
                }
                return ServerUtils.CommSend(this.hComm, bWriteBytes, bWriteBytes.Length);
            }
            return 0;
        }

    }
}
