/*
 * Runs terminal trades through the native PosTransCmd export of PSMIS.dll, exchanging JSON built
 * from PUSIPayPosData and parsed into PUSIPayRetData. Request maps each TransType to a one-letter
 * code. In CallMeth, a sale is run by FrmPUSIPayInit, which returns a PUSIPayRetParam. A refund
 * calls PosTransCmd inside the switch and, on failure, queries the last result. Query, settle,
 * reprint, recovery and sign-in only build their request in the switch and send it afterwards. A
 * successful sale or refund stores a five-part slash-separated Memo that a later refund splits
 * back into its parts.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using EVMETOR.UnionPay;
using System.Runtime.InteropServices;
using System.Web.Security;
using System.Drawing.Printing;
using TrustPayClient;
using System.Drawing.Imaging;
using TrustPay;
using BankUtil;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 浦思支付
    /// </summary>
    public class Bank268 : BankBase
    {
        public Bank268()
        {
            BankCode = "268";
            BankName = "浦思支付";
            NeedRefNo = false;
        }

        #region   dll
        //PSMIS.dll

        [DllImport(@"c:\PUSI\PSMIS.dll", EntryPoint = "PosTransCmd", SetLastError = false, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 PosTransCmd_NEW([MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder str_input, [MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder str_output);

        #endregion

        /// <summary>
        /// 请求接口对象
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // PrintLast and PrintTheTrans share "P", and QueryLast maps to "Q", which asks the
            // cashier whether to reprint or query. Unlisted types return without any terminal
            // call.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");//付款
        
                case TransType.Cancel:
                    return CallMeth(input, "D");

                case TransType.Return:
                    return CallMeth(input, "R");

                case TransType.Query:
                    return CallMeth(input, "I");

                case TransType.SignIn:
                    return CallMeth(input, "A");

                case TransType.PrintLast://补打小票
                case TransType.PrintTheTrans://补打小票
                    return CallMeth(input, "P");

                case TransType.Settle:
                    return CallMeth(input, "0");

                case TransType.QueryLast://交易异常时调用此方法
                    return CallMeth(input, "Q");

                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
       
        /// <summary>
        /// Right-pads str with spaces to len characters; a longer str is returned whole, so the
        /// array can exceed len.
        /// </summary>
        private char[] fun(int len , string str)
        {
         return str.PadRight(len,' ').ToCharArray();
        }
        /// <summary>
        /// 调用浦思POS接口进行交易
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            PUSIPayRetParam tmpRetPayParam = new PUSIPayRetParam();
            // Response stays 0 on every early return; only the success branches set it to 1.
            ret.Response = 0;
            string str_input = string.Empty;
            string print_path = @"c:\PUSI\receipt.txt";

            #region 接口
            uint ret_PosTransCmd_NEW;
            StringBuilder sbInput11 = new StringBuilder();
            PUSIPayPosData _newposData = new PUSIPayPosData();
            string str_input11 = string.Empty;
            string LP_OUTPUT_XML = Util.Space(4096);
            // Output buffer of 4096 spaces for the native reply; the refund branch recreates it
            // before its own call.
            StringBuilder retData11 = new StringBuilder(Util.Space(4096));
            #endregion

            // Sale amount in cents, zero-padded to 12 digits, e.g. 25.00 becomes "000000002500". A
            // successful sale or refund must return exactly this string in totleAmt.
            int intAmount = Convert.ToInt32(input.Amount * 100);//精确小数点后两位
            string amount = intAmount.ToString().PadLeft(12, '0');
            string memoFlag = string.Empty;
            string transType = "";
            string ls_transType11 = ls_transType;
            #region   switch
            switch (ls_transType11)
            {
                case "C":
                    //银联消费
                    ret.TransType = TransType.Pay;
                    // The dialog performs the sale. Its Msg holds the reply JSON that is parsed
                    // after the switch, and its status and flag decide the outcome.
                    FrmPUSIPayInit initFrm2 = new FrmPUSIPayInit(input);
                    initFrm2.ShowDialog();
                    tmpRetPayParam = initFrm2.RetInfo;
                    LP_OUTPUT_XML = tmpRetPayParam.Msg;//获取付款返回值
                    break;
                case "D":
                case "R":
                    ret.TransType = TransType.Cancel;
                    string[] memoType = input.Memo.Split('/');
                    string cancelFlag = string.Empty;
                    string AppraiseScsiCardNo = string.Empty;
                    string PrintNo = string.Empty;
                    string TraceNo = string.Empty;
                    string DateAndTime = string.Empty;
                    // Memo fields are, in order: flag, amount, reference number, voucher or order
                    // number, and transaction date, as written by a successful sale. Fewer than
                    // five fields stop the refund.
                    if (memoType.Length >= 5)
                    {
                        memoFlag = memoType[0].Trim();
                        cancelFlag= memoType[0];
                        DateAndTime = memoType[1];
                        AppraiseScsiCardNo = memoType[2];
                        PrintNo = memoType[3];
                        TraceNo = memoType[4];
                    }
                    else
                    {
                        GLog.WriteLog("退款失败,退款信息有误!" + input.Memo);
                        ret.MessageText = "退款失败,退款信息有误!" + input.Memo;
                        return ret;
                    }
                    //退款
                    GLog.WriteLog("开始组装退款接口数据！");
                    PUSIPayPosData CancelposData = new PUSIPayPosData();
                    // With flag "1", a same-day refund whose 12-digit amount equals the stored
                    // amount is sent as "CV" by voucher number. For example, refunding 25.00
                    // against "000000002500" today gives CV, while 10.00 gives "CR". Any other day
                    // also sends CR with the amount, reference and original date. Any flag other
                    // than "1" sends "QR" with the order number.
                    if (cancelFlag == "1")
                    {
                        //判断今天不能撤
                        DateTime today = System.DateTime.Now.Date; //当前日期
                        DateTime DelayDate = input.OperDate.Date; //之前的日期
                        int result = (today - DelayDate).Days;
                        if (result >= 0 && result <= 0)
                        {
                            if (Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0') == DateAndTime)
                            {
                                CancelposData.pstransid = "CV";
                                CancelposData.orgVoucherNo = PrintNo;
                            }
                            else
                            {
                                CancelposData.pstransid = "CR";
                                CancelposData.amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                                CancelposData.orgRefNo = AppraiseScsiCardNo;
                                CancelposData.orgTransDate = TraceNo;
                            }
                        }
                        else
                        {
                            CancelposData.pstransid = "CR";
                            CancelposData.amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            CancelposData.orgRefNo = AppraiseScsiCardNo;
                            CancelposData.orgTransDate = TraceNo;
                        }
                    }
                    else
                    {
                        CancelposData.pstransid = "QR";
                        CancelposData.amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        CancelposData.orgRefNo = AppraiseScsiCardNo;
                        CancelposData.orgOrderNo = PrintNo;
                        CancelposData.orgTransDate = TraceNo;
                    }
                    str_input11 = HttpClient.SerializeObject_new(CancelposData);
                    sbInput11 = new StringBuilder();
                    sbInput11.Append(str_input11);
                    LP_OUTPUT_XML = Util.Space(4096);
                    retData11 = new StringBuilder(Util.Space(4096));
                    GLog.WriteLog("退款接口传入数据:\n" + str_input11);
                    try
                    {
                        //退款
                        ret_PosTransCmd_NEW = PosTransCmd_NEW(sbInput11, retData11);
                        LP_OUTPUT_XML = retData11.ToString();
                    }
                    catch (Exception ex)
                    {
                        LogWriter.WriteErrLog("执行[PayOperation.PUSIPay]时出错", ex);
                        ret.MessageText = "退款失败！" + ex.Message;
                        return ret;
                    }
                    GLog.WriteLog("接口返回" + LP_OUTPUT_XML);
                    if (LP_OUTPUT_XML.Trim().Length < 1)
                    {
                        ret.MessageText = "付款失败！返回的数据为空";
                        return ret;
                    }
                    // The raw reply is passed through HttpClient.Unicode2String before
                    // deserialising; both the raw and converted forms are logged.
                    LP_OUTPUT_XML = HttpClient.Unicode2String(LP_OUTPUT_XML);
                    GLog.WriteLog("接口返回转换" + LP_OUTPUT_XML);
                    PUSIPayRetData CancelretData = HttpClient.DeserializeObject<PUSIPayRetData>(LP_OUTPUT_XML);
                    transType = CancelretData.rspCode.Trim();
                    string Canceltemp = CancelretData.rspMsg.Trim();
                    //如果成功继续执行
                    if (transType != "00")
                    {
                        //如果非00调用异常查询  初始化数据开始
                        try
                        {
                            PUSIPayPosData _newposDatadr = new PUSIPayPosData();
                            _newposDatadr.pstransid = "72";//查询上笔交易结果
                            string str_input11_dr = HttpClient.SerializeObject_new(_newposDatadr);
                            GLog.WriteLog("退款异常查询传入数据:\n" + str_input11_dr);
                            StringBuilder sbInput11_dr = new StringBuilder();
                            sbInput11_dr.Append(str_input11_dr);
                            ret_PosTransCmd_NEW = PosTransCmd_NEW(sbInput11_dr, retData11);
                            LP_OUTPUT_XML = retData11.ToString();
                        }
                        catch (Exception ex)
                        {
                            LogWriter.WriteErrLog("执行[PayOperation.PUSIPay]异常查询时出错", ex);
                            ret.MessageText = "退款失败！" + ex.Message;
                            return ret;
                        }
                        GLog.WriteLog("退款异常查询返回" + LP_OUTPUT_XML);
                        if (LP_OUTPUT_XML.Trim().Length < 1)
                        {
                            ret.MessageText = "付款失败！返回的数据为空";
                            return ret;
                        }
                        LP_OUTPUT_XML = HttpClient.Unicode2String(LP_OUTPUT_XML);
                        GLog.WriteLog("退款异常查询返回转换" + LP_OUTPUT_XML);
                        PUSIPayRetData CancelretData_dr = HttpClient.DeserializeObject<PUSIPayRetData>(LP_OUTPUT_XML);
                        transType = CancelretData_dr.rspCode.Trim();
                        Canceltemp = CancelretData_dr.rspMsg.Trim();
                        if (transType != "00")
                        {
                            //如果还不成功再返回提示记录原因
                            ret.MessageText = "退款异常！错误信息：" + transType + Canceltemp;
                            return ret;
                        }
                    }
                    break;
                case "I": // 查询
                    ret.TransType = TransType.Query;
                    _newposData.pstransid = "04";
                    str_input11 = HttpClient.SerializeObject_new(_newposData);
                    sbInput11.Append(str_input11);
                    break;
                case "0"://结算
                    ret.TransType = TransType.Settle;
                    _newposData.pstransid = "52";
                    str_input11 = HttpClient.SerializeObject_new(_newposData);
                    sbInput11.Append(str_input11);
                    break;
                case "P"://补打最近一笔小票
                    ret.TransType = TransType.PrintLast;
                    _newposData.pstransid = "61";
                    // The caller's ReferenceNo becomes the original voucher number, zero-padded to
                    // 6 digits, e.g. "57" becomes "000057".
                    _newposData.orgVoucherNo = input.ReferenceNo.ToString().PadLeft(6, '0');
                    _newposData.printFlag = "2";
                    str_input11 = HttpClient.SerializeObject_new(_newposData);
                    sbInput11.Append(str_input11);
                    break;
                case "Q":
                    //异常查询、打印小票
                    DialogResult dr = MessageBox.Show("补打小票－YES  异常查询－NO？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                        _newposData.pstransid = "09";//补打(原)交易小票指令，只用于补打上一笔交易的小票
                    else
                        _newposData.pstransid = "95";//查询上笔交易结果指令，只用于需要签购单进行小票打印的交易失败、超时的情况下，有需求联机查询交易状态情况下使用
                    _newposData.orgOrderNo = input.ReferenceNo.ToString().PadRight(30, ' ');
                    _newposData.printFlag = "2";
                    str_input11 = HttpClient.SerializeObject_new(_newposData);
                    sbInput11.Append(str_input11);
                    break;
                case "A"://签到
                    ret.TransType = TransType.SignIn;
                    _newposData.pstransid = "51";
                    str_input11 = HttpClient.SerializeObject_new(_newposData);
                    sbInput11.Append(str_input11);
                    break;
                default:
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }
            #endregion
            try
            {
                // Removes any receipt file left from an earlier trade before this trade's results
                // are reported.
                if (File.Exists(print_path)) //删除小票
                {
                    File.Delete(print_path);
                }

                #region  退款付款处理
                // Sales succeed on dialog status "02", and refunds on transType "00". Because a
                // failed refund has already returned, the else branch below is reached only by
                // sales.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    if (tmpRetPayParam.status == "02" || transType == "00")
                    {
                        PUSIPayRetData tmpRetData = HttpClient.DeserializeObject<PUSIPayRetData>(LP_OUTPUT_XML);
                        string response = tmpRetData.rspCode.Trim();
                        string respone_message = tmpRetData.rspMsg.Trim();
                        string Amt = tmpRetData.totleAmt.Trim();
                        string retrieval_ref_num = tmpRetData.refNo.Trim();
                        string tranInflag = "";

                        if (ls_transType == "D" || ls_transType == "R")
                        {
                            tmpRetPayParam.flag = memoFlag;
                        }
                        // The flag chooses which reply field becomes the Memo's fourth part: "1"
                        // takes voucherNo, "2" takes orderNo, and any other flag leaves it empty.
                        if (tmpRetPayParam.flag == "1")
                            tranInflag = tmpRetData.voucherNo.Trim();
                        else if (tmpRetPayParam.flag == "2")
                            tranInflag = tmpRetData.orderNo.Trim();
                        string paymode = tmpRetData.transDate.Trim();
                        // The reply's totleAmt must equal the 12-digit amount exactly, otherwise
                        // the trade is reported as failed.
                        if (Amt != amount)
                        {
                            ret.MessageText = "交易异常,返回交易金额不为结算金额！";
                            GLog.WriteLog(ret.MessageText);
                            return ret;
                        }

                        ret.Response = 1; //交易成功
                        ret.CardNo = "99999999999999999999";
                        ret.Amount = input.Amount;
                        // ReferenceNo carries the flag, and Memo is rebuilt in the same five-part
                        // layout that the refund branch expects.
                        ret.ReferenceNo = tmpRetPayParam.flag;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = tmpRetPayParam.flag + "/" + amount + "/" + retrieval_ref_num + "/" + tranInflag + "/" + paymode;
                        ret.MessageText = ret.TransType == TransType.Pay ? "付款成功！" : "退款成功！";
                    }
                    else
                    {
                        // An empty dialog Msg is reported as a cashier cancel; otherwise the
                        // dialog's Msg is shown as the failure text.
                        if (string.IsNullOrEmpty(LP_OUTPUT_XML))
                        {
                            ret.MessageText = "用户手动取消了付款";
                        }
                        else
                        {
                            ret.MessageText = tmpRetPayParam.Msg;
                        }
                    }
                    return ret;
                }
                #endregion
      
                #region 查询添加低流
                GLog.WriteLog("支付接口传入数据：" + str_input11);
                // Sends the request built in the switch for query, settle, reprint, recovery or
                // sign-in. The native return value is not inspected; only the reply's rspCode is.
                ret_PosTransCmd_NEW = PosTransCmd_NEW(sbInput11, retData11);
                LP_OUTPUT_XML = retData11.ToString();
                GLog.WriteLog("接口返回" + LP_OUTPUT_XML);
                LP_OUTPUT_XML = HttpClient.Unicode2String(LP_OUTPUT_XML);
                GLog.WriteLog("接口返回转换" + LP_OUTPUT_XML);
                #endregion
            }
            catch (Exception ex)
            {
                string ls_msg = "连接银联pos失败:" + ex.Message;
                ret.MessageText = ls_msg;
                return ret;
            }
            PUSIPayRetData retData = null;
            // A reply that cannot be parsed is only logged, so it falls through to the null check
            // below and is reported as invalid data.
            try
            {
                retData = HttpClient.DeserializeObject<PUSIPayRetData>(LP_OUTPUT_XML);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog("执行[PayOperation.PUSIPay]解析返回数据时出错", ex);
            }
            if (retData == null || retData.rspCode == null)
            {
                ret.MessageText = "交易失败！返回的数据无效";
                return ret;
            }
            string rspCode = retData.rspCode.Trim();
            string message = (retData.rspMsg ?? string.Empty).Trim();

            // A "00" reply reports success with empty card, reference and memo fields, an amount
            // of 0 and the receipt path.
            if (rspCode == "00")
            {
                ret.Response = 1; //交易成功
                ret.CardNo = "";
                ret.Amount = 0;
                ret.ReferenceNo = string.Empty;
                ret.PrintFile = print_path;
                ret.OperID = input.OperID;
                ret.OperName = input.OperName;
                ret.Memo = string.Empty;
                ret.MessageText = "";
            }
            else
            {
                ret.MessageText = "交易失败，响应码：" + rspCode + message;
            }


            return ret;
        }

        /// <summary>
        /// 生成指定长度的空格字符串
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // A count of 0 yields an empty string; a negative count makes PadLeft throw.
            string allspace = string.Empty.PadLeft(count, ' ');
            return allspace;
        }

        //取字符串最后几位。
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, e.g. "12345678" with 4 gives "5678"; a string no
            // longer than num is returned unchanged.
            int start = 0;
            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;
        }

    }
}
