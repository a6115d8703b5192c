/*
 * Handles pay, void and refund requests by calling HbyPayHelper and turning its true/false result
 * and error text into a BankParm. Request maps the three supported TransTypes to codes. For a pay,
 * CallMeth shows FrmBankchoose301 to pick a method; for void and refund, it passes the trimmed
 * Memo as the refund number. On success the request's amount, operator and FlowNo are copied back,
 * with FlowNo stored in Memo. The kernel32 ini helpers stand apart from this path.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    public class Bank301 : BankBase
    {

        public Bank301()
        {
            this.BankCode = "301";
            this.BankName = "和包云pos系统商户扫码付接口(ver:1.07)";
            NeedRefNo = false;
        }

        /************************************************************************
        * 联机交易请求
        * **********************************************************************/
        public override BankParm Request(BankParm input)
        {         

            // Only Pay, Cancel and Return are supported; any other type returns a BankParm
            // carrying only the message.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                default:
                    BankParm aa = new BankParm();
                    aa.MessageText = "没有此接口";
                    return aa;
            }
        }
        /// <summary>
        /// 调用pos驱动的交易处理
        /// </summary>
        /// <param name="input">拼接资料</param>
        /// <param name="ls_transType">交易请求</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm temp = new BankParm();
            temp.Response = 0;
            string ut_posid = input.PosID.Trim();
            string OperID = input.OperID.Trim();  //操作员号
            var errorInfo = "";
            bool flag = false;
            var refundNo = "";
            string setType = "";
            string operDate;       //交易日期
            string merOrderNo; //商户订单号
            string amount;      //交易金额                    
            string oldtrace;   //原交易流水
            switch (ls_transType)
            {
                
                case "C":                    
                     {   
                        temp.TransType = TransType.Pay;     
                        FrmBankchoose301 frmc = new FrmBankchoose301();
                        // ShowDialog blocks until the form closes. Its bankNo is read before
                        // Dispose, and an empty value means nothing was chosen and ends the call.
                        frmc.ShowDialog();
                        setType = frmc.bankNo;
                        frmc.Dispose();
                        if (string.IsNullOrEmpty(setType))
                        {
                            GLog.WriteLog("未选择交易方式！");
                            temp.MessageText = "未选择交易方式";
                            return temp;
                        }

                        // The operator ID is passed as the merchant order number. The amount goes
                        // in cents without padding, e.g. 12.34 becomes "1234".
                        merOrderNo = OperID;
                        operDate = System.DateTime.Now.ToString("yyyyMMdd");//交易日期
                        var jesamt = Convert.ToInt32(input.Amount * 100);
                        amount = jesamt.ToString();//交易金额
                        // FlowNo must be non-null here. This step and both helper calls run
                        // outside the try, so their exceptions reach the caller.
                        oldtrace = input.FlowNo.Trim();   //原交易流水必填
                        // The selection "03" takes CloudPayAmt. Any other value must contain a
                        // '/', with its second part used as loginNo for CloudQuickPay; otherwise
                        // the [1] index throws.
                        if (setType == "03")
                        {
                            flag = HbyPayHelper.CloudPayAmt(amount, merOrderNo, operDate, oldtrace, ref errorInfo, true);
                        }
                        else {
                            var arry = setType.Split('/');
                            var loginNo = arry[1];
                            flag = HbyPayHelper.CloudQuickPay(amount, merOrderNo, operDate, oldtrace, loginNo, ref errorInfo, true);
                        }
                    }
                    break;
                case "D":
                case "R":
                    // Void and refund make the same call: the trimmed Memo is the refund number,
                    // and a successful pay result puts its FlowNo in Memo.
                    refundNo = input.Memo.Trim();
                    flag = HbyPayHelper.OrderRefundCPS(refundNo, ref errorInfo, true);
                    break;

                default:
                    temp.MessageText = "没有此交易类型";
                    return temp;
            }
            try
            {
                // The try covers only building the result. The helper fills errorInfo through ref,
                // and it is appended to the failure message.
                if (flag == true)
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Amount is copied from the request, and CardNo and ReferenceNo stay unset
                        // on success.
                        temp.Response = 1;
                        temp.Amount = input.Amount;
                        temp.OperID = input.OperID;
                        temp.OperName = input.OperName;
                        temp.Memo = input.FlowNo;
                        temp.MessageText = "";
                    }
                    else
                    {
                        temp.Response = 1;
                        temp.CardNo = "";
                        temp.Amount = 0;
                        temp.ReferenceNo = "";
                        temp.OperID = input.OperID;
                        temp.OperName = input.OperName;
                        temp.Memo = "";
                    }

                    return temp;
                }
                else
                {
                    temp.MessageText = "交易失败:"+ errorInfo;
                    return temp;
                }
            }
            catch (Exception e) 
            {
                temp.Response = 0;
                temp.MessageText = "向银行发送请求异常：" + e.Message; 
                GLog.WriteLog("向银行发送请求异常：" + e.Message);
                return temp;
            }

            
        }

        #region  初始化配置文件



        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
        [DllImport("kernel32")]

        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);

        /// <summary>
        /// Writes key=value under section in the ini file at filePath through the Win32 profile
        /// API.
        /// </summary>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)                       //写配置文件，段落-值名
        {
            return WritePrivateProfileString(section, key, value, filePath);
        }

        //读配置文件，段落-值名 
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // A missing file returns def; for an existing file, a missing key also yields def,
            // copied into the 32767-character buffer.
            if (!File.Exists(filePath)) return def;
            StringBuilder rev = new StringBuilder(32767);
            uint ii = (uint)GetPrivateProfileString(section, key, def, rev, 32767, filePath);
            return rev.ToString();
        }
        #endregion

        private string fun(string str, int len, char ch, bool isLeft = true)
        {
            if (isLeft)
            {
                if (str.Length >= len)
                {
                    return str.Substring(str.Length - len, len);
                }
                else
                {
                    return str.PadLeft(len, ch);
                }
            }
            else
            {
                if (str.Length >= len)
                {
                    return str.Substring(0, len);
                }
                else
                {
                    return str.PadRight(len, ch);
                }
            }
        }
    }
}
