/*
 * Handles scanned QR payments only, with sales, refunds and order lookups all running through the
 * modal FrmManager_in dialog, where a Ret status of "02" counts as success. Request maps TransType
 * to a code letter. CallMeth first applies the method picker and the "11" history-file lookup,
 * then refuses any sale or lookup without a valid scan. On success it returns fixed card and
 * reference values, with Memo set to the pay type and the dialog message. WritePrintFiles stands
 * apart and renders a sales slip from a BankParm into BankPrint.txt.
 */
using System;
using System.Text;

namespace EVMETOR.UnionPay
{
    public class Bank367 : BankBase
    {
        public Bank367()
            : base()
        {
            this.BankCode = "367";
            this.BankName = "翼呗支付";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps four TransTypes to code letters, and any other TransType gets a fresh BankParm with
        /// a "no such interface" message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                default:
                    {
                        BankParm ret1 = new BankParm();
                        ret1.MessageText = "没有此接口";
                        return ret1;
                    }
            }
        }


        public  BankParm CallMeth(BankParm input, string ls_transType)
        {
            //返回值
            BankParm ret = new BankParm();
            commonRetParam crp = new commonRetParam();
            ret.Response = 0;
            // TransType starts as a copy of the input's and is replaced with Return or Query in
            // the refund and lookup branches. The input's PayCode, Memo and TransType may also be
            // changed by this call.
            ret.TransType = input.TransType;
            string PayTypeName = "";
            string OV_BCH = "银联卡";
            FrmBankchoose146 bankchoose = null;//界面选择类型
            // Choosing "银行卡" clears PayCode, which the scan check below then refuses with
            // "请扫码交易!", because this adapter has no card path.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                bankchoose = new FrmBankchoose146((ls_transType == "C"));
                bankchoose.ShowDialog();
                OV_BCH = bankchoose.bankNo;
                if (string.IsNullOrEmpty(OV_BCH))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                else if (OV_BCH == "银行卡")
                {
                    OV_BCH = "银联卡";
                    input.PayCode = "";
                }
                else
                    input.PayCode = bankchoose.QrCode;
            }

            //处理冲正交易
            if (input.PayCode == "11" && ls_transType == "C")//已经支付过的二维码不存在支付识别码
            {
                //获取UnionPayHistoryOrder文件夹下的订单
                DateTime dtime = DateTime.UtcNow.AddHours(8);
                // The file name uses the UTC+8 calendar date, and only its existence is checked,
                // since the row itself comes from FormVerification.
                string filename = "UnionPayHistoryOrder_" + dtime.ToString("yyyy-MM-dd") + ".txt";
                string strPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string str = strPath + "\\log\\UnionPayHistoryOrder\\" + filename;
                if (System.IO.File.Exists(str))
                {
                    //弹出选择窗口，供退款依据
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();
                    string retinfo = fv.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    else
                    {
                        // The chosen row needs at least four '|'-parts: [0] is the order number
                        // that goes into Memo, [1] is the amount compared at two decimals and [3]
                        // is the pay code. A match turns the sale into lookup "M".
                        string[] infoArr = retinfo.Split(new char[] { '|' });
                        if (input.Amount.ToString("F2") == infoArr[1])
                        {
                            ls_transType = "M";
                            input.Memo = infoArr[0];
                            input.PayCode = infoArr[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else
                        {
                            ret.MessageText = "金额不一样，无需异常订单查询！";
                            return ret;
                        }
                    }
                }
                else
                {
                    ret.MessageText = "输入条码错误！";
                    return ret;
                }
            }

            #region "支付码类型" //支持银行卡支付扫外国银联码，注意C下单与I都一样，方便退款查询
            if (ls_transType == "C" || ls_transType == "M")
            {
                // Sales and lookups must carry a scan longer than 12 characters, under 25 after
                // trimming, that Util.confirmPayType recognises. An empty code is refused rather
                // than treated as a card.
                if (string.IsNullOrEmpty(input.PayCode))//字符串为空,银联扫卡
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }
                else//扫码判断
                {
                    if (input.PayCode.Length > 12 && input.PayCode.Trim().Length < 25)
                    {
                        PayTypeName = Util.confirmPayType(input.PayCode);
                    }
                    else
                    {
                        ret.MessageText = "请扫码交易!";
                        return ret;
                    }

                    if (string.IsNullOrEmpty(PayTypeName) || PayTypeName == "")
                    {
                        ret.MessageText = "只支持微信支付宝银联二维码！";
                        return ret;
                    }
                }
            }
            #endregion

            #region "调用三方退款接口支付"
            switch (ls_transType)
            {
                #region "C":
                case "C":		//消费
                    FrmManager_in frmin = new FrmManager_in(input);
                    frmin.ShowDialog();
                    crp = frmin.Ret;
                    if (crp.status == "02")
                    {
                        // Success returns a card number of nineteen 9s and the reference "123456",
                        // with Memo set to pay type and dialog message. The refund and lookup
                        // branches return the same fixed values.
                        ret.Response = 1;
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;//应收金额
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        ret.ReferenceNo = "123456";
                        ret.Memo = PayTypeName + "/" + crp.Msg;
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = crp.Msg;
                    }
                    break;

                #endregion
                #region "D:R:" 退款
                case "R":
                case "D":
                    // Memo needs at least two '/'-parts, and only [0], the pay type, is used.
                    string[] memoinfo = input.Memo.Split(new char[] { '/' });
                    if (memoinfo.Length <= 1)
                    {
                        ret.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        ret.MessageText = "Memo信息有误";
                        return ret;
                    }

                    PayTypeName = memoinfo[0];
                    ret.TransType = TransType.Return;
                    // Both ret and input are set to Return before the dialog is built, so a Cancel
                    // is sent to the dialog as a Return.
                    input.TransType = TransType.Return;
                    FrmManager_in frmin1 = new FrmManager_in(input);
                    frmin1.ShowDialog();
                    crp = frmin1.Ret;
                    if (crp.status == "02")
                    {

                        decimal amt1 = input.Amount;
                        amt1 = Math.Round(amt1, 2);
                        string repaAmt = SISString.TryStr(amt1);//重新赋值，兴业可退

                        ret.Response = 1;
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;//应收金额
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        ret.ReferenceNo = "123456";
                        ret.Memo = PayTypeName + "/" + crp.Msg;
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = crp.Msg;
                    }
                    break;
                #endregion

                #region case "M":  //H下次工作也按照这个方法
                case "M":
                    ret.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    // The lookup Memo is '^'-separated and needs an entry in slot [2]. For "A^B^C"
                    // the slot holds "C" and no prompt appears. For "ORDER1" a '^' is appended and
                    // the prompt's text is added, giving "ORDER1^text". For "A^B^" the slot is
                    // empty, no '^' is added, and the result is "A^B^text".
                    string[] memoinfo_ = input.Memo.Split(new char[] { '^' });
                    string memo_ = "";
                    if (memoinfo_.Length >= 3)
                    {
                        memo_ = memoinfo_[2]; //memoinfo_[0]开户行代码 memoinfo_[1]原始订单流水号 
                    }
                    else
                    {
                        input.Memo = input.Memo + "^";
                    }

                    if (string.IsNullOrEmpty(memo_))
                    {
                        dotNetPOS.FrmBankchooseretinput367 frminput = new dotNetPOS.FrmBankchooseretinput367();
                        frminput.ShowDialog();
                        string retinfo = frminput.retinfo; //线下工作需要进行频率限制。
                        input.Memo = input.Memo + retinfo;
                    }
                    FrmManager_in frmin2 = new FrmManager_in(input);
                    frmin2.ShowDialog();
                    crp = frmin2.Ret;
                    if (crp.status == "02")
                    {
                        ret.Response = 1;
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;//应收金额
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        ret.ReferenceNo = "123456";
                        ret.Memo = PayTypeName + "/" + crp.Msg;
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = crp.Msg;
                    }                       
                    break;
                #endregion
                // Any code other than C, D, R or M ends here with Response 0.
                default:
                    {
                        ret.Response = 0;
                        ret.MessageText = "不支持此交易类型";
                        return ret;
                    }
            }

            #endregion
            return ret;
        }

