/*
 * Runs a payment form and exchanges its inputs and results through the [info] section of
 * bankinfos.ini, using the Win32 profile-string functions. CallMeth sets the ini path, clears the
 * result keys, writes any refund parameters and shows FrmPayFlb125 modally with the amount,
 * negated for refunds. It then reads jg, orderno, type and returnmsg back, and a jg starting with
 * 00 counts as success. On success the wallet code becomes a display name, the Memo is built, and
 * WritePrintFiles writes a GB2312 slip to BankPrint.txt in the current directory. CallMeth must
 * set inifilepath before IniWriteValue or WritePrintFiles use it.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银联接口:125
    /// </summary>
    public class Bank125 : BankBase
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        string inifilepath;

        public Bank125()
        {
            this.BankCode = "125";
            this.BankName = "优友宝接口";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Removes oper\ from the path, then reads one key. A missing key gives an empty string,
        /// and a longer value is cut to fit the 255-character buffer.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            filepath = filepath.Replace("oper\\", "");
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        /// <summary>
        /// Writes to inifilepath, so CallMeth must already have set it; WritePrivateProfileString
        /// creates a missing section or key.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.inifilepath);
        }

        /// <summary>
        /// 银联接口-125
        /// </summary>
        /// <param name="input">参数列表</param>
        /// <returns>返回列表</returns>
        public override BankParm Request(BankParm input)
        {
            // Only pay, cancel and return are supported; every other type gets a no-such-interface
            // result.
            switch (input.TransType)
            {
                case TransType.Pay:
                    {
                        return this.CallMeth(input, "C");
                    }
                case TransType.Cancel:
                    {
                        return this.CallMeth(input, "D");
                    }
                case TransType.Return:
                    {
                        return this.CallMeth(input, "R");
                    }
                default:
                    {
                        return new BankParm { MessageText = "没有此接口" };
                    }
            };
        }

        #region 相关接口方法
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm BankInfo = new BankParm();
            string type = string.Empty;
            BankInfo.Response = 0;

            string PrintFile = "BankPrint.txt"; //返回的打印文件
            string jg = "";       //返回结果
            string orderno = "";  //订单行号
            string returnmsg = "";//返回错误信息

            // Example: a startup path of C:\App\oper gives C:\App\oper\bankinfos.ini, which the
            // Replace below turns into C:\App\bankinfos.ini.
            this.inifilepath = System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini";
            GLog.WriteLog("银联接口:" + this.inifilepath);
            GLog.WriteLog("银联接口:" + this.inifilepath.Replace("oper\\", ""));

            this.inifilepath = this.inifilepath.Replace("oper\\", "");
            // The result keys are cleared before the dialog opens. If the dialog writes nothing,
            // jg reads back empty and the call fails instead of reusing the previous transaction's
            // result.
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", "");
            IniWriteValue("info", "returnmsg", "");
            switch (ls_transType)
            {
                case "C":
                    {
                        BankInfo.TransType = TransType.Pay;
                        // Turns off the WinForms cross-thread access check for the whole process;
                        // the flag is static and is not set back in this code.
                        Control.CheckForIllegalCrossThreadCalls = false;
                        // The form receives the positive sale amount here and the negated amount
                        // on the refund path; the sign is the only difference in how the form is
                        // created.
                        FrmPayFlb125 frmPayFlb125 = new FrmPayFlb125(input.Amount);
                        frmPayFlb125.ShowDialog();
                        break;
                    }
                case "D":
                case "R":
                    {
                        BankInfo.TransType = TransType.Cancel;
                        // Both dates are cut to midnight, so ref_date counts calendar days. A gap
                        // of 0 selects refundtype 1, and any other value, including a future order
                        // date, selects 2.
                        DateTime currentTime = DateTime.Now.Date;
                        DateTime OrderTime = input.OperDate.Date;
                        //交易时间判断
                        int ref_date = (int)(currentTime - OrderTime).Days;

                        BankInfo.TransType = TransType.Cancel;
                        Control.CheckForIllegalCrossThreadCalls = false;
                        string[] strArr = input.Memo.Split('/');		//获取退款方式
                        this.IniWriteValue("info", "refundtype", "0");//默认
                        // The merchant order number at index 2 of the Memo is sent as the refund
                        // reference; a Memo with fewer than three parts leaves refundtype at 0.
                        if (strArr.Length >= 3)
                        {
                            this.IniWriteValue("info", "refundno", strArr[2]);
                            if (ref_date >= 0 && ref_date < 1)
                            {
                                this.IniWriteValue("info", "refundtype", "1");//自动撤销补发句
                            }
                            else
                            {
                                this.IniWriteValue("info", "refundtype", "2");//自动退货补发句
                            }
                        }
                        FrmPayFlb125 frmPayFlb125 = new FrmPayFlb125(-input.Amount);
                        frmPayFlb125.ShowDialog();
                        // Written after the dialog closes, so the type read back below is the
                        // Memo's first part. For a Memo built by this class, that is the display
                        // name stored at pay time; it matches none of the codes below and passes
                        // through unchanged.
                        this.IniWriteValue("info", "type", strArr[0]);
                        break;
                    }
                default:
                    {
                        BankInfo.MessageText = "没有此交易类型";
                        return BankInfo;
                    }
            }

            // The old slip is removed before results are read, so a new one exists only if
            // WritePrintFiles succeeds.
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }

            // Without the ini file all four values stay empty, and the length check below fails
            // with an empty message.
            if (File.Exists(inifilepath))
            {
                jg = IniReadValue("info", "jg", inifilepath);
                orderno = IniReadValue("info", "orderno", inifilepath);
                type = IniReadValue("info", "type", inifilepath);
                returnmsg = IniReadValue("info", "returnmsg", inifilepath);
            }
            // A jg shorter than two characters fails with returnmsg as its message; otherwise only
            // its first two characters decide success.
            if (jg.Length < 2)
            {
                BankInfo.MessageText = returnmsg;
                return BankInfo;
            }
            if (jg.Substring(0, 2) == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    BankInfo.Response = 1;
                    //解析返回的字符串
                    BankInfo.CardNo = "99999999999999999999";
                    BankInfo.Amount = input.Amount;
                    BankInfo.ReferenceNo = (orderno);
                    BankInfo.PrintFile = (PrintFile);
                    BankInfo.OperID = (input.OperID);
                    BankInfo.OperName = (input.OperName);
                    //1014银联二维码类型
                    if (type == "mcpay")
                    {
                        type = "微信";
                    }
                    else if (type == "alipay")
                    {
                        type = "支付宝";
                    }
                    else if (type == "qqpay")
                    {
                        type = "qq钱包";
                    }
                    else if (type == "bestpay")
                    {
                        type = "翼支付";
                    }
                    else if (type == "unionpay")
                    {
                        type = "银联钱包";
                    }
                    else if (type == "jdpay")
                    {
                        type = "京东钱包";
                    }
                    else if (type == "ylpay")
                    {
                        type = "云闪付";
                    }
                    // The Memo is wallet/order/999, where order is the form's "platform/merchant"
                    // order pair, so refunds read index 2, the merchant order number.
                    BankInfo.Memo = type + "/" + orderno + "/" + 999;
                    BankInfo.MessageText = "";
                    // PrintFile already holds BankPrint.txt from the assignment above, so a failed
                    // write leaves the same value.
                    if (WritePrintFiles(input, BankInfo.Memo))
                    {
                        BankInfo.PrintFile = "BankPrint.txt";
                    }
                }
                else
                {

                    BankInfo.Response = 1;
                    BankInfo.CardNo = "";
                    BankInfo.Amount = 0;
                    BankInfo.ReferenceNo = ("");
                    BankInfo.PrintFile = (PrintFile);
                    BankInfo.OperID = (input.OperID);
                    BankInfo.OperName = (input.OperName);
                    BankInfo.Memo = "";
                    BankInfo.MessageText = "";
                }
            }
            else
            {
                // Any jg not starting with 00 fails with the form's returnmsg.
                BankInfo.MessageText = "交易失败，响应码：" + returnmsg;
            }
            return BankInfo;
        }

        /// <summary>
        /// 补空格  通过调用此方法，将指定的字符串返回一个长度为count的字符串
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces; a negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            string spacestr = string.Empty.PadLeft(count, ' ');
            return spacestr;
        }

        /// <summary>
        /// 截取字符串从左往右重做起
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            int len = 0;
            // Keeps the last num characters: GetLastStr("1234567", 3) returns "567". Strings of
            // num characters or fewer come back unchanged.
            if (str.Length > num)
            {
                len = str.Length - num;
                str = str.Substring(len, num);
            }
            return str;
        }

        /// <summary>
        ///  写打印凭条
        /// </summary>
        /// <param name="input"></param>
        /// <param name="strPrint"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            string printstr = "\r\n\r\n";
            string urlstr = "";
            // strArr[1] is the platform order number, the first half of the order pair inside the
            // Memo.
            string[] strArr = strPrint.Split('/');
            printstr = printstr + "          银联签购单           \r\n";
            printstr = printstr + "------------------------------\r\n";
            printstr = printstr + "商户编号(TERMINAL NAME)：\r\n";
            // The merchant line comes from the sysid key of the same ini file.
            printstr = printstr + "　　" + IniReadValue("info", "sysid", inifilepath) + "\r\n";
            printstr = printstr + "操作员号(OPERATOR NO)：\r\n";
            printstr = printstr + "　　" + input.OperID + "\r\n";
            printstr = printstr + "交易类型(TRANS TYPE)：\r\n";
            if (input.TransType == TransType.Pay)
            {
                printstr = printstr + "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                printstr = printstr + "　　取消付款\r\n";
            }
            else
            {
                printstr = printstr + "　　其它交易\r\n";
            }
            printstr = printstr + "交易流水号(VOUCHER NO)：\r\n";
            printstr = printstr + "　　" + strArr[1] + "\r\n";

            printstr = printstr + "日期时间(DATE/TIME)：\r\n";
            printstr = printstr + "　　" + input.OperDate + "\r\n";
            printstr = printstr + "金额(AMOUNT)：\r\n";
            printstr = printstr + "　　" + input.Amount.ToString("0.00") + "\r\n";
            printstr = printstr + "备注(REFERENCE)：\r\n";
            printstr = printstr + "　　" + urlstr + "\r\n";
            printstr = printstr + "------------------------------\r\n";
            printstr = printstr + "\r\n";

            bool boolPrint = true;
            try
            {
                // FileMode.Create truncates an existing file; any failure to open or write returns
                // false instead of throwing.
                FileStream fs = System.IO.File.Open("BankPrint.txt", FileMode.Create);
                Encoding gb = Encoding.GetEncoding("GB2312");
                byte[] bufferData = gb.GetBytes(printstr);
                fs.Write(bufferData, 0, bufferData.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                boolPrint = false;
            }
            return boolPrint;
        }
        #endregion
    }
}
