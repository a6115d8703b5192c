/*
 * Handles 云闪付 pay and refund by handing the online exchange to two dialogs: FrmACPInit for pay and
 * FrmACPManager for void or return. Request maps pay, query, return and cancel to letters for
 * CallMeth, which answers query as unsupported. Each dialog reports through Result and a
 * slash-separated Message, whose first two parts CallMeth stores in ReferenceNo and Memo; a refund
 * later splits that Memo to recover them. On success, WritePrintFiles writes a GB2312 slip to
 * BankPrint.txt in the current directory.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Linq;
using EVMETOR.UnionPay.UPACP;
using com.unionpay.acp.sdk;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 云闪付新接口
    /// </summary>
    public class Bank126 : BankBase
    {
        public Bank126()
        {
            this.BankCode = "126";
            this.BankName = "云闪付(V2.3)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// 云闪付接口V2.3
        /// </summary>
        /// <param name="input">参数列表</param>
        /// <returns>返回列表</returns>
        public override BankParm Request(BankParm input)
        {
            // R and C take the same path in CallMeth, where the order's age decides the actual
            // type.
            switch (input.TransType)
            {
                case TransType.Pay:
                    {
                        return this.CallMeth(input, "P");
                    }
                case TransType.Query:
                    {
                        return this.CallMeth(input, "Q");
                    }
                case TransType.Return:
                    {
                        return this.CallMeth(input, "R");
                    }
                case TransType.Cancel:
                    {
                        return this.CallMeth(input, "C");
                    }
                default:
                    {
                        return new BankParm { MessageText = "没有此接口" };
                    }
            };
        }

        #region 相关接口方法
        /// <summary>
        /// Works on the caller's input object: it fills MerchantNo when empty, and for refunds it
        /// overwrites TransType, Memo and ReferenceNo before passing the object to the dialog.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm BankInfo = new BankParm();
            BankInfo.Response = 0;
            BankInfo.TransType = input.TransType;
            // An empty merchant number falls back to SDKConfig.MerId from the SDK configuration.
            if (string.IsNullOrEmpty(input.MerchantNo))
            {
                input.MerchantNo = SDKConfig.MerId;
            }
            switch (ls_transType)
            {
                case "P":  //消费支付
                    {
                        FrmACPInit frDoPay = new FrmACPInit(input);
                        frDoPay.ShowDialog();
                        if (frDoPay.Result)
                        {
                            // The dialog's Message needs at least two slash parts. Part 0 becomes
                            // ReferenceNo and part 1 goes in the middle of the Memo, so A/B gives
                            // ReferenceNo A and Memo 云闪付/B/A; a one-part Message throws
                            // IndexOutOfRangeException.
                            string[] strArr = frDoPay.Message.Split('/');
                            BankInfo.Response = 1;
                            BankInfo.MerchantNo = input.MerchantNo;
                            BankInfo.OperDate = input.OperDate;
                            BankInfo.Amount = input.Amount;
                            BankInfo.CardNo = "9999999999999999999";
                            BankInfo.OperID = input.OperID;
                            BankInfo.ReferenceNo = strArr[0];
                            BankInfo.Memo = "云闪付" + "/" + strArr[1] + "/" + strArr[0];
                        }
                        else
                        {
                            BankInfo.Response = 0;
                            BankInfo.MessageText = frDoPay.Message;
                        }
                        break;
                    }
                case "R":
                case "C":
                    {
                        string[] strArr = input.Memo.Split('/');		//获取退款方式
                        // The check requires three parts, because strArr[2] is read below and
                        // there is no catch here.
                        if (strArr.Length > 2)
                        {
                            //退款备注 返回码/orderid/queryid
                            //交易时间判断
                            DateTime currentTime = DateTime.Now.Date;
                            // Dates are cut to midnight. A gap of 0 days makes this a cancel; any
                            // other gap, including a future order date, makes it a return,
                            // whichever of R or C was requested.
                            DateTime OrderTime = input.OperDate.Date;
                            int ref_date = (int)(currentTime - OrderTime).Days;
                            if (ref_date >= 0 && ref_date < 1)
                            {
                                BankInfo.TransType = TransType.Cancel;
                                input.TransType = TransType.Cancel;
                            }
                            else
                            {
                                BankInfo.TransType = TransType.Return;
                                input.TransType = TransType.Return;
                            }
                            // From the Memo 云闪付/B/A built at pay time, the dialog receives B in
                            // Memo and A in ReferenceNo.
                            input.Memo = strArr[1];
                            input.ReferenceNo = strArr[2];
                            //注销
                            FrmACPManager frmReturn = new FrmACPManager(input, "");
                            frmReturn.ShowDialog();
                            if (frmReturn.Result)
                            {
                                // Same Message rules as the pay path: at least two parts, and the
                                // new Memo keeps the 云闪付/part1/part0 form so it splits the same
                                // way.
                                string[] retmsg = frmReturn.Message.Split('/');
                                BankInfo.Response = 1;
                                BankInfo.MerchantNo = input.MerchantNo;
                                BankInfo.OperDate = input.OperDate;
                                BankInfo.Amount = input.Amount;
                                BankInfo.CardNo = "9999999999999999999";
                                BankInfo.OperID = input.OperID;
                                BankInfo.ReferenceNo = retmsg[0];
                                BankInfo.Memo = "云闪付" + "/" + retmsg[1] + "/" + retmsg[0];
                            }
                            else
                            {
                                BankInfo.Response = 0;
                                BankInfo.MessageText = frmReturn.Message;
                            }
                        }
                        else
                        {
                            // A Memo with fewer than three parts fails and is logged without the
                            // dialog being opened.
                            BankInfo.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            BankInfo.MessageText = "Memo信息有误";
                            return BankInfo;
                        }
                        break;
                    }
                case "Q":
                default:
                    {
                        // Query and any other code fail with Response 0, and no slip is written.
                        BankInfo.Response = 0;
                        BankInfo.MessageText = "不支持此交易类型";
                        break;
                    }
            }
            // The slip is written only on success, and PrintFile is set only if the write worked;
            // otherwise it stays unset.
            if (BankInfo.Response == 1)
            {
                bool boolPrint = WritePrintFiles(BankInfo);
                if (boolPrint)
                {
                    BankInfo.PrintFile = "BankPrint.txt";
                }
            }
            return BankInfo;
        }

        /// <summary>
        /// 写打印凭条
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input)
        {
            // The old file is removed first, so a failed write does not leave a previous slip
            // behind.
            if (File.Exists("BankPrint.txt") == true)
            {
                File.Delete("BankPrint.txt");
            }
            StringBuilder printdata = new StringBuilder();
            printdata.Append("\r\n\r\n");
            printdata.Append("          云闪付签购单           \r\n");
            printdata.Append("------------------------------\r\n");
            printdata.Append("商户编号(TERMINAL NAME)：\r\n");
            printdata.Append("　　" + input.MerchantNo + "\r\n");
            printdata.Append("操作员号(OPERATOR NO)：\r\n");
            printdata.Append("　　" + input.OperID + "\r\n");
            printdata.Append("交易类型(TRANS TYPE)：\r\n");
            if (input.TransType == TransType.Pay)
            {
                printdata.Append("　　消费付款\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                printdata.Append("　　取消交易\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                printdata.Append("　　退款交易\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                printdata.Append("　　交易查询\r\n");
            }
            else
            {
                printdata.Append("　　其它交易\r\n");
            }
            printdata.Append("交易流水号(VOUCHER NO)：\r\n");
            printdata.Append("　　" + input.ReferenceNo + "\r\n");
            printdata.Append("日期时间(DATE/TIME)：\r\n");
            printdata.Append("　　" + input.OperDate + "\r\n");
            printdata.Append("金额(AMOUNT)：\r\n");
            printdata.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            printdata.Append("备注(REFERENCE)：\r\n");
            printdata.Append(input.Memo + "\r\n");
            printdata.Append("------------------------------\r\n");
            printdata.Append("\r\n");

            bool boolPrint = true;
            try
            {
                // FileMode.Create truncates, and the using block disposes the stream again after
                // the explicit Close and Dispose, which FileStream permits. Any exception returns
                // false.
                using (FileStream fs = System.IO.File.Open("BankPrint.txt", FileMode.Create))
                {
                Encoding gb = Encoding.GetEncoding("GB2312");
                byte[] bufferData = gb.GetBytes(printdata.ToString());
                fs.Write(bufferData, 0, bufferData.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
                }
            }
            catch (Exception)
            {
                boolPrint = false;
                return boolPrint;
            }
            return boolPrint;
        }
        #endregion
    }
}
