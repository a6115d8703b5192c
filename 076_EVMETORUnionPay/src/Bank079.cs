/*
 * Drives a card terminal through a MenuApp export loaded from two DLLs in different folders.
 * MenuApp1 serves the "01" route and settlement, and MenuApp serves every other call. Request maps
 * the transaction type to a letter. CallMeth builds a fixed-width request, deletes the old receipt
 * file, calls the selected entry point and parses the reply by character position into a BankParm.
 * Only pay asks the cashier for a route; cancel and return take it from the end of the earlier
 * Memo, and every other type keeps "11".
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

// 南京瑞康接口
namespace EVMETOR.UnionPay
{
    public class Bank079 : BankBase
    {
        /// <summary>
        /// Both imports bind the same export name from different DLL paths; CallMeth picks one per
        /// call and ignores the returned value.
        /// </summary>
        [DllImport(@"c:\ricom\trans.dll", EntryPoint = "MenuApp")]
        private static extern uint MenuApp(StringBuilder ls_str_in, StringBuilder ls_str_out);

        [DllImport(@"c:\ricom_icbc\trans.dll", EntryPoint = "MenuApp")]
        private static extern uint MenuApp1(StringBuilder ls_str_in, StringBuilder ls_str_out);


        public Bank079()
        {
            BankCode = "079";
            BankName = "南京瑞康(Ver1.0.4)";
        }




        /// <summary>
        /// PrintLast and PrintTheTrans both become "P"; unsupported types get only a message, with
        /// Response left at its default.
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
        /// Response becomes 1 only when the reply starts with "00"; every other path, including a
        /// dialog left without a choice, leaves it 0, and exceptions from the native call or the
        /// file work reach the caller.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm a = new BankParm();
            MIS_POS_STR m = new MIS_POS_STR();
            string ref_no = string.Empty; //参考号 
            a.Response = 0;        //交易返回码 
            string amount = string.Empty;        //交易返回码 

            // PosID and OperID are padded to 8 characters and FlowNo to 16; a longer trimmed value
            // gives Space a negative count, which throws.
            string pos_client_no = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string oper_no = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string flow_no = input.FlowNo.Trim() + Space(16 - input.FlowNo.Trim().Length);

            m.pos_client_no = pos_client_no;
            m.oper_no = oper_no;
            string Printfile = @"c:\ricom\toprint.txt";

            //发送交易上送数据日期
            string fs_date;
            fs_date = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0')
            + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');


            //发送交易上送数据 
            String fs_reqdata = "";
            String fs_resdata = Space(1048);

            // The 1048 spaces set the capacity of the buffer the entry point writes its reply
            // into.
            StringBuilder ls_outstr = new StringBuilder(); ls_outstr.Append(fs_resdata);


            string CardType = "11";
            string MISorderNo = "";
            if (ls_transType == "D" || ls_transType == "R")
            {
                CardType = GetLastStr(input.Memo, 2);
            }
            else if (ls_transType == "C")
            {
                // The dialog appears only for pay; query, settle, print and sign-in keep CardType
                // "11", and settle is routed by its own letter instead.
                dotNetPOS.FrmBankchoose064 FrmBankchoose064 = new dotNetPOS.FrmBankchoose064();

                FrmBankchoose064.ShowDialog();
                string bankNo = FrmBankchoose064.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return a;
                }

                if (bankNo == "银行卡01")
                {
                    CardType = "00";
                }
                else if (bankNo.Substring(0, 3) == "POS")
                {
                    // The "POS" choice selects route "01" and the second folder's receipt file;
                    // the second "/"-separated part of the choice becomes MISorderNo.
                    CardType = "01";
                    Printfile = @"c:\ricom_icbc\toprint.txt";
                    string[] temp = bankNo.Split('/');
                    MISorderNo = temp[1];
                }
                else
                {
                    CardType = "11";
                }
            }

            switch (ls_transType)
            {
                // Slot order here is type 2, amount 12, client 8, operator 8, flow number 16, a
                // zero-filled block, then two 35-character tails.
                case "C":
                    a.TransType = TransType.Pay;
                    // Cents as 12 zero-padded digits, e.g. 12.34 becomes "000000001234";
                    // Convert.ToInt32 rounds any fraction and throws when the value exceeds the
                    // Int32 range.
                    amount = (Convert.ToInt32((input.Amount * 100))).ToString().PadLeft(12, '0');
                    m.txn_type = "05";
                    m.tr_amount = amount;
                    m.mis_trade_number = "000000"; //接口要求，固定为6个0

                    // Route "01" replaces type "05" with "25" and puts the order number,
                    // space-padded to 35, in the first tail.
                    if (CardType == "01")
                    {
                        m.txn_type = "25";
                        //写入发送请求包数据  
                        fs_reqdata = m.txn_type + m.tr_amount + m.pos_client_no + m.oper_no + flow_no + "0000000000000000000000000000000000000000000000000" + MISorderNo.PadRight(35, ' ')
                            + Space(35);
                    }
                    else
                    {
                        //写入发送请求包数据  
                        fs_reqdata = m.txn_type + m.tr_amount + m.pos_client_no + m.oper_no + flow_no + "0000000000000000000000000000000000000000000000000" + Space(35) + Space(35);
                    }

                    break;
                case "D"://消费撤销
                case "R":
                    a.TransType = TransType.Cancel;
                    DateTime VNowTime;     //当前时间  
                    DateTime VBefTime;      //交易时间  
                    TimeSpan VMinus;
                    int Vdays;

                    VNowTime = System.DateTime.Now.Date;
                    VBefTime = input.OperDate.Date;
                    string txn_date = VBefTime.ToString("YYYYMMDD");
                    fs_date = VBefTime.Year.ToString() + VBefTime.Month.ToString().PadLeft(2, '0') + VBefTime.Day.ToString().PadLeft(2, '0');
                    fs_date = fs_date + VBefTime.Hour.ToString().PadLeft(2, '0') + VBefTime.Minute.ToString().PadLeft(2, '0') + VBefTime.Second.ToString().PadLeft(2, '0');
                    VMinus = VNowTime - VBefTime;
                    Vdays = VMinus.Days;
                    amount = (Convert.ToInt32((input.Amount * 100))).ToString().PadLeft(12, '0');
                    //回写数据
                    string[] stringResult = input.Memo.Split('/'); //参数返回来的分隔符 方便找到参考号
                    // Part 1 of the earlier Memo is the reference saved from a successful reply; a
                    // Memo without "/" makes this index throw.
                    string POSOrderNo = stringResult[1].ToString();

                    // Both dates are midnight values, so Vdays 0 means the same calendar day and
                    // sends cancel "07"; any other difference, negative included, sends return
                    // "08".
                    if (Vdays >= 0 && Vdays < 1)
                    {
                        a.TransType = TransType.Cancel;
                        // Cancel puts the reference, zero-padded to 12, ahead of a shorter zero
                        // run; cancel and return both repeat it space-padded to 35 in the last
                        // tail.
                        m.txn_type = "07";
                        //写入发送请求包数据  
                        fs_reqdata = m.txn_type + amount + m.pos_client_no + m.oper_no + flow_no + POSOrderNo.PadLeft(12, '0') +
                              "0000000000000000000000000000000000000" + Space(35) + POSOrderNo.PadRight(35, ' ');
                    }
                    else
                    {
                        a.TransType = TransType.Return;
                        m.txn_type = "08";
                        //写入发送请求包数据  
                        fs_reqdata = m.txn_type + amount + m.pos_client_no + m.oper_no + flow_no + "0000000000000000000000000000000000000000000000000" + Space(35) + POSOrderNo.PadRight(35, ' ');
                    }
                    break;

                case "I":
                    a.TransType = TransType.Query;
                    // Query, settle, print and sign-in send a zero amount and a blank flow number;
                    // settle, print and sign-in build the same "ff" packet, and only settle
                    // differs, by going to MenuApp1.
                    m.txn_type = "06";
                    //写入发送请求包数据  
                    fs_reqdata = m.txn_type + "000000000000" + m.pos_client_no + m.oper_no + Space(16) + "0000000000000000000000000000000000000000000000000" + Space(35) + Space(35);
                    break;
                case "0":
                    a.TransType = TransType.Settle;
                    //写入发送请求包数据  
                    m.txn_type = "ff";
                    fs_reqdata = m.txn_type + "000000000000" + m.pos_client_no + m.oper_no + Space(16) + "0000000000000000000000000000000000000000000000000" + Space(35) + Space(35);
                    break;
                case "P":
                    a.TransType = TransType.PrintLast;
                    m.txn_type = "ff";
                    //写入发送请求包数据  
                    fs_reqdata = m.txn_type + "000000000000" + m.pos_client_no + m.oper_no + Space(16) + "0000000000000000000000000000000000000000000000000" + Space(35) + Space(35);
                    break;

                case "A":
                    a.TransType = TransType.SignIn;
                    m.txn_type = "ff";
                    //写入发送请求包数据  
                    fs_reqdata = m.txn_type + "000000000000" + m.pos_client_no + m.oper_no + Space(16) + "0000000000000000000000000000000000000000000000000" + Space(35) + Space(35);
                    break;
                default:
                    a.MessageText = "没有此交易类型";
                    return a;
            }

            try

            {
                //清空日志
                fs_resdata = "";
                //判断文件是否存在，存在则删除
                if (CardType == "01" || ls_transType == "0")
                {
                    // Route "01" and settlement use the second folder for both the receipt file
                    // and the entry point, so the delete and the call test the same condition.
                    Printfile = @"c:\ricom_icbc\toprint.txt";
                }
                if (File.Exists(Printfile))
                {
                    File.Delete(Printfile);
                }

                //发送交易到公用模块
                StringBuilder inStr = new StringBuilder(fs_reqdata);
                if (CardType == "01" || ls_transType == "0")
                {
                    Printfile = @"c:\ricom_icbc\toprint.txt";
                    MenuApp1(inStr, ls_outstr);
                }
                else
                {
                    MenuApp(inStr, ls_outstr);
                }
            }
            catch (Exception ee)
            {
                throw ee;
            }
            //取发送输出数据
            fs_resdata = ls_outstr.ToString();
            GLog.WriteLog(fs_resdata.ToString());
            // The reply is trimmed before the check, so an all-blank buffer counts as empty; the
            // code then reads the first two characters.
            if (fs_resdata.Trim().Length < 1)
            {
                a.MessageText = "返回的长度为0";
                return a;
            }


            //发送返回数据转换  
            string fs_retcode = fs_resdata.Substring(0, 2);


            // Stores the raw reply plus a marker text in returnbank.txt in the application folder,
            // replacing any earlier copy.
            if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + @"\returnbank.txt");
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", fs_resdata + "MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", fs_resdata + "MISPOS测试日志");

            }

            //转换日志
            if (fs_retcode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Characters 14 to 32 hold the card number and 163 to 212 the reference, so
                    // the reply must be at least 213 characters or Substring throws; a blank card
                    // number becomes nineteen 9s.
                    string str = fs_resdata.Substring(14, 19).Trim();
                    if (str.Length <= 0) str = "9999999999999999999";
                    string ReferenceNo = fs_resdata.Substring(163, 50).Trim(); //发送返回参考号

                    // The amount comes from the request string, not the reply: "000000001234"
                    // gives 1234 / 100 = 12.34.
                    decimal amountD = Math.Round(Convert.ToDecimal(amount) / 100, 2);//发送返回交易金额  

                    //memo存储本次交易记录包含参考号
                    string memo = "111111" + "/" + ReferenceNo + "/" + CardType;

                    // The fixed "111111" in front puts the reference in Memo part 1, where cancel
                    // and return read it back; ReferenceNo itself is left empty.
                    a.Response = 1;
                    a.CardNo = str;
                    a.Amount = amountD;
                    a.ReferenceNo = "";
                    a.PrintFile = Printfile;
                    a.OperID = input.OperID;
                    a.OperName = input.OperName;
                    a.Memo = memo;
                    a.MessageText = "";
                }
                else
                {
                    a.Response = 1;
                    a.CardNo = "";
                    a.Amount = 0;
                    a.ReferenceNo = "";
                    a.PrintFile = Printfile;
                    a.OperID = input.OperID;
                    a.OperName = input.OperName;
                    a.Memo = "";
                    a.MessageText = "";
                }
            }
            else
            {
                // On failure only the two-character code is shown.
                a.MessageText = "交易失败，响应码：" + fs_retcode;
            }

            return a;

        }



        /// <summary>
        /// Returns count spaces; zero gives an empty string, and a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string part = string.Empty.PadLeft(count, ' ');
            return part;
        }

        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer than num,
        /// e.g. ("111111/ref/01", 2) gives "01"; a null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int len = 0;
            if (str.Length > num)
            {
                len = str.Length - num;
                str = str.Substring(len, num);
            }
            return str;

        }


        /// <summary>
        /// Lists slot widths; CallMeth only assigns some of these fields and concatenates them as
        /// strings, so the request widths come from the padding calls.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;

        }
    }
}
