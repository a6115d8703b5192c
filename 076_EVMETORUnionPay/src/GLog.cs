using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银行接入日志：程序目录 Log\UnionPay_yyyyMMdd.log；未完成的交易另记 Log\UnionPay_error_yyyyMMdd.log 以便对账
    /// </summary>
    public static class GLog
    {
        private static readonly object _lock = new object();

        private static void Append(string prefix, string text)
        {
            try
            {
                lock (_lock)
                {
                    string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, prefix + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("HH:mm:ss.fff ") + text + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (Exception) { }
        }

        public static void WriteLog(string text)
        {
            Append("UnionPay_", text);
        }

        /// <summary>
        /// 移动POS接入日志
        /// </summary>
        public static void WriteLog_ydpos(string text)
        {
            Append("UnionPay_ydpos_", text);
        }

        /// <summary>
        /// 记录未完成（需对账）的交易：流水号、付款码、备注、金额
        /// </summary>
        public static void WriteLog_error(string flowNo, string payCode, string memo, string amount)
        {
            Append("UnionPay_error_", string.Join("|", flowNo, payCode, memo, amount));
        }

        public static void WriteLog_error_new(string flowNo, string payCode, string memo, string amount)
        {
            WriteLog_error(flowNo, payCode, memo, amount);
        }

        public static void WriteLog_error_new_ydpos(string flowNo, string payCode, string memo, string amount)
        {
            Append("UnionPay_ydpos_error_", string.Join("|", flowNo, payCode, memo, amount));
        }

        /// <summary>
        /// 交易参数日志：银行编码、传入(true)/传出(false)
        /// </summary>
        public static void WritePULog(string bankCode, bool isInput, BankParm parm)
        {
            if (parm == null)
                return;
            WriteLog(string.Format("[{0}]{1} TransType={2} Amount={3} Response={4} FlowNo={5} ReferenceNo={6} Memo={7} MessageText={8}",
                bankCode, isInput ? "传入" : "传出", parm.TransType, parm.Amount, parm.Response, parm.FlowNo, parm.ReferenceNo, parm.Memo, parm.MessageText));
        }

        public static void WriteUBLog(string bankCode, bool isInput, byte[] data)
        {
            WriteLog(string.Format("[{0}]{1} {2}", bankCode, isInput ? "传入" : "传出", Encoding.Default.GetString(data)));
        }

        /// <summary>
        /// 记录结构体或对象各字段的值
        /// </summary>
        public static void GetTData<T>(T data, string title)
        {
            StringBuilder sb = new StringBuilder(title);
            if (data != null)
            {
                foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                    sb.Append(' ').Append(f.Name).Append('=').Append(f.GetValue(data));
                foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    if (p.GetIndexParameters().Length == 0)
                        sb.Append(' ').Append(p.Name).Append('=').Append(p.GetValue(data, null));
            }
            WriteLog(sb.ToString());
        }
    }

    /// <summary>
    /// 交易过程中的共享状态
    /// </summary>
    public static class Config
    {
        /// <summary>操作员已取消等待</summary>
        public static bool IsCancelPay;
        /// <summary>已发出撤销</summary>
        public static bool CancelPay;
        /// <summary>已付款</summary>
        public static bool PayStatu;
        /// <summary>已提交付款</summary>
        public static bool PaypostStatu;
        /// <summary>等待窗体置顶</summary>
        public static bool topmost = true;
        /// <summary>读卡器接串口（"1"），否则由读卡库读卡</summary>
        public static string IsSerialPort = "0";
        /// <summary>读卡器串口</summary>
        public static string Com1 = "COM1";
        /// <summary>读卡器波特率</summary>
        public static string BaudRate = "2400";

        /// <summary>
        /// 文本转整数，不是整数时取默认值
        /// </summary>
        public static int StringToInt(string text, int def)
        {
            int value;
            return int.TryParse(text, out value) ? value : def;
        }
    }
}
