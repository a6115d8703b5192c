/*
 * Drives a MIS POS terminal through three late-bound COM objects created from ProgIDs: a request
 * object filled field by field with PutValue, a terminal object whose TransProcess runs the
 * transaction, and a response object read with GetValue. Request turns each TransType into a
 * letter code. CallMeth sets the common fields, and for sales and reprints picks a card or scan
 * account from an INI setting or a dialog. It then sets the function-specific fields, runs the
 * transaction and turns the reply into a BankParm. A successful sale stores a slash-separated Memo
 * whose positions a later cancel or return reads back.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    ///  通联支付MIS POS 
    /// </summary>
    public class Bank248 : BankBase
    {


        /// <summary>
        /// Reads one INI value from kernel32 into a buffer the caller supplies.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);   //写


        /// <summary> 
        /// 读Ini文件 
        /// </summary> 
        /// <param name="Section">Ini文件中的段落</param> 
        /// <param name="Key">Ini文件中的关键字</param> 
        /// <param name="filepath">Ini文件路径</param> 
        /// <returns>Ini文件中指定段落指定关键词的值</returns> 
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // Values are read into a 255-character buffer, so longer values come back cut short. A
            // missing file, section or key yields the empty default, and the count the API returns
            // is not used.
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        /// <summary>
        /// 银联加载通联支付MIS POS
        /// </summary>
        public Bank248()
        {
            // Sets the identity fields inherited from BankBase, with NeedRefNo switched off for
            // this interface.
            BankCode = "248";
            BankName = "通联支付MISPOS V5.0.2";
            NeedRefNo = false;
        }

        /// <summary>
        /// 发送交易请求
        /// </summary>
        /// <param name="input">发送参数</param>
        /// <returns>处理结果</returns>
        public override BankParm Request(BankParm input)
        {

            // PrintLast and PrintTheTrans get separate codes, L and M, which CallMeth sends as
            // different terminal transaction types. Unlisted types return a BankParm with only
            // MessageText set.
            switch (input.TransType)
            {
                case TransType.Pay:
                    //消费
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    //消费撤销
                    return CallMeth(input, "D");
                case TransType.Return:
                    //退货
                    return CallMeth(input, "R");
                case TransType.Query:
                    //余额查询
                    return CallMeth(input, "Q");
                case TransType.SignIn:
                    //签到
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                    //重打印
                    return CallMeth(input, "L");
                case TransType.PrintTheTrans:
                    //重打印
                    return CallMeth(input, "M");
                case TransType.Settle:
                    //结账
                    return CallMeth(input, "S");


                default:
                    BankParm bp = new BankParm();
                    bp.MessageText = "不支持此接口";
                    return bp;
            }
        }


        /// <summary>
        /// 银联系统调用接口
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <param name="ls_transType">功能</param>
        /// <returns>返回结果</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response stays 0 unless the reply's Rejcode is 00 and, for sales and refunds, the
            // print file exists after the transaction.
            BankParm bpm = new BankParm();
            bpm.Response = 0;


            // t_ylacctype records the account type: "001" for bank card, "100" for scan. It starts
            // as "000", is written into the sale Memo, and decides the transaction type of both
            // reprint cases.
            string t_ylacctype = "000"; //请求帐户类型
            // Receipt file path: it is deleted before TransProcess, checked for afterwards, and
            // returned as PrintFile.
            string str = @"C:\ALLINPAY\ALLINPAY\Print.txt";
            Type requestData = null;
            Type responseData = null;
            Type misPos = null;

            object objRequestData = null;
            object objResponseData = null;
            object objMisPos = null;
            string RalvibexType = "01";
            try
            {
                // If a ProgID is not registered, GetTypeFromProgID returns null and CreateInstance
                // then throws; the outer catch reports that as an interface error.
                requestData = Type.GetTypeFromProgID("ALLINPAY.RequestData");
                responseData = Type.GetTypeFromProgID("ALLINPAY.ResponseData");
                misPos = Type.GetTypeFromProgID("ALLINPAY.MisPos");
                objRequestData = Activator.CreateInstance(requestData);
                objResponseData = Activator.CreateInstance(responseData);
                objMisPos = Activator.CreateInstance(misPos);
                //金额转换
                int iamt = Convert.ToInt32(input.Amount * 100);
                // The amount is multiplied by 100 and truncated to an integer, so 12.50 becomes
                // 1250, then passed to Util.fun with width 12 and '0'.
                string str_amt = Util.fun(iamt.ToString(), 12, '0', true);
                // TransCheck receives the current time to a ten-thousandth of a second, 18 digits,
                // on every request.
                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransCheck", DateTime.Now.ToString("yyyyMMddHHmmssffff") });
                //终端号
               
                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "PosNumber", input.PosID });
                //操作员
                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "Operator", input.OperID });
                //指定请求帐户类型
                if (ls_transType == "C" || ls_transType == "M" || ls_transType == "L")
                {
                    //交易类型

                    string yltype = "2";  //账户类型 2银联账户  银联账户类型 银联二维码类型
                    string one = "";
                    // yltype defaults to "2", and the [setup] yltype key of setupbank.ini in the
                    // startup folder overrides it. If the file exists but the key is missing, the
                    // empty value also skips the dialog.
                    if (File.Exists(Application.StartupPath + "\\" + "setupbank.ini"))
                    {
                        yltype = IniReadValue("setup", "yltype", Application.StartupPath + "\\" + "setupbank.ini");
                    }
                    // With "2" the cashier chooses in a dialog; any other value forces bank card
                    // without asking.
                    if (yltype == "2")
                    {
                        FrmBankchoose159 ban = new FrmBankchoose159();
                        ban.ShowDialog();
                        one = ban.bankNo;

                        if (string.IsNullOrEmpty(one))
                        {
                            // Cancelling the dialog shows a message box and returns a result whose
                            // MessageText is empty.
                            MessageBox.Show("未选择交易方式！");
                            return bpm;
                        }

                    }
                    else
                        one = "01银联消费";

                    // Only the exact string "01银联消费" means bank card (card type 01, account 001);
                    // every other dialog choice is treated as scan (card type and account 100).
                    if (one == "01银联消费")
                    {

                        RalvibexType = "01";
                        t_ylacctype = "001";
                        misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "CardType", RalvibexType });
                    }
                    else
                    {
                        RalvibexType = "100";
                        t_ylacctype = "100";
                        misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "CardType", RalvibexType });
                    }

                }


                switch (ls_transType)
                {
                    #region 消费，预授权
                    case "C":
                        bpm.TransType = TransType.Pay;
                        misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransType", "2" });  //交易类型
                        misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "Amount", str_amt });  //运行金额
                        break;
                    #endregion

                    #region 消费，撤消预授权交易
                    case "D":
                    case "R":
                        // The Memo from a successful sale splits on '/' into [0] label, [1] POS
                        // trace number, [2] host reference and [3] account type "001" or "100".
                        // The test counts characters, so a Memo with fewer than four fields throws
                        // IndexOutOfRangeException when indexed, and the outer catch reports it.
                        if (input.Memo.Length >= 4)
                        {
                            //0：交易方式
                            //1：原pos流水号
                            //2：原主机参考号
                            //3：账户类型 银联卡(001)、扫码(100)
                            string[] amt = input.Memo.Split('/');//POS
                            DateTime datepayed = DateTime.Now;
                            DateTime pn = datepayed.Date;
                            DateTime touse = input.OperDate.Date;

                            TimeSpan ts = pn - touse;
                            int days = ts.Days;
                            // Both account types send terminal transaction type 4, the original
                            // date as MMdd, the trace number padded to 6 and the host reference
                            // padded to 12. They differ only in card type, and both report
                            // TransType.Return, including for a Cancel request.
                            if (amt[3] == "001")
                            {
                                #region 银联卡交易
                                t_ylacctype = "001";
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "CardType", "01" });
                                bpm.TransType = TransType.Return;
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransType", "4" });
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransDate", input.OperDate.ToString("MMdd") });
                                //原小票POS端流水号
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "OldTraceNumber", Util.fun(amt[1], 6, '0', true) });
                                //原小票主机参考号
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "HostserialNumber", Util.fun(amt[2], 12, '0', true) });
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "Amount", str_amt });  //运行金额
                                #endregion
                            }
                            else if (amt[3] == "100")
                            {
                                #region 扫码支付
                                t_ylacctype = "100";
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "CardType", "100" });
                                bpm.TransType = TransType.Return;
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransType", "4" });
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransDate", input.OperDate.ToString("MMdd") });
                                //原小票POS端流水号
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "OldTraceNumber", Util.fun(amt[1], 6, '0', true) });
                                //原小票主机参考号
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "HostserialNumber", Util.fun(amt[2], 12, '0', true) });
                                misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "Amount", str_amt });  //运行金额
                                #endregion
                            }
                            else
                            {
                                // Any other account type is refused, with the stored label named
                                // in the message.
                                bpm.MessageText = string.Format("[{0}]不支持退货！", amt[0]);
                                return bpm;
                            }

                        }
                        else
                        {
                            bpm.MessageText = "退货信息异常";
                            return bpm;
                        }
                        break;
                    #endregion

                    #region 余额查询
                    // Balance query, sign-in and settlement always use card type 01, sending
                    // transaction types 18, 1 and 14 respectively.
                    case "Q":
                        bpm.TransType = TransType.Query;
                        RalvibexType = "01";
                        misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "CardType", RalvibexType });
                        misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransType", "18" });


                        break;
                    #endregion

                    #region 签到
                    case "A":
                        bpm.TransType = TransType.SignIn;
                        RalvibexType = "01";
                        misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "CardType", RalvibexType });
                        misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransType", "1" });//签到


                        break;
                    #endregion

                    #region PrintLastTrans 打印最后一笔交易凭条
                    case "L":
                        bpm.TransType = TransType.PrintLast;
                        // For a reprint, t_ylacctype comes from the account choice made above:
                        // bank card sends 16 and scan sends 5.
                        if (t_ylacctype == "001")
                            misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransType", "16" });  //重打印
                        else
                            misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransType", "5" });
                        break;
                    #endregion

                    #region 结账
                    case "S":
                        bpm.TransType = TransType.Settle;
                        RalvibexType = "01";
                        misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "CardType", RalvibexType });
                        misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransType", "14" });
                        break;
                    #endregion
                    #region 重打印  
                    case "M":
                        bpm.TransType = TransType.PrintLast;
                        // As with L, the account choice made above decides the type: bank card
                        // sends 49 and scan sends 50.
                        if (t_ylacctype == "001")
                        {
                            misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransType", "49" });
                        }
                        else
                        {
                            misPos.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objRequestData, new object[] { "TransType", "50" });
                        }
                        break;
                    #endregion
                    default:
                        bpm.MessageText = "没有此接口";
                        return bpm;
                }
                // Deleting the previous receipt makes the existence test after TransProcess
                // reflect only this transaction.
                if (File.Exists(str)) File.Delete(str);
                // TransProcess receives both the filled request object and the empty response
                // object; every reply field is then read from the response object.
                misPos.InvokeMember("TransProcess", BindingFlags.InvokeMethod, null, objMisPos, new object[] { objRequestData, objResponseData });
                // The request is logged only after TransProcess has returned; the result log at
                // the end runs only on paths that do not return early.
                GLog.WritePULog("248", true, input);
                string result = responseData.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objResponseData, new object[] { "Rejcode" }).ToString();

                // A sale or refund the host approves but that leaves no print file is still
                // returned as a failure with Response 0.
                if (!File.Exists(@"C:\ALLINPAY\ALLINPAY\Print.txt"))
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        if (result == "00")
                        {
                            GLog.WriteLog("生成打印文件异常.");
                            bpm.MessageText = "生成打印文件异常.接口返回结果成功";
                            return bpm;
                        }
                    }
                }

                if (result == "00")
                {
                    #region 消费，员工消费，撤消，撤消预授权
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // A blank card number becomes nineteen 9s, and one of 20 or more
                        // characters is cut to its first 20.
                        string str_cardno = responseData.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objResponseData, new object[] { "CardNumber" }).ToString().Trim();

                        if (str_cardno.Length == 0) str_cardno = "9999999999999999999";
                        if (str_cardno.Trim().Length >= 20)
                        {
                            str_cardno = str_cardno.Trim().Substring(0, 20);
                        }
                        string InstCode = "";
                        string str_ref = "";
                        string str_posref = "";
                        string CUPS = "";
                        str_ref = responseData.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objResponseData, new object[] { "HostSerialNumber" }).ToString().Trim();
                        CUPS = responseData.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objResponseData, new object[] { "CUPS" }).ToString().Trim();
                        // For scan payments the CUPS code is mapped to a readable payment-method
                        // label, and an unlisted code leaves InstCode empty. A bank card gets its
                        // label from whether the call was a sale.
                        if (t_ylacctype == "100")
                        {
                            switch (CUPS)
                            {
                                case "VSP501":
                                    InstCode = "微信支付";
                                    break;
                                case "VSP502":
                                    InstCode = "微信支付撤销";
                                    break;
                                case "VSP503":
                                    InstCode = "微信支付退款";
                                    break;
                                case "VSP505":
                                    InstCode = "手机QQ支付";
                                    break;
                                case "VSP506":
                                    InstCode = "手机QQ撤销";
                                    break;
                                case "VSP507":
                                    InstCode = "手机QQ退款";
                                    break;
                                case "VSP511":
                                    InstCode = "支付宝支付";
                                    break;
                                case "VSP512":
                                    InstCode = "支付宝撤销";
                                    break;
                                case "VSP513":
                                    InstCode = "支付宝退款"; break;
                                case "VSP541":
                                    InstCode = "银行扫码支付"; break;
                                case "VSP542":
                                    InstCode = "银行扫码撤销"; break;
                                case "VSP543":
                                    InstCode = "银行扫码退货"; break;
                                case "VSP551":
                                    InstCode = "银联扫码支付"; break;
                                case "VSP552":
                                    InstCode = "银联扫码撤销"; break;
                                case "VSP553":
                                    InstCode = "银联扫码退货"; break;
                                default:
                                    break;
                            }

                            str_posref = responseData.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objResponseData, new object[] { "PosTraceNumber" }).ToString().Trim();
                        }
                        else
                        {
                            if (ls_transType == "C")
                                InstCode = "银联卡支付";
                            else InstCode = "银联卡退货";
                            str_posref = responseData.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objResponseData, new object[] { "PosTraceNumber" }).ToString().Trim();
                        }

                        bpm.Response = 1;
                        bpm.CardNo = str_cardno;
                        bpm.Amount = input.Amount;
                        bpm.ReferenceNo = str_ref;
                        bpm.PrintFile = str;
                        bpm.OperID = input.OperID;
                        bpm.OperName = input.OperName;
                        // The order label, POS trace number, host reference, account type must
                        // match the indexes the cancel/return branch reads.
                        bpm.Memo = InstCode + "/" + str_posref + "/" + str_ref + "/" + t_ylacctype;

                        bpm.MessageText = "";


                    }
                    else
                    {
                        bpm.Response = 1;
                        bpm.CardNo = "";
                        bpm.Amount = 0;
                        bpm.ReferenceNo = "";
                        bpm.PrintFile = str;
                        bpm.OperID = input.OperID;
                        bpm.OperName = input.OperName;
                        bpm.Memo = "";
                        bpm.MessageText = "";
                    }
                    #endregion
                }
                else
                {
                    #region 失败返回处理
                    bpm.Response = 0;
                    // The failure message puts the Rejcode first and the terminal's RejCodeExplain
                    // text on a new line.
                    bpm.MessageText = "返回码:" + result + ",详细信息如下:\r\n" +
                                       responseData.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objResponseData, new object[] { "RejCodeExplain" }).ToString().Trim();
                    #endregion

                }


            }
            catch (Exception ex)
            {
                // Any exception ends here with Response 0, such as a failed COM creation or a null
                // reply value whose ToString throws.
                bpm.Response = 0;
                bpm.MessageText = "银联接口异常" + ex.Message;
                GLog.WriteLog("银联接口异常:" + ex.Message);
            }
            finally
            {
                // Runs on every path, early returns included, and clears only the local references
                // to the COM types and objects.
                objResponseData = null;
                objRequestData = null;
                objMisPos = null;
              


                requestData = null;
                responseData = null;
                misPos = null;
            }
            // Paths that returned early inside the try skip this result log; the normal end and
            // the catch path reach it.
            GLog.WritePULog("248", false, bpm);
            return bpm;
        }



        /// <summary>
        /// Returns the last num characters, so "1234567" with 3 gives "567"; a string no longer
        /// than num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int pos = 0;
            if (str.Length > num)
            {
                //截取字符串操作
                pos = str.Length - num;
                str = str.Substring(pos, num);
            }
            return str;
        }

        /// <summary>
        /// Returns count spaces; Space(0) is the empty string, and a negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty;
            str = str.PadLeft(count, ' ');//右对齐
            return str;
        }
    }
}
