/*
 * Declares the native entry points that the device code calls. ht32dll.dll reports a USB device's
 * serial and type into StringBuilder buffers, and PDA.dll copies a file between a PC path and a
 * terminal path over a COM port. ePos.dll and ePosnew.dll each export SetBaud, EcrComm and
 * CloseCom; the ePosnew.dll imports use EntryPoint so the same exported names bind to separate C#
 * methods ending in 3700. Every import marshals strings as ANSI and does not record the last Win32
 * error.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace EVMETOR.FOOD.Device.pdj
{
    public class Win32Uility
    {
        //新盘点机
        //盘点机读数据
       [DllImport("ht32dll.dll", CharSet = CharSet.Ansi, SetLastError = false)]
        public static extern long Usb_HTMessage(StringBuilder iserial, StringBuilder itpye, ulong mIndex);

       //下载文件库存，入库，出库，打排，商品
       [DllImport("PDA.dll", CharSet = CharSet.Ansi, SetLastError = false)]
       public static extern int ExFGet(StringBuilder pcfile, StringBuilder pdafile, int comno, long baud, int serialno);

        //上传文件库存，入库，出库，打排，商品
       [DllImport("PDA.dll", CharSet = CharSet.Ansi, SetLastError = false)]
       public static extern int ExFPut(StringBuilder pcfile, StringBuilder pdafile, int comno, long baud, int serialno);


        //-----------------------------------------------------------------------------------------

        //原有的磅秤
        //3500
       [DllImport("ePos.dll", CharSet = CharSet.Ansi, SetLastError = false)]
       public static extern int SetBaud(int nPort, int nBAud);
       /// <summary>
       /// The caller runs SetBaud, then EcrComm only if SetBaud returned 0, then CloseCom from the
       /// same library.
       /// </summary>
       [DllImport("ePos.dll", CharSet = CharSet.Ansi, SetLastError = false)]
       public static extern int EcrComm(int iEcrNo, string strCommand, string strEcrType, int iSD, int iShopNo);
       [DllImport("ePos.dll", CharSet = CharSet.Ansi, SetLastError = false)]
       public static extern int CloseCom();

       //3700
        [DllImport("ePosnew.dll", EntryPoint = "SetBaud", CharSet = CharSet.Ansi, SetLastError = false)]
       public static extern int SetBaud3700(int nPort, int nBAud);
       [DllImport("ePosnew.dll", EntryPoint = "EcrComm", CharSet = CharSet.Ansi, SetLastError = false)]
       public static extern int EcrComm3700(int iEcrNo, string strCommand, string strEcrType, int iSD, int iShopNo);
       [DllImport("ePosnew.dll", EntryPoint = "CloseCom", CharSet = CharSet.Ansi, SetLastError = false)]
       public static extern int CloseCom3700();
       /// <summary>
       /// The names echo the R- and W- action strings with underscores in place of hyphens; the
       /// values 0 to 5 follow declaration order.
       /// </summary>
       public enum ePosCommand
       {
           R_PDIN = 0,
           W_PDIN = 1,
           R_PDOUT = 2,
           W_PDOUT = 3,
           R_PSTORE = 4,
           W_PDSTORE = 5,

         
       };
    }
}
