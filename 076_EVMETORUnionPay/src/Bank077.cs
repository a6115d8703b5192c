/*
 * Drives a card-payment terminal through the native bankall function in posinf.dll. Request turns
 * the POS transaction type into a one-letter code. CallMeth then builds a fixed-width text
 * request, calls bankall and parses the fixed-position reply into a BankParm. Pay, query, sign-in,
 * settle and print first ask the cashier through FrmBankchoose064 which payment route to use,
 * while cancel and return recover the route from the last two characters of the earlier
 * transaction's Memo. A successful pay stores "reference/value/cardType" in Memo, and later cancel
 * or return calls split that same string, so both formats must stay in step.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank077 : BankBase
    {
        /// <summary>
        /// The native function reads the request from the first buffer and writes its reply into
        /// the second; CallMeth ignores the returned uint and judges success only from the reply
        /// text.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll", EntryPoint = "bankall")]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);



        public Bank077()
        {
            BankCode = "077";
            BankName = "银联商务MISPOS(ver:16.03.15)";
        }

        #region implement

        /// <summary>
        /// Maps each supported TransType to the letter CallMeth switches on; PrintLast and
        /// PrintTheTrans both become "P", and any other type returns a BankParm carrying only a
        /// message, with Response left at its default.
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
                    {
                        return CallMeth(input, "I");
                    }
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
        /// Response stays 0 on every failure path (dialog left without a choice, unknown letter,
        /// empty reply, reply not starting with "00") and becomes 1 only on a "00" reply;
        /// exceptions from the native call or the file operations reach the caller.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm a = new BankParm();
            MIS_POS_STR m = new MIS_POS_STR();
            string ref_no = string.Empty; //参考号 
            a.Response = 0;        //交易返回码 
            string amount = string.Empty;        //交易返回码 


            // Left-justifies the trimmed IDs into 8-character slots; an ID longer than 8
            // characters after trimming gives Space a negative count, and PadLeft then throws
            // ArgumentOutOfRangeException.
            string pos_client_no = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string oper_no = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            m.pos_client_no = pos_client_no;
            m.oper_no = oper_no;
            string Printfile = @"c:\gmc\bank\receipt.txt";

            //发送交易上送数据日期
            string fs_date;
            fs_date = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0')
            + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

            //发送交易上送数据 
            String fs_reqdata = "";
            String fs_resdata = Space(1024);

            // Prefilling with 1024 spaces gives the StringBuilder at least that capacity, which
            // interop uses as the size of the buffer bankall writes its reply into.
            StringBuilder ls_outstr = new StringBuilder(); ls_outstr.Append(fs_resdata);
            string random = "";
            Random rd = new Random();
            // Fills the 3-character slot that follows the trade-number slot; Next(9) returns 0 to
            // 8, so each digit lies in that range.
            while (random.Length < 3)
            {
                random += rd.Next(9).ToString();
            }

            string CardType = "11";
            string MISorderNo = "";
            if (ls_transType == "D" || ls_transType == "R")
            {
                // Cancel and return reuse the route stored at the end of the original Memo, e.g.
                // "123456/000000000001/02" gives "02".
                CardType = GetLastStr(input.Memo, 2);
            }
            else
            {
                // The dialog is modal, so bankNo is read only after the cashier closes it; a null
                // or empty choice aborts with Response 0 before any request is built.
                dotNetPOS.FrmBankchoose064 FrmBankchoose064 = new dotNetPOS.FrmBankchoose064();

                FrmBankchoose064.ShowDialog();
                string bankNo = FrmBankchoose064.bankNo;
                FrmBankchoose064.Dispose();
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return a;
                }

                // "银行卡01" selects route "00"; a choice starting with "POS" must contain "/", and
                // its second part becomes MISorderNo, e.g. "POS/12345" gives "12345"; a choice
                // shorter than three characters makes Substring throw.
                if (bankNo == "银行卡01")
                {
                    CardType = "00";
                }
                else if (bankNo.Substring(0, 3) == "POS")
                {
                    // Route "02" also switches the receipt path, and the try block applies the
                    // same path again before deleting the old file.
                    CardType = "02";
                    Printfile = @"c:\gmc\noPosBtoC\receipt.txt";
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
                case "C":
                    a.TransType = TransType.Pay;
                    // Sent in cents as 12 zero-padded digits: 12.34 becomes 1234 and then
                    // "000000001234"; Convert.ToInt32 rounds any fraction of a cent and throws
                    // when the value exceeds the Int32 range.
                    amount = (Convert.ToInt32((input.Amount * 100))).ToString().PadLeft(12, '0');
                    m.txn_type = "00";
                    m.tr_amount = amount;

                    //写入发送请求包数据  
                    fs_reqdata = m.pos_client_no + m.oper_no + m.txn_type + m.tr_amount + Space(8) + Space(12) + Space(6) + random + Space(50);

                    // Every request concatenates fixed-width slots in MIS_POS_STR order (client 8,
                    // operator 8, type 2, amount 12, date 8, reference 12, trade number 6, random
                    // 3, tail 50); route "02" fills the tail with the order number padded to 50,
                    // and PadRight does not shorten a longer one.
                    if (CardType == "02")
                    {
                        fs_reqdata = m.pos_client_no + m.oper_no + m.txn_type + m.tr_amount + Space(8) + Space(12) + Space(6) + random + MISorderNo.PadRight(50, ' ');
                    }
                    break;
                case "D"://消费撤销                
                // Cancel and return share this branch; which one is sent depends on the day
                // difference below, not on the letter passed in, and a.TransType is set to match.
                case "R":
                    a.TransType = TransType.Cancel;
                    DateTime VNowTime;     //当前时间  
                    DateTime VBefTime;      //交易时间  
                    TimeSpan VMinus;
                    int Vdays;

                    VNowTime = System.DateTime.Now.Date;
                    VBefTime = input.OperDate.Date;

                    string txn_date = VBefTime.Year.ToString() + VBefTime.Month.ToString().PadLeft(2, '0') + VBefTime.Day.ToString().PadLeft(2, '0');

                    fs_date = VBefTime.Year.ToString() + VBefTime.Month.ToString().PadLeft(2, '0') + VBefTime.Day.ToString().PadLeft(2, '0');
                    string hourstr = VBefTime.Hour.ToString().PadLeft(2, '0');
                    string minutestr = VBefTime.Minute.ToString().PadLeft(2, '0');
                    fs_date = fs_date + hourstr + minutestr + VBefTime.Second.ToString().PadLeft(2, '0');
                    VMinus = VNowTime - VBefTime;
                    Vdays = VMinus.Days;
                    amount = (Convert.ToInt32((input.Amount * 100))).ToString().PadLeft(12, '0');
                    string splitstr = input.Memo;
                    // Both times are midnight values, so Vdays counts calendar days: a sale dated
                    // today gives 0 and is sent as cancel "01", one from yesterday gives 1 and is
                    // sent as return "02"; a future OperDate gives a negative value and also takes
                    // the return branch.
                    if (Vdays >= 0 && Vdays < 1)
                    {
                        a.TransType = TransType.Cancel;
                        m.txn_type = "01";
                        string[] stringResult = splitstr.Split('/'); //参数返回来的分隔符 方便找到参考号  
                        // Both Memo parts come from a previous successful reply, where part 0 is 6
                        // bytes and part 1 is 12 bytes, matching the trade-number and reference
                        // slots without padding; a Memo without "/" makes index 1 throw.
                        m.mis_trade_number = stringResult[0].ToString();
                        m.ref_no = stringResult[1].ToString();
                        m.tr_amount = amount;
                        //写入发送请求包数据  
                        fs_reqdata = m.pos_client_no + m.oper_no + m.txn_type + m.tr_amount + Space(8) + Space(12) + m.mis_trade_number + random +
                              Space(50);
                    }
                    else
                    {
                        a.TransType = TransType.Return;
                        m.txn_type = "02";
                        string[] stringResult1 = splitstr.Split('/'); //参数返回来的分隔符 方便找到参考号
                        m.mis_trade_number = stringResult1[0].ToString();
                        m.ref_no = stringResult1[1].ToString();
                        m.tr_amount = amount;
                        // Return carries the original date and reference in their slots and leaves
                        // the trade-number slot blank.
                        fs_reqdata = m.pos_client_no + m.oper_no + m.txn_type + m.tr_amount + txn_date + m.ref_no + Space(6) + random + Space(50);
                    }
                    break;

                case "I":
                    a.TransType = TransType.Query;
                    m.txn_type = "03";
                    fs_reqdata = m.pos_client_no + m.oper_no + m.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + random + Space(50);
                    break;
                case "0":
                    a.TransType = TransType.Settle;
                    m.txn_type = "06";
                    //写入发送请求包数据  
                    fs_reqdata = m.pos_client_no + m.oper_no + m.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + random + Space(50);
                    break;
                case "P":
                    a.TransType = TransType.PrintLast;
                    m.txn_type = "04";
                    // With a reference number, print puts it in the 6-character trade-number slot,
                    // otherwise that slot stays blank; ReferenceNo must not be null.
                    if (input.ReferenceNo.Length > 0)
                    {
                        m.ref_no = input.ReferenceNo;
                        fs_reqdata = m.pos_client_no + m.oper_no + m.txn_type + Space(12) + Space(8) + Space(12) + m.ref_no + random + Space(50);
                    }
                    else
                    {
                        fs_reqdata = m.pos_client_no + m.oper_no + m.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + random + Space(50);
                    }
                    break;


                case "A":
                    a.TransType = TransType.SignIn;
                    m.txn_type = "05";
                    //写入发送请求包数据  
                    fs_reqdata = m.pos_client_no + m.oper_no + m.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + random + Space(50);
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
                if (CardType == "02")
                {
                    Printfile = @"c:\gmc\noPosBtoC\receipt.txt";
                }
                // Removing the receipt file before the call keeps an earlier transaction's receipt
                // from being returned as this one's PrintFile.
                if (File.Exists(Printfile))
                {
                    File.Delete(Printfile);
                }

                //发送交易到公用模块
                string ls_str_in = CardType + fs_reqdata;
                // The 2-character route code goes in front, so the full request starts with
                // CardType followed by the slots built above.
                StringBuilder inStr = new StringBuilder(ls_str_in);
                bankall(inStr, ls_outstr);

            }
            catch (Exception ee)
            {
                throw ee;
            }

            //取发送输出数据
            fs_resdata = ls_outstr.ToString();
            GLog.WriteLog(fs_resdata.ToString());
            // Only a completely empty reply is rejected here; a reply of blanks continues and
            // fails on its first two characters.
            if (fs_resdata.Length < 1)
            {
                a.MessageText = "返回的长度为0";
                return a;
            }


            //发送返回数据转换   
            #region 200803版
            System.Text.Encoding ange = System.Text.Encoding.GetEncoding("GB2312");
            // The offsets used below are GB2312 byte positions, not character positions, so
            // double-byte text earlier in the reply shifts them; reading 12 bytes at offset 123
            // needs a reply of at least 135 bytes, or GetString throws.
            byte[] abytes = ange.GetBytes(fs_resdata);
            string fs_retcode = ange.GetString(abytes, 0, 2);

            //先回写临时日志
            if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
            {
                // Stores the raw reply plus a marker text in returnbank.txt in the application
                // folder, replacing any earlier copy.
                File.Delete(Application.StartupPath + @"\returnbank.txt");
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", fs_resdata + "银联商务MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", fs_resdata + "银联商务MISPOS测试日志");
            }

            if (fs_retcode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Bytes 6 to 25 hold the card number; a blank value is replaced by twenty 9s,
                    // so CardNo is never empty on a successful payment.
                    string str = ange.GetString(abytes, 6, 20).Trim();//发送返回卡号
                    if (str.Length == 0) str = "99999999999999999999";//找不到再赋值
                    string ReferenceNo = ange.GetString(abytes, 26, 6);//发送返回参考号 6bit  
                    // Memo becomes "reference/12-byte value/CardType", e.g.
                    // "123456/000000000001/00"; the cancel branch splits it back in that order,
                    // and GetLastStr reads the card type from its last two characters.
                    string memo = ReferenceNo + "/" + ange.GetString(abytes, 123, 12) + "/" + CardType;
                    a.Response = 1;
                    a.CardNo = str;
                    // The amount returned is the requested one and is not read from the reply.
                    a.Amount = input.Amount;
                    a.ReferenceNo = ReferenceNo;
                    a.PrintFile = Printfile;
                    a.OperID = input.OperID;
                    a.OperName = input.OperName;
                    a.Memo = memo;
                    a.MessageText = "";
                }
                else
                {
                    // Successful non-payment calls carry no card, amount or reference, only the
                    // receipt path and operator data.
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
                // On failure the whole raw reply is shown, not just its code.
                a.MessageText = "交易失败，响应信息：" + fs_resdata;
            }

            return a;

            #endregion
        }

        #endregion

        /// <summary>
        /// Returns count spaces; zero gives an empty string, and a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string part = string.Empty.PadLeft(count, ' ');
            return part;
        }

        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer than num:
        /// ("abc/02", 2) gives "02", and ("2", 2) gives "2"; a null str throws.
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
        /// Records the width of each request slot; CallMeth only assigns these fields as strings
        /// and concatenates them, so the widths come from Space, PadLeft and PadRight, not from the
        /// marshalling attributes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string cardtype;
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
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;

        }
    }
}
