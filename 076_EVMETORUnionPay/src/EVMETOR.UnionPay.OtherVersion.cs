using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;



namespace EVMETOR.UnionPay.BankInstance
{
     public class Bank101 : BankBase
     {
         public Bank101()
         {
             base.BankCode = "101";
             base.BankName = "Pos银联商务接口(V1.0)";
         }
         /// <summary>
         /// POS接口
         /// </summary>
         [DllImport(@"C:\ums\posinf.dll")]
         protected static extern int bankall(StringBuilder request, StringBuilder response);
         /// <summary>
         /// 请求中间件接口
         /// </summary>
         /// <param name="input"></param>
         /// <returns></returns>
         public override BankParm Request(BankParm input)
         {
             switch (input.TransType)
             {
                 case TransType.Pay: return this.CallMeth(input, "000");//消费
                 case TransType.Cancel: return this.CallMeth(input, "001");//撤消
                 case TransType.Return: return this.CallMeth(input, "002");//退货
                 case TransType.Query: return this.CallMeth(input, "003");//查询
                 case TransType.SignIn: return this.CallMeth(input, "005");//签到
                 case TransType.PrintTheTrans:
                 case TransType.PrintLast: return this.CallMeth(input, "004"); //打印上一笔交易信息
                 case TransType.Settle: return this.CallMeth(input, "006");//结算
                 default:
                     return new BankParm() { MessageText = "没有此接口" };
             }
         }
         /// <summary>
         /// POS接口
         /// </summary>
         /// <param name="input"></param>
         /// <returns></returns>
         public BankParm CallMeth(BankParm input, string ls_transType)
         {

             BankParm Out_result = new BankParm();
             Out_result.Response = 0;
             String ls_amount = string.Empty;
             // PadRight only pads and never truncates. An ID longer than 8 shifts every later
             // field of the request.
             String ls_POSID = input.PosID.PadRight(8, ' ');
             String ls_OperID = input.OperID.PadRight(8, ' ');
             string PrintFile = "";

             String ls_request, ls_response;
             String ls_date;        //交易日期
             String ls_tra_no;      //交易序列号
             String ls_card_no;     //卡号
             String ls_buff;        //预留字符
             String ls_reserve;     //预留字符
             StringBuilder ls_dest = new StringBuilder();
             // 2048 spaces give the native call a buffer to write its reply into.
             ls_dest.Append(Util.Space(2048));

             ls_buff = "".PadRight(6, ' ');
             ls_tra_no = "".PadRight(8, ' ');
             ls_card_no = "".PadRight(12, ' ');

             String ls_random = "";
             Random rnd = new Random();
             // Three random digits, each 0–8, because Next(9) excludes 9.
             while (ls_random.Length < 3)
                 ls_random += rnd.Next(9).ToString();
             ls_reserve = "".PadRight(50, ' ');
             switch (ls_transType)
             {
                 case "000":  //支付
                     Out_result.TransType = TransType.Pay;
                     ls_amount = Convert.ToInt32(input.Amount*100).ToString().PadLeft(12, '0');
                     // Request layout: POS 8, operator 8, type 3, amount 12, serial 8, card 12,
                     // spare 6, random 3, reserve 50, for 110 chars in total.
                     ls_request = ls_POSID + ls_OperID + ls_transType + ls_amount + ls_tra_no + ls_card_no + ls_buff + ls_random + ls_reserve;
                     break;
                 case "001":  //消费撤消
                 case "002":  //退货
                     Out_result.TransType = TransType.Cancel;
                     DateTime nowDate= DateTime.Now.Date;
                     DateTime oldDate = input.OperDate;
                     // The date is yyyyMMdd, 8 chars.
                     ls_date = oldDate.Year.ToString() + oldDate.Month.ToString().PadLeft(2, '0') + oldDate.Day.ToString().PadLeft(2, '0');
                     // Memo must hold "a/b", as written on success below (date/serial). Fewer than
                     // two parts aborts before any call.
                     String[] ls_ref = input.Memo.Split('/');
                     if (ls_ref.Length >= 2)
                     {
                         // The first part goes in the serial slot and the second in the card slot.
                         ls_tra_no = ls_ref[0];
                         ls_card_no = ls_ref[1];
                     }
                     else
                     { 
                         Out_result.MessageText = "系统调用参数有误，请联系软件供应商！";
                         return Out_result;
                     }

                     // oldDate keeps its time of day here. So a sale made earlier today gives a
                     // negative time span whose Days is 0, and it is still voided.
                     int oldGap = (nowDate-oldDate).Days;
                     ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                     if (oldGap >= 0 && oldGap < 1)
                     {
                         // Void and refund send date, card slot, then serial slot, which is a
                         // different order from the pay request.
                         ls_request = ls_POSID + ls_OperID + "001" + ls_amount + ls_date + ls_card_no + ls_tra_no + ls_random + ls_reserve;
                     }
                     else
                     {
                         Out_result.TransType = TransType.Return;
                         ls_request = ls_POSID + ls_OperID + "002" + ls_amount + ls_date + ls_card_no + ls_tra_no + ls_random + ls_reserve;
                     }
                     break;
                 case "003": //查询
                     Out_result.TransType = TransType.Query;
                     // Non-money transactions send a zero amount so the fixed layout keeps its
                     // width.
                     ls_amount = "000000000000";
                     ls_request = ls_POSID + ls_OperID + ls_transType + ls_amount + ls_tra_no + ls_card_no + ls_buff + ls_random + ls_reserve;
                     break;
                 case "004": //打印上一笔交易信息
                     Out_result.TransType = TransType.PrintTheTrans;
                     ls_amount = "000000000000";
                     ls_request = ls_POSID + ls_OperID + ls_transType + ls_amount + ls_tra_no + ls_card_no + ls_buff + ls_random + ls_reserve;
                     break;
                 case "005": //签到
                     Out_result.TransType = TransType.SignIn;
                     ls_amount = "000000000000";
                     ls_request = ls_POSID + ls_OperID + ls_transType + ls_amount + ls_tra_no + ls_card_no + ls_buff + ls_random + ls_reserve;
                     break;
                 case "006": //结算
                     Out_result.TransType = TransType.Settle;
                     ls_amount = "000000000000";
                     ls_request = ls_POSID + ls_OperID + ls_transType + ls_amount + ls_tra_no + ls_card_no + ls_buff + ls_random + ls_reserve;
                     break;
                 default:
                     Out_result.MessageText = "没有此交易类型";
                     return Out_result;
             }
             try
             {
                 if (File.Exists(PrintFile))
                     File.Delete(PrintFile);

                 bankall(new StringBuilder(ls_request), ls_dest);
                 ls_response = ls_dest.ToString();
                 GLog.WriteLog(ls_response.ToString());
             }
             catch (Exception ex)
             {
                 string errStr = "连接银联pos失败:" + ex.Message;
                 MessageBox.Show(errStr);
                 Out_result.MessageText = errStr;
                 return Out_result;
             }

             // A reply of only spaces counts as empty, because the buffer was pre-filled with
             // spaces.
             if (ls_response.Trim().Length < 1)
             {
                 Out_result.MessageText = "返回的长度为0";
                 return Out_result;
             }

             //分解返回值为各值，存放于各变量中
             System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");
             byte[] byteData = encoding.GetBytes(ls_response);
             //解析返回值中的响应码判断是否成功
             ls_response = encoding.GetString(byteData, 0, 2);
             if (ls_response == "00")
             {
                 if (ls_transType == "000" || ls_transType == "001" || ls_transType == "002")
                 {
                     String ls_card_prefix = "";
                     String ls_tradeNo = "";
                     String ls_transdata = "";
                     String ls_posNo = "";
                     decimal ldec_amount = 0;
                     try
                     {
                         // Card field, 20 bytes at offset 6, returned untrimmed.
                         ls_card_prefix = encoding.GetString(byteData, 6, 20);
                         ls_tradeNo = encoding.GetString(byteData, 32, 12);
                         ls_transdata = encoding.GetString(byteData, 26, 6);
                         ls_posNo = encoding.GetString(byteData, 123, 12);
                         //去掉前面的零
                         ldec_amount = Math.Round(Convert.ToDecimal(ls_tradeNo) / 100, 2);
                     }
                     catch(Exception ex)
                     {
                         Out_result.MessageText = "转换截取失败：" + ex.Message;
                         return Out_result;
                     }
                     
                     // Stored in Memo as date/serial. A later void or refund splits it on '/'.
                     String ls_reference = ls_transdata + "/" + ls_posNo;

                     Out_result.Response = 1;
                     Out_result.CardNo = ls_card_prefix;
                     Out_result.Amount = input.Amount;
                     Out_result.ReferenceNo = ls_transdata;
                     Out_result.PrintFile = PrintFile;
                     Out_result.OperID = input.OperID;
                     Out_result.OperName = input.OperName;
                     Out_result.Memo = ls_reference;   //交易日期+交易流水（外部号
                     Out_result.MessageText = "";
                     Out_result.OperDate = DateTime.Now;
                 }
                 else
                 {
                     Out_result.Response = 1;
                     Out_result.CardNo = "";
                     Out_result.Amount = 0; 
                     Out_result.ReferenceNo = "";
                     Out_result.PrintFile = PrintFile;
                     Out_result.OperID = input.OperID;
                     Out_result.OperName = input.OperName;
                     Out_result.Memo = "";
                     Out_result.MessageText = "";
                 }
             }
             else
             {
                 Out_result.MessageText = "交易失败，响应码：" + ls_response;
             }
             return Out_result;
         }
     }
     //浙江农信银联接口
     public class Bank102 : BankBase
     {
         /// <summary>
         /// The DLL returns its two-char result code as a string.
         /// </summary>
         [DllImport(@"C:\itlgpos\conf\itlgpos.dll", EntryPoint = "DoSignIn")]
         static extern string DoSignIn();
         [DllImport(@"C:\itlgpos\conf\itlgpos.dll", EntryPoint = "DoConsume")]
         static extern string DoConsume(StringBuilder request1, StringBuilder request2);

