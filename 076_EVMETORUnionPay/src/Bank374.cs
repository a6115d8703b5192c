/*
 * Connects an aggregated payment service that runs sales, refunds and order lookups through the
 * modal FrmManager_in dialog and treats a Ret status of "02" as success. Request maps ten
 * TransTypes to code letters, but CallMeth acts only on C, D, R and M, and for any other letter it
 * returns Response 0 without setting a message. Before the dialog, CallMeth may show the method
 * picker, may turn a sale with pay code "11" into a lookup against today's history file, and then
 * checks the scan code. Each form it creates is disposed once its result has been read.
 */
using System;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IO;
using TrustPayClient;
using System.Reflection;


namespace EVMETOR.UnionPay
{
    public class Bank374 : BankBase
    {
        public Bank374()
            : base()
        {
            this.BankCode = "374";
            this.BankName = "农行创识-聚合支付";
            this.NeedRefNo = false;
        }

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
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                    return CallMeth(input, "L");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "T");
                case TransType.Settle:
                    return CallMeth(input, "S");
                case TransType.SettlePrint:
                    return CallMeth(input, "P");
                case TransType.QueryLast:
                    return CallMeth(input, "M");
                default:
                    BankParm ret = new BankParm();
                    ret.MessageText = "不支持此接口";
                    return ret;
            }
        }


        public  BankParm CallMeth(BankParm input, string ls_transType)
        {

            //返回参数初始化
            BankParm ret = new BankParm();
            ret.Response = 0;

            string PayTypeName = "";
            string dllFile = "";
            string OV_BCH = "银联卡";
            FrmBankchoose146 bankchoose = null;//界面选择类型
            // The picker is disposed on both the cancel path and the normal path. Choosing "银行卡"
            // clears PayCode, which is then labelled 银联卡 below instead of being refused.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                bankchoose = new FrmBankchoose146(ls_transType == "C");
                bankchoose.ShowDialog();
                OV_BCH = bankchoose.bankNo;
                if (string.IsNullOrEmpty(OV_BCH))
                {
                    ret.MessageText = "收银员取消交易!";
                    bankchoose.Dispose();
                    return ret;
                }
                else if (OV_BCH == "银行卡")
                {
                    OV_BCH = "银联卡";
                    input.PayCode = "";
                }
                else
                    input.PayCode = bankchoose.QrCode;
                bankchoose.Dispose();
            }

            #region "更改方式，预防中通后台亲送无法退款"
            //选择冲正支付的订单号
            if (input.PayCode == "11" && ls_transType == "C")//已经支付过的二维码不存在支付识别码
            {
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
                    fv.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    else
                    {
                        // The chosen row needs at least four '|'-parts, and its amount [1] must
                        // equal input.Amount with two decimals, so 7 must match "7.00", before the
                        // sale becomes lookup "M" using order number [0] and pay code [3].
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
            #endregion

            //判断是否是退款
            if (input.Memo.Contains("银联卡"))
            {
                if (ls_transType == "D" || ls_transType == "R")
                {
                    PayTypeName = "银联卡退货";
                }
            }

            #region "支付码类型" //支持银行卡支付扫外国银联码，注意C下单与I都一样，方便退款查询
            if (ls_transType == "C" || ls_transType == "M")
            {
                // An empty pay code is accepted and labelled 银联卡. A non-empty one must be over 12
                // characters, under 25 after trimming, and recognised by Util.confirmPayType.
                if (string.IsNullOrEmpty(input.PayCode))//字符串为空,银联扫卡
                {
                    PayTypeName = "银联卡";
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
            // Codes A, L, T, S, P and Q skip this block and return Response 0 without a message
            // being set.
            if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
            {
                commonRetParam crp = new commonRetParam();
                string return_str = string.Empty;
                ret.Response = 0;
                string ResultMessage = string.Empty;
                string strDeviceNo = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string stroperid = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));
                ResultMessage = string.Empty;
                switch (ls_transType)
                {
                    #region "C":
                    case "C":		//消费
                        ret.TransType = TransType.Pay;
                        FrmManager_in frmin = new FrmManager_in(input);
                        frmin.ShowDialog();
                        crp = frmin.Ret;
                        frmin.Dispose();
                        ResultMessage = crp.Msg;
                        break;
                    #endregion

                    #region D:R:退款
                    case "D":
                    case "R":
                        ret.TransType = TransType.Return;
                        string[] memoinfo = input.Memo.Split(new char[] { '/' });
                        string netPayType = string.Empty, netOldOrderNo = string.Empty, netReason = string.Empty, netRefundNY = string.Empty;
                        // Index [5] is read, so Memo needs at least six slash-separated parts.
                        if (memoinfo.Length >= 6)
                        {
                            // Segment [0] is carried into the result Memo, and [5] becomes the pay
                            // type, so a successful refund's Memo is built as segment [0], '/',
                            // segment [5].
                            ResultMessage = memoinfo[0];
                            netOldOrderNo = memoinfo[1];
                            PayTypeName = memoinfo[5];
                        }
                        else
                        {
                            ret.MessageText = "退款信息有误!";
                            return ret;
                        }
                        // Cancel and Return both reach the dialog as a Return.
                        input.TransType = TransType.Return;
                        FrmManager_in frmin1 = new FrmManager_in(input);
                        frmin1.ShowDialog();
                        crp = frmin1.Ret;
                        frmin1.Dispose();
                        break;
                    #endregion
                    case "M":
                        ret.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in frmin2 = new FrmManager_in(input);
                        frmin2.ShowDialog();
                        crp = frmin2.Ret;
                        frmin2.Dispose();
                        ResultMessage = crp.Msg;
                        break;
                    default:
                        {
                            ret.MessageText = "没有此交易类型";
                            return ret;
                        }
                }

                #region "处理返回结果，注意限制了微信金额最小1分，支付宝1分"
                if (crp.status == "02")
                {
                    string paytype = PayTypeName;
                    decimal amt = input.Amount;
                    // ReferenceNo is crp.orderNo_SX when the dialog filled it, and empty
                    // otherwise. The card number is twenty 9s, and Memo is ResultMessage followed
                    // by the pay type: the dialog message for sales and lookups, or Memo segment
                    // [0] for refunds.
                    ret.Response = 1;
                    ret.CardNo = "99999999999999999999";
                    ret.Amount = amt;
                    ret.ReferenceNo = string.IsNullOrEmpty(crp.orderNo_SX) ? string.Empty : crp.orderNo_SX;//选择退款类型，catch不起作用，所以设置""
                    ret.OperID = input.OperID;
                    ret.PrintFile = dllFile;
                    ret.OperName = input.OperName;
                    ret.Memo = ResultMessage + "/" + paytype;
                    ret.MessageText = "成功！";
                }
                else
                {
                    ret.MessageText = crp.Msg;
                }
                #endregion


            }
            #endregion
            return ret;
        }

        /// <summary>
        /// 截取指定字符长度
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="num">截取长度</param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Keeps only the last num characters, so "ABCDEF" with 2 gives "EF". A shorter or
            // equal-length string is returned as is, and a null str throws.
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
            // Produces count spaces. A count of 0 yields an empty string, and a negative count
            // makes PadLeft throw ArgumentOutOfRangeException.
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }
    }
}
