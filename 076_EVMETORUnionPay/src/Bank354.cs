/*
 * Handles UnionPay requests for bank code 354 along two paths, chosen by payment type. Request
 * maps each TransType to a one-letter code for CallMeth. CallMeth may first show a channel dialog
 * or turn a pay with code "11" into a history-order query, and then works out paymentid. Bank card
 * work, where paymentid is 银联卡, builds a fixed-width request string and sends it to the native
 * bankall function in posinf.dll, then reads the GB2312 reply by byte offsets. QR work goes
 * through the FrmManager_in dialog instead. Both paths write a '/'-separated Output.Memo that a
 * later cancel or return splits to find the original transaction.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BankUtil;
using EvmetorServerLib;
using SISSDBAccess;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json.Linq;
using Com.Unionpay.Upop.Sdk;
using EVMETOR.UnionPay.SwiftPass;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Policy;

namespace EVMETOR.UnionPay
{
    public class Bank354 : BankBase
    {

        /// <summary>
        /// bankall reads the request from ls_str_in and writes its reply into ls_str_out.
        /// StringBuilder arguments are marshalled as character buffers sized by their capacity, so
        /// the output builder must have room before the call. The uint result is not read by
        /// CallMeth.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll")]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// 构造函数
        /// </summary>
        public Bank354()
        {
            this.BankCode = "354";
            this.BankName = "银联商务20180423V1.5&&95516";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// 与银行通讯接口，处理解密后的数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Query, SignIn, both print types and Settle map to I, A, P and 0. Those codes leave
            // paymentid at 银联卡, so they always take the bank card path.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 线程调用
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType) //交易调用
        {
            #region 初始化

            // pos_in collects the card request fields, and its string fields are concatenated into
            // the request later. Output starts with Response 0, which stays 0 on every early
            // return and every failure.
            MIS_POS_STR pos_in;
            pos_in = new MIS_POS_STR();
            String paymentid = string.Empty;
            string printfile = string.Empty;
            BankParm Output = new BankParm();
            Output.Response = 0;
            #endregion

            #region 测试
            paymentid = "银联卡";
            string bankNo = "";
            EVMETOR.UnionPay.FrmBankchoose146 FrmBankchoose146;
            // Only a pay with AutoFlag "2" opens the channel dialog, so trans is always true. An
            // empty bankNo is taken as the cashier cancelling.
            if ((ls_transType == "C") && (input.AutoFlag == "2"))
            {
                bool trans = ls_transType == "C" ? true : false;
                FrmBankchoose146 = new EVMETOR.UnionPay.FrmBankchoose146(trans);
                FrmBankchoose146.ShowDialog();

                bankNo = FrmBankchoose146.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    Output.MessageText = "收银员取消交易!";
                    return Output;
                }

                // 银行卡 clears PayCode, which later sets paymentid to 银联卡 and sends the pay down the
                // native card path. Any other choice uses the dialog's QrCode.
                if (bankNo == "银行卡")
                {
                    bankNo = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = FrmBankchoose146.QrCode;
                }

            }
            #endregion

            #region 异常订单查询
            // Pay code "11" on a pay looks up an abnormal order from today's history file, named
            // with the UTC+8 date as yyyy-MM-dd under log\UnionPayHistoryOrder beside the
            // executing assembly. A missing file rejects the code.
            if ((input.PayCode == "11") && (ls_transType == "C"))//异常订单查询
            {
                DateTime time = DateTime.UtcNow.AddHours(8); // 转换为北京标准时间（UTC+08:00）
                string filename = "UnionPayHistoryOrder_" + time.ToString("yyyy-MM-dd") + ".txt";
                string strPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string strPrintPath = strPath + "\\log\\UnionPayHistoryOrder\\" + filename;

                if (File.Exists(strPrintPath))
                {
                    EVMETOR.UnionPay.FormVerification FormVerification = new FormVerification();
                    FormVerification.ShowDialog();

                    string retinfo = FormVerification.retinfo;//选中的order号
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        Output.MessageText = "没有选择订单进行相应查询！";
                        return Output;
                    }
                    // The chosen entry is split on '|' and needs at least four fields. Field 1
                    // must match the amount with two decimals, for example 30 against "30.00".
                    // Field 0 becomes Memo and field 3 the pay code, and ls_transType turns to M.
                    string[] arrays = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == arrays[1])
                    {
                        ls_transType = "M";
                        input.Memo = arrays[0];
                        input.PayCode = arrays[3];

                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        Output.MessageText = "金额不一样，无需异常订单查询！";
                        return Output;
                    }
                }
                else
                {
                    Output.MessageText = "输入条码错误！";
                    return Output;
                }
            }
            #endregion

            #region 收银账户操作类型
            // paymentid is reset here and picks the path below. C or M with an empty PayCode stays
            // 银联卡. A code that confirmPayType cannot classify becomes 其它 and still takes the QR
            // path.
            paymentid = "银联卡";
            if ((ls_transType == "C") || (ls_transType == "M"))
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    paymentid = "银联卡";
                }
                else
                {
                    paymentid = EVMETOR.UnionPay.Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(paymentid) || paymentid == "")
                    {
                        paymentid = "其它";
                    }
                }
            }
            // Refunds take paymentid from the first '/' field of the original memo, which decides
            // between the card and QR branches. An empty Memo yields a single empty field and goes
            // to the QR branch, where it fails the three-field check; a null Memo throws.
            if (ls_transType == "D" || ls_transType == "R")
            {
                String[] arrays = input.Memo.Split('/');
                paymentid = arrays[0];
            }
            #endregion

            #region 银行卡操作
            if (paymentid == "银联卡")
            {
                // The receipt path is fixed. It is deleted before each native call and returned as
                // PrintFile on success.
                string strPrintPath = "c:\\gmc\\bank\\receipt.txt";
                String tempbankstr = "";
                // retStr starts filled with sResultBuf, so its capacity is already at least that
                // length when the marshaller hands it to bankall as the reply buffer.
                string sResultBuf = Util.Space(1024);//输出的参数
                StringBuilder retStr = new StringBuilder(); // 返回的字符串

                retStr.Append(sResultBuf);
                String strParmPath = "";
                // Each pass appends one Random digit from 0 to 8, so strParmPath is always exactly
                // three digits, for example "407". It fills the three characters after the
                // trade-number slot in every request.
                Random ro = new Random();
                while (strParmPath.Length < 3)
                {
                    strParmPath += ro.Next(9);
                }

                // Terminal and operator IDs are padded to 8 characters, so "A1" becomes "A1" plus
                // six spaces. A trimmed ID longer than 8 makes the count negative, and Space then
                // throws.
                string posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
                string operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
                pos_in.pos_client_no = posid;
                pos_in.oper_no = operid;

                // This switch has no M case, so a query that reaches the card path ends in the
                // default branch with 没有此交易类型.
                switch (ls_transType)
                {
                    case "C":
                        Output.TransType = TransType.Pay;
                        // The amount goes in cents, zero-padded to 12 digits: 12.34 gives 1234 and
                        // then "000000001234". Convert.ToInt32 rounds any leftover fraction of a
                        // cent to the nearest whole with halves to even, and it throws
                        // OverflowException beyond the int range.
                        int amount_pay = Convert.ToInt32((((decimal)(input.Amount)) * ((decimal)(100))));
                        String stramount_pay = amount_pay.ToString().PadLeft(12, '0');

                        pos_in.txn_type = "000";
                        pos_in.tr_amount = stramount_pay;
                        pos_in.pos_client_no = posid;
                        pos_in.oper_no = operid;
                        // The pay layout is 173 characters when every field has its width. It is
                        // made up of terminal 8, operator 8, type 3 and amount 12, then blank date
                        // 8, reference 15 and trade number 6, then the three digits and 110
                        // blanks.
                        tempbankstr = pos_in.pos_client_no
                                    + pos_in.oper_no
                                    + pos_in.txn_type
                                    + pos_in.tr_amount
                                    + Space(8)
                                    + Space(15)
                                    + Space(6)
                                    + strParmPath
                                    + Space(50)
                                    + Space(60);
                        break;

                    case "D":
                    case "R":
                        // Output.TransType is set again in each branch below, so the final value
                        // shows whether a cancel or a return was sent.
                        Output.TransType = TransType.Cancel;//强制撤销到接口
                        DateTime defd = DateTime.Now.Date; //当前日期
                        DateTime BeginDate = input.OperDate.Date;
                        string oper_date = "";
                        int SaleDay = 0;

                        // The sale date is built by hand as yyyyMMdd, with month and day
                        // zero-padded to two digits; month 3 and day 7 end in "0307".
                        oper_date = BeginDate.Year.ToString() + BeginDate.Month.ToString().PadLeft(2, '0') + BeginDate.Day.ToString().PadLeft(2, '0');

                        // Both dates use .Date, so the time of day does not change SaleDay. A sale
                        // today gives 0 and a sale yesterday gives 1.
                        SaleDay = (defd - BeginDate).Days;//计算2个日期相差的天数
                        int amount2 = Convert.ToInt32((((decimal)(input.Amount)) * ((decimal)(100))));
                        String stramount2 = amount2.ToString().PadLeft(12, '0');

                        // A card memo has four '/' fields: payment type, ticket number, original
                        // reference number and amount. Index 3 is the original amount, and a
                        // shorter memo throws.
                        String[] arrays = input.Memo.Split('/');
                        pos_in.mis_trade_number = arrays[1].ToString();
                        pos_in.ref_no = arrays[2].ToString();
                        string amount1 = arrays[3].ToString();//取得原订单金额

                        // A cancel, type 001, needs SaleDay 0 and a refund amount equal to memo
                        // field 3. Anything else is sent as a return, type 002. For example, a
                        // sale today for 50.00 refunded at 50.00 is a cancel, while a refund of
                        // 20.00, a sale yesterday, or a future OperDate (negative SaleDay) gives a
                        // return.
                        if ((SaleDay >= 0 && SaleDay < 1 && input.Amount == Convert.ToDecimal(amount1)) == true)//当天撤销、金额相同
                        {
                            #region 调用撤销接口的操作
                            GLog.WriteLog("当天整单退款调用撤销接口");
                            Output.TransType = TransType.Cancel;
                            pos_in.txn_type = "001";
                            pos_in.mis_trade_number = arrays[1].ToString();
                            pos_in.ref_no = arrays[1].ToString();
                            pos_in.tr_amount = stramount2;
                            // The cancel puts memo field 1, the six-character ticket number, in
                            // the trade-number slot and leaves the date and reference slots blank.
                            // The total stays at 173 characters.
                            tempbankstr = pos_in.pos_client_no
                                          + pos_in.oper_no
                                          + pos_in.txn_type
                                          + pos_in.tr_amount
                                          + Space(8)
                                          + Space(15)
                                          + pos_in.mis_trade_number //原交易流水号
                                          + strParmPath
                                          + Space(110);
                            #endregion
                        }
                        else
                        {
                            #region 调用退货接口的操作
                            GLog.WriteLog("调用退货接口");
                            Output.TransType = TransType.Return;
                            pos_in.txn_type = "002";
                            pos_in.mis_trade_number = arrays[0].ToString();
                            // The return sends memo field 2 right-padded to 15 characters as the
                            // reference. The ticket number is not sent, and its slot stays blank.
                            pos_in.ref_no = arrays[2].ToString().PadRight(15);//系统参考号，退货要带
                            pos_in.tr_amount = stramount2;
                            // The return layout fills the date slot with the sale date and the
                            // reference slot with the padded reference, keeping the same
                            // 173-character width.
                            tempbankstr = pos_in.pos_client_no
                                          + pos_in.oper_no
                                          + pos_in.txn_type
                                          + pos_in.tr_amount
                                          + oper_date  //退货日期
                                          + pos_in.ref_no
                                          + Space(6)
                                          + strParmPath
                                          + Space(110);
                            #endregion

                        }

                        break;
                    // Query, settle and sign-in send only terminal, operator and type, each with
                    // its own type code; all other slots are blank.
                    case "I":
                        Output.TransType = TransType.Query;
                        pos_in.txn_type = "003";
                        tempbankstr = pos_in.pos_client_no
                                    + pos_in.oper_no
                                    + pos_in.txn_type
                                    + Space(12)
                                    + Space(8)
                                    + Space(15)
                                    + Space(6)
                                    + strParmPath
                                    + Space(110);
                        break;
                    case "0":
                        Output.TransType = TransType.Settle;
                        pos_in.txn_type = "006";
                        tempbankstr = pos_in.pos_client_no
                                    + pos_in.oper_no
                                    + pos_in.txn_type
                                    + Space(12)
                                    + Space(8)
                                    + Space(15)
                                    + Space(6)
                                    + strParmPath
                                    + Space(110);
                        break;
                    case "P":
                        Output.TransType = TransType.PrintLast;
                        pos_in.txn_type = "004";
                        // With a ReferenceNo, print sends it left-padded with zeros to 6
                        // characters in the trade-number slot, so "123" becomes "000123". An empty
                        // one leaves the slot blank, and a null one throws on Length.
                        if (input.ReferenceNo.Length > 0)
                        {
                            pos_in.ref_no = input.ReferenceNo.PadLeft(6, '0');
                            tempbankstr = pos_in.pos_client_no
                                   + pos_in.oper_no
                                   + pos_in.txn_type
                                   + Space(12)
                                   + Space(8)
                                   + Space(15)
                                   + pos_in.ref_no //退货参考号
                                   + strParmPath
                                   + Space(110);
                            break;
                        }
                        else
                        {
                            tempbankstr = pos_in.pos_client_no + pos_in.oper_no + pos_in.txn_type
                                          + Space(12) + Space(8) + Space(15) + Space(6) + strParmPath + Space(110);
                        }
                        break;
                    case "A":  // 签到
                        Output.TransType = TransType.SignIn;
                        pos_in.txn_type = "005";
                        tempbankstr = pos_in.pos_client_no
                                      + pos_in.oper_no
                                      + pos_in.txn_type
                                      + Space(12) //金额
                                      + Space(8) //日期
                                      + Space(15) //参考号
                                      + Space(6) //交易流水
                                      + strParmPath
                                      + Space(110);
                        break;
                    default:
                        Output.MessageText = "没有此交易类型";
                        return Output;
                }


                string ret = "";
                try
                {

                    // 先删除文件
                    if (File.Exists(strPrintPath))
                    {
                        // Deleting the receipt first means any file at that path after the call
                        // was written during this call.
                        File.Delete(strPrintPath);
                    }

                    GLog.WriteLog("动态库请求信息" + tempbankstr.ToString());
                    StringBuilder temp;
                    temp = new StringBuilder(tempbankstr);
                    // Exceptions from the native call, such as a missing DLL or entry point, are
                    // caught below and reported with the 连接银联pos失败 prefix.
                    bankall(temp, retStr);
                }
                catch (Exception E)
                {
                    String Mess;
                    Mess = "连接银联pos失败:" + E.Message;
                    Output.MessageText = Mess;
                    return Output;
                }


                // Only an empty reply is caught by the length test. The slicing below needs at
                // least 2 bytes for the code, 84 for a failure message, and 138 for a card result.
                ret = retStr.ToString();
                GLog.WriteLog("动态库返回信息" + ret.ToString());
                if (ret.Length < 1)
                {
                    Output.MessageText = "返回的长度为0";
                    return Output;
                }
                System.Text.Encoding gb;//编码格式
                // Reply offsets are byte positions in GB2312, where each Chinese character takes
                // two bytes. The reply is therefore turned back into bytes before slicing, instead
                // of using Substring on characters.
                gb = System.Text.Encoding.GetEncoding("GB2312");//得到gb2312

                byte[] buf = gb.GetBytes(ret);//转换为byte
                string result = gb.GetString(buf, 0, 2);//结果无误存储

                // The first two bytes are the response code, and only "00" counts as success.
                if (result == "00")
                {
                    // Only pay, cancel and return read card data from the reply. Query, settle,
                    // print and sign-in succeed with empty card fields and an amount of 0.
                    if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                    {
                        // Card number is bytes 6 to 25, ticket number bytes 26 to 31, and original
                        // reference number bytes 123 to 137. The reply must therefore be at least
                        // 138 bytes long, or GetString throws.
                        string card = gb.GetString(buf, 6, 20).Trim();
                        // A blank card number is replaced by a fixed run of twenty 9s.
                        if (card.Length == 0)
                        {
                            card = "99999999999999999999";
                        }
                        string  refno = gb.GetString(buf, 26, 6);
                        string oprtime = gb.GetString(buf, 123, 15);
                        // The memo amount is the input amount rounded to two decimals. A later
                        // refund parses it with Convert.ToDecimal and compares it with the refund
                        // amount to choose between cancel and return.
                        String formatmount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        // This four-field memo feeds later refunds. Field 0 picks the card path,
                        // field 1 goes into a cancel, field 2 into a return, and field 3 is
                        // compared with the refund amount.
                        string standardstr = paymentid + "/" + refno + "/" + oprtime + "/" + formatmount;//print打印头

                        Output.Response = 1;
                        Output.CardNo = card;
                        Output.Amount = input.Amount;
                        Output.ReferenceNo = refno;
                        Output.PrintFile = strPrintPath;
                        Output.OperID = input.OperID;
                        Output.OperName = input.OperName;
                        Output.Memo = standardstr;
                        Output.MessageText = "";
                    }
                    else
                    {
                        Output.Response = 1;
                        Output.CardNo = "";
                        Output.Amount = 0;
                        Output.ReferenceNo = "";
                        Output.PrintFile = strPrintPath;
                        Output.OperID = input.OperID;
                        Output.OperName = input.OperName;
                        Output.Memo = "";
                        Output.MessageText = "";
                    }

                }
                else
                {
                    // On failure the message comes from 40 bytes starting at byte 44, trimmed and
                    // shown after the two-byte response code.
                    string msg = gb.GetString(buf, 44, 40).Trim();
                    Output.MessageText = "交易失败，响应信息：" + result + msg;
                }
            }
            #endregion
            #region 扫码支付执行操作
            else
            {
                // QR payments, queries and refunds whose memo does not start with 银联卡 land here.
                // They run through FrmManager_in, and only status "02" counts as success.
                commonRetParam  ewmOnline = new commonRetParam();
                string strResult = string.Empty;
                Output.Response = 0;
                string strError = string.Empty;

                // A trimmed PosID longer than 10 characters gets no padding.
                string posid = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                // QR results report the relative name BankPrint.txt as PrintFile, which is the
                // same name WritePrintFiles writes to.
                string strPrintFilename = "BankPrint.txt";
                switch (ls_transType)
                {
                    case "C":
                        Output.TransType = TransType.Pay;

                        // The dialog carries out the payment, and its Ret is read after ShowDialog
                        // returns.
                        FrmManager_in frmmanager = new FrmManager_in(input);
                        frmmanager.ShowDialog();
                        ewmOnline = frmmanager.Ret;
                        break;
                    case "D":
                    case "R":
                        Output.TransType = TransType.Return;
                        // A refund memo needs at least three '/' fields, and a shorter one stops
                        // the refund. Field 0 is the payment type and field 1 the original order
                        // number.
                        String[] arraymemo = input.Memo.Split('/');
                        string orderNo_sx = string.Empty;
                        string amt = string.Empty;
                        strResult = string.Empty;
                        strError = string.Empty;
                        if (arraymemo.Length >= 3)
                        {
                            paymentid = arraymemo[0];
                            orderNo_sx = arraymemo[1];
                            amt = arraymemo[2];
                        }
                        else
                        {
                            Output.MessageText = "退款信息有误!";
                            return Output;
                        }
                        {
                            // input.TransType is forced to Return, so the dialog runs a return for
                            // both D and R.
                            input.TransType = TransType.Return;

                            FrmManager_in frmmanager1 = new FrmManager_in(input);
                            frmmanager1.ShowDialog();
                            ewmOnline = frmmanager1.Ret;
                            // Overwriting orderNo_SX after the dialog makes the result and the new
                            // memo carry the original order number from the refund memo.
                            ewmOnline.orderNo_SX = orderNo_sx;
                        }

                        break;
                    case "M":
                        Output.TransType = TransType.Query;

                        // Setting input.TransType to Query makes the dialog look up the order that
                        // the lookup step stored in Memo.
                        input.TransType = TransType.Query;

                        FrmManager_in frmmanager2 = new FrmManager_in(input);
                        frmmanager2.ShowDialog();
                        ewmOnline = frmmanager2.Ret;
                        break;

                    default:
                        Output.MessageText = "没有此交易类型";
                        return Output;
                }

                // Any status other than "02" returns the dialog's Msg as the message, with
                // Response 0.
                if (ewmOnline.status == "02")
                {
                    // The memo amount is input.Amount times 100, passed through SISString.TryInt
                    // and TryStr, so 12.34 gives "1234".
                    string formatmount = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                    Output.Response = 1;
                    Output.CardNo = "99999999999999999999";
                    Output.Amount = input.Amount;
                    // ReferenceNo becomes empty when orderNo_SX is null or empty. The memo below
                    // concatenates orderNo_SX directly, and a null there also appears as an empty
                    // field.
                    Output.ReferenceNo = string.IsNullOrEmpty(ewmOnline.orderNo_SX) ? string.Empty : ewmOnline.orderNo_SX;
                    Output.OperID = input.OperID;
                    Output.PrintFile = strPrintFilename;
                    Output.OperName = input.OperName;
                    // This three-field memo is what a later refund splits: field 0 is the payment
                    // type and field 1 the order number.
                    Output.Memo = paymentid + "/" + ewmOnline.orderNo_SX + "/" + formatmount;
                    Output.MessageText = "交易成功！";
                }
                else
                {
                    Output.MessageText = ewmOnline.Msg;
                }
            }
            #endregion

            return Output;
        }

        #region 通用方法
        /// <summary>
        /// Returns count spaces by padding an empty string; a negative count makes PadLeft throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string temps = string.Empty.PadLeft(count, ' ');
            return temps;
        }
        /// <summary>
        /// Returns the last num characters when str is longer, otherwise str unchanged; ("ABCDEFG",
        /// 4) gives "DEFG". A null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }

        /// <summary>
        /// 生成打印小凭证
        /// </summary>
        /// <param name="input"></param>
        /// <param name="strPrint"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            #region 清除原有的

            // The slip is written to BankPrint.txt in the current working directory, and any old
            // copy is deleted first. Exceptions from this delete, loadCfg or the field lookups
            // below are not caught and reach the caller.
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }

            Dictionary<string, string> CfgData = new Dictionary<string, string>(1);
            CfgData = EVMETOR.UnionPay.SwiftPass.Utils.loadCfg();
            #endregion

            string result = "\r\n";
            // strPrint is split on '/'. Field 1 prints as the voucher number and field 0 as the
            // remark, so at least two fields are needed, which a QR memo such as
            // "paymentid/orderNo/amount" provides.
            string[] print_arry = strPrint.Split('/');
            result += "          银联签购单           \r\n";
            result += "------------------------------\r\n";
            result += "商户编号(TERMINAL NAME)：\r\n";
            // The config from loadCfg must contain mch_id, or the indexer throws
            // KeyNotFoundException.
            result += "　　" + CfgData["mch_id"].ToString() + "\r\n";
            result += "操作员号(OPERATOR NO)：\r\n";
            result += "　　" + input.OperID + "\r\n";
            result += "交易类型(TRANS TYPE)：\r\n";
            // Pay and Query print as 消费付款, Cancel and Return as 退款, and any other type as 其它交易.
            if ((input.TransType == TransType.Pay) || (input.TransType == TransType.Query))
            {
                result += "　　消费付款\r\n";
            }
            else if ((input.TransType == TransType.Cancel) || (input.TransType == TransType.Return))
            {
                result += "　　退款\r\n";
            }
            else
            {
                result += "　　其它交易\r\n";
            }
            result += "交易流水号(VOUCHER NO)：\r\n";
            result += "　　" + print_arry[1] + "\r\n";//商户订单号，退款查询订单ID对应
            result += "日期时间(DATE/TIME)：\r\n";
            // OperDate is concatenated with default DateTime formatting, so its layout follows the
            // current culture.
            result += "　　" + input.OperDate + "\r\n";
            result += "金额(AMOUNT)：\r\n";
            result += "　　" + input.Amount.ToString("0.00") + "\r\n";
            result += "备注(REFERENCE)：\r\n";
            result += "　　" + print_arry[0] + "\r\n";//打印的banchparm判断带过来的支付接口类型信息
            result += "\r\n";
            result += "------------------------------\r\n";

            // Only opening, encoding and writing the file are inside the try, and a failure there
            // returns false. FileMode.Create truncates any existing file.
            try
            {
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                // The slip is encoded as GB2312, so the Chinese labels are written as two-byte
                // characters.
                byte[] b = System.Text.Encoding.GetEncoding("GB2312").GetBytes(result);
                fs.Write(b, 0, b.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region 结构
        /// <summary>
        /// Holds the card request fields. CallMeth concatenates these strings itself, so the width
        /// of each field in the request comes from the padding done there. The MarshalAs sizes list
        /// the same widths: 8, 8, 3, 12, 8, 15 and 6 for the leading fields.
        /// </summary>
        public struct MIS_POS_STR //发送银行请求数据对照表  发送格式调整
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]        //8位终端号   
            public string pos_client_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]        //8位操作员号
            public string oper_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]        //3位交易类型
            public string txn_type;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]        //12位交易金额
            public string tr_amount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]         //8位交易日期
            public string txn_date;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]        //15位参考号
            public string ref_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]                //6位交易流水
            public string mis_trade_number;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]        //18位 长度用来存储打印文件的文件路径。若置空则表示不打印签购单
            public string lrcno;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]        //不用
            public string reference;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]        //预留字段,用接口编号,默认传空
            public string ylzd;


        }
        #endregion
    }
}
