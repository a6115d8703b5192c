/*
 * Runs card and QR-code transactions through one native MIS POS entry point that exchanges
 * fixed-width text records. CallMeth fills an MIS_POS_STR with space-padded fields, sets the
 * transaction code and the fields that code needs, then concatenates everything in a fixed order
 * into the request. The reply is parsed by its first two characters and then by GB2312 byte
 * offsets. A successful money transaction stores "payName/trace/reference/amount/scanOrder" in
 * Memo, and refunds split that Memo to pick void, return or QR cancellation. Scan payments that
 * fail loop through a manual order-number dialog until the terminal confirms or the operator
 * cancels.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    public class Bank314 : BankBase
    {
        /// <summary>
        /// Widths follow the comments: 20, 20, 2, 12, 8, 12, 6, 50, 50, 2; lrc is filled with three
        /// random digits, and the request is the fields joined in declaration order.
        /// </summary>
        public struct MIS_POS_STR
        {
            //十、通讯说明
            //9.1通讯采用同步机制，长度定长，各类字段均采用右补空格的方式
            //9.2发送数据格式
            //字段
            public string posid; //终端号20
            public string operid; //操作员号20串
            public string trans; //交易类型2串
            public string amount; //交易金额12串
            public string old_date; //原交易日期8串
            public string old_reference; //原交易参考号12串
            public string old_trace; //原交易流水号6串
            public string bussinessno;//业务流水号50串
            public string AuthCode;//扫描支付条码50
            public string payno;//支付选择2位
            public string lrc; //校验位1串
        }

        #region 全银联动态库函数
        /// <summary>
        /// Takes the request record and writes the reply into the caller-sized buffer; the returned
        /// code is not read, and success is judged only from the reply text.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern UInt32 BankTrans(string ls_str_in, StringBuilder ls_str_out);
        #endregion


        #region 构造函数
        /// <summary>
        /// Fixes the identity this adapter reports through BankBase; NeedRefNo stays false because
        /// refunds use the Memo record instead.
        /// </summary>
        public Bank314()
        {
            this.BankCode = "314";
            this.BankName = "农信社联迪MISPOS";

            this.NeedRefNo = false;
        }
        #endregion

        #region 接口，将最高级别的接口定义到bankbase
        /// <summary>
        /// Same mapping as the other adapters: both print types share "P", Cancel and Return are
        /// decided inside CallMeth, and an unmapped type returns a message-only BankParm.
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
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        #endregion
        #region CallMeth
        /// <summary>
        /// Request, reply parsing and the scan re-entry loop all share mms and ls_output, so the
        /// re-entry request reuses every field set earlier except trans and bussinessno.
        /// </summary>
        public BankParm CallMeth(BankParm input,string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR mms = new MIS_POS_STR();
            output.Response = 0;
            string ls_payname = "银联卡";
            string ls_input = "";
            string ls_output = "";
            // Receipt file path used as PrintFile for card transactions; scan payments clear it
            // before returning.
            string ls_Ret_Path = @"c:\gmc\P_TackSingle.txt";
            string ls_transAmount = Space(12).ToString();     //金额
            string ls_lrc = "";

            string ls_date = "";//打印用的日期

            string ls_posid;            //终端号
            string ls_operid;                            //操作员号

            // Both IDs are right-padded to 20; an ID longer than 20 after trimming makes Space
            // throw.
            ls_posid = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);            //终端号
            ls_operid = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);    

            Random r = new Random();

            // Three random digits, each from 0 to 8.
            while (ls_lrc.Length < 3)
            {
                ls_lrc += r.Next(9);
            }
            mms.lrc = ls_lrc.ToString();
            mms.posid = ls_posid;     //终端号
            mms.operid = ls_operid;   //操作员号
            ls_input = "";
            ls_output = Util.Space(1024);
            var output2 = new StringBuilder(Space(1024));          //返回串
            // Every optional field starts as the right number of spaces so that the concatenated
            // request keeps fixed offsets whichever fields a transaction uses.
            mms.amount = Space(12).ToString();       //金额
            mms.old_date = Space(8).ToString();
            mms.old_reference = Space(12).ToString();
            mms.old_trace = Space(6).ToString();
            mms.bussinessno = Space(50).ToString();//用于支付宝或微信扫码交易使用
            mms.AuthCode = Space(50).ToString();
            mms.payno = Space(2).ToString();
            // No PayCode means a card sale "00"; otherwise the code must be recognised by
            // Util.confirmPayType, is padded to 50 as the auth code and sent as a scan sale "20".
            if (ls_transType=="C")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ls_payname = "银联卡";
                    mms.trans = "00";
                }
                else
                {
                    ls_payname = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(ls_payname)|| ls_payname == "")
                    {
                        output.MessageText = "只支持微信支付宝银联二维码！";
                        return output;
                    }
                    else
                    {
                        mms.AuthCode = input.PayCode.Trim() + Space(50 - input.PayCode.Trim().Length);
                        mms.trans = "20";
                    }
                }
            }

            string cardNo = "";


            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    //金额处理
                    int ls_intAmount = Convert.ToInt32(input.Amount * 100);//用else前面未处理过的金2额直接前补零，这样拍票打印就不会出字符串，报错
                    ls_transAmount = ls_intAmount.ToString().PadLeft(12, '0');
                    mms.amount = ls_transAmount;
                    break;

                case "D":
                case "R":
                    output.TransType = TransType.Cancel;
                    //判断是不是日结前交易
                    var now = DateTime.Now.Date;
                    var tranDate = input.OperDate.Date;
                    // Whole days from the original operation date to today; 0 means the sale was
                    // made today.
                    TimeSpan ts = now - tranDate;
                    int Seek_interval = ts.Days;

                    //打印的时候使用
                    ls_date = tranDate.Year.ToString() + tranDate.Month.ToString().PadLeft(2, '0') + tranDate.Day.ToString().PadLeft(2, '0');
                    //金额处理
                    int ls_intAmount1 = Convert.ToInt32(input.Amount * 100);
                    ls_transAmount = ls_intAmount1.ToString().PadLeft(12, '0');
                    // Memo must hold at least five '/'-separated parts in the order written on
                    // success: pay name, trace, reference, amount, scan order; fewer parts throw
                    // to the caller, since this runs before the try block.
                    string[] Outorderno = input.Memo.Split('/');
                    ls_payname = Outorderno[0];
                    // Despite its name, cardNo receives the original amount, which the void test
                    // compares with the requested amount.
                    cardNo = Outorderno[3].ToString();
                    if (ls_payname == "银联卡")//313现金录入撤销没关系，就是退货和撤销
                    {
                        // A card refund is a void "01" by trace only when the sale was today and
                        // the full amount is refunded; for example, an original 50.00 refunded as
                        // 50.00 today is voided, while 20.00, or 50.00 the next day, becomes a
                        // return "02" by reference and date.
                        if (Seek_interval < 1 && Seek_interval >= 0 && (input.Amount == Convert.ToDecimal(cardNo)))
                        {
                            GLog.WriteLog("调用撤销接口");
                            output.TransType = TransType.Cancel;
                            int ls_Amount = Convert.ToInt32(input.Amount * 100);
                            ls_transAmount = ls_Amount.ToString().PadLeft(12, '0');
                            mms.amount = ls_transAmount;
                            mms.trans = "01";  //撤销
                            mms.old_trace = Outorderno[1].ToString();
                        }
                        else
                        {
                            GLog.WriteLog("调用退货接口");
                            output.TransType = TransType.Return;
                            int ls_Amount = Convert.ToInt32(input.Amount * 100);
                            ls_transAmount = ls_Amount.ToString().PadLeft(12, '0');
                            mms.amount = ls_transAmount;
                            mms.trans = "02";  //退货
                            mms.old_reference = Outorderno[2].ToString(); //原交易参考号
                            mms.old_date = ls_date;//原交易日期
                        }
                    }
                    else
                    {
                        output.TransType = TransType.Cancel;
                        int ls_Amount = Convert.ToInt32(input.Amount * 100);
                        ls_transAmount = ls_Amount.ToString().PadLeft(12, '0');
                        mms.amount = ls_transAmount;
                        // QR payments are cancelled with code "21" and the stored scan order
                        // number in the 50-character business field.
                        mms.trans = "21";  //银行二维码撤销
                        mms.bussinessno = Outorderno[4].ToString().PadRight(50, ' ');
                    }
                    break;

                case "I":
                    output.TransType = TransType.Query;
                    mms.trans = "03";
                    break;
                case "0"://结算
                    output.TransType = TransType.Settle;
                    mms.trans = "06";
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                    mms.trans = "04";
                    // The stored reference is used as a six-digit trace, zero-padded on the left,
                    // to select the receipt to reprint.
                    mms.old_trace = input.ReferenceNo.ToString().PadLeft(6, '0');
                    break;
                case "A":
                    output.TransType = TransType.SignIn;
                    mms.trans = "05";
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            ls_input = mms.posid + mms.operid + mms.trans + mms.amount + mms.old_date + mms.old_reference + mms.old_trace + mms.bussinessno + mms.AuthCode + mms.payno + mms.lrc;
            try
            {
                ls_output = "";
                // Removes any earlier receipt file, so a file present after the call was not left
                // from a previous transaction.
                if (System.IO.File.Exists(ls_Ret_Path))
                {
                    System.IO.File.Delete(ls_Ret_Path);
                }
                // Cleared before the call and set back to true on the normal path, in the catch
                // and in finally, so every exit leaves it true.
                Config.IsCancelPay = false;
                if (ls_transType=="C" && !string.IsNullOrEmpty(input.PayCode))
                {
                    // For scan payments the cancel form runs on a thread-pool thread while
                    // BankTrans blocks this thread, so the operator has a window during the call.
                    Action action = () =>
                    {
                        FrmManager frm = new FrmManager();  //取消窗体
                        frm.ShowDialog();
                    };
                    action.BeginInvoke((AsyncCallback)null, null);
                }
                GLog.WriteLog("314传入参数：" + ls_input);
                BankTrans(ls_input, output2);
                Config.IsCancelPay = true;
                GLog.WriteLog("314传出参数：" + output2.ToString().Trim());
            }
            catch (Exception e)
            {
                Config.IsCancelPay = true;
                GLog.WriteLog("银联接口异常：" + e.Message);
                output.MessageText = "银联接口异常："+ e.Message;
                return output;
            }
            finally
            {
                Config.IsCancelPay = true;
            }
            ls_output = output2.ToString();
            string errcode = "";
            bool flag = false;
            // A reply shorter than two characters after trimming counts as failure with an empty
            // error code; otherwise its first two characters are the code, and only "00" is
            // success.
            if (ls_output.Trim().Length < 2)
            {
                flag = true;
            }
            else
            {
                errcode = ls_output.Substring(0, 2);
                if (errcode != "00")
                {
                    flag = true;
                    MessageBox.Show("银联接口返回:" + ls_output);
                }
            }
            //需要录入信息的做补录，313无需补录
            if (!(ls_payname == "银联卡") && (ls_transType == "C"))
            {
                // Repeats until a re-entry reply starts with "00" or the operator escapes or
                // leaves the dialog empty, which returns with Response 0.
                while (flag)
                {
                    System.Threading.Thread.Sleep(500);
                    //微信交易失败需要录入付款人账号订单号
                    dotNetPOS.FrmBankSelectquery107 fsq = new dotNetPOS.FrmBankSelectquery107();
                    fsq.ShowDialog();
                    string lsAcctNo = fsq.bankNo;
                    if (lsAcctNo == "ESC" || string.IsNullOrEmpty(lsAcctNo))
                    {
                        output.MessageText = "银行卡类取消交易";
                        GLog.WriteLog(output.MessageText);
                        MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                        return output;
                    }

                    // Code "22" asks the terminal to look up the order typed by the operator,
                    // which is placed in the business field padded to 50.
                    mms.trans = "22";//不需要调借记卡，直接进行查询交易
                    mms.bussinessno = lsAcctNo.PadRight(50, ' ');
                    //微信支付宝扫码交易补录信息
                    ls_input = mms.posid + mms.operid + mms.trans + mms.amount + mms.old_date + mms.old_reference + mms.old_trace + mms.bussinessno + mms.AuthCode + mms.payno + mms.lrc;
                    string str = Util.Space(1024);
                    StringBuilder output3 = new StringBuilder();
                    output3.Append(str);
                    GLog.WriteLog("补录信息" + ls_input.ToString());
                    BankTrans(ls_input, output3);
                    ls_output = output3.ToString();
                    GLog.WriteLog("补录结果：" + ls_output.ToString());
                    if (ls_output.Length < 1)
                    {
                        flag = true;
                    }
                    else
                    {
                        errcode = ls_output.Substring(0, 2);
                        if (errcode == "00")
                        {
                            flag = false;
                        }
                        else
                        {
                            flag = true;
                            MessageBox.Show("再次查询银联接口返回:" + ls_output);
                        }
                    }
                }
            }


            Encoding encoding = Encoding.GetEncoding("GB2312");
            // Reply fields are cut by byte offsets because GB2312 text can use two bytes per
            // character, so character indexes would not match the record layout.
            byte[] sbt = Encoding.GetEncoding("GB2312").GetBytes(ls_output);
            if (errcode == "00")
            {
                if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                {
                    // Bytes 2–21 hold the card number, with spaces removed; when it is blank, a
                    // 19-digit placeholder is reported.
                    string lsCardNo = encoding.GetString(sbt, 2, 20).Trim().Replace(" ", "");
                    if (lsCardNo.Length == 0)
                    {
                        lsCardNo = "9999999999999999999";
                    }
                    // Trace at bytes 26–31 and reference at bytes 68–79.
                    string Bank2OutOrderNo = encoding.GetString(sbt, 26, 6).Trim().Replace(" ", "");
                    string Bank2Ref = encoding.GetString(sbt, 68, 12).Trim().Replace(" ", "");
                    string strAllNo = "";
                    if (ls_payname != "银联卡")//313
                    {
                        ls_Ret_Path = "";
                        // Scan payments also read the 50-byte order number at byte 191, which a
                        // later QR cancellation sends back.
                        strAllNo = encoding.GetString(sbt, 191, 50).Trim().Replace(" ", "");
                    }
                    string ls_Amount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    // Builds the five-part Memo that the refund branch splits, for example
                    // "银联卡/000123/REF/50.00/" for a card sale.
                    string lsOutOrderNo = ls_payname + "/" + Bank2OutOrderNo + "/" + Bank2Ref+"/"+ ls_Amount+"/"+strAllNo;
                    output.Response = (int)TransResult.Success;
                    output.CardNo = lsCardNo;
                    output.Amount = input.Amount;
                    // A blank trace is replaced by a fixed six-digit reference so that ReferenceNo
                    // is never empty on success.
                    if (string.IsNullOrWhiteSpace(Bank2OutOrderNo))
                    {
                        output.ReferenceNo = "123456";
                    }
                    else
                    {
                        output.ReferenceNo = Bank2OutOrderNo;
                    }
                    output.PrintFile = ls_Ret_Path;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = lsOutOrderNo;
                    output.MessageText = "";
                }
                else
                {
                    // Non-money transactions report success with cleared amounts and identifiers
                    // but keep PrintFile for the receipt.
                    output.Response = (int)TransResult.Success;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = ls_Ret_Path;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                output.Response = 0;

                // The 40-byte message at byte 151 is read only when the reply has at least 191
                // bytes; shorter replies give just the code.
                string lsErrMsg = sbt.Length >= 191 ? encoding.GetString(sbt, 151, 40).Trim().Replace(" ", "") : "";

                output.MessageText = "交易失败，返回码:" + errcode + lsErrMsg;
                return output;

            }

            return output;
        }

        /// <summary>
        /// Returns the last num characters when the string is longer, otherwise the string itself;
        /// for example "123456789" with 6 gives "456789".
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
        #endregion


        #region 空白区域
        /// <summary>
        /// Builds count spaces; a negative count throws ArgumentOutOfRangeException, which is what
        /// rejects over-long padded inputs.
        /// </summary>
        protected string Space(int count)
        {
            return string.Empty.PadLeft(count, ' ');
        }
        #endregion
    }
}
