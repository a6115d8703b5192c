/*
 * Validates and extends the payment flow of the POS pay form before settlement. ShowMsg and
 * VerifyCorrectDataForCoupon read the pay rows in _listPayFlow or ListPayFlow. FirstPayWay settles
 * an order in one step through PayAmt. VipSmallManage appends small-change wallet deposit or
 * payment rows to _bindingPayFlow, and IsVipSamllPay drives it from the cashier's dialog choice
 * and then calls RefreshPayScreen. doWork closes the form after a configured delay, CheckDate
 * guards against system date changes using the shared _Time value, and CheckLabelPrinter builds a
 * label printer by reflection from ini settings and prints labels for the sale lines.
 */
using System;
using SIPinYinHelper = EVMETOR.Client.Common.ChinesePinYinHelper;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using System.Threading;
using EVMETOR.Renbenor.Device.Printer.LabelPrinter;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmPay : FrmPos
    {
        /// <summary>
        /// 无网络情况下如果支付中存在非现金非积分非储值卡的支出，进行提示
        /// </summary>
        private bool ShowMsg()
        {
            //存在扣券方式
            StringBuilder name = new StringBuilder();

            // A missing pay list counts as nothing to verify, so settlement is allowed.
            if (_listPayFlow == null)
            {
                return true;
            }
            // Collects the display names of every pay row that carries a card number, skipping
            // stored-value card rows, as a comma-separated quoted list such as "A","B".
            _listPayFlow.Where(item => !string.IsNullOrEmpty(item.card_no) && item.pay_way != "CRD")//主要是不过滤扣储值卡
                .ToList()
                .ForEach(item =>
                {

                    if (name.Length > 0)
                    {
                        name.Append(",");
                    }
                    name.AppendFormat("\"{0}\"", item.pay_name);//加入名称
                });
            // When offline, any collected name blocks settlement; the names are only used in this
            // offline message, and the coupon check below runs only when connected.
            if (!GConn.IsConnectServer)
            {
                if (name.Length > 0)
                {
                    ShowMessage("本次结算中存在需要联网校验的付款方式:" + name + "!");
                    return false;
                }
                return true;
            }

            #region "代金券校验"

            //1.如果存在代金券相关支出
            List<string> couponLst = _listPayFlow
                .Where(item => item.pay_way.Equals("SHP"))//购物券
                .Select(item => item.card_no).ToList();//券号list
            // Only shopping-coupon rows are checked against the server; with none, the method
            // returns true without a server call.
            if (couponLst.Count > 0)
            {
                //从服务器上获取代金券信息
                var certs = _payBll.GettGiftCertificate(couponLst);//调用服务端接口
                //获取代金券对象，找到已在服务器上使用的那个
                EVMETOR.Renbenor.Model.Pos.t_rm_gift_certificate[] useOutArr
                    = certs.Where(cert => couponLst.Contains(cert.giftcert_no) && !cert.status.Equals("3")).ToArray();//券号list
                if (useOutArr.Length > 0)
                {
                    ShowMessage("本次结算存在已被使用过的购物券，无法进行结算!");
                    return false;
                }
            }
            #endregion
            return true;
        }

        private bool VerifyCorrectDataForCoupon()
        {
            bool ret = true;
            // Certificate numbers attached to the main form's sale lines are compared with the
            // card numbers on pay rows to find pay rows whose number is not among the sale lines.
            List<string> giftSaleNos = _frmMain.ListSaleFlow.Where(item => !string.IsNullOrEmpty(item.CertNo)).Select(item => item.CertNo).ToList();
            //查找申请扣券但不在销售明细中的券号
            var lost = ListPayFlow.Where(item => !string.IsNullOrEmpty(item.card_no) && !giftSaleNos.Contains(item.card_no)).Select(item => item.card_no).ToList();

            return ret;
        }

        /// <summary>
        /// 优先支付方式
        /// </summary>
        public bool FirstPayWay()
        {
            //优先付款方式
            if (this._frmMain.OrderInfo.isOrderStatus)
            {
                // Orders pay by the payment way stored on the order; if that way cannot be found,
                // the input box is focused and selected so the cashier can keep typing, and false
                // is returned.
                EVMETOR.Renbenor.Model.t_bd_payment_info payInfo = this._payBll.GetPayWayInfo(_frmMain.OrderInfo.pay_way);
                if (payInfo == null)
                {
                    this.txtPayInput.Focus();
                    this.txtPayInput.SelectAll();
                    this.ShowMessage("付款方式数据残缺!");
                    return false;
                }
                // The whole order amount is paid in one step, and PayAmt's result becomes the
                // result; non-order sales return true without paying.
                return PayAmt(payInfo, _frmMain.OrderInfo.order_amt);
            }
            else
            {
                var saleWay = _frmMain.CurSaleWay;
            }
            return true;
        }

        /// <summary>
        /// Runs off the UI thread, which is why the close is marshalled with Invoke.
        /// </summary>
        private void doWork()
        {
            int waitTime = GParam.WaitTime;
            // A negative wait time turns auto-close off, while zero closes at once; the value is
            // in seconds, so 3 sleeps 3000 ms.
            if (waitTime < 0)
            {
                return;
            }
            Thread.Sleep(waitTime * 1000);
            // The return type is reset before closing so whoever reads it after the form closes
            // sees 0.
            _retType = 0;
            this.Invoke(new DelegateClose(this.Close));//委托当法
        }

        /// <summary>
        /// 零钱包存卡
        /// </summary>
        private bool VipSmallManage(bool isSav, decimal needPay)
        {
            // Each guard returns false without adding a row: the feature switch, the VIP sale
            // state, connectivity (the only guard that shows a message), VIP info, card id and
            // saving_flag "1".
            if (!GParam.IsVipSmallPay)
            {
                return false;
            }

            if (!_frmMain.VipSaleState)
            {
                return false;
            }

            if (!GConn.IsConnectServer)
            {
                MessageBox.Show("断网情况下，不支持零钱存卡！");
                return false;
            }
            if (_frmMain.VipInfo == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(_frmMain.VipInfo.card_id))
            {
                return false;
            }
            if (_frmMain.VipInfo.saving_flag == "1")
            {
                return false;
            }

            decimal vipBalancePayAmt = 0;
            decimal payAmount = 0;

            VipBll vipBll = new VipBll();
            // The wallet balance is read from the server on every call, so it reflects deposits
            // and payments already saved there.
            vipBalancePayAmt = vipBll.GetResidualAmtByVip(_frmMain.VipInfo.card_id);//会员零钱包的金额

            if (isSav)
            {
                // A deposit of zero or less adds no row and returns false.
                if (needPay <= 0)
                {
                    return false;
                }
                string msg = "零钱包存卡:" + needPay.ToString("0.00") + "元";
                decimal t1 = vipBalancePayAmt + needPay;

                if (needPay > 0)//存入零钱包面额等于0时不用生成付款明细
                {
                    // The deposit row records the amount in RMB at rate 1, with the whole sale
                    // total as sale_amount.
                    t_rm_payflow pf = new t_rm_payflow();
                    pf.pay_way = "LEV";
                    pf.pay_name = "零钱包存卡";
                    pf.coin_no = COIN_RMB;
                    pf.coin_rate = 1;
                    pf.sale_amount = TotalAmt;
                    pf.pay_amount = needPay;
                    pf.convert_amt = needPay;
                    pf.sell_way = Convert.ToChar(_frmMain.CurSaleWay).ToString();
                    pf.card_no = "";
                    pf.card_id = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id.TryStr().Trim() : string.Empty;
                    pf.vip_no = _frmMain.VipSaleState ? _frmMain.VipInfo.card_no.TryStr().Trim() : string.Empty;
                    pf.oper_id = GSale.CashierNo;//收银员
                    pf.oper_date = DateTime.Now;
                    // A blank salesman id is recorded as "9999"; the payment row below leaves
                    // sale_man unset.
                    pf.sale_man = GSale.SaleMan.sale_id.TryStr().Trim() != string.Empty ? GSale.SaleMan.sale_id.TryStr().Trim() : "9999";
                    // Flow ids follow the current row count, so the new row gets the next number
                    // after the rows already bound.
                    pf.flow_id = _bindingPayFlow.Count + 1;
                    this._bindingPayFlow.Add(pf);
                }
            }
            else
            {
                // An empty or negative wallet cannot pay, and the cashier is told so.
                if (vipBalancePayAmt <= 0)
                {
                    MessageBox.Show("零钱包中已无钱支付！");
                    return false;
                }

                // The payment is capped at the wallet balance: with a balance of 3.50 and 0.80 due
                // it pays 0.80, and with a balance of 0.50 it pays 0.50.
                if (vipBalancePayAmt >= needPay)
                {
                    payAmount = needPay;
                    decimal t = vipBalancePayAmt - needPay;
                }
                else
                {
                    payAmount = vipBalancePayAmt;
                }
                string msg = "零钱包支付:" + payAmount.ToString("0.00") + "元";

                if (payAmount > 0)//金额等于0时不用生成付款明细
                {
                    t_rm_payflow pf = new t_rm_payflow();
                    pf.pay_way = "LEP";
                    pf.pay_name = "零钱包支付";
                    pf.coin_no = COIN_RMB;
                    pf.coin_rate = 1;
                    pf.sale_amount = TotalAmt;
                    pf.pay_amount = payAmount;
                    pf.convert_amt = payAmount;
                    pf.sell_way = Convert.ToChar(_frmMain.CurSaleWay).ToString();
                    pf.card_no = "";
                    pf.card_id = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id.TryStr().Trim() : string.Empty;
                    pf.vip_no = _frmMain.VipSaleState ? _frmMain.VipInfo.card_no.TryStr().Trim() : string.Empty;
                    pf.oper_id = GSale.CashierNo;//收银员
                    pf.oper_date = DateTime.Now;
                    pf.flow_id = _bindingPayFlow.Count + 1;
                    this._bindingPayFlow.Add(pf);
                }
            }
            return true;
        }

        /// <summary>
        /// 判断是否使用储值卡金额支付，如果是,零头是否存入储值卡
        /// </summary>
        /// <param name="vipinfo"></param>
        private bool IsVipSamllPay(t_rm_vip_info vipinfo)
        {
            // Cards without an id or with saving_flag "1" are not offered wallet payment.
            if (string.IsNullOrEmpty(vipinfo.card_id) || vipinfo.saving_flag == "1")//如果会员无效
            {
                return false;
            }

            decimal vipBalancePayAmt = 0;
            decimal payAmount = 0;//实际支付储值会员金额
            decimal yu100 = 0;//支付储值会员金额的留余
            // Takes the fractional part of the amount still due, e.g. 12.35 gives 1235 % 100 = 35,
            // then 0.35; a whole amount such as 12.00 gives 0, so nothing is offered.
            yu100 = _balancePayAmt * 100 % 100 / 100;
            if (yu100 <= 0)
            {
                return false;
            }

            VipBll vipBll = new VipBll();
            vipBalancePayAmt = vipBll.GetResidualAmtByVip(vipinfo.card_id);//会员零钱包的金额
            if (vipBalancePayAmt <= 0)
            {
                return false;
            }

            string strMsg = string.Format("您的零钱包中存有零钱[{0}]，\n[是(Y)]付零钱包全部零钱\n[否(N)]只付本单零钱\n[取消(Cancel)]取消零钱包付款！", vipBalancePayAmt.ToString("0.00"));
            // No is the default button, so pressing Enter pays only this bill's change.
            DialogResult dialogRet = MessageBox.Show(strMsg, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (dialogRet == DialogResult.Yes || dialogRet == DialogResult.No)
            {
                if (dialogRet == DialogResult.Yes)//全部
                {
                    // Yes pays as much of the wallet as is due, e.g. with 12.35 due and 5.00 in
                    // the wallet it pays 5.00.
                    if (_balancePayAmt < vipBalancePayAmt)
                    {
                        vipBalancePayAmt = _balancePayAmt;
                    }
                }
                else
                {
                    if (dialogRet == DialogResult.No)//零头
                    {
                        // No pays only the fractional part, capped by the wallet, e.g. 0.35 due
                        // from a 5.00 wallet pays 0.35, and from a 0.20 wallet pays 0.20.
                        if (yu100 < vipBalancePayAmt)
                        {
                            vipBalancePayAmt = yu100;
                        }
                    }
                }
                payAmount = vipBalancePayAmt;
                if (payAmount > 0)//金额等于0时不用生成付款明细
                {

                    // VipSmallManage re-runs its guards and caps the amount at the wallet balance
                    // again; its return value is ignored, and the screen is refreshed whether or
                    // not a row was added.
                    VipSmallManage(false, payAmount);
                    RefreshPayScreen();
                }
            }

            // Cancel adds no payment but still returns true, because the offer was made.
            return true;
        }


        /// <summary>
        /// 禁用控件
        /// </summary>
        private void DisableControlOnLoad()
        {
            var saleWay = _frmMain.CurSaleWay;
        }
        
        /// <summary>
        /// 检测是不是系统日期非法
        /// </summary>
        public void CheckDate()
        {
            try
            {
                DateTime d = DateTime.Now;
                TimeSpan ts;
                string strLogWarning;
                DateTime Today = DateTime.Today;
                // The difference is measured from today's midnight back to the last recorded time,
                // so a future _Time gives a negative span.
                ts = Today.Subtract(Convert.ToDateTime(_Time));
                strLogWarning = string.Format("注意：在营业过程中不允许修改系统日期，\n上次使用日期为：{0}，当前日期为：{1}\n系统将自动纠正系统日期为：{0}",
                    Convert.ToDateTime(_Time).ToString("yyyy-MM-dd"), d.ToString("yyyy-MM-dd"));
                if (Convert.ToDateTime(_Time).ToString("yyyy-MM-dd") != d.ToString("yyyy-MM-dd"))
                {
                    // Differing dates are reported only when the span has a whole day or at least
                    // two hours; for example, a last time of 22:30 yesterday gives 1.5 hours,
                    // which is not reported and does not update _Time.
                    if ((ts.Days > 0 || ts.Days < 0 || ts.Hours > 1))
                    {
                        MessageBox.Show(strLogWarning, AppInfo.AppName);
                        // The clock is set back to the last recorded time and the attempt is
                        // written to the date operation log.
                        SIUpdateSysTime.SynchroTime(Convert.ToDateTime(_Time));
                        strLogWarning = string.Format("营业过程中，企图修改系统日期，上次使用日期为：{0}，修改后的系统日期为：{1}，系统禁止修改。",
                                        Convert.ToDateTime(_Time).ToString("yyyy-MM-dd"), d.ToString("yyyy-MM-dd"));
                        GLog.WriteDateOperLog(strLogWarning);
                    }
                }
                else
                {
                    // On the same date the recorded time moves forward to now, so later checks
                    // measure from the latest use.
                    _Time = d;
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// 检查标签打印机是否可用，并打印标签商品
        /// </summary>
        public bool CheckLabelPrinter(List<t_rm_saleflow> listflow)
        {
            // All label printer settings come from the ini file in the application's startup
            // folder; the model and port default to "NONE", which disables printing.
            string iniFile = Application.StartupPath + "\\renbenor9.ini";
            //获取标签信息
            string printerName = SIIniFile.GetLocalSysParam("device", "label_printer_name", "", iniFile);
            string printerModel = SIIniFile.GetLocalSysParam("device", "label_printer_model", "NONE", iniFile);
            string printerPort = SIIniFile.GetLocalSysParam("device", "label_printer_port", "NONE", iniFile);

            if (printerModel.Equals("NONE") || printerPort.Equals("NONE")) { return false; }

            // A configured "0" falls back to the default height 37, width 60 and row height 20; a
            // non-numeric value makes Convert.ToInt32 throw.
            int labelH = Convert.ToInt32(SIIniFile.GetLocalSysParam("device", "label_print_height", "37", iniFile) == "0" ? "37" : SIIniFile.GetLocalSysParam("device", "label_print_height", "37", iniFile));
            int labelW = Convert.ToInt32(SIIniFile.GetLocalSysParam("device", "label_print_width", "60", iniFile) == "0" ? "60" : SIIniFile.GetLocalSysParam("device", "label_print_width", "60", iniFile));

            int labelR = Convert.ToInt32(SIIniFile.GetLocalSysParam("device", "label_print_rowheight", "20", iniFile) == "0" ? "20" : SIIniFile.GetLocalSysParam("device", "label_print_rowheight", "20", iniFile));
            //处理标签类型字符串
            string classStr = SIPinYinHelper.ChineseCap(printerModel);
            // The printer class name is derived from the model, e.g. a converted string "ABC-1"
            // becomes the LabelPrinter namespace plus ".AB_C_1Printer"; Insert throws if the
            // string is shorter than two characters.
            classStr = classStr.Insert(2, "_");
            //通过程序集动态创建标签型号对象
            string ClassName = typeof(LabelPrinter).Namespace + ("." + classStr.Replace("-", "_")) + "Printer";

            // The lookup ignores case and returns null instead of throwing, so an unknown model
            // surfaces as the ArgumentException below.
            Type PrinterType = typeof(LabelPrinter).Assembly.GetType(ClassName, false, true);
            if (PrinterType == null)
            {
                throw new ArgumentException("标签打印机参数不正确.");
            }

            LabelPrinterSetting ps = new LabelPrinterSetting()
            {
                PrinterName = printerName,
                CommunicationPort = printerPort,
                LabelHeight = labelH,
                LabelWidth = labelW,
                Model = printerModel,
                RowHeight = labelR,
                CodeHeight = 0,
            };

            // The printer type must have a constructor taking LabelPrinterSetting and must derive
            // from LabelPrinter; otherwise the as-cast gives null.
            LabelPrinter Printer = Activator.CreateInstance(PrinterType, ps) as LabelPrinter;
            if (Printer == null)
            {
                throw new NotSupportedException("不支持的标签打印机型号:" + printerModel);
            }

            //获取标签商品
            ItemBll itemBll = new ItemBll();
            // Only items flagged for label printing qualify; with none, nothing prints and false
            // is returned.
            DataTable itemtable = itemBll.GetAllItemInfo(" label_print = '1'");
            if (itemtable == null || itemtable.Rows.Count == 0) { return false; }

            //循环打印每个符合条件的商品标签
            foreach (t_rm_saleflow flow in listflow)
            {
                // Single quotes in the item number are doubled so the DataTable filter expression
                // stays valid.
                if (itemtable.Select("item_no = '" + (flow.item_no ?? "").Replace("'", "''") + "'").Count() > 0 && flow.sale_qnty > 0)
                {
                    //打印 flow.sale_qnty 次
                    for (int i = 0; i < flow.sale_qnty; i++)
                    {
                        // Each label stands for one unit, with PCNo counting from 1 against the
                        // line's total.
                        LabelData ld = new LabelData()
                        {
                            PayNo = flow.flow_no,
                            ItemName = flow.item_name,
                            ItemNo = flow.item_no,
                            Price = flow.sale_price,
                            Amount = 1,
                            Weight = 1,
                            Remark = "",
                            TotalPC = (int)flow.sale_qnty,  //总数
                            PCNo = i + 1,                   //序号
                            CompanyName = GVar.BranchName,
                            BillDate = DateTime.Now,
                            Ranking_no = flow.ranking_no,
                            ZFDetail = flow.memo
                        };
                        Printer.PrintLabel(ld);
                        // IsBreak is checked after every label and again after every sale line, so
                        // a stop request from the printer ends all printing.
                        if (Printer.IsBreak) { break; }
                    }
                }

                if (Printer.IsBreak) { break; }
            }
            // True means the printer was set up and the item list was not empty, even when no sale
            // line matched.
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, not from a finalizer, and the
            // base form is disposed last.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
