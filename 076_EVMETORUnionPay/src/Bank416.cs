/*
 * Bank416 handles only scanned-code transactions, through the FrmManager_in dialog. Request maps
 * TransType to a letter code. CallMeth picks card or code, checks the scanned code, may redirect a
 * "11" payment to a history-order query, then runs pay, refund or query in the dialog. Card
 * payments and the codes Q, A, L, T, S and P fall through every branch and return the initial
 * Response 0 without a message. On dialog status "02", Memo is stored as message/amount/payType,
 * which a later refund splits on '/'.
 */
using SIS.PubInterface;
using System;
using System.Reflection;
using System.Windows.Forms;
using LitJson;
using CASHIERS_INTERFACE;
using SIS.DataAccess;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Sets only BankBase identity in its constructor and keeps no fields, so each CallMeth run
    /// stands alone.
    /// </summary>
    public class Bank416 : BankBase
    {
        public Bank416()
        {
            BankCode = "416";
            BankName = "华夏银行";
            NeedRefNo = false;
        }



        /// <summary>
        /// Only C, D, R and M reach the payment dialog in CallMeth. Q and the other codes pass
        /// through CallMeth untouched and come back with Response 0.
        /// </summary>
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
                case TransType.Query://查询pos状态
                    return CallMeth(input, "Q");
                                        //连接pos终端
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast://返回上一笔交易信息
                    return CallMeth(input, "L");
                case TransType.PrintTheTrans://返回指定交易
                    return CallMeth(input, "T");
                case TransType.Settle:
                    return CallMeth(input, "S");
                case TransType.SettlePrint:
                    return CallMeth(input, "P");
                //查询交易记录
                case TransType.QueryLast:
                    // QueryLast is mapped to M, the same code CallMeth uses for a history-order
                    // query.
                    return CallMeth(input, "M");
                //无法匹配的交易
                default:
                    return new BankParm() { MessageText = "不支持此接口" };
            }
        }
        /// <summary>
        /// Runs in order: an optional card-or-code dialog, the "11" history redirect, scanned-code
        /// checks, then a single dialog call whose status "02" decides success.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();
            bankParm.Response = 0;
            string payType = "";
            string POSOrderfile = "";
            string bz_ok = "";
            string typestr  = "银联卡";
            if (ls_transType == "C")
            {
                if (input.AutoFlag == "2")
                {
                    // Both dialog results are copied into locals before Dispose. An empty bankNo
                    // means the cashier closed the dialog.
                    FrmBankchoose146 frmbankchoose = new FrmBankchoose146(ls_transType == "C");
                    frmbankchoose.ShowDialog();
                    typestr = frmbankchoose.bankNo;
                    string qrCode = frmbankchoose.QrCode;
                    frmbankchoose.Dispose();
                    if (String.IsNullOrEmpty(typestr))
                    {
                        bankParm.MessageText = "收银员取消交易!";
                        return bankParm;
                    }
                    else if (typestr == "银行卡")
                    {
                        typestr = "银联卡" ;
                        input.PayCode = "";
                    }
                    else
                    {
                        input.PayCode = qrCode;
                    }
                }
            }
            // Picking a history order with an amount that matches turns the payment into query M.
            // An empty part [3] leaves PayCode empty, so the card check below sets the card
            // payType, and the dialog still runs the query.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime dt = DateTime.UtcNow.AddHours(8);
                string filename = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";//获取当天的日志文件名
                string appStartupPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);//获取当前目录
                string POSOrderFile = appStartupPath + "\\log\\UnionPayHistoryOrder\\" + filename;

                if (System.IO.File.Exists(POSOrderFile))
                {
                    FormVerification frmVerification = new FormVerification();//实例查询界面窗口，弹出用户选择框
                    frmVerification.ShowDialog();//弹出窗口，让用户选择相应的订单
                    string retinfo = frmVerification.retinfo; //返回选择的订单
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);//写入日志文件中
                    if (String.IsNullOrEmpty(retinfo))
                    {
                        bankParm.MessageText = "没有选择订单进行相应查询！";
                        return bankParm;
                    }
                    string[] Orderarr = retinfo.Split('|');
                    // The amount is compared as two-decimal text, so 12.5 must match "12.50"
                    // exactly.
                    if (input.Amount.ToString("F2") == Orderarr[1])//判断选择的订单金额是否与下单时的金额一致
                    {
                        ls_transType = "M";
                        input.Memo = Orderarr[0];
                        input.PayCode = Orderarr[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        bankParm.MessageText = "金额不一样，无需异常订单查询！";
                        return bankParm;
                    }
                }
                else
                {
                    bankParm.MessageText = "输入条码错误！";
                    return bankParm;
                }
            }

            if (input.Memo.Contains("银联卡"))
            {
                if (ls_transType == "D" || ls_transType == "R")
                {
                    payType = "银联卡退货";
                }
            }
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (String.IsNullOrEmpty(input.PayCode))
                {
                    payType = "银联卡" ;
                }
                else
                {
                    // A scanned code must be longer than 12 characters (untrimmed) and shorter
                    // than 25 after trimming. For example, an 18-digit code passes.
                    if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                    {
                        bankParm.MessageText = "请扫码交易!";
                        return bankParm;    
                    }
                    
                    payType = Util.confirmPayType(input.PayCode);
                    if (String.IsNullOrEmpty(payType) || payType == "")
                    {
                        bankParm.MessageText = "只支持微信支付宝银联二维码！";
                        return bankParm;  
                    }

                }


            }
            // && binds tighter than ||, so this block runs for C only with a PayCode, and for
            // every D, R or M whatever the PayCode.
            if (!String.IsNullOrEmpty(input.PayCode) && ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")  //（抢付提交） 与 (退货)
            {

                commonRetParam paramssss = new commonRetParam();
                string payTypeList = string.Empty;
                bankParm.Response = 0;
                string order_content = string.Empty;
                string posCode = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
                string OperCode = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);

                //生成当前时间
                string currentDate = string.Empty;
                switch (ls_transType)
                {
                    case "C"://购买
                        bankParm.TransType = TransType.Pay;
                        FrmManager_in pay = new FrmManager_in(input);
                        pay.ShowDialog();
                        paramssss = pay.Ret;
                        pay.Dispose();
                        // bz_ok keeps the dialog's message, which becomes the first part of the
                        // success Memo.
                        bz_ok = paramssss.Msg;

                        break;
                    case "D"://退货
                    case "R":
                        bankParm.TransType = TransType.Return;
                        DateTime current = DateTime.Now.Date;
                        DateTime OperDate = input.OperDate.Date;
                        currentDate = OperDate.Year.ToString() + OperDate.Month.ToString().PadLeft(2, '0') + OperDate.Day.ToString().PadLeft(2, '0');
                        currentDate = currentDate + OperDate.Hour.ToString().PadLeft(2, '0') + OperDate.Minute.ToString().PadLeft(2, '0') + OperDate.Second.ToString().PadLeft(2, '0');
                        int time = (current - OperDate).Days;

                        // The refund Memo needs at least three '/' parts: [0] goes to bz_ok so the
                        // refund Memo repeats it, [1] into shopCode, and [2] is the refund
                        // payType. A Memo of the success shape message/amount/payType meets this.
                        string[] memoArr = input.Memo.Split('/');
                        String shopCode = "";
                        String shopName = "";
                        if (memoArr.Length >= 3)
                        {
                            bz_ok = memoArr[0];
                            shopCode = memoArr[1];//商户编码
                            payType = memoArr[2];//退货方式
                        }
                        else
                        {
                            bankParm.MessageText = "退款信息有误!";
                            return bankParm;
                        }
                        // D and R both send the dialog TransType.Return, so cancel and return run
                        // the same refund.
                        input.TransType = TransType.Return;
                        FrmManager_in cancelMethod = new FrmManager_in(input);
                        cancelMethod.ShowDialog();
                        paramssss = cancelMethod.Ret;
                        cancelMethod.Dispose();
                        break;

                    case "M":
                        bankParm.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in queryOrderInfo = new FrmManager_in(input);
                        queryOrderInfo.ShowDialog();
                        paramssss = queryOrderInfo.Ret;
                        queryOrderInfo.Dispose();
                        bz_ok = paramssss.Msg;
                        break;

                    default:
                        bankParm.MessageText = "没有此交易类型";
                        return bankParm;
                }

                // alltotal is the input amount rounded to two decimals through the SISString
                // helpers. ReferenceNo is the dialog's orderNo_SX, or empty if it has none.
                // PrintFile stays an empty string on this path.
                if (paramssss.status == "02")
                {
                    string alltotal = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    bankParm.Response = 1;
                    bankParm.CardNo = "99999999999999999999";
                    bankParm.Amount = input.Amount;
                    bankParm.ReferenceNo = string.IsNullOrEmpty(paramssss.orderNo_SX) ? string.Empty : paramssss.orderNo_SX;
                    bankParm.OperID = input.OperID;
                    bankParm.PrintFile = POSOrderfile;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = bz_ok + "/" + alltotal+ "/" + payType;
                    bankParm.MessageText = "成功！";
                }
                else
                {
                    // Failure keeps Response 0 and shows the dialog's message.
                    bankParm.MessageText = paramssss.Msg;
                }
            }
            return bankParm;
        }

        /// <summary>
        /// Returns the last num characters, or str unchanged when it is no longer than num.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int start = 0;
            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;

        }
        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }


 
    }
}
