/*
 * Drives a bank POS terminal through two native DLL entry points. Card transactions go to Abmcs
 * and QR-code transactions to Abmcs1; each takes a pipe-delimited request string and writes a
 * pipe-delimited reply into a 2048-character buffer. Request maps the host's TransType to a
 * one-letter code, and CallMeth then works through operator dialogs that pick card or QR, an
 * optional lookup of an earlier QR order in the day's history file, building the request, the DLL
 * call, reply parsing and an optional repeat-query loop for failed QR transactions. The payment
 * method string decides both which DLL is called and which reply offsets are read, so it must be
 * settled before the call. On success the result carries Response 1 and a Memo of
 * method/reference/amount, which is the layout the cancel and return paths later split.
 */
using dotNetPOS;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank code 324 implementation of BankBase; Request is the entry point, and CallMeth holds all
    /// request building, DLL calls and reply parsing.
    /// </summary>
    public class Bank324 : BankBase
    {
        /// <summary>
        /// Card-side entry point that takes the request string and fills the buffer with the reply;
        /// CallMeth judges success from the reply's response field rather than from the returned
        /// uint.
        /// </summary>
        [DllImport(@"c:\abc\ChaseInterface.dll", CharSet = CharSet.Ansi, EntryPoint = "Abmcs")]
        private static extern uint Abmcs(string str_input, StringBuilder str_output);

        /// <summary>
        /// The same exported name, loaded from the QR library under the C# name Abmcs1; CallMeth
        /// uses it whenever the payment method is anything other than the card value.
        /// </summary>
        [DllImport(@"c:\abc\ChaseInterfaceQR.dll", CharSet = CharSet.Ansi, EntryPoint = "Abmcs")]
        private static extern uint Abmcs1(string str_input, StringBuilder str_output);

        /// <summary>
        /// Sets the bank code, display name and NeedRefNo that BankBase exposes; nothing is sent to
        /// the terminal here.
        /// </summary>
        public Bank324()
        {
            this.BankCode = "324";
            this.BankName = "BMP农行接口(V1.4)";
            this.NeedRefNo = false;
        }
        /// <summary>
        /// PrintLast and PrintTheTrans share code "P". Any type not listed returns a BankParm
        /// carrying only a message, without reaching CallMeth.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                case TransType.lookup:
                    return this.CallMeth(input, "F");
                default:
                    return new BankParm
                    {
                        MessageText = "没有此接口"
                    };
            }
        }

        /// <summary>
        /// 方法调用
        /// </summary>
        /// <param name="input">传入参数实体类</param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            #region 变量定义
            // Reads the needquery switch from SXbankinfos.ini beside the executable, defaulting to
            // "1"; only the value "1" enables the repeat-query loop for failed QR transactions
            // after the DLL call.
            string needQueFlag = BankIniFileHelper.GetLocalSysParam("info", "needquery", "1", Application.StartupPath + "\\SXbankinfos.ini");
            BankParm ret = new BankParm();
            // Response stays 0 on every early return below, so callers see a failure unless the
            // success block at the end sets it to 1.
            ret.Response = 0;

            //报文请求域
            string AmtIn = ""; //交易金额
            string OperIn = string.Empty;   //操作员
            // Each field is left-justified and space-padded to a fixed width (16, 16 and 10 here).
            // A trimmed value longer than its width gives Space a negative count, and PadLeft then
            // throws ArgumentOutOfRangeException, so IDs must fit their width.
            OperIn = input.PosID.Trim() + this.Space(16 - input.PosID.Trim().Length);

            string SNIn = string.Empty; //收银机号
            SNIn = input.OperID.Trim() + this.Space(16 - input.OperID.Trim().Length);

            string ReqReserved1 = string.Empty; //终端号
            ReqReserved1 = input.TerminalNo.Trim() + this.Space(10 - input.TerminalNo.Trim().Length);

            string strPrint = "c:\\abc\\print.txt"; // 打印pos小票文件

            //入参
            string strIn = "";

            // tmp first serves as a 2048-space filler for the output buffer and later holds the
            // reply text; tmp1 is the same filler for the repeat-query buffer.
            string tmp = Util.Space(2048);
            string tmp1 = Util.Space(2048);

            // The buffer gets capacity 2048 and is pre-filled with spaces before the native call
            // writes into it; the reply is read back with ToString after the call.
            StringBuilder v_AbmPosOutString = new StringBuilder(2048);
            v_AbmPosOutString.Append(tmp);
            string ls_payMethod = "";     //交易方式
            string buttonText = string.Empty; // 按钮类型，判断刷卡或者扫码

            #region 微信、银联刷卡选框
            // Codes that carry no barcode ask the operator for the channel. Only the exact
            // selection "01银联消费" sets the card method; any other non-empty choice leaves
            // ls_payMethod empty, which routes the call to the QR library and its field layouts.
            if (ls_transType == "A" || ls_transType == "I" || ls_transType == "P" || ls_transType == "0" || ls_transType == "F")
            {
                FrmBankchoose159 wechatChoose = new FrmBankchoose159();
                wechatChoose.ShowDialog();
                string bankNo = wechatChoose.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    // This early return leaves MessageText unset; the reason appears only in the
                    // message box.
                    return ret;
                }
                else
                {
                    if (bankNo == "01银联消费")
                    {
                        ls_payMethod = "银联卡";
                        buttonText = "01";
                    }
                }
            };
            #endregion

            #region 轮询扫码选框
            // A sale with AutoFlag "2" lets the operator choose card or scan. Card clears PayCode,
            // and scan replaces PayCode with the code the dialog captured; cancelling returns
            // before any DLL call.
            if (ls_transType.Equals("C") && input.AutoFlag == "2")
            {
                FrmBankchoose146 frmBankchoose146 = new FrmBankchoose146(ls_transType.Equals("C"));
                frmBankchoose146.ShowDialog();
                string bankNo = frmBankchoose146.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                if (bankNo == "银行卡")
                {
                    input.PayCode = "";
                    buttonText = "01";
                }
                else
                {
                    input.PayCode = frmBankchoose146.QrCode;
                    buttonText = "02";
                }
            }
            #endregion

            #region 条码扫描校验
            // For a sale, an empty PayCode means card; otherwise Util.confirmPayType must
            // recognise the code, or the sale stops here. This check runs before the history
            // lookup, so a PayCode of "11" reaches that lookup only if confirmPayType accepts it,
            // and ls_payMethod keeps whatever that call returned.
            if (ls_transType.Equals("C") || ls_transType.Equals("M"))
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ls_payMethod = "银联卡";
                    buttonText = "01";
                }
                else
                {
                    buttonText = "02"; //标记为扫码类交易

                    ls_payMethod = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(ls_payMethod) || ls_payMethod == "")
                    {
                        ret.MessageText = "只支持微信支付宝银联二维码！";
                        return ret;
                    }
                }
            }
            #endregion

            #region 交易类型为 【00系统查询接口】时判断
            // A PayCode of "11" on a sale switches to looking up an earlier order instead of
            // paying. The file name takes its date from UTC plus eight hours, so the file changes
            // at midnight in that offset rather than at the machine's local midnight.
            if (input.PayCode == "11" && ls_transType == "C")
            {

                string fileFullName;

                DateTime nowtime = DateTime.UtcNow;
                DateTime ss = nowtime.AddHours(8);

                fileFullName = "UnionPayHistoryOrder_" + ss.ToString("yyyy-MM-dd") + ".txt";

                // 1. 获取当前程序集所在文件夹
                string programDirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);


                // 2.拆分两个文件夹  log 文件夹, Orders 文件夹
                string logDirPath = programDirPath + "\\log\\UnionPayHistoryOrder\\";


                // 3.获取当前日期(日期格式yyyy-MM-dd),  获取同级目录下日志文件

                var existsFilePath = logDirPath + fileFullName;


                // 4.判断订单记录文件是否存在
                if (File.Exists(existsFilePath))
                {


                    // 4.1 弹出选择打印订单 选择框
                    FormVerification fvfm = new FormVerification();
                    // retinfo is a '|'-separated record read as order number [0], amount [1] and
                    // barcode [3]; it needs at least four fields, or the indexing below throws.
                    fvfm.ShowDialog();
                    string retinfo = fvfm.retinfo;

                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);

                    // 4.3 没有选择订单，提示 没有选择
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    // 4.2 选中订单，取选中订单 订单编号
                    string[] info = retinfo.Split('|');//  选中的订单对应的金额
                    // Amounts are compared as two-decimal text, so an amount of 12.5 is formatted
                    // as "12.50" and must appear in the record in that form to match.
                    if (input.Amount.ToString("F2") == info[1])
                    {
                        // 金额验证通过 走 00接口
                        ls_transType = "M";

                        // After the switch to "M", the later switch builds a "Q" order query
                        // carrying this order number, and no new sale is made.
                        input.Memo = info[0]; // 修改 memo 字段为 订单编号
                        input.PayCode = info[3];// 对应的条码

                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);

                        if (string.IsNullOrEmpty(info[3]))
                        {
                            buttonText = "01";

                            ret.MessageText = "刷卡不支持核销！";
                            return ret;// 刷卡不走核销
                        }
                        buttonText = "02";
                    }
                    else
                    {
                        ret.MessageText = "金额不一样，无需异常订单查询！";
                        return ret;
                    }

                }
                else


                {
                    // Without today's history file, a PayCode of "11" is reported as a wrong
                    // barcode and nothing is sent.
                    ret.MessageText = "输入条码错误！";
                    return ret;

                }

            }
            #endregion


            // refId is the timestamp yyMMddHHmmssfff (15 digits) followed by Random.Next(99999), a
            // value from 0 to 99998 with no zero padding, so its length runs from 16 to 20
            // characters. It is the QR sale's order reference and is reused by the repeat-query
            // loop and the error log.
            Random seed = new Random();
            string refId = string.Format("{0}{1}", DateTime.Now.ToString("yyMMddHHmmssfff"), seed.Next(99999));
            #endregion

            //  交易类型定义
            switch (ls_transType)//交易类型
            {
                case "C": //01消费
                    {
                        ret.TransType = TransType.Pay;
                        #region  消费
                        // The amount is sent in cents, zero-padded to 12 digits: 12.34 becomes
                        // 1234 and then "000000001234". Convert.ToInt32 rounds a half cent to the
                        // nearest even value, so 0.005 becomes 0.
                        int icc = Convert.ToInt32(input.Amount * 100);
                        AmtIn = icc.ToString().PadLeft(12, '0');

                        if (string.IsNullOrEmpty(input.PayCode))
                        {
                            ls_payMethod = "银联卡";
                            // The card sale request is code 0 with amount, SNIn and OperIn, and
                            // the other positional fields are left empty. The QR request below
                            // uses code 1 and also carries refId, ReqReserved1 and the barcode.
                            strIn = "0|" + AmtIn + "|" + SNIn + "|||" + OperIn + "|";
                        }
                        else
                        {
                            // confirmPayType runs again here because the history branch may have
                            // replaced PayCode with the stored barcode.
                            ls_payMethod = Util.confirmPayType(input.PayCode);
                            if (string.IsNullOrEmpty(ls_payMethod) || ls_payMethod == "")
                            {
                                ret.MessageText = "只支持微信支付宝银联二维码！";
                                return ret;
                            }

                            strIn = "1|" + AmtIn + "|" + SNIn + "|" + refId + "||" + OperIn + "|" + ReqReserved1 + "|" + input.PayCode + "|||";
                        }
                        #endregion
                        break;
                    }
                case "D":
                case "R":
                    {
                        // Cancel is only the starting label; the branches below relabel the result
                        // as Return for card transactions from another day and for every non-card
                        // transaction.
                        ret.TransType = TransType.Cancel;

                        #region 【02撤销】【04退货】
                        DateTime dt = DateTime.Now;
                        DateTime ret_sysdate = dt.Date;
                        DateTime dtIn = input.OperDate.Date;

                        string ls_sysdate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                        ls_sysdate = ls_sysdate + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');


                        // 撤销新添加，需要根据金额与metter信息判定是银行卡还是扫码类交易
                        string[] ss = input.Memo.Split('/');
                        string backRefNo = string.Empty;
                        string backInfo = string.Empty;

                        // Memo must hold at least method/reference/amount, the layout the success
                        // block writes; fewer parts stop the call before any DLL call.
                        if (ss.Length >= 3)
                        {
                            ls_payMethod = ss[0];
                            backRefNo = ss[1];
                            backInfo = ss[2];
                        }
                        else
                        {
                            ret.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return ret;
                        }

                        // xdate is the number of whole days between today and the original date: 0
                        // for a same-day transaction, positive for earlier days and negative if
                        // OperDate lies in the future.
                        int xdate = (ret_sysdate - dtIn).Days;
                        int icc = Convert.ToInt32(input.Amount * 100);

                        AmtIn = icc.ToString().PadLeft(12, '0');
                        // A card transaction on the same day uses code 5 when the full original
                        // amount is requested and code 4 otherwise. For example, with an original
                        // of 50.00, a request of 50 gives code 5 and a request of 20 gives code 4.
                        // On any other day a card transaction uses code 4, and a non-card method
                        // always uses code 5 with extra trailing empty fields.
                        if (ls_payMethod == "银联卡")
                        {
                            if (xdate >= 0 && xdate < 1)
                            {
                                // backInfo must parse as a decimal; Convert.ToDecimal throws
                                // otherwise, and nothing in this method catches that exception.
                                if (input.Amount == Convert.ToDecimal(backInfo))
                                {
                                    strIn = "5|" + AmtIn + "|" + SNIn + "||" + backRefNo + "|" + OperIn + "|";
                                }
                                else
                                {
                                    strIn = "4|" + AmtIn + "|" + SNIn + "||" + backRefNo + "|" + OperIn + "|";
                                }
                            }
                            else
                            {
                                ret.TransType = TransType.Return;
                                strIn = "4|" + AmtIn + "|" + SNIn + "||" + backRefNo + "|" + OperIn + "|";
                            }
                        }
                        else
                        {
                            ret.TransType = TransType.Return;
                            strIn = "5|" + AmtIn + "|" + SNIn + "||" + backRefNo + "|" + OperIn + "|||||";
                        }

                        #endregion
                        break;
                    }
                case "I":
                    {
                        #region  系统日志查询 07

                        ret.TransType = TransType.Query;

                        // The query is code 7 with only SNIn and OperIn, sent to whichever library
                        // the channel dialog selected.
                        strIn = "7||" + SNIn + "|||" + OperIn + "|";

                        #endregion
                        break;
                    }
                case "P":
                    {

                        ret.TransType = TransType.PrintLast;
                        #region  打印上一笔交易
                        // Print requests carry no amount. With a reference number the reprint uses
                        // code 8 for that reference; without one, card uses D and QR uses 9.
                        // ReferenceNo must not be null, because its Length is read.
                        AmtIn = "000000000000";
                        if (ls_payMethod == "银联卡")
                        {
                            if (input.ReferenceNo.Length > 0)
                            {
                                strIn = "8||" + SNIn + "||" + input.ReferenceNo + "|" + OperIn + "|";
                            }
                            else
                            {
                                strIn = "D||" + SNIn + "|||" + OperIn + "|";
                            }
                        }
                        else
                        {
                            if (input.ReferenceNo.Length > 0)
                            {
                                strIn = "8||" + SNIn + "||" + input.ReferenceNo + "|" + OperIn + "|||||";
                            }
                            else
                            {
                                strIn = "9||" + SNIn + "|||" + OperIn + "|||||";
                            }
                        }

                        #endregion
                        break;
                    }
                case "A":
                    {
                        ret.TransType = TransType.SignIn;
                        #region 签到
                        // Sign-in is code L on both libraries; the QR form only adds trailing
                        // empty fields.
                        if (ls_payMethod == "银联卡")
                        {
                            strIn = "L||" + SNIn + "|||" + OperIn + "|";

                        }
                        else
                        {
                            strIn = "L||" + SNIn + "|||" + OperIn + "|||||";
                        }

                        #endregion
                        break;
                    }
                case "F":
                    {
                        ret.TransType = TransType.Query;
                        #region  打印交易信息
                        // Code Z is sent in the short field layout even when the QR library is
                        // selected.
                        strIn = "Z||" + SNIn + "|||" + OperIn + "|";
                        #endregion
                        break;
                    }
                case "0":
                    {
                        ret.TransType = TransType.Settle;
                        #region 结算
                        // Settlement is code 9 on the card library and S on the QR library; on the
                        // QR side, code 9 is the reprint request from the print case.
                        if (ls_payMethod == "银联卡")
                        {
                            strIn = "9||" + SNIn + "|||" + OperIn + "|";
                        }
                        else
                        {
                            strIn = "S||" + SNIn + "|||" + OperIn + "|||||";
                        }

                        #endregion
                        break;
                    }
                case "M":
                    {
                        ret.TransType = TransType.Query;

                        #region 体系系统 查询 支付宝微信
                        // The order query puts the order number from Memo in the field where the
                        // QR sale put refId, and it also carries ReqReserved1.
                        strIn = "Q||" + SNIn + "|" + input.Memo + "||" + OperIn + "|" + ReqReserved1 + "||||";
                        #endregion
                        break;
                    }
                default:
                    {
                        ret.MessageText = "没有此交易类型";
                        return ret;
                    }
            }

            try
            {
                // The receipt file is removed before the call, so any file found at strPrint
                // afterwards was written during this call.
                if (File.Exists(strPrint))
                {
                    File.Delete(strPrint);
                }

                // The library is chosen from ls_payMethod alone: only the card value goes to
                // Abmcs.
                if (ls_payMethod == "银联卡")
                {
                    uint resbmp = Abmcs(strIn, v_AbmPosOutString);
                    GLog.WriteLog("银行卡入参：" + strIn);
                }
                else
                {
                    uint resbmp = Abmcs1(strIn, v_AbmPosOutString);
                    GLog.WriteLog("扫码入参：" + strIn);
                }
                tmp = v_AbmPosOutString.ToString();
                GLog.WriteLog(tmp.ToString());
            }
            catch (Exception ex)
            {
                // A QR sale that fails at the DLL call is passed to WriteLog_error_new with refId,
                // barcode and amount; the same call is made for an empty reply and for a response
                // other than 00.
                if (ls_transType == "C" && buttonText == "02")
                {
                    // 扫码缓存成功订单文件, ls_transType 为销售 ，非空，Payment 为微信支付宝 
                    GLog.WriteLog_error_new(refId, input.PayCode, refId, input.Amount.ToString("F2"));
                }
                string ss = "连接银联pos失败:" + ex.Message;
                ret.MessageText = ss;
                return ret;
            }

            // An empty reply counts as a failure and is logged the same way as the exception path
            // for QR sales.
            if (tmp.Length < 1)
            {
                if (ls_transType == "C" && buttonText == "02")
                {
                    // 扫码缓存成功订单文件, ls_transType 为销售 ，非空，Payment 为微信支付宝 
                    GLog.WriteLog_error_new(refId, input.PayCode, refId, input.Amount.ToString("F2"));
                }

                ret.MessageText = "返回的长度为0";
                return ret;
            }
            Encoding encoding = Encoding.GetEncoding("GB2312");
            encoding.GetBytes(tmp);

            // The QR reply has one extra leading field, so every index is shifted by one. A reply
            // with fewer than 9 or 10 fields reads the missing ones as empty.
            string[] ss1 = (tmp + "||||||||||").Split('|');
            string pcRespCode = string.Empty;
            string pcCardNo = string.Empty;
            string pcBatchNo = string.Empty;
            string pcRetRef = string.Empty;
            string pcVoidRefNo = string.Empty;

            // A card reply gives the response code at [0], card number at [2], batch at [3],
            // reference at [4] and result message at [8]; a QR reply has the same fields one
            // position later.
            if (ls_payMethod == "银联卡")
            {
                pcRespCode = ss1[0];
                pcCardNo = ss1[2];
                pcBatchNo = ss1[3];
                pcRetRef = ss1[4];
                pcVoidRefNo = ss1[8];
            }
            else
            {
                pcRespCode = ss1[1];
                pcCardNo = ss1[3];
                pcBatchNo = ss1[4];
                pcRetRef = ss1[5];
                pcVoidRefNo = ss1[9];
            }

            // Only QR sales, cancels and returns that did not return 00 enter this loop, and only
            // when needquery is "1". On each pass the operator decides whether to query. Accepting
            // sends a Q request with this call's refId to the QR library and re-reads the reply
            // fields, and the loop ends only on response 00 or when the operator declines; an
            // empty reply simply asks again.
            if(needQueFlag == "1") {
                if (pcRespCode != "00" && ls_payMethod != "银联卡") {
                    // 扫码类交易查询操作
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") {
                        bool exFlag = false;

                        if (pcRespCode != "00") {
                            exFlag = true;
                            MessageBox.Show("扫码类交易返回码" + pcRespCode + pcVoidRefNo + ",请决定是否进行查询！");
                        }

                        while (exFlag) {
                            FrmBankSelectquery060 frmBankSelectquery060 = new FrmBankSelectquery060();
                            frmBankSelectquery060.ShowDialog();
                            string bankNo = frmBankSelectquery060.bankNo;
                            // Answering "否", or closing the dialog without a choice, returns a
                            // failure even though the terminal may already have completed the
                            // transaction.
                            if (bankNo == "否" || string.IsNullOrEmpty(bankNo)) {
                                ret.MessageText = "银行卡类取消交易";
                                MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                                return ret;
                            }
                            else {
                                // The query sends refId, the reference generated in this call, not
                                // a reference taken from Memo.
                                strIn = "Q||" + SNIn + "|" + refId + "||" + OperIn + "|" + ReqReserved1 + "||||";
                                GLog.WriteLog("扫码查询信息" + strIn.ToString());

                                StringBuilder v_AbmPosOutString1 = new StringBuilder(2048);
                                v_AbmPosOutString1.Append(tmp1);

                                uint resbmp1 = Abmcs1(strIn, v_AbmPosOutString1);

                                tmp = v_AbmPosOutString1.ToString();

                                GLog.WriteLog("扫码查询结果：" + tmp.ToString());

                                if (tmp.Length < 1) {
                                    exFlag =  true;
                                }
                                else {
                                    // The query reply is split the same way as the QR reply
                                    // above, and its fields replace those of the failed reply.
                                    ss1 = (tmp + "||||||||||").Split('|');
                                    pcRespCode = ss1[1];
                                    pcCardNo = ss1[3];
                                    pcBatchNo = ss1[4];
                                    pcRetRef = ss1[5];
                                    pcVoidRefNo = ss1[9];
                                    if (pcRespCode == "00") {
                                        exFlag = false;
                                    }
                                    else {
                                        exFlag = true;
                                    }

                                }

                            }
                        }
                    }
                }
            }

            // Response 00 is success. Money codes (C, D, R, M) fill card, amount, reference and
            // Memo; other codes also succeed, but with empty fields.
            if (pcRespCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
                {
                    // An empty card number is replaced with a fixed all-nines value, and a card
                    // number of 19 or more characters is cut to its first 19 and trimmed.
                    if (pcCardNo.Length == 0)
                    {
                        pcCardNo = "99999999999999999999";
                    }
                    else if (pcCardNo.Length >= 19)
                    {
                        pcCardNo = pcCardNo.Substring(0, 19).Trim();
                    }

                    // m_amt is the amount rounded to two places; Math.Round's default ties-to-even
                    // turns 12.345 into 12.34.
                    string m_amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                    string memoinfo;//记录银联二维码支付方式

                    // Memo is method/reference/amount, which the D/R branch splits on '/' into
                    // ss[0], ss[1] and ss[2], so the order of these parts must not change.
                    memoinfo = ls_payMethod + "/" + pcRetRef + "/" + m_amt;

                    // Success returns PrintFile as the receipt path cleared before the call and
                    // OperDate as the current time.
                    ret.Response = 1;
                    ret.CardNo = pcCardNo;
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = pcRetRef;
                    ret.PrintFile = strPrint;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = memoinfo;
                    ret.MessageText = "";
                    ret.OperDate = System.DateTime.Now;

                }
                else
                {
                    // Non-money codes report success with a zero amount and an empty card,
                    // reference and Memo; OperDate is not set here.
                    ret.Response = 1;
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = strPrint;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }

            }
            else
            {
                // pcVoidRefNo holds the reply's message field, so the text shows the response code
                // followed by that message.
                ret.MessageText = "交易失败，响应码：" + pcRespCode + pcVoidRefNo; //pcVoidRefNo 为获取结果信息
               if (ls_transType == "C" && buttonText == "02")
                {
                    // 扫码缓存成功订单文件, ls_transType 为销售 ，非空，Payment 为微信支付宝 
                    GLog.WriteLog_error_new(refId, input.PayCode, refId, input.Amount.ToString("F2"));
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns count spaces, so 3 gives three spaces and 0 gives an empty string; a negative
        /// count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// Returns the last num characters, so "12345678" with 4 gives "5678"; a string no longer
        /// than num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int iStart = 0;
            if (str.Length > num)
            {
                iStart = str.Length - num;
                str = str.Substring(iStart, num);
            }
            return str;
        }

    }
}