         [DllImport(@"C:\itlgpos\conf\itlgpos.dll", EntryPoint = "DoRefund")]
         static extern string DoRefund();

         [DllImport(@"C:\itlgpos\conf\itlgpos.dll", EntryPoint = "DoReturnGoods")]
         static extern string DoReturnGoods();

         [DllImport(@"C:\itlgpos\conf\itlgpos.dll", EntryPoint = "DoGetBalance")]
         static extern string DoGetBalance();

         public Bank102()
         {
             base.BankCode = "102";
             base.BankName = "浙江农信银联接口(ver 2017.05)";
         }
         /// <summary>
         /// 请求中间件接口
         /// </summary>
         /// <param name="input"></param>
         /// <returns></returns>
         public override BankParm Request(BankParm input)
         {
             switch (input.TransType)
             {
                 case TransType.Pay: return this.CallMeth(input, "C");//消费
                 case TransType.Cancel: return this.CallMeth(input, "D");//撤消
                 case TransType.Return: return this.CallMeth(input, "R");//退货
                 case TransType.Query: return this.CallMeth(input, "Q");//查询
                 case TransType.SignIn: return this.CallMeth(input, "A");//签到
             }
             // Any other type, such as print or settle, is answered as unsupported.
             return new BankParm() { MessageText = "没有此接口" };
         }

