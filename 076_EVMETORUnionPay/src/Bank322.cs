/*
 * Runs scan-code payments, refunds and order queries for bank code 322 by showing modal dialog
 * forms, then turns their result into a BankParm. Request maps each TransType to a one-letter
 * code, and CallMeth acts on that code. Only C, R, D and M reach a payment dialog, and a pay with
 * the code "11" can become an M query of an order picked from today's history file. On status
 * "02", CallMeth packs pay type, returned message and amount into Memo as '/'-separated parts and
 * calls WritePrintFiles, which reads those parts back by position. Settings come through
 * IniReadValue from bankinfos322.ini in the startup folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using GalriNex;
using EVMETOR.UnionPay.SICHUANSCANPAY;
using EVMETOR.UnionPay.SICHUANSCANPAY.Common;
using NetSignSpace;
using NetSignSpace.Utilities;
namespace EVMETOR.UnionPay
{
     public class Bank322 : BankBase
    {
        #region 变量定义
        //读取INI文件指定键值 例如 IniReadValue("配置", "产品名","")
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef,StringBuilder retVal, int intSize, string strfilePath);
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        ///<summary>
        ///获取指定参数ini文件的键值
        ///返回"ini"文件中参数的键值
        ///例如：IniReadValue("参数","产品名称", 文件路径);表示读取参数--->产品名称的键值。
        ///<param name="Section">参数key，要读取的标识。项目中统一写死</param>
        ///<param name="Key">要读取的内容名称，为ini文件中的变量名。</param>
        ///<param name="filepath">要读取参数的ini文件的完全路径。</param>
        ///</summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // The buffer holds 255 characters, so a longer INI value comes back cut short, and a
            // missing key yields the empty default.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        #endregion
        public Bank322()
        {
            this.BankCode = "322";
            BankName = "中行MIS接口";
            NeedRefNo = false;
        }
        /// <summary>
        /// Each supported TransType becomes a letter for CallMeth, but CallMeth's own switch
        /// handles only C, D, R and M. Every other letter, Q for Query included, ends there with
        /// the message that the transaction type does not exist. Types not listed here get the
        /// unsupported-interface message without calling CallMeth.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                    return CallMeth(input, "L");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "T");
                case TransType.Settle:
                    return CallMeth(input, "S");
                case TransType.SettlePrint:
                    return CallMeth(input, "P");
                case TransType.QueryLast:
                    return CallMeth(input, "M");
                default:
                    return new BankParm { MessageText = "不支持此接口" };
            }
        }
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response is 1 only when the FrmManager_in dialog reports status "02"; every earlier
            // return leaves it 0 with MessageText set. CallMeth also writes to input: PayCode,
            // Memo and TransType may be overwritten, and the dialog and WritePrintFiles see those
            // changed values.
            BankParm result = new BankParm();
            result.Response = 0;
            string payType = "";
            String TransName = string.Empty;
            string payChannel = "银联卡";//默认银联
            // With AutoFlag "2" the cashier picks a channel in a dialog before paying. An empty
            // bankNo means the dialog closed without a choice.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                payChannel = frm.bankNo;
                if (string.IsNullOrEmpty(payChannel))
                {
                    result.MessageText = "收银员取消交易!";
                    return result;
                }
                // Choosing bank card clears PayCode, so the C/M check below stops with the QR-only
                // message unless the code is filled again.
                if (payChannel == "银行卡")
                { //银行卡名称等同于银联名字，有线支付默认使用银联扫码支付。
                    payChannel = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frm.QrCode;
                }
            }
            // A pay whose PayCode is "11" is turned into a query of an earlier order. The file
            // date uses UTC plus 8 hours, so the file changes at midnight in that zone whatever
            // the machine's time zone.
            if (input.PayCode=="11" && ls_transType=="C")
            {
                DateTime currUTCDate = DateTime.UtcNow;
                DateTime currDate = currUTCDate.AddHours(8);
                string filename = "UnionPayHistoryOrder_" + currDate.ToString("yyyy-MM-dd") + ".txt";
                string directoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                // The path is the assembly folder plus
                // log\UnionPayHistoryOrder\UnionPayHistoryOrder_yyyy-MM-dd.txt. If that file does
                // not exist, code "11" is rejected as a wrong barcode.
                string historyOrderPath = directoryPath + "\\log\\UnionPayHistoryOrder\\" + filename;
                if (File.Exists(historyOrderPath))
                {
                    SubForm.FormVerification frmorder = new SubForm.FormVerification();
                    frmorder.ShowDialog();
                    string checkstr = frmorder.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + checkstr);
                    if (string.IsNullOrEmpty(checkstr))
                    {
                        result.MessageText = "没有选择订单进行相应查询！";
                        return result;
                    }
                    // The selection is split on '|'. Part 1 must equal the amount in F2 form; part
                    // 0 then becomes Memo and part 3 becomes PayCode. Example: amount 12.5 formats
                    // as "12.50", so "A|12.50|B|C" switches to M with Memo "A" and PayCode "C". A
                    // selection with fewer parts than an index used here throws
                    // IndexOutOfRangeException.
                    string[] arrCheck = checkstr.Split('|');
                    if (input.Amount.ToString("F2") == arrCheck[1])
                    {
                        ls_transType = "M";
                        input.Memo = arrCheck[0];
                        input.PayCode = arrCheck[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        result.MessageText = "金额不一样，无需异常订单查询！";
                        return result;
                    }
                }
                else
                {
                    result.MessageText = "输入条码错误！";
                    return result;
                }

            }
            // Pay and query need a PayCode that Util.confirmPayType maps to a non-empty pay type.
            // Refunds skip this check and take the pay type from Memo.
            if (ls_transType=="C"||ls_transType=="M")
            {
                if (String.IsNullOrEmpty(input.PayCode))
                {
                    result.MessageText = "只支持微信和支付宝二维码！";
                    return result;
                }
                payType = Util.confirmPayType(input.PayCode);//qrode格式转换成银联:微信、支付宝、银联二维码
                if (String.IsNullOrEmpty(payType) || payType == "")
                {
                    result.MessageText = "只支持微信支付宝银联二维码！";
                    return result;
                }
            }

            commonRetParam commonRet = new commonRetParam();
            string queryPayPath = string.Empty;

            result.Response = 0;
            string pass = string.Empty;
            // Pads PosID and OperID to 10 characters. An id longer than 10 gets no padding.
            string appID = string.Concat(input.PosID.Trim(), Space(Math.Max(0, 10 - input.PosID.Trim().Length)));
            string userNo = string.Concat(input.OperID.Trim(), Space(Math.Max(0, 10 - input.OperID.Trim().Length)));
            string retStrArr = string.Empty;
            // Each case shows FrmManager_in modally with input and then takes its Ret. R and D
            // first set input.TransType to Return, so a Cancel reaches the dialog as a Return. M
            // first sets it to Query.
            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    FrmManager_in fromHScvvip = new FrmManager_in(input);
                    fromHScvvip.ShowDialog();
                    commonRet = fromHScvvip.Ret;
                    retStrArr = commonRet.Msg;
                    break;
                case "R":
                case "D":
                    result.TransType = TransType.Return;
                    // Memo is read in the payType/message/amount form that a successful pay
                    // writes, and part 0 is the pay type. A null Memo throws here.
                    string[] arrMemos = input.Memo.Split('/');
                    payType = arrMemos[0];
                    input.TransType = TransType.Return;
                    FrmManager_in fromHScvvip4 = new FrmManager_in(input);
                    fromHScvvip4.ShowDialog();
                    commonRet = fromHScvvip4.Ret;
                    retStrArr = commonRet.Msg;
                    break;
                case "M":
                    result.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in fromHScvvip1 = new FrmManager_in(input);
                    fromHScvvip1.ShowDialog();
                    commonRet = fromHScvvip1.Ret;
                    retStrArr = commonRet.Msg;
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }
            // Printing stays off ("0") unless the INI exists and its info/print value is "1". The
            // slip file is still written on success either way.
            string iniPath = Application.StartupPath + "\\bankinfos322.ini";
            string ifprint = "0";//只保存，不打印
            if (File.Exists(iniPath))
            {
                //是否打印，
                ifprint = IniReadValue("info", "print", Application.StartupPath + "\\bankinfos322.ini");
            }
            if (commonRet.status == "02")
            {
                // The amount is rounded to two decimal places and becomes the third Memo part.
                string moneys = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                result.Response = 1;
                result.CardNo = "99999999999999999999";
                result.Amount = input.Amount;
                // ReferenceNo falls back to empty when the dialog returned no orderNo_SX.
                result.ReferenceNo = string.IsNullOrEmpty(commonRet.orderNo_SX) ? string.Empty : commonRet.orderNo_SX;
                result.OperID = input.OperID;
                result.PrintFile = TransName;
                result.OperName = input.OperName;
                // The message sits between two '/' separators, so a '/' inside it shifts the parts
                // that WritePrintFiles and a later refund read by position.
                result.Memo = payType + "/" + retStrArr + "/" + moneys;
                result.MessageText = "成功！";
                //判断是否需要print.txt 文件，
                if (WritePrintFiles(input, result.Memo))
                {
                    // PrintFile names the slip only when writing succeeded and printing is on.
                    // Otherwise it keeps TransName, which is empty.
                    if (ifprint == "1")
                    {
                        result.PrintFile = "BankPrint.txt";
                    }
                }
            }
            else
            {
                result.MessageText = commonRet.Msg;
            }
            return result;
        }
        #region 打印信息
        /// <summary>
        /// Builds the slip from input and the Memo parts: part 1 prints as the voucher number and
        /// part 0 as the reference. A Memo without '/' throws IndexOutOfRangeException before the
        /// try block is reached.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            String printcontent = string.Empty;
            printcontent += "\r\n";
            string[] arrPrint = strPrint.Split('/');

            printcontent += "          银联签购单           \r\n";
            printcontent += "------------------------------\r\n";
            printcontent += "商户编号(TERMINAL NAME)：\r\n";
            printcontent += "　　" + IniReadValue("info", "merId", Application.StartupPath + "\\bankinfos322.ini") + "\r\n";
            printcontent += "操作员号(OPERATOR NO)：\r\n";
            printcontent += "　　" + input.OperID + "\r\n";
            printcontent += "交易类型(TRANS TYPE)：\r\n";
            // The label follows input.TransType as CallMeth left it, so M queries print as a
            // payment and R/D as a refund.
            if (input.TransType == TransType.Pay || input.TransType == TransType.Query)
            {
                printcontent += "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                printcontent += "　　退款\r\n";
            }
            else
            {
                printcontent += "　　其它交易\r\n";
            }
            printcontent += "交易流水号(VOUCHER NO)：\r\n";
            printcontent += "　　" + arrPrint[1] + "\r\n";
            printcontent += "日期时间(DATE/TIME)：\r\n";
            printcontent += "　　" + input.OperDate + "\r\n";
            printcontent += "金额(AMOUNT)：\r\n";
            printcontent += "　　" + input.Amount.ToString("0.00") + "\r\n";
            printcontent += "备注(REFERENCE)：\r\n";
            printcontent += "　　" + arrPrint[0] + "\r\n";
            printcontent += "\r\n";
            printcontent += "------------------------------\r\n";
            try
            {

                // BankPrint.txt is a relative path, resolved against the current directory rather
                // than the startup folder used for the INI. FileMode.Create replaces any earlier
                // slip, and the text is encoded as GB2312. Any exception in this block makes the
                // method return false.
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                byte[] b = Encoding.GetEncoding("GB2312").GetBytes(printcontent.ToString());
                fs.Write(b, 0, b.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        protected string GetLastStr(String str, int num)
        {
            // Returns the last num characters, or str unchanged when it is not longer. Example:
            // "ABCDEF" with 4 gives m = 2 and "CDEF". A null str throws on Length.
            int m = 0;
            if (str.Length > num)
            {
                m = str.Length - num;
                str = str.Substring(m, num);
            }
            return str;
        }
        //补全字符串
        protected string Space(int count)
        {

            // Returns count spaces. A negative count makes PadLeft throw
            // ArgumentOutOfRangeException, which is why the id padding clamps with Math.Max.
            string curString = string.Empty;
            curString = string.Empty.PadLeft(count, ' ');
            return curString;

        }
        #endregion
    }
}
