/*
 * Runs sale, void, refund, query, sign-in, settlement and reprint transactions for a POS station.
 * Card operations are sent to the native BankTrans call as one fixed-width text record, and the
 * reply is read back by byte offset. QR-code payments and queries go through FrmManager_in
 * dialogs, and QR refunds go either over a TCP XML exchange or an HTTP JSON request, depending on
 * the tktype setting in bankinfos310.ini. Request turns a TransType into a one-letter code and
 * passes it to CallMeth. CallMeth picks the card or QR branch and fills a BankParm result. The
 * slash-separated Memo that CallMeth returns for a sale is read back later, when that sale is
 * voided or refunded, so the segment order must not change.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using Com.CloudPay.Util.SSL;
using System.Net.Sockets;

namespace EVMETOR.UnionPay.BankInstance
{
    using FENMETROCoreLib;
    using System.Reflection;
    using System.Security;

    using COM.CCB.EnDecryptAlgorithm;

    using Infrastructure;

    /// <summary>
    /// 310联迪银行POS管理
    /// </summary>
    public class Bank310 : BankBase
    {
        #region DLL
        /// <summary>
        /// 310银联接口
        /// </summary>
        /// <param name="ls_str_in"></param>
        /// <param name="ls_str_out"></param>
        /// <returns></returns>
        [DllImport(@"c:\fenmetro\MisPos.dll")]
        static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// 读Ini文件的DLL
        /// </summary>
        /// <param name="strSection"></param>
        /// <param name="strKey"></param>
        /// <param name="strDef"></param>
        /// <param name="retVal"></param>
        /// <param name="intSize"></param>
        /// <param name="strfilePath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, String strfilePath);

        /// <summary>
        /// 写Ini文件的DLL
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Sets the bank code and display name reported to the base class, and turns NeedRefNo off.
        /// </summary>
        public Bank310()
        {
            BankCode = "310";
            BankName = "联迪V1.0.10+建行聚合支付+外联平台";
            this.NeedRefNo = false;
        }

        #endregion

        #region 结构体

        /// <summary>
        /// 商家提交数据结构体，调用银联接口时使用
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// 商户代码
            /// </summary>
            public string posid;    // 商户代码
            /// <summary>
            /// 操作员号
            /// </summary>
            public string operid;   // 操作员号
            /// <summary>
            /// 交易类型
            /// </summary>
            public string trans;    // 交易类型
            /// <summary>
            /// 交易金额
            /// </summary>
            public string amount;   // 交易金额
            /// <summary>
            /// 交易日期
            /// </summary>
            public string old_date; // 交易日期
            /// <summary>
            /// 交易参考号
            /// </summary>
            public string old_reference;

            /// <summary>
            /// 交易票据号
            /// </summary>
            public string old_trace;

            /// <summary>
            /// 批次号
            /// </summary>
            public string old_batch;

            /// <summary>
            /// 授权号
            /// </summary>
            public string old_auth;

            /// <summary>
            /// 终端号
            /// </summary>
            public string old_terno;

            /// <summary>
            /// 分期次数
            /// </summary>
            public string szFenqiNum;

            /// <summary>
            /// 服务类型
            /// </summary>
            public string szServiceNum;

            /// <summary>
            /// 商品代码
            /// </summary>
            public string szGoodsNo;

            /// <summary>
            /// 二磁 
            /// </summary>
            public string trk2;

            /// <summary>
            /// 三磁
            /// </summary>
            public string trk3;

            /// <summary>
            /// 校验返回的数据
            /// </summary>
            public string lrc;

            /// <summary>
            /// 商户订单号
            /// </summary>
            public string szOrderTrace;

            /// <summary>
            /// 优惠码
            /// </summary>
            public string szPrefer;

            /// <summary>
            /// 保留域
            /// </summary>
            public string szRsv;
        }

        #endregion
        #region 支付平台对接参数封装
        private class DataRsp
        {
            public string code;
            public string msg;
            public string org_xml;

        }

        /// <summary>
        /// Filled from the HTTP refund reply. When code is "1", org_xml is parsed as a TX XML
        /// document for its RETURN_CODE. Any other code falls back to msg, or to a generic failure
        /// message.
        /// </summary>
        class CcbRefundRsp
        {
            public string code { get; set; }
            public string msg { get; set; }
            public string org_xml { get; set; }
        }
        /// <summary>
        /// Filled from bankinfos310.ini values and the original order number, then serialized with
        /// the real passwords for sending. After that, the two password properties are overwritten
        /// with asterisks and the same object is serialized again, only for the log.
        /// </summary>
        class CcbRefundReq
        {
            /// <summary>
            /// 商户号
            /// </summary>
            public string mch_id { get; set; }
            /// <summary>
            /// 操作员号
            /// </summary>
            public string oper_id { get; set; }
            /// <summary>
            /// 交易密码
            /// </summary>
            public string trade_pwd { get; set; }
            /// <summary>
            /// 证书密码
            /// </summary>
            public string cert_pwd { get; set; }
            /// <summary>
            /// 外部退款订单号，必填，全渠道唯一
            /// </summary>
            public string out_request_no { get; set; }
            /// <summary>
            /// 原商户订单号，必填
            /// </summary>
            public string out_trade_no { get; set; }
            /// <summary>
            /// 退款金额
            /// </summary>
            public string refund_amount { get; set; }
        }

        #endregion

        #region 银行公用方法
        /// <summary>
        /// 读Ini文件
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // The buffer holds 255 characters, so longer values come back truncated. A missing
            // key, section or file gives the "" default passed in.
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        /// <summary>
        /// 银行请求处理
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Pay becomes "C". Return and Cancel both become "R", and CallMeth later picks void or
            // refund from the age of the original sale. Query becomes "I", SignIn "A", PrintLast
            // and PrintTheTrans both "P", and Settle "0".
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Return:
                case TransType.Cancel:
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
            }
            // Any other TransType returns a result with Response left at its default and only this
            // message set.
            return new BankParm() { MessageText = "没有此接口" };
        }

        /// <summary>
        /// 具体接口
        /// </summary>
        /// <param name="input">请求对象</param>
        /// <param name="ls_transType">传入交易类型</param>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // bp is the single result object. Every early return hands it back with only
            // MessageText set, which callers see as a failure.
            BankParm bp = new BankParm();
            // paytype selects the branch: "01" is the card terminal through BankTrans, and "02" is
            // the QR flow. Only "C", "D" and "R" can change it, so "I", "A", "P" and "0" always
            // take the card branch.
            string paytype = "01";
            string payName = "";
            string paynm = "银联卡";

            // When AutoFlag is "2", a sale first asks the cashier to choose between bank card and
            // QR code. For a QR choice, the dialog's QrCode replaces input.PayCode.
            if (ls_transType=="C" && input.AutoFlag=="2")
            {
                FrmBankchoose146 froms = new FrmBankchoose146(ls_transType == "C");
                froms.ShowDialog();
                paynm = froms.bankNo;

                // An empty choice means the cashier closed the dialog, so the sale stops before
                // any device or network call.
                if (string.IsNullOrEmpty(paynm))
                {
                    bp.MessageText = "收银员取消交易!";
                    return bp;
                }
                // Choosing bank card clears PayCode, so the check below routes the sale to the
                // card terminal.
                if (paynm == "银行卡")
                {
                    paynm = "银联卡";
                    input.PayCode = "";
                    paytype = "01";
                }
                else {
                    input.PayCode = froms.QrCode;
                }
            }

            if (ls_transType == "C")
            {
                // For a sale, an empty PayCode means a card payment. Any PayCode must be
                // recognised by Util.confirmPayType, which also supplies the payment name stored
                // as Memo segment 0.
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    payName = "银联卡";
                    paytype = "01";
                }
                else
                {
                    paytype = "02";
                    payName = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(payName) || payName=="")
                    {
                        bp.MessageText = "只支持微信支付宝银联数字人民币二维码！";
                        return bp;
                    }
                }
            }
            else if (ls_transType == "D" || ls_transType == "R")
            {
                // For void or refund, Memo is the one this method returned for the original sale.
                // Segment 0 is the payment name, and only the exact text "银联卡" sends the request
                // to the card terminal.
                string[] memotxt = input.Memo.Split('/');
                payName = memotxt[0];
                if (memotxt[0] == "银联卡")
                {
                    paytype = "01";
                }
                else
                {
                    paytype = "02";
                }
            }

            if (paytype == "01")
            {
                MIS_POS_STR POSData = new MIS_POS_STR();
                string szPOSResult = string.Empty;
                bp.Response = 0;
                string ls_amount = string.Empty;
                //其它参数
                string posId = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);   //商户号   
                string operId = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length); //操作员号
                string lrc = "";
                // Three random digits, each from 0 to 8 because Next(9) excludes 9, fill the
                // 3-character lrc field; for example "503".
                Random rnd = new Random();
                while (lrc.Length < 3)
                {
                    lrc += rnd.Next(9);
                }
                POSData.lrc = lrc.ToString();
                POSData.posid = posId;
                POSData.operid = operId;
                // The terminal's receipt file is deleted before each call and returned as
                // PrintFile on success.
                string printFile = @"c:\fenmetro\P_TackSingle.txt";
                string ls_date = DateTime.Now.Year.ToString() +
                                              DateTime.Now.Month.ToString().PadLeft(2, '0') +
                                              DateTime.Now.Day.ToString().PadLeft(2, '0');
                ls_date = ls_date + DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                                                 DateTime.Now.Minute.ToString().PadLeft(2, '0') +
                                                 DateTime.Now.Second.ToString().PadLeft(2, '0');
                string mo_reference = "".PadRight(12, '0');
                string Request = "";
                // The 1024-space content sets the buffer's starting size for the native call's
                // output. The reply is then read by fixed byte offsets from this buffer.
                StringBuilder bankstr = new StringBuilder(Space(1024)); //返回的字符串
                string beforePara = Util.Space(1024);
                // Every field starts as spaces of its fixed width. Together with posid and operid,
                // the 19 fields make a 606-character record, and each type below overwrites only
                // the fields it needs.
                POSData.amount = Space(12).ToString();
                POSData.old_date = Space(8).ToString();                     //原交易日期
                POSData.old_reference = Space(12).ToString();               //原交易参考号
                POSData.old_trace = Space(6).ToString();                    //原交易流水号
                POSData.old_batch = Space(6).ToString();                    //原交易批次号
                POSData.old_auth = Space(6).ToString();                    //原交易授权号
                POSData.old_terno = Space(8).ToString();                    //原交易终端号
                POSData.szFenqiNum = Space(2).ToString();                    //分期次数
                POSData.szServiceNum = Space(2).ToString();                    //服务类型
                POSData.szGoodsNo = Space(12).ToString();                    // 商品代码
                POSData.trk2 = Space(37).ToString();                    //二磁
                POSData.trk3 = Space(104).ToString();                    //三磁
                POSData.szOrderTrace = Space(20).ToString();                    //商户订单号
                POSData.szPrefer = Space(50).ToString();                   //优惠码
                POSData.szRsv = Space(300).ToString();                   //保留域

                // "00" is the sale code. Every other transaction type below replaces it.
                POSData.trans = "00";  //电调请求刷一刷消费方法

                switch (ls_transType)
                {
                    case "C": //消费
                        bp.TransType = TransType.Pay;
                        // Amount in cents, zero-padded to 12 digits; for example 12.34 becomes
                        // "000000001234".
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        POSData.amount = ls_amount;
                        break;
                    case "D": //撤销
                    case "R":
                        bp.TransType = TransType.Cancel;
                        // Both dates are cut to midnight, so days counts calendar days between the
                        // original sale and today.
                        DateTime currDate = DateTime.Now.Date;
                        DateTime operDate = input.OperDate.Date;
                        // Because operDate has already been cut to its date, the hour, minute and
                        // second parts here are always "00".
                        ls_date = operDate.Year.ToString() +
                                                         operDate.Month.ToString().PadLeft(2, '0') +
                                                         operDate.Day.ToString().PadLeft(2, '0');

                        ls_date = ls_date + operDate.Hour.ToString().PadLeft(2, '0') +
                                                        operDate.Minute.ToString().PadLeft(2, '0') +
                                                        operDate.Second.ToString().PadLeft(2, '0');
                        TimeSpan datediff = currDate - operDate;
                        int days = datediff.Days;
                        string Result = string.Empty;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                        // A sale from today is voided with code "01" using the original trace
                        // number. Older sales are refunded with code "02". A negative day count,
                        // from an OperDate in the future, also takes the refund path.
                        if (days >= 0 && days < 1)
                        {
                            this.GLog.WriteLog("调用撤销接口");
                            bp.TransType = TransType.Cancel;
                            POSData.amount = ls_amount;
                            string[] oldsn = input.Memo.Split('/');
                            POSData.trans = "01";                                //电调等于撤销方法
                            // Memo segment 1 is the 6-byte field stored from offset 52 of the sale
                            // response, trimmed; it is padded back to 6.
                            POSData.old_trace = oldsn[1].ToString().PadRight(6);             //撤销或退货都应取交易流水号,得到此流水号后才可继续操作

                        }
                        else
                        {
                            this.GLog.WriteLog("调用退货接口");
                            bp.TransType = TransType.Return;
                            POSData.amount = ls_amount;
                            string[] oldsn = input.Memo.Split('/');
                            POSData.trans = "02";                               //电调等于退货方法
                            // Segment 2 is the 12-byte field stored from offset 58 of the sale
                            // reply. Segment 3's first 8 characters become the original date, so
                            // Substring throws if that segment is shorter than 8.
                            POSData.old_reference = oldsn[2].ToString();        //交易参考号
                            POSData.old_date = oldsn[3].ToString().Substring(0, 8);           //原交易日期

                        }
                        break;
                    case "I"://查询
                        bp.TransType = TransType.Query;
                        POSData.trans = "03";//电调等于查询方法
                        break;
                    case "0": //结账
                        bp.TransType = TransType.Settle;
                        POSData.trans = "06";//电调等于结账方法
                        break;
                    case "P"://打印最后一笔
                        bp.TransType = TransType.PrintLast;
                        POSData.trans = "04"; //电调等于打印上一笔方法
                        // For a reprint, the caller's ReferenceNo is sent as the trace of the
                        // receipt to print. With none, "000000" is sent.
                        if (input.ReferenceNo.Length > 0)
                        {
                            POSData.old_trace = input.ReferenceNo; //原交易流水号
                        }
                        else
                        {
                            POSData.old_trace = "000000";        //原交易流水号
                        }
                        break;
                    case "A"://签到
                        bp.TransType = TransType.SignIn;
                        POSData.trans = "05"; //电调等于签到方法
                        break;
                    // Reached only when CallMeth is called directly with a code other than those
                    // handled here.
                    default:
                        bp.MessageText = "没有此交易类型";
                        return bp;
                }

                // The record is positional, so the order here is the wire format, with lrc placed
                // between trk3 and szOrderTrace. Every field must keep its width, because a
                // shorter value moves all later fields.
                string[] req = new string[] { POSData.posid, POSData.operid, POSData.trans, POSData.amount, POSData.old_date, POSData.old_reference, POSData.old_trace, POSData.old_batch, POSData.old_auth, POSData.old_terno, POSData.szFenqiNum, POSData.szServiceNum, POSData.szGoodsNo, POSData.trk2, POSData.trk3, POSData.lrc, POSData.szOrderTrace, POSData.szPrefer, POSData.szRsv };

                Request = string.Concat(req);
                try
                {
                    if (File.Exists(printFile))
                    {
                        File.Delete(printFile);
                    }
                    GLog.WriteLog("请求：" + Request.ToString());
                    // The native return value is not checked. Success is judged only from the
                    // response code in bankstr.
                    BankTrans(Request, bankstr);
                    GLog.WriteLog("返回：" + bankstr.ToString());
                }
                catch (Exception e1)
                {
                    GLog.WriteLog("异常：" + e1.Message);
                    MessageBox.Show(e1.Message);
                    bp.MessageText = e1.Message;
                    return bp;
                }
                beforePara = bankstr.ToString();
                string Res = "";
                // This first two-character read is replaced below by the byte-based read, which is
                // the value actually tested.
                Res = beforePara.Substring(0, 2);
                Encoding gb2312 = Encoding.GetEncoding("GB2312");
                // The reply is converted to GB2312 bytes, and every offset below counts those
                // bytes. A Chinese character takes two bytes, so earlier multibyte text would
                // shift character positions but not these byte offsets.
                byte[] utf8Bytes = gb2312.GetBytes(beforePara);
                Res = gb2312.GetString(utf8Bytes, 0, 2).Trim();
                //交易响应码
                string RspCode = gb2312.GetString(utf8Bytes, 0 + 127, 50).Trim();
                //响应信息
                if (Res == "00")
                {
                    // Only sale, void and refund extract card data. Query, sign-in, settlement and
                    // reprint succeed with blank card fields and a zero amount.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        //卡号
                        string CardNo = gb2312.GetString(utf8Bytes, 0 + 6, 30).Trim();
                        // An empty card field or thirty 'F's is replaced by a 19-digit all-nines
                        // placeholder, so CardNo is never empty on success.
                        if (CardNo.Length == 0 || CardNo == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                        {
                            CardNo = "9999999999999999999";
                        }

                        // Card numbers are cut to their first 20 characters.
                        if (CardNo.Length >= 20)
                        {
                            CardNo = CardNo.Substring(0, 20).Trim();
                        }
                        //商户参考号
                        string ReferenceNo = gb2312.GetString(utf8Bytes, 0 + 52, 6).Trim();
                        //系统参考号
                        string ShangHuNo = gb2312.GetString(utf8Bytes, 0 + 58, 12).Trim();
                        //批次号
                        string PiCiNum = gb2312.GetString(utf8Bytes, 0 + 82, 14).Trim();
                        //可打印小票信息（带特殊字符）
                        string PrintTcMsg = gb2312.GetString(utf8Bytes, 0 + 177, 50).Trim();
                        // Memo becomes "银联卡/trace/system reference/batch field". A later void
                        // reads segment 1, and a later refund reads segments 2 and 3.
                        string memo = "银联卡" + "/" + ReferenceNo + "/" + ShangHuNo + "/" + PiCiNum;
                        bp.Response = 1;
                        bp.CardNo = CardNo;
                        bp.Amount = input.Amount;
                        // An empty trace from the terminal is reported as "123456" so that
                        // ReferenceNo is never blank.
                        if (string.IsNullOrEmpty(ReferenceNo))
                        {
                            bp.ReferenceNo = "123456";
                        }
                        else
                        {
                            bp.ReferenceNo = ReferenceNo;
                        }
                        bp.PrintFile = printFile;
                        bp.OperID = input.OperID;
                        bp.OperName = input.OperName;
                        bp.Memo = memo;
                        bp.MessageText = "";
                    }
                    else
                    {
                        bp.Response = 1;
                        bp.CardNo = "";
                        bp.Amount = 0;
                        bp.ReferenceNo = "";
                        bp.PrintFile = printFile;
                        bp.OperID = input.OperID;
                        bp.OperName = input.OperName;
                        bp.Memo = "";
                        bp.MessageText = "";
                    }
                }
                else
                {
                    // Response stays 0. The message joins the two-byte code and the response text;
                    // for example code "A1" followed by whatever text sits at offset 127.
                    bp.MessageText = "交易失败，响应码：" + Res + RspCode;
                }
                return bp;

            }
            else if (paytype == "02")
            {
                // QR branch: the payment itself happens inside the FrmManager_in dialog, and
                // refunds go to a remote platform.
                string ls_amount = string.Empty;
                //传入参数
                bp.Response = 0;
                string ls_param_szProjectID = string.Empty;  //商户代码
                string posId = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length); //POS机号
                string operId = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length); //操作员号
                commonRetParam newdto = new commonRetParam();
                string printFile = "";
                string ls_param_szEndChar = "0";
                string outorder = string.Empty;
                string Result = string.Empty;
                // PayCode "11" on a sale does not start a new payment. Instead, it looks up an
                // earlier order from today's history file and turns the sale into a query ("M")
                // for that order.
                if (input.PayCode == "11"&& ls_transType == "C")
                {
                    //银联条码先查询异常订单：
                    DateTime CurTime = System.DateTime.UtcNow;
                    // The file date is UTC plus eight hours, whatever the machine's time zone. At
                    // 17:00 UTC, the name already uses the following day.
                    DateTime now = CurTime.AddHours(8);
                    string Filename = "UnionPayHistoryOrder_" + now.ToString("yyyy-MM-dd") + ".txt";
                    string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                    string fileall = path + @"\log\UnionPayHistoryOrder\" + Filename;
                    if (File.Exists(fileall))
                    {
                        // The dialog returns the chosen history line as '|'-separated text, or an
                        // empty string if nothing was selected.
                        FormVerification f = new FormVerification();
                        f.ShowDialog();
                        string da = f.retinfo;//订单信息。
                        GLog.WriteLog("银联接口查询结果,选中:" + da);
                        if (string.IsNullOrEmpty(da))
                        {
                            bp.MessageText = "没有选择订单进行相应查询！";
                            return bp;
                        }
                        else
                        {
                            string[] datastr = da.Split('|');
                            // Field 1 must equal the sale amount formatted with two decimals; for
                            // example 12.5 must appear as "12.50". Field 0 becomes the order
                            // number in Memo, and field 3 becomes the PayCode.
                            if (input.Amount.ToString("F2") == datastr[1])
                            {
                                ls_transType = "M";
                                input.Memo = datastr[0];
                                input.PayCode = datastr[3];
                                GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                            }
                            else
                            {
                                bp.MessageText = "金额不一样，无需异常订单查询！";
                                return bp;
                            }
                        }
                    }
                    else
                    {
                        // With no history file for today, code "11" is refused and nothing is
                        // sent.
                        bp.MessageText = "输入条码错误！";
                        return bp;
                    }
                }
                try
                {
                    switch (ls_transType)
                    {
                        case "C": //消费
                            bp.TransType = TransType.Pay;
                            // This setting turns off cross-thread control checks for all forms in
                            // the process, not just this dialog.
                            Control.CheckForIllegalCrossThreadCalls = false;
                            ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            // The dialog receives the whole input and returns a commonRetParam.
                            // Its status "02" is treated as success further down, and its Msg
                            // becomes the order reference.
                            FrmManager_in form2_1 = new FrmManager_in(input);
                            form2_1.ShowDialog();
                            newdto = form2_1.Ret;
                            Result = newdto.Msg;
                            break;
                        case "D": //撤销
                        case "R"://退款
                            GLog.WriteLog("退款开始-----------------------------------------------------------------------------------------------------------------------------------");
                            bp.TransType = TransType.Return;
                            string[] oldsn = input.Memo.Split('/');
                            // Segment 1 of a QR sale's Memo is the Result stored at sale time,
                            // which is used as the original order number.
                            outorder = oldsn[1].ToString().Trim();
                            // tktype "1" sends the refund over TCP as TX XML. Any other value,
                            // including an empty one from a missing ini file, uses the HTTP refund
                            // flow.
                            string tktype = IniReadValue("info", "tktype", System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini");
                            if (tktype == "1")
                            {
                                bp.TransType = TransType.Return;
                                TcpClient client = new TcpClient();
                                try
                                {
                                    GLog.WriteLog("----------外联平台扫码退款开始----------------");
                                    Dictionary<string, string> map = new Dictionary<string, string>();
                                    // Settings.properties must provide ip, port, CUST_ID, USER_ID
                                    // and PASSWORD. A missing key throws and ends up in the
                                    // refund-exception message.
                                    map = Util.loadCfg("Settings.properties");
                                    client.Connect(map["ip"].ToString().Trim(), Convert.ToInt32(map["port"].ToString().Trim()));
                                    if (!client.Connected)
                                    {
                                        GLog.WriteLog("建立Socket通信失败！");
                                        bp.MessageText = "建立Socket通信失败！";
                                        GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                        return bp;
                                    }
                                    NetworkStream writeStream = client.GetStream();
                                    NetworkStream readStream = client.GetStream();

                                    StringBuilder xmlStr = new StringBuilder();
                                    xmlStr.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");
                                    xmlStr.Append("<TX>");
                                    // REQUEST_SN is the current time to the second, so two
                                    // requests in the same second carry the same value.
                                    xmlStr.Append("<REQUEST_SN>" + DateTime.Now.ToString("yyyyMMddHHmmss") + "</REQUEST_SN>");
                                    xmlStr.Append("<CUST_ID>" + map["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                                    xmlStr.Append("<USER_ID>" + map["USER_ID"].ToString().Trim() + "</USER_ID>");
                                    xmlStr.Append("<PASSWORD>" + map["PASSWORD"].ToString().Trim() + "</PASSWORD>");
                                    xmlStr.Append("<TX_CODE>5W1004</TX_CODE>");
                                    xmlStr.Append("<LANGUAGE>CN</LANGUAGE>");
                                    xmlStr.Append("<TX_INFO>");
                                    xmlStr.Append("<MONEY>" + input.Amount.ToString("F2") + "</MONEY>");
                                    xmlStr.Append("<ORDER>" + outorder + "</ORDER>");
                                    xmlStr.Append("</TX_INFO>");
                                    xmlStr.Append("</TX>");

                                    // The password element is replaced with asterisks only in the
                                    // logged copy. The bytes sent still contain it.
                                    GLog.WriteLog("向服务发送消息：" + xmlStr.ToString().Replace("<PASSWORD>" + map["PASSWORD"].ToString().Trim() + "</PASSWORD>", "<PASSWORD>******</PASSWORD>"));
                                    Byte[] writeBytes = Encoding.GetEncoding("GB2312").GetBytes(xmlStr.ToString());

                                    //把封装好的byte[]数组写入到写入流中。
                                    client.SendTimeout = 1000;
                                    writeStream.Write(writeBytes, 0, writeBytes.Length);

                                    Byte[] readBytes = new Byte[1024];

                                    // The send waits up to 1 second and each read up to 10
                                    // seconds. A timeout throws and is reported by the catch
                                    // below.
                                    readStream.ReadTimeout = 10000;
                                    // Reads are repeated until the closing </TX> arrives or the
                                    // connection closes. Each read waits up to 10 seconds.
                                    MemoryStream readBuffer = new MemoryStream();
                                    int readLength;
                                    while ((readLength = readStream.Read(readBytes, 0, 1024)) > 0)
                                    {
                                        readBuffer.Write(readBytes, 0, readLength);
                                        // The whole buffer so far is decoded on each pass, so a
                                        // closing tag split across two reads is still detected.
                                        if (Encoding.GetEncoding("GB2312").GetString(readBuffer.ToArray()).TrimEnd().EndsWith("</TX>"))
                                            break;
                                    }
                                    client.Close();
                                    String readStr = Encoding.GetEncoding("GB2312").GetString(readBuffer.ToArray());

                                    GLog.WriteLog("服务响应数据：" + readStr);
                                    System.Xml.XmlDocument xmlDoc = new XmlDocument();
                                    // With no resolver, the parser does not fetch DTDs or external
                                    // entities named in the reply.
                                    xmlDoc.XmlResolver = null;
                                    xmlDoc.LoadXml(readStr);
                                    XmlNode xn = xmlDoc.SelectSingleNode("TX/RETURN_CODE");
                                    // "000000" is the only success code. If RETURN_CODE is
                                    // missing, xn is null, and the resulting exception is caught
                                    // below as a refund exception.
                                    if (xn.InnerText != "000000")
                                    {
                                        xn = xmlDoc.SelectSingleNode("TX/RETURN_MSG");
                                        GLog.WriteLog("单笔退款失败，原因：" + xn.InnerText);
                                        bp.MessageText = "单笔退款失败，原因：" + xn.InnerText;
                                        GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                        return bp;
                                    }
                                    // The platform's ORDER_NUM replaces the original order number,
                                    // so it becomes the ReferenceNo and Memo segment 1 of the
                                    // refund result.
                                    xn = xmlDoc.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                                    outorder = xn.InnerText;
                                }
                                catch (Exception e1)
                                {
                                    // The socket is closed here too, so a failure after connecting
                                    // does not leave it open.
                                    if (client.Connected)
                                    {
                                        client.Close();
                                    }
                                    GLog.WriteLog("退款异常！" + e1.Message);
                                    bp.MessageText = "退款异常！" + e1.Message;
                                    GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                    return bp;
                                }

                            }
                            else
                            {
                                #region 建行聚合支付退款流程
                                try
                                {
                                    string mch_id="";
                                    string out_trade_no = "";
                                    string out_request_no = "";
                                    string refund_amount = "";
                                    //默认操作员
                                    string oper_id="";
                                    string trade_pwd="";
                                    //默认证书密码
                                    string cert_pwd="";
                                    string ip="";
                                    // Without bankinfos310.ini, every value stays empty and the
                                    // request is still sent with blank fields.
                                    if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini"))
                                    {
                                        ls_param_szEndChar = IniReadValue("info", "print", System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini");
                                        mch_id = IniReadValue("info", "sysid", System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini");
                                        oper_id = IniReadValue("info","operId", System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini");
                                        cert_pwd = IniReadValue("info", "sCertPassword", System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini");
                                        trade_pwd = IniReadValue("info", "trade_pwd", System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini");
                                        ip = IniReadValue("info", "tkurl", System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini");
                                    }

                                    CcbRefundReq refundReq = new CcbRefundReq();
                                    refundReq.mch_id = mch_id;
                                    refundReq.out_trade_no = outorder;
                                    refundReq.out_request_no = outorder;
                                    refundReq.refund_amount = input.Amount.ToString("F2");
                                    refundReq.oper_id = oper_id;
                                    refundReq.cert_pwd = cert_pwd;
                                    refundReq.trade_pwd = trade_pwd;

                                    // 要发送的Post信息
                                    string refundReqstr = HttpClient.SerializeObject(refundReq);

                                    refundReq.cert_pwd = "******";
                                    refundReq.trade_pwd = "******";
                                    GLog.WriteLog("请求报文：" + HttpClient.SerializeObject(refundReq));
                                    // The target is the tkurl value from the ini file. The reply
                                    // string is logged and then deserialized.
                                    string htmlStr = HttpClient.HttpReqJson(ip, refundReqstr, 20);

                                    GLog.WriteLog("响应报文：" + htmlStr);

                                    CcbRefundRsp refundRsp = HttpClient.DeserializeObject<CcbRefundRsp>(htmlStr);
                                    
                                    // Only code "1" means the platform returned an original reply.
                                    // Any other code, or a reply that does not deserialize, is
                                    // treated as a failure.
                                    if (refundRsp != null && !string.IsNullOrWhiteSpace(refundRsp.code) && refundRsp.code == "1")
                                    {
                                        string retXmlStr = refundRsp.org_xml;
                                        GLog.WriteLog("org_xml：" + retXmlStr);
                                        XmlDocument xmlDoc = new XmlDocument();
                                        xmlDoc.XmlResolver = null;
                                        xmlDoc.LoadXml(retXmlStr);
                                        string RSP_CODE ="";
                                        string RETURN_MSG ="";
                                        XmlNode xn = xmlDoc.SelectSingleNode("TX/RETURN_CODE");
                                        if (xn != null)
                                        {
                                            RSP_CODE = xn.InnerText;
                                        }
                                        xn = xmlDoc.SelectSingleNode("TX/RETURN_MSG");
                                        if (xn != null)
                                        {
                                            RETURN_MSG = xn.InnerText;
                                        }

                                        // A missing RETURN_CODE leaves RSP_CODE as "", which is
                                        // not "000000", so the refund is reported as failed.
                                        if (RSP_CODE != "000000")
                                        {
                                            bp.MessageText = "退款失败:" + RETURN_MSG ?? "";
                                            GLog.WriteLog(bp.MessageText);
                                            return bp;
                                        }
                                    }
                                    else
                                    {
                                        // The platform's msg is shown when present. Otherwise a
                                        // fixed failure text is used.
                                        if (refundRsp != null && !string.IsNullOrWhiteSpace(refundRsp.msg))
                                        {
                                            bp.MessageText = "退款失败:" + refundRsp.msg ?? "";
                                            GLog.WriteLog(bp.MessageText);
                                            return bp;
                                        }
                                        bp.MessageText = "退款失败！";
                                        GLog.WriteLog(bp.MessageText);
                                        return bp;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    GLog.WriteLog("退款异常！" + ex.Message);
                                    bp.MessageText = "退款异常！" + ex.Message;
                                    GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                    return bp;
                                }
                                #endregion 建行聚合支付退款流程
                            }
                            // Both the TCP and the HTTP refund reach this point only after a
                            // success code.
                            GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                            break;
                        case "M"://查询
                            bp.TransType = TransType.Query;
                            input.TransType = TransType.Query;
                            FrmManager_in form2_3 = new FrmManager_in(input);
                            form2_3.ShowDialog();
                            newdto = form2_3.Ret;
                            Result = newdto.Msg;
                            break;
                        default:
                            bp.MessageText = "没有此交易类型";
                            return bp;
                    }

                    // In the QR branch printFile is "", so File.Exists is false and nothing is
                    // deleted. A deletion error would be rethrown into the outer catch and become
                    // MessageText.
                    try
                    {
                        if (File.Exists(printFile))
                        {
                            File.Delete(printFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    // The print flag is read again because the TCP refund and the pay flows have
                    // not loaded it yet.
                    if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini"))
                    {
                        ls_param_szEndChar = IniReadValue("info", "print", System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini");
                    }
                    // A refund that reaches here has succeeded. The fixed 20-nines card number
                    // stands in for the card number that QR refunds do not have.
                    if (ls_transType == "D" || ls_transType == "R")
                    {
                        bp.Response = 1;
                        bp.CardNo = "99999999999999999999";
                        bp.Amount = input.Amount;
                        bp.ReferenceNo = outorder;
                        bp.PrintFile = printFile;
                        bp.OperID = input.OperID;
                        bp.OperName = input.OperName;
                        bp.Memo = payName + "/" + outorder;
                        bp.MessageText = "退款成功！";
                        // The result points at BankPrint.txt only when the receipt was written and
                        // the ini print value is "1". Otherwise PrintFile stays "".
                        if (WritePrintFiles(input, bp.Memo) && ls_param_szEndChar == "1")
                        {
                            bp.PrintFile = "BankPrint.txt";
                        }
                        return bp;
                    }
                    // Pay and the "M" query both depend on the dialog's status. Only "02" counts
                    // as success.
                    if (newdto.status == "02")
                    {
                        //交易成功
                        var money = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        bp.Response = 1;
                        bp.CardNo = "99999999999999999999";
                        bp.Amount = input.Amount;
                        bp.ReferenceNo = Result;
                        bp.OperID = input.OperID;
                        bp.PrintFile = printFile;
                        bp.OperName = input.OperName;
                        // Memo is "payment name/order reference/amount". A later refund reads
                        // segment 0 to choose the QR branch and segment 1 as the original order.
                        bp.Memo = payName + "/" + Result + "/" + money;
                        bp.MessageText = "付款成功！";
                        //打印小票print的值是否为1，若为1则使用电脑打印机打印，否则，使用自身打印机打印。
                        if (WritePrintFiles(input, bp.Memo) && ls_param_szEndChar == "1")
                        {
                            bp.PrintFile = "BankPrint.txt";
                        }
                    }
                    else
                    {
                        // Any other status returns the dialog's message with Response still 0.
                        bp.MessageText = newdto.Msg;
                    }
                }
                catch (Exception e1)
                {
                    bp.MessageText = e1.Message;
                    return bp;
                }
                return bp;
            }
            return bp;
        }

        /// <summary>
        /// Accepts a server certificate only when the TLS check reported no policy errors.
        /// </summary>
        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }
        /// <summary>
        /// 获取空字符串
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces. A negative count throws ArgumentOutOfRangeException from
            // PadLeft, which the padding of fixed-width fields relies on never happening.
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }
         
        /// <summary>
        /// 获取str倒数的num个数
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, or the whole string if it is not longer; for
            // example ("123456789", 4) gives "6789" and ("12", 4) gives "12".
            int start = 0;

            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;
        }

        /// <summary>
        /// 银联接口的打印方法
        /// </summary>
        /// <param name="input"></param>
        /// <param name="strPrint"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            // Builds a plain-text receipt from the Memo string: segment 1 is printed as the
            // voucher number and segment 0 as the remark. strPrint must therefore contain at least
            // one '/', which both callers supply.
            string BankPrintStr = "\r\n\r\n";
            string[] strret = strPrint.Split('/');
            BankPrintStr += "          银联签购单           \r\n";
            BankPrintStr += "------------------------------\r\n";
            BankPrintStr = BankPrintStr + "商户编号(TERMINAL NAME)：\r\n";
            // The merchant number is read from bankinfos310.ini on each call. An empty value
            // prints an empty line.
            BankPrintStr = BankPrintStr + "　　" + IniReadValue("info", "sysid", Application.StartupPath + "\\bankinfos310.ini") + "\r\n";
            BankPrintStr = BankPrintStr + "操作员号(OPERATOR NO)：\r\n";
            BankPrintStr = BankPrintStr + "　　" + input.OperID + "\r\n";
            BankPrintStr = BankPrintStr + "交易类型(TRANS TYPE)：\r\n";
            // The label comes from input.TransType, not from the result. An "M" query has set it
            // to Query, so that receipt prints as "其它交易".
            if (input.TransType == TransType.Pay)
            {
                BankPrintStr = BankPrintStr + "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                BankPrintStr = BankPrintStr + "　　退款\r\n";
            }
            else
            {
                BankPrintStr = BankPrintStr + "　　其它交易\r\n";
            }
            BankPrintStr = BankPrintStr + "交易流水号(VOUCHER NO)：\r\n";
            BankPrintStr = BankPrintStr + "　　" + strret[1] + "\r\n";
            BankPrintStr = BankPrintStr + "日期时间(DATE/TIME)：\r\n";
            // OperDate is printed with the default DateTime format of the current culture.
            BankPrintStr = BankPrintStr + "　　" + input.OperDate + "\r\n";
            BankPrintStr = BankPrintStr + "金额(AMOUNT)：\r\n";
            BankPrintStr = BankPrintStr + "　　" +  input.Amount.ToString("0.00")  + "\r\n";
            BankPrintStr = BankPrintStr + "备注(REFERENCE)：\r\n";
            BankPrintStr = BankPrintStr + "　　" + strret[0] + "\r\n";
            BankPrintStr = BankPrintStr + "\r\n";
            BankPrintStr = BankPrintStr + "------------------------------\r\n";
            try
            {
                // The relative path resolves against the current working directory.
                // FileMode.Create replaces any earlier receipt.
                FileStream fs1 = System.IO.File.Open("BankPrint.txt", FileMode.Create);
                Byte[] writebyte = Encoding.GetEncoding("GB2312").GetBytes(BankPrintStr.ToString());
                fs1.Write(writebyte, 0, writebyte.Length);
                fs1.Flush();
                fs1.Close();
                fs1.Dispose();
            }
            catch (Exception e)
            {
                // Any write failure returns false. The callers then leave PrintFile unchanged, so
                // the transaction result still stands.
                return false;
            }
            return true;
        }
        /// <summary>
        /// 写Ini文件
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Always writes to bankinfos310.ini in the application startup folder, the same file
            // the reads use.
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos310.ini");
        }
        #endregion
    }
    
}
