/*
 * Drives requests for bank code 136 through methods of an external component, which Invoke reaches
 * by name. Request maps TransType to a letter code. For every code except K and T, CallMeth first
 * checks the terminal link, then calls one component method and treats output starting with 00 as
 * success. Invoke turns a null result or an exception into text starting with 99, so failures
 * reach the same two-character check. For a sale, the type chosen in a dialog is passed with the
 * amount in cents, and GetBankType turns that code into the memo's label.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Net.Sockets;

namespace EVMETOR.UnionPay
{
    public class Bank136 : BankBase
    {
        public Bank136()
        {
            BankCode = "136";
            BankName = "浙江农信OCX V1.2.1";
            NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            // Cancel and Return get separate letters here, but CallMeth chooses between cancelling
            // and returning by transaction date, not by the letter.
            switch (input.TransType)
            {
                case TransType.Pay:
                    {
                        return CallMeth(input, "C");
                    }
                case TransType.Cancel:
                    {
                        return CallMeth(input, "D");
                    }
                case TransType.Return:
                    {
                        return CallMeth(input, "R");
                    }
                case TransType.Query:
                    {
                        return CallMeth(input, "Q");
                    }
                case TransType.SignIn:
                    {
                        return CallMeth(input, "A");
                    }
                case TransType.QueryLast:
                    {
                        return CallMeth(input, "L");
                    }
                case TransType.CheckLink:
                    {
                        return CallMeth(input, "K");
                    }
                case TransType.Reset:
                    {
                        return CallMeth(input, "T");
                    }
                default:
                    {
                        return new BankParm { MessageText = "不支持此接口" };
                    }
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Component output must be at least two characters long. A shorter string makes
            // Substring throw, and the catch turns that into a failed result carrying the
            // exception message.
            BankParm BParm = new BankParm();
            BParm.Response = 0;
            string ls_out = string.Empty;
            string bankType = string.Empty;
            try
            {
                //检查终端连接状态
                if (ls_transType != "K" && ls_transType != "T")
                {
                    // The link check runs before each business call. K is the check itself, and T
                    // resets the terminal, so both skip it.
                    ls_out = Invoke("DoCheckLink", null);
                    if (ls_out.Substring(0, 2) != "00")
                    {
                        // The cashier sees a message box in addition to the MessageText returned.
                        MessageBox.Show("终端连接检测失败！", "提示");
                        BParm.MessageText = "终端连接检测失败！";
                        return BParm;
                    }
                    else
                    {
                        ls_out = string.Empty;
                    }
                }
                switch (ls_transType)
                {
                    case "C":
                        {
                            BParm.TransType = TransType.Pay;
                            FrmBankchoose136 FrmChoose = new FrmBankchoose136();
                            FrmChoose.ShowDialog();
                            bankType = FrmChoose.bankNo;
                            // An empty type means the dialog was closed without a choice. Response
                            // stays 0, and MessageText is not set.
                            if (string.IsNullOrEmpty(bankType))
                            {
                                MessageBox.Show("未选择交易方式！", "提示");
                                return BParm;
                            }
                            // The amount is sent in cents as a plain decimal string: 12.34 becomes
                            // "1234".
                            ls_out = Invoke("DoConsume", new object[] { bankType, (Convert.ToInt32(input.Amount * 100)).ToString() });
                        }
                        break;
                    case "D":
                    case "R":
                        {
                            // Both D and R choose the component method from the original date
                            // alone. Same calendar day gives size 0, DoRefund and a Cancel result.
                            // An earlier day, such as one day back with size 1, gives
                            // DoReturnGoods and a Return result. An OperDate after today gives a
                            // negative size and is also handled as a return.
                            DateTime dtNow = System.DateTime.Now.Date;
                            DateTime dtsrdate = input.OperDate.Date;
                            int size = ((TimeSpan)(dtNow - dtsrdate)).Days;
                            //退货 同天 冲正
                            if (size >= 0 && size < 1)
                            {
                                BParm.TransType = TransType.Cancel;
                                ls_out = Invoke("DoRefund", null);
                            }
                            else
                            {
                                BParm.TransType = TransType.Return;
                                ls_out = Invoke("DoReturnGoods", null);
                            }
                        }
                        break;
                    case "Q":
                        {
                            BParm.TransType = TransType.Query;
                            ls_out = Invoke("DoGetBalance", null);
                        }
                        break;
                    case "A":
                        {
                            BParm.TransType = TransType.SignIn;
                            ls_out = Invoke("DoSignIn", null);
                        }
                        break;
                    case "L":
                        {
                            BParm.TransType = TransType.QueryLast;
                            ls_out = Invoke("DoSearchLastTrans", null);
                        }
                        break;
                    case "K":
                        {
                            BParm.TransType = TransType.CheckLink;
                            ls_out = Invoke("DoCheckLink", null);
                        }
                        break;
                    case "T":
                        {
                            BParm.TransType = TransType.Reset;
                            ls_out = Invoke("DoReset", null);
                        }
                        break;
                    default:
                        {
                            return new BankParm { MessageText = "没有此接口" };
                        }
                }

                // Only the first two characters decide success; the rest of the output is kept as
                // text.
                string chk = ls_out.Substring(0, 2);
                if (chk == "00")
                {
                    if (ls_transType == "C") //消费 获得订单号
                    {
                        BParm.Response = 1;
                        BParm.CardNo = "99999999999999999999";
                        BParm.Amount = input.Amount;
                        BParm.ReferenceNo = "000000";
                        BParm.PrintFile = "";
                        BParm.OperID = input.OperID;
                        BParm.OperName = input.OperName;
                        // The memo is the label for the chosen type code followed by the whole
                        // component output. ReferenceNo is a fixed 000000, and CardNo is twenty
                        // 9s.
                        BParm.Memo = GetBankType(bankType) + "/" + ls_out;
                        BParm.MessageText = "";
                    }
                    else
                    {
                        BParm.Response = 1;
                        BParm.CardNo = "";
                        // Successes other than a sale report Amount 0 and an empty memo.
                        BParm.Amount = 0;
                        BParm.ReferenceNo = "";
                        BParm.PrintFile = "";
                        BParm.OperID = input.OperID;
                        BParm.OperName = input.OperName;
                        BParm.Memo = "";
                        BParm.MessageText = "";
                    }
                }
                else
                {
                    BParm.Response = 0;
                    // The failure message repeats the full output, including its two-character
                    // code.
                    BParm.MessageText = "交易失败:" + ls_out.ToString();
                }
            }
            catch (Exception e)
            {
                BParm.Response = 0;
                BParm.MessageText = e.Message;
                GLog.WriteLog("交易异常:" + e.Message);
            }
            return BParm;
        }

        /// <summary>
        /// 交易类型
        /// </summary>
        private string GetBankType(string bankNo)
        {
            // Maps the two-character type code returned by the choice dialog to the label used as
            // the first memo part. Known codes run from 01 to 09 plus 0A; any other value gives
            // 未知类型.
            string result = "";
            switch (bankNo)
            {
                case "01"://银联
                    result = "银行卡";
                    break;
                case "02"://微信被扫
                    result = "微信被扫";
                    break;
                case "03"://微信主扫
                    result = "微信主扫";
                    break;
                case "04"://支付宝被扫
                    result = "支付宝被扫";
                    break;
                case "05"://支付宝主扫
                    result = "支付宝主扫";
                    break;
                case "06":
                    result = "丰收付被扫";
                    break;
                case "07":
                    result = "丰收付主扫";
                    break;
                case "08":
                    result = "小额免密";
                    break;
                case "09"://银标二维码被扫
                    result = "银标二维码被扫";
                    break;
                case "0A":
                    result = "银标二维码主扫";
                    break;
                default:
                    result = "未知类型";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 调度Center OCX 方法
        /// </summary>
        private string Invoke(string MethodName, object[] parameters)
        {
            string ls_out = "";
            try
            {
                // Calls MethodName on the named type in the DLL from the application's startup
                // folder, with parameters null for methods that take no arguments.
                object obj = Util.Invoke(Application.StartupPath + "\\Centerm.dll", "Centerm.Pos", MethodName, parameters);
                if (obj != null)
                {
                    ls_out = obj.ToString();
                }
                else
                {
                    // A null result and an exception both become text starting with 99. CallMeth's
                    // 00 check treats these as failures while the reason stays readable.
                    ls_out = "99未知错误";
                }
            }
            catch (Exception e)
            {
                ls_out = "99" + e.Message;
                GLog.WriteLog("Invoke异常:" + e.Message);
            }
            return ls_out;
        }
    }
}
