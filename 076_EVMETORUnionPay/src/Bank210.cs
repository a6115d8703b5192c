/*
 * Maps each requested transaction kind to a one-letter code and builds a request frame of
 * Base64-encoded fields: '@', then the fields joined by '#', then '$'. An MD5 hash of the plain
 * values is one of those fields. The frame goes to the native bankall export, which writes its
 * reply into a 1024-character buffer. The reply is stripped of its frame characters, split on '|',
 * and its first field is decoded as a two-digit response code. On "00", a purchase, cancel or
 * return yields reference and trace data that a later cancel or return reads back from Memo. Each
 * call also writes the converted reply to returnbank.txt beside the executable.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Web;

using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.OpenSsl;

namespace EVMETOR.UnionPay
{
    public class Bank210 : BankBase
    {
        /// <summary>
        /// The first buffer carries the request and the reply is read from the second. CallMeth
        /// gives the second buffer 1024 characters of capacity before the call.
        /// </summary>
        [DllImport(@"C:\PIS\YZMISDLL.dll", EntryPoint = "bankall", CallingConvention = CallingConvention.Cdecl)]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        // 读取数据
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        // 写入数据
        //WritePrivateProfileString() 函数的返回值是bool型，用来判断操作是否成功。一旦操作失败通过函数GetLastError()可以得到其失败原因的代码
        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);


        // 读取ini文件(区段，获取，文件路径)
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            // The buffer holds 255 characters including the terminator, so longer values come back
            // cut short. A missing section or key yields the empty default; the returned count is
            // not checked.
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        //  写ini文件(区段名，属性名，属性值)
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Writes always target bankinfos.ini in the startup folder, while IniReadValue reads
            // any path given, so a read sees these writes only when the caller passes this same
            // file.
            string INIFilePath = System.Windows.Forms.Application.StartupPath + @"\bankinfos.ini";
            WritePrivateProfileString(Section, Key, Value, INIFilePath);
        }

        public Bank210()
        {
            BankCode = "210";
            BankName = "工行V0.2.0.8";

        }

        /// <summary>
        /// Translates the TransType into CallMeth's code. PrintLast and PrintTheTrans share "P",
        /// and Settle uses the digit zero. Any other value returns a new BankParm carrying only a
        /// message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    #region 收款
                    return CallMeth(input, "C");
                #endregion
                case TransType.Cancel:
                    #region 撤销
                    return CallMeth(input, "D");
                #endregion
                case TransType.Return:
                    #region 退货
                    return CallMeth(input, "R");
                #endregion
                case TransType.Query:
                    #region 查询
                    return CallMeth(input, "I");
                #endregion
                case TransType.SignIn:
                    #region 签到
                    return CallMeth(input, "A");
                #endregion
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    #region 打印交易
                    return CallMeth(input, "P");
                #endregion
                case TransType.Settle:
                    #region 结算
                    return CallMeth(input, "0");
                default:
                    BankParm bankParm = new BankParm();
                    bankParm.MessageText = "没有此接口";
                    return bankParm;
                    #endregion
            }
        }


        /// <summary>
        /// Builds the request for the given code, calls the DLL, then interprets the reply.
        /// Response stays 0 on every failure path and is set to 1 only when the reply code is "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm res = new BankParm();
            string obj_in_str = string.Empty;
            res.Response = 0;
            string amt = string.Empty;
            // If an ID is longer than 8 characters after trimming, Space receives a negative count
            // and PadLeft throws. This happens before any try block, so the exception reaches the
            // caller.
            string pos_id = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ope_code = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string biz_type = string.Empty;
            string amt_trans = string.Empty;
            string remark = string.Empty;
            string mac = string.Empty;
            string md5str = string.Empty;
            string PrintPath = "toprint.txt";

            DateTime now = DateTime.Now;
            // The result is a 14-digit stamp: a four-digit year, then month, day, hour, minute and
            // second, each padded to two digits.
            string requestTime = now.Year.ToString() +
                        now.Month.ToString().PadLeft(2, '0') +
                        now.Day.ToString().PadLeft(2, '0');
            requestTime += now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') +
                            now.Second.ToString().PadLeft(2, '0');

            string A007 = "";
            // The 1024 spaces copied into o_field_62 set the capacity that the native call writes
            // its reply into; field_62 itself is replaced by the request frame below.
            string field_62 = Util.Space(1024);
            StringBuilder o_field_62 = new StringBuilder();
            o_field_62.Append(field_62);
            string fChar = "";
            Random rd = new Random();
            while (fChar.Length < 3)
            {
                fChar = fChar + rd.Next(9);
            }


            switch (ls_transType)
            {
                #region 消费
                case "C":
                    res.TransType = TransType.Pay;
                    biz_type = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("emv_purchase"));
                    // The amount is turned into whole cents, so 12.34 becomes "1234".
                    // Convert.ToInt32 rounds to the nearest integer with ties to even, and an
                    // amount above the Int32 range throws OverflowException to the caller.
                    amt = Convert.ToInt32(input.Amount * 100).ToString();
                    amt_trans = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(amt));
                    remark = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(""));
                    mac = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(mac));
                    // The hash input uses the plain business name and amount, not the Base64 forms
                    // placed in the frame.
                    md5str = "emv_purchase" + amt + mac;
                    // The frame carries the hash as 32 uppercase hex digits.
                    A007 = MD5(md5str);
                    field_62 = "@" + biz_type + "#" + amt_trans + "#" + remark + "#" + mac + "#" + A007 + "$";
                    break;
                #endregion
                #region 撤销和退货
                case "D":
                case "R":
                    // D and R share this branch. The choice between cancel and return comes from
                    // the day gap to OperDate, not from the letter passed in.
                    res.TransType = TransType.Cancel;
                    DateTime currentTime = DateTime.Now;
                    DateTime date1 = currentTime.Date;
                    DateTime date2 = input.OperDate.Date;
                    // The stamp is rebuilt from OperDate.Date, so its time part is always six
                    // zeros.
                    requestTime = date2.Year.ToString() +
                            date2.Month.ToString().PadLeft(2, '0') +
                            date2.Day.ToString().PadLeft(2, '0');
                    requestTime += date2.Hour.ToString().PadLeft(2, '0') + date2.Minute.ToString().PadLeft(2, '0') +
                            date2.Second.ToString().PadLeft(2, '0');
                    // The gap is counted in whole days. A sale dated today gives 0 and is
                    // cancelled; one from yesterday gives 1 and is returned. A future OperDate
                    // gives a negative gap and also takes the return branch.
                    TimeSpan span = date1 - date2;
                    Int32 daySpan = span.Days;

                    amt = Convert.ToInt32(input.Amount * 100).ToString();
                    amt_trans = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(amt));
                    // Memo must hold a '/' with the trace after it, as written by a successful
                    // payment below. Without one, indexing [1] throws outside the try block.
                    String[] retrieveData = input.Memo.Split('/');
                    String Trace = retrieveData[1];
                    if (daySpan >= 0 && daySpan < 1)
                    {
                        res.TransType = TransType.Cancel;
                        biz_type = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("emv_unpurchase"));
                        // The amount field joins the amount and the original trace with '_', while
                        // the hash below uses ReferenceNo instead. Both branches build the same
                        // frame and differ only in res.TransType.
                        amt_trans = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(amt + "_" + Trace));
                        remark = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(""));
                        mac = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(mac));
                        md5str = "retrieve" + amt + "_" + input.ReferenceNo + mac;
                        A007 = MD5(md5str);
                        field_62 = "@" + biz_type + "#" + amt_trans + "#" + remark + "#" + mac + "#" + A007 + "$";
                    }
                    else
                    { // 跨天的 退货
                        res.TransType = TransType.Return;
                        biz_type = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("emv_unpurchase"));
                        amt_trans = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(amt + "_" + Trace));
                        remark = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(""));
                        mac = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(mac));
                        md5str = "retrieve" + amt + "_" + input.ReferenceNo + mac;
                        A007 = MD5(md5str);
                        field_62 = "@" + biz_type + "#" + amt_trans + "#" + remark + "#" + mac + "#" + A007 + "$";
                    }
                    break;

                #endregion
                #region 查询
                case "I":
                    res.TransType = TransType.Query;
                    biz_type = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("retrieve"));
                    // A query sends only '_' followed by ReferenceNo in the amount slot, and the
                    // hash uses the same text after "retrieve".
                    amt_trans = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("_" + input.ReferenceNo));
                    remark = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(""));
                    mac = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(mac));
                    md5str = "retrieve_" + input.ReferenceNo + mac;
                    A007 = MD5(md5str);
                    field_62 = "@" + biz_type + "#" + amt_trans + "#" + remark + "#" + mac + "#" + A007 + "$";
                    break;
                #endregion
                case "0":
                    res.TransType = TransType.Settle;
                    biz_type = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("settle"));
                    amt_trans = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(""));
                    remark = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(""));
                    mac = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(mac));
                    md5str = "settle" + mac;
                    A007 = MD5(md5str);
                    field_62 = "@" + biz_type + "#" + amt_trans + "#" + remark + "#" + mac + "#" + A007 + "$";
                    break;
                case "A":
                    res.TransType = TransType.SignIn;
                    biz_type = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("signin"));
                    amt_trans = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(""));
                    remark = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(""));
                    mac = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(mac));
                    md5str = "signin" + mac;
                    A007 = MD5(md5str);
                    field_62 = "@" + biz_type + "#" + amt_trans + "#" + remark + "#" + mac + "#" + A007 + "$";
                    break;
                default:
                    res.MessageText = "没有此交易类型";
                    return res;
            }

            try
            {

                // PrintPath is relative, so it resolves against the current working directory, not
                // the startup folder used for returnbank.txt.
                if (File.Exists(PrintPath))
                {
                    File.Delete(PrintPath);
                }
                GLog.WriteLog("请求明串:" + md5str.ToString());
                GLog.WriteLog("请求:" + field_62.ToString());
                StringBuilder sf = new StringBuilder(field_62);
                // The numeric result of bankall is not examined; only the text written into
                // o_field_62 is used.
                uint a = bankall(sf, o_field_62);
                field_62 = o_field_62.ToString();
                GLog.WriteLog("返回:" + field_62.ToString());
                // For example, "@AA#BB$" becomes "AA|BB", which is split on '|' further down.
                field_62 = field_62.Replace("@", "").Replace("$", "").Replace("#", "|");
                GLog.WriteLog("返回转换:" + field_62.ToString());
                // Either branch leaves returnbank.txt holding only this reply followed by a fixed
                // marker text.
                if (File.Exists(System.Windows.Forms.Application.StartupPath + @"\returnbank.txt"))
                {
                    File.Delete(System.Windows.Forms.Application.StartupPath + @"\returnbank.txt");
                    File.WriteAllText(System.Windows.Forms.Application.StartupPath + @"\returnbank.txt", field_62 + "mispos测试日志");
                }
                else
                {
                    File.WriteAllText(System.Windows.Forms.Application.StartupPath + @"\returnbank.txt", field_62 + "mispos测试日志");
                }
            }
            catch (Exception ex)
            {
                // Failures in file handling, logging or the native call, including a DLL that
                // cannot be loaded, end here with Response left at 0.
                amt = "连接银联pos失败:" + ex.Message;
                res.MessageText = amt;
                return res;
            }
            if (field_62.Length < 1)
            {
                res.MessageText = "返回的长度为0";
                return res;
            }
            // The log line below reads element [1] without a check, so a reply with no '|' throws
            // IndexOutOfRangeException outside any try block.
            string[] array_filed62 = field_62.Split('|');

            // DecodeBase64 returns the raw text when the field is not valid Base64, so a plain
            // "00" is still recognised.
            string respone = DecodeBase64(array_filed62[0]);
            GLog.WriteLog("返回解析:" + respone.ToString() + DecodeBase64(array_filed62[1]));
            string message = "";
            // An unlisted code leaves message empty, so the failure text shows only the code.
            switch (respone)
            {
                case "00": message = "成功"; break;
                case "01": message = "报文格式错误"; break;
                case "02": message = "报文域值错误"; break;
                case "03": message = "报文HASH错误"; break;
                case "05": message = "主动模式下需要先进行配置.exe"; break;
                case "06": message = "配置错误"; break;
                case "11": message = "收银机需要请提供机具ID（snid）信息"; break;
                case "12": message = "该机具ID已经使用"; break;
                case "13": message = "该机具ID还未进行配置"; break;
                case "14": message = "被动模式下通讯数据格式错误"; break;
                case "19": message = "被动模式下系统异常"; break;
                case "20": message = "网络通信异常"; break;
                case "91": message = "交易异常返回"; break;
                case "95": message = "交易taskid重复,该交易POS机有返回"; break;
                case "97": message = "交易taskid重复"; break;
                case "98": message = "DLL调用异常" + DecodeBase64(array_filed62[1]); break;
                case "99": message = "系统异常" + DecodeBase64(array_filed62[1]); break;
                default: break;
            }

            if (respone == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // In this class CardNo is always this fixed run of twenty nines.
                    string REFER_NO = "99999999999999999999";
                    string checkNo = "";
                    string Trace = "";
                    try
                    {
                        if (array_filed62[1].Length > 0)
                        {
                            // Trace is kept in its Base64 form, while checkNo is decoded. Memo
                            // therefore stores the encoded trace, and a later cancel sends that
                            // encoded text after '_'.
                            Trace = array_filed62[1];
                        }
                        if (DecodeBase64(array_filed62[3]).Length > 0)
                        {
                            checkNo = DecodeBase64(array_filed62[3]);
                        }
                    }
                    catch (Exception er)
                    {
                        // A reply with fewer than four fields fails at [3] and is reported here
                        // instead of being thrown.
                        res.MessageText = "转换截取失败：" + er.Message;
                        return res;
                    }
                    // The "checkNo/Trace" layout is what the cancel and return branch splits on
                    // '/' to recover the trace.
                    string memo = checkNo + "/" + Trace;

                    res.Response = 1;
                    res.CardNo = REFER_NO;
                    res.Amount = input.Amount;
                    res.ReferenceNo = checkNo;
                    res.PrintFile = PrintPath;

                    res.OperID = input.OperID;
                    res.OperName = input.OperName;
                    res.Memo = memo;
                    res.MessageText = "";
                    // A later cancel compares this date with today to choose between cancel and
                    // return.
                    res.OperDate = DateTime.Now;
                }
                else
                {
                    // Query, settle and sign-in carry no card or amount, so success returns empty
                    // fields and a zero amount.
                    res.Response = 1;
                    res.CardNo = "";
                    res.Amount = 0;
                    res.ReferenceNo = "";
                    res.PrintFile = PrintPath;

                    res.OperID = input.OperID;
                    res.OperName = input.OperName;
                    res.Memo = "";
                    res.MessageText = "";
                }
            }
            else
            {
                res.MessageText = "交易失败，响应码：" + respone + message;
            }


            return res;

        }
        #region 10045

        /// <summary>
        /// 生成指定数量的空格符
        /// </summary>
        /// <param name="count">空格数量</param>
        /// <returns>生成的空格符</returns>
        protected string Space(int count)
        {
            // A negative count makes PadLeft throw ArgumentOutOfRangeException; zero gives an
            // empty string.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        /// <summary>
        /// 计算字符串MD5值
        /// </summary>
        /// <param name="encryptString">要计算的字符串</param>
        /// <returns>字符串MD5值</returns>
        public static string MD5(string encryptString)
        {
            // Encoding.Default follows the machine's code page on .NET Framework, so non-ASCII
            // input can hash differently from one machine to another.
            byte[] result = Encoding.Default.GetBytes(encryptString);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] output = md5.ComputeHash(result);
            // BitConverter gives pairs such as "0A-1B"; removing the hyphens leaves 32 uppercase
            // hex digits.
            string encryptResult = BitConverter.ToString(output).Replace("-", "");
            return encryptResult;
        }

        /// <summary>
        /// Any failure, whether invalid Base64, a decoding error or null input, returns the input
        /// unchanged, so callers cannot tell decoded text from raw text.
        /// </summary>
        public static string DecodeBase64(System.Text.Encoding encode, string result)
        {
            string decode = "";
            try
            {
                byte[] bytes = Convert.FromBase64String(result);
                decode = encode.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }

        public static string DecodeBase64(string result)
        {
            return DecodeBase64(System.Text.Encoding.UTF8, result);
        }

        #endregion
    }
}
