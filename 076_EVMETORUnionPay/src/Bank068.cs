/*
 * Drives a card terminal through the native CreditTransABC function. Request maps each TransType
 * to a one-letter code, and CallMeth builds a fixed-width request, calls the DLL and parses the
 * reply into a BankParm. Every request is 56 characters: 5 for the terminal, 6 for the operator, 1
 * for the type, 12 for the amount, then 32 that vary by code. The reply is cut by character index.
 * Each call deletes the print file first and overwrites returnbank.txt with the raw reply.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank068 : BankBase
    {
        #region //百富接口
        /// <summary>
        /// 输入输出结构
        /// 典型的几条交易请求与返回格式如下：
//1、消费	00					
//发送：POS机号（5）+操作员号（6）+交易类型（1）+交易金额（12）+空（32）
//	00POS机号（5）+操作员号（6）+交易类型（1）+交易金额（12）+凭证号（6）+交易检索参考号（12）	响应码（2）+POS机号（8）+操作员号（8）+交易类型（1）+交易日期（6）+交易时间（6）+交易参考号（12）+批次号（6）+银行卡号（20）+交易金额（12）+保留（6）
//2、撤销
//发送：POS机号（5）+操作员（6）+交易类型（1）+交易金额（12）+凭证号（6）+交易检索参考号（12）+批次号（12）	
//	00POS机号（5）+操作员（6）+交易类型（1）+交易金额（12）+凭证号（6）+交易检索参考号（12）
// 
//3、结算
//交易请求	00
//发送：POS机号（5）+操作员号（6）+交易类型（1）+交易金额（12）+凭证号（6）+空（20）
//	00POS机号（5）+操作员号（6）+交易类型（1）+交易金额（12）+凭证号（6）+保留（20）
//4、签到
//发送：POS机号（5）+操作员号（6）+交易类型（1）+交易金额（12）+凭证号（6）+空（20）
//	00POS机号（5）+操作员号（6）+交易类型（1）+交易金额（12）+凭证号（6）+保留（20）
//
//备注：String.Empty为把该数据域初始化为空格
      /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Fields follow the order in which CallMeth joins them. The struct only holds the
            /// values, because CreditTransABC receives a string built by hand, not the struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public String pos_client_no;        //POS机终端号（只读）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public String oper_no;              //操作员号（只读）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public String txn_type;             //银行卡交易类型（读写）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String tr_amount;            //交易金额；初始化置为全空格（读写）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public String mis_trade_number;     //mis_trade_number 凭证号，POS 系统凭证号赋值，撤销和冲正交易需要录入
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public String code;                 //撤销和冲正交易需要录入
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String txn_date;              //原交易日期 初始化置为全0 （读写）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String ref_no;               //原交易检索参考号（读写）

        }//MIS_POS_STR

        #region Dll函数
        //------------DLL函数声明
        // typedef unsigned int   UINT;
        // UINT WINAPI CreditTransABC(LPSTR ls_str_in,LPSTR ls_str_out);
        [DllImport(@"c:\gmc\softpos.dll")]
        private static extern UInt32 CreditTransABC(String ls_str_in, StringBuilder ls_str_out);
        
        #endregion
        #endregion

        public Bank068()
            : base()
	    {
            BankCode = "068";
            BankName = "SOFTPOS百富";
	    }

        /// <summary>
        /// Query, both print types and Settle all map to 0, which CallMeth handles as settlement
        /// and reports as TransType.Settle. Sign-in uses L.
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
                    return CallMeth(input, "0");
                case TransType.SignIn:
                    return CallMeth(input, "L");
                case TransType.PrintLast:
                    return CallMeth(input, "0");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "0");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// Response stays 0 unless the reply starts with 00. An unknown code, or an exception from
        /// the delete or the native call, returns early with a message.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR ls_StructIn = new MIS_POS_STR();
            output.Response = 0;
            String TransAmt=String.Empty;
            

            // Terminal and operator IDs are padded to 5 and 6 characters. A longer trimmed ID
            // gives a negative count, and Space then throws ArgumentOutOfRangeException.
            String ls_TERM_ID = input.PosID.Trim() + Space(5-input.PosID.Trim().Length);
            String ls_OPERA_ID = input.OperID.Trim() + Space(6 - input.OperID.Trim().Length);
            ls_StructIn.pos_client_no = ls_TERM_ID;
            ls_StructIn.oper_no = ls_OPERA_ID;
            
            String ls_BACK_STRING_File = @"c:\gmc\toprint.txt";
            String ls_str = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') +
                   DateTime.Now.Day.ToString().PadLeft(2, '0');
            String ls_Serial_Number = ls_str + DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                   DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            String ls_POS_STR = "";
            String ls_IN_STR = Util.Space(1024);
            StringBuilder ls_ret_str = new StringBuilder();
            ls_ret_str.Append(ls_IN_STR);
       
            switch (ls_transType)
            {
                case "C": //消费
                    output.TransType = TransType.Pay; //交易类型 
                    int ls_amt;
                    // The amount is sent in cents, zero-padded: 12.50 gives 000000001250. The
                    // purchase string is 5+6+1+12+32 = 56 characters.
                    ls_amt = Convert.ToInt32(input.Amount * 100);
                    TransAmt = ls_amt.ToString().PadLeft(12, '0');
                    ls_StructIn.txn_type = "C";
                    ls_StructIn.tr_amount = TransAmt;
                    ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                                 ls_StructIn.tr_amount + Space(32);
                    break;
                case "D": //撤销

                case "R": //退货
                    {
                        output.TransType = TransType.Cancel; //交易类型
                        DateTime TEdate = DateTime.Now.Date;
                        DateTime OPDate = input.OperDate.Date;
                    
                    ls_Serial_Number = OPDate.Year.ToString() + OPDate.Month.ToString().PadLeft(2, '0') +
                                  OPDate.Day.ToString().PadLeft(2, '0') + OPDate.Hour.ToString().PadLeft(2, '0') +
                                  OPDate.Minute.ToString().PadLeft(2, '0') + OPDate.Second.ToString().PadLeft(2, '0');
                    // Whole days since the original date. A count of 0 means the same day, and the
                    // trade number from Memo is sent. Any other count, including a negative one
                    // from a future date, sends the reference instead.
                    int isCanceled = (TEdate - OPDate).Days;

                    int ls_amt1;
                    ls_amt1 = Convert.ToInt32(input.Amount * 100);
                    TransAmt = ls_amt1.ToString().PadLeft(12, '0');
                    // Memo is split before the branch. A Memo without '/' still works on the
                    // same-day path, but makes array[1] throw on the other path.
                    string[] array = input.Memo.Split(new Char[] { '/' });//传入的参数memo包含凭证号和客户检索参考号
                    if (isCanceled >= 0 && isCanceled < 1)  //当天交易撤销
                    {
                        output.TransType = TransType.Cancel; //交易类型 撤销
                        ls_StructIn.txn_type = "D";
                        ls_StructIn.mis_trade_number = array[0].ToString(); //POS大签号mis_trade_number
                        ls_StructIn.tr_amount = TransAmt;//交易金额
                        // The total is 5+6+1+12+6+26 = 56 when the trade number is six characters.
                        ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                             ls_StructIn.tr_amount  + ls_StructIn.mis_trade_number + Space(26);
                    }
                    else
                    {
                       
                        output.TransType = TransType.Return; //交易类型 退货
                        // Both branches send type D. This one differs by a zero trade number and
                        // the reference in the last 12 characters: 5+6+1+12+6+14+12 = 56.
                        ls_StructIn.txn_type = "D";

                        ls_StructIn.mis_trade_number = "000000";
                        ls_StructIn.ref_no = array[1].ToString(); //原交易检索参考号

                        ls_StructIn.tr_amount = TransAmt;//交易金额
                        ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                                ls_StructIn.tr_amount  + ls_StructIn.mis_trade_number + Space(14) + ls_StructIn.ref_no;
                    }
                    } 
                    break;

                case "0": //结算
                    output.TransType = TransType.Settle;
                    ls_StructIn.txn_type = "0";
                    // Settlement and sign-in send a zero amount and a zero trade number, followed
                    // by 26 spaces.
                    ls_StructIn.tr_amount = "000000000000";
                    ls_StructIn.mis_trade_number = "000000";
                    ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                            ls_StructIn.tr_amount + ls_StructIn.mis_trade_number + Space(26);
                    break;

                case "L": //签到
                    output.TransType = TransType.SignIn;
                    ls_StructIn.txn_type = "L";
                    ls_StructIn.tr_amount = "000000000000"; 
                    ls_StructIn.mis_trade_number = "000000"; 
                    ls_POS_STR = ls_StructIn.pos_client_no + ls_StructIn.oper_no + ls_StructIn.txn_type +
                            ls_StructIn.tr_amount + ls_StructIn.mis_trade_number + Space(26); 
                    break;                

                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
           
            try
            {
                ls_IN_STR = ""; //输入数据
                // Deleting the old print file first keeps a file from an earlier transaction from
                // being returned as PrintFile.
                if (System.IO.File.Exists(ls_BACK_STRING_File))
                {
                    System.IO.File.Delete(ls_BACK_STRING_File);
                }
                CreditTransABC(ls_POS_STR,  ls_ret_str);//调用softpos.dll
            }
            catch (Exception e)
            {
                // Failures from the delete or the native call, such as a missing DLL, come back as
                // a message with Response 0 instead of propagating.
                String ls_Error_Info ="连接银联pos失败:"+e.Message;
                output.MessageText = ls_Error_Info;
                return output;
            }


            ls_IN_STR = ls_ret_str.ToString();
            // The raw reply plus a marker text overwrites returnbank.txt in the startup folder
            // before the response code is checked.
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
          {
              System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                                       System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_IN_STR + "SOFTPOS测试日志");
          }
          else
          {
              System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_IN_STR + "SOFTPOS测试日志");
          }
            ls_IN_STR = ls_ret_str.ToString();
            // No length check comes before this line, so a reply shorter than two characters makes
            // Substring throw.
            String pos_res_code = ls_IN_STR.Substring(0,2); //2
	        if (pos_res_code == "00") //交易成功
			{
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")//返回银行卡号 交易金额 检索参考号
                {
                    // These indexes count characters. Characters 2–20 hold the card number, and
                    // twenty nines are substituted when it is blank. Characters 34–39 hold the
                    // reference and 40–51 the batch number. A reply under 52 characters throws.
                    String ls_sExpireDate = ls_IN_STR.Substring(2, 19).Trim();
                    if (ls_sExpireDate.Trim().Length==0)
                    { ls_sExpireDate = "99999999999999999999";}//20
                    String ls_CustReferNo = ls_IN_STR.Substring(34, 6);//6
                    String ls_BatchNo = ls_IN_STR.Substring(40, 12);//12
                    // Memo is returned as reference/batch, and the next cancel or return splits it
                    // on '/'.
                    String returnMemo = ls_CustReferNo+"/"+ ls_BatchNo;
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
                // On failure only the two-character code is reported, not the rest of the reply.
                output.MessageText = "交易失败，响应码：" + pos_res_code;
            }

            return output;
        }

        /// <summary>
        /// Returns count spaces by padding an empty string, and a negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected String Space(int count)
        {
            String space = String.Empty;
            return space.PadLeft(count, ' ');
        }
    }
}
