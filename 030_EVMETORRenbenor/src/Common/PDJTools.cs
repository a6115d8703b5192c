/**********************************************/
/* 攀登机用 类      */
/**********************************************/


using System.Runtime.InteropServices;
using System.Text;
namespace EVMETOR.Renbenor.Common
{
    /// <summary>
    /// Declares native entry points only and keeps no state. ht32dll.dll, PDA.dll and ePos.dll are
    /// loaded from a Libraries subfolder, while ePosnew.dll is named without a folder.
    /// </summary>
    public class PDJTools
    {

      

        /// <summary>
        /// 868新栋联
        /// </summary>
        [DllImport(@"Libraries\ht32dll.dll")]
        public static extern long Usb_HTMessage(StringBuilder iserial, StringBuilder itpye, ulong mIndex);
      
        /// <summary>
        /// 转换4.31 及之前版本
        /// </summary>
        [DllImport(@"Libraries\PDA.dll")]
        public static extern int ExFGet(StringBuilder pcfile, StringBuilder pdafile, int comno, long baud, int serialno);
        /// <summary>
        /// 转换4.31 及之前版本
        /// </summary>
        [DllImport(@"Libraries\PDA.dll")]
        public static extern int ExFPut(StringBuilder pcfile, StringBuilder pdafile, int comno, long baud, int serialno);

        #region Allways ePos DLL

        /// <summary>
        /// These three ePos.dll functions use their C# names as export names, since no EntryPoint
        /// is given.
        /// </summary>
        [DllImport(@"Libraries\ePos.dll")]
        public static extern int SetBaud(int nPort, int nBAud);


        /// <summary>
        /// The string arguments are marshaled with the default character set of DllImport, because
        /// no CharSet is set.
        /// </summary>
        [DllImport(@"Libraries\ePos.dll")]
        public static extern int EcrComm(int iEcrNo, string strCommand, string strEcrType, int iSD, int iShopNo);


        /// <summary>
        /// Takes no port number, unlike SetBaud.
        /// </summary>
        [DllImport(@"Libraries\ePos.dll")]
        public static extern int CloseCom();

        #endregion

        #region 3700用 ePos DLL

        /// <summary>
        /// EntryPoint maps the 3700-suffixed C# names to the same export names in ePosnew.dll. The
        /// suffix is needed because C# cannot declare two methods with the same name and parameters
        /// in one class.
        /// </summary>
        [DllImport(@"ePosnew.dll", EntryPoint = "SetBaud")]
        public static extern int SetBaud3700(int nPort, int nBAud);


        [DllImport(@"ePosnew.dll", EntryPoint = "EcrComm")]
        public static extern int EcrComm3700(int iEcrNo, string strCommand, string strEcrType, int iSD, int iShopNo);


        [DllImport(@"ePosnew.dll", EntryPoint = "CloseCom")]
        public static extern int CloseCom3700();

        #endregion

        /// <summary>
        /// Values run 0 to 5 in R_/W_ pairs per document kind, with R_ on the even number. The
        /// explicit numbers keep each value fixed if members are reordered.
        /// </summary>
        public enum ePosCommand
        {
            /// <summary>
            /// PC让Ecr执行，将数据从PC中上传至Ecr(入库单)
            /// </summary>
            R_PDIN = 0,
            /// <summary>
            /// PC让Ecr执行，将数据从Ecr中下载至PC(入库单)
            /// </summary>
            W_PDIN = 1,
            /// <summary>
            /// PC让Ecr执行，将数据从PC中上传至Ecr(出库单)
            /// </summary>
            R_PDOUT = 2,
            /// <summary>
            /// PC让Ecr执行，将数据从Ecr中下载至PC(出库单)
            /// </summary>
            W_PDOUT = 3,
            /// <summary>
            /// PC让Ecr执行，将数据从PC中上传至Ecr(供应商资料)
            /// </summary>
            R_PSTORE = 4,
            /// <summary>
            /// PC让Ecr执行，将数据从Ecr中下载至PC(供应商资料)
            /// </summary>
            W_PDSTORE = 5,
        }

        
    }
}