         public BankParm CallMeth(BankParm input, string ls_transType)
         {
             BankParm Out_result = new BankParm();
             Out_result.Response = 0;
             string responsecode = string.Empty;
             string ls_amount = string.Empty;
             //交易日期
             string ls_transdata = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0')
                 + DateTime.Now.Day.ToString().PadLeft(2, '0');//交易日期
             ls_transdata += DateTime.Now.Hour.ToString().PadLeft(2, '0') 
                 + DateTime.Now.Minute.ToString().PadLeft(2, '0')
                 + DateTime.Now.Second.ToString().PadLeft(2, '0');

             string ls_res_transpass = "";
             switch (ls_transType)
             {
                 case "C":  //消费
                     Out_result.TransType = TransType.Pay;
                     // The operator picks the payment channel. No choice returns Response 0 with
                     // an empty MessageText.
                     FrmBankchoose102  Banktypeselect102=new FrmBankchoose102();
                     Banktypeselect102.ShowDialog();
                     String banktypenum=Banktypeselect102.bankNo;
                     if (string.IsNullOrEmpty(banktypenum))
                     {
                         MessageBox.Show("未选择交易方式！", "提示");
                         return Out_result;
                     }
                     try
                     {
                         // Amount goes as plain cents without padding. For example, 12.34 becomes
                         // "1234".
                         responsecode = DoConsume(new StringBuilder(banktypenum), new StringBuilder((Convert.ToInt32(input.Amount * 100)).ToString()));
                     }
                     catch (Exception ex)
                     {
                         // Native call errors propagate to the caller instead of becoming a
                         // MessageText.
                         throw ex;
                     }
                     break;
                 case "D":  //消费撤消
                 case "R":  //退货
                     Out_result.TransType = TransType.Cancel;
                     

                     DateTime nowDate = DateTime.Now.Date;
                     DateTime Olddate = input.OperDate.Date;
                     ls_transdata = Olddate.Year.ToString() + Olddate.Month.ToString().PadLeft(2, '0')
                         + Olddate.Day.ToString().PadLeft(2, '0');//交易日期

                     ls_transdata += Olddate.Hour.ToString().PadLeft(2, '0')
                         + Olddate.Minute.ToString().PadLeft(2, '0')
                         + Olddate.Second.ToString().PadLeft(2, '0');
                     int oldGap = (nowDate - Olddate).Days;
                     // Same rule as the other banks: a sale dated today is voided (DoRefund) and
                     // any other date is refunded (DoReturnGoods). Neither call takes the amount
                     // or a reference.
                     if (oldGap >= 0 && oldGap< 1)
                     {
                         Out_result.TransType = TransType.Cancel;//消费撤消交易类型
                         try
                         {
                             responsecode = DoRefund();
                         }
                         catch (Exception ex)
                         {
                             throw ex;
                         }
                     }
                     else
                     {
                         Out_result.TransType = TransType.Return;//退货交易类型
                         try
                         {
                             responsecode = DoReturnGoods();
                         }
                         catch (Exception ex)
                         {
                             throw ex;
                         }
                     }
                     break;
                 case "Q": //查询
                     Out_result.TransType = TransType.Query;
                     try
                     {
                         responsecode = DoGetBalance();
                     }
                     catch (Exception ex)
                     {
                         throw ex;
                     }
                     break;
                 case "A":  //签到
                     Out_result.TransType = TransType.SignIn;
                    
                     try
                     {
                         responsecode = DoSignIn();
                     }
                     catch (Exception ex)
                     {
                         throw ex;
                     }
                     break;
                 default:
                     return new BankParm() { MessageText = "没有此接口" };
             }


             //-------------处理返回值
             //--------------分解返回值为各值，存放于各变量中
             string message = string.Empty;
             // Any code other than "00" maps to a text. Unlisted codes become "未知错误".
             if (responsecode != "00")
             {
                 

                 if(responsecode=="01")
                 {
                     message = "系统异常";
                 }else if (responsecode == "02")
                 {
                     message = "暂不支持的交易类型";
                 }else if (responsecode == "03")
                 {
                     message = "参数错误";
                 }else if (responsecode == "04")
                 {
                     message = "解析终端响应报文失败";
                 }else if (responsecode == "05")
                 {
                     message = "交易失败";
                 }else if (responsecode == "06")
                 {
                     message = "通讯异常";
                 }else if (responsecode == "11")
                 {
                     message = "交易失败，自助开通失败";
                 }else if (responsecode == "12")
                 {
                     message = "签到失败";
                 }else if (responsecode == "13")
                 {
                     message = "MAC校验错误";
                 }else if (responsecode == "14")
                 {
                     message = "检卡超时";
                 }else if (responsecode == "15")
                 {
                     message = "输密超时";
                 }else if (responsecode == "16")
                 {
                     message = "操作超时";
                 }else if (responsecode == "17")
                 {
                     message = "交易未知，网络超时";
                 }else if (responsecode == "18")
                 {
                     message = "交易失败";
                 }else if (responsecode == "19")
                 {
                     message = "交易失败，取消交易";
                 }else if (responsecode == "20")
                 {
                     message = "设备繁忙";
                 }
                 else if (responsecode == "21")
                 {
                     message = "金额非法";
                 }
                 else if (responsecode == "23")
                 {
                     message = "数据包校验错误";
                 }
                 else if (responsecode == "24")
                 {
                     message = "数据包解析失败";
                 }
                 else if (responsecode == "25")
                 {
                     message = "交易金额超限（小额免密）";
                 }
                 else if (responsecode == "90")
                 {
                     message = "交易失败，其它原因";
                 }
                 else
                 {
                     message = "未知错误";
                 }
                 

                 Out_result.MessageText = "交易失败，响应码：" + responsecode.ToString() + ": " + message;
                return Out_result;
             }
             else
             {
                             if (responsecode == "00")
                             {
                                 if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                                 {
                                     Out_result.Response = 1;
                                     // No card data is parsed for this bank, so a 20-digit
                                     // placeholder is returned.
                                     Out_result.CardNo = "99999999999999999999";
                                     // The amount echoes the request, since the reply carries only
                                     // a code.
                                     Out_result.Amount = input.Amount;
                                     Out_result.ReferenceNo = "";
                                     // ls_res_transpass is never assigned after its declaration,
                                     // so PrintFile is always empty.
                                     Out_result.PrintFile = ls_res_transpass;
                                     Out_result.OperID = input.OperID;
                                     Out_result.OperName = input.OperName;
                                     Out_result.Memo = "";
                                     Out_result.MessageText = "";
                                 }
                                 else
                                 {
                                     Out_result.Response = 1;
                                     Out_result.CardNo = "";
                                     Out_result.Amount = 00;
                                     Out_result.ReferenceNo = "";
                                     Out_result.PrintFile = ls_res_transpass;
                                     Out_result.OperID = input.OperID;
                                     Out_result.OperName = input.OperName;
                                     Out_result.Memo = "";
                                     Out_result.MessageText = "";
                                 }
                             }
                     return Out_result;
             }
         }

     }

    

}
