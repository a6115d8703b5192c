/*
 * Runs bank-card transactions by launching BANKMIS.EXE from C:\BMP\ with a space-separated
 * argument string and waiting for it to exit. The reply is then read from C:\BMP\PFACE.TXT as
 * GB2312 text. Request maps a TransType to a one-letter code, and CallMeth builds the arguments
 * for that code. Copies of the sent and received text are written to returnstrin.txt and
 * returnstrout.txt in the startup folder. The first two reply bytes decide success, and fields at
 * fixed byte offsets are read only for payment, void and refund.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.IO;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
/// <summary>
///银联刷卡付款(北京亚大中国银行)
/// </summary>
public class Bank004 : BankBase
{

    public Bank004()
        : base()
    {
        BankCode = "004";
        BankName = "北京亚大中国银行银联接口";
    }

    /// <summary>
    /// 根据具体接口情况，进行二次调用
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public override BankParm Request(BankParm input)
    {
        // PrintLast and PrintTheTrans both map to "P"; an unmapped type returns a message without
        // starting the external program.
        switch (input.TransType)
        {
            case TransType.Pay:
               return CallMeth(input, "C");
            case TransType.Cancel:
               return CallMeth(input, "D");
            case TransType.Return:
              return  CallMeth(input, "R");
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
              
                return new BankParm() {MessageText = "没有此接口"};
        }

    }


    public BankParm CallMeth(BankParm input, string ls_transType)
    {
        BankParm result = new BankParm();//返回交易结果
        result.Response = 0;

        string POSID = string.Empty, OPID = string.Empty, amount = string.Empty;

        // PosID and OperID are padded to six characters but not trimmed or cut, so longer values
        // lengthen the argument string.
        POSID = input.PosID.PadRight(6, ' ');
        OPID = input.OperID.PadRight(6, ' ');

        string str = "";

        string StrParam = Util.Space(1024);//交易参数

        #region 加载循环

        switch (ls_transType)
        {
            case "C": //付款
                {
                    result.TransType = TransType.Pay;
                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // The arguments are the PosID, OperID, a two-digit operation code and a
                    // 12-digit amount in hundredths, for example "1001   OP1    00 000000001234"
                    // for 12.34.
                    str = POSID + " " + OPID + " 00 " + amount;
                    break;
                }
            case "D": //撤销
            case "R":
                {
                    result.TransType = TransType.Cancel;
                    DateTime curDate = DateTime.Now.Date;
                    DateTime opDate = input.OperDate.Date;

                    // The choice depends on whole days between today and the original OperDate:
                    // the same day (0) sends code 01 as a cancel, while yesterday (1), or any
                    // future date (negative), sends code 05 as a return.
                    TimeSpan span = curDate - opDate;
                    int shu = span.Days;
                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    if (shu >= 0 && shu < 1)
                    {
                        result.TransType = TransType.Cancel;
                        str = POSID + " " + OPID + " 01 " + amount;
                    }
                    else
                    {
                        result.TransType = TransType.Return;
                        str = POSID + " " + OPID + " 05 " + amount;
                    }                
                 break;
                }
            case "I":
                result.TransType = TransType.Query;
                amount = "000000000000";
                str = POSID + " " + OPID + " 02 " + amount;

                break;
            case "P":
                result.TransType = TransType.PrintLast;
                amount = "000000000000";
                str =  POSID+" "+ OPID +" 15" + " " + "000000000000";

                break;
            case "0":
                result.TransType = TransType.Settle;
                amount = "000000000000";
                str =  POSID +" "+ OPID +" 18" + " " + "000000000000";

                break;

            default:
                result.MessageText = "没有此交易类型";
                return result;
        }




        #endregion
        
        try
        {
            #region 2015-08-18 检查是否有临时文件
            // Either branch leaves returnstrin.txt holding only the current arguments plus a fixed
            // suffix.
            if (File.Exists(Application.StartupPath + "\\" + "returnstrin.txt"))
            {
                File.Delete(Application.StartupPath + "\\" + "returnstrin.txt");

                File.WriteAllText(Application.StartupPath + "\\" + "returnstrin.txt", str + "亚大测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\" + "returnstrin.txt", str + "亚大测试日志");
            }
            #endregion

            #region 删除之前的打印文件
            // Deleting both output files first ensures that the reply and receipt files read later
            // come from this run.
            if (File.Exists("C:\\bmp\\print.txt"))
            {
                File.Delete("C:\\bmp\\print.txt");
            }
            if (File.Exists("C:\\BMP\\PFACE.TXT"))
            {
                File.Delete("C:\\BMP\\PFACE.TXT");
            }
            #endregion

            // The process runs in C:\BMP\ with the built string as its command line, and
            // WaitForExit blocks this thread until it finishes.
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = "BANKMIS.EXE";
            info.Arguments = str;
            info.WorkingDirectory = @"C:\BMP\";
            using (Process pro = System.Diagnostics.Process.Start(info))
            {
                pro.WaitForExit();
            }


        }
        catch (Exception ex)
        {
            // Any failure while writing files or starting the process is passed to the caller, so
            // no result is returned.
            throw ex;
        }

        
        
        // StrParam's 1024-space initial value is replaced here by the reply file's contents.
        StrParam = File.ReadAllText(" C:\\BMP\\PFACE.TXT", Encoding.GetEncoding("GB2312"));
        
        Encoding m_encode = Encoding.GetEncoding("GB2312");
        
        byte[] byte_historgram = m_encode.GetBytes(StrParam);

        //处理返回结果
        if (File.Exists(Application.StartupPath + "\\" + "returnstrout.txt"))
        {
            File.Delete(Application.StartupPath + "\\" + "returnstrout.txt");

            File.WriteAllText(Application.StartupPath + "\\" + "returnstrout.txt", StrParam + "亚大测试日志");
        }
        else
        {
            File.WriteAllText(Application.StartupPath + "\\" + "returnstrout.txt", StrParam + "亚大测试日志");
        }

        if (StrParam.Length < 1)
        {
            result.MessageText = "返回的长度为0";
            return result;
        }
        
        string TransPondFlag = m_encode.GetString(byte_historgram, 0, 2);//交易状况

        if (TransPondFlag == "00")
        {
            // For payment, void and refund, the reply holds a 40-byte message at 2, a 20-byte card
            // number at 54, a 12-digit amount at 74 and a 6-byte time at 86; Convert.ToDecimal
            // throws if the amount field is not numeric.
            if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
            {
                string TransPondMess = m_encode.GetString(byte_historgram, 2, 40);

                string CardNo = m_encode.GetString(byte_historgram, 54, 20);

                string TransAmount = m_encode.GetString(byte_historgram, 74, 12);

                string TimeStr = m_encode.GetString(byte_historgram, 86, 6);

                decimal realAmount = Math.Round(Convert.ToDecimal(TransAmount) / 100, 2);

                result.Response = 1;
                result.CardNo = CardNo;
                // The returned amount is copied from the request; the parsed reply amount is not
                // used.
                result.Amount = input.Amount;
                // The 6-byte time field serves as both ReferenceNo and Memo.
                result.ReferenceNo = TimeStr;
                result.PrintFile = @"C:\bmp\print.txt";
                result.OperID = input.OperID;
                result.OperName = input.OperName;
                result.Memo = TimeStr;
                result.MessageText = "";
            }
            else
            {
                // Query, print and settle succeed with an empty card number, a zero amount and the
                // same receipt path.
                string CardNo = "";

                string TimeStr = "";


                result.Response = 1;
                result.CardNo = CardNo;
                result.Amount = new decimal(0);
                result.ReferenceNo = TimeStr;
                result.PrintFile = @"C:\bmp\print.txt";
                result.OperID = input.OperID;
                result.OperName = input.OperName;
                result.Memo = TimeStr;
                result.MessageText = "";
      
            }
        }
        
        
        // For any status other than "00", Response stays 0 and MessageText is left unset.
        return result;
    }

}
}
