/*
 * Wraps a parallel-port handle obtained from DeviceApi and uses the sentinel -1 to mark the closed
 * state. Open stores the handle, Write sends through it only while it is valid, and Close releases
 * it and restores the sentinel. After Close, IsOpen reports false and Write refuses until Open
 * succeeds again.
 */
using System;

namespace EVMETOR.FOOD.Device
{
    #region 接口类
    /// <summary>
    /// "并口|LPT1|LPT2|Com1|Com2|Com3|Com4"
    /// </summary>
    internal class PortLpt
    {
         static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1) ;
         private IntPtr hLPT = INVALID_HANDLE_VALUE;
        #region 函数应用维护
     
        //打开打印口(lptDevice="LPT1")
        public bool Open(string lptName )
        {
            hLPT = DeviceApi.LptOpen( lptName);
			// A failed open leaves the sentinel in hLPT, so the object stays in the closed state.
			if(hLPT==INVALID_HANDLE_VALUE) return false;
            else return true;
		}
		//判断打印口是否打开
		public bool IsOpen()
		{
			return (hLPT!=INVALID_HANDLE_VALUE);
		}
		//关闭打印口
		public void Close()
		{
			if (hLPT!=INVALID_HANDLE_VALUE)
            {
                DeviceApi.LptClose(hLPT);
				hLPT=INVALID_HANDLE_VALUE;
			}
		}
		//通过端口写一个字符串
		public bool Write(string strOut)
		{
			if (hLPT==INVALID_HANDLE_VALUE) return false;
            // Text is encoded with Encoding.Default before sending, and the byte count, not the
            // character count, is passed as the length.
            Byte[] _sendBuffer = System.Text.Encoding.Default.GetBytes(strOut); 
            bool iRetCode = DeviceApi.LptSend(hLPT, _sendBuffer, _sendBuffer.Length);
			return iRetCode;
		}
        //通过端口写一个字符串
        public bool Write(Byte[] byteData)
        {
            if (hLPT == INVALID_HANDLE_VALUE) return false;
            bool iRetCode = DeviceApi.LptSend(hLPT, byteData, byteData.Length);
            return iRetCode;
        }
        #endregion
    }
    #endregion
}
