/*
 * Drives a payment terminal through the native CardTrans call. Request maps a TransType to a
 * one-letter code, and CallMeth fills a MIS_POS_STR request from the BankParm input, or from a
 * cashier dialog for payments. Send writes that request as fixed-width text, calls the library,
 * and cuts the reply into a MIS_POS_RESTR at fixed byte offsets. InSize, OutSize, the struct
 * fields and the getObj offsets all encode the same layouts, so they must change together. A
 * successful payment packs the reply into a pipe-separated Memo, which later refunds and reprints
 * split again. There are also kernel32 INI helpers and an HTTP order-query routine.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank308 : BankBase
    {
        /// <summary>
        /// Sets the code and display name this implementation reports, and sets NeedRefNo to false
        /// for this bank.
        /// </summary>
        public Bank308()
        {
            BankCode = "308";
            BankName = "新利 RUNPOS-MISPOS";
            NeedRefNo = false;//不需要查询
        }
        #region DLL
        /// <summary>
        /// Native entry point. It receives the encoded request bytes and writes the reply into
        /// OutStr, which Send allocates at 512 bytes. Its int return value is never read in this
        /// class.
        /// </summary>
        [DllImport("sldll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int CardTrans(byte[] InStr, byte[] OutStr);
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
        [DllImport("kernel32")]//返回取得字符串缓冲区的长度
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);
        #endregion DLL
        /// <summary>
        /// resHandler and pay are kept as instance fields and reused by every SelectPayCMD call, so
        /// that method is not meant to run concurrently on one instance.
        /// </summary>
        private ClientResponseHandler resHandler = new ClientResponseHandler();
        private PayHttpClient_305 pay = new PayHttpClient_305();
        private Dictionary<string, string> cfg = new Dictionary<string, string>(1);

        #region 待用例
        RequestHandler_305 reqHandler;
        /// <summary>
        /// Builds a "unified.trade.query" request for one merchant order, signs it, posts it as XML
        /// through pay, and reduces the reply to a single string. On success that string is
        /// trade_state; otherwise it is the first of message or err_msg that is present, or "" when
        /// neither is.
        /// </summary>
        private string SelectPayCMD(string req_url, string key, string out_trade_no, string mch_id, string version)
        {

            // A new RequestHandler_305 replaces the previous one on each call, so no parameters
            // carry over from an earlier query.
            reqHandler = new RequestHandler_305(null);
            reqHandler.setGateUrl(req_url.ToString());
            reqHandler.setKey(key.ToString());
            reqHandler.setParameter("out_trade_no", out_trade_no);//商户订单号
            reqHandler.setParameter("service", "unified.trade.query");
            reqHandler.setParameter("mch_id", mch_id);
            reqHandler.setParameter("version", version);
            // A fresh random nonce_str is generated on every call, so two queries for the same
            // order never send identical parameters.
            reqHandler.setParameter("nonce_str", Utils.random());//随机字符串
            reqHandler.createSign();//创建签名
            string data = Utils.toXml(reqHandler.getAllParameters());

            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("url", reqHandler.getGateUrl());
            param.Add("data", data);
            pay.setReqContent(param);

            pay.call_305();

            // The raw reply text and the same key are handed to resHandler before its parameters
            // are read out as a Hashtable.
            resHandler.setContent(pay.getResContent());

            resHandler.setKey(key.ToString());

            System.Collections.Hashtable map = resHandler.getAllParameters();

            // Both status and result_code must parse to 0 before trade_state is read. For example,
            // status "0" with result_code "1" falls through to the message or err_msg lookup.
            if (int.Parse(map["status"].ToString()) == 0 && int.Parse(map["result_code"].ToString()) == 0)
            {
                return map["trade_state"].ToString();
            }
            else
            {
                if (map["message"] != null)
                {
                    return map["message"].ToString();
                }
                else if (map["err_msg"] != null)
                {
                    return map["err_msg"].ToString();
                }

                return "";
            }
        }
        #endregion 待用例
        #region INI

        /// <summary>
        /// Passes straight through to WritePrivateProfileString and returns its result. The file is
        /// not checked for existence first.
        /// </summary>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// Returns def without calling the API when the file does not exist. Otherwise it reads the
        /// value into a 32767-character buffer, and GetPrivateProfileString itself falls back to
        /// def when the key is missing.
        /// </summary>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            if (!File.Exists(filePath)) return def;
            StringBuilder buf = new StringBuilder(32767);
            GetPrivateProfileString(section, key, def, buf, 32767, filePath);
            return buf.ToString();
        }

        #endregion
        /// <summary>
        /// Maps each supported TransType to the one-letter code that CallMeth switches on. Both
        /// print types share "P", and any other type returns a BankParm whose Response is left at
        /// its default.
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
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.lookup:
                    return CallMeth(input, "Q");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        #region 银联请求
        /// <summary>
        /// Builds one terminal request from the input and the letter code, sends it, and turns the
        /// reply into a BankParm. Response stays 0 on every early return and on every failure; it
        /// is set to 1 only when the reply code is "000000". For the QR codes "72" and "73", one
        /// failed reply triggers a single follow-up query before the failure is reported.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm res = new BankParm();
            // Response is 0 unless the success branch below runs. Every early return relies on
            // this default to signal failure.
            res.Response = 0;
            MIS_POS_STR stPosItem = default(MIS_POS_STR);
            MIS_POS_RESTR stPosItem2 = default(MIS_POS_RESTR);

            stPosItem.pos_id = input.PosID.Trim();  //终端代码
            //操作员号
            stPosItem.sale_id = input.OperID.Trim();

            stPosItem.flow_no = input.FlowNo.Trim(); // 商业流水号

            // The 14-character timestamp is right-padded with spaces to the 76-byte trade_index
            // width when serialised.
            stPosItem.trade_index = DateTime.Now.ToString("yyyyMMddHHmmss");
            // card_type is "H" for every request built here, card payments included.
            stPosItem.card_type = "H";

            // infos is read only by the "P" case, which takes its element at index 3.
            string[] infos = input.Memo.Trim().Split('|');
            string content = "";
            // This initial value only survives for codes other than C, D and R. Only those three
            // codes read trade_code later, and each overwrites it first.
            string trade_code = "银联卡";

            switch (ls_transType)
            {
                case("C"):
                    {
                        // The amount becomes whole fen with truncation. For example, 12.34 becomes
                        // 1234, which toString left-pads with zeros to "000000001234".
                        stPosItem.trade_amt = ((int)(input.Amount * 100)).ToString();//交易金额,分为单位
                        #region 选择交易方式
                        res.TransType = TransType.Pay;
                        // The dialog is modal. bankNo and QrCode are copied out before Dispose,
                        // and nothing on the form is read afterwards.
                        FrmBankchoose308 frm = new FrmBankchoose308(ls_transType == "C");

                        frm.ShowDialog();
                        trade_code = frm.bankNo;         //返回 01、72
                        string frmQrCode = frm.QrCode;
                        frm.Dispose();

                        // An empty selection means the cashier closed the dialog. Nothing is sent
                        // to the terminal in that case.
                        if (string.IsNullOrEmpty(trade_code))
                        {
                            res.MessageText = "收银员取消交易";
                            return res;
                        }
                        #endregion
                        stPosItem.trade_code = trade_code;
                        // For QR payment the scanned code travels in three_tracks and flow_no is
                        // cleared, so the 30-byte flow field goes out as spaces.
                        if (trade_code == "72")
                        {
                            //二维码支付
                            string qr_code = frmQrCode;
                            if (string.IsNullOrEmpty(qr_code))
                            {
                                res.MessageText = "支付条码为空，请重新扫码!";
                                return res;
                            }
                            stPosItem.three_tracks = qr_code;
                            stPosItem.flow_no = "";
                        }
                        else if (trade_code != "01")
                        {
                            // Any code other than "01" or "72" is logged and rejected before the
                            // terminal is called.
                            GLog.WriteLog("未知交易方式:" + trade_code);
                            res.MessageText = "交易方式解析有误";
                            return res;
                        }
                        break;

                    }
                case("D"):
                case("R"):
                    {
                        #region 刷卡退款、反扫退款
                        // The Memo is expected to be the pipe-separated string this method writes
                        // after a successful payment: trade code, reference number, bank date, POS
                        // flow, card number, QR order number.
                        string memo = input.Memo;
                        if (memo.Length > 0)
                        {
                            string[] refundinfo = input.Memo.Split('|');
                            if (refundinfo.Length > 0)
                            {
                                // Both "D" and "R" are reported as TransType.Return. They are
                                // built identically.
                                res.TransType = TransType.Return;
                                //退货时  01(刷卡)、72(二维码)
                                trade_code = refundinfo[0].Trim();

                                stPosItem.trade_amt = ((int)(input.Amount * 100)).ToString();//交易金额,分为单位
                                if (trade_code == "01")
                                {
                                    //退货
                                    trade_code = "02";

                                    // Indexes 3, 2 and 1 are the original POS flow, the bank date
                                    // and the reference number from the payment memo.
                                    stPosItem.pos_flow = refundinfo[3].Trim();
                                    var _str_date = Convert.ToInt64(refundinfo[2].Trim());// 原交易日期(yyyyMMdd)
                                    var _datetime = DateTime.Now;
                                    // Both dates are compared as yyyyMMdd integers, so any later
                                    // calendar day, including one across a month or year boundary,
                                    // gives a larger number and selects the cross-day refund.
                                    var now_date1 = Convert.ToInt64(_datetime.ToString("yyyyMMdd"));

                                    //跨天退货
                                    if (now_date1 > _str_date)
                                    {
                                        // A cross-day refund also carries the original reference
                                        // number and trade date, besides the pos_flow already set
                                        // for the same-day case.
                                        trade_code = "09";
                                        stPosItem.reference_no = refundinfo[1].Trim();// 原交易参考号
                                        stPosItem.old_trade_date = refundinfo[2].Trim();//原交易日期(yyyyMMdd);
                                    }

                                }
                                else if (trade_code == "72")
                                {
                                    //二维码退货
                                    trade_code = "73";
                                    // Index 5 is the qr_order_no saved from the payment reply. It
                                    // is sent in three_tracks with flow_no cleared, as for QR
                                    // payment.
                                    stPosItem.three_tracks = refundinfo[5].Trim();
                                    stPosItem.flow_no = "";
                                }
                                else
                                {
                                    res.MessageText = "付款类型异常:" + trade_code;
                                    return res;
                                }
                                // trade_code now holds "02", "09" or "73". This is the value
                                // written into the refund's own success memo.
                                stPosItem.trade_code = trade_code;
                                break;
                            }
                            else
                            {
                                // This is logged so the malformed memo can be traced.
                                GLog.WriteLog("退款时,付款流水的备注异常:" + input.Memo);
                                res.MessageText = "退款时,付款流水的备注异常!";
                                return res;
                            }
                        }
                        else
                        {
                            res.MessageText = "Memo信息解析有误!";
                            return res;
                        }
                        #endregion
                    }
                case ("I") :
                    res.TransType = TransType.Query;
                    // Query, settlement ("14"), reprint ("12") and sign-in ("35") send only the
                    // common header fields plus their own trade code.
                    stPosItem.trade_code = "03";
                    break;
                case ("0"):
                    res.TransType = TransType.Settle;
                    stPosItem.trade_code = "14";
                    break;
                case ("P"):
                    {
                        res.TransType = TransType.PrintLast;
                        // The reprint takes the POS flow from index 3 of the memo when present,
                        // and otherwise sends the field as spaces.
                        stPosItem.pos_flow = infos.Length > 3 ? infos[3] : "";               //原交易POS流水号

                        stPosItem.trade_code = "12";
                        break;
                    }
                case ("A"):
                    res.TransType = TransType.SignIn;
                    stPosItem.trade_code = "35";
                    break;
                case ("Q"):
                    res.TransType = TransType.lookup;
                    stPosItem.trade_code = "74";
                    // A lookup sends FlowNo in two_tracks under code "74", the same shape as the
                    // automatic QR follow-up query below.
                    stPosItem.two_tracks = input.FlowNo;
                    break;
                default:
                    res.MessageText = "没有此交易类型";
                    return res;
            }

            // msg_string keeps the code of the request as first sent. The QR retry test below
            // checks it even after stPosItem2 has been replaced by a query reply.
            string msg_string = stPosItem.trade_code;
            try
            {
                if (File.Exists(content))
                {
                    File.Delete(content);
                }

                #region 发送mis请求
                // Exceptions from serialisation are handled inside toString, and getObj handles
                // its own parse errors. What reaches this catch comes from the native call or from
                // encoding.
                stPosItem2 = Send(stPosItem);
                #endregion 发送mis请求
            }
            catch (Exception ex)
            {
                GLog.WriteLog("发送请求" + msg_string + "错误：" + ex.Message);
                res.MessageText = ex.Message;
                return res;

            }
            #region 解析应答

            string resp_code = "";
            string resp_content = "";

            // first limits the QR follow-up query to one attempt per transaction.
            bool first = true;

            // The loop runs at most twice. Every path ends in the closing break, except the first
            // QR failure, which continues once with the query reply in stPosItem2.
            while (true)
            {
                resp_code = stPosItem2.resp_code;
                resp_content = stPosItem2.resp_content;
                #region 返回信息

                // Only "000000" counts as success. Any other code, including blanks from an
                // unparsed reply, goes to the failure branch.
                if (resp_code == "000000")
                {
                    //支付成功
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        string card_no = stPosItem2.card_no;
                        // An empty card number, as in a QR payment, is replaced by nineteen 7s,
                        // which fill the 19-byte card_no width.
                        if (card_no == null || card_no.Trim().Length == 0)
                        {
                            card_no = "7777777777777777777";
                        }
                        string reference_no = stPosItem2.reference_no.Trim(); //参考号(12字节)
                        string bank_date = stPosItem2.bank_date.Trim();//交易日期
                        string bank_pos_flow = stPosItem2.pos_flow.Trim();

                        string valid_date = stPosItem2.valid_date.Trim();

                        string qr_orderno = stPosItem2.qr_order_no.Trim();

                        // The memo layout is: index 0 trade code, 1 reference number, 2 bank date,
                        // 3 POS flow, 4 card number, 5 QR order number. The refund branch above
                        // and the "P" case read these positions, so the order must not change.
                        string bankMemo = trade_code + "|" + reference_no + "|" + bank_date + "|" + bank_pos_flow + "|" + card_no + "|" + qr_orderno;
                        res.Response = 1;
                        // Every successful reply is tagged UnionPayType.YL1, whatever the trade
                        // code.
                        res.payway = UnionPayType.YL1;
                        res.CardNo = card_no;
                        res.Amount = input.Amount;
                        res.ReferenceNo = reference_no;
                        res.PrintFile = content;
                        res.OperID = input.OperID;
                        res.OperName = input.OperName;
                        res.Memo = bankMemo;
                        res.OperDate = DateTime.Now;
                        res.MessageText = "";
                    }
                    else
                    {
                        // Successful non-money operations report zero amount and empty card and
                        // memo fields, so nothing from them can later be parsed as a refundable
                        // payment.
                        res.Response = 1;

                        res.payway = UnionPayType.YL1;
                        res.CardNo = "";
                        res.Amount = 0;
                        res.ReferenceNo = "";
                        res.PrintFile = content;
                        res.OperID = input.OperID;
                        res.OperName = input.OperName;
                        res.Memo = "";
                        res.OperDate = DateTime.Now;
                        res.MessageText = "";
                    }
                }
                else
                {
                    try
                    {
                        // Only QR payment ("72") and QR refund ("73") get the follow-up query.
                        // Card failures are reported directly.
                        if (msg_string == "73" || msg_string == "72")
                        {
                            //二维码交易失败或处理中时，先查询一次
                            if (first)
                            {
                                // The query struct starts empty. Fields not set here are null and
                                // serialise as spaces, so no terminal, operator or amount is sent.
                                MIS_POS_STR stPosItem3 = default(MIS_POS_STR);
                                stPosItem3.trade_index = DateTime.Now.ToString("yyyyMMddHHmmss");
                                stPosItem3.card_type = "H";
                                stPosItem3.trade_code = "74";
                                // The QR order number comes from the first failed reply. If the
                                // terminal returned none, the query goes out with a blank
                                // two_tracks.
                                stPosItem3.two_tracks = stPosItem2.qr_order_no.Trim(); //74二维码查询入二磁道
                                stPosItem2 = Send(stPosItem3);
                                first = false;
                                // On the second pass, a successful query reply goes through the
                                // normal success branch. It builds the memo from the original
                                // trade_code and the query's reply fields.
                                continue;
                            }
                            else
                            {
                                // On the second pass the reported code and text are the query's,
                                // not those of the original request.
                                GLog.WriteLog("交易失败，响应码：" + resp_code + resp_content);
                                res.MessageText = "交易失败，响应码：" + resp_code + resp_content;
                            }
                        }
                        else
                        {
                            GLog.WriteLog("交易失败，响应码：" + resp_code + resp_content);
                            res.MessageText = "交易失败，响应码：" + resp_code + resp_content;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while sending the follow-up query is logged under the original
                        // code. Response stays 0.
                        GLog.WriteLog("发送请求" + msg_string + "错误：" + ex.Message);
                        res.MessageText = ex.Message;
                    }
                }
                #endregion 返回信息
                break;
            }
            return res;
            #endregion 解析应答
        }
        #endregion

        /// <summary>
        /// Request field widths in serialisation order. They add up to 402 bytes, and toString
        /// looks up each field by name, so every MIS_POS_STR field needs an entry here.
        /// </summary>
        public static Dictionary<string, int> InSize = new Dictionary<string, int>
            {
                { "trade_code"       ,  2},
                { "trade_amt"        ,  12},
                { "pos_flow"         ,  6},
                { "pos_id"           ,  10},
                { "sale_id"          ,  10},
                { "reference_no"     ,  15},
                { "grant_no"         ,  6},
                { "old_trade_date"   ,  8},
                { "card_type"        ,  1},
                { "trade_index"      ,  76},
                { "two_tracks"       ,  37},
                { "three_tracks"     ,  104},
                { "old_trade_code"   ,  2},
                { "old_terminal_no"	 ,  15},
                { "old_grant_no"     ,  6},
                { "pay_ralvibex_no"	     ,  3},
                { "branch_no"	     ,  20},
                { "flow_no"          ,  30},
                { "order_no"		 ,  15},
                { "old_batch_no"     ,  6},	
                { "old_trade_time"   ,  6},		
                { "old_trade_amt"    ,  12},
            };

        /// <summary>
        /// Reply field widths. They add up to 369 bytes, and each getObj offset is the running sum
        /// of the widths before it.
        /// </summary>
        public static Dictionary<string, int> OutSize = new Dictionary<string, int>
            {
                { "resp_code"        ,  6},
                { "resp_content"     ,  40},
                { "pos_flow"         ,  6},
                { "grant_no"         ,  6},
                { "batch_no"         ,  6},
                { "card_no"          ,  19},
                { "valid_date"       ,  4},
                { "bank_no"          ,  2},
                { "reference_no"     ,  12},
                { "terminal_no"      ,  15},
                { "merchant_no"      ,  15},
                { "trade_amt"        ,  12},
                { "trade_index"      ,  16},
                { "cus_content"      ,  74},
                { "bank_code"        ,  8},
                { "bank_date"        ,  8},
                { "bank_time"        ,  6},
                { "order_no"         ,  15},
                { "trade_code"       ,  2},
                { "print_type"       ,  1},
                { "qr_order_no"      ,  96},
            };

        #region 入参参数实体类-MIS_POS_STR
        /// <summary>
        /// Request fields in the order they are serialised. The MarshalAs sizes repeat the InSize
        /// widths but are not used, because the struct reaches the library as encoded text.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string trade_code; /*2	交易代码     M	定长数字字符串;见交易代码表*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string trade_amt; /*12	交易金额     C	定长数字字符串*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string pos_flow; /*6	POS机交易流水号  C	原POS交易流水*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string pos_id; /*10	终端代码	O*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string sale_id; /*10	操作员号 O*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string reference_no; /*15	原交易参考号	C	原交易的检索参考号，退货、 撤销及冲正时需要输入 */

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string grant_no; /*6	原交易授权码	C	原交易授权码*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string old_trade_date; /*8	原交易日期	 yyyymmdd 跨天退货时需要输入*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string card_type; /*1	读卡方式标识 O	空：表示要刷卡 H:表示二维码模式*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 76)]
            public string trade_index; /*76	交易索引号 O	YYYYMMDDHHMISS*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 37)]
            public string two_tracks; /*37	二磁道 O*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 104)]
            public string three_tracks; /*104	三磁道 O*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string old_trade_code; /*2	原交易代码	C*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string old_terminal_no;	/*15	原交易终端代码	C	用于退货时，备用*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string old_grant_no;	/*6	原交易授权码	C	用于退货时，备用*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string pay_ralvibex_no;	/*3	支付机构	C	用于退货时，备用 */

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string branch_no;/*20	条码等原交易参数	C*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string flow_no;		/*30	流水号 C*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string order_no;		/*15	订单号*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string old_batch_no;		/*6	原交易批次号*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string old_trade_time;		/*6	原交易时间*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string old_trade_amt;		/*12	原交易金额*/

            /// <summary>
            /// Index positions 0 to 21 follow the field declaration order, the same order toString
            /// writes.
            /// </summary>
            public string this[int i]
            {
                get
                {
                    int idx = (int)i;
                    switch (idx)
                    {
                        case 0: return trade_code;
                        case 1: return trade_amt;
                        case 2: return pos_flow;
                        case 3: return pos_id;
                        case 4: return sale_id;
                        case 5: return reference_no;
                        case 6: return grant_no;
                        case 7: return old_trade_date;
                        case 8: return card_type;
                        case 9: return trade_index;
                        case 10: return two_tracks;
                        case 11: return three_tracks;
                        case 12: return old_trade_code;
                        case 13: return old_terminal_no;
                        case 14: return old_grant_no;
                        case 15: return pay_ralvibex_no;
                        case 16: return branch_no;
                        case 17: return flow_no;
                        case 18: return order_no;
                        case 19: return old_batch_no;
                        case 20: return old_trade_time;
                        case 21: return old_trade_amt;
                        default: throw new ArgumentOutOfRangeException();
                    }


                }
            }

            /// <summary>
            /// Serialises the request as fixed-width text. trade_amt is left-padded with zeros, and
            /// every other field is trimmed and right-padded with spaces to its InSize width.
            /// </summary>
            public string toString()
            {
                string msg = string.Empty;
                try
                {

                    // GetFields returns only the public fields, not the indexer. This code depends
                    // on that list following declaration order, matching the layout InSize
                    // describes.
                    System.Reflection.FieldInfo[] propertyInfos = typeof(Bank308.MIS_POS_STR).GetFields();
                    for (int i = 0; i < propertyInfos.Length; i++)
                    {
                        // Unset fields are null and become "", so they go out as blanks of their
                        // full width.
                        string val = propertyInfos[i].GetValue(this) == null ? "" : propertyInfos[i].GetValue(this).ToString();
                        string key = propertyInfos[i].Name;
                        // A field with no InSize entry throws KeyNotFoundException, which the
                        // catch logs. The caller then receives the text built up to that field.
                        int length = InSize[key];
                        if (key == "trade_amt")
                            msg += val.PadLeft(length, '0');
                        else
                            msg += fun(length, val.Trim());
                    }

                }
                catch (Exception ex)
                {
                    GLog.WriteLog("入参参数转化失败：" + ex.Message);
                }
                return msg;
            }
        }
        #endregion
        #region 响应参数实体类-MIS_POS_RESTR
        /// <summary>
        /// Reply fields in the byte order the terminal writes them. getObj fills them by explicit
        /// offsets, not by marshalling.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string resp_code; // 6	应答码	M
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string resp_content;/* 40 响应中文信息	M*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string pos_flow;	/*6 POS机交易流水号 O */

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string grant_no;	/*6 授权码 O*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string batch_no;	/*6 批次号 O*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
            public string card_no;	/*19 卡号 O 经过脱敏的卡号，后 4 位有效*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string valid_date;	/*4 卡有效期 O 日期格式：YYMM*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string bank_no;	/*2 发卡行代码	O*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string reference_no;	/*12 交易参考号 O*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string terminal_no;	/*15 终端代码 O	原样返回*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string merchant_no;	/*15 商户代码 O	原样返回*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string trade_amt;	/*12 交易金额	O	原样返回*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string trade_index;	/*16 交易索引号 O 原样返回*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 74)]
            public string cus_content;	/*74 系统方描述信息 O*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string bank_code;	/*8 系统方代码 O*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string bank_date;	/*8 系统方日期 O 20150828*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string bank_time;	/*6 系统方时间 O 104417*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string order_no;	/*15 订单号 O 原样返回*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string trade_code;/*2 交易代码 原样返回 */

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string print_type;/*1 打印类型*/

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
            public string qr_order_no;/*96 二维码交易查询码*/

            /// <summary>
            /// Cuts the reply into fields at hard-coded offsets. For example, pos_flow starts at
            /// 46, which is resp_code's 6 bytes plus resp_content's 40. If a slice fails, the
            /// exception is logged and the struct is returned with the fields parsed so far, the
            /// rest left null.
            /// </summary>
            public static MIS_POS_RESTR getObj(string str)
            {
                MIS_POS_RESTR stposrestr = default(MIS_POS_RESTR);
                try
                {
                    stposrestr.resp_code = SubString(str, 0, OutSize["resp_code"]);
                    stposrestr.resp_content = SubString(str, 6, OutSize["resp_content"]);
                    stposrestr.pos_flow = SubString(str, 46, OutSize["pos_flow"]);
                    stposrestr.grant_no = SubString(str, 52, OutSize["grant_no"]);
                    stposrestr.batch_no = SubString(str, 58, OutSize["batch_no"]);
                    stposrestr.card_no = SubString(str, 64, OutSize["card_no"]);
                    stposrestr.valid_date = SubString(str, 83, OutSize["valid_date"]);
                    stposrestr.bank_no = SubString(str, 87, OutSize["bank_no"]);
                    stposrestr.reference_no = SubString(str, 89, OutSize["reference_no"]);
                    stposrestr.terminal_no = SubString(str, 101, OutSize["terminal_no"]);
                    stposrestr.merchant_no = SubString(str, 116, OutSize["merchant_no"]);
                    stposrestr.trade_amt = SubString(str, 131, OutSize["trade_amt"]);
                    stposrestr.trade_index = SubString(str, 143, OutSize["trade_index"]);
                    stposrestr.cus_content = SubString(str, 159, OutSize["cus_content"]);
                    stposrestr.bank_code = SubString(str, 233, OutSize["bank_code"]);
                    stposrestr.bank_date = SubString(str, 241, OutSize["bank_date"]);
                    stposrestr.bank_time = SubString(str, 249, OutSize["bank_time"]);
                    stposrestr.order_no = SubString(str, 255, OutSize["order_no"]);
                    stposrestr.trade_code = SubString(str, 270, OutSize["trade_code"]);
                    stposrestr.print_type = SubString(str, 272, OutSize["print_type"]);
                    // qr_order_no spans bytes 273 to 368, the end of the 369-byte layout, well
                    // inside Send's 512-byte reply buffer.
                    stposrestr.qr_order_no = SubString(str, 273, OutSize["qr_order_no"]);
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("回传参数转化实体失败：" + ex.Message);
                }

                return stposrestr;

            }
        }

        /// <summary>
        /// Right-pads str with spaces to len. A string already at least len long is returned
        /// unchanged.
        /// </summary>
        private static string fun(int len, string str)
        {
            return len < 0 ? str.Substring(0, len) : str.PadRight(len, ' ');
        }

        /// <summary>
        /// 返回count个空格组成的字符串
        /// </summary>
        protected string Space(int count)
        {
            // Builds the string by padding an empty string, so a count of 0 gives "".
            return String.Empty.PadLeft(count, ' ');
        }

        /// <summary>
        /// 得到字符串str的后num位
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            // Keeps the last num characters. For example, "1234567890" with num 4 gives "7890",
            // and a string no longer than num is returned as is.
            int start = 0;
            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;
        }

        #endregion

        #region -- abondon --
        private string GetInStr(MIS_POS_STR obj)
        {
            string instr = string.Empty;
            //先根据进如参数类 获取对应字段和对应字段长度
            try
            {
                System.Reflection.PropertyInfo[] propertyInfos = typeof(MIS_POS_STR).GetProperties();
                foreach (System.Reflection.PropertyInfo item in propertyInfos)
                {
                }
            }
            catch (Exception)
            {
            }
            return instr;
        }


        /// <summary>
        /// Offsets and lengths count Encoding.Default bytes, not characters. A double-byte
        /// character in resp_content therefore uses two of its 40 bytes and does not shift the
        /// later fields.
        /// </summary>
        public static string SubString(string toSub, int startIndex, int length)
        {
            byte[] bytes = Encoding.Default.GetBytes(toSub);
            string result = Encoding.Default.GetString(bytes, startIndex, length);
            return result;
        }

        #endregion -- abondon --

        /// <summary>
        /// Serialises the request, logs it, calls CardTrans, logs the raw reply and parses it.
        /// Every call blocks until the native library returns.
        /// </summary>
        private MIS_POS_RESTR Send(MIS_POS_STR input)
        {
            string instr = input.toString();
            GLog.WriteLog(instr);

            byte[] strInput = new byte[512];
            byte[] strOutput = new byte[512];

            // The request array is replaced by the encoded message itself, so its length is the
            // message length, not 512.
            strInput = System.Text.Encoding.Default.GetBytes(instr);

            //调用MIS动态库,并传入请求报文和返回报文字节数组
            CardTrans(strInput, strOutput);
            // The whole 512-byte reply buffer is decoded, including trailing zero bytes. getObj
            // reads only the first 369 bytes.
            string output = System.Text.Encoding.Default.GetString(strOutput);
            GLog.WriteLog(System.Text.Encoding.Default.GetString(strOutput));

            //解析返回报文
            MIS_POS_RESTR fanhuibao = MIS_POS_RESTR.getObj(output);

            return fanhuibao; //返回实体
        }
    }
}
