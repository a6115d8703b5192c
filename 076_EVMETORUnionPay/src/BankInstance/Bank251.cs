/*
 * Drives a bank card terminal through the native BankTrans function in MisPos.dll by building one
 * fixed-width request string and cutting fields out of the fixed-offset reply. Request maps the
 * caller's transaction type to a one-letter code and hands off to CallMeth, which fills a
 * MIS_POS_STR with space-padded fields, asks the operator for the payment mode on a payment, and
 * chooses cancel or return by comparing the original operation date with today. After the call, a
 * failed "60"-mode reply can be re-queried in a loop of operator prompts. The reply is then
 * decoded as GB2312 bytes into a BankParm, whose Memo holds the data that a later cancel or return
 * reads back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.Sql;
using System.Text;
using System.Net.NetworkInformation;

namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank251 : BankBase
    {

        #region
        /// <summary>
        /// Each field is one fixed-width piece of the request text, with the width given in the
        /// comment above it; CallMeth concatenates them in declared order, so the order here must
        /// match the order the terminal expects.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;

            public string operid;

            public string trans;

            //12
            public string amount;	//'支付金额
            //8
            public string old_date;	// '原交易日期
            //12
            public string old_reference;		//'原参考号
            //6
            public string old_trace;		//'原跟踪号
            //6
            public string old_batch;		//'原批次号
            //6
            public string old_auth;		//'原授权码
            //8
            public string old_terno;	//'原POS终端号
            //2
            public string szFenqiNum;	//'分期次数
            //2
            public string szServiceNum;	//'服务费分期次数
            //12
            public string szGoodsNo;		//'商家代码
            //37
            public string trk2;		//'磁道2
            //104
            public string trk3;		//'磁道3
            /// <summary>
            /// Filled with three random digits, each 0 to 8, because Random.Next(9) never returns
            /// 9.
            /// </summary>
            public string lrc;		//'lrc随机数
            //20
            public string szOrderTrace;
            //50
            public string szPrefer;
            //300
            public string szRsv;
        };
        #endregion
        #region
        /********************************
         * 功能: 联迪支付类交易接口
         * 调用方式：
         * 参数：ls_str_in  请求字符串
         *      ls_str_out 返回字符串
         * 返回值：1成功  0失败
         * **********************************/
        [DllImport(@"c:\fenmetro\MisPos.dll")]
        extern static uint BankTrans(string ls_str_in, StringBuilder ls_str_out);
        #endregion

        /// <summary>
        /// Sets this bank's code and display name and clears NeedRefNo.
        /// </summary>
        public Bank251()
        {
            BankCode = "251";
            BankName = "联迪支付接口（甘肃建行）V1.0.10";
            NeedRefNo = false;
        }

        /// <summary>
        /// 执行银行请求入口
        /// </summary>
        /// <param name="input">请求参数</param>
        /// <returns>处理结果</returns>
        public override BankParm Request(BankParm input)
        {
            // Both print types send "P" and settlement sends "0"; any other type returns a
            // BankParm whose MessageText says there is no such interface, and the terminal is not
            // called.
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Query: return CallMeth(input, "I");
                case TransType.SignIn: return CallMeth(input, "A");
                case TransType.PrintLast: return CallMeth(input, "P");
                case TransType.PrintTheTrans: return CallMeth(input, "P");
                case TransType.Settle: return CallMeth(input, "0");

                default: return new BankParm() { MessageText = "没有此接口" };


            }
        }
        /// <summary>
        /// Returns a BankParm with Response 0 unless the reply code is "00"; early returns after an
        /// empty dialog choice, a refused cancel, or a declined re-query leave Response 0 as well.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm rs = new BankParm();
            MIS_POS_STR input2 = new MIS_POS_STR();

            string li_ret = string.Empty;
            string ls_amount = string.Empty;
            

            string ls_old_reference2 = string.Empty; //原参考号
            string ls_old_date = string.Empty; //原交易日期
            string ls_MemoString = string.Empty;



            rs.Response = 0;
            string ls_amount_in = string.Empty;

            // Pads each ID on the right to eight characters; an ID longer than eight gives Space a
            // negative count, which PadLeft rejects with an exception.
            string ls_Posid_Str = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ls_Operid_Str = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string ls_LrcInfo = "";
            Random rand = new Random();
            while (ls_LrcInfo.Length < 3)
            {
                ls_LrcInfo += rand.Next(9);
            }
            input2.lrc = ls_LrcInfo.ToString();
            input2.posid = ls_Posid_Str;
            input2.operid = ls_Operid_Str;
            // Print file that the terminal is expected to write; it is deleted before the call and
            // checked afterwards, and some payment modes clear it to an empty path.
            string printFile = "c:\\fenmetro" + @"\P_TackSingle.txt"; 
            // Builds a fourteen-digit local timestamp: the year, then the zero-padded month, day,
            // hour, minute and second.
            string date_time_str = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            
            date_time_str = date_time_str + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string ls_transType_input = "";


            string ls_result = Space(1024);
            // The native call writes its reply into this builder, which starts out filled with
            // 1024 spaces so there is room for the reply.
            StringBuilder ls_result2 = new StringBuilder(Space(1024));
            // Every field starts as spaces at its full width, so fields the transaction does not
            // use still keep the request at fixed length.
            input2.amount = Space(12).ToString();
            input2.old_date = Space(8).ToString();
            input2.old_reference = Space(12).ToString();
            input2.old_trace = Space(6).ToString();
            input2.old_batch = Space(6).ToString();
            input2.old_auth = Space(6).ToString();
            input2.old_terno = Space(8).ToString();
            input2.szFenqiNum = Space(2).ToString();
            input2.szServiceNum = Space(2).ToString();
            input2.szGoodsNo = Space(12).ToString();
            input2.trk2 = Space(37).ToString();
            input2.trk3 = Space(104).ToString();
            input2.szOrderTrace = Space(20).ToString();
            input2.szPrefer = Space(50).ToString();
            input2.szRsv = Space(300).ToString();

            // Mode of the original or chosen transaction; it stays "00" unless a branch below
            // changes it, and it controls the refusal rules, the re-query loop and the print-file
            // check.
            string str_yt_trans_type = "00";
            string str_card_num = "";
            string str_youzanjinDan = "";
            if (ls_transType == "D" || ls_transType == "R")
            {
                // The success path ends Memo with the mode after the last slash, so its last two
                // characters give back the mode of the original sale; for example a Memo ending
                // "/60" gives "60".
                str_yt_trans_type = GetLastStr(input.Memo,2);  //根据pos机不同，可通过原交易类型判断是那种消费交易
            }
            else if (ls_transType == "C")
            {
                // The dialog returns a choice whose first two characters pick the mode and whose
                // text after the first slash carries a card number; choices "02" to "05" read
                // index 1 of the split, so a choice without a slash throws.
                FrmBankchoose158 fch = new FrmBankchoose158();

                fch.ShowDialog();
                string bankNo = fch.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return rs;
                }
                else
                {
                    // A choice starting "01" sends mode "00" with no extra fields.
                    if (bankNo.Substring(0, 2) == "01")
                    {
                        
                        str_yt_trans_type = "00";
                        input2.trans = "00";
                    }
                    else if (bankNo.Substring(0, 2) == "02")
                    {
                        // Mode "60" puts the card number in the 300-wide reserved field, and it is
                        // the only mode that later runs the re-query loop.
                        str_yt_trans_type = "60";
                        input2.trans = "60";
                        string[] bank_arry = bankNo.Split('/');
                        str_card_num = bank_arry[1];  //卡号
                        input2.szRsv = str_card_num.PadRight(300, ' ');
                        // When banksetprint.ini exists and its Info/banksetprint value is "0", the
                        // print path is cleared, so no file is deleted or checked and the result
                        // carries an empty PrintFile.
                        if (File.Exists(Application.StartupPath + "\\banksetprint.ini") && BankIniFileHelper.GetLocalSysParam("Info", "banksetprint", "0", Application.StartupPath + "\\banksetprint.ini") == "0")
                        {
                            printFile = "";
                        }

                    }
                    else if (bankNo.Substring(0, 2) == "03")
                    {

                        //分为支付方式/卡号，支付方式/支付宝码
                        string[] bank_arry = bankNo.Split('/');
                        str_card_num = bank_arry[1];  //卡号

                        // A second dialog supplies a code in the form prefix/value; only prefixes
                        // YL, ZF and WX set mode "97", putting the card number in szPrefer and the
                        // second value in szRsv.
                        FrmBankchoose153new fc = new FrmBankchoose153new();

                        fc.ShowDialog();
                        string bankNo2 = fc.bankNo;
                        if (string.IsNullOrEmpty(bankNo2))
                        {
                            MessageBox.Show("未选择交易方式！");
                            return rs;
                        }
                        else
                        {
                            string[] bank2_array = bankNo2.Split('/');
                            str_youzanjinDan = bank2_array[1]; //有赞支付码 
                            if (bankNo2.Substring(0, 2) == "YL" || bankNo2.Substring(0, 2) == "ZF" || bankNo2.Substring(0, 2) == "WX")
                            {
                                str_yt_trans_type = "97";
                                input2.trans = "97";
                                input2.szPrefer = str_card_num.PadRight(50, ' ');
                                input2.szRsv = str_youzanjinDan.PadRight(300, ' ');
                            }
                        }
                        if (File.Exists(Application.StartupPath + "\\banksetprint.ini") && BankIniFileHelper.GetLocalSysParam("Info", "banksetprint", "0", Application.StartupPath + "\\banksetprint.ini") == "0")
                        {
                            printFile = "";
                        }
                    }
                    else if (bankNo.Substring(0, 2) == "04")
                    {

                        // Mode "90" sends the card number in szPrefer and, unlike "02", "03" and
                        // "05", never clears the print file.
                        str_yt_trans_type = "90";
                        input2.trans = "90";
                        string[] bank_arry = bankNo.Split('/');
                        str_card_num = bank_arry[1];  //卡号
                        input2.szPrefer = str_card_num.PadRight(50, ' ');
                    }
                    else if (bankNo.Substring(0, 2) == "05")
                    {
                        str_yt_trans_type = "95";
                        input2.trans = "95";
                        string[] bank_arry = bankNo.Split('/');
                        str_card_num = bank_arry[1];  //卡号
                        input2.szPrefer = str_card_num.PadRight(50, ' ');

                        if (File.Exists(Application.StartupPath + "\\banksetprint.ini") && BankIniFileHelper.GetLocalSysParam("Info", "banksetprint", "0", Application.StartupPath + "\\banksetprint.ini") == "0")
                        {
                            printFile = "";
                        }
                    }
                }
            }


            switch (ls_transType)
            {
                case "C":
                    rs.TransType = TransType.Pay;
                    // The amount is converted to cents and zero-padded to twelve digits; for
                    // example 12.34 becomes 1234 and then "000000001234".
                    int li_amount = Convert.ToInt32(input.Amount * 100);
                    ls_amount_in = li_amount.ToString().PadLeft(12, '0');
                    input2.amount = ls_amount_in;
                    break;
                case "D":
                case "R":
                    rs.TransType = TransType.Cancel;
                    DateTime dt = DateTime.Now.Date;
                    DateTime dt2 = input.OperDate.Date;
                    // OperDate is cut to its date first, so the time part of this timestamp is
                    // always "000000".
                    date_time_str = dt2.Year.ToString() + dt2.Month.ToString().PadLeft(2, '0') + dt2.Day.ToString().PadLeft(2, '0');
                    date_time_str = date_time_str + dt2.Hour.ToString().PadLeft(2, '0') + dt2.Minute.ToString().PadLeft(2, '0') + dt2.Second.ToString().PadLeft(2, '0');

                    // The number of whole days from the original operation date to today decides
                    // the path: 0 means the same calendar day and sends a cancel, while any other
                    // value, including a date in the future, sends a return.
                    TimeSpan td = dt - dt2;
                    int ydays = td.Days;
                    int li_amount_tuikuan = Convert.ToInt32(input.Amount * 100);
                    ls_amount_in = li_amount_tuikuan.ToString().PadLeft(12, '0');

                    // Modes "90", "97" and "95" are refused with a message before anything is sent
                    // to the terminal.
                    if (str_yt_trans_type == "90" || str_yt_trans_type == "97" || str_yt_trans_type == "95")
                    {
                        MessageBox.Show("惠兜圈类交易不支持撤销或退货！");
                        rs.MessageText = "惠兜圈类交易不支持撤销或退货！";
                        return rs;
                    }
                    if (ydays >= 0 && ydays < 1)
                    {
                        GLog.WriteLog("调用撤销接口");
                        rs.TransType = TransType.Cancel;
                        input2.amount = ls_amount_in;
                        // Memo is split on '/' into trace, authorization, date, order and mode,
                        // the order in which the success path below writes it.
                        string[] bank_arry = input.Memo.Split('/');//磁道号为2银行类 磁道号为3惠支付类
                        if (str_yt_trans_type == "00")
                        {
                            input2.trans = "01"; //撤销                         
                            // A same-day cancel in mode "00" sends only the original trace, padded
                            // to six characters.
                            input2.old_trace = bank_arry[0].ToString().PadRight(6, ' ');//07原跟踪号
                        }
                        else
                        {
                            input2.trans = "62"; //退货
                            // Other modes send the original order number from Memo index 3 in the
                            // reserved field; a Memo with fewer than four parts throws here.
                            input2.szRsv = bank_arry[3].ToString().PadRight(300, ' '); ;
                        }
                    }
                    else
                    {
                        GLog.WriteLog("调用退货接口");
                        rs.TransType = TransType.Return;
                        input2.amount = ls_amount_in;
                        string[] bank_arry = input.Memo.Split('/');//磁道号为2银行类 磁道号为3惠支付类
                        //银行类szOldReference参考号，0X是非现金类参考号
                        //惠支付类不用szOldReference参考号，把原订单号写入szRsv
                        if (str_yt_trans_type == "00")
                        {

                            input2.trans = "02"; //退货
                            // A return in mode "00" sends the original reference from Memo index 1
                            // and the first eight characters of Memo index 2 as the original date;
                            // these values are not padded, so they keep whatever length Memo gave
                            // them.
                            input2.old_reference = bank_arry[1].ToString();//原交易参考号
                            input2.old_date = bank_arry[2].ToString().Substring(0, 8);//原交易日期

                        }
                        else
                        {
                            input2.trans = "62"; //退货
                            input2.szRsv = bank_arry[3].ToString().PadRight(300, ' ');

                        }
                    }
                    break;
                case "I":
                    rs.TransType = TransType.Query;
                    input2.trans = "03";
                    break;
                case "0":
                    rs.TransType = TransType.Settle;
                    input2.trans = "06";
                    break;
                case "P":
                    rs.TransType = TransType.PrintLast;
                    input2.trans = "04";
                    // A non-empty ReferenceNo is passed to Util.fun with width 6, fill '0' and
                    // true to form the trace of the receipt to reprint.
                    if (input.ReferenceNo.Length > 0)
                    {
                        input2.old_trace = Util.fun(input.ReferenceNo, 6, '0', true);
                    }
                    else
                    {
                        input2.old_trace = "000000"; //为了获取上笔，设000000
                    }
                    break;
                case "A":
                    rs.TransType = TransType.SignIn;
                    input2.trans = "05";
                    break;

                // Reached only when CallMeth is called directly with a letter that Request never
                // sends.
                default: rs.MessageText = "没有此交易类型";
                    return rs;
            }

            // With every field at its declared width the request is 606 characters long:
            // 8+8+2+12+8+12+6+6+6+8+2+2+12+37+104+3+20+50+300.
            string ls_str_in = input2.posid + input2.operid + input2.trans + input2.amount + input2.old_date + input2.old_reference + input2.old_trace + input2.old_batch + input2.old_auth + input2.old_terno + input2.szFenqiNum + input2.szServiceNum + input2.szGoodsNo + input2.trk2 + input2.trk3 + input2.lrc + input2.szOrderTrace + input2.szPrefer + input2.szRsv;
            try
            {

                // Removing the old print file first means the existence check after the call
                // reflects only this transaction.
                if (File.Exists(printFile))
                {
                    File.Delete(printFile);
                }
                GLog.WriteLog("请求：" + ls_str_in.ToString());
                int li_ret2 = (int)BankTrans(ls_str_in, ls_result2);
                GLog.WriteLog("返回：" + ls_result2.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            ls_result = ls_result2.ToString();

            bool is_again_query = false;
            string is_want_print = "";
            // An empty reply or a first two characters other than "00" marks the result as needing
            // a re-query, but only mode "60" acts on this flag.
            if (ls_result.Trim().Length < 1) { is_again_query = true; }
            else
            {
                is_want_print = ls_result.Substring(0, 2);
                if (is_want_print != "00") { is_again_query = true; }
            }
            if (str_yt_trans_type == "60")   //银联卡类
            {
                // Keeps asking the operator until the reply code is "00" or the operator answers
                // "否"; any answer other than "是" or "否" shows the dialog again without sending
                // anything.
                while (is_again_query)
                {
                    dotNetPOS.FrmBankSelectquery0981 fcs = new dotNetPOS.FrmBankSelectquery0981();

                    fcs.ShowDialog();
                    string bankNO = fcs.bankNo;
                    if (bankNO == "否")
                    {
                        rs.MessageText = "操作员人工取消交易查询结果,实际交易结果以机器为准！";
                        GLog.WriteLog(rs.MessageText);
                        MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                        return rs;
                    }
                    else if (bankNO == "是")
                    {
                        // The re-query sends the same fields as the original request with only the
                        // transaction code changed to "64", so amount, card data and lrc match the
                        // first attempt.
                        input2.trans = "64"; //查询

                        string ls_str_in1 = input2.posid + input2.operid + input2.trans + input2.amount + input2.old_date + input2.old_reference + input2.old_trace + input2.old_batch + input2.old_auth + input2.old_terno + input2.szFenqiNum + input2.szServiceNum + input2.szGoodsNo + input2.trk2 + input2.trk3 + input2.lrc + input2.szOrderTrace + input2.szPrefer + input2.szRsv;
                        string ls_result_query = Util.Space(1024);

                        StringBuilder ls_result_query2 = new StringBuilder();
                        ls_result_query2.Append(ls_result_query);
                        GLog.WriteLog("请求查询：" + ls_str_in1.ToString());
                        int li_ret2_query = (int)BankTrans(ls_str_in1, ls_result_query2);

                        ls_result = ls_result_query2.ToString();
                        GLog.WriteLog("查询结果：" + ls_result.ToString());

                        if (ls_result.Length < 1) { is_again_query = true; }
                        else
                        {
                            is_want_print = ls_result.Substring(0, 2);
                            if (is_want_print != "00")
                            {
                                is_again_query = true;
                            }
                            else
                            {
                                is_again_query = false;
                            }
                        }
                    }
                }
            }

            Encoding encoding = Encoding.GetEncoding("GB2312");
            // Padding to 227 characters guarantees at least 227 bytes, so every slice below stays
            // in range; the last slice, 50 bytes from offset 177, ends exactly at 227. The offsets
            // count GB2312 bytes, not characters.
            byte[] gs = encoding.GetBytes(ls_result.PadRight(227, ' '));

            // The reply code is read again from the bytes so that a padded empty reply yields an
            // empty code and falls to the failure branch.
            is_want_print = encoding.GetString(gs, 0, 2).Trim();
            string Colo50 = encoding.GetString(gs, 127, 50).Trim();

            // In mode "00" a missing print file after a payment, cancel or return only warns the
            // operator; the result is still decided by the reply code.
            if ((str_yt_trans_type == "00") && !File.Exists(printFile))
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    MessageBox.Show("银联打印文件未生成");
                }

            }

            if (is_want_print == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Thirty bytes from offset 6 hold the card number; an empty value or the
                    // literal string of thirty F characters is replaced with nineteen nines, and
                    // anything of twenty characters or more is cut to twenty.
                    string str_ponit_cardnum = encoding.GetString(gs, 6, 30).Trim();
                    if (str_ponit_cardnum.Length == 0 || str_ponit_cardnum == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                    {
                        str_ponit_cardnum = "9999999999999999999";
                    }
                    if (str_ponit_cardnum.Length >= 20)
                    {
                        str_ponit_cardnum = str_ponit_cardnum.Substring(0, 20).Trim();
                    }

                    // Trace, authorization, date and order are taken from fixed byte offsets 52,
                    // 58, 82 and 177, with widths 6, 12, 14 and 50.
                    string str_point_total = encoding.GetString(gs, 40, 12).Trim();
                    string str_point_trace = encoding.GetString(gs, 52, 6).Trim();
                    string str_point_Auth = encoding.GetString(gs, 58, 12).Trim();
                    string str_point_Date = encoding.GetString(gs, 82, 14).Trim();
                    string str_point_order = encoding.GetString(gs, 177, 50).Trim();
                    decimal str_point_amt = Math.Round(Convert.ToDecimal(ls_amount_in) / 100, 2);
                    // Memo is written as trace/authorization/date/order/mode, the exact layout
                    // that the cancel and return branches split and index.
                    string amt = str_point_trace + "/" + str_point_Auth + "/" + str_point_Date + "/" + str_point_order + "/" + str_yt_trans_type;

                    rs.Response = 1;
                    rs.CardNo = str_ponit_cardnum;
                    rs.Amount = input.Amount;
                    // An empty trace is replaced with "123456" so ReferenceNo is never empty on a
                    // successful payment, cancel or return.
                    if (string.IsNullOrEmpty(str_point_trace))
                    {
                        rs.ReferenceNo = "123456";
                    }
                    else
                    {
                        rs.ReferenceNo = str_point_trace;
                    }
                    rs.PrintFile = printFile;
                    rs.OperID = input.OperID;
                    rs.OperName = input.OperName;

                    rs.Memo = amt;
                    rs.MessageText = "";
                }
                else
                {
                    // Query, settlement, print and sign-in replies count as success with every
                    // transaction field left empty and the amount set to zero.
                    rs.Response = 1;
                    rs.CardNo = "";
                    rs.Amount = 0;
                    rs.ReferenceNo = "";
                    rs.PrintFile = printFile;
                    rs.OperID = input.OperID;
                    rs.OperName = input.OperName;
                    rs.Memo = "";
                    rs.MessageText = "";
                }


            }
            else
            {
                // The failure text joins the reply code with the 50 bytes at offset 127 of the
                // reply.
                rs.MessageText = "交易失败，响应码：" + is_want_print + Colo50;
            }

            return rs;
        }
        /// <summary>
        /// Returns count spaces; zero gives an empty string and a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }

        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is no longer than num;
        /// for example "a/b/60" with num 2 gives "60", and "6" gives "6".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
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
