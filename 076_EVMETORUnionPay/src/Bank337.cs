/*
 * Runs code-based payments for 联合支付 through a FrmManager_in dialog. The cashier enters a code in
 * FrmBankNOchoose, and only codes starting with "L" are accepted. Request maps Pay, Cancel and
 * Return to "C", "D" and "R". A sale with code "11" and a matching saved order becomes query "M".
 * Cancel and Return pass the entry test but reach the default case of the final switch and get its
 * message. Success requires status "02" and stores the bank name and the dialog message in Memo.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Web;
using Newtonsoft.Json;
using LakalaPaySDK;

namespace EVMETOR.UnionPay
{
    public class Bank337 : BankBase
    {
        public Bank337() : base()
        {
            this.BankCode = "337";
            this.BankName = "联合支付";
            this.NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                default:
                    return new BankParm() { MessageText = "不支持此接口" };

            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();

            result.Response = 0;
            string bankName = "银联卡";
            string retInfo = "";

            // The form is disposed right after bankNo is read. An empty value shows a message box
            // and returns with Response 0.
            if (ls_transType == "C")
            {
                dotNetPOS.FrmBankNOchoose frm = new dotNetPOS.FrmBankNOchoose();
                frm.ShowDialog();
                string bankCode = frm.bankNo ;
                frm.Dispose();
                if (string.IsNullOrEmpty(bankCode))
                {
                    System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                    return result;
                }
                else
                {
                    // Empty codes have already returned, so this test holds for every code that
                    // reaches it.
                    if (bankCode.Length >= 1)
                    {
                        input.PayCode = bankCode;
                    }
                    else
                    {
                        MessageBox.Show("录入条码有误！");
                        return result;
                    }
                }
            }
            // Unlike the other banks, a missing order file does not stop here. Mode stays "C" with
            // code "11", and the "L" test below rejects it because the first character is "1".
            if (input.PayCode == "11" && ls_transType == "C")
            {
                String dir = "";
                dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                String filename = input.FlowNo + ".txt";
                String fullDir = dir + "\\log\\UnionPayHistoryOrder\\" + filename;
                if (System.IO.File.Exists(fullDir))
                {
                    GLog.WriteLog("银联接口查询结果,小票号:" +  input.FlowNo );
                    string retStr = BankIniFileHelper.Read(fullDir).ToString();
                    // The record needs at least four '|' fields: [0] order number, [1] amount as
                    // two-decimal text, [3] pay code.
                    string[] retArray = retStr.Split('|');
                    
                    if (input.Amount.ToString("F2") == retArray[1])
                    {
                        
                        // Mode "M" runs the query dialog instead of a new payment.
                        ls_transType = "M";
                        input.Memo = retArray[0];
                        input.PayCode = retArray[3];
                   
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                
                    }
                    else
                    {
                        result.MessageText = "金额不一样，无需异常订单查询！";
                        return result;
                    }
                }
               
            }
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    bankName = "银联卡";
                    result.MessageText = "只支持联合条码支付！";
                    return result;
                }
                else  
                {
                    // The test is case-sensitive and looks only at the first character, so "L123"
                    // passes and "l123" does not.
                    if (input.PayCode.Substring(0,1) == "L")
                    {
                        bankName = "联合支付";
                    }
                    else
                    {
                    result.MessageText = "只支持联合支付！";
                    return result;
                    }
                }
            }



            if (
               (!string.IsNullOrEmpty(input.PayCode) && ls_transType == "C")   ||
                ls_transType == "D" ||  ls_transType == "R" ||ls_transType == "M"
                )
                {
                commonRetParam tmpRet = new commonRetParam();
                string mchID = string.Empty;
                result.Response = 0;
                // The IDs are padded to 10 characters. This class's Space clamps negative counts,
                // so longer IDs pass through unchanged.
                string PosID = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
                string OperID = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
                switch (ls_transType)
                {
                    
                    case "C":
                        result.TransType = TransType.Pay;
                        FrmManager_in dlg_SHQrPay = new FrmManager_in(input);
                        dlg_SHQrPay.ShowDialog();
                        tmpRet = dlg_SHQrPay.Ret;
                        // Each dialog is disposed after its Ret is read, so Ret must be copied out
                        // before Dispose.
                        dlg_SHQrPay.Dispose();
                        break;
                    case "M":
                        result.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in dlg_SHQrQuery = new FrmManager_in(input);
                        dlg_SHQrQuery.ShowDialog();
                        tmpRet = dlg_SHQrQuery.Ret;
                        dlg_SHQrQuery.Dispose();

                        break;
                    // Cancel and Return end here with this message and Response 0.
                    default:
                        result.MessageText = "没有此交易类型";
                        return result;
                }

                // Only status "02" counts as success. Any other status reports the dialog's Msg.
                if (tmpRet.status == "02")
                {
                    result.Response = 1;
                    result.CardNo = "99999999999999999999";
                    result.Amount = input.Amount;
                    // The reference number is always the fixed "123456".
                    result.ReferenceNo = "123456";
                    result.OperID = input.OperID;
                    result.PrintFile = retInfo;
                    result.OperName = input.OperName;
                    // Memo holds just two segments, the bank name and the dialog message.
                    result.Memo =  bankName + "/" + tmpRet.Msg;

                    result.MessageText = "交易成功！";
                }
                else
                {
                    result.MessageText = tmpRet.Msg;
                }

            }
            
            return result;
        }
        #region 通用功能
        /// <summary>
        /// 获取字符串右边指定长度字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, and shorter strings are unchanged: ("ABCDEFG", 3)
            // gives "EFG".
            int str_index = 0;
            if (str.Length > num)
            {
                str_index = str.Length - num;
                str = str.Substring(str_index, num);
            }
            return str;
        }

        /// <summary>
        /// 空格字符串
        /// </summary>
        /// <param name="count">长度</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Math.Max turns a negative count into zero, so Space(-3) returns "" instead of
            // throwing.
            String s = String.Empty.PadLeft(Math.Max(count, 0), ' ');
            return s;
        }
        #endregion
    }
}
