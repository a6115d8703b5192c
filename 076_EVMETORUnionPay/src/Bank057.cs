/*
 * Runs bank card and scan-code transactions through an external POS library by building one
 * fixed-width request string and parsing its fixed-offset reply. Request maps each TransType to a
 * one-letter code, and CallMeth turns that code into the library's transaction number, often after
 * a dialog asks the cashier which payment or query kind applies. The fields of MIS_POS_STR are
 * padded to set widths, concatenated in declaration order and passed to BankTrans. The reply's
 * first two characters decide success, and for pay, cancel and return the card number, reference
 * and date are cut from byte offsets and packed into Memo. A later cancel or return reads that
 * Memo back, so the Memo written on success is the input format those paths expect.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices; 
using dotNetPOS;
namespace EVMETOR.UnionPay
{
  public class Bank057 : BankBase
    {
        /// <summary>
        /// Only fixes the code and display name that identify this bank handler.
        /// </summary>
        public Bank057()
        {
            BankCode = "057";
            BankName = "建行MISPOS(1.03)";
        }

        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P", so both reprint the same way. Any other
        /// TransType gets a fresh BankParm carrying only the message text, with no call to the
        /// device.
        /// </summary>
        public override BankParm Request(BankParm input)
        {

            switch (input.TransType)
            {
                 case TransType.Pay: return CallMeth(input,"C");
                 case TransType.Cancel: return CallMeth(input,"D");
                 case TransType.Return: return CallMeth(input,"R");
                 case TransType.Query: return CallMeth(input,"I");
                 case TransType.SignIn: return CallMeth(input,"A");
                 case TransType.Settle: return CallMeth(input,"0" );
                 case TransType.PrintLast: return CallMeth(input,"P");
                 case TransType.PrintTheTrans: return CallMeth(input,"P");
            }

            BankParm Operator = new BankParm();
            Operator.MessageText = "没有此接口";
            return Operator;

        }

        /// <summary>
        /// With C#'s default ANSI marshalling the request goes out in the system code page, and the
        /// library writes its reply into the caller-sized StringBuilder.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll")]
        private static extern UInt32 BankTrans(String ls_str_in, System.Text.StringBuilder ls_str_out);

 
        /// <summary>
        /// Each field holds fixed-width text, and the request is these fields joined in declaration
        /// order with no separators, so every field must keep its width for the ones after it to
        /// land at the right offsets. At their preset widths the request is 556 characters long.
        /// </summary>
        public struct MIS_POS_STR
        {

            public String posid;
            public String operid;
            public String trans;
            public String amount;
            public String old_date;
            public String old_reference;
            public String old_trace;
            public String old_batch;
            public String old_auth;
            public String old_terno;
            public String szFenqiNum;
            public String szServiceNum;
            public String szGoodsNo;
            public String trk2;
            public String trk3;
            public String lrc;
            public String szOrderTrace;
            public String szRsv;

        }



        /// <summary>
        /// Response stays 0 unless the device answers "00", so every early return (cancelled
        /// dialog, missing code, unknown type) reports failure.
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm Operator = new BankParm();
            MIS_POS_STR mis_pos_str = new MIS_POS_STR();

            Operator.Response = 0;

            string ls_amount = string.Empty;
            string ls_InString;
            String ls_outstr;
            String file;

            // Pads to 8 characters. A trimmed PosID or OperID longer than 8 makes Space get a
            // negative count, which makes PadLeft throw.
            string szPosID = input.PosID.Trim() + Space(8-input.PosID.Trim().Length);
            string szOperID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            mis_pos_str.lrc = "";
            Random tmprand = new Random();
            // Builds three random digits, each 0 to 8 because Next(9) excludes 9, for example
            // "507".
            while(mis_pos_str.lrc.Length<3)
            {
                mis_pos_str.lrc = mis_pos_str.lrc + tmprand.Next(9);

            }

            mis_pos_str.posid = szPosID;
            mis_pos_str.operid = szOperID;
            file="c:\\gmc\\P_TackSingle.txt";

            string ls_InIocal = "";
            ls_InIocal = DateTime.Now.Year.ToString()+DateTime.Now.Month.ToString().PadLeft(2,'0')+DateTime.Now.Day.ToString().PadLeft(2,'0');
            ls_InIocal = ls_InIocal + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            int ll_multiple;
            ls_InString = "";
            // The 1024 spaces size the reply buffer the library fills, so a reply longer than that
            // cannot be received in full.
            ls_outstr = Util.Space(1024);
            StringBuilder lps_retstr = new StringBuilder(Space(1024));
            // Every optional field starts as blanks of its set width, and each transaction
            // overwrites only the fields it uses.
            mis_pos_str.amount = Space(12).ToString();
            mis_pos_str.old_date = Space(8).ToString();
            mis_pos_str.old_reference = Space(12).ToString();
            mis_pos_str.old_trace = Space(6).ToString();
            mis_pos_str.old_batch = Space(6).ToString();
            mis_pos_str.old_auth = Space(6).ToString();
            mis_pos_str.old_terno = Space(8).ToString();
            mis_pos_str.szFenqiNum = Space(2).ToString();
            mis_pos_str.szServiceNum = Space(2).ToString();
            mis_pos_str.szGoodsNo = Space(12).ToString();
            mis_pos_str.trk2 = Space(37).ToString();
            mis_pos_str.trk3 = Space(104).ToString();

            mis_pos_str.szOrderTrace = Space(20).ToString();
            mis_pos_str.szRsv = Space(300).ToString();

            // Records the payment channel, "01" for card and "02" for scan code, which becomes the
            // fourth Memo field and is later read back as typedo by cancel and return.
            string ls_lipici = "00";
            string tmpterNo;
            switch (ls_transType)
            {
                case "C":
                               //消费

                    Operator.TransType = TransType.Pay;
                     //'设置金额

                             ll_multiple = Convert.ToInt32(input.Amount * 100);
                             // Amount in cents, zero-padded to 12 digits, for example 12.34
                             // becomes 1234 and then "000000001234".
                             ls_amount = ll_multiple.ToString().PadLeft(12,'0');
                             mis_pos_str.amount = ls_amount;
                        //线上扫码入口

          
                        FrmBankchoose029 xzss = new FrmBankchoose029();
                xzss.ShowDialog();
                string tmplx = xzss.bankNo;//交易类型

                if (string.IsNullOrEmpty(tmplx))
                {
                    System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                    return Operator;

                }
              
                      // Any choice other than plain card payment must contain a slash, and the
                      // part after the first slash becomes the terminal value placed in the
                      // reserved field.
                      if (tmplx == "普通支付01")
                      {
                           ls_lipici = "01";

                           mis_pos_str.trans = "00"; //刷卡
                      }
                      else
                      {
                          ls_lipici = "02";
                          string[] typeresult = tmplx.Split('/');
                          tmpterNo = typeresult[1];

                          // Padded to 300 so the reserved field keeps its width.
                          mis_pos_str.szRsv = tmpterNo.Trim() + Space(300 - tmpterNo.Trim().Length);


                          mis_pos_str.trans = "70";

                      }
                      break;
                case "D":
                case "R":
                     
                        //'获取时间差
                        //撤销退货需要过滤储蓄卡交易 需要分时间退消费
                        DateTime nowdate = DateTime.Now;
                        // Both dates are reduced to midnight so dayspan counts calendar days, not
                        // elapsed hours.
                        DateTime nowtime = DateTime.Now;//数据库中的时间
                        nowtime = input.OperDate;
                        nowdate = nowdate.Date;
                        nowtime = nowtime.Date;
                        Operator.TransType = TransType.Cancel;
                        ls_InIocal = nowtime.Year.ToString() + nowtime.Month.ToString().PadLeft(2, '0') + nowtime.Day.ToString().PadLeft(2, '0');
                        ls_InIocal = ls_InIocal + nowtime.Hour.ToString().PadLeft(2, '0') + nowtime.Minute.ToString().PadLeft(2, '0') + nowtime.Second.ToString().PadLeft(2, '0');
                        TimeSpan ts1 = nowdate - nowtime;

                        int dayspan = ts1.Days;//相差天数
                        //撤消金额 会把 备注中的类型覆盖  那么先获取撤销类型

                        ll_multiple = Convert.ToInt32(input.Amount * 100);
                        ls_amount = ll_multiple.ToString().PadLeft(12, '0');

                        // Memo is expected in the form written on a successful pay:
                        // reference/system reference/transaction date/channel. It is split on
                        // slashes and the channel is read from index 3.
                        string type = input.Memo;//储蓄卡没记录类型

                        string[] memoresult = type.Split('/');
                       string typedo= memoresult[3].Trim();
                        // A scan-code refund needs the code scanned from the customer, which the
                        // dialog returns and which fills the reserved field unpadded.
                        if (typedo =="02")//储蓄卡退货和撤销
                        {
                           

                            FrmBankchooseretinput057 tmpbyjy = new FrmBankchooseretinput057();

                            tmpbyjy.ShowDialog();
                            string tmpinput = tmpbyjy.retinfo;
                            if (string.IsNullOrEmpty(tmpinput))
                            {
                                System.Windows.Forms.MessageBox.Show("二维码信息为空,不能退货！");
                                return Operator;
                            }

                             mis_pos_str.szRsv = tmpinput;

                        }
                        // Only a sale from today (dayspan 0) is cancelled. One from an earlier
                        // day, or with an OperDate after today (negative span), goes to the return
                        // branch.
                        if (dayspan >= 0 && dayspan <1) //两个日期间隔不大于1天
                        {

                            Operator.TransType = TransType.Cancel;

                            ll_multiple = Convert.ToInt32(input.Amount * 100);
                            ls_amount = ll_multiple.ToString().PadLeft(12, '0');
                            mis_pos_str.amount = ls_amount;
                            if (typedo == "01")//刷卡
                            {

                                
                                mis_pos_str.trans = "01";//撤销消费
                                // A same-day card cancel refers to the original by its trace
                                // number, the first Memo field.
                                mis_pos_str.old_trace = memoresult[0].ToString();
                                // Blanks the reserved field again so no scanned-code data goes
                                // with a card cancel.
                                mis_pos_str.szRsv = Space(300).ToString();//清空下后台二维码等

                            }
                            else if (typedo == "02")//条码
                            {
                                
                                mis_pos_str.trans = "71";//条码撤销
                            }

                        }
                        else ////相差大于1天  退货 时间 卡实付 退款退货
                        {

                            Operator.TransType = TransType.Return;
                            ll_multiple = Convert.ToInt32(input.Amount * 100);
                            ls_amount = ll_multiple.ToString().PadLeft(12, '0');
                            mis_pos_str.amount = ls_amount;
                            if (typedo == "01")//刷卡
                            {


                                // A return on a later day refers to the original by system
                                // reference and its date, taken as the first eight characters of
                                // the stored transaction date.
                                mis_pos_str.trans = "02";//退货  
                                mis_pos_str.old_reference = memoresult[1].ToString();
                                mis_pos_str.old_date = memoresult[2].ToString().Substring(0, 8);

                            }
                            else if (typedo == "02")//条码
                            {
                                
                                mis_pos_str.trans = "71";//条码退货
                            }

                         


                        }
                        break;
                case "I":

                    //'查询
                        Operator.TransType = TransType.Query;
                        // The dialog's "01" means card query and "02" means scan-code query.
                        FrmBankchoose057 fqssz = new FrmBankchoose057();
                        fqssz.ShowDialog();
                        string returnx = fqssz.returninfo;

                        if (string.IsNullOrEmpty(returnx))
                        {
                            System.Windows.Forms.MessageBox.Show("请选择查询类型！");
                            return Operator;

                        }
                        if (returnx == "01") 
                        {
                            mis_pos_str.trans = "03";//刷卡查询
                        }
                        else if (returnx == "02") 
                        {
                            mis_pos_str.trans = "72";//条码支付查询
                        }
                   break;
                case "0":
                        //结算
                        Operator.TransType = TransType.Settle;
                        mis_pos_str.trans = "06";
                        break;
                          case "P":
                        //'重打

                        Operator.TransType = TransType.PrintLast;
                         
                        // Without a reference the device reprints the latest slip. A non-empty
                        // ReferenceNo is sent as the trace number to pick a specific slip.
                        mis_pos_str.trans = "04";
                         //重打 打最近一笔
                         if (input.ReferenceNo.Length > 0)
                         { 
                             //说明上层有需求打印指定单据的
                             mis_pos_str.old_trace = input.ReferenceNo;
                         }
                            break;
                          case "A":
                        //'签到
                        Operator.TransType = TransType.SignIn; 
                        
                        mis_pos_str.trans = "05";
                         break;
                // Request never passes a code that reaches here, but direct callers of CallMeth
                // can.
                default :
                        Operator.MessageText = "没有此交易类型";
                        return Operator;
                          
            }

            //组合数据
            ls_InString = mis_pos_str.posid + mis_pos_str.operid + mis_pos_str.trans + mis_pos_str.amount
                + mis_pos_str.old_date + mis_pos_str.old_reference + mis_pos_str.old_trace + mis_pos_str.old_batch
                + mis_pos_str.old_auth + mis_pos_str.old_terno + mis_pos_str.szFenqiNum + mis_pos_str.szServiceNum
                + mis_pos_str.szGoodsNo + mis_pos_str.trk2 + mis_pos_str.trk3 + mis_pos_str.lrc
                + mis_pos_str.szOrderTrace + mis_pos_str.szRsv;

            try
                {
                    ls_outstr = "";
                     
                     // Deleting the print file first means a file at this path after the call was
                     // not left by an earlier transaction. The path is returned as PrintFile.
                     if(File.Exists(file))
                    {
                         File.Delete(file); 
                    }
                   

                    BankTrans(ls_InString, lps_retstr);
                   
                }
                catch (System.Exception ex)
                {
                    throw ex ;


                }

                ls_outstr = lps_retstr.ToString();

                if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt"))
                {
                    System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt");
                   // WriteAllText replaces the file in either branch, leaving only this reply
                   // followed by a fixed marker text.
                   System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", ls_outstr + "LANDICCBMISPOS测试日志");
                }
                else
                {
                    System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", ls_outstr + "LANDICCBMISPOS测试日志");

                }


 
                // The reply is converted to GB2312 bytes so the offsets below count bytes. Chinese
                // characters take two bytes, so character offsets would not line up.
                System.Text.Encoding encodingASCII = System.Text.Encoding.GetEncoding("GB2312");

                //将string 转换成 byte[] 
                byte[] PtrTmp = encodingASCII.GetBytes(ls_outstr);


                string retCode = encodingASCII.GetString(PtrTmp, 0, 2);


                if (retCode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")//如果是消费撤销退货  那么 金额不返回 获取账号
                    {

                        // The card number is 30 bytes starting at byte 6. A blank field or one
                        // that is all F means no card, and a placeholder of nineteen 9s is
                        // returned instead.
                        string ls_CardNo = encodingASCII.GetString(PtrTmp,6,30).Trim();
                        if (ls_CardNo.Length == 0||ls_CardNo== "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")//如果没有了卡号
                        {
                            ls_CardNo = "9999999999999999999";
                        }
                        
                        // The reference is bytes 52 to 57, the system reference is bytes 58 to 69
                        // and the 14-byte date starts at byte 82. A reply shorter than 96 bytes
                        // makes GetString throw here.
                        string ls_refid = encodingASCII.GetString(PtrTmp,52,6);
                        string ls_sysref = encodingASCII.GetString(PtrTmp,58,12);
                        string ls_transdate = encodingASCII.GetString(PtrTmp,82,14);  
                        // Turns the sent cent string back into currency, for example
                        // "000000001234" gives 12.34, so the amount returned is the one requested,
                        // not one read from the reply.
                        decimal ls_amount2 = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2);
                        
                        // Builds the Memo that a later cancel or return splits: index 0 is the
                        // trace, 1 is the system reference, 2 is the date and 3 is the channel.
                        string resultmemo  = ls_refid + "/" + ls_sysref + "/" + ls_transdate + "/" + ls_lipici;

                        Operator.Response = 1;
                        Operator.CardNo = ls_CardNo;
                        Operator.Amount = ls_amount2;
                        Operator.ReferenceNo = ls_refid;
                        Operator.PrintFile =file;
                        Operator.OperID = input.OperID;
                        Operator.OperName = input.OperName;
                        Operator.Memo = resultmemo;
                        Operator.MessageText = "";


                    }
                    else//除去消费撤销退货外的功能
                    {

                        // Settle, query, reprint and sign-in report only success and the print
                        // file path, with no card, amount or reference.
                        Operator.Response = 1;
                        Operator.CardNo = "";
                        Operator.Amount = 0;
                        Operator.ReferenceNo = "";
                        Operator.PrintFile = file;
                        Operator.OperID = input.OperID;
                        Operator.OperName = input.OperName;
                        Operator.Memo = "";
                        Operator.MessageText = "";
                    }


                }
                else
                {
                    // Any code other than "00" leaves Response at 0 and shows the raw code to the
                    // cashier.
                    Operator.MessageText = "交易失败，响应码：" + retCode;
                }

            return Operator;

        }
         /// <summary>
         /// Returns count spaces. A count of zero gives an empty string, and a negative count
         /// throws from PadLeft.
         /// </summary>
         protected string Space(Int32 count)
         {
             string Result = String.Empty.PadLeft(count, ' ');//这样得到的字符串就带有count个空格了
             return Result;
         }
    }
}
