/*
 * Turns BankParm requests into one fixed-width text request for the native CardTrans call, and
 * turns its reply back into a BankParm. Request maps each TransType to a one-letter code. CallMeth
 * builds the request from PosID, OperID, the amount in cents, FlowNo and, for cancel or return,
 * the slash-separated Memo of an earlier payment. The reply's first six characters decide success.
 * The raw reply is logged to returnbank.txt and to a daily banklog file, and card and reference
 * fields are cut from its GB2312 bytes at fixed offsets. A successful payment's Memo holds the
 * four parts that the cancel/return path splits apart again.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using System.IO;
using dotNetPOS;//添加一个工程的引用
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank adapter registered under code "046"; all of its work goes through Request, which passes
    /// a one-letter code to CallMeth.
    /// </summary>
    public class Bank046 : BankBase
    {
        public Bank046()
        {
            base.BankCode = "046";
            base.BankName = "新利POS-RPC银联接口(Ver2.2.7)";
            NeedRefNo = false;
        }

        #region 接口代码
        /// <summary>
        /// The request goes in as a string and the reply is written into the StringBuilder, so the
        /// caller must hand over one with room; CallMeth passes one pre-filled with 1024 spaces.
        /// </summary>
        [DllImport("sldll.dll")]
        static extern int CardTrans(string str_input, StringBuilder str_output);
        #endregion

        /// <summary>
        /// Cancel and Return both reach the same CallMeth branch, where the sale's date rather than
        /// the caller's type decides which one is sent. PrintLast and PrintTheTrans share "P", and
        /// Settle uses the digit "0". Any other type returns a BankParm carrying only an error
        /// message.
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
                default :
                    return new BankParm { MessageText = "没有此接口"};
            }
        }
        #region
        //截取字符串末尾多少位数
        protected string GetLastStr(string str, int num)
        {
            
            // Returns the last num characters: "12345678" with num 4 gives start 4 and "5678". A
            // string no longer than num comes back unchanged, and a null str throws on Length.
            int start=0;
            if (str.Length > num)
            {
               start= str.Length - num;
               str = str.Substring(start, num);
            }
            return str;
        }


        #endregion

        /// <summary>
        /// Builds the request for one transaction code, calls CardTrans, logs the reply and fills
        /// retparm. Every early return leaves Response at the 0 set below; only the success branch
        /// sets it to 1.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm retparm = new BankParm { };
            retparm.Response = 0;
            #region 声明变量
            //精确到分,不足12位右补0
            string amt_tr = string.Empty;
        
            StringBuilder ls_str_out;
            string ls_str_out1;
            //pos 客户号
            string ls_str_cno = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);

            //操作员号
            string ls_str_oper =input.OperID.PadLeft(10, '0');
            

            // Relative receipt path under the startup folder; it is deleted before each call so a
            // receipt from an earlier call is not left behind, and it is returned as PrintFile on
            // success.
            string ls_PrintFile = @"bank\Receipt.txt";

            string ls_refno, ls_str_in, ls_str_out2;
            string ls_str_chcd, ls_other_amt, ls_ic_data, ls_2_data, ls_3_data, ls_szcd;

            string ls_type = "";

            string ls_str_tt = "";

            string ls_str_date = DateTime.Now.Year +DateTime.Now.Month.ToString().PadLeft(2,'0') + DateTime.Now.Day.ToString().PadLeft(2,'0');
            

            string ls_str_time = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft (2,'0')
                                 + DateTime.Now.Second.ToString().PadLeft(2, '0');

            ls_refno = "".PadRight(12, '0');
            ls_str_in = "";
            ls_str_out2 = Util.Space(1024);

            // The reply buffer starts as 1024 spaces, which gives CardTrans that much room to
            // write into.
            ls_str_out = new StringBuilder(Space(1024));

            // Channel code: "01" for ordinary card pay and "02" for the other pay choice; every
            // other path keeps "00". On success it becomes the last part of Memo.
            ls_str_chcd = "00";


            string ls_bankName = "";
            #endregion
            #region 调用接口
            // Each branch sets ls_str_in to a fixed-width record. In order it holds a 2-character
            // type, 12 amount digits, a 6-character slot, PosID trimmed and space-padded to 10,
            // OperID zero-padded on the left to 10 (e.g. "7" → "0000000007"), 29 characters of
            // extra fields, "H", FlowNo padded to 76, and a 256-character tail. Branches that
            // leave fields blank use the same number of spaces, so later offsets stay put; a
            // trimmed PosID over 10 characters makes Space throw.
            switch (ls_transType)
            {
                case "C":
                    retparm.TransType = TransType.Pay;
                    // Amount in cents, left-padded with zeros to 12 digits: 12.34 → 1234 →
                    // "000000001234".
                    amt_tr = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');

                    // The dialog's bankNo is empty when no method was chosen, which ends the call
                    // with a message box and no terminal request.
                    FrmBankchoose029 bankpayp = new FrmBankchoose029();
                    bankpayp.ShowDialog();
                    string bankNo = bankpayp.bankNo;
                    if (string.IsNullOrEmpty(bankNo))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return retparm;
                    }
                    else if (bankNo == "普通支付01")
                    {
                        ls_str_chcd = "01";
                        ls_type = "01";

                        // Ordinary pay leaves the 6-character slot and the 29 extra characters as
                        // spaces. A FlowNo longer than 76 characters is not cut, so it lengthens
                        // the record.
                        ls_str_in = ls_type + amt_tr + Space(6)  + ls_str_cno + ls_str_oper + Space(29) + "H"+ input.FlowNo.PadRight(76, ' ')+Space(256);
                    }
                    else
                    {
                        ls_str_chcd = "02";
                        ls_type = "46";
                        // The choice is split on '/', and its second part goes into the tail after
                        // 37 spaces, right-padded to 219 (37 + 219 = 256, the usual tail length).
                        // A choice with no '/' throws on index 1. The same name becomes the third
                        // part of the success Memo.
                        string[] bankNoTemp = bankNo.Split('/');//['微信', '微信二维码']
                        ls_bankName = bankNoTemp[1];
                        ls_str_in = ls_type + amt_tr + Space(6) + ls_str_cno + ls_str_oper + Space(29)
                                   + "H" + input.FlowNo.PadRight(76, ' ') + Space(37) + ls_bankName.PadRight(219, ' ');
                    }
                    break;
                case "D":
                case "R":
                    // Provisional; it is overwritten at 187 or 220 once the sale date has been
                    // compared.
                    retparm.TransType = TransType.Cancel;
                    DateTime dtNow1 = DateTime.Now.Date;
                    DateTime dtSalebill1 = input.OperDate.Date;
                    // Memo needs more than three '/'-separated parts, matching what a successful
                    // payment writes: [0] the earlier reference number, [1] the value padded as
                    // batch number, and [3] the channel code. Fewer parts end the call with a
                    // message box, and a null Memo throws on Split.
                    string[] memo1 = input.Memo.Split('/');
                    string memo = string.Empty;
                    string ls_str_last_no;
                    string ls_str_bdm;
                    string ls_return_input = string.Empty;
                    
                    if (memo1.Length > 3)
                    {
                        ls_str_last_no = memo1[0].Trim(); //退货
                        ls_str_bdm = memo1[1].Trim();  //旧批次号
                        memo=memo1[2].Trim();   //凭证号 
                         ls_szcd = memo1[3].Trim(); //主题

                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return retparm;
                    }

                    // Channel "02" needs extra refund data typed into a dialog; empty input stops
                    // the call before anything is sent.
                    if(ls_szcd =="02")
                    {
                        FrmBankchooseretinput092 fwx = new FrmBankchooseretinput092();
                        fwx.ShowDialog();
                        ls_return_input = fwx.retinfo;
                        if (string.IsNullOrEmpty(ls_return_input))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return retparm;
                        }
                    }

                    // Pads the earlier number to 6 characters and the batch to 15 with trailing
                    // '0's, e.g. "123" → "123000". Longer values are kept whole and shift later
                    // fields.
                    ls_str_last_no = ls_str_last_no.Trim().PadRight(6, '0');//获取退货小票上的丢失,用于做撤销或退货
                    ls_str_bdm = ls_str_bdm.Trim().PadRight(15, '0');
                    string ls_str_dttm = dtSalebill1.Year.ToString() + dtSalebill1.Month.ToString().PadLeft(2, '0') + dtSalebill1.Day.ToString().PadLeft(2, '0');
                    // Whole days between the sale date and today. 0 means the same day and sends a
                    // cancel; any other value, including a negative one for a future-dated sale,
                    // sends a return. A sale yesterday gives 1 → return.
                    int li_act_num = (dtNow1 - dtSalebill1).Days;

                  
                    amt_tr = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                    if (li_act_num >= 0 && li_act_num < 1)
                    {
                        retparm.TransType = TransType.Cancel;
                        if (ls_szcd == "01")
                        {
                            ls_type = "02";

                          
                          
                            // Same-day card cancel "02": the earlier number fills the 6-character
                            // slot that pay leaves blank.
                            ls_str_in = ls_type.PadRight(2) + amt_tr  + ls_str_last_no + ls_str_cno + ls_str_oper + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                        }
                        else  //微信退款
                        {
                           
                            ls_type = "47";

                           
                            // Channel-"02" refund "47": 55 spaces stand in for the 6-character
                            // slot, PosID, OperID and the 29 extras (6 + 10 + 10 + 29 = 55). The
                            // dialog input fills the 256-character tail, and the same record is
                            // sent for same-day and older sales.
                            ls_str_in = ls_type + amt_tr  + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') + ls_return_input.PadRight(256, ' ');

                            #region 测试日志
                            // Writes the request plus a marker to returnbank_ex.txt in the startup
                            // folder, replacing any earlier copy.
                            if (File.Exists(Application.StartupPath + "\\returnbank_ex.txt"))
                            {
                                File.Delete(Application.StartupPath + "\\returnbank_ex.txt");
                                File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", ls_str_in + "新利测试日志");
                            }
                            else
                            {
                                File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", ls_str_in + "新利测试日志");
                            }
                            #endregion
                        }

                    }
                    else
                    {
                        retparm.TransType = TransType.Return;

                        if (ls_szcd == "01")
                        {
                            ls_type = "09";
                            // Older card return "09": the 29 extra characters become the batch
                            // (15), six spaces and the sale date as yyyyMMdd (8), so the total
                            // stays 29.
                            ls_str_in = ls_type.PadRight(2) + amt_tr + Space(6) + ls_str_cno + ls_str_oper + ls_str_bdm + Space(6) + ls_str_dttm + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                        }
                        else
                        {
                            ls_type = "47";
                            
                            ls_str_in = ls_type + amt_tr + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') + ls_return_input.PadRight(256, ' ');

                            #region 测试日志
                            if (File.Exists(Application.StartupPath + "\\returnbank_ex.txt"))
                            {
                                File.Delete(Application.StartupPath + "\\returnbank_ex.txt");
                                File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", ls_str_in + "新利测试日志");
                            }
                            else
                            {
                                File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", ls_str_in + "新利测试日志");
                            }
                            #endregion
                        }
                    }
                    break;
                case "I":
                    retparm.TransType = TransType.Query;
                    ls_type = "03";
                    // Query "03" sends no amount; 12 spaces take the amount slot.
                    ls_str_in = ls_type.PadRight(2) + Space(12) + Space(6) +  ls_str_cno + ls_str_oper + Space(29)+"H" + input.FlowNo.PadRight(76,' ')+Space(256);
                    break;
                case "0":
                    retparm.TransType = TransType.Settle;
                    // Settle "14" uses the same blank layout as query.
                    ls_type = "14";
                    ls_str_in = ls_type.PadRight(2) + Space(12) + Space(6) + ls_str_cno + ls_str_oper + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                case "P":
                    retparm.TransType = TransType.PrintLast;
                    ls_type = "12";
                    // Reprint needs a 6-character number. An empty one becomes "000000".
                    // Shorter numbers are padded with '0', and a null ReferenceNo throws
                    // on Length.
                    if (input.ReferenceNo.Length <= 0)
                    {
                        input.ReferenceNo = "000000";
                    }
                    // PadLeft followed by Substring keeps exactly six characters: "42" → "000042",
                    // while "1234567" → "123456".
                    ls_str_in = ls_type.PadRight(2) + Space(12) + input.ReferenceNo.PadLeft(6, '0').Substring(0, 6) + ls_str_cno + ls_str_oper + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                case "A":
                    retparm.TransType = TransType.SignIn;
                    ls_type = "00";
                    // Sign-in "00" uses the same blank layout as query.
                    ls_str_in = ls_type.PadRight(2) + Space(12) + Space(6) + ls_str_cno + ls_str_oper + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                default:
                    retparm.MessageText = "没有此交易类型";
                    return retparm;
            }
            #endregion


            try
            {
                ls_str_out2 = "";
                // Path.Combine places the relative receipt path under the startup folder.
                if (File.Exists(Path.Combine(Application.StartupPath, ls_PrintFile)))
                {
                    File.Delete(Path.Combine(Application.StartupPath, ls_PrintFile));
                }
                GLog.WriteLog("请求" + ls_str_in.ToString());
                // The int that CardTrans returns is not examined; success is read only from the
                // reply text.
                CardTrans(ls_str_in, ls_str_out);
                GLog.WriteLog("返回" + ls_str_out.ToString());

            }
            catch (Exception erro)
            {
                throw erro;
            }
            ls_str_out2 = ls_str_out.ToString();
            // The first six reply characters are the response code, and "000000" is success. A
            // reply shorter than six characters throws here.
            string ls_str_chcd1 = ls_str_out2.Substring(0, 6);

            #region 错误信息
            string ls_roespons = "";
            string ls_upCash = "";

            // The offsets below are byte offsets in GB2312, where a Chinese character takes two
            // bytes, so the reply is re-encoded before slicing. Bytes 6–45 hold the message used
            // in the failure text.
            Encoding ed = System.Text.Encoding.GetEncoding("GB2312");
            byte[] bytes = ed.GetBytes(ls_str_out2);
            ls_roespons = ed.GetString(bytes, 6, 40).Trim();


            string ls_str_printfile = ls_PrintFile;
            #endregion

            #region 根据请求写入并生成本日志！
            // returnbank.txt keeps only the latest reply, followed by a marker.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out2+"新利测试日志\r\n");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt" ,ls_str_out2+ "新利测试日志");
            }
            FileStream fs = null;
            StreamWriter sw = null;
            if (!Directory.Exists(Application.StartupPath + "\\banklog"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\banklog");
            }
            // Appends each reply to banklog\yyyy-MM-dd.txt, framed by START and END lines with
            // timestamps; Append mode creates the day's file on first use.
            fs = new FileStream(Application.StartupPath + "\\banklog\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", FileMode.Append, FileAccess.Write);
            sw = new StreamWriter(fs);
            sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " START --------------------------");
            sw.WriteLine(ls_str_out2);
            sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " END --------------------------\r\n");
            sw.Close();
            fs.Close();
            #endregion
            #region 取后六位
            if (ls_str_chcd1 == "000000")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    ls_str_cno = "";
                    string amt_trt = "";
                    string ls_str_keyLast = "";
                    string ls_str_keyyLast = "";
                    try
                    {
                        // Fields read here: card number from bytes 64–82, amount from 131–142,
                        // reference number from 46–51, and a 12-byte value from 89–100. A reply
                        // shorter than 143 bytes makes GetString throw, which the catch reports.
                        ls_str_cno = ed.GetString(bytes, 64, 19).Trim();//获取卡号
                        amt_trt = ed.GetString(bytes, 131, 12);
                        ls_str_keyLast = ed.GetString(bytes, 46, 6);//获取流水号
                        ls_str_keyyLast = ed.GetString(bytes, 89, 12);
                        if (ls_str_cno.Trim().Length == 0)
                        {
                            // A blank card number becomes twenty 9s, so CardNo is not empty on
                            // success.
                            ls_str_cno = "99999999999999999999";
                        }
                        // The amount is parsed as cents ("000000001234" → 12.34) only as a check,
                        // since a non-numeric field lands in the catch. The returned Amount is
                        // taken from input.
                        decimal reta = Math.Round(Convert.ToDecimal(amt_trt) / 100, 2);
                    }
                    catch (Exception ero)
                    {
                        retparm.MessageText = "转换截取失败：" + ero.Message;
                        return retparm;
                        
                    }
                    // Memo is "reference/12-byte value/method name/channel", the four parts the
                    // cancel/return branch reads back. After a cancel or return, the name is empty
                    // and the channel is "00", because only the pay branch sets them.
                    string memo = ls_str_keyLast + "/" + ls_str_keyyLast+"/"+ls_bankName+"/"+ls_str_chcd;
                    retparm.Response = 1;
                    retparm.CardNo = ls_str_cno;
                    retparm.Amount = input.Amount;
                    retparm.ReferenceNo = ls_str_keyLast;
                    retparm.PrintFile = ls_PrintFile;
                    retparm.OperID = input.OperID;
                    retparm.OperName = input.OperName;
                    retparm.Memo = memo;
                    retparm.MessageText = "";
                }
                else
                {
                    // Query, settle, reprint and sign-in succeed with no card data, and the whole
                    // raw reply is returned as MessageText.
                    retparm.Response = 1;
                    retparm.CardNo = "";
                    retparm.Amount = 0;
                    retparm.ReferenceNo = "";
                    retparm.PrintFile = ls_PrintFile;
                    retparm.OperID = input.OperID;
                    retparm.OperName = input.OperName;
                    retparm.Memo = "";
                    retparm.MessageText = ls_str_out2;
                }

            }
            else
            {
                // The failure text is the six-character code followed by the trimmed reply
                // message.
                retparm.MessageText = "交易失败，响应码：" + ls_str_chcd1 + ls_roespons;
                return retparm;
            }

            #endregion
            #region 返回接口
            return retparm;
            #endregion
        }


        #region 空格填充字符串
        /// <summary>
        /// 空格填充字符串
        /// </summary>
       protected  string Space(int count)
        {
            // Returns count spaces, e.g. 3 → "   ". A count of 0 gives "", and a negative count
            // throws from PadLeft.
            string str_space = string.Empty;
            return str_space.PadLeft(count);
        }
        #endregion
    }
}
