/*
 * Drives a payment terminal library through native calls. Request maps a POS transaction type to a
 * one-letter code, and CallMeth carries it out. CallMeth first checks the link, skipping the check
 * only for codes K and T, which Request never produces. For a purchase it then has the cashier
 * pick a payment method, generates a ten-digit random order number and calls DoConsume with the
 * amount in cents. Every native call writes into the one buffer allRet, and the first two
 * characters of its text decide success ("00").
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
namespace EVMETOR.UnionPay
{
    using dotNetPOS;
    using System.Windows.Forms;

    /// <summary>
    /// 丰收付
    /// </summary>
    public class Bank276 : BankBase
    {
        //初始化
        [DllImport(@"C:\itlgpos\conf\itlgpos.dll")]
        private static extern Int32 DoSignIn(StringBuilder strInput);
        /// <summary>
        /// All entry points load from the same fixed absolute path. The caller supplies each
        /// StringBuilder output buffer, and the native side fills it with the reply text.
        /// </summary>
        [DllImport("C:\\itlgpos\\conf\\itlgpos.dll")]
        public static extern int DoCheckLink(StringBuilder strInput);
        [DllImport("C:\\itlgpos\\conf\\itlgpos.dll")]
        public static extern int DoConsume(StringBuilder chTranType, StringBuilder chAmt, StringBuilder chComOrderNO, StringBuilder pchRet);
        [DllImport("C:\\itlgpos\\conf\\itlgpos.dll")]
        public static extern int DoSearchTrans(StringBuilder chComOrderNO, StringBuilder pchRet);
        [DllImport("C:\\itlgpos\\conf\\itlgpos.dll")]
        public static extern int DoGetBalance(StringBuilder pchRet);//查询
        [DllImport("C:\\itlgpos\\conf\\itlgpos.dll")]
        public static extern int DoSearchLastTrans(StringBuilder pchRet);//查询最近一笔成功的交易

        public Bank276()
        {
            this.BankCode = "276";
            this.BankName = "浙江农信OCX V1.3.1";
            this.NeedRefNo = false;
        }
        /// <summary>
        /// Only Pay, Query, SignIn and QueryLast are handled. Any other type returns a BankParm
        /// with only MessageText set.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.QueryLast:
                    return CallMeth(input, "L");
                default:
                    return new BankParm { MessageText = "不支持此接口" };
            }
        }

        /// <summary>
        /// ls_transType is one of the letters produced by Request. An unknown letter returns a
        /// message-only BankParm from the inner switch, after the link check has already run.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            //初始化
            ret.Response = 0;
            int rtnTranType = 0;
            StringBuilder chAmt = new StringBuilder();
            // The link check and the transaction call both use this buffer. The text parsed at the
            // end is whatever the buffer holds after the transaction call.
            StringBuilder allRet = new StringBuilder(4096);
            StringBuilder chComOrderNO = new StringBuilder();
            string chComOrderNOString = string.Empty;
            string chkBankName = string.Empty;
            try
            {
                //系统校验连接
                if (ls_transType != "K" && ls_transType != "T")
                {
                    rtnTranType = DoCheckLink(allRet);
                    // If the link reply is shorter than two characters, Substring throws. The
                    // catch below then turns that exception's message into MessageText.
                    if (allRet.ToString().Substring(0, 2) != "00")
                    {
                        GLog.WriteLog("终端连接检测失败");
                        ret.MessageText = "终端连接检测失败！";
                        return ret;
                    }
                }
             
                switch (ls_transType)
                {
                    case "C"://消费
                        //银行卡 ,微信 ，支付宝
                        ret.TransType = TransType.Pay;//消费
                        // The dialog's bankNo is the method code that GetBankType later maps, such
                        // as "01". An empty value means nothing was chosen, and ret returns with
                        // Response 0 and no MessageText.
                        FrmBankchoose276 chooFrm = new FrmBankchoose276();
                        chooFrm.ShowDialog();
                        chkBankName = chooFrm.bankNo;
                        if (string.IsNullOrEmpty(chkBankName))
                        {
                            GLog.WriteLog("未选择交易方式！"); return ret;
                        }

                        StringBuilder pcComment = new StringBuilder();
                        pcComment.Append(chkBankName);
                        // The random string is the order number sent to the terminal. It is logged
                        // beside the receipt FlowNo so the two can be matched.
                        chComOrderNOString = GenerateRandomCode(10);
                        GLog.WriteLog(string.Format("记录小票单号:{0},传入银联的随机票号:{1}", input.FlowNo, chComOrderNOString));
                        chComOrderNO.Append(chComOrderNOString);//订单号
                        // Amount becomes integer cents, so 12.34 gives "1234". Convert.ToInt32 on
                        // a decimal rounds halves to even, so 0.125 × 100 = 12.5 gives 12.
                        chAmt.Append(Convert.ToInt32(input.Amount * 100).ToString());
                        // pcComment passes the chosen method code in the slot the import names
                        // chTranType.
                        rtnTranType = DoConsume(pcComment, chAmt, chComOrderNO, allRet);
                        break;
                    case "Q"://查询
                        ret.TransType = TransType.Query;
                        rtnTranType = DoGetBalance(allRet);
                        break;
                    case "A"://签到
                        ret.TransType = TransType.SignIn;
                        rtnTranType = DoSignIn(allRet);
                        break;
                    case "L"://查询最近一笔成功的交易
                        ret.TransType = TransType.QueryLast;
                        rtnTranType = DoSearchLastTrans(allRet);
                        break;
                    default:
                        return new BankParm { MessageText = "没有此接口" };
                }

                string chkDataString = allRet.ToString();
                GLog.WriteLog("交易返回状态码:" + rtnTranType + ",输出数据: " + chkDataString);
                // Success depends only on the first two reply characters. The native return value
                // rtnTranType is only logged.
                if (chkDataString.Substring(0, 2) == "00")
                {
                    if (ls_transType == "C")
                    {                        
                        ret.Response = 1;
                        // Purchases get a fixed card number and reference number, because no
                        // fields are parsed out of the reply.
                        ret.CardNo = "99999999999999999999";
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = "000000";
                        ret.PrintFile = "";
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        // For example, method "02", order "0123456789" and reply "00…" produce
                        // "微信被扫/0123456789/00…".
                        ret.Memo = GetBankType(chkBankName) + "/" + chComOrderNOString + "/" + chkDataString;
                        ret.MessageText = "";
                    }
                    else
                    {
                        ret.Response = 1;
                        ret.CardNo = "";
                        ret.Amount = 0;
                        ret.ReferenceNo = "";
                        ret.PrintFile = "";
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                    }
                }
                else
                {
                    ret.Response = 0;
                    // The failure message carries the whole raw reply text.
                    ret.MessageText = "交易失败:" + chkDataString.ToString();
                }
                return ret;
            }
            catch (Exception msg)
            {
                // This path is reached when a native call throws, or when a reply is too short for
                // Substring(0, 2).
                ret.Response = 0;
                ret.MessageText = msg.Message;
                GLog.WriteLog("交易异常:" + msg.Message);
                return ret;
            }
        }

        /// <summary>
        /// Codes "01" to "09" and "0A" map to method labels. Any other code, including an empty
        /// one, yields 未知类型.
        /// </summary>
        private string GetBankType(string bankNo)
        {
            string payType = "";
            switch (bankNo)
            {
                case "01":
                    payType = "银行卡";

                    break;
                case "02":
                    payType = "微信被扫";
                    break;
                case "03":
                    payType = "微信主扫";
                    break;
                case "04":
                    payType = "支付宝被扫";
                    break;
                case "05":
                    payType = "支付宝主扫";
                    break;
                case "06":
                    payType = "丰收付被扫";
                    break;
                case "07":
                    payType = "丰收付主扫";
                    break;
                case "08":
                    payType = "小额免密";
                    break;
                case "09":
                    payType = "银标二维码被扫";
                    break;
                case "0A":
                    payType = "银标二维码主扫";
                    break;
                default:
                    payType = "未知类型";
                    break;
            }
            return payType;
        }

        /// <summary>
        /// 生成指定长度的随机数字字符串
        /// </summary>
        /// <param name="length">要生成的随机数字字符串的长度</param>
        /// <returns>生成的随机数字字符串</returns>
        private string GenerateRandomCode(int length)
        {
            // Each digit comes from a fresh Random seeded with a new Guid's hash and drawn from 0
            // to 9. A length of 10 gives ten characters, and a length of 0 gives an empty string.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                Random rd = new Random(Guid.NewGuid().GetHashCode());
                sb.Append(rd.Next(0, 10));
            }
            return sb.ToString();
        }
    }
}
