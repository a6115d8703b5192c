/*
 * Acts as a static front for the SDK instance held by PriraDexLock. License checks, dongle
 * identity, string and amount encryption, and serial, parallel-port and printer output all forward
 * to that instance. A handle from an open call is passed to the later send, read and close calls.
 * The class also supplies a fixed registry path and application code, and fetches a code over HTTP
 * for a lock number.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace EVMETOR.Core.Utils
{
    public class ServerUtils
    {
        //注册表路径
        public static string RegPath
        {
            get { return @"HKEY_LOCAL_MACHINE\Software\evmetor\isscyms\3.5\setup"; }
        }
        /// <summary>
        /// 程序名称
        /// </summary>
        public static readonly string AppCode = "isscyms3";

        //判断当前锁是否是演示锁
        public static bool IsDemoNew()
        {
           
            bool b;

            //判断当前登陆锁是否为演示锁
            b = PriraDexLock.LibSDK.IsDemo();

            return b;
        }
        //判断当前锁是否是注册锁
        public static bool IsRegistedNew()
        {
            bool b;

            //判断当前登陆锁是否为注册锁
            b= PriraDexLock.LibSDK.IsRegistered(); 

            return b;
        }

        ///网页引用方式获取code
        public static string GetWebInfo(string pass, string _lockNo)
        {
            try
            {
                // Lock number and pass are concatenated into the query string as they are,
                // alongside a fixed product type.
                string strurl = "http://www.vendor.example/getcode/GetCode.ashx?no=" + _lockNo + "&producttype=29&getcodeid=" + pass;
                System.Net.WebClient myWebClient = new System.Net.WebClient();
                // The response body is decoded as GB2312 and trimmed of surrounding whitespace
                // before it is returned.
                myWebClient.Encoding = Encoding.GetEncoding("GB2312");
                string htmltext = myWebClient.DownloadString(strurl);
                myWebClient.Dispose();
                myWebClient = null;
                htmltext = htmltext.Trim();
                return htmltext;
            }
            catch (Exception e)
            {
                // Any download failure, such as a network or HTTP error, reaches the caller as the
                // caught exception.
                throw e;
            }
        }

        //客户端得到锁的信息
        public static string ClientGetDongleInfo()
        {
            // Six SDK values are each followed by a tab, the last one included, so splitting on
            // tab gives a trailing empty entry: id, serial, grant user, registration date, area,
            // agents.
            string info = PriraDexLock.LibSDK.GetDongleId() + "\t" + PriraDexLock.LibSDK.GetSerailNo() + "\t" + PriraDexLock.LibSDK.GetGrantUser()
                            + "\t" + PriraDexLock.LibSDK.GetRegDate() + "\t" + PriraDexLock.LibSDK.GetAreaName() + "\t" + PriraDexLock.LibSDK.GetAgentsName() + "\t";
           
            return info;
        }


        //取得Dogid
        public static string GetDogId()
        {
            return PriraDexLock.LibSDK.GetDongleId();
        }

        public static string GetSerailNo()
        {
            return  PriraDexLock.LibSDK.GetSerailNo();
        }

        //服务端验证授权
        public static string ServerGetGrantInfo(string lpcszInfo)
        {
            // Passes the client-supplied info string to the SDK and returns its check code
            // unchanged.
            string ReturnCheckCode = PriraDexLock.LibSDK.ClientGetGrantInfoInSever(lpcszInfo);
            return ReturnCheckCode;
        }

        #region DLL中的方法
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="lpszSrc"></param>
        /// <returns></returns>
        public static string PriradexEncrypt(string lpszSrc)
        {
            string returnStr = PriraDexLock.LibSDK.PriradexEncrypt(lpszSrc);
            return returnStr;
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="lpszSrc"></param>
        /// <returns></returns>
        public static string PriradexDecrypt(string lpszSrc)
        {
            string returnStr = PriraDexLock.LibSDK.PriradexDecrypt(lpszSrc);
            return returnStr;
        }


        /// <summary>
        /// PB加密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>

        public static string pbEncrypt(string str)
        {
            string returnStr = PriraDexLock.LibSDK.strEncrypt2004(str);
            return returnStr;
        }
        /// <summary>
        /// PB解密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string pbDecrypt(string str)
        {
            string returnStr = PriraDexLock.LibSDK.strDecrypt2004(str);
            return returnStr;
        }
        public static string AmountEncrypt(decimal amt)
        {
            // The amount goes to the SDK as a decimal and comes back as a string; AmountDecrypt
            // turns that string back into a decimal.
            string returnStr = PriraDexLock.LibSDK.of_amt_encrypt(amt);
            return returnStr;
        }
        public static decimal AmountDecrypt(string str)
        {
            decimal returnStr = PriraDexLock.LibSDK.of_amt_decrypt(str);
            return returnStr;
        }

        /// <summary>
        /// 打开COM端口
        /// </summary>
        /// <param name="PortNum"></param>
        /// <param name="BaudRate"></param>
        /// <param name="cParity"></param>
        /// <param name="ByteSize"></param>
        /// <param name="StopBits"></param>
        /// <returns></returns>
        public static IntPtr CommOpen(int PortNum, int BaudRate, char cParity, int ByteSize, int StopBits)
        {
            // Parity is passed as its character code narrowed to sbyte, and byte size and stop
            // bits are narrowed to byte; casts are unchecked, so values above 255 wrap, for
            // example 256 becomes 0.
            IntPtr returnVal = PriraDexLock.LibSDK.CommOpen(PortNum, BaudRate, (sbyte)cParity, (byte)ByteSize, (byte)StopBits);
            return returnVal;
        }
        /// <summary>
        /// 关闭COM端口
        /// </summary>
        /// <param name="hComm"></param>
        /// <returns></returns>
        public static bool CommClose(IntPtr hComm)
        {
            // Expects the handle returned by CommOpen.
            bool returnVal = PriraDexLock.LibSDK.CommClose(hComm);
            return returnVal;
        }
        public static int CommSend(IntPtr hComm, byte[] lpBuffer, int nNumberOfBytesToWrite)
        {
            // Hands lpBuffer to the SDK as given and returns the SDK's integer result.
            int returnVal = PriraDexLock.LibSDK.CommSend(hComm, lpBuffer);
            return (returnVal);
        }
        public static byte[] CommRead(IntPtr hComm, byte[] lpBuffer, int nBuffersize)
        {
            // Returns the array the SDK produces for the requested size nBuffersize.
            byte[] returnVal = PriraDexLock.LibSDK.CommRead(hComm, nBuffersize);
            return returnVal;
        }
        public static IntPtr LptOpen(string lpszLPT)
        {
            // The returned handle is the one LptSend and LptClose expect.
            IntPtr val = PriraDexLock.LibSDK.LptOpen(lpszLPT);
            return val;
        }
        public static void LptClose(IntPtr hLPT)
        {
            PriraDexLock.LibSDK.LptClose(hLPT);
        }
        public static bool LptSend(IntPtr hLPT, byte[] lpBuffer, int nNumberOfBytesToWrite)
        {
            bool Val = PriraDexLock.LibSDK.LptSend(hLPT, lpBuffer);
            return Val;
        }
        public static void AddPrintData(uint dwRow, string lpszText, int nType)
        {
            PriraDexLock.LibSDK.AddPrintData(dwRow, lpszText, nType);
        }
        public static bool WinDrvPrint(string printerName, uint dwCount, string fontName, int fontSize, bool bBold)
        {
             // Printer name, count, font name and size go to the SDK; true is returned on every
             // path that does not throw.
             PriraDexLock.LibSDK.WinDrvPrint(printerName, dwCount, fontName, fontSize);
             return true;
        }
        #endregion
    }
}
