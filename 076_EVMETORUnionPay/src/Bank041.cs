/*
 * Drives a native terminal routine through a single pipe-delimited request string and a
 * StringBuilder reply, behind the BankBase Request entry point. CallMeth builds the request as
 * type|amount|cashier|…|reference|pos|, calls Abmcs, logs the reply and copies it to
 * returnbank.txt. It then treats the first two characters as the response code. On "00", pay,
 * cancel and return replies are split on '|' for the card, amount and reference. The reference is
 * returned as "ref/" in Memo, which a later cancel or return reads back.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    public class Bank041 : BankBase
    {
        public Bank041()
        {
            this.BankCode = "041";
            this.BankName = "BMP农行接口(Ver2.11)";
        }


        /// <summary>
        /// The request goes in as an ANSI string, and the native side writes its reply into the
        /// StringBuilder buffer, which is read back with ToString.
        /// </summary>
        [DllImport(@"c:\abc\ChaseInterface.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint Abmcs(string str_input,
            System.Text.StringBuilder asb_output);
        

        public override BankParm Request(BankParm input)
        {
            
            // The mapping is the same as Bank040: both print types go to "P", and any other
            // TransType returns only a MessageText without calling the terminal.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
            
        }

        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm aps_output = new BankParm();
            aps_output.Response = 0;
            String ls_Amount =string.Empty;

            // Padded to 16 characters. A trimmed PosID or OperID longer than 16 makes Space throw
            // before the request is built.
            String ls_MerTel =input.PosID.Trim()+Space(16-input.PosID.Trim().Length);
            String ls_CasTel = input.OperID.Trim() + Space(16 - input.OperID.Trim().Length);

            string ls_filename = @"c:\abc\print.txt";
            string ls_Output = "";//POS返回的结果
            string ls_Input = "";


            // The StringBuilder starts out holding Util.Space(1024), which sizes the writable
            // buffer the native call fills.
            String asb_output = Util.Space(1024);
            System.Text.StringBuilder obj_output = new System.Text.StringBuilder();
            obj_output.Append(asb_output);







            switch (ls_transType)
            {
                case "C":   //消费

                    aps_output.TransType = TransType.Pay;

                    String ls_Amount_0 = Convert.ToInt32(input.Amount*100).ToString();

                    ls_Amount = ls_Amount_0.ToString().PadLeft(12, '0');//左补零
                    // The fields are type "0", the 12-digit amount in cents, the cashier, two
                    // empty fields and the POS number; for example, 12.34 is sent as
                    // "000000001234".
                    ls_Input = "0|" + ls_Amount + "|" + ls_CasTel + "|||" + ls_MerTel + "|";
                    break;
                case "D":
                case "R":
                    aps_output.TransType = TransType.Cancel;
                    DateTime ld_Now = DateTime.Now.Date;
                    DateTime ld_Date = input.OperDate.Date;
                    String ls_time = DateTime.Now.Year.ToString()+DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');//

                    ls_time += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                    int ll_Days = (ld_Now - ld_Date).Days;
                    // Memo is split on '/', and the first part is the reference this class stored
                    // after the original sale.
                    string[] vals = input.Memo.Split('/');//这个返还给调用者的，存入数据库用/隔开
                    if (vals.Length >= 1)
                    {
                        string ilsPoscode = vals[0];                           //原交易参考号，判定退货或撤销

                        ls_Amount = Convert.ToInt32(input.Amount*100).ToString().PadLeft(12, '0');//左补零
                        // A sale dated today is sent as "5" and reported as Cancel. Any other day
                        // difference, including a future date, is sent as "4" and reported as
                        // Return.
                        if (ll_Days >= 0 && ll_Days < 1)
                         {
                            aps_output.TransType = TransType.Cancel;        //定义交易类型-撤销
                            ls_Input = "5|" + ls_Amount + "|" + ls_CasTel + "||" + ilsPoscode + "|" + ls_MerTel + "|";                 //交易类型 交易金额 操作员 原参考号 POS号
                        }
                        else
                        {
                            aps_output.TransType = TransType.Return;         //定义交易类型-退货
                            ls_Input = "4|" + ls_Amount + "|" + ls_CasTel+ "||" + ilsPoscode + "|" + ls_MerTel + "|";
                        }
                    }
                    else
                    {
                        aps_output.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return aps_output;
                    }
                    break;
                case "I":   //查询
                    aps_output.TransType = TransType.Query;
                    // Non-amount requests send twelve zeros as the amount.
                    ls_Amount = Convert.ToString(0 * 100).PadLeft(12,'0');//左补零
                    ls_Input = "7|" + ls_Amount + "|"+ls_CasTel+"|||" + ls_MerTel + "|";
                    break;
                case "P":   //打印
                    aps_output.TransType = TransType.PrintLast;
                    ls_Amount = Convert.ToString(0 * 100).PadLeft(12, '0');//左补零
                    // With a ReferenceNo, request "8" sends that reference with an empty amount;
                    // otherwise "D" is sent with the zero amount.
                    if (input.ReferenceNo.Length > 0)
                    {
                        ls_Input = "8||" + ls_CasTel + "||" + input.ReferenceNo + "|" + ls_MerTel + "|";
                    }
                    else
                    {
                        ls_Input = "D|" + ls_Amount + "|" + ls_CasTel + "|||" + ls_MerTel + "|";   //D打印交易
                    }
                    break;
                case "A":	//签到
                    aps_output.TransType = TransType.SignIn;
                    
                    ls_Amount = Convert.ToString(0 * 100).PadLeft(12, '0');//左补零
                    ls_Input = "L|" + ls_Amount + "|" + ls_CasTel + "|||" + ls_MerTel + "|";
                    break;
                case "0":   //统计
                    aps_output.TransType = TransType.Settle;
                    
                    ls_Amount = Convert.ToString(0 * 100).PadLeft(12, '0');//左补零
                    // Settlement leaves the amount field empty.
                    ls_Input = "9||" + ls_CasTel + "|||" + ls_MerTel + "|";
                    break;
                
                default:    //不支持的交易
                    aps_output.MessageText = "没有此交易类型";
                    return aps_output;
            }



            //  调用POS主程序
            try
            {

                // The old slip file is removed so that PrintFile does not point at an earlier
                // transaction's output.
                if (System.IO.File.Exists(ls_filename))
                    System.IO.File.Delete(ls_filename);

                Abmcs(ls_Input, obj_output);
                 ls_Output = obj_output.ToString();
               GLog.WriteLog(ls_Output.ToString());
                //将交易的返回结果写到运行目录下returnbank.txt文件中
                try
                {
                if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt"))
                {
                    System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt");  //如果文件存在则就删除，然后再添加
                    System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", ls_Output + "MISPOS测试日志");
                }
                else
                {
                    System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", ls_Output + "MISPOS测试日志");
                }
                }
                catch (Exception logEx)
                {
                    GLog.WriteLog(logEx.Message);
                }

            }
            catch (Exception apex1)
            {
                String ls_msg = "连接银联pos失败:" + apex1.Message;

                aps_output.MessageText = ls_msg;
                return aps_output;
            }
            if (ls_Output.Length < 1)
            {
                aps_output.MessageText = "返回的长度为0";
                return aps_output;
            }

            // The reply is encoded to GB2312 bytes and the first two bytes are decoded as the
            // response code.
            Encoding MyEncoding = Encoding.GetEncoding("GB2312");
            byte[] bytes0 = MyEncoding.GetBytes(ls_Output);
            String ll_bank = MyEncoding.GetString(bytes0, 0, 2);

            if (ll_bank == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")//消费撤销退货交易，取出以下数据
                {
                    // On success the reply fields are positional: index 2 is the card number, 3
                    // the amount in cents and 4 the reference.
                    string[] vals = ls_Output.Split('|');  //按分割符|分割 

                    string ls_rType = vals[0];

                    string ls_rCardNo = vals[2];
                    string ls_rAmount = vals[3];
                    string ls_rRef = vals[4];
                    string ls_rMle = vals[8];

                    // The trailing '/' keeps the Memo format shared with Bank040, and this
                    // reference becomes the first part at the split above.
                    string ls_Memo = ls_rRef + "/";
                    Decimal ld_Amount = 0;


                    if (ls_rCardNo.Trim().Length == 0)
                    {
                        ls_rCardNo = "99999999999999999999";
                    }

                    // The reply amount is in cents: "000000001234" becomes 12.34.
                    ld_Amount = Math.Round(Convert.ToDecimal(ls_rAmount) / (decimal)100, 2);//发送的时候取整了，接收是也转成浮点余落

                    aps_output.Response = 1;
                    aps_output.CardNo = ls_rCardNo;//卡号
                    aps_output.Amount = ld_Amount;
                    aps_output.ReferenceNo = ls_rRef;//应该是凭证号
                    aps_output.PrintFile = ls_filename;
                    aps_output.OperID = input.OperID;
                    aps_output.OperName = input.OperName;
                    aps_output.Memo = ls_Memo;
                    aps_output.MessageText = "";
                    // OperDate is stamped with the current time so that a later cancel or return
                    // can measure the day difference from it.
                    aps_output.OperDate = DateTime.Now;


                }
                else//其他交易只要取得返回正确的结果码和过程码就返回
                {
                    aps_output.Response = 1;
                    aps_output.CardNo = "";//卡号
                    aps_output.Amount = 0;
                    aps_output.ReferenceNo = "";
                    aps_output.PrintFile = ls_filename;
                    aps_output.OperID = input.OperID;
                    aps_output.OperName = input.OperName;
                    aps_output.Memo = "";
                    aps_output.MessageText = "";

                }

            }
            else
            {
                // Failure reports only the two-character code taken from the start of the reply.
                aps_output.MessageText = "交易失败，响应码：" + ll_bank;
            }


            return aps_output;
        }

        /// <summary>
        /// 返回指定长度的空格
        /// </summary>
        /// <param name="count">指定的长度</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // PadLeft on an empty string yields exactly count spaces, so a negative count throws
            // ArgumentOutOfRangeException.
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }
        
    }
}
