/*
 * Runs bank card and QR-code payments through a native MIS-POS library and an in-app form, and
 * returns each result as a BankParm. Request turns the caller's TransType into a one-letter code
 * and hands it to CallMeth, which picks one of two paths. Pay with a pay code, and refunds or
 * queries not tied to a card sale, go through the FrmManager_in dialog. Card sales, card refunds,
 * query, sign-in, print and settle are sent as one fixed-width string to the BankTrans export, and
 * its reply is cut up by byte offset. The memo strings built on success carry the fields that a
 * later refund splits back out.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Data;
using EVMETOR.Payment.Core;

namespace EVMETOR.UnionPay
{
    /// <summary>

    /// 296--邮政银行联迪MISPOS

    /// </summary>

    public class Bank296 : BankBase
    {
        #region - 动态链接库调用函数
        /// <summary>
        /// Native entry point called with ANSI strings and stdcall; the reply is written into the
        /// StringBuilder passed as the second argument, whose capacity must be set before the call.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll", EntryPoint = "BankTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);
        #endregion

        public Bank296()
        {
            BankCode = "296";
            BankName = "邮政银行联迪MISPOS(Ver1.0.4)";

            NeedRefNo = false;
        }

        #region - struct 类型定义
        /// <summary>
        /// Request record for BankTrans; the fields are joined in declaration order with no
        /// separators, so both the order and each field's padded width make up the layout. Default
        /// widths are posid 20, operid 20, trans 2, amount 12, old_date 8, old_reference 12,
        /// old_trace 6, bussinessno 30, szcodeinfo 351, payno 2 and lrc 3.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;                   //pos号
            public string operid;                  //操作员号
            public string trans;                   //交易类型
            public string amount;                  //交易金额
            public string old_date;                //有关日期
            public string old_reference;           //有关参考号
            public string old_trace;               //凭证号
            public string bussinessno;             //商户编号
            public string szcodeinfo;              //56域或者条码信息
            public string payno;                   //支付方式
            public string lrc;
        }
        #endregion

        #region - 交易请求
        /// <summary>
        /// Maps each supported TransType to the one-letter code CallMeth switches on; PrintLast and
        /// PrintTheTrans share "P". Any other type returns a BankParm carrying only a message and
        /// no call is made.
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
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Returns a BankParm whose Response is 1 on success and 0 otherwise, with MessageText
        /// explaining failures. The input's Memo, PayCode, TransType and the local transaction code
        /// may be rewritten along the way, so later checks see the updated values.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm parm = new BankParm();
            parm.Response = 0;
            string paycode = "银联卡";
            string s_file = "";

            // A memo that contains the card label marks a card sale; on cancel or refund, paycode
            // becomes the card-refund label, which later keeps the request on the native library
            // path.
            if (input.Memo.Contains("银联卡"))
            {
                if (ls_transType == "D" || ls_transType == "R")
                    paycode = "银联卡退货";
            }
            // Pay code "11" on a sale means a history order is looked up by receipt number in
            // log\UnionPayHistoryOrder under the assembly folder. The file holds '|'-separated
            // fields: [0] order number, [1] amount, [3] pay code. If there is no file, the call
            // fails as a wrong barcode.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                string strpath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filefullname = strpath + "\\log\\UnionPayHistoryOrder\\" + input.FlowNo + ".txt";
                if (File.Exists(filefullname))
                {
                    GLog.WriteLog("银联接口查询结果,小票号:" + input.FlowNo);
                    string tmp = BankIniFileHelper.Read(filefullname).ToString();
                    string[] tmps = tmp.Split('|');
                    // The amount is compared as two-decimal text, so 12.5 must be stored as
                    // "12.50". When it matches, the sale becomes an "M" query using the stored
                    // order number and pay code.
                    if (input.Amount.ToString("F2") == tmps[1])
                    {
                        ls_transType = "M";//异常订单查询
                        input.Memo = tmps[0];
                        input.PayCode = tmps[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        parm.MessageText = "金额不一样，无需异常订单查询！";
                        return parm;
                    }
                }
                else
                {
                    parm.MessageText = "输入条码错误！";
                    return parm;
                }
            }
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                    paycode = "银联卡";
                else
                {
                    // For sales and "M" queries with a pay code, the code must resolve to a pay
                    // type name; an empty result ends the call, since only WeChat, Alipay and
                    // UnionPay QR codes are accepted here.
                    paycode = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(paycode) || paycode == "")
                    {
                        parm.MessageText = "只支持微信支付宝银联二维码！";
                        return parm;
                    }
                }
            }
            // QR/form path: a sale with a pay code, or a cancel, refund or "M" query whose paycode
            // is not the card-refund label. Everything else, including a sale with no pay code,
            // falls through to the native call below.
            if ((!string.IsNullOrEmpty(input.PayCode) && ls_transType == "C") || (paycode != "银联卡退货" && (ls_transType == "D" || ls_transType == "R" || ls_transType == "M")))
            {
                commonRetParam rp = new commonRetParam();
                string s_memo = string.Empty;
                parm.Response = 0;
                string strRet = string.Empty;
                // Pads the IDs to at least 10 characters; longer IDs are kept whole.
                string terminalNo = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string operID = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));
                switch (ls_transType)
                {
                    case "C":
                        parm.TransType = TransType.Pay;
                        FrmManager_in f_i = new FrmManager_in(input);
                        f_i.ShowDialog();
                        rp = f_i.Ret;
                        break;
                    case "D":
                    case "R":
                        parm.TransType = TransType.Return;
                        // Refunds expect a '/'-separated memo with at least three parts, as built
                        // on success below. Part 0 becomes the pay type and part 1 becomes the
                        // order number attached to the form's result.
                        string[] memo = input.Memo.Split('/');

                        if (memo.Length >= 3)
                        {
                            paycode = memo[0];
                            string orderNo = memo[1];
                            string oper_date = memo[2];
                            input.TransType = TransType.Return;
                            FrmManager_in f_in = new FrmManager_in(input);
                            f_in.ShowDialog();
                            rp = f_in.Ret;
                            rp.orderNo_SX = orderNo;
                        }
                        else
                        {
                            parm.MessageText = "退款信息有误!";
                            return parm;
                        }
                        break;
                    case "M":
                        parm.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in f_m = new FrmManager_in(input);
                        f_m.ShowDialog();
                        rp = f_m.Ret;
                        break;
                    default:
                        parm.MessageText = "没有此交易类型";
                        return parm;
                }
                // Only status "02" from the form counts as success. The card number is a fixed
                // placeholder, and the memo is stored as pay type/order number/amount times 100 so
                // a later refund can split it back out.
                if (rp.status == "02")
                {
                    string am = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                    parm.Response = 1;
                    parm.CardNo = "99999999999999999999";
                    parm.Amount = input.Amount;
                    parm.ReferenceNo = string.IsNullOrEmpty(rp.orderNo_SX) ? string.Empty : rp.orderNo_SX;
                    parm.OperID = input.OperID;
                    parm.PrintFile = s_file;
                    parm.OperName = input.OperName;
                    parm.Memo = paycode + "/" + rp.orderNo_SX + "/" + am;
                    parm.MessageText = parm.TransType == TransType.Return ? "退款成功！" : "付款成功！";
                }
                else
                {
                    parm.MessageText = rp.Msg;
                }
                return parm;
            }

            MIS_POS_STR _pos = new MIS_POS_STR();
            string strInt = string.Empty;
            parm.Response = 0;
            string strRet2 = string.Empty;
            // Terminal and operator IDs are padded to the 20-character posid and operid fields.
            string terminalNo2 = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            string operID2 = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            string resultNum = "";
            // lrc is filled with three random digits, each from 0 to 8 since Random.Next(9)
            // excludes 9.
            Random ran = new Random();
            while (resultNum.Length < 3)
            {
                resultNum += ran.Next(9).ToString();
            }
            _pos.lrc = resultNum.ToString();
            _pos.posid = terminalNo2;
            _pos.operid = operID2;
            s_file = "c:\\gmc\\P_TackSingle.txt";
            string s_rcv = "";
            // Every optional field starts as spaces of its fixed width, so unused fields keep the
            // request layout; the branches below overwrite only what each code needs.
            string s_tr = Space(1024);
            // Output buffer pre-sized to 1024 characters for the native reply.
            StringBuilder pOut = new StringBuilder(Space(1024));
            _pos.amount = Space(12).ToString();
            _pos.old_date = Space(8).ToString();
            _pos.old_reference = Space(12).ToString();
            _pos.old_trace = Space(6).ToString();
            _pos.szcodeinfo = Space(351).ToString();

            _pos.bussinessno = Space(30).ToString();
            _pos.payno = Space(2).ToString();

            switch (ls_transType)
            {
                case "C":
                    parm.TransType = TransType.Pay;
                    // Amounts go out as cents padded to 12 digits; 12.34 becomes 1234 and then
                    // "000000001234".
                    int i_amt = Convert.ToInt32(input.Amount * 100);
                    strInt = i_amt.ToString().PadLeft(12, '0');
                    _pos.amount = strInt;
                    _pos.trans = "00";
                    break;
                case "D":
                case "R":
                    parm.TransType = TransType.Cancel;
                    DateTime dt = DateTime.Now;
                    DateTime dt1 = dt.Date;
                    DateTime dt2 = input.OperDate.Date;
                    string old_date = dt2.Year.ToString() + dt2.Month.ToString().PadLeft(2, '0') + dt2.Day.ToString().PadLeft(2, '0');
                    // Day difference between today and the original operation date picks the kind
                    // of reversal. Zero (same day) sends a void, code "01", with the trace from
                    // memo part 1. Any other value, such as 1 for yesterday, sends a refund, code
                    // "02", with the reference from memo part 2 and the original date as yyyyMMdd.
                    TimeSpan ts = dt1 - dt2;
                    int t_s = ts.Days;
                    int i_amt1 = Convert.ToInt32(input.Amount * 100);
                    strInt = i_amt1.ToString().PadLeft(12, '0');
                    string[] s_s = input.Memo.Split('/');

                    if (t_s >= 0 && t_s < 1)
                    {
                        parm.TransType = TransType.Cancel;
                        int i_amt2 = Convert.ToInt32(input.Amount * 100);
                        strInt = i_amt2.ToString().PadLeft(12, '0');
                        _pos.amount = strInt;
                        _pos.trans = "01";
                        _pos.old_trace = s_s[1].ToString();
                    }
                    else
                    {
                        parm.TransType = TransType.Return;
                        int i_amt3 = Convert.ToInt32(input.Amount * 100);
                        strInt = i_amt3.ToString().PadLeft(12, '0');
                        _pos.amount = strInt;
                        _pos.trans = "02";
                        _pos.old_reference = s_s[2].ToString();
                        _pos.old_date = old_date;
                    }
                    break;
                case "I":
                    parm.TransType = TransType.Query;
                    _pos.trans = "03";
                    break;
                case "0":
                    parm.TransType = TransType.Settle;
                    _pos.trans = "06";
                    break;
                case "P":
                    parm.TransType = TransType.PrintLast;
                    _pos.trans = "04";
                    // Print sends the reference number left-padded with zeros to the 6-character
                    // trace field.
                    _pos.old_trace = input.ReferenceNo.ToString().PadLeft(6, '0');
                    break;
                case "A":
                    parm.TransType = TransType.SignIn;
                    _pos.trans = "05";
                    break;
                default:
                    parm.MessageText = "没有此交易类型";
                    return parm;
            }
            strRet2 = _pos.posid + _pos.operid + _pos.trans + _pos.amount + _pos.old_date + _pos.old_reference +
                      _pos.old_trace + _pos.bussinessno + _pos.szcodeinfo + _pos.payno + _pos.lrc;

            try
            {
                s_rcv = "";
                // Removes any print file left by an earlier call, so the PrintFile path returned
                // belongs to this transaction.
                if (File.Exists(s_file))
                {
                    File.Delete(s_file);
                }
                GLog.WriteLog("296传入参数：" + strRet2);
                BankTrans(strRet2, pOut);
                GLog.WriteLog("296传出参数：" + pOut.ToString().Trim());
            }
            catch (Exception err)
            {
                throw err;
            }
            s_rcv = pOut.ToString();
            GLog.WriteLog(s_rcv.ToString());
            // A blank reply ends the call as a failure before any offsets are read.
            if (s_rcv.Trim().Length < 1)
            {
                parm.MessageText = "返回的长度为0";
                return parm;
            }
            // The first two characters are the return code, and "00" means success.
            string iret_code = s_rcv.Substring(0, 2);

            Encoding aa = Encoding.GetEncoding("GB2312");
            // The reply is re-encoded as GB2312 and sliced by byte offset, because a Chinese
            // character takes two bytes and character indexes would shift the fields.
            byte[] buf = aa.GetBytes(s_rcv);


            if (iret_code == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Sale, void and refund replies hold the card number at bytes 2–21, the trace
                    // at 26–31 and the reference at 68–79. A blank card number becomes nineteen
                    // 9s, and the memo is saved as label/trace/reference for use by a later
                    // reversal.
                    string ls_cardno = aa.GetString(buf, 2, 20).Trim().Replace(" ", "");
                    if (ls_cardno.Length == 0)
                        ls_cardno = "9999999999999999999";
                    string ls_flowid = aa.GetString(buf, 26, 6).Trim().Replace(" ", "");
                    string ls_memo = aa.GetString(buf, 68, 12).Trim().Replace(" ", "");
                    if (ls_transType == "C")
                        paycode = "银联卡支付";
                    else
                        paycode = "银联卡退货";
                    string _memo = paycode + "/" + ls_flowid + "/" + ls_memo;
                    parm.Response = 1;
                    parm.CardNo = ls_cardno;
                    parm.Amount = input.Amount;
                    parm.ReferenceNo = ls_flowid;
                    parm.PrintFile = s_file;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = _memo;
                    parm.MessageText = "";
                }
                else
                {
                    // Query, sign-in, print and settle succeed with no card, amount or reference
                    // data; only the print file path and operator are passed back.
                    parm.Response = 1;
                    parm.CardNo = "";
                    parm.Amount = 0;
                    parm.ReferenceNo = "";
                    parm.PrintFile = s_file;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = "";
                    parm.MessageText = "";
                }
            }
            else
            {
                parm.Response = 0;
                // On failure the error text is taken from bytes 422–461 and added after the return
                // code.
                string s_Ret = aa.GetString(buf, 422, 40).Trim().Replace(" ", "");
                parm.MessageText = "交易失败，返回码:" + iret_code + s_Ret;
            }
            return parm;

        }

        #region - 字符串处理及数据转换

        /// <summary>
        /// Returns the last num characters, so "ABCDEF" with 3 gives "DEF"; a string no longer than
        /// num comes back unchanged.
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
        //用空格填充
        protected string Space(int count)
        {
            // Builds a string of count spaces by left-padding an empty string.
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }

        #endregion

        #endregion
    }
}
