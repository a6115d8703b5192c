/*
 * Wraps a parallel-port handle obtained from the LockFunc helpers, aliased DeviceApi. Open stores
 * the handle, IsOpen and both Write overloads compare it with the invalid-handle value, and Close
 * releases it and puts that value back. hLPT is the only shared state, so Open must succeed before
 * any Write sends data; otherwise Write returns false without calling the device layer.
 */
using System;
using System.Text;
using DeviceApi = EVMETOR.Renbenor.Common.LockFunc;

namespace EVMETOR.Renbenor.Common.Device
{
    //////////////////////////////////////////////////////////////////////////////
    ///
    ///PortLpt.cs: implemention of the PortLpt class.
    ///通讯端口LPT操作
    //////////////////////////////////////////////////////////////////////////////
    class PortLpt
    {
        /// <summary>
        /// The value -1 marks that no port is open; every check in this class compares against it
        /// rather than IntPtr.Zero.
        /// </summary>
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr (-1);
        private IntPtr hLPT=INVALID_HANDLE_VALUE;
	public PortLpt()
	{
	}
    ///////////////////////////////////////////////////////////////////////
    /// 打开LPT端口
    /// lptName: LPT端口名
    ///////////////////////////////////////////////////////////////////////
    public bool Open(string lptName)
    {
        // The result is stored before the check, so after a failed open hLPT holds -1 and IsOpen
        // reports false.
        hLPT = DeviceApi.LptOpen(lptName);
        if (hLPT == INVALID_HANDLE_VALUE) 
        {
            return false;
        }
        
        return true;
    }
   

    ///////////////////////////////////////////////////////////////////////
    /// 是否打开
    ///////////////////////////////////////////////////////////////////////
    public bool IsOpen() 
    {
        return hLPT != INVALID_HANDLE_VALUE;
    }


    ///////////////////////////////////////////////////////////////////////
    /// 关闭
    ///////////////////////////////////////////////////////////////////////
    public void Close()
    {
        if(hLPT != INVALID_HANDLE_VALUE) 
        {
            DeviceApi.LptClose(hLPT);
            // Putting -1 back makes a second Close do nothing and makes later Writes return false
            // at once.
            hLPT = INVALID_HANDLE_VALUE;
        }
        
    }

    ///////////////////////////////////////////////////////////////////////
    ///Write: 写
    ///strOut: 输出的数据
    ///////////////////////////////////////////////////////////////////////
    public bool Write(string strOut) 
    {
        if(hLPT == INVALID_HANDLE_VALUE) 
        {
            return false;
        }
        // Encoding.Default uses the machine's default code page, so the bytes sent depend on the
        // system; the count passed below is the byte length, which for Chinese text is larger than
        // the character count.
        byte[] tmpStr=(System.Text.Encoding.Default.GetBytes(strOut));
        return (DeviceApi.LptSend(hLPT,tmpStr,tmpStr.Length));
    }

    ///////////////////////////////////////////////////////////////////////
    ///Write: 写
    ///byteData: 输出的数据
    ///////////////////////////////////////////////////////////////////////
    public bool Write(byte[] byteData) 
    {
        if(hLPT == INVALID_HANDLE_VALUE) 
        {
            return false;
        }

        return DeviceApi.LptSend(hLPT,byteData, byteData.Length);
    }




    }
}