        /// <summary>
        /// Builds a sales slip as text from input and writes it, GB2312-encoded, to BankPrint.txt,
        /// a path relative to the process's current directory, returning true once it is written.
        /// Pay, Cancel, Return and Query each get their own type label, and anything else prints as
        /// 其它交易. OperDate uses its default string form and Amount uses two decimals, so 3 prints as
        /// "3.00".
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {
            #region 文件格式
            //****************************
            //签购单 
            //------------------------------
            //商户编号
            //TERMINAL NAME
            // XXXXXXXXXXXXX  
            //操作员编号        TERMINALID：
            // XXXXXXXX        XXXXXXXX
            //交易类别
            //TRANS TYPE
            //    Consume
            //日期时间 DATE/TIME
            //   2013/01/15 17:11:31
            //交易金额
            //AMOUNT：
            //    0.00  
            //备注
            //REFERENCE：
            //    VIP金牌会员
            //------------------------------
            //*****************************
            #endregion

            if (System.IO.File.Exists("BankPrint.txt"))//如果文件已存在 创建之前先删除
            {
                // The delete runs outside the try, so an error deleting the old file propagates to
                // the caller instead of returning false.
                System.IO.File.Delete("BankPrint.txt");
            }
            StringBuilder msd = new StringBuilder(1024);
            msd.Append("\r\n\r\n");
            msd.Append("          签购单           \r\n");
            msd.Append("------------------------------\r\n");
            msd.Append("商户编号(TERMINAL NAME)：\r\n");
            msd.Append("　　" + input.MerchantNo + "\r\n");
            msd.Append("操作员号(OPERATOR NO)：\r\n");
            msd.Append("　　" + input.OperID + "\r\n");
            msd.Append("交易类型(TRANS TYPE)：\r\n");
            if (input.TransType == TransType.Pay)
            {
                msd.Append("　　消费付款\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                msd.Append("　　取消交易\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                msd.Append("　　退款交易\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                msd.Append("　　交易查询\r\n");
            }
            else
            {
                msd.Append("　　其它交易\r\n");
            }
            msd.Append("交易流水号(VOUCHER NO)：\r\n");
            msd.Append("　　" + input.ReferenceNo + "\r\n");
            msd.Append("日期时间(DATE/TIME)：\r\n");
            msd.Append("　　" + input.OperDate + "\r\n");
            msd.Append("金额(AMOUNT)：\r\n");
            msd.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            msd.Append("备注(REFERENCE)：\r\n");
            msd.Append(input.Memo + "\r\n");
            msd.Append("------------------------------\r\n");
            msd.Append("\r\n");

            // Any exception while opening the file, encoding the text or writing the bytes returns
            // false.
            try
            {
                // The using block closes the stream, and with it the file handle, even when
                // Write throws.
                using (System.IO.FileStream fs = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create))
                {
                    byte[] myByte = System.Text.Encoding.GetEncoding("GB2312").GetBytes(msd.ToString());
                    fs.Write(myByte, 0, myByte.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
