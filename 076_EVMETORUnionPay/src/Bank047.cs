/*
 * Serves the same BankParm contract for another terminal library, called through bankall with both
 * request and reply as StringBuilders. CallMeth fills MIS_POS_STR fields and concatenates them in
 * the struct's order into one fixed-width request: POS client number, operator, 3-digit type,
 * amount in cents, sale date, reference number, trade number, three random digits and a blank
 * tail. The reply's first two characters decide success. For pay, cancel and return, card number,
 * amount, trade number and reference number are cut from the reply's GB2312 bytes, and the Memo
 * "trade number/reference number" is what a later cancel or return splits.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank adapter registered under code "047"; Request maps TransType to the one-letter codes
    /// that CallMeth switches on.
    /// </summary>
    public class Bank047 : BankBase
    {
        public Bank047()
        {
            base.BankCode = "047";
            base.BankName = "TComPos-ERP(ver:20160822)";
        }

        #region 接口代码

        #region pos终端接口参数


        /// <summary>
        /// CallMeth never passes this struct to native code. It only holds values that are
        /// concatenated, so the field widths come from padding rather than from these SizeConst
        /// attributes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            //pos客户号，卡握发的pos客户号
            //POS客户号，卡握发的POS客户号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;
            //操作员号，卡握发的操作员号
            //操作员号，卡握发的操作员号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;
            //交易类型，3位
            //交易类型，3位
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string txn_type;
            //交易金额，前面补（右对齐）0，精确到分
            //交易金额，前面补（右对齐）0，精确到分
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
            //交易日期，格式为yyyyMMdd
            //交易日期，格式为yyyyMMdd
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;
            //检索参考号，交易成功后pos机返回的检索参考号，退款时用
            //检索参考号，交易成功后POS机返回的检索参考号，退款时用
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string ref_no;
            //MIS交易流水号，用于撤销和退货，撤销和退货时填，
            //MIS交易流水号，用于撤销和退货，撤销和退货时填，交易成功后pos机返回，需要保存到商户端数据库
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;
            //终端响应码，交易成功式返回3A，交易失败返回2B.
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;
            //hostData域，预留域
            //hostData域，预留域，与pos机通信过程中的备用域
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;

        }

        #endregion

        /// <summary>
        /// Both request and reply are StringBuilders, and the library is loaded from a fixed
        /// absolute path; the reply buffer built at 550–552 holds 1024 spaces.
        /// </summary>
        [DllImport(@"c:\gmc\posinf.dll")]
        static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        #endregion

        /// <summary>
        /// Cancel and Return reach the same branch, where the sale date picks between them;
        /// PrintLast and PrintTheTrans share "P".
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
                    return CallMeth(input,"R");
                case TransType.Query:
                    return CallMeth(input,"I");
                case TransType.SignIn:
                    return CallMeth(input,"A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default :
                    return new BankParm { MessageText = "没有此接口"};
            }
        }

        /// <summary>
        /// Builds the request, calls bankall and checks the reply. Every early return leaves
        /// Response at the 0 set below; only the success branch sets it to 1.
        /// </summary>
        public BankParm CallMeth(BankParm input,string ls_transType)
        {
            BankParm retparm= new BankParm { };
            MIS_POS_STR pos_args = new MIS_POS_STR { };
                retparm.Response = 0;
                #region 声明变量
                //精确到分,不足12位右补0
                string amt_tr = string.Empty;
                StringBuilder ls_str_out;
                string ls_str_out1;
                //pos 客户号
                string ls_str_cno = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length); ;
                //操作员号
                string ls_str_oper = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length); ;
                string pos_client_nom = ""; //pos机号
                string oper_no = "";//操作员号
                string tr_amount = ""; //交易金额
                string mis_trade_number = "";//商户流水号

                #region
                // pos_client_no is PosID trimmed and space-padded to 8, and oper_no is OperID
                // padded the same way, e.g. "12" plus six spaces. A trimmed value over 8
                // characters makes Space throw.
                pos_args.pos_client_no=ls_str_cno;
                pos_args.oper_no=ls_str_oper;
                #endregion
                string ls_str_input="";
                // The receipt name is relative, so File.Exists and File.Delete at 684 resolve it
                // against the current directory, not the startup folder.
                string ls_PrintFile = "toprint.txt";
                string txn_date;
                string ls_flowNo; 
                int li_reta;
                decimal reta;
                int inta;
                string ls_last_no;


               string ls_refno, ls_str_in, ls_str_out2;
                string ls_str_cno1, ls_str_chcd, ls_other_amt, ls_ic_data, ls_2_data, ls_3_data, ls_szcd;

                string txn_date1 = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                string txn_date2 = txn_date1 + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');


                ls_refno = "".PadRight(12, '0');
                ls_str_in = "";
                ls_str_out2 = Util.Space(1024);
                ls_str_out = new StringBuilder();
                ls_str_out.Append(ls_str_out2);
                ls_str_chcd = "";
                // Builds three random digits, each 0–8 from Next(9), e.g. "407". They fill the
                // 3-character slot after the trade number, where the struct has lrcno.
                Random ran = new Random();
                while (ls_str_chcd.Length < 3)
                {
                    ls_str_chcd = ls_str_chcd + ran.Next(9);
                }


                #endregion
	
            
            //状态确认
            //STTRAN应答码表
            //应答码	应答信息				
            //POS机返回内容（左对齐、结尾补空）
            //00	交易成功
            //01	流水不同
            //02	未签到
            //03	通信错误
            //04	非META卡
            //05	不支持的卡
            //06	凭密码错误
            //07	密码已锁
            //08	卡过期
            //09	余额不足
            //10	安全认证错误，需重新签到
            //11	金额不符
            //12	交易超限
            //13	收卡
            //14	终端参数错误，需重新签到
            //15	重新激活
            //16	消费撤销

            switch (ls_transType)
            {
                case "C":
                    retparm.TransType = TransType.Pay;
                    // Amount in cents, zero-padded to 12: 25.5 → 2550 → "000000002550".
                    li_reta = Convert.ToInt32(input.Amount * 100);
                    amt_tr = li_reta.ToString().PadLeft(12, '0');
                    //pos 客户号
                    pos_args.txn_type = "000";
                    pos_args.tr_amount = amt_tr;
                    pos_args.pos_client_no = ls_str_cno;
                    pos_args.oper_no = ls_str_oper;
                    // The struct holds "000000", but the pay record sends six spaces in that slot,
                    // together with a blank date and reference.
                    pos_args.mis_trade_number = "000000";
                    ls_str_input = pos_args.pos_client_no + pos_args.oper_no + pos_args.txn_type 
                                 + pos_args.tr_amount + Space(8) + Space(15) + Space(6)
                                 + ls_str_chcd + Space(125);
                    break;
                case "D":
                case "R":
                    retparm.TransType = TransType.Cancel;
                    DateTime dtNow1 = DateTime.Now.Date;
                    DateTime dtSalebill1 = input.OperDate.Date;

                    // The original sale date as yyyyMMdd, used only by the return record.
                    txn_date = dtSalebill1.Year.ToString() + dtSalebill1.Month.ToString().PadLeft(2, '0') + dtSalebill1.Day.ToString().PadLeft(2, '0');
                    txn_date2 = txn_date + dtSalebill1.Hour.ToString().PadLeft(2, '0') + dtSalebill1.Minute.ToString().PadLeft(2, '0') + dtSalebill1.Second.ToString().PadLeft(2, '0');
                    // Whole days since the sale: 0 sends cancel "001", and any other value, older
                    // or future-dated, sends return "002".
                    int li_act_num = (dtNow1 - dtSalebill1).Days;

                    li_reta = Convert.ToInt32(input.Amount * 100);
                    amt_tr = li_reta.ToString().PadLeft(12, '0');
                    if (li_act_num >= 0 && li_act_num < 1)
                    {
                        retparm.TransType = TransType.Cancel;
                        pos_args.txn_type = "001";
                        // Memo must hold at least two '/' parts, [0] the trade number and [1] the
                        // reference number, as written on success. Fewer parts throw outside any
                        // try.
                        string[] memo1 = input.Memo.Split('/');
                        pos_args.mis_trade_number = memo1[0].ToString();
                        pos_args.ref_no = memo1[1].ToString();
                        pos_args.tr_amount = amt_tr;

                        // Cancel sends the trade number with a blank date and reference. The
                        // values are not padded, so they must already be 6 and 15 characters long,
                        // as the reply fields are.
                        ls_str_input = pos_args.pos_client_no + pos_args.oper_no + pos_args.txn_type + pos_args.tr_amount
                                     + Space(8) + Space(15)+pos_args.mis_trade_number
                                     + ls_str_chcd + Space(125);
                    }
                    else
                    {
                        retparm.TransType =TransType.Return;
                        pos_args.txn_type = "002";
                        string[] memo1 = input.Memo.Split('/');
                        pos_args.mis_trade_number = memo1[0].ToString();
                        pos_args.ref_no = memo1[1].ToString();
                        pos_args.tr_amount = amt_tr;
                        // Return sends the sale date and reference number, with six spaces in
                        // place of the trade number.
                        ls_str_input = pos_args.pos_client_no + pos_args.oper_no + pos_args.txn_type + pos_args.tr_amount
                                     + txn_date + pos_args.ref_no + Space( 6 ) 
                                     + ls_str_chcd + Space(125);
                    }

                    break;
                case "I":
                    retparm.TransType = TransType.Query;
                    pos_args.txn_type = "003";
                    // Query "003" leaves every field after the type blank.
                    ls_str_input = pos_args.pos_client_no + pos_args.oper_no + pos_args.txn_type + Space(12) + Space(8) + Space(15)
                                 + Space(6)
                                 + ls_str_chcd + Space(125);
                    break;
                case "0":
                    retparm.TransType = TransType.Settle;
                    // Settle "006" uses the same blank layout as query.
                    pos_args.txn_type = "006";
                    ls_str_input = pos_args.pos_client_no + pos_args.oper_no + pos_args.txn_type + Space(12) + Space(8) + Space(15)
                                 + Space(6) 
                                 + ls_str_chcd + Space(125);
                    break;
                case "P":
                    retparm.TransType = TransType.PrintLast;
                    pos_args.txn_type = "004";
                    // A non-empty ReferenceNo is sent unpadded as the trade number to reprint;
                    // otherwise six spaces are sent. A null ReferenceNo throws on Length.
                    if (input.ReferenceNo.Length > 0)
                    {
                        pos_args.mis_trade_number = input.ReferenceNo;
                        ls_str_input = pos_args.pos_client_no + pos_args.oper_no + pos_args.txn_type + Space(12) + Space(8) + Space(15)
                                    + pos_args.mis_trade_number + ls_str_chcd + Space(125);
                    }
                    else
                    {
                        ls_str_input = pos_args.pos_client_no + pos_args.oper_no + pos_args.txn_type + Space(12) + Space(8) + Space(15)
                                     + Space(6) + ls_str_chcd + Space(125);
                    }
                    break;
                case "A":
                    retparm.TransType = TransType.SignIn;
                    // Sign-in "005" uses the same blank layout.
                    pos_args.txn_type = "005";
                    ls_str_input = pos_args.pos_client_no + pos_args.oper_no + pos_args.txn_type + Space(12) + Space(8) + Space(15)
                                 + Space(6) + ls_str_chcd + Space(125);
                    break;
                default:
                    retparm.MessageText = "没有此交易类型";
                    return retparm;
            }

            // Any exception from deleting the receipt or from the native call, such as
            // DllNotFoundException when the library is absent, becomes a failure MessageText
            // instead of propagating.
            try
            {
               ls_str_out1 = "";
               if (File.Exists(ls_PrintFile))
               {
                   File.Delete(ls_PrintFile);
               }
               StringBuilder str_in = new StringBuilder(ls_str_input);
               // The uint result is kept but not checked; success depends only on the reply text.
               uint ls_retcode = bankall(str_in, ls_str_out);
               ls_str_out1 = ls_str_out.ToString();
               try
               {
               // returnbank.txt keeps only the latest reply, followed by a marker.
               if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
               {
                   File.Delete(Application.StartupPath + "\\returnbank.txt");
                   File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out1 + "TComPos-ERP测试日志");
               }
               else
               {
                   File.WriteAllText(Application.StartupPath + "\\returnbank.txt" ,ls_str_out1+ "TComPos-ERP测试日志");
               }
               }
               catch (Exception)
               {
                   // The log file is optional; the reply is still parsed below.
               }
            }
            catch (Exception ero) 
            {
                string ls_dix_msg = "连接银联pos失败:" +ero.Message;
                retparm.MessageText = ls_dix_msg;
                return retparm;                
            }
            #region 请求

            // An empty reply is treated as failure before any slicing.
            if (ls_str_out1.Length < 1)
            {
                retparm.MessageText = "返回的长度为0";
                return retparm;
            }

            #endregion

            Encoding ed = System.Text.Encoding.GetEncoding("GB2312");
            byte[] bytes = ed.GetBytes(ls_str_out1);
            // The first two reply bytes are the response code, with meanings as in the table
            // above; "00" is success.
            ls_str_chcd = ed.GetString(bytes, 0, 2);
            if (ls_str_chcd == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    ls_str_cno = "";
                    string ls_prt_posserno = "";
                    string amt_trt = "";
                    string ls_BDM = "";
                    reta = 0;
                    try
                    {
                        // Fields read here: card number from bytes 6–25, trade number from 26–31,
                        // amount from 32–43 and reference number from 123–137. A reply shorter
                        // than 138 bytes throws into the catch.
                        ls_str_cno = ed.GetString(bytes, 6, 20).Trim();//获取卡号
                        if (ls_str_cno.Trim().Length == 0)
                        {
                            ls_str_cno = "99999999999999999999";
                        }

                        amt_trt = ed.GetString(bytes, 32, 12);
                        ls_prt_posserno = ed.GetString(bytes, 26, 6);
                         ls_BDM = ed.GetString(bytes, 123, 15);
                         // Converts cents to currency, "000000002550" → 25.50; this reply value,
                         // not input.Amount, becomes the returned Amount.
                         reta = Math.Round(Convert.ToDecimal(amt_trt) / 100, 2);
                    }
                    catch (Exception ero)
                    {
                        retparm.MessageText = "转换截取失败：" + ero.Message;
                        return retparm;
                        
                    }
                    // Memo is the 6-character trade number and the 15-character reference number,
                    // which the cancel and return branches split on '/'.
                    string memo = ls_prt_posserno+"/"+ ls_BDM;
                  
                    retparm.Response = 1;
                    retparm.CardNo = ls_str_cno;
                    retparm.Amount = reta;
                    retparm.ReferenceNo = ls_prt_posserno;
                    retparm.PrintFile = ls_PrintFile;
                    retparm.OperID = input.OperID;
                    retparm.OperName = input.OperName;
                    retparm.Memo = memo;
                    retparm.MessageText = "";
                    // Stamped with the current time; the cancel/return branch compares
                    // input.OperDate with today to choose between them.
                    retparm.OperDate = DateTime.Now;
                }
                else
                {
                    // Query, settle, reprint and sign-in succeed with no card data and an empty
                    // message.
                    retparm.Response = 1;
                    retparm.CardNo = "";
                    retparm.Amount = 0;
                    retparm.ReferenceNo = "";
                    retparm.PrintFile =ls_PrintFile;
                    retparm.OperID = input.OperID;
                    retparm.OperName = input.OperName;
                    retparm.Memo = "";
                    retparm.MessageText = "";
                }
            }
            else
            {
                // The failure text carries only the two-character code; its meaning is in the
                // table above.
                retparm.MessageText = "交易失败，响应码：" + ls_str_chcd;
                return retparm;
            }
            return retparm;
        }

        #region 空格填充字符串
        /// <summary>
        /// 空格填充字符串
        /// </summary>
       protected string Space(int count)
        {
            // Returns count spaces. A count of 0 gives "", and a negative count throws from
            // PadLeft.
            string str_space = string.Empty;
            return str_space.PadLeft(count);
        }
        #endregion
    }
}
