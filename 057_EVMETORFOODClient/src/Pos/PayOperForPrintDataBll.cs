/*
 * Prints the checkout receipt once a sale is paid, using figures held by the payment form and the
 * main sales form. PrintData works out how many copies to make from the bill, stored-value, Alipay
 * and WeChat copy settings. It then opens the configured scale or receipt device, builds one list
 * of PrintString lines through PrintPaper and PrintGiftBarcode, sends that list once per copy and
 * closes the device. When RDL template printing is on for a named Windows printer, PosTmplPrt
 * renders every copy instead. PrintData rebuilds the field _listPayFlow, which PosTmplPrt reads
 * for the stored-value balance, so that balance reflects the last PrintData call.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using EVMETOR.FOOD.Base;
using System.Data;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using fyiReporting.RdlViewer;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Model.Pos.Device;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Balance;
using EVMETOR.FOOD.Device.Balance;
using System.Threading;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    using ZKYT = EVMETOR.Hardware.Balance.ZKYT;
    using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
    /// <summary>
    /// Holds the two forms passed in and the per-instance state that PrintData and PosTmplPrt
    /// share: the copy counts, the SHP sum and the rebuilt pay list.
    /// </summary>
    public class PayOperForPrintDataBll
    {
        private FrmMain _frmMain;
        private FrmPay _frmPay;
        private SaleBillBll _billBll = new SaleBillBll();
        private OtherBll _otherBll = new OtherBll();
        private VipBll _vipBll = new VipBll();
        /// <summary>
        /// Running sum of SHP pay amounts, added to by PrintData and put on the single SHP line
        /// when IsPrtShpSumAmt is on.
        /// </summary>
        private decimal _shpAmt = 0;
        private string _retMsg = string.Empty;
        /// <summary>
        /// Pay rows as they are printed, rebuilt by PrintData on each call and also read by
        /// PosTmplPrt for the SAV balance.
        /// </summary>
        private List<t_rm_payflow> _listPayFlow = new List<t_rm_payflow>();
        /// <summary>
        /// Copy count worked out by PrintData; it is set to 0 after template printing, so the
        /// device loop then sends nothing.
        /// </summary>
        private int iPrnNum;
        /// <summary>
        /// Copy settings read in PrintData. The stored-value, Alipay and WeChat ones are refreshed
        /// only when that pay kind applies, and all of them serve only to find the largest count.
        /// </summary>
        private int billPrnNum;
        private int saveCardPrnNum;
        private int aliPayPrnNum;
        private int wxPayPrnNum;
        //打印次数调整后代码重构。方便二次开发
        public PayOperForPrintDataBll(FrmMain frmMain, FrmPay frmPay)
        {
            // Both forms are kept and read while printing: the pay form for pay rows, totals and
            // pay flags, and the main form for sale rows, member data and delivery details.
            _frmMain = frmMain;
            _frmPay = frmPay;
        }

        /// <summary>
        /// Renders one receipt copy through the PosPrint.rdl template in the Rdlc folder under the
        /// start-up path and sends it to GDevice.PrinterName. Header, member and total values go in
        /// as report parameters, the pay lines are collapsed into one text parameter, and the sale
        /// rows become the Data table.
        /// </summary>
        public void PosTmplPrt(t_sys_printer_head headModel, t_sys_printer_pay payModel, t_rm_payflow chgPay, List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow, bool isPrintAgain)
        {
            string errMsg = string.Empty;

            //POS小票模板路径
            string rdlFileName = Path.Combine(Application.StartupPath, "Rdlc");
            string fileName = "PosPrint.rdl";
            rdlFileName = Path.Combine(rdlFileName, fileName);
            // A missing template is logged and shown in a message box, and the method returns
            // without printing anything.
            if (!File.Exists(rdlFileName))
            {
                errMsg = "没有找到POS RDL文件。";
                GLog.WriteErrorLog(errMsg);
                MsgBox.Show(errMsg);
                return;
            }

            #region 参数
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("flow_no", headModel.flow_no);
            param.Add("rdm_no", headModel.RdmNo);
            param.Add("cashier_no", headModel.cashier_no);
            param.Add("cashier_name", headModel.cashier_name);
            param.Add("oper_date", headModel.oper_date.ToString("yyyy-MM-dd HH:mm:ss"));
            param.Add("sale_id", headModel.sale_man);
            param.Add("sale_name", headModel.sale_name);
            param.Add("branch_no", headModel.branch_no);
            param.Add("branch_name", headModel.branch_name);
            param.Add("stock_no", headModel.store_no);
            param.Add("stock_name", headModel.store_name);

            param.Add("card_no", payModel.vip_card_no);
            param.Add("vip_name", payModel.vip_name);
            param.Add("vip_mobile", payModel.vip_mobile);
            param.Add("vip_tel", payModel.vip_tel);
            param.Add("vip_add", payModel.vip_address);

            param.Add("dis_amt", payModel.dis_amt);
            param.Add("source_amt", payModel.source_amt);
            // With no change row the change parameter is 0, so the template always gets a number.
            param.Add("chg_amt", chgPay == null ? 0 : chgPay.pay_amount);
            param.Add("type_total", payModel.type_total);
            param.Add("pay_remark", payModel.PayRemark);

            decimal payAmt = 0.0M;
            StringBuilder sb = new StringBuilder();
            StringBuilder aline = new StringBuilder();
            // n ends as the longest pay_name length over all rows, including the CHG and SHC rows
            // skipped below, so the amounts line up in one column.
            int n = 0;
            foreach (var pay in listPayFlow)
            {
                if (pay.pay_name.Length > n)
                {
                    n = pay.pay_name.Length;
                }
            }

            foreach (var pay in listPayFlow)
            {
                // CHG and SHC rows neither add to the paid total nor get a printed line.
                if (pay.pay_way == "CHG" || pay.pay_way == "SHC")//扣款方式
                {
                    continue;
                }

                // When there is a change row and this row carries change, the change is folded
                // into the paid total. For example, an SHP refund of -50 with chg_amt 5 adds -55,
                // while any other row of 100 with a change row of 10 adds 110.
                if (chgPay != null && pay.chg_amt != 0)
                {
                    if (pay.pay_way == "SHP" && pay.pay_amount < 0)//储值卡退款
                    {
                        payAmt += -(Math.Abs(pay.pay_amount) + Math.Abs(pay.chg_amt));
                    }
                    else
                    {
                        payAmt += pay.pay_amount + chgPay.pay_amount;
                    }
                }
                else
                {
                    payAmt += pay.pay_amount;
                }

                aline.Append(pay.pay_name);
                // Padding uses full-width spaces, one per missing character plus one. With the
                // names 现金 and 储值卡, n is 3, so 现金 gets two spaces and 储值卡 gets one, each followed
                // by its amount in N2 form, such as 12.50.
                int s = n + 1 - pay.pay_name.Length;
                for (int i = 0; i < s; i++)
                {
                    aline.Append("　");
                }
                aline.Append(pay.pay_amount.ToString("N2"));
                sb.Append(aline.ToString());
                sb.Append("\r\n");
                // aline is emptied so the next row starts fresh, while sb keeps one CRLF-ended
                // line per printed row.
                aline.Remove(0, aline.Length);
            }

            param.Add("pay_amt", payAmt);//实际付款金额
            // With a single pay row, its name alone is used, even when that row is CHG or SHC and
            // was left out of sb.
            if (listPayFlow.Count == 1)
            {
                param.Add("pay_way", listPayFlow[0].pay_name);
            }
            else
            {
                param.Add("pay_way", sb.ToString());
            }

            decimal cardBalance = 0;
            // The balance comes from the field _listPayFlow built by PrintData, not from the
            // listPayFlow argument. The first SAV row wins, and 0 is sent when there is none.
            foreach (var t in _listPayFlow)
            {
                if (t.pay_way == "SAV")
                {
                    cardBalance = t.remain_amt;
                    break;
                }
            }
            param.Add("value_card_balance", cardBalance);

            param.Add("vip_cur_point", payModel.vip_cur_point);
            param.Add("vip_remain_point", payModel.vip_remain_point);

            string strParam = "";
            // Parameters are joined as key=value& pairs in insertion order, leaving a trailing &.
            // Values use their default ToString, which is why oper_date was formatted beforehand
            // to fix its text.
            foreach (KeyValuePair<string, object> s in param)
            {
                strParam = strParam + s.Key + "=" + s.Value + "&";
            }
            #endregion 参数

            #region 组装表头表尾数据
            // One row per sale line with the columns the template binds to; the price, quantity,
            // money and rate columns are typed decimal.
            DataTable dt = new DataTable();
            dt.Columns.Add("item_no");
            dt.Columns.Add("item_name");
            dt.Columns.Add("item_subname");
            dt.Columns.Add("sale_price", typeof(decimal));
            dt.Columns.Add("source_price", typeof(decimal));
            dt.Columns.Add("sale_qnty", typeof(decimal));
            dt.Columns.Add("sale_money", typeof(decimal));
            dt.Columns.Add("discount_rate", typeof(decimal));
            dt.Columns.Add("unit_no", typeof(string));

            //商品
            foreach (var item in listSaleFlow)
            {
                DataRow dr = dt.NewRow();
                dr["item_no"] = item.item_no.Trim();
                dr["item_name"] = item.item_name.Trim();
                // A serial number, when present, is printed on a second line under the item name.
                if (!String.IsNullOrEmpty(item.serials_no))
                {
                    dr["item_name"] = item.item_name.Trim() + "\r\n" + item.serials_no.Trim();
                }
                dr["item_subname"] = item.item_subname.Trim();
                dr["sale_price"] = item.sale_price;
                dr["source_price"] = item.source_price;
                dr["sale_qnty"] = item.sale_qnty;
                dr["sale_money"] = item.sale_money;
                // discount_rate is sale price over source price, so 8 against 10 gives 0.8. If
                // either price is 0 the rate is 0, which also keeps the division from running on a
                // zero source price.
                if (item.sale_price != 0 && item.source_price != 0)
                {
                    dr["discount_rate"] = item.sale_price / item.source_price;
                }
                else
                {
                    dr["discount_rate"] = 0;
                }
                dr["unit_no"] = item.unit_no;
                dt.Rows.Add(dr);
            }
            #endregion

            // The template reads its rows from a data set named Data.
            Dictionary<string, object> datasetbutton = new Dictionary<string, object>();
            datasetbutton.Add("Data", dt);

            PrintDocument pd = new PrintDocument();
            pd.DocumentName = @"POS小票";
            // The caller in PrintData checks that this printer name is not empty before taking the
            // template path.
            pd.PrinterSettings.PrinterName = GDevice.PrinterName;
            try
            {
                string xmlSource = string.Empty;
                xmlSource = RdlUtil.GetRdlSource(rdlFileName);
                xmlSource = RdlUtil.ReplaceBorderContent(xmlSource);
                RdlViewer rdlViewer = new RdlViewer();
                rdlViewer.SourceRdl = xmlSource;
                rdlViewer.DataSet = datasetbutton;
                rdlViewer.Parameters = strParam;
                // SourceRdl, DataSet and Parameters must all be set before Rebuild, which builds
                // the report that Print then sends through pd. Any error on this path is logged
                // and shown, and no copy is printed.
                rdlViewer.Rebuild();
                rdlViewer.Print(pd);
            }
            catch (Exception ex)
            {
                errMsg = "打印POS小票时出错。" + ex.Message;
                GLog.WriteErrorLog(errMsg);
                MsgBox.Show(errMsg);
            }
        }

        /// <summary>
        /// Prints the receipt for the current payment. It returns false only when no PosPrinter
        /// exists and the scale API PC printer is not in use; otherwise it returns true, even when
        /// the copy count works out to zero. The device, the send step and the cut step follow
        /// GParam.DefaultScalesType unless the scale API PC printer is active.
        /// </summary>
        public bool PrintData()
        {
            // The PosPrinter check is skipped only when the scale API is on and its factory prints
            // on the PC.
            if (!GParam.IsUseScaleAPI || !GDevice.EvmetorBalanceFactory.IsPCPrinter)
            {
                if (GDevice.PosPrinter == null)
                {
                    return false;
                }
            }

            //打印次数赋值
            billPrnNum = GParam.BillPrtNum;
            // maxPrnNum starts at the bill copy count and only rises. For example, with BillPrtNum
            // 1, a stored-value member with SaveCardPrnNum 2, and Alipay in use with AliPayPrnNum
            // 3, it ends at 3. Settings for pay kinds not in use are ignored.
            int maxPrnNum = billPrnNum;//先假设结算小票最大

            if (_frmPay.RetVipInfo != null && _frmPay.RetVipInfo.saving_flag == "1")
            {
                saveCardPrnNum = GParam.SaveCardPrnNum;//储值卡
                if (saveCardPrnNum > maxPrnNum)
                {
                    maxPrnNum = saveCardPrnNum;
                }
            }
            if (_frmPay.IsUseAliPay)
            {
                aliPayPrnNum = GParam.AliPayPrnNum;//支付宝
                if (aliPayPrnNum > maxPrnNum)
                {
                    maxPrnNum = aliPayPrnNum;
                }
            }
            if (_frmPay.IsUseWXPay)
            {
                wxPayPrnNum = GParam.WXPayPrnNum;//微信支付
                if (wxPayPrnNum > maxPrnNum)
                {
                    maxPrnNum = wxPayPrnNum;
                }
            }

            //在这z可能存在几种情况，
            //1.储值卡支付,储值卡数大于0，
            //2.储值卡支付，结算小票打印次数最大   储值卡小于结算
            //3.储值卡支付，储值卡小于0，不为打印
            //共性打印次数timesAccount  以上任意一种情况成立，都使该字段>0
            iPrnNum = maxPrnNum > 0 ? maxPrnNum : billPrnNum;

            // maxPrnNum is never below billPrnNum, so a count below 1 means both were 0 or less.
            // In that case nothing is opened, built or printed, and the method still returns true.
            if (iPrnNum >= 1)
            {
                // The device is opened before any line is built, and the scale API path opens
                // nothing here. Several models, such as the AI cloud and electronic-label ones,
                // open nothing in this switch.
                if (GParam.IsUseScaleAPI)
                {
                    if (GDevice.EvmetorBalanceFactory.IsPCPrinter)
                    {
                    }
                }
                else
                {
                    switch (GParam.DefaultScalesType)
                    {
                        case PCScalesTypeEnum.天祺收银打印:
                        case PCScalesTypeEnum.天祺打印:
                        case PCScalesTypeEnum.得实打印:
                        case PCScalesTypeEnum.DIBALCS_1100N:
                        case PCScalesTypeEnum.天祺打印ForSold:
                            GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                            break;
                        case PCScalesTypeEnum.英迪小票打印:
                            TLDISMART.OpenPrinter_stdcall();
                            break;
                        case PCScalesTypeEnum.DIGI_5800条码打印机:
                            DIGI5800.OpenPrinter();
                            break;
                        case PCScalesTypeEnum.大豪小票打印:
                            string writeStr = "";
                            DIBALCS1100N.SendMessage(DIBALCS1100N.OpenDevices, ref writeStr);
                            break;
                        case PCScalesTypeEnum.AiBest电子标签:
                            break;
                        case PCScalesTypeEnum.中科云拓扑打印:
                            break;
                        case PCScalesTypeEnum.AI云:
                            break;
                        case PCScalesTypeEnum.经纬:
                            break;
                        case PCScalesTypeEnum.ACS_S313:
                            ZKYT_ACS_S313.OpenSComm(5, "38400");
                            break;
                        default:
                            GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                            break;
                    }
                }

                #region 了解POSMainPrintPay.cs,PayOperForPrintDataBll.cs,PrintPaper.cs的代码
                // PrintPaper formats each section for GDevice.PosPrinter. listPrt gathers every
                // line of one copy and the same list is sent for every copy.
                PrintPaper print = new PrintPaper(GDevice.PosPrinter);
                List<PrintString> listPrt = new List<PrintString>();

                t_sys_printer_head headModel = new t_sys_printer_head();
                headModel.branch_no = GSale.BranchNo;
                headModel.branch_name = GSale.BranchName;
                headModel.store_no = GSale.StoreNo;
                headModel.store_name = GSale.StoreName;
                headModel.cashier_no = GSale.CashierNo;
                headModel.cashier_name = GSale.Operator.oper_name;
                headModel.sale_man = GSale.SaleMan.sale_id;
                headModel.sale_name = GSale.SaleMan.sale_name;
                // The flow number, date and random number come from the first pay row, so
                // ListPayFlow must hold at least one row here.
                headModel.flow_no = _frmPay.ListPayFlow[0].flow_no;
                headModel.oper_date = _frmPay.ListPayFlow[0].oper_date;
                headModel.RdmNo = _frmPay.ListPayFlow[0].RandomNo;

                #region 计算打印的付款合计
                t_rm_payflow chgPayflow = null;
                // One pass over the pay rows both sums the SHP amounts and picks the change row.
                foreach (var item in _frmPay.ListPayFlow)
                {
                    if (item.pay_way == "SHP")
                    {
                        // SHP amounts of every row are summed. _shpAmt is a field and is never
                        // reset, so a second call on the same instance adds onto the earlier sum.
                        _shpAmt += item.pay_amount;
                    }

                    // The first row with sell_way D or with change becomes the change row; the
                    // scan goes on for the SHP sum.
                    if (chgPayflow == null && item.sell_way == "D")
                    {
                        // A sell_way D row is taken as the change row without cloning it, unlike
                        // the chg_amt case below.
                        chgPayflow = item;
                        continue;
                    }

                    if (chgPayflow == null && item.chg_amt != 0)
                    {
                        chgPayflow = (t_rm_payflow)item.Clone();
                        // A coin_rate of 0 or less is set to 1 on the original pay row before the
                        // division, so the divisor is never zero.
                        if (item.coin_rate <= 0) item.coin_rate = 1;
                        // The change row's amount is the change in the pay currency. For example,
                        // chg_amt 10 at coin_rate 2 gives pay_amount 5, with convert_amt keeping
                        // 10.
                        chgPayflow.pay_amount = item.chg_amt / item.coin_rate;
                        chgPayflow.convert_amt = item.chg_amt;
                        continue;
                    }
                }

                //扣零丢掉的零头折扣，需在小票估汇金额上扣除
                bool isHasLev = false;
                decimal levAmt = 0;
                decimal levConvert_amt = 0;
                // All LEV rows are summed in both pay amount and converted amount.
                foreach (t_rm_payflow item in _frmPay.ListPayFlow)
                {
                    if (item.pay_way == "LEV")
                    {
                        isHasLev = true;
                        levAmt += item.pay_amount;
                        levConvert_amt += item.convert_amt;
                    }
                }
                // The LEV totals are taken off the change row, so change of 10 with LEV rows
                // totalling 0.3 leaves 9.7. With no change row, the LEV totals are not used.
                if (isHasLev && chgPayflow != null)
                {
                    chgPayflow.pay_amount = chgPayflow.pay_amount - levAmt;
                    chgPayflow.convert_amt = chgPayflow.convert_amt - levConvert_amt;
                }
                #endregion

                t_rm_payflow shpPayFlow = null;
                // _listPayFlow is rebuilt on every call from the pay form's rows.
                _listPayFlow = new List<t_rm_payflow>();
                foreach (var item in _frmPay.ListPayFlow)
                {
                    // With IsPrtShpSumAmt on, SHP rows are kept out and a clone of the last SHP
                    // row stands for all of them, carrying _shpAmt. Rows of 30 and 20 become one
                    // row of 50 placed after the other rows. With the setting off, every row is
                    // kept in order and shpPayFlow stays null.
                    if (GParam.IsPrtShpSumAmt)//储值卡支付金额合计打印
                    {
                        if (item.pay_way != "SHP")
                        {
                            _listPayFlow.Add(item);
                        }
                        else
                        {
                            shpPayFlow = (t_rm_payflow)item.Clone();
                        }
                    }
                    else
                    {
                        _listPayFlow.Add(item);
                    }
                }
                if (shpPayFlow != null)
                {
                    shpPayFlow.pay_amount = _shpAmt;
                    _listPayFlow.Add(shpPayFlow);
                }

                // temp keeps the first sale row of each item_no, so type_total counts distinct
                // items: rows for A, B and A give 2.
                List<t_rm_saleflow> temp = new List<t_rm_saleflow>();
                // IsPrtSalesMore is cleared before the salesman check below, so each call starts
                // from false.
                PrintInfo.IsPrtSalesMore = false;
                foreach (t_rm_saleflow item in _frmMain.ListSaleFlow)
                {
                    if (temp.Find(m => m.item_no == item.item_no) == null)
                    {
                        temp.Add(item);
                    }
                }

                t_sys_printer_pay payModel = new t_sys_printer_pay();
                // pos_sale_way is 0 for a normal sale and 1 for any other sale way.
                payModel.pos_sale_way = _frmMain.CurSaleWay == PosSaleWay.Normal ? 0 : 1;
                //从Gobal对象中获取
                payModel.total_amt = _frmPay.TotalAmt;
                payModel.total_qty = _frmPay.GetTotalQty();
                payModel.dis_amt = _frmPay.GetDisAmt();
                payModel.source_amt = _frmPay.GetSourceAmt();

                payModel.type_total = temp.Count;
                payModel.AlipayActuallyPayAmt = _frmPay.AlipayActullyPayAmt;

                payModel.PayRemark = _frmPay.PayRemark;

                // Member fields are filled only in a VIP sale; otherwise payModel keeps its
                // defaults. In study mode both point figures are 0 and the point queries are not
                // run.
                if (_frmMain.VipSaleState)
                {
                    VipRalvibexBll vipBll = new VipRalvibexBll(_frmMain.VipLessSalePrice);
                    payModel.vip_sale = true;
                    payModel.vip_card_no = _frmMain.VipInfo.card_no;
                    payModel.vip_cur_point = GParam.IsStudyFlag ? 0 : vipBll.ComputerVipCurPoint(GSale.StoreNo, headModel.flow_no, _frmMain.VipInfo.card_id);
                    payModel.vip_remain_point = GParam.IsStudyFlag ? 0 : vipBll.ComputerVipRemainPoint(_frmMain.VipInfo.card_id);
                    payModel.vip_end_date = _frmMain.VipInfo.vip_end_date;
                    payModel.vip_mobile = _frmMain.VipInfo.mobile;
                    payModel.vip_tel = _frmMain.VipInfo.vip_tel;
                    payModel.vip_name = _frmMain.VipInfo.vip_name;
                    payModel.vip_use_num = _frmMain.VipInfo.use_num ?? 0;
                    payModel.vip_address = _frmMain.VipInfo.vip_add;
                    payModel.vip_memo = _frmMain.VipInfo.memo;
                    payModel.ralvibex_flag = _frmMain.VipInfo.ralvibex_flag;
                }

                #region 业务员联合促销满N件打印
                if (GParam.IsSalesMore)
                {
                    if (_frmMain.ListSaleFlow.Count > 0)
                    {
                        // The first row's sale_man is compared with every row's. One differing
                        // salesman sets IsPrtSalesMore, and with no sale rows it stays false.
                        string sales_id = _frmMain.ListSaleFlow[0].sale_man;

                        foreach (t_rm_saleflow item in _frmMain.ListSaleFlow)
                        {
                            if (sales_id != item.sale_man.TryStr())
                            {
                                PrintInfo.IsPrtSalesMore = true;
                                break;
                            }
                        }
                    }
                }
                #endregion

                #region 储值卡消费金额，次数卡次数汇总打印
                List<t_rm_tend_vip_detail> list_limit = new List<t_rm_tend_vip_detail>();
                // The card number on the first row of the rebuilt pay list drives this block. The
                // block runs only when that number is not empty and IsPrint_savcount is set.
                if (_listPayFlow[0].card_no != "" && PrintInfo.IsPrint_savcount)
                {
                    DataTable dt = _vipBll.GetVipProjectDetail(_listPayFlow[0].card_no);
                    if (dt.Rows.Count > 0 && dt != null)
                    {
                        foreach (DataRow i in dt.Rows)
                        {
                            t_rm_tend_vip_detail limit_item = new t_rm_tend_vip_detail();
                            limit_item.card_id = i["card_id"].TryStr();
                            limit_item.card_no = i["card_no"].TryStr();
                            limit_item.item_no = i["item_no"].TryStr();
                            limit_item.limit_qty = i["limit_qty"].TryDec();
                            limit_item.real_qty = i["real_qty"].TryDec();
                            limit_item.limit_amt = i["limit_amt"].TryDec();
                            // Sale_ID carries the queried item name, which the summary mode below
                            // prints in place of item_no.
                            limit_item.Sale_ID = i["item_name"].TryStr();
                            //储值消费金额，次卡消费次数小票是否打印详情
                            if (PrintInfo.IsPrint_savcount_detail)
                            {
                                // In detail mode, a limit row is added only when a sale row with
                                // the same trimmed item_no is found, and its item_no then takes
                                // that sale row's item name. Limit rows for items not sold on this
                                // bill are left out.
                                foreach (t_rm_saleflow sale in _frmMain.ListSaleFlow)
                                {
                                    if (limit_item.item_no.Trim() == sale.item_no.Trim())
                                    {
                                        limit_item.item_no = sale.item_name.Trim();
                                        list_limit.Add(limit_item);
                                    }
                                }
                            }
                            else
                            {
                                // Without detail mode, every limit row is kept and shows the
                                // queried item name.
                                limit_item.item_no = limit_item.Sale_ID;
                                list_limit.Add(limit_item);
                            }
                        }
                    }
                }
                #endregion

                GInit.InitPrintParmOnlyWidth();

                //英迪全部走惠州+ 绿卡一份
                bool isHzPrinter = true;
                // isHzPrinter is true only when HZPrinter is exactly "1". It is passed to every
                // section and picks the Chinese or English text in PrintGiftBarcode.
                isHzPrinter = GDevice.HZPrinter == "1";

                #region 打印小票
                //打印空行
                GFunc.AddListPrt(listPrt, print.PrintHeadEmptyLine());

                // Sections are added in receipt order: blank head lines, header, detail title,
                // sale lines, pay lines, the optional delivery block, the optional gift voucher
                // block, the footer and blank foot lines.
                GFunc.AddListPrt(listPrt, print.PrintHeader(true, headModel, isHzPrinter, (int)GParam.DefaultScalesType));

                GFunc.AddListPrt(listPrt, print.PrintDetailTitle(isHzPrinter));

                GFunc.AddListPrt(listPrt, print.PrintDetail(_frmMain.ListSaleFlow, isHzPrinter));

                // Pay lines use the rebuilt pay list, the change row and the limit rows gathered
                // above.
                GFunc.AddListPrt(listPrt, print.PrintPayInfo(_listPayFlow, chgPayflow, payModel, list_limit, isHzPrinter));

                // The delivery block is printed only when WddSheetNo is set, and it is headed by a
                // dashed line PrtLen characters long.
                if (!string.IsNullOrEmpty(_frmMain.WddSheetNo))
                {
                    listPrt.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
                    GFunc.AddListPrt(listPrt, print.PrintWxCusAddr(_frmMain.WddSheetNo, _frmMain.WddCusName, _frmMain.WddCusTel, _frmMain.WddCusAddr, _frmMain.WddMemo, isHzPrinter));
                }

                // The voucher block is printed only when the pay form holds at least one gift
                // certificate.
                if (_frmPay.List_t_rm_gift_certificate != null && _frmPay.List_t_rm_gift_certificate.Count > 0)
                {
                    GFunc.AddListPrt(listPrt, PrintGiftBarcode(payModel, _frmPay.List_t_rm_gift_certificate, _frmPay.List_t_rm_gift_branch, _frmPay.List_t_rm_gift_item_cls, isHzPrinter));
                }

                GFunc.AddListPrt(listPrt, print.PrintFooter(isHzPrinter));

                //打印空行
                GFunc.AddListPrt(listPrt, print.PrintFooterEmptyLine());

                // When bill-print logging is on, the assembled lines are written to the log once,
                // not once per copy.
                if (GLog.IsLogBillPrint)
                {
                    GLog.WritePrintInfo(listPrt);
                }
                #endregion

                #region 打印总次数
                PrintInfo.WhoCallPrint = "结算";
                //3韩板用常规打印格式，其余用POS模板打印
                if (GParam.IsPosTmplPrt && GDevice.PosPrinter != null && GDevice.PosPrinter.IsWindowPrinter && !string.IsNullOrEmpty(GDevice.PrinterName))
                {
                    // Template printing needs IsPosTmplPrt, a Windows PosPrinter and a printer
                    // name. It prints every copy here and then sets iPrnNum to 0, so the device
                    // loop below sends nothing, while the device opened above is still closed at
                    // the end.
                    for (int i = 0; i < iPrnNum; i++)
                    {
                        PosTmplPrt(headModel, payModel, chgPayflow, _frmMain.ListSaleFlow, _listPayFlow, false);
                    }
                    iPrnNum = 0;
                }

                //增加富客户端蓝牙打印支持
                List<EVMETORPrintString> rcPrintSrtList = null;
                // For the scale API PC printer, the lines are copied once into EVMETORPrintString
                // items that carry only the text and the big-size flag, and that same list is sent
                // for each copy.
                if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory.IsPCPrinter)
                {
                    rcPrintSrtList = new List<EVMETORPrintString>();
                    foreach (PrintString s in listPrt)
                    {
                        EVMETORPrintString ss = new EVMETORPrintString();
                        ss.IsBigSize = s.IsBigSize;
                        ss.PrtSrt = s.PrtSrt;
                        rcPrintSrtList.Add(ss);
                    }
                }

                for (int i = 0; i < iPrnNum; i++)
                {
                    // If WhoCallPrint has become empty, it is set back before each copy is sent.
                    if (string.IsNullOrEmpty(PrintInfo.WhoCallPrint))
                    {
                        PrintInfo.WhoCallPrint = "结算";
                    }

                    if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory.IsPCPrinter)
                    {
                        if (rcPrintSrtList != null)
                        {
                            GDevice.EvmetorBalanceFactory.Print(rcPrintSrtList);
                        }
                    }
                    else
                    {
                        switch (GParam.DefaultScalesType)
                        {
                            case PCScalesTypeEnum.天祺收银打印:
                            case PCScalesTypeEnum.天祺打印:
                            case PCScalesTypeEnum.得实打印:
                            case PCScalesTypeEnum.DIBALCS_1100N:
                            case PCScalesTypeEnum.天祺打印ForSold:
                                // These models and the default case send the whole list through
                                // PosPrinter.PrintOut in one call.
                                GDevice.PosPrinter.PrintOut(listPrt);
                                break;
                            case PCScalesTypeEnum.英迪小票打印:
                                // Each line is sent separately with a newline, at size 36 for big
                                // lines and 24 otherwise. FootEmptyLine blank lines then follow in
                                // one call, and BeginPrint starts the job, called with 0 and then
                                // 8 in fresh mode.
                                foreach (PrintString s in listPrt)
                                {
                                    string t = s.PrtSrt + "\n";
                                    TLDISMART.PrintText_stdcall(new StringBuilder(t), s.IsBigSize ? 36 : 24);
                                }
                                string emptyLine = "";
                                for (int j = 0; j < PrintInfo.FootEmptyLine; j++)
                                {
                                    emptyLine += "  \n";
                                }
                                TLDISMART.PrintText_stdcall(new StringBuilder(emptyLine), 24);

                                if (GParam.IsFreshWay)
                                {
                                    TLDISMART.BeginPrint_stdcall(0);
                                    TLDISMART.BeginPrint_stdcall(8);
                                }
                                else
                                {
                                    TLDISMART.BeginPrint_stdcall();
                                }
                                break;
                            case PCScalesTypeEnum.DIGI_5800条码打印机:
                                // Each line is sent with a newline, at size 12 for big lines and 8
                                // otherwise, and the paper is cut after the pause below.
                                foreach (PrintString s in listPrt)
                                {
                                    string t = s.PrtSrt + "\n";
                                    DIGI5800.PrintText(t, s.IsBigSize ? 12 : 8);
                                }
                                break;
                            case PCScalesTypeEnum.大豪小票打印:
                                string filePath = "";
                                string writeStr = "";
                                // The lines are written to a file by WritePrintBillInfo. Only when
                                // that succeeds is FILE in the PrintBmpLabeler command replaced by
                                // the file path and the command sent; otherwise this copy sends
                                // nothing.
                                if (GLog.WritePrintBillInfo(listPrt, ref filePath))
                                {
                                    string printCmd = DIBALCS1100N.PrintBmpLabeler.Replace("FILE", filePath);
                                    DIBALCS1100N.SendMessage(printCmd, ref writeStr);
                                }
                                break;
                            case PCScalesTypeEnum.AiBest电子标签:
                                // This model prints only after the printer reports IsInit. The
                                // pre-print buffer is cleared before each line is queued, and
                                // BeginPrint(0) then sends the queued lines.
                                if (BizerXC100Printer.IsInit)
                                {
                                    BizerXC100Printer.ClearPrePrintBuffer();
                                    foreach (PrintString s in listPrt)
                                    {
                                        BizerXC100Printer.PrePrintText(s.PrtSrt, 41);
                                    }
                                    BizerXC100Printer.BeginPrint(0);
                                }
                                break;
                            case PCScalesTypeEnum.中科云拓扑打印:
                                // Every line goes out with a newline at size 24, whatever its
                                // IsBigSize flag, and BeginPrint then sends them.
                                foreach (PrintString s in listPrt)
                                {
                                    ZKYT.PrintText(new StringBuilder(s.PrtSrt + "\n"), 24);
                                }
                                ZKYT.BeginPrint();
                                break;
                            case PCScalesTypeEnum.AI云:
                                break;
                            case PCScalesTypeEnum.经纬:
                                break;
                            case PCScalesTypeEnum.ACS_S313:
                                foreach (PrintString s in listPrt)
                                {
                                    string orgPrtSrt = s.PrtSrt;
                                    // Each line is padded to 32 bytes in Encoding.Default. The
                                    // width in characters is 32 minus the byte count plus the
                                    // length, so 合计 on a code page using two bytes per such
                                    // character gives 32 - 4 + 2 = 30 characters, which is 28
                                    // spaces and 32 bytes. A trailing CRLF or LF becomes spaces
                                    // first, but the width is taken from the line before that
                                    // change. Math.Max keeps the width from going negative for
                                    // lines over 32 bytes, which PadRight would reject.
                                    if (s.PrtSrt.EndsWith("\r\n"))
                                    {
                                        s.PrtSrt = s.PrtSrt.Replace("\r\n", " ").PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(s.PrtSrt) + s.PrtSrt.Length), ' ') + "\n";
                                    }
                                    else if (s.PrtSrt.EndsWith("\n"))
                                    {
                                        s.PrtSrt = s.PrtSrt.Replace("\n", " ").PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(s.PrtSrt) + s.PrtSrt.Length), ' ') + "\n";
                                    }
                                    else
                                    {
                                        // A line without a newline is padded the same way and then
                                        // ended with "\n", so every line sent to PrnCnEn ends in
                                        // exactly one "\n". PrtSrt is overwritten in place and put
                                        // back after it is sent, so each copy starts from the original line.
                                        s.PrtSrt = s.PrtSrt.PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(s.PrtSrt) + s.PrtSrt.Length), ' ') + "\n";
                                    }
                                    ZKYT_ACS_S313.PrnCnEn(s.PrtSrt, 32);
                                    s.PrtSrt = orgPrtSrt;
                                }
                                break;
                            default:
                                GDevice.PosPrinter.PrintOut(listPrt);
                                break;
                        }
                        // Every device copy, whichever model sent it, is followed by a one-second
                        // pause before the cut step.
                        Thread.Sleep(1000);
                        // Only DIGI 5800, through CutPaper, and the models in the default case,
                        // through PosPrinter.PrintCut, cut the paper after each copy. The other
                        // listed models have no cut step here.
                        switch (GParam.DefaultScalesType)
                        {
                            case PCScalesTypeEnum.DIGI_5800条码打印机:
                                DIGI5800.CutPaper();
                                break;
                            case PCScalesTypeEnum.英迪小票打印:
                            case PCScalesTypeEnum.大豪小票打印:
                            case PCScalesTypeEnum.AiBest电子标签:
                            case PCScalesTypeEnum.中科云拓扑打印:
                            case PCScalesTypeEnum.AI云:
                            case PCScalesTypeEnum.经纬:
                            case PCScalesTypeEnum.ACS_S313:
                                break;
                            default:
                                GDevice.PosPrinter.PrintCut();    //切纸
                                break;
                        }
                    }
                }

                //释放资源
                if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory.IsPCPrinter)
                {
                    if (rcPrintSrtList != null)
                    {
                        rcPrintSrtList.Clear();
                    }
                }
                else
                {
                    // Closing mirrors the opening switch: each model opened above is closed,
                    // models that opened nothing close nothing, and the scale API path only clears
                    // its copied line list.
                    switch (GParam.DefaultScalesType)
                    {
                        case PCScalesTypeEnum.天祺收银打印:
                        case PCScalesTypeEnum.天祺打印:
                        case PCScalesTypeEnum.得实打印:
                        case PCScalesTypeEnum.DIBALCS_1100N:
                        case PCScalesTypeEnum.天祺打印ForSold:
                            GDevice.PosPrinter.ClosePrinter();
                            break;
                        case PCScalesTypeEnum.英迪小票打印:
                            TLDISMART.ClosePrinterEx_stdcall();
                            break;
                        case PCScalesTypeEnum.DIGI_5800条码打印机:
                            DIGI5800.ClosePrinterEx();
                            break;
                        case PCScalesTypeEnum.大豪小票打印:
                            break;
                        case PCScalesTypeEnum.AiBest电子标签:
                            break;
                        case PCScalesTypeEnum.中科云拓扑打印:
                            break;
                        case PCScalesTypeEnum.AI云:
                            break;
                        case PCScalesTypeEnum.经纬:
                            break;
                        case PCScalesTypeEnum.ACS_S313:
                            ZKYT_ACS_S313.CloseSComm();
                            break;
                        default:
                            GDevice.PosPrinter.ClosePrinter();
                            break;
                    }
                }
                #endregion

                #endregion
            }

            return true;
        }

        /// <summary>
        /// 打印礼券门店条码数据
        /// </summary>
        public List<PrintString> PrintGiftBarcode(t_sys_printer_pay printPay, List<t_rm_gift_certificate> List_t_rm_gift_certificate
        , List<t_rm_gift_branch> List_t_rm_gift_branch, List<t_rm_gift_item_cls> List_t_rm_gift_item_cls,bool isHzPrinter)
        {
            // Builds the voucher block: a dashed line, a two-line notice with the bill total, and
            // a blank line. Then, for each voucher, it adds the amount and type, the number, any
            // branch limit and the validity dates, followed by a blank line. isHzPrinter picks the
            // Chinese or English text throughout.
            List<PrintString> listPrtString = new List<PrintString>();

            listPrtString.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            // The total is shown with at least one integer digit and two decimals, so 128.5 prints
            // as 128.50.
            string printStr = string.Format("当前小票已买满{0},", printPay.total_amt.ToString("#0.00"));
            if (!isHzPrinter)
                printStr = string.Format("The receipts have buy{0},", printPay.total_amt.ToString("#0.00"));
            listPrtString.Add(new PrintString(printStr, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printStr = string.Format("已赠如下券:");
            if (!isHzPrinter)
                printStr = string.Format("and have a gift voucher type as follows:");
            listPrtString.Add(new PrintString(printStr, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));

            listPrtString.Add(new PrintString("\r\n"));
            foreach (t_rm_gift_certificate gift in List_t_rm_gift_certificate)
            {
                if (isHzPrinter)
                {
                    // The type text [现金券] is the same for every voucher in both languages.
                    listPrtString.Add(new PrintString("券面额:" + gift.gift_money.Value.ToString("#0.00") + "  券类型：[现金券]"));
                    printStr = "券号: " + gift.giftcert_no.Trim();
                }
                else
                {
                    listPrtString.Add(new PrintString("GiftAmount:" + gift.gift_money.Value.ToString("#0.00") + "  gift type:[现金券]"));
                    printStr = "GiftNo: " + gift.giftcert_no.Trim();
                }

                listPrtString.Add(new PrintString(printStr));
                // The branch row is matched on the trimmed voucher number. A Use_branch of ALL
                // means no limit, and then no limit line is printed.
                t_rm_gift_branch branch = List_t_rm_gift_branch.Find(f => f.Gift_no.Equals(gift.giftcert_no.Trim()));
                if (isHzPrinter)
                {
                    if (!branch.Use_branch.Equals("ALL"))
                    {
                        // If the limited branch is the current one, its name is shown; otherwise
                        // the branch code is shown as stored.
                        printStr = "限在[" + (GSale.BranchNo.Equals(branch.Use_branch) ? GSale.BranchName : branch.Use_branch) + "]门店使用!";
                        listPrtString.Add(new PrintString(printStr, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
                    }
                }
                else
                {
                    if (!branch.Use_branch.Equals("ALL"))
                    {
                        printStr = "Limit used at [" + (GSale.BranchNo.Equals(branch.Use_branch) ? GSale.BranchName : branch.Use_branch) + "] stores!";
                        listPrtString.Add(new PrintString(printStr, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
                    }
                }
                if (isHzPrinter)
                {
                    // Only the day part of each date is printed, as yyyy-MM-dd, from the begin
                    // date to the end date.
                    printStr = "有效期:" + gift.begin_date.Value.Date.ToString("yyyy-MM-dd") + "至" + gift.end_date.Value.Date.ToString("yyyy-MM-dd");
                }
                else
                {
                    printStr = "Availability period:" + gift.begin_date.Value.Date.ToString("yyyy-MM-dd") + "to" + gift.end_date.Value.Date.ToString("yyyy-MM-dd");
                }
                listPrtString.Add(new PrintString(printStr, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
                listPrtString.Add(new PrintString("\r\n"));
            }
            return listPrtString;
        }
    }
}
