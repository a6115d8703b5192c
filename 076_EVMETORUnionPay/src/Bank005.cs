/*
 * Drives a card terminal through a native library by filling one fixed-layout MIS_POS_STR struct
 * and passing it, with an empty struct for the reply, to Mis_Pos_Trade. Request maps each
 * TransType to a one-letter code. CallMeth turns that letter into the terminal's numeric txn_type
 * and fills the amount, terminal and operator fields; for voids and refunds it first asks the
 * operator through the FrmDR and FrmDate dialogs. After the native call, a retcode of "00" counts
 * as success. For payment, void and refund it then builds a systrace/ref_no/timestamp Memo, which
 * a later refund reads back by splitting on '/'.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Adds no fields of its own: each CallMeth creates new MIS_POS_STR values and a new BankParm,
    /// and the BankName set in the constructor is also the caption passed to both dialogs.
    /// </summary>
    public class Bank005 : BankBase
    {
        // 兴业银行MISPOS v20120425
        [DllImport("TydMisPos.dll")]
        private static extern uint Mis_Pos_Trade(ref MIS_POS_STR str_input,ref MIS_POS_STR str_output);
        /// <summary>
        /// 扩展类结构体
        /// 随成品机传入传出值
        /// 设计这个类与软件语言无关
        /// txn_type 交易类型 len:3 char
        /// pos_client_no终端代码 len:16 char
        /// oper_no 操作员编号 len:16 char
        /// tr_amount 交易金额 len:13 char
        /// systrace POS流水号 len:7 char
        /// ref_no 系统参考号 len:13 char
        /// mis_trade_number MIS厂流水号 len:16 char  
        /// pan 卡号 len:20 char      
        /// track2 2磁迹 len:38 char
        /// track3 3磁迹 len:105 char 
        /// retcode 交易返回值 len:3 char 
        /// retInfo 交易返回信息 len:120 char 
        /// 如果有其他参数需求，请自己添加，
        /// 先判断是否是POS成功应答，如果成功则使用这里面返回的数据再加载其它数据
        /// </summary>    
        // 使用结构体对象作为出入参
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct MIS_POS_STR
        {
            /// <summary>
            /// With Sequential layout and Pack = 1 the fields sit back to back in declaration
            /// order, so the order and every SizeConst must match the native structure, and moving
            /// or resizing one field shifts all that follow. For ByValTStr, SizeConst counts the
            /// terminating null, so at most SizeConst − 1 characters travel, e.g. 2 for txn_type
            /// and 12 for tr_amount.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string txn_type; //交易类型（从厂商收到的参数）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 38)]
            public string track2;   //二磁道数据（返回给厂商）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 105)]
            public string track3;   //三磁道数据（返回给厂商）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string tr_amount;    //交易金额（厂商输入）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string pos_client_no;    //商户收款机号（厂商输入）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string oper_no;  // 操作员号（厂商输入）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string mis_trade_number; //厂商交易流水号（厂商输入）

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string retcode;  //交易返回码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string pan;  //卡号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string txn_date; //交易日期

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string txn_time; //交易时间

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string card_bank_code;   //卡号代码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string trade_bank_code;  //交易行代码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public string bank_name;    //银行名称

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string batch_no; //批次号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string systrace; //POS流水号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string ref_no;   //系统参考号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string auth_no;  //授权号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
            public string pid;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public string reference;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 120)]
            public string retInfo;  //交易返回信息

            /// <summary>
            /// The terminal fills this; on success it becomes output.PrintFile for every
            /// transaction type.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string PrintFilePath;  //打印规则文件的路径  
        }

        /// <summary>
        /// 银行接口：通银达MISPOS(ver:20131031)
        /// 消费/退款/撤销  
        /// </summary>
        public Bank005()
        {
            BankCode="005";
            // This name is reused as the title argument of FrmDR and FrmDate in CallMeth.
            BankName = "通银达MISPOS(ver:20131031)";
        }

        public override BankParm Request(BankParm input)
        {
            // PrintLast and PrintTheTrans share code "P", so both send txn_type 7 and both come
            // back as TransType.PrintLast; any other TransType returns without calling the
            // terminal.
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

        /// <summary>
        /// 公共方法
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR inPOSSTR = new MIS_POS_STR();
            MIS_POS_STR outParm = new MIS_POS_STR();
            string strResult = string.Empty;
            // Response stays 0 on every early return and on a non-"00" reply; only the success
            // branches set it to 1.
            output.Response = 0;

            string ls_amount = string.Empty;
            // Pads PosID to 15 characters with Space, leaving the 16th byte of the field for the
            // null. An ID longer than 15 characters gives a negative count, which string.PadLeft
            // rejects with ArgumentOutOfRangeException, so IDs are limited to 15 characters; the
            // same holds for OperID below.
            string ls_pos_client_no = input.PosID.Trim() + Space(15 - input.PosID.Trim().Length);
            string ls_oper_no = input.OperID.Trim() + Space(15 - input.OperID.Trim().Length);
            inPOSSTR.pos_client_no = ls_pos_client_no;
            inPOSSTR.oper_no = ls_oper_no;
            // A relative path, so it resolves against the process's current directory; the file is
            // deleted just before the native call.
            string inifile = "print.txt";
            //生成小票号,商户传来参数中(POSID+操作员号+小票号),商户应该确保该三项参数的唯一性
            string ls_mis_trade_number = DateTime.Now.Year.ToString()
                + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_mis_trade_number = ls_mis_trade_number + DateTime.Now.Hour.ToString().PadLeft(2, '0') 
                + DateTime.Now.Minute.ToString().PadLeft(2,'0') + DateTime.Now.Second.ToString().PadLeft(2,'0');
            //为输送过来的小票号补0
            string ls_format_mis_trade_number = "".PadRight(12, '0');
            // Translates the internal letter into the terminal's txn_type: A→1, C→2, D or R→3 or 4
            // by operator choice, I→5, 0→6, P→7.
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // The amount in cents, zero-padded to 12 digits: 12.34 becomes 1234 and then
                    // "000000001234". Convert.ToInt32 rounds a fractional cent to the nearest
                    // integer, ties to even, and throws OverflowException above Int32.MaxValue
                    // cents.
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    inPOSSTR.txn_type = "2";
                    inPOSSTR.tr_amount = ls_amount;
                    inPOSSTR.pos_client_no = ls_pos_client_no;
                    inPOSSTR.oper_no = ls_oper_no;
                    break;
                case "D":
                case "R":
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Both void and refund arrive here, and the operator's choice in FrmDR decides
                    // which one is sent, whichever of the two TransTypes the caller asked for.
                    FrmDR trans = new FrmDR(BankName);
                    trans.ShowDialog();
                    bool isCancel = trans.Result == TransType.Cancel;
                    trans.Dispose();
                    if (isCancel)
                    {
                        output.TransType = TransType.Cancel;
                        inPOSSTR.txn_type = "3";
                        // The void identifies the original sale by its POS trace number, which the
                        // success branch below stores in ReferenceNo.
                        inPOSSTR.systrace = input.ReferenceNo;
                        inPOSSTR.tr_amount = ls_amount;
                    }
                    else
                    {
                        output.TransType = TransType.Return;
                        inPOSSTR.txn_type = "4";
                        // Memo is expected in the systrace/ref_no/timestamp shape this method
                        // writes on success. Element 1 is the reference number sent to the
                        // terminal, and the optional element 2 seeds the original-date dialog.
                        // With fewer than two parts the refund is refused before any dialog or
                        // terminal call.
                        string[] refer = input.Memo.Split(new char[] { '/' });
                        if (refer.Length < 2)
                        {
                            output.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return output;
                        }
                        DateTime oldDate;
                        // An unparsable third element falls back to today, and a memo with exactly
                        // two parts uses input.OperDate. Either way the operator can change the
                        // date in FrmDate, and its Result is what gets sent.
                        if (refer.Length > 2)
                        {
                            if (!DateTime.TryParse(refer[2], out oldDate))
                            {
                                oldDate = DateTime.Now;
                            }
                        }
                        else
                        {
                            oldDate = input.OperDate;
                        }
                        FrmDate wui = new FrmDate(BankName, oldDate);
                        wui.ShowDialog();
                        oldDate = wui.Result;
                        wui.Dispose();
                        // Only month and day go out, as MMDD, each given a leading zero when it
                        // has a single digit.
                        inPOSSTR.txn_date = oldDate.Month.ToString().PadLeft(2, '0') + oldDate.Day.ToString().PadLeft(2, '0');
                        inPOSSTR.ref_no = refer[1].ToString();
                        inPOSSTR.tr_amount = ls_amount;
                    }
                    break;
                case "I":
                    output.TransType = TransType.Query;
                    inPOSSTR.txn_type = "5";
                    break;
                case "0":
                    output.TransType = TransType.Settle;
                    inPOSSTR.txn_type = "6";
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                    inPOSSTR.txn_type = "7";
                    inPOSSTR.systrace = input.ReferenceNo;
                    break;
                case "A":
                    output.TransType = TransType.SignIn;
                    inPOSSTR.txn_type = "1";
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            try
            {
                if (System.IO.File.Exists(inifile))
                {
                    System.IO.File.Delete(inifile);
                }

                uint lu_result = 0;
                // The native call fills outParm; success is judged from outParm.retcode rather
                // than from the returned value.
                lu_result = Mis_Pos_Trade(ref inPOSSTR, ref outParm);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            string picp = outParm.retcode.ToString();
            // Exactly "00" means success; ByValTStr drops the terminating null, so a two-character
            // code compares directly.
            if (picp == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType =="R")
                {
                    string pan = outParm.pan.ToString();			  //卡号
                    // The amount is read back from the request struct, not from outParm, so the
                    // result repeats what was sent: "000000001234" divides to 12.34. A blank value
                    // becomes twelve zeros and so an amount of 0.
                    string tr_amout = inPOSSTR.tr_amount.ToString();      // 交易金额
                    if(tr_amout.Trim() == "")               // 此接口，若是撤消，退货，则返回的金额为空，因此用输入的金额
                    {
                        tr_amout = "000000000000";
                    }
                    string ref_no = outParm.ref_no.ToString();		// 参考号
                    string systrace = outParm.systrace.ToString();    // 流水号
                    decimal o_amount = 0;
                    o_amount = Math.Round(Convert.ToDecimal(tr_amout) / 100, 2); 	// 取出交易金额 
                    // Builds the Memo that a later refund splits on '/': trace number, reference
                    // number, then the local time as yyyy-MM-dd HH:mm:ss. Element 1 is what the
                    // refund branch sends as ref_no.
                    string memo = systrace + '/' + ref_no + '/'
                        + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    output.Response = 1;
                    output.CardNo = pan;			  //卡号
                    output.Amount = o_amount;
                    output.ReferenceNo = systrace;
                    output.PrintFile = outParm.PrintFilePath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = memo;
                    output.MessageText = "";
                }
                else
                {
                    // Sign-in, query, settlement and reprint succeed with no card, amount or
                    // reference data; only the receipt path and the operator are carried over.
                    output.Response = 1;
                    output.CardNo = "";			  //卡号
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = outParm.PrintFilePath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                // retInfo is trimmed of padding and treated as empty when the marshaler left it
                // null.
                output.MessageText = "交易失败 代码: " + picp
                    + " 原因："+(outParm.retInfo==null?"":outParm.retInfo.Trim());
            }
            return output;
        }

        /// <summary>
        /// 右补空
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces; callers append the result to the right of an ID.
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }
    }
}
