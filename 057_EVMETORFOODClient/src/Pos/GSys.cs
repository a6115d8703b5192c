/*
 * Holds process-wide values as static properties: paths of local configuration, error, bill,
 * flow-number, log, upload and sheet-data files, plus the machine's MAC address, IP and an error
 * message. Every property is a plain get/set over its private field with no checks, so a value set
 * anywhere is seen by every later reader in the process. Only the upload path and the sheet-data
 * folder start with a value; the other fields are null until assigned. Program's UI-thread
 * exception handler builds its offline sheet file paths under SheetDataFile.
 */
using EVMETOR.Renbenor.Util;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
    public static class GSys
    {
        private static string _initFile;
        private static string _errorFile;
        private static string _billFile;
        private static string _billFlowFile;
        private static string _flowNoFile;
        private static string _logFile;
        private static string _dataTransLogFile;
        private static string _fSLogFile;
        private static string _itemSLogFile;
        private static string _vipCardRechargeLog;
        /// <summary>
        /// Starts as an empty string, unlike the fields above, which start as null.
        /// </summary>
        private static string _uploadFile = string.Empty;
        /// <summary>
        /// Computed once when the class is first used, from the executable's folder. It has no
        /// trailing separator, so callers append "\\" before a file name.
        /// </summary>
        private static string _sheetDataFile = Application.StartupPath + "\\SheetData";

        /// <summary>
        /// 收银POS本地参数配置地址
        /// </summary>
        public static string InitFile
        {
            get { return GSys._initFile; }
            set { GSys._initFile = value; }
        }
        public static string ErrorFile
        {
            get { return GSys._errorFile; }
            set { GSys._errorFile = value; }
        }
        public static string BillFile
        {
            get { return GSys._billFile; }
            set { GSys._billFile = value; }
        }
        public static string BillFlowFile
        {
            get { return GSys._billFlowFile; }
            set { GSys._billFlowFile = value; }
        }
        public static string FlowNoFile
        {
            get { return GSys._flowNoFile; }
            set { GSys._flowNoFile = value; }
        }
        public static string LogFile
        {
            get { return GSys._logFile; }
            set { GSys._logFile = value; }
        }
        public static string DataTransLogFile
        {
            get { return GSys._dataTransLogFile; }
            set { GSys._dataTransLogFile = value; }
        }
        public static string FSLogFile
        {
            get { return GSys._fSLogFile; }
            set { GSys._fSLogFile = value; }
        }
        public static string ItemSLogFile
        {
            get { return GSys._itemSLogFile; }
            set { GSys._itemSLogFile = value; }
        }
        /// <summary>
        /// Exposes the _vipCardRechargeLog field under this property name.
        /// </summary>
        public static string VipCardRecharge
        {
            get { return GSys._vipCardRechargeLog; }
            set { GSys._vipCardRechargeLog = value; }
        }
        public static string UploadFile
        {
            get {
                return GSys._uploadFile;
            }
            set { GSys._uploadFile = value; }
        }
        public static string SheetDataFile
        {
            get { return GSys._sheetDataFile; }
            set { GSys._sheetDataFile = value; }
        }

        /// <summary>
        /// 获取mac地址
        /// </summary>
        private static string _localMac;
        /// <summary>
        /// 本机IP
        /// </summary>
        private static string _localIp;
        /// <summary>
        /// 错误提示
        /// </summary>
        private static string _errMsg;
        /// <summary>
        /// Only stores what a caller assigns; nothing in this class reads the network adapter.
        /// </summary>
        public static string LocalMac
        {
            get { return GSys._localMac; }
            set { GSys._localMac = value; }
        }
        public static string LocalIp
        {
            get { return GSys._localIp; }
            set { GSys._localIp = value; }
        }
        /// <summary>
        /// A single shared slot, so each assignment replaces the previous message.
        /// </summary>
        public static string ErrMsg
        {
            get { return GSys._errMsg; }
            set { GSys._errMsg = value; }
        }
    }
}
