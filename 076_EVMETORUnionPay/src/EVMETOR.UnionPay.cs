/*
 * Turns a generic payment request into a fixed-width command string for a COM terminal component
 * (SYJCOMLib.SyjClass), runs it, and decodes the reply into a BankParm. Request maps the caller's
 * TransType to a one-letter code. CallMeth uses that code to build the command and pick a call
 * sequence. It sends the command through trans_proc, checks a two-character response code at byte
 * 204 of the GB2312-encoded reply, then cuts card, amount and reference fields out at fixed byte
 * offsets. Raw replies are also written to text files in the application's startup folder.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;



namespace EVMETOR.UnionPay
{    
      public class Bank051 : BankBase
      {
          /// <summary>
          /// Sets the code and display name that the base class holds for this bank.
          /// </summary>
          public Bank051()
          {
              base.BankCode = "051";
              base.BankName = "星沙农村商业银行";
          }
          /// <summary>
          /// The marshalling sizes are declared, but in this file the struct only holds txn_type
          /// and tr_amount while request strings are concatenated. It is never passed to unmanaged
          /// code here.
          /// </summary>
          public struct MIS_POS_STR
          {
              [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
              public string txn_type;//交易类型
              [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
              public string tr_amount;//交易金额
              [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 38)]
              public string Track2;
              [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 105)]
              public string Track3;
              [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
              public string addi;
          }
          #region 公共接口
          /// <summary>
          /// 请求中间件接口
          /// </summary>
          public override BankParm Request(BankParm input)
          {
              // Both print types map to "P", which CallMeth's own switch does not handle. Those
              // requests therefore come back with "没有此交易类型" and Response 0.
              switch (input.TransType)
              {
                  case TransType.Pay: return this.CallMeth(input, "C");//消费
                  case TransType.Cancel: return this.CallMeth(input, "D");//撤消
                  case TransType.Return: return this.CallMeth(input, "R");//退货
                  case TransType.Query: return this.CallMeth(input, "I");//查询
                  case TransType.SignIn: return this.CallMeth(input, "A");//签到
                  case TransType.PrintTheTrans://交易信息打印
                  case TransType.PrintLast://打印上一笔交易信息
                      {
                          return this.CallMeth(input, "P");    //打印
                      }
                  case TransType.Settle: return this.CallMeth(input, "0");//结算
                  default:
                      // Unmapped types get a fresh BankParm whose only set field is the message.
                      return new BankParm() { MessageText="没有此接口"};
              }
          }

          /// <summary>
          /// The result starts as a failure, and only the success branch sets Response to 1. Every
          /// early return therefore reports failure, with MessageText giving the reason.
          /// </summary>
          public BankParm CallMeth(BankParm input, string ls_transType)
          {

              //--------------初始化对象
              SYJCOMLib.SyjClass sys = new SYJCOMLib.SyjClass();
              BankParm Out_result = new BankParm();
              MIS_POS_STR pStr = new MIS_POS_STR();
              String ls_response = String.Empty;
              Out_result.Response = 0;
              //--------------准备传入参数
              String ls_amount = string.Empty;
              // Pads the trimmed ID with spaces to eight characters, so "01" becomes "01      ".
              // An ID longer than eight makes the count negative, and PadLeft then throws before
              // the try block.
              String ls_POSID = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
              String ls_OperID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
              string PrintFile = "toprint.txt";

              #region 方法中变量声明
              String ls_transdata, ls_transpass, ls_transsxf, ls_addinfo;
              //银联pos返回结果字符串
              StringBuilder posResult;
              String ls_request = String.Empty;
              String ls_response_temp;
              String ls_res_chizhong, ls_res_CardSerialNO, ls_res_transdata, ls_res_transpass, ls_res_transsxf,
                     ls_res_addinfo, ls_res_PosSerialNO;
              decimal ldec_amount;
              #endregion

              //交易日期
              ls_transdata = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') +
                  DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');//交易日期
              //密码
              ls_transpass = "".PadRight(12, '0');
              //手续费
              ls_transsxf = "";
              //附加数据
              ls_addinfo = Space(1024);
              posResult = new StringBuilder();
              posResult.Append(ls_addinfo);
              // ls_response acts as a selector for the call sequence and for reply parsing. Every
              // handled case overwrites this default, and unhandled ones return early.
              ls_response = "00";
              // "19" plus 156 spaces gives 158 characters before FlowNo. This query is sent only
              // after a purchase reply carries a non-"00" code.
              string ls_request_t = "19" + Space(156) + input.FlowNo;//查询交易
              switch (ls_transType)
              {
                  case "C":  //消费
                      Out_result.TransType = TransType.Pay;
                      // Amount in cents, zero-padded to 12 digits: 12.34 becomes 1234, then
                      // "000000001234". Convert.ToInt32 rounds any fraction of a cent.
                      ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                      pStr.txn_type = "01";//消费交易类型
                      pStr.tr_amount = ls_amount;
                      // Layout is 2-character type + 12-character amount + 144 spaces, so FlowNo
                      // starts at character 158.
                      ls_request = pStr.txn_type + pStr.tr_amount + Space(144) + input.FlowNo;
                      ls_response = "01";
                      break;
                  case "D":  //消费撤消
                  case "R":  //退货
                      // "D" and "R" share this branch, and the final TransType depends only on how
                      // many days old the original transaction is.
                      Out_result.TransType = TransType.Cancel;
                      DateTime nowDate = DateTime.Now.Date;
                      DateTime Olddate = input.OperDate.Date;
                      ls_transdata = Olddate.Year.ToString() + Olddate.Month.ToString().PadLeft(2, '0') + Olddate.Day.ToString().PadLeft(2, '0') +
                              Olddate.Hour.ToString().PadLeft(2, '0') + Olddate.Minute.ToString().PadLeft(2, '0') + Olddate.Second.ToString().PadLeft(2, '0');//交易日期
                      // An original dated today gives 0 days, so it is sent as type "02" with
                      // ReferenceNo at character 158. One dated yesterday gives 1 and becomes
                      // Return, also type "02" but with 193 spaces, putting ReferenceNo at 207. A
                      // future date gives a negative gap, which also takes the Return branch.
                      int oldGap = (nowDate - Olddate).Days;
                      ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                      if (oldGap >= 0 && oldGap < 1)
                      {
                          Out_result.TransType = TransType.Cancel;//消费撤消交易类型
                          pStr.txn_type = "02";
                          pStr.tr_amount = ls_amount;
                          ls_request = pStr.txn_type + pStr.tr_amount + Space(144) + input.ReferenceNo;
                      }
                      else
                      {
                          Out_result.TransType = TransType.Return;
                          pStr.txn_type = "02";
                          pStr.tr_amount = ls_amount;
                          ls_request = pStr.txn_type + pStr.tr_amount + Space(193) + input.ReferenceNo;
                      }
                      ls_response = "02";
                      break;
                  case "I": //查询
                      Out_result.TransType = TransType.Query;
                      pStr.txn_type = "17";
                      // Query and settle send only the type code padded with 205 spaces, 207
                      // characters in all.
                      ls_request = pStr.txn_type + Space(205);
                      ls_response = "17";
                      break;
                  case "A":  //签到
                      Out_result.TransType = TransType.SignIn;
                      // Sign-in leaves ls_request empty; its sequence below sends fixed command
                      // strings instead.
                      pStr.txn_type = "12";//签到交易
                      ls_response = "12";
                      break;
                  case "0": //结算
                      Out_result.TransType = TransType.Settle;
                      pStr.txn_type = "05";//0结算交易类型
                      ls_request = pStr.txn_type + Space(205);
                      ls_response = "05";
                      break;
                  default:
                      // Any code not listed, including "P", returns here before the component is
                      // created for use or any file is touched.
                      Out_result.MessageText = "没有此交易类型";
                      return Out_result;
              }

              //------------Fnc初始化---------------------
              try
              {
                  //提示
                  ls_res_addinfo = "";
                  // Removes toprint.txt from the current working directory before each call. The
                  // same relative name is later returned as PrintFile.
                  if (File.Exists(PrintFile))
                      File.Delete(PrintFile);
                  switch (ls_response)
                  {
                      case "01":
                      case "02":
                      case "05":
                      case "17":
                          // Sets the component's directory and sends "99". A nonzero GetErrorCode
                          // aborts the call; otherwise the request is sent and its reply string
                          // becomes ls_res_addinfo.
                          sys.SetUserDirectory2("c:\\ocx\\");// 执行交易 

                          sys.trans_proc("99");
                          short rett = sys.GetErrorCode();
                          //调用执行各种动作
                          if (rett != 0)
                          {
                              Out_result.MessageText = "密码键盘连接失败";
                              return Out_result;
                          }

                          ls_res_addinfo = sys.trans_proc(ls_request);
                          break;
                      case "12": //签到
                          sys.SetUserDirectory2("c:\\ocx\\");// 执行交易 
                          // Sign-in sends three fixed commands in order, checking GetErrorCode
                          // after each. The first nonzero code returns with its own message, and
                          // if all pass the reply is set to "00" so the later code check succeeds.
                          sys.trans_proc("20");
                          short ret = sys.GetErrorCode();
                          if (ret != 0)
                          {
                              Out_result.MessageText = "银联POS初始化失败";
                              return Out_result;
                          }
                          else
                          {
                              sys.trans_proc("99");
                              short rett1 = sys.GetErrorCode();

                              //调用执行各种动作
                              if (rett1 != 0)
                              {
                                  Out_result.MessageText = "密码键盘连接失败";
                                  return Out_result;
                              }
                              sys.trans_proc("120000000000001");
                              short rett2 = sys.GetErrorCode();
                              if (rett2 != 0)
                              {
                                  Out_result.MessageText = "银联参数下载失败";
                                  return Out_result;
                              }
                              ls_res_addinfo = "00";
                          }
                          break;
                      default:
                          break;
                  }

                  // Each call replaces returnbank.txt in the startup folder with the raw reply
                  // followed by a fixed log suffix.
                  if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                  {
                      File.Delete(Application.StartupPath + "\\returnbank.txt");
                      File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_res_addinfo + "mispos测试日志");
                  }
                  else
                  {
                      File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_res_addinfo + "mispos测试日志");
                  }

              }
              catch (Exception ex)
              {
                  // Exceptions from component creation calls, file access or trans_proc in this
                  // block show a blocking message box and return failure. Exceptions raised after
                  // the block are not caught in this method.
                  string errStr = "连接银联pos失败:" + ex.Message;
                  MessageBox.Show(errStr);
                  Out_result.MessageText = errStr;
                  return Out_result;
              }
              

              // An empty reply is treated as failure before any byte offsets are read.
              if (ls_res_addinfo.Length < 1)
              {
                  Out_result.MessageText = "返回的长度为0";
                  return Out_result;
              }

              //分解返回值为各值，存放于各变量中
              System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");
              byte[] byteData = encoding.GetBytes(ls_res_addinfo);
              //解析返回值中的响应码判断是否成功
              if (ls_response == "12")    //签到时为包含在返回字符串中
              {
                  ls_response_temp = ls_res_addinfo;
              }
              else
                  ls_response_temp = encoding.GetString(byteData, 204, 2);
              // Only a purchase with a non-"00" code triggers the follow-up query. Its reply
              // replaces byteData, so the code and all later fields are read from the query reply,
              // and that reply is logged to returnbank1.txt.
              if (ls_response_temp != "00")
              {
                  //消费银行失败时，查询交易状态
                  if (ls_response == "01")
                  {
                      ls_res_transpass = sys.trans_proc(ls_request_t); //查询交易
                      if (File.Exists(Application.StartupPath + "\\returnbank1.txt"))
                      {
                          File.Delete(Application.StartupPath + "\\returnbank1.txt");
                          File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", ls_res_transpass + "mispos测试日志(异常交易)");
                      }
                      else
                      {
                          File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", ls_res_transpass + "mispos测试日志(异常交易)");
                      }
                      byteData = encoding.GetBytes(ls_res_transpass);
                      ls_response_temp = encoding.GetString(byteData, 204, 2);
                  }
              }
              if (ls_response_temp == "00")
              {
                  if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                  {
                      ls_res_chizhong = "";
                      ls_res_CardSerialNO = "";
                      ls_res_transdata = "";
                      ls_res_PosSerialNO = "";
                      ldec_amount = 0;
                      try
                      {
                          // Card number is 19 bytes from offset 37, trimmed. A blank field is
                          // replaced by nineteen 9s so CardNo is never empty on success.
                          ls_res_chizhong = encoding.GetString(byteData, 37, 19).Trim();
                          if (ls_res_chizhong.Length == 0)
                          {
                              ls_res_chizhong = "9999999999999999999";
                          }
                          ls_res_CardSerialNO = encoding.GetString(byteData, 2, 12);
                          ls_res_transdata = encoding.GetString(byteData, 74, 6);
                          ls_res_PosSerialNO = encoding.GetString(byteData, 92, 12);
                          // The 12 bytes at offset 2 are read as cents: "000000001234" gives
                          // 12.34. Non-numeric text throws and is reported as a slicing failure.
                          ldec_amount = Math.Round(Convert.ToDecimal(ls_res_CardSerialNO) / 100, 2);
                      }
                      catch (Exception ex)
                      {
                          Out_result.MessageText = "转换截取失败：" + ex.Message;
                          return Out_result;
                      }

                      // Memo joins the 6-byte field at offset 74 and the 12-byte field at offset
                      // 92 with "/". ReferenceNo keeps only the 6-byte part.
                      String ls_reference = ls_res_transdata + "/" + ls_res_PosSerialNO;

                      Out_result.Response = 1;
                      Out_result.CardNo = ls_res_chizhong;
                      Out_result.Amount = ldec_amount;
                      Out_result.ReferenceNo = ls_res_transdata;
                      Out_result.PrintFile = PrintFile;
                      Out_result.OperID = input.OperID;
                      Out_result.OperName = input.OperName;
                      Out_result.Memo = ls_reference;   //交易日期+交易流水（外部号
                      Out_result.MessageText = "";
                      Out_result.OperDate = DateTime.Now;
                  }
                  else
                  {
                      // Sign-in, query and settle succeed without card or amount data. OperDate is
                      // left unset on this path.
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
                  // The two-character code is passed to the caller in the message, and Response
                  // stays 0.
                  Out_result.MessageText = "交易失败，响应码：" + ls_response_temp;
              }
              //结束交易
               sys.trans_proc("98");
                  return Out_result;
          }
          #endregion

          #region 方法
          /// <summary>
          /// Returns count spaces: 0 gives an empty string, and a negative count makes PadLeft
          /// throw ArgumentOutOfRangeException.
          /// </summary>
          protected string Space(int count)
          {
              String space = string.Empty.PadLeft(count, ' ');
              return space;
          }
          #endregion

      }


     
}

