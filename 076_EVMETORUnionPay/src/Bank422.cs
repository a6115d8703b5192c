/*
 * Validates a scanned code, hands the pay, refund or re-query step to the FrmManager_in dialog and
 * turns its Ret into a BankParm. Request covers only pay, cancel and return. The "M" re-query is
 * reached when a sale's PayCode is "11" and the cashier picks a logged order with the same amount.
 * On success the Memo is written as kind/code/amount-in-cents. A refund needs that three-part Memo
 * and takes its second part as the refund number.
 */
using System;
using System.Windows.Forms;
using GalriNex;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank422 : BankBase
    {
        public Bank422()
        {
            BankCode = "422";
            BankName = "农商行富友合作方";
            NeedRefNo = false;
        }

        /// <summary>
        /// 交易请求
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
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
                default:
                    return new BankParm { MessageText = "不支持此接口" };
            }

        }

        /// <summary>
        /// 特殊接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bpOut = new BankParm();
            bpOut.Response = 0;

            string bankType = "银联卡";
            string moneychoice = "银联卡";
            string outFile = "";

            FrmBankchoose146 chooseBank = null;
            //选择接口
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                // This runs only for a sale with AutoFlag "2". An empty choice cancels, "银行卡"
                // clears PayCode, and any other choice takes the dialog's scanned code.
                chooseBank = new FrmBankchoose146(ls_transType == "C");
                chooseBank.ShowDialog();
                moneychoice = chooseBank.bankNo;
                if (string.IsNullOrEmpty(moneychoice)) { bpOut.MessageText = "收银员取消交易!"; return bpOut; }
                if (moneychoice == "银行卡")
                {
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = chooseBank.QrCode;
                }

            }
            #region//异常查询处理
            //2022-4-18异常订单处理，增加一个异常查询
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The history file name uses the UTC+8 date. The chosen '|' entry needs at least
                // four parts, and its amount text must equal Amount formatted to two decimals.
                DateTime nowdt = DateTime.UtcNow;
                DateTime dt = nowdt.AddHours(8);//转换为北京时间
                string filename = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";
                string dirPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filePath = dirPath + @"\log\UnionPayHistoryOrder\" + filename;
                if (System.IO.File.Exists(filePath))
                {
                    FormVerification ver = new FormVerification();
                    ver.ShowDialog();
                    string retinfo = ver.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo)) { bpOut.MessageText = "没有选择订单进行相应查询！"; return bpOut; }
                    string[] arrinfo = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == arrinfo[1])
                    {
                        ls_transType = "M";
                        input.Memo = arrinfo[0];
                        input.PayCode = arrinfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else { bpOut.MessageText = "金额不一样，无需异常订单查询！"; return bpOut; }
                }
                else
                {
                    bpOut.MessageText = "输入条码错误！"; return bpOut;
                }
            }
            #endregion

            if (ls_transType == "C" || ls_transType == "M")
            {
                // The same 13-to-24-character window applies as for scanned codes. Unlike a
                // too-short or too-long code, a code that Util.confirmPayType cannot classify is
                // kept, with the kind "其它条码".
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    bankType = "银联卡";
                    bpOut.MessageText = "只支持微信支付宝银联二维码！";
                    return bpOut;
                }
                else
                {
                    bankType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(bankType) || bankType == "")
                    {
                        bankType = "其它条码";
                    }
                }
            }

            // Because && binds tighter than ||, the PayCode test applies only to "C". An empty
            // code for "C" has already been refused above.
            if (!string.IsNullOrEmpty(input.PayCode) && ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
            {
                commonRetParam fuyout = new commonRetParam();
                bpOut.Response = 0;
                // The POS and operator IDs are padded to 10 characters. An ID longer than 10 gets
                // no padding.
                string pos = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string opId = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));
                // respCode becomes the middle part of the Memo: the dialog's message for pay and
                // query, or the stored refund number for a refund.
                string respCode = string.Empty;
                switch (ls_transType)
                {
                    case "C":
                        {
                            bpOut.TransType = TransType.Pay;//消费交易

                            FrmManager_in fumin = new FrmManager_in(input);
                            fumin.ShowDialog();
                            fuyout = fumin.Ret;
                            respCode = fuyout.Msg;
                            break;
                        }

                    case "D":
                    case "R":
                        // Cancel is handled the same way as a return.
                        bpOut.TransType = TransType.Return;//退货

                        string[] meminfo = input.Memo.Split('/');//input.Memo.Split('/')需要拆分订单类型，退款单号，消费流水
                        respCode = string.Empty;
                        
                        // The Memo must split into at least three '/' parts, as written on
                        // success. Part 0 restores the kind.
                        if (meminfo.Length >= 3)
                        {
                            bankType = meminfo[0];
                            respCode = meminfo[1];//退款单号
                        }
                        else
                        {
                            bpOut.MessageText = "退款信息有误!";
                            return bpOut;
                        }

                        input.TransType = TransType.Return;
                        FrmManager_in fumin1 = new FrmManager_in(input);
                        fumin1.ShowDialog();
                        fuyout = fumin1.Ret;
                        break;

                    case "M":
                        bpOut.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in fumin2 = new FrmManager_in(input);
                        fumin2.ShowDialog();
                        fuyout = fumin2.Ret;
                        respCode = fuyout.Msg;
                        break;

                    default:
                        bpOut.MessageText = "没有此交易类型";
                        return bpOut;
                }
                // Status "02" marks success. Otherwise only MessageText changes, and Response
                // stays 0.
                if (fuyout.status == "02")
                {
                    // The amount goes into the Memo in cents: 12.34 gives "1234".
                    string tranAmt = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                    bpOut.Response = 1;
                    // The card number is a 20-nine placeholder, and PrintFile stays empty.
                    bpOut.CardNo = "99999999999999999999";
                    bpOut.Amount = input.Amount;
                    // ReferenceNo is the dialog's orderNo_SX, or empty when that is null or empty.
                    bpOut.ReferenceNo = string.IsNullOrEmpty(fuyout.orderNo_SX) ? string.Empty : fuyout.orderNo_SX;
                    bpOut.OperID = input.OperID;
                    bpOut.PrintFile = outFile;//TransType.Pay 交易与退款交易时给这个值
                    bpOut.OperName = input.OperName;
                    bpOut.Memo = bankType + "/" + respCode + "/" + tranAmt;
                    bpOut.MessageText = "交易成功！";
                }
                else
                {
                    bpOut.MessageText = fuyout.Msg;
                }
            }

        return bpOut;
        }
        /// <summary>
        /// Keeps the last num characters: ("ABCDEF", 4) gives "CDEF". A string no longer than num
        /// is returned unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int len = 0;
            if (str.Length > num)
            {
                len = str.Length - num;
                str = str.Substring(len, num);
            }
            return str;
        }
        /// <summary>
        /// Returns count spaces. Callers clamp count to at least 0 with Math.Max because PadLeft
        /// throws on a negative width, so an ID of 12 characters gets no padding.
        /// </summary>
        protected  string Space(int count)
        {
            string spacecount = String.Empty.PadLeft(count,' '); 
            return spacecount;
        }
    }
}
