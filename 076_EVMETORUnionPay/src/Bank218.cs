/*
 * Runs a wallet payment or refund through a modal payment form and exchanges data with it through
 * the [info] section of bankinfos.ini. The ini file sits in the startup folder, with any "oper\"
 * segment dropped from the path. Request turns the transaction type into a one-letter code.
 * CallMeth clears the result keys, writes refund details when needed, shows the form, and then
 * reads jg, orderno, type and returnmsg back. A jg starting with "00" counts as success: the
 * wallet type sets payway and payname, Memo becomes type/orderno/999, and WritePrintFiles writes a
 * GB2312 receipt.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

using BankUtil;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Each instance keeps the ini path in a field that CallMeth sets and the helpers read, so two
    /// overlapping CallMeth calls on one instance share that path.
    /// </summary>
    public class Bank218 : BankBase
    {
        /// <summary>
        /// Stays null until CallMeth runs; IniWriteValue and WritePrintFiles both depend on it
        /// having been set there first.
        /// </summary>
        private string inifilepath ;
        /// <summary>
        /// Win32 ini reader: copies the value of strKey in strSection into retVal, up to intSize
        /// characters, or copies strDef when the key is missing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, System.Text.StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// Win32 ini writer, which creates the file, section or key when it does not exist yet.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        
        public Bank218()
        {
            BankCode = "218"; BankName = "优友宝接口"; NeedRefNo = false;
           
        }

        #region 读ini文件
        /// <summary>
        /// 读ini文件
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // The buffer holds 255 characters, so a longer stored value comes back cut short.
            StringBuilder stringBuilder = new StringBuilder(255);
            // Strips "oper\" from the path on every read, so callers may pass either form; a
            // missing key or file yields the empty default.
            int result = GetPrivateProfileString(Section, Key, "", stringBuilder, 255, filepath.Replace(@"oper\", ""));
            return stringBuilder.ToString();
        }
        #endregion

        #region 写ini文件
        /// <summary>
        /// 写INI文件
        /// </summary>
        /// <param name="Section">INI文件中的段落</param>
        /// <param name="Key">INI文件中的关键字</param>
        /// <param name="Value">INI文件中关键字的数值</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Writes straight to the path CallMeth stored, so this only reaches the right file
            // after CallMeth has set inifilepath.
            long OpStation = WritePrivateProfileString(Section, Key, Value, this.inifilepath);
        }
        #endregion
        public override BankParm Request(BankParm input)
        {

            // Cancel and Return get separate codes, but CallMeth handles D and R the same way.
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    return CallMeth(input, "C");
                case TransType.Cancel://退货
                    return CallMeth(input, "D");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                default:
                    // An unsupported type returns a fresh BankParm with only the message set.
                    return new BankParm() { MessageText = "没有此接口" };
            }

        }

        /// <summary>
        /// Every failure path returns output with Response 0 and a MessageText; Response becomes 1
        /// only when jg starts with "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

           

            BankParm output = new BankParm();
            //保存交易类型
            string businessType = string.Empty;
           
            output.Response = 0;
            string response = string.Empty;
            // Pads to 20 characters. An ID longer than 20 gets no padding.
            string merchantNo = input.PosID.Trim() + Space(Math.Max(0, 20 - input.PosID.Trim().Length));
            string opId = input.OperID.Trim() + Space(Math.Max(0, 20 - input.OperID.Trim().Length));
            string PrintFile = "BankPrint.txt";
            string jg = "";         
            string orderno = "";           
            string returnmsg = "";
            // The path is rebuilt on each call, so a program started from a ...\oper\ subfolder
            // uses ...\bankinfos.ini in the parent folder.
            inifilepath = Application.StartupPath + @"\bankinfos.ini";
            GLog.WriteLog("银联接口:" + inifilepath);
            GLog.WriteLog("银联接口:" + inifilepath.Replace(@"oper\", ""));
            inifilepath =inifilepath.Replace(@"oper\", "");
            //写入值
            IniWriteValue("info", "jg", "");          
            IniWriteValue("info", "orderno", "");           
            IniWriteValue("info", "type", "");
            IniWriteValue("info", "returnmsg", "");


            switch (ls_transType)
                {
                    case "C"://消费
                        output.TransType = TransType.Pay;
                        { Control.CheckForIllegalCrossThreadCalls = false; }

                        // Amount in cents, zero-padded to 12 digits: 12.34 gives 1234 and then
                        // "000000001234". Convert.ToInt32 rounds a half cent to the nearest even
                        // number.
                        int num = Convert.ToInt32(input.Amount * 100m);
                        string amount = num.ToString().PadLeft(12, '0');
                        // ShowDialog is modal, so CallMeth waits here until the form closes and
                        // only then reads the ini keys.
                        FrmPayFlb125 pay = new FrmPayFlb125(input.Amount);
                        pay.ShowDialog();

                        break;
                    case "D"://退货  
                    case "R"://退货                   
                        output.TransType = TransType.Cancel;
                        // interval counts whole days from the operation date to today: 0 on the
                        // same day, 1 or more for earlier days, negative for a future date.
                        DateTime today = DateTime.Now.Date;
                        DateTime opDate = input.OperDate.Date;
                        // Builds a yyyyMMdd string from the operation date.
                        string date = opDate.Year + opDate.Month.ToString().PadLeft(2, '0') + opDate.Day.ToString().PadLeft(2, '0');
                        int interval = (today - opDate).Days;
                        output.TransType = TransType.Cancel;

                        { Control.CheckForIllegalCrossThreadCalls = false; }

                        num = Convert.ToInt32(input.Amount * 100m);
                        amount = num.ToString().PadLeft(12, '0');

                        //input.Memo 系统参考号
                        //获取交易简称和票据号
                        string[] memolist = input.Memo.Split('/');

                        //  0 无参考号/  1 当日/  2 隔日
                        //把退款的参考号写到配置文件
                        IniWriteValue("info", "refundtype", "0");

                        // A memo with fewer than three '/' segments leaves refundtype at 0 and
                        // writes no refundno.
                        if (memolist.Length >= 3)
                        {
                            IniWriteValue("info", "refundno", memolist[2]);
                            // Only an interval of 0 counts as same day (refundtype 1); earlier
                            // dates and future dates both give 2.
                            if (interval < 1 && interval >= 0)
                            {
                                IniWriteValue("info", "refundtype", "1");
                            }
                            else
                            {
                                IniWriteValue("info", "refundtype", "2");
                            }
                        }
                        // A refund shows the form with the amount negated, so 12.34 is passed as
                        // -12.34.
                        FrmPayFlb125 zf=new FrmPayFlb125(-input.Amount);
                        zf.ShowDialog();
                        // This is written after the form closes, so the type read back below is
                        // the memo's first segment. Split on a non-null string always returns at
                        // least one element, so index 0 exists.
                        IniWriteValue("info", "type",memolist[0]);
                        break;
                    default:
                        output.MessageText = "没有此交易类型";
                        // An unknown code returns before any form appears, but after the result
                        // keys have already been cleared.
                        return output;
                }
                try
                {
                    // BankPrint.txt is a relative path, so it resolves against the current working
                    // directory rather than the startup folder. Deleting it here means a run that
                    // writes no new receipt leaves no old one behind.
                    if (File.Exists(PrintFile))
                    {
                        File.Delete(PrintFile);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // If the ini file is missing, all four values stay empty and the jg check below
                // returns an empty message.
                if (File.Exists(inifilepath))
                {
                    jg = IniReadValue("info", "jg", inifilepath);                    
                    orderno = IniReadValue("info", "orderno", inifilepath);                    
                    businessType = IniReadValue("info", "type", inifilepath);
                    returnmsg = IniReadValue("info", "returnmsg", inifilepath);
                }
            // Guards the Substring below: a jg of zero or one character is treated as failure and
            // returns returnmsg as the message.
            if(jg.Length<2)
            {
                output.MessageText = returnmsg;
                return output;
            }          
            if (jg.Substring(0, 2) == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {                     

                        output.Response = 1;
                        // A fixed 20-digit card number is reported because no card number is read
                        // from the ini file.
                        output.CardNo = "99999999999999999999";
                        output.Amount = input.Amount;
                        output.ReferenceNo = orderno;
                        output.PrintFile = PrintFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;

                        // Each wallet code or its display name is turned into the display name
                        // plus a payway and payname. An unrecognised type keeps its raw text and
                        // leaves payway and payname unset.
                        if (businessType == "mcpay" || businessType == "微信")
                        {
                            businessType = "微信";
                            output.payway = UnionPayType.YL3;
                            output.payname = "银联|微信";
                        }
                        else if (businessType == "alipay" || businessType == "支付宝")
                        {
                            businessType = "支付宝";
                            output.payway = UnionPayType.YL2;
                            output.payname = "银联|支付宝";
                        }
                        else if (businessType == "qqpay" || businessType == "qq钱包")
                        {
                            businessType = "qq钱包";
                            output.payway = UnionPayType.YL4;
                            output.payname = "银联|qq钱包";
                        }
                        else if (businessType == "yypay" || businessType == "优友宝")
                        {
                            businessType = "优友宝";
                            output.payway = UnionPayType.YL1;
                            output.payname = "银联|优友宝";
                        }
                        else if (businessType == "ylpay" || businessType == "云闪付")
                        {
                            businessType = "云闪付";
                            output.payway = UnionPayType.YL5;
                            output.payname = "银联|云闪付";
                        }

                        // WritePrintFiles splits this type/orderno/999 string on '/' and prints
                        // segment 1, orderno, as the voucher number.
                        output.Memo = businessType + "/" + orderno + "/" + "999";
                        output.MessageText = "";
                        // PrintFile already holds the same name from above, so a false return
                        // leaves it set and only the receipt content is missing.
                        if (WritePrintFiles(input, output.Memo))
                        {
                            output.PrintFile = "BankPrint.txt";
                        }

                    }
                    else
                    {
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        output.PrintFile = PrintFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                }
                else
                {
                    // A jg that does not start with "00" is reported with returnmsg appended to
                    // the failure text.
                    output.MessageText = "交易失败，响应码：" + returnmsg;
                }
           
            return output;
        }

        #region 封装方法
        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // PadLeft on an empty string gives count spaces. A negative count throws
            // ArgumentOutOfRangeException, which is why callers clamp the width with Math.Max(0,
            // ...).
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// 获取字符最后的指定长度
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            int indexnum = 0;
            // Keeps the last num characters, so ("ABCDEF", 4) gives "CDEF"; a string no longer
            // than num comes back unchanged.
            if (str.Length > num)
            {
                indexnum = str.Length - num;
                str = str.Substring(indexnum, num);
            }
            return str;
        }
        #endregion

        //打印文件
        public bool WritePrintFiles(BankParm input, string strPrint )
        {
            // strPrint needs at least two '/' segments, because segment 1 is printed as the
            // voucher number further down.
            string receiptText = "\r\n\r\n";
            string printway = "";          
            string[] strOutdata = strPrint.Split('/');
            //写入打印机的数据
            receiptText += "          银联签购单           \r\n";
            receiptText += "------------------------------\r\n";
            receiptText += "商户编号(TERMINAL NAME)：\r\n";
            // The terminal id comes from the sysid key of the ini file CallMeth set up.
            receiptText += "　　" + IniReadValue("info", "sysid", inifilepath) + "\r\n";
            receiptText += "操作员号(OPERATOR NO)：\r\n";
            receiptText += "　　" + input.OperID + "\r\n";
            receiptText += "交易类型(TRANS TYPE)：\r\n";

            // Return refunds share the cancel wording; types other than pay, cancel and return
            // print a generic line.
            if (input.TransType == TransType.Pay)
            {
                receiptText += "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                receiptText += "　　取消付款\r\n";
            }
            else
            {
                receiptText += "　　其它交易\r\n";
            }

            receiptText += "交易流水号(VOUCHER NO)：\r\n";
            receiptText += "　　" + strOutdata[1] + "\r\n";
            receiptText += "日期时间(DATE/TIME)：\r\n";
            // The operation date is printed in the current culture's default DateTime format.
            receiptText += "　　" + input.OperDate + "\r\n";
            receiptText += "金额(AMOUNT)：\r\n";
            receiptText += "　　" + input.Amount.ToString("0.00") + "\r\n";
            receiptText += "备注(REFERENCE)：\r\n";
            receiptText += "　　" + printway + "\r\n";
            receiptText += "------------------------------\r\n";
            
            
            receiptText += "\r\n";
            FileStream stream;
            try
            {
                // FileMode.Create replaces any existing file. The text is written as GB2312 bytes
                // to the relative BankPrint.txt, and any exception on the way makes the method
                // return false.
                stream = File.Open("BankPrint.txt", FileMode.Create);
                byte[] buffer = Encoding.GetEncoding("GB2312").GetBytes(receiptText);

                stream.Write(buffer, 0, buffer.Length);
                stream.Flush();
                stream.Close();
                stream.Dispose();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
      
     
    }
    
}
