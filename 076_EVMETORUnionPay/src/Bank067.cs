/*
 * Drives a card terminal through the native bankall function. Request maps each TransType to a
 * one-letter code, and CallMeth turns that code into a fixed-width request string, calls the DLL
 * and parses the reply into a BankParm. For every code except D and R, CallMeth first shows a
 * dialog asking for the payment method, and for purchases that choice selects card or scan
 * payment. The request is joined field by field in MIS_POS_STR order, and the reply is cut at
 * GB2312 byte offsets. Each call also deletes toprint.txt before the DLL runs and overwrites
 * returnbank.txt with the raw reply.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank067 : BankBase
    {
        #region tcompostReturn
        /* MIS-POS接口说明
	1、函数调用 UINT WINAPI bankall(LPSTR ls_str_in,LPSTR ls_str_out)
	2、调用方式 C标准调用
	3、调用说明 ls_str_in:输入数据 ls_str_out:返回数据
	4、输入格式 数据定义列表:MIS_POS_STR(详见MIS-POS接口说明书 仅作定义参照）
			交易请求格式  （按照上述定义的字符串结构）
			交易类型：CHAR  1位
				      C  消费交易 MIS_POS_STR.txn_type=000
			              D  撤销交易 MIS_POS_STR.txn_type=001
			              R  退货交易 MIS_POS_STR.txn_type=002
	            		I  查询交易 MIS_POS_STR.txn_type=003
	            		P  交易打印 MIS_POS_STR.txn_type=004
	            		A  回传设置 MIS_POS_STR.txn_type=005
       	5、输出格式
       	     参见字段 MIS_POS_STRUCT的定义*/
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Fields are listed in the order CallMeth joins them, and each SizeConst matches that
            /// segment's width: 8+8+3+12+8+12+6+3+50 = 110 characters. The struct only holds the
            /// values, because bankall receives a string built by hand, not the struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;//POS机终端号（只读）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no; //操作员号（只读）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string txn_type; //银行卡交易类型（读写）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount; //交易金额；初始化置为全空格  （读写）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date; //原交易日期 初始化置为全0 （读写）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no; //原交易检索参考号（读写）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number; //mis_trade_number  MIS流水号(只读)

            /// <summary>
            /// Receives ls_BackBuf, the three random digits, in every request CallMeth builds.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;

            /// <summary>
            /// Sent as 50 spaces, except in a scan-code purchase, where it carries the text after
            /// '/' in the chosen payment method, padded right to 50.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;
        }//MIS_POS_STR

        #region Dll函数

        /// <summary>
        /// The DLL is loaded from this absolute path, and the out buffer is the 1024-space
        /// StringBuilder that CallMeth prepares.
        /// </summary>
        [DllImport(@"c:\gmc\posinf.dll")]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        #endregion

        #endregion

        public Bank067()
            : base()
        {
            BankCode = "067";
            BankName = "TComPos-ERP2(ver:20150603)";
        }

        /// <summary>
        /// Maps the requested TransType to the letter CallMeth switches on. Both print types share
        /// P, and CallMeth then uses ReferenceNo to decide between the last transaction and a given
        /// one. Types with no mapping return a message without reaching the terminal.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");  //撤销
                case TransType.Return:
                    return CallMeth(input, "R");  //退货
                case TransType.Query:
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");  //回传
                case TransType.PrintLast:
                    return CallMeth(input, "P");  //交易打印 上一笔
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P"); //交易打印 指定交易流水号
                case TransType.Settle:
                    // Settlement travels as code 0 and reaches the terminal as txn_type 006.
                    return CallMeth(input, "0"); //结算
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds the request for one transaction code, calls bankall and fills output. Response
        /// stays 0 unless the reply starts with 00, so every early return (no payment method
        /// chosen, unknown code, empty reply) reports failure. When no method is chosen,
        /// MessageText stays empty and a message box is shown instead.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR ls_StructIn = new MIS_POS_STR();
            output.Response = 0;
            String TransAmt = String.Empty;
            // Pads the trimmed terminal ID to its 8-character field. An ID longer than 8 makes the
            // count negative, and Space then throws ArgumentOutOfRangeException. The operator ID
            // on the next line follows the same rule.
            String ls_TERM_ID = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            String ls_OPERA_ID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            ls_StructIn.pos_client_no = ls_TERM_ID;
            ls_StructIn.oper_no = ls_OPERA_ID;
            String ls_Serial_Number;//交易参考号
            // The path is relative, so it resolves against the process working directory. The file
            // is deleted before the call and returned as PrintFile on success.
            String ls_BACK_STRING_File = @"toprint.txt";
            String ls_str = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') +
                   DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_Serial_Number = ls_str + DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                   DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            String ls_POS_STR = "";
            // The reply buffer starts as 1024 spaces, so the native side gets a buffer of that
            // size to write into.
            String ls_IN_STR = Util.Space(1024);
            StringBuilder ls_ret_str = new StringBuilder();
            ls_ret_str.Append(ls_IN_STR);
            String ls_BackBuf;
            ls_BackBuf = "";
            Random ra = new Random();
            // Builds three digits for the three-character lrcno field, each 0 to 8 because Next(9)
            // excludes 9.
            while (ls_BackBuf.Length < 3)
            {
                ls_BackBuf += ra.Next(9).ToString();
            }

            // Defaults to 11. Only the C branch below reads this value, and 01 there switches the
            // purchase to the scan-code layout.
            String ls_Batch_NO = "11";
            String ls_QH_NO = "";
            if (ls_transType == "D" || ls_transType == "R")  //撤销 退货
            {
                // Cancel and return skip the dialog and take the last two characters of Memo.
                ls_Batch_NO = GetLastStr(input.Memo, 2);//31~32  原批次号
            }
            else
            {

                #region 选择银行卡类型窗口

                // Every other code, including query, print, settle and sign-in, asks the operator
                // to pick a payment method first. Closing the dialog without a choice leaves
                // bankNo empty and ends the call with Response 0.
                dotNetPOS.FrmBankchoose064 choosebank = new dotNetPOS.FrmBankchoose064();
                choosebank.ShowDialog();
                string bankNo = choosebank.bankNo;
                choosebank.Dispose();
                if (String.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return output;
                }

                #region 扫码支付
                // The exact text 银行卡01 selects 00. Any value starting with POS selects scan
                // payment (01) and must contain '/', because the part after the first '/' becomes
                // ls_QH_NO. Anything else keeps 11. A value shorter than three characters makes
                // Substring throw.
                if (bankNo == "银行卡01")
                {
                    ls_Batch_NO = "00";
                }
                else if (bankNo.Substring(0, 3) == "POS")
                {
                    ls_Batch_NO = "01";
                    string ls_QH_array = bankNo;
                    string[] ls_array_QH_NO = ls_QH_array.Split(new Char[] { '/' });
                    ls_QH_NO = ls_array_QH_NO[1];
                }
                else
                {
                    ls_Batch_NO = "11";
                }

                #endregion

                #endregion                
            }

            switch (ls_transType)
            {
                case "C": //消费
                    output.TransType = TransType.Pay; //交易类型 
                    int ls_amt1;
                    // The amount is sent in cents, zero-padded to 12 digits: 12.50 becomes 1250
                    // and then 000000001250.
                    ls_amt1 = Convert.ToInt32(input.Amount * 100);
                    TransAmt = ls_amt1.ToString().PadLeft(12, '0');
                    ls_StructIn.txn_type = "000";
                    ls_StructIn.tr_amount = TransAmt;
                    ls_StructIn.pos_client_no = ls_TERM_ID;
                    ls_StructIn.oper_no = ls_OPERA_ID;
                    // Purchase layout: the date, reference and trade-number fields are blank, so
                    // the string is 8+8+3+12+8+12+6+3+50 = 110 characters.
                    ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                                 ls_StructIn.tr_amount + Space(8) + Space(12) + Space(6) + ls_BackBuf + Space(50);
                    if (ls_Batch_NO == "01")  //扫码支付
                    {
                        // Scan payment replaces the 50-space tail with ls_QH_NO padded right to
                        // 50. PadRight does not cut a value longer than 50.
                        ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                                 ls_StructIn.tr_amount + Space(8) + Space(12) + Space(6) + ls_BackBuf + ls_QH_NO.PadRight(50, ' ');
                    }

                    break;
                case "D": //撤销

                // D falls through to R, and both choose between cancel and return by the age of
                // the original transaction.
                case "R": //退货
                    output.TransType = TransType.Cancel; //交易类型
                    DateTime TEdate = DateTime.Now.Date;
                    DateTime OPDate = input.OperDate.Date;
                    string operDateText = OPDate.Year + OPDate.Month.ToString().PadLeft(2, '0') +
                                  OPDate.Day.ToString().PadLeft(2, '0');
                    ls_Serial_Number = OPDate.Year + OPDate.Month.ToString().PadLeft(2, '0') +
                                  OPDate.Day.ToString().PadLeft(2, '0') + OPDate.Hour.ToString().PadLeft(2, '0') +
                                  OPDate.Minute.ToString().PadLeft(2, '0') + OPDate.Second.ToString().PadLeft(2, '0');
                    // Counts whole days between today and the original date. A count of 0 means
                    // the same day and sends a cancel (001). A count of 1 or more, or a negative
                    // count from a future date, sends a return (002). Example: an original dated
                    // yesterday gives 1 and takes the return branch.
                    int isCanceled = (TEdate - OPDate).Days;

                    int ls_amt;
                    ls_amt = Convert.ToInt32(input.Amount * 100);
                    TransAmt = ls_amt.ToString().PadLeft(12, '0');
                    if (isCanceled >= 0 && isCanceled < 1)  //当天交易撤销
                    {
                        output.TransType = TransType.Cancel; //交易类型 撤销
                        ls_StructIn.txn_type = "001";

                        // Memo must hold "<trade number>/<reference>". With no '/', reading
                        // memoParts[1] throws IndexOutOfRangeException.
                        string[] memoParts = input.Memo.Split(new Char[] { '/' });//传入的参数memo包含凭证号和客户检索参考号

                        ls_StructIn.mis_trade_number = memoParts[0].ToString();

                        ls_StructIn.ref_no = memoParts[1].ToString();

                        ls_StructIn.tr_amount = TransAmt;//交易金额
                        // Cancel layout leaves the date and reference fields blank and puts
                        // memoParts[0] in the trade-number slot. That value is not padded, so it
                        // must already be six characters to keep the later fields in place.
                        ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                             ls_StructIn.tr_amount + Space(8) + Space(12) + ls_StructIn.mis_trade_number + ls_BackBuf + Space(50);
                    }
                    else
                    {
                        output.TransType = TransType.Return; //交易类型 退货
                        ls_StructIn.txn_type = "002";

                        String[] array = input.Memo.Split(new Char[] { '/' });
                        ls_StructIn.mis_trade_number = array[0].ToString(); //POS大签号mis_trade_number

                        ls_StructIn.ref_no = array[1].ToString();//客户检索参考号

                        ls_StructIn.tr_amount = TransAmt;//交易金额
                        ls_StructIn.txn_date = operDateText;//日期
                        // Return layout sends the original date as yyyyMMdd and the reference from
                        // Memo, with the trade-number slot blank. The reference is not padded to
                        // its 12 characters.
                        ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                                ls_StructIn.tr_amount + ls_StructIn.txn_date + ls_StructIn.ref_no + Space(6) + ls_BackBuf + Space(50);
                    }
                    break;

                case "I": //余额查询
                    output.TransType = TransType.Query;
                    ls_StructIn.txn_type = "003"; //交易类型
                    // Query sends only terminal, operator and type, with every other field blank.
                    ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                            Space(12) + Space(8) + Space(12) + Space(6) + ls_BackBuf + Space(50);
                    break;

                case "0": //结算
                    output.TransType = TransType.Settle;
                    ls_StructIn.txn_type = "006";
                    ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                            Space(12) + Space(8) + Space(12) + Space(6) + ls_BackBuf + Space(50);
                    break;

                case "P": //打印
                    output.TransType = TransType.PrintLast;
                    ls_StructIn.txn_type = "004";//交易类型
                    // A non-empty ReferenceNo lands in the six-character trade-number slot, after
                    // the blank amount, date and reference fields. Without one, the request has
                    // the same blank layout as query.
                    if (input.ReferenceNo.Length > 0)//有参考号则按参考号打印
                    {
                        ls_StructIn.ref_no = input.ReferenceNo;//参考号
                        ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                                Space(12) + Space(8) + Space(12) + ls_StructIn.ref_no + ls_BackBuf + Space(50);

                    }
                    else
                    {
                        ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                                       Space(12) + Space(8) + Space(12) + Space(6) + ls_BackBuf + Space(50);
                    }
                    break;

                case "A": //签到
                    output.TransType = TransType.SignIn;
                    ls_StructIn.txn_type = "005"; //005回传表示签到
                    ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                                Space(12) + Space(8) + Space(12) + Space(6) + ls_BackBuf + Space(50);
                    break;



                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            try
            {
                ls_IN_STR = ""; //输入数据
                // Deleting the print file first means a toprint.txt left by an earlier transaction
                // is not handed back as PrintFile for this one.
                if (System.IO.File.Exists(ls_BACK_STRING_File))
                {
                    System.IO.File.Delete(ls_BACK_STRING_File);
                }
                StringBuilder ls_tString = new StringBuilder(ls_POS_STR);
                bankall(ls_tString, ls_ret_str);//调用posinf.dll
            }
            catch (Exception e)
            {
                // Any exception from the delete or the native call is rethrown to the caller
                // instead of becoming a message.
                throw e;
            }
            ls_IN_STR = ls_ret_str.ToString();

            // An empty reply ends the call with Response 0, before anything is logged.
            if (ls_IN_STR.Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;

            }


            // The offsets below count GB2312 bytes, not characters. Chinese text in the reply
            // takes two bytes per character, so it shifts later fields relative to string indexes.
            Encoding coding = Encoding.GetEncoding("GB2312");  //应该执行20150603后的字符截取赋值格式
            //编码转换
            byte[] buffer = coding.GetBytes(ls_IN_STR);

            // The first two bytes are the response code, and 00 means success.
            String pos_res_code = coding.GetString(buffer, 0, 2); //2

            // Afterwards, returnbank.txt in the startup folder holds only the latest raw reply
            // followed by a marker text, on success and on failure.
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
       {
          System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                                    System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_IN_STR + "TComPos-ERP2测试日志");
       }
       else
       {
           System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_IN_STR + "TComPos-ERP2测试日志");
       }
            if (pos_res_code == "00") //交易成功
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")//返回银行卡号 交易金额 检索参考号
                {
                    // For C, D and R, bytes 6–25 hold the card number, and twenty nines are
                    // substituted when that field is blank. Bytes 26–31 hold the reference and
                    // bytes 123–134 the batch number. A reply shorter than 135 bytes makes
                    // GetString throw ArgumentOutOfRangeException.
                    String ls_sExpireDate = coding.GetString(buffer, 6, 20).Trim();//20
                    if (ls_sExpireDate.Length==0)
                    { ls_sExpireDate = "99999999999999999999"; }
                    String ls_CustReferNo = coding.GetString(buffer, 26, 6);//6
                    String ls_BatchNo = coding.GetString(buffer, 123, 12);//12
                    // Memo is returned as reference/batch, the '/'-separated shape that the cancel
                    // and return branches split on a later call.
                    String returnMemo = ls_CustReferNo +"/"+ ls_BatchNo;
                    output.Response = 1;
                    output.CardNo = ls_sExpireDate;
                    output.Amount = input.Amount;
                    output.ReferenceNo = ls_CustReferNo;
                    output.PrintFile = ls_BACK_STRING_File;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = returnMemo;
                    output.MessageText = "";
                }
                else
                {
                    // Other codes succeed with no card, a zero amount and an empty reference and
                    // memo.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = ls_BACK_STRING_File;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else//交易失败
            {
                // On failure the whole raw reply goes into the message, because only the two-byte
                // code is checked.
                output.MessageText = "交易失败，响应信息：" + ls_IN_STR;

            }

            return output;
        }

        /// <summary>
        /// Returns count spaces by padding an empty string. A count of 0 gives an empty string, and
        /// a negative count throws ArgumentOutOfRangeException.
        /// </summary>
        protected String Space(int count)
        {
            String space = String.Empty;
            return space.PadLeft(count, ' ');
        }

        /// <summary>
        /// 取字符串的后面几位
        /// </summary>
        /// <param name="str">原字符串</param>
        /// <param name="num">取后面几位</param>
        /// <returns></returns>
        protected String GetLastStr(String str, int num)
        {
            Int32 Startpos = 0;
            // A string no longer than num comes back unchanged. For example, Memo ABC12 with num 2
            // yields 12, while a one-character Memo yields itself. A null Memo throws
            // NullReferenceException.
            if (str.Length>num)
            {
                Startpos = str.Length - num;
                str = str.Substring(Startpos, num);
            }
           
            return str;
        }
    }
}
