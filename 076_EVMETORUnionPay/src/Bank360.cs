/*
 * Drives a bank payment terminal for sales, refunds, queries, settlement, sign-in and slip
 * reprints. Each request goes either to the native BankTrans call in MisPos.dll for card
 * transactions or to the modal FrmManager_in dialog for scanned QR payments. Request maps the
 * caller's TransType to a one-letter code, and CallMeth does all the work. It may first ask the
 * cashier to pick a payment method, and it may turn a sale with pay code "11" into an order lookup
 * against today's history file. It then classifies the payment as card ("01") or scan ("02"). A
 * card request is one fixed-width string built from MIS_POS_STR, and the reply is cut at fixed
 * GB2312 byte offsets, while a successful result writes a slash-separated Memo whose first segment
 * later decides how a refund of that sale is routed.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Adapter for bank code 360; it declares no instance fields of its own, so every call builds
    /// its struct, strings and dialogs afresh.
    /// </summary>
    public class Bank360 : BankBase
    {
        #region 联迪 MISPOS接口
        //联迪POS
        [DllImport("c:\\gmc\\MisPos.dll",
            CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern UInt32 BankTrans(string ls_str_in, StringBuilder ls_str_out);
        /**
     POS参数
     以iBank_PBOC.jar为例，需定义参数，pos下载时，需替换对应的值
     * 
     */
        public struct MIS_POS_STR
        {
            /// <summary>
            /// The request is these fields joined in declaration order, so each one must be
            /// space-padded to the width CallMeth gives it. The widths used are posid 20, operid
            /// 20, trans 2, amount 12, old_date 8, old_reference 12, old_trace 6, bussinessno 30,
            /// szcodeinfo 351, payno 2, enccardinfo 100 and lrc 3, which do not all match the
            /// trailing notes.
            /// </summary>
            public string posid;//4位uint8[100]  终端编号
            public string operid;		//4位	操作员编号缺省设置为0
            public string trans;	 //2 位 uint8	交易类型码
            public string amount; //6位 uint8	交易金额，单位为分
            public string old_date; //4位  uint8	原始交易日期 YYYYMMDD
            public string old_reference; //6位 uint8  原系统参考号
            public string old_trace;	//6位 uint8	原始交易凭证号
            public string	bussinessno; //20位 uint8	订单号/11也可用于输入退货原因，注意长度不能超过30
            public string	szcodeinfo;  //351位 uint8	动态数据
            public string payno; //2位 uint8	银行代码，详见附录，用于转账查询缴费汇款交易
            public string enccardinfo;//100位 uint8	卡信息“银行卡号 ＋ ＝ ＋ 有效期”加密 后的数据，加密密钥见附录
            /// <summary>
            /// Filled with three random digits, each from 0 to 8 because Random.Next(9) excludes 9,
            /// on every card request.
            /// </summary>
            public string lrc;
        }
        #endregion

        public Bank360() : base()
        {
            this.BankCode = "360";
            this.BankName = "新疆农信 农信社淘淘谷+联迪MISPOS(Ver1.0.4)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// PrintLast and PrintTheTrans both become "P", so both reprint by using ReferenceNo as the
        /// trace. Any other TransType gets a fresh BankParm with an unsupported message, and the
        /// terminal is never touched.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Settle:
                    {
                        return CallMeth(input, "0");
                    }
                case TransType.SignIn:
                    {
                        return CallMeth(input, "A");
                    }
                case TransType.Pay:
                    {
                        return CallMeth(input, "C");
                    }
                case TransType.Cancel:
                    {
                        return CallMeth(input, "D");
                    }
                case TransType.PrintLast:
                    {
                        return CallMeth(input, "P");
                    }
                case TransType.PrintTheTrans:
                    {
                        return CallMeth(input, "P");
                    }
                case TransType.Query:
                    {
                        return CallMeth(input, "I");
                    }
                case TransType.Return:
                    {
                        return CallMeth(input, "R");

                    }
                default:
                    {
                        BankParm ret = new BankParm();
                        ret.MessageText = "不支持此接口";
                        return ret;

                    }
            }
        }

        /// <summary>
        /// Response stays 0 on every early exit and is set to 1 only on success, with MessageText
        /// carrying the reason for a failure. The code letter can change inside, because a sale
        /// with pay code "11" becomes "M". The input's PayCode and Memo are overwritten along the
        /// way, so the caller's BankParm is modified by this call.
        /// </summary>
        public  BankParm CallMeth(BankParm input, string ls_transType)
        {
            #region 父类参数
            BankParm ret = new BankParm();
            ret.Response = 0;
            #endregion

            #region 界面参数
            string PayTypeName = "银联卡";
            string PayTypeNo = "01";
            string dllFile = "";	//打印信息文件
            FrmBankchoose146 bankchoose = null;//界面选择类型
            string OV_BCH = "银行卡";
            // Only a sale with AutoFlag "2" shows the method picker. An empty choice cancels,
            // "银行卡" clears PayCode so the card path is taken, and any other choice takes the QR
            // code read by the dialog as PayCode.
            if (ls_transType == "C" && input.AutoFlag == "2") //支付界面选择支付方式
            {
                bankchoose = new FrmBankchoose146((ls_transType == "C"));
                bankchoose.ShowDialog();
                OV_BCH = bankchoose.bankNo;  //Bank360 返回  银联卡、银行卡、微信支付、支付宝、翼支付  翼支付15开头的18位数字
                if (string.IsNullOrEmpty(OV_BCH))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                else if (OV_BCH == "银行卡")  //京东和银联卡并无区别，扫出来二维码黑色，单独做判断
                {
                    input.PayCode = "";
                    OV_BCH = "银联卡";
                    PayTypeNo = "01";
                }
                else
                    input.PayCode = bankchoose.QrCode;
            }
            #endregion


            //处理冲正交易
            if (input.PayCode == "11" && ls_transType == "C")//已经支付过的二维码不存在支付识别码
            {
                PayTypeNo = "02";//11位冲正交易进行扫码支付识别
                //获取UnionPayHistoryOrder文件夹下的订单
                DateTime dtime = DateTime.UtcNow.AddHours(8);
                string filename = "UnionPayHistoryOrder_" + dtime.ToString("yyyy-MM-dd") + ".txt";
                string strPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string str = strPath + "\\log\\UnionPayHistoryOrder\\" + filename;
                if (File.Exists(str))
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
                        // The selected row is '|'-separated and needs at least four parts: [0] is
                        // the order number that becomes Memo, [1] is the amount and [3] is the pay
                        // code. The amount must equal input.Amount formatted with two decimals, so
                        // 12.5 must match "12.50", and only then does the sale switch to lookup
                        // "M".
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

            //处理支付码
            if (ls_transType == "C" || ls_transType == "M")  //微信1025、支付宝2098、银联628262银联15114翼支付
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {//不是扫码 先默认为银联扫卡
                    PayTypeName = "银联卡";
                    PayTypeNo = "01";
                }
                else
                {
                    // A scan is accepted when its raw length exceeds 12 and its trimmed length is
                    // under 25, so an 18-digit code passes and a 12-digit one is refused.
                    // Util.confirmPayType must also return a non-empty payment name, or the scan
                    // is rejected.
                    if (input.PayCode.Length > 12 && input.PayCode.Trim().Length < 25)//银联15开头，京东不以15，11开头 
                    {
                        PayTypeNo = "02";//扫码
                        PayTypeName = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(PayTypeName) || PayTypeName == "")
                        {
                            ret.MessageText = "只支持微信支付宝银联二维码！";
                            return ret;
                        }
                    }
                    else
                    {
                        ret.MessageText = "请输入正确条码,只支持微信支付宝银联二维码！";
                        return ret;
                    }
                }
            }

            //判断是否是退款
            if (ls_transType == "D" || ls_transType == "R")
            {
                // Refunds are routed by the first '/'-segment of the original Memo. The three card
                // labels, including 银联卡支付 and 银联卡退货 written by the card path on success, go to the
                // terminal. Any other label, such as the pay type saved by a scanned sale, goes to
                // the dialog. Memo must be non-null here.
                string[] jkv = input.Memo.Split(new char[] { '/' });
                PayTypeName = jkv[0];
                if (jkv[0] == "银联卡" || jkv[0] == "银联卡支付" || jkv[0] == "银联卡退货")
                {
                    PayTypeNo = "01";  //标识银联卡退款
                }
                else
                {
                    PayTypeNo = "02";
                }
            }

            //调用联迪支付
            if (PayTypeNo == "01")  // 刷卡支付
            {
                MIS_POS_STR MisPosStruct;
                MisPosStruct = new MIS_POS_STR();
                //初始化
                string ret_str = string.Empty;
                ret.Response = 0;
                string puramount = string.Empty;
                // PosID and OperID are right-padded with spaces to exactly 20 characters. A
                // trimmed ID longer than 20 gives Space a negative count, which throws before the
                // terminal is called and outside the try below.
                string deviceNo = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
                string operid = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
                dllFile = "c:\\gmc\\P_TackSingle.txt";	//打印信息文件

                string stemp = Util.Space(1024);
                // msd starts as 1024 spaces, which gives the native call a buffer of at least that
                // capacity to write its reply into.
                StringBuilder msd = new StringBuilder(Space(1024));


                // Fields that a transaction does not set stay all spaces, which keeps every slot
                // at its fixed width. posid, operid and trans have no default here and are
                // assigned by every case that reaches the concatenation.
                MisPosStruct.amount = Space(12).ToString();  //金额
                MisPosStruct.old_date = Space(8).ToString(); //原始交易日期
                MisPosStruct.old_reference = Space(12).ToString(); //原系统参考号	
                MisPosStruct.old_trace = Space(6).ToString(); //原始交易凭证号
                MisPosStruct.szcodeinfo = Space(351).ToString(); //动态数据
                MisPosStruct.bussinessno = Space(30).ToString(); //订单号/11也可用于输入退货原因，注意长度不能超过30
                MisPosStruct.payno = Space(2).ToString(); //银行代码，详见附录，用于转账查询缴费汇款交易
                MisPosStruct.enccardinfo = Space(100).ToString(); //卡信息“银行卡号 ＋ ＝ ＋ 有效期”加密 后的数据，加密密钥见附录

                System.Random ran1 = new System.Random();
                string strs1 = "";
                while (strs1.Length < 3) { strs1 += ran1.Next(9).ToString(); }
                MisPosStruct.lrc = strs1.ToString();  //生成三位随机数

                #region switch
                switch (ls_transType)
                {
                    #region "C":
                    case "C":		//消费
                        {
                            ret.TransType = TransType.Pay;
                            // The amount becomes whole cents, zero-padded to 12 digits, so 12.34
                            // gives 1234 and then "000000001234".
                            puramount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//金额 
                            MisPosStruct.amount = puramount;
                            MisPosStruct.trans = "00";
                            MisPosStruct.posid = deviceNo;
                            MisPosStruct.operid = operid;
                            break;
                        }
                    #endregion

                    #region D:R: 退货
                    case "R":		//退货
                    case "D":
                        {
                            ret.TransType = TransType.Cancel;
                            DateTime nowTime = DateTime.Now;
                            DateTime nowday = nowTime.Date;
                            DateTime prevday = input.OperDate.Date;
                            // ids is the original operation date as eight digits: the year, then a
                            // two-digit month and a two-digit day.
                            string ids = prevday.Year.ToString() + prevday.Month.ToString().PadLeft(2, '0') + prevday.Day.ToString().PadLeft(2, '0');
                            // day counts calendar days from the original date to today. A sale
                            // from earlier today gives 0 and takes the void path, and one from
                            // yesterday gives 1 and takes the return path. An OperDate in the
                            // future gives a negative count and also takes the return path.
                            TimeSpan x = nowday - prevday;
                            int day = x.Days;//天数
                            puramount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//金额 
                            // Memo must have at least two '/'-parts, or indexing [1] throws. A
                            // successful card sale stores the reference number read from the reply
                            // in that segment.
                            string[] okvz = input.Memo.Split(new char[] { '/' });
                            // A refund on the same calendar day as the original sale is sent as a
                            // void (trans "01") keyed on the original trace number in Memo[1].
                            // Older sales fall through to a return (trans "02") keyed on the
                            // reference number in Memo[1] and the original date.
                            if (day >= 0 && day < 1) //退货
                            {
                                ret.TransType = TransType.Cancel;
                                puramount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//金额 
                                MisPosStruct.amount = puramount;
                                MisPosStruct.trans = "01";
                                MisPosStruct.posid = deviceNo;
                                MisPosStruct.operid = operid;
                                // The value is used as stored, and the fixed layout depends on it
                                // being six characters, the width read from the reply at byte
                                // offset 26.
                                MisPosStruct.old_trace = okvz[1].ToString();//第7-12 位是原生成返回的批次号
                                break;
                            }
                            ret.TransType = TransType.Return;
                            puramount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//金额 
                            MisPosStruct.amount = puramount;
                            MisPosStruct.trans = "02";
                            MisPosStruct.posid = deviceNo;
                            MisPosStruct.operid = operid;
                            MisPosStruct.old_reference = okvz[1].ToString().PadRight(12, ' ');//交易参考号，就是原交易返回中的交易参考号
                            MisPosStruct.old_date = ids;//02 = 退 货 , 2 月 1 日 线 下 退 货 ， 退 货 是 不 需 要 输 入 卡 号 和 密 码 的
                            break;
                        }
                    #endregion

                    #region case "I":  交易查询
                    case "I":		//交易查询
                        {
                            ret.TransType = TransType.Query;
                            MisPosStruct.trans = "03";
                            MisPosStruct.posid = deviceNo;
                            MisPosStruct.operid = operid;
                            break;
                        }
                    #endregion

                    #region 0: 结算
                    case "0":		//结算
                        {
                            ret.TransType = TransType.Settle;
                            MisPosStruct.trans = "06";
                            MisPosStruct.posid = deviceNo;
                            MisPosStruct.operid = operid;
                            break;
                        }
                    #endregion
                    #region P: 重印上一笔
                    case "P":		//重印上一笔
                        {
                            ret.TransType = TransType.PrintLast;
                            MisPosStruct.trans = "04";
                            MisPosStruct.posid = deviceNo;
                            MisPosStruct.operid = operid;
                            // Reprint sends ReferenceNo left-padded with zeros to six characters,
                            // so "42" becomes "000042".
                            MisPosStruct.old_trace = input.ReferenceNo.ToString().PadLeft(6, '0');
                            break;
                        }
                    #endregion
                    #region A: 签到
                    case "A":		//签到
                        {
                            ret.TransType = TransType.SignIn;
                            MisPosStruct.trans = "05";
                            MisPosStruct.posid = deviceNo;
                            MisPosStruct.operid = operid;
                            break;
                        }
                    #endregion
                    // Any code without a case above returns here before the terminal is called.
                    default:
                        {
                            ret.MessageText = "银联接口没有此交易类型";
                            return ret;
                        }
                }
                #endregion

                #region MIS_POS_STR
                // With every field at its width, the request is 566 characters long.
                string str_in = MisPosStruct.posid + MisPosStruct.operid + MisPosStruct.trans + MisPosStruct.amount
                    + MisPosStruct.old_date + MisPosStruct.old_reference + MisPosStruct.old_trace + MisPosStruct.bussinessno
                    + MisPosStruct.szcodeinfo + MisPosStruct.payno + MisPosStruct.enccardinfo +
                    MisPosStruct.lrc;
                #endregion

                #region MisPos.dll调用
                try
                {
                    stemp = "";
                    // Deleting the slip file first means a file left by an earlier transaction is
                    // not handed back as this transaction's PrintFile.
                    if (File.Exists(dllFile))//如果文件已存在 创建之前先删除
                    {
                        File.Delete(dllFile);
                    }

                    GLog.WriteLog("银联接口365传入参数：" + str_in);
                    // Exceptions raised while loading or calling the DLL are caught below and
                    // returned as an interface error with Response 0.
                    BankTrans(str_in, msd);//4.2.3.2方法名：BankTrans
                    GLog.WriteLog("银联接口365传出参数：" + msd.ToString().Trim());
                }
                catch (Exception exce)
                {
                    GLog.WriteLog("银联接口异常：" + exce.Message);
                    ret.MessageText = "银联接口异常：" + exce.Message;
                    return ret;
                }
                stemp = msd.ToString();
                GLog.WriteLog(stemp.ToString());
                if (stemp.Trim().Length < 1)
                {
                    ret.MessageText = "银联接口返回的长度为0";
                    return ret;
                }
                // The first two characters are the result code, and only "00" counts as success.
                string Res_Msg = stemp.Substring(0, 2);
                System.Text.Encoding myEncoding = System.Text.Encoding.GetEncoding("GB2312");
                // The reply is re-encoded to GB2312 bytes because the offsets below count bytes,
                // and a Chinese character takes two bytes, so character and byte positions diverge
                // once such text appears.
                byte[] data = myEncoding.GetBytes(stemp);
                if (Res_Msg == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // The card number is bytes 2 to 21, the reference number bytes 26 to 31
                        // and the amount bytes 68 to 79, each with every space removed. A blank
                        // card number is replaced by nineteen 9s.
                        string OV_cardno = myEncoding.GetString(data, 2, 20).Trim().Replace(" ", ""); //卡号读取20位
                        if (OV_cardno.Length == 0)
                        {
                            OV_cardno = "9999999999999999999";
                        }
                        string OV_ref_no = myEncoding.GetString(data, 26, 6).Trim().Replace(" ", ""); //银行参考号
                        string OV_amount = myEncoding.GetString(data, 68, 12).Trim().Replace(" ", "");
                        if (ls_transType == "C")
                        {
                            PayTypeName = "银联卡支付";  //这是银行收银的支付方式->工银这里支持，中行不行
                        }
                        else
                        {
                            PayTypeName = "银联卡退货";
                        }
                        // The saved Memo is label, reference and the 12-byte amount text joined by
                        // '/'. A later refund reads the label to choose the card path and takes
                        // the reference from segment [1].
                        string OV_memo = PayTypeName + "/" + OV_ref_no + "/" + OV_amount;
                        ret.Response = 1;
                        ret.CardNo = OV_cardno;
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = OV_ref_no;
                        ret.PrintFile = dllFile;
                        ret.OperID = input.OperID;//操作员
                        ret.OperName = input.OperName;//操作员
                        ret.Memo = OV_memo;
                        ret.MessageText = "";
                    }
                    else
                    {
                        // Settlement, sign-in, query and reprint succeed with blank card data and
                        // Amount 0, while PrintFile still names the slip file path.
                        ret.Response = 1;
                        ret.CardNo = "";
                        ret.Amount = 0;
                        ret.ReferenceNo = "";
                        ret.PrintFile = dllFile;
                        ret.OperID = input.OperID;//操作员
                        ret.OperName = input.OperName;//操作员
                        ret.Memo = "";
                        ret.MessageText = "";
                    }
                }
                else
                {
                    ret.Response = 0;
                    // On failure, the message joins the result code with the description held in
                    // bytes 522 to 561.
                    string OV_ret_descr = myEncoding.GetString(data, 522, 40).Trim().Replace(" ", "");
                    ret.MessageText = "银联接口交易失败，返回码:" + Res_Msg + OV_ret_descr;
                }
                #endregion
                return ret;
            }
            else if (PayTypeNo == "02")
            {
                #region 银行账号中转类型"Bank360.dll"

                ret.Response = 0;
                // && binds tighter than ||, so this block runs for a sale or lookup with a
                // non-empty pay code, or for any refund. Otherwise ret comes back with Response 0
                // and no message.
                if ((input.PayCode != null && input.PayCode != "") && (ls_transType == "C" || ls_transType == "M")
                    || (ls_transType == "D" || ls_transType == "R"))
                {
                    commonRetParam crp = new commonRetParam();
                    string return_str = string.Empty;
                    ret.Response = 0;
                    string ResultButton = string.Empty;
                    // This branch pads IDs to 10 characters. An ID longer than 10 gets no padding.
                    string strDeviceNo = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                    string stroperid = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));

                    switch (ls_transType)
                    {
                        #region "C":
                        case "C":
                            ret.TransType = TransType.Pay;
                            // The modal FrmManager_in dialog receives input, its Ret supplies the
                            // outcome, and status "02" is treated as success below.
                            FrmManager_in frmin = new FrmManager_in(input);
                            frmin.ShowDialog();
                            crp = frmin.Ret;
                            break;
                        #endregion

                        #region D:R:
                        case "D":
                        case "R":
                            ret.TransType = TransType.Return;
                            string[] memoinfo = input.Memo.Split(new char[] { '/' });
                            string netPayType = string.Empty, netOldOrderNo = string.Empty, netReason = string.Empty, netRefundNY = string.Empty;
                            // Memo needs at least three '/'-parts here. Segment [0] becomes the
                            // pay type in the result Memo, and [1], the original order number, is
                            // written to crp.orderNo_SX only after the dialog has closed.
                            if (memoinfo.Length >= 3)
                            {
                                PayTypeName = memoinfo[0];
                                netOldOrderNo = memoinfo[1];
                                netReason = memoinfo[2];
                            }
                            else
                            {
                                ret.MessageText = "退款信息有误!";
                                return ret;
                            }

                            // TransType is set to Return before the dialog is built, so a Cancel
                            // also reaches the dialog as a Return.
                            input.TransType = TransType.Return;
                            FrmManager_in frmin1 = new FrmManager_in(input);
                            frmin1.ShowDialog();
                            crp = frmin1.Ret;
                            crp.orderNo_SX = netOldOrderNo;
                            break;
                        #endregion
                        // This branch handles only C, D and R, and any other code, including "M",
                        // returns here.
                        default:
                            {
                                ret.MessageText = "没有此交易类型";
                                return ret;
                            }
                    }

                    if (crp.status == "02")
                    {
                        string str_amount = input.Amount.ToString("0.00");   //金额

                        ret.Response = 1;
                        // The card number and reference are fixed values here: twenty 9s and
                        // "123456". Memo is the pay type, crp.Msg and the amount with two decimals
                        // joined by '/', so an amount of 8.5 gives a last segment of "8.50".
                        ret.CardNo = "99999999999999999999";
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = "123456";
                        ret.OperID = input.OperID;
                        ret.PrintFile = dllFile;
                        ret.OperName = input.OperName;
                        ret.Memo = PayTypeName + "/" + crp.Msg + "/" + str_amount;
                        ret.MessageText = "成功！";

                    }
                    else
                    {
                        ret.MessageText = crp.Msg;
                    }
                }

                #endregion
                return ret;
            }
            else
            {
                return ret;
            }
        }



        /// <summary>
        /// 截取指定字符长度
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="num">截取长度</param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, so "1234567" with 3 gives "567". A string no longer
            // than num comes back unchanged, and a null str throws.
            int len = 0;
            if (str.Length > num)
            {
                len = str.Length - num;
                str = str.Substring(len, num);
            }
            return str;
        }

        /// <summary>
        /// 生成固定长度字符串
        /// </summary>
        /// <param name="count">字符串长度</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces. A count of 0 gives an empty string, and a negative count makes
            // PadLeft throw ArgumentOutOfRangeException.
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }

    }
}
