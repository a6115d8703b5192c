/*
 * Keeps process-wide file paths as static get/set properties. They cover the card-recharge backup,
 * the init file, the error and general logs, the bill and bill-flow files, the flow-number file,
 * the data-transfer and sales-deletion logs and the upload file. Alongside them sit the local MAC
 * address, the local IP and a last-error message. Nothing here sets the values: every field is
 * null until other code assigns it, except _uploadFile, which starts as an empty string. The
 * properties do no checking, so a caller that opens one of these files must handle a null or empty
 * path itself.
 */
using System;

namespace EVMETOR.Renbenor.Common.Global
{
    public static class GSys
    {
        ///<summary>
        ///卡充值备份文件
        ///</summary>
        public static string CardRechargeFile
        {
            get { return _cardRechargeFile; }
            set { _cardRechargeFile = value; }
        }

        public static string InitFile
        {
            get { return _initFile; }
            set { _initFile = value; }
        }

        ///<summary>
        ///错误日志文件
        ///</summary>
        public static string ErrorFile
        {
            get { return _errorFile; }
            set { _errorFile = value; }
        }

        ///<summary>
        ///交易小票文件
        ///</summary>
        public static string BillFile
        {
            get { return _billFile; }
            set { _billFile = value; }
        }

        public static string BillFlowFile
        {
            get { return _billFlowFile; }
            set { _billFlowFile = value; }
        }

        ///<summary>
        ///流水号
        ///</summary>
        public static string FlowNoFile
        {
            get { return _flowNoFile; }
            set { _flowNoFile = value; }
        }

        public static string LogFile
        {
            get { return _logFile; }
            set { _logFile = value; }
        }

        public static string DataTransLogFile
        {
            get { return _dataTransLogFile; }
            set { _dataTransLogFile = value; }
        }

        /// <summary>
        /// 销售概览手动删除流水日志
        /// </summary>
        public static string FSLogFile
        {
            get { return _fSLogFile; }
            set { _fSLogFile = value; }
        }

        /// <summary>
        /// 销售概览手动删除单品流水日志
        /// </summary>
        public static string ItemSLogFile
        {
            get { return _itemSLogFile; }
            set { _itemSLogFile = value; }
        }

        public static string UploadFile
        {
            get { return _uploadFile; }
            set { _uploadFile = value; }
        }

        /// <summary>
        /// Backing fields for the path properties above; none is assigned inside this class.
        /// </summary>
        private static string _cardRechargeFile;
        private static string _initFile;
        private static string _errorFile;
        private static string _billFile;
        private static string _billFlowFile;
        private static string _flowNoFile;
        private static string _logFile;
        private static string _dataTransLogFile;
        private static string _fSLogFile;
        private static string _itemSLogFile;
        /// <summary>
        /// The only field with an initial value, so it reads as empty rather than null before
        /// setup.
        /// </summary>
        private static string _uploadFile = string.Empty;

        public static string LocalMac
        {
            get { return _localMac; }
            set { _localMac = value; }
        }

        private static String _localMac;

        public static String LocalIp
        {
            set { _localIp = value; }
            get { return _localIp; }
        }

        private static String _localIp;

        public static string ErrMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }

        /// <summary>
        /// Shared last-error text that any code can overwrite, so it should be read right after the
        /// call that set it.
        /// </summary>
        private static string _errMsg;
    }
}
