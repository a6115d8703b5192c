/*
 * Builds and prints the checkout receipt for a finished sale, and sends order tickets to kitchen
 * printers. PrintData reads the sale lines from FrmMain and the payment lines from FrmPay, works
 * out change, a merged cash line, stored-value usage counts and bottle amounts, and collects
 * PrintString lines through PrintPaper. It then sends copies through one of three printer paths,
 * chosen by substring checks on GParam.DefaultPrinterName, or hands off to PosTmplPrt. PosTmplPrt
 * reads _listPayFlow, which only PrintData fills, so it must run after PrintData has built that
 * list. KitchenPrint finds the kitchen printer keys in GParam.PosParm, picks the sale lines
 * flagged for each station, and lays out fixed-width lines by byte count with
 * CombineStringAndSplitWithMaxByteCount before printing by printer name.
 */
using t_pos_printer_out = EVMETOR.Hardware.Printer.t_pos_printer_out;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Device.Balance;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Device;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
using DIGI5800 = EVMETOR.Hardware.Balance.DIGI5800;

namespace EVMETOR.Renbenor.Client.POS.Bll
{
    /// <summary>
    /// Holds the two forms for one checkout and uses FrmMain for sale lines, member and customer
    /// data, and FrmPay for payment lines, totals and stored-value card data.
    /// </summary>
    public class PayOperForPrintDataBll
    {
        #region 字段

        /// <summary>
        /// Source of ListSaleFlow, the sale lines printed on the receipt and on kitchen tickets.
        /// </summary>
        private FrmMain _frmMain;
        /// <summary>
        /// Source of ListPayFlow, the payment lines of the bill, plus the totals and remark shown
        /// on the receipt.
        /// </summary>
        private FrmPay _frmPay;
        private SaleBillBll _billBll = new SaleBillBll();
        private OtherBll _otherBll = new OtherBll();
        /// <summary>
        /// Used only to load the stored-value project details that the receipt prints usage counts
        /// from.
        /// </summary>
        private VipBll _vipBll = new VipBll();
        /// <summary>
        /// Running total of every SHP payment line's pay_amount, added to in PrintData and never
        /// reset there, then written onto the merged cash line when GParam.IsPrtShpSumAmt is on.
        /// </summary>
        private decimal _shpAmt;
        private string _retMsg = string.Empty;
        /// <summary>
        /// Payment lines as printed, filled by PrintData (SHP lines merged into one or kept apart)
        /// and later summed by PosTmplPrt.
        /// </summary>
        private List<t_rm_payflow> _listPayFlow = new List<t_rm_payflow>();

        #endregion

        public PayOperForPrintDataBll(FrmMain frmMain, FrmPay frmPay)
        {
            _frmMain = frmMain;
            _frmPay = frmPay;
        }

        /// <summary>
        /// Returns false only when no POS printer device is set up. It returns true otherwise,
        /// including when the configured copy count is below one and nothing is sent.
        /// </summary>
        public bool PrintData()
        {
            if (GDevice.PosPrinter == null)
            {
                return false;
            }

            // Copy count for a normal bill, replaced by GParam.SaveCardPrnNum when the returned
            // member card has saving_flag "1".
            int prtNum = GParam.BillPrtNum;

            if (_frmPay.RetVipInfo != null && _frmPay.RetVipInfo.saving_flag == "1")  //储值卡卡号
            {
                prtNum = GParam.SaveCardPrnNum;   //储值卡专用打印次数
            }

            List<t_rm_payflow> listCrdPayFlow = new List<t_rm_payflow>();
            // Bank card lines are taken from the raw FrmPay list before any merging, so the card
            // number printed later comes from the first CRD line as entered.
            if(PrintInfo.IsPrnBankLast)
            {
                // Trim and ToUpper make the match hold for values such as " crd".
                listCrdPayFlow = _frmPay.ListPayFlow.FindAll(a => a.pay_way.Trim().ToUpper() == "CRD");
            }

            if (prtNum >= 1)
            {
                
                // The same three-way choice on the printer name is repeated when printing and when
                // closing, so a new model must be added in all three places to be opened, printed
                // and closed the same way.
                if (GParam.DefaultPrinterName.Contains("托利多ISMART"))
                {
                    TLDISMART.OpenPrinter_stdcall();
                }
                else if (GParam.DefaultPrinterName.Contains("寺冈DIGI-RM5800"))//寺冈的打印机
                {
                    DIGI5800.OpenPrinter();
                }
                else
                {
                    GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                }
                // PrintPaper turns the models below into formatted PrintString lines, and
                // lstPrintString gathers them in print order for every copy.
                var pp = new PrintPaper(GDevice.PosPrinter);
                var lstPrintString = new List<PrintString>();
                //小票头
                var headModel = new t_sys_printer_head {
                    branch_no = GSale.BranchNo,
                    branch_name = GSale.BranchName,
                    store_no = GSale.StoreNo,
                    store_name = GSale.StoreName,
                    cashier_no = GSale.CashierNo,
                    cashier_name = GSale.Operator.oper_name,
                    sale_man = GSale.SaleMan.sale_id,
                    sale_name = GSale.SaleMan.sale_name,
                    RangingNo = _frmMain.lblRankingNo.Text
                };

                // Checks whether the logged-in salesman appears on any sale line. The comparison
                // ignores case and surrounding spaces.
                bool isExists = false;
                foreach (var item in _frmMain.ListSaleFlow)
                {
                    if (item.sale_man.Trim().ToUpper() == GSale.SaleMan.sale_id.Trim().ToUpper())
                    {
                        isExists = true;
                        break;
                    }
                }

                //销售员为公共销售员机销售员设置不存在时,取最后一条销售员数据
                if (!isExists)
                {
                    // Uses the last sale line's salesman when the current one sold nothing on this
                    // bill. This step assumes ListSaleFlow holds at least one line.
                    var item = _frmMain.ListSaleFlow[_frmMain.ListSaleFlow.Count - 1];
                    headModel.sale_man = item.sale_man;
                    headModel.sale_name = item.SaleManName;
                }

                // Flow number, date and random number for the header come from the first payment
                // line, and stay unset when there are no payments.
                if (_frmPay.ListPayFlow.Count > 0)
                {
                    headModel.flow_no = _frmPay.ListPayFlow[0].flow_no;
                    headModel.oper_date = _frmPay.ListPayFlow[0].oper_date;
                    headModel.RdmNo = _frmPay.ListPayFlow[0].RandomNo;
                }

                // chgPay ends up as the first stored-value (sell_way "D") line itself, or as a
                // copy of the first line with non-zero change, whichever comes first.
                t_rm_payflow chgPay = null;
                foreach (var item in _frmPay.ListPayFlow)
                {
                    // Every SHP line is summed into _shpAmt and relabelled as cash, whether or not
                    // it also sets chgPay.
                    if (item.pay_way=="SHP")//人民币累计
                    {
                        _shpAmt += item.pay_amount;
                        item.Change_name = "人民币现金";
                    }
                    // Only the first payment line that is a stored-value sale or has change is
                    // used for change; the loop goes on so later cash lines are still summed.
                    if (chgPay == null && item.sell_way == "D")//储值卡收款方式不打印找零,直接退出
                    {
                        chgPay = item;
                        continue;
                    }
                    //不是储值卡的,判断是否有找零,特殊处理人民币等找零
                    if (chgPay == null && item.chg_amt != 0)
                    {
                        // A copy is used so that rewriting pay_amount below does not change the
                        // payment line itself.
                        chgPay = (t_rm_payflow)item.Clone();
                        // A missing or non-positive rate is set to 1 on the original line before
                        // dividing. This avoids a divide by zero, and the fix stays on that line
                        // for later steps.
                        if (item.coin_rate <= 0)
                        {
                            item.coin_rate = 1;
                        }
                        // Change is held in the payment currency. For example, chg_amt 14 at
                        // coin_rate 7 gives pay_amount 2, while convert_amt keeps 14.
                        chgPay.pay_amount = item.chg_amt / item.coin_rate;
                        chgPay.convert_amt = item.chg_amt;
                        continue;

                    }

                }
                //储值卡找零在打印时另行处理为sell_way="D",不需要另外处理
                //判断是否有外卡储值卡,存在的情况下需要去掉外卡找零.
                //外卡储值卡找零
                bool blxc = false;
                decimal xc_pay_amt = 0m;
                decimal xc_convert_amt = 0m;
                // LEV lines are summed in both amounts so that their total can be taken off the
                // change shown.
                foreach (t_rm_payflow item in _frmPay.ListPayFlow)
                {
                    if (item.pay_way == "LEV")
                    {
                        blxc = true;
                        xc_pay_amt += item.pay_amount;
                        xc_convert_amt += item.convert_amt;
                    }
                }
                // The single & evaluates both sides but gives the same result here. When chgPay is
                // the "D" line itself rather than a copy, this subtraction changes that payment
                // line in FrmPay's list.
                if (blxc & chgPay != null)
                {
                    // For example, change of 20 with LEV lines totalling 5 prints as change of 15.
                    chgPay.pay_amount = chgPay.pay_amount - xc_pay_amt;
                    chgPay.convert_amt = chgPay.convert_amt - xc_convert_amt;
                }
                //获取实际小票打印的支付方式的信息
                t_rm_payflow shp_pay = null;
                foreach (var item in _frmPay.ListPayFlow)
                {
                    // With merged cash printing on, non-SHP lines keep their order, and one SHP
                    // line goes last carrying the summed cash amount.
                    if (GParam.IsPrtShpSumAmt)//合计人民币付款
                    {
                        if (item.pay_way != "SHP")
                        {
                            _listPayFlow.Add(item);//添加非人民币的记录
                        }
                        else
                        {
                            // Each SHP line overwrites shp_pay, so the merged line is a copy of
                            // the last SHP line, and only its pay_amount is replaced.
                            shp_pay = (t_rm_payflow)item.Clone();
                        }
                    }
                    else
                    {
                        _listPayFlow.Add(item);
                    }
                }
                if (shp_pay != null)
                {
                    // For example, SHP lines of 50 and 30 print as one SHP line of 80.
                    shp_pay.pay_amount = _shpAmt;
                    _listPayFlow.Add(shp_pay);//添加合计后的人民币记录
                }

                //小票支付方式
                var payModel = new t_sys_printer_pay {
                    pos_sale_way = _frmMain.CurSaleWay == PosSaleWay.A ? 0 : 1,
                    total_amt = _frmPay.TotalAmt,
                    total_qty = _frmPay.GetTotalQty(),
                    dis_amt = _frmPay.GetDisAmt(),
                    source_amt = _frmPay.GetSourceAmt()
                };
                //会员信息
                if (_frmMain.VipSaleState)//会员消费
                {
                    // Points are worked out only for member sales. In study mode both are printed
                    // as 0 and the point calculation is not called.
                    var ralvibexBll = new VipRalvibexBll();
                    payModel.vip_sale = true;
                    payModel.vip_card_no = _frmMain.VipInfo.card_no;
                    payModel.vip_cur_point = GParam.IsStudyFlag ? 0m : ralvibexBll.ComputerVipCurPoint(GSale.StoreNo, headModel.flow_no, _frmMain.VipInfo.card_id);
                    payModel.vip_remain_point = GParam.IsStudyFlag ? 0m : ralvibexBll.ComputerVipRemainPoint(_frmMain.VipInfo.card_id);
                    payModel.vip_end_date = _frmMain.VipInfo.vip_end_date;
                    payModel.vip_mobile = _frmMain.VipInfo.mobile;
                    payModel.vip_name = _frmMain.VipInfo.vip_name;
                    // A null use_num prints as 0.
                    payModel.vip_use_num = _frmMain.VipInfo.use_num == null ? 0 : _frmMain.VipInfo.use_num.Value;
                    payModel.vip_address = _frmMain.VipInfo.vip_add;
                    payModel.vip_memo = _frmMain.VipInfo.memo;
                    payModel.ralvibex_flag = _frmMain.VipInfo.ralvibex_flag;
                }

                // PrintInfo.IsPrtSalesMore is shared print state, so it is cleared first and set
                // only when this bill's lines carry more than one salesman.
                PrintInfo.IsPrtSalesMore = false;
                // 判断是否有多个销售员
                if (GParam.IsSalesMore && _frmMain.ListSaleFlow.Count > 0)
                {
                    string saleMan = _frmMain.ListSaleFlow[0].sale_man;
                    foreach (t_rm_saleflow flow in _frmMain.ListSaleFlow)
                    {
                        // Compares each line's salesman with the first line's and stops at the
                        // first difference.
                        if (saleMan != flow.sale_man.TryStr())
                        {
                            PrintInfo.IsPrtSalesMore = true;
                            break;
                        }
                    }
                }

                var listDetail = new List<t_rm_tend_vip_detail>();
                // Usage counts are printed only for the card on the first printed payment line.
                // With merged cash on, that is the first non-SHP line.
                if (_listPayFlow.Count > 0 && _listPayFlow[0].card_no != "" && PrintInfo.IsPrint_savcount)  //打次数
                {
                    var dtDetail = _vipBll.GetVipProjectDetail(_listPayFlow[0].card_no);
                    if (dtDetail != null && dtDetail.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtDetail.Rows)
                        {
                            var detailModel = new t_rm_tend_vip_detail();
                            detailModel.card_id = row["card_id"].TryStr();
                            detailModel.card_no = row["card_no"].TryStr();
                            detailModel.item_no = row["item_no"].TryStr();
                            detailModel.limit_qty = row["limit_qty"].TryDec();
                            detailModel.real_qty = row["real_qty"].TryDec();
                            detailModel.limit_amt = row["limit_amt"].TryDec();
                            detailModel.Sale_ID = row["item_name"].TryStr();  //小票打印的项目 
                            // With detail printing on, a project is kept only if its item is on
                            // this bill, and its item_no is replaced by the sale line's item name.
                            // The same detail is added once per matching sale line.
                            if (PrintInfo.IsPrint_savcount_detail)
                            {
                                foreach (var flow in _frmMain.ListSaleFlow)
                                {
                                    if (detailModel.item_no.Trim() == flow.item_no.Trim())
                                    {
                                        detailModel.item_no = flow.item_name.Trim();
                                        listDetail.Add(detailModel);
                                    }
                                }
                            }
                            else
                            {
                                // Without detail printing, the project's own item_name (held in
                                // Sale_ID) is printed in place of the item number.
                                detailModel.item_no = detailModel.Sale_ID;
                                listDetail.Add(detailModel);
                            }

                        }
                    }
                }

                //判断是否存在气瓶
                bool isBottle = false;
                // Bottle deposits and returns are summed apart. Returns keep their sign, so price
                // 100 at quantity -1 adds -100 to bottleMinusAmount.
                decimal bottlePlusAmount = 0;
                decimal bottleMinusAmount = 0;
                if (!string.IsNullOrEmpty(GParam.BottleItemNo) && !string.IsNullOrWhiteSpace(GParam.BottleItemNo))
                {
                    foreach (var item in _frmMain.ListSaleFlow)
                    {
                        // The bottle item is matched by item number, ignoring case and surrounding
                        // spaces.
                        if (item.item_no.Trim().ToUpper() == GParam.BottleItemNo.Trim().ToUpper())
                        {
                            isBottle = true;
                            if (item.sale_qnty > 0)
                            {
                                bottlePlusAmount += item.sale_price * item.sale_qnty;
                            }
                            else if (item.sale_qnty < 0)
                            {
                                bottleMinusAmount += item.sale_price * item.sale_qnty;
                            }
                        }
                    }
                }
                // Sets up the print width settings again before any line is formatted.
                GInit.InitPrintParmOnlyWidth();//打小票还有单独初始化参数的,主要根据小票的类型打印是否打印单价
                //小票字段内容打印
                bool printPrice = true;
                // The unit price column is printed only when HZPrinter is "1". This overrides the
                // true set on the line above.
                printPrice = GDevice.HZPrinter == "1";

                //打印抬头
                GFunc.AddListPrt(lstPrintString, pp.PrintHeadEmptyLine());
                // The order of these calls is the order of the lines on paper: header, item lines,
                // payments, then optional customer, delivery, bottle, WeChat address and bank card
                // blocks, then the footer.
                GFunc.AddListPrt(lstPrintString, pp.PrintHeader(true, headModel, printPrice));
                //打印明细
                GFunc.AddListPrt(lstPrintString, pp.PrintDetailTitle(printPrice));
                GFunc.AddListPrt(lstPrintString, pp.PrintDetail((IList)_frmMain.ListSaleFlow, printPrice));
                //打印支付方式
                GFunc.AddListPrt(lstPrintString,
                    pp.PrintPayInfo((IList)_listPayFlow, chgPay, payModel, listDetail, printPrice));

                //如果有客户信息,则打印客户信息
                if (_frmMain.CustInfo != null)
                {
                    List<string> custList = new List<string>() { _frmMain.CustInfo.cust_addr, _frmMain.CustInfo.cust_name, _frmMain.CustInfo.cust_man, _frmMain.CustInfo.cust_tel, _frmMain.CustInfo.cust_other1, _frmMain.CustInfo.cust_other2 };
                    GFunc.AddListPrt(lstPrintString, pp.PrintCustInfo(custList, printPrice));
                }

                //如果有送货单信息,則打印信息
                if (_frmPay.gz_salespe_info != null)
                {
                    List<string> custList = new List<string>() { _frmPay.gz_salespe_info.cust_addr, _frmPay.gz_salespe_info.cust_name, _frmPay.gz_salespe_info.cust_man,
                        _frmPay.gz_salespe_info.cust_tel, _frmPay.gz_salespe_info.cust_other1, _frmPay.gz_salespe_info.cust_other2 };
                    GFunc.AddListPrt(lstPrintString, pp.PrintCustInfo(custList, printPrice));
                }

                //如果存在气瓶,有气瓶的打印
                if (isBottle)
                {
                    GFunc.AddListPrt(lstPrintString, pp.PrintBottle(bottlePlusAmount, bottleMinusAmount, printPrice));
                }

                //如果有微信点单信息，则打印(加注:微信点单一般伴随着快递单)
                if (_frmMain.PaiedByWx && !String.IsNullOrEmpty(_frmMain.WddCusAddr))
                {
                    GFunc.AddListPrt(lstPrintString, pp.PrintWxCusAddr(_frmMain.WddCusName, _frmMain.WddCusTel, _frmMain.WddCusAddr, printPrice));
            }

                // Only the first CRD line's card number is printed, even when the bill holds
                // several bank card payments.
                if (PrintInfo.IsPrnBankLast)//打印银行卡卡号,如果使用的是银行卡
                {
                    if (listCrdPayFlow != null && listCrdPayFlow.Count > 0)
                    {
                        GFunc.AddListPrt(lstPrintString, pp.PrintBankCardNo(listCrdPayFlow[0].card_no.Trim(), printPrice));
                    }
                }
                //打印小票footer
                GFunc.AddListPrt(lstPrintString, pp.PrintFooter(printPrice));
                // Logging records the whole line list before it is sent, whichever printer path is
                // used.
                GFunc.AddListPrt(lstPrintString, pp.PrintFooterEmptyLine());
                //判断是否打印日志
                if (GLog.IsLogBillPrint)
                {
                    GLog.WritePrintInfo(lstPrintString);
                }

                //记录是那一部分在打印小票
                PrintInfo.WhoCallPrint = "结算";
                //当前版本是否选择了使用POS报表打印
                if (GParam.IsPosTmplPrt && GDevice.PosPrinter.IsWindowPrinter && !string.IsNullOrEmpty(GDevice.PrinterName))
                {
                    // The template path replaces the copy loop. The printer is closed here and the
                    // method returns, so prtNum has no effect on this path.
                    PosTmplPrt(headModel, payModel, chgPay);
                    if (GParam.DefaultPrinterName.Contains("托利多ISMART"))
                    {
                        TLDISMART.ClosePrinterEx_stdcall();
                    }
                    else if (GParam.DefaultPrinterName.Contains("寺冈DIGI-RM5800"))
                    {
                        DIGI5800.ClosePrinterEx();
                    }
                    else
                    {
                        GDevice.PosPrinter.ClosePrinter();
                    }
                    return true;
                }

                // Each copy resends the full line list, so every copy has the same content.
                for (int i = 0; i < prtNum; i++)
                {
                    if (GParam.DefaultPrinterName.Contains("托利多ISMART"))
                    {
                        foreach (PrintString item1 in lstPrintString)
                        {
                            // The TLDISMART driver gets one line at a time with a newline added.
                            string prtStr = item1.PrtSrt + "\n";
                            TLDISMART.PrintText_stdcall(new StringBuilder(prtStr),24);
                        }

                        string emptyFootLineStr = "";
                        // Adds PrintInfo.FootEmptyLine blank lines, each a short run of spaces and
                        // a newline, and sends them in one call before BeginPrint.
                        for (int j = 0; j < PrintInfo.FootEmptyLine; j++)
                        {
                            emptyFootLineStr += "  \n";
                        }
                            //增加打印末尾的空行
                        TLDISMART.PrintText_stdcall(new StringBuilder(emptyFootLineStr),24);
                        // BeginPrint is called once per copy, after all of that copy's text has
                        // been sent.
                        TLDISMART.BeginPrint_stdcall();
                    }
                    else if(GParam.DefaultPrinterName.Contains("寺冈DIGI-RM5800"))//寺冈DIGI-RM5800小票打印
                    {
                        foreach (PrintString item in lstPrintString)
                        {
                            string prtStr = item.PrtSrt + "\n";
                            // The DIGI5800 call gets a different style value for lines marked as
                            // big size.
                            DIGI5800.PrintText(prtStr, item.IsBigSize ? 0xC : 0x8);
                        }
                    }
                    else
                    {
                        // Generic printers take the whole list in one call.
                        GDevice.PosPrinter.PrintOut(lstPrintString);
                    }
                    
                    // Waits one second after each copy, including the last.
                    Thread.Sleep(1000);
                }

                // The paper is cut only once, after all copies, on the DIGI5800 path and the
                // generic path. The TLDISMART path only closes.
                if (GParam.DefaultPrinterName.Contains("托利多ISMART"))
                {
                    TLDISMART.ClosePrinterEx_stdcall();
                }
                else if (GParam.DefaultPrinterName.Contains("寺冈DIGI-RM5800"))//寺冈的小票打印机
                {
                    DIGI5800.CutPaper();
                    DIGI5800.ClosePrinterEx();//发出结束打印命令
                }
                else
                {
                    GDevice.PosPrinter.PrintCut();
                    GDevice.PosPrinter.ClosePrinter();
                }
            }

            return true;
        }



        /// <summary>
        /// 厨房打印
        /// </summary>
        /// <returns>
        /// 厨房打印是否成功
        /// </returns>
        public bool KitchenPrint()
        {
            // Collects every POS parameter key that starts with "KitchenPrinter", ignoring case.
            // Style keys such as "KitchenPrinterStyle1" also match and are split off below.
            var printers = GParam.PosParm
                .Keys
                .ToList()
                .Where(k => k.StartsWith("KitchenPrinter", StringComparison.CurrentCultureIgnoreCase))
                .ToList();
            var sizes = printers.Where(c => c.StartsWith("KitchenPrinterStyle", StringComparison.CurrentCultureIgnoreCase)).ToList();
            // Keys that are not style keys name the printers. Each such key must end in a single
            // digit, which is the station number.
            var realPrinterKeys = printers.Where(c => !c.StartsWith("KitchenPrinterStyle", StringComparison.CurrentCultureIgnoreCase)).ToList();

            // Returns true when no kitchen printer is set up. On every path that finishes, the
            // result is true.
            if (realPrinterKeys.Count == 0)
            {
                return true;
            }

            return KitchenPrint(realPrinterKeys, sizes);
        }

    /// <summary>
    /// A printer is used only when a matching style key exists. For example, "KitchenPrinter1"
    /// looks up "KITCHENPRINTERSTYLE1", and whether that matches depends on how PosParm compares
    /// keys.
    /// </summary>
    private bool KitchenPrint(IList<string> printers, IList<string> styles)
        {
            // An empty bill sends nothing to any station.
            if (_frmMain.ListSaleFlow.Count == 0)
            {
                return true;
            }

            GInit.InitPrintParmOnlyWidth();

            foreach (var printer in printers)
            {
                // Only the last character is read as the station number, so stations run from 1 to
                // 9.
                var printerindex = Convert.ToInt32(printer.Substring(printer.Length - 1, 1));
                var styleKey = (printer.Substring(0, printer.Length - 1) + "Style" + printerindex.ToString()).ToUpper();
                if (GParam.PosParm.ContainsKey(styleKey))
                {
                    KitchenPrint(printer, styleKey);
                }
            }

            return true;
        }

        private void KitchenPrint(string printerKey, string styleKey)
        {
            // Picks the sale lines whose KitchenPrintSetting has '1' at this station's position.
            // For example, "0110" sends a line to stations 2 and 3.
            int printerIndex = Convert.ToInt32(printerKey.Substring(printerKey.Length - 1, 1));

            var relevantItems = _frmMain.ListSaleFlow.Where(s => !string.IsNullOrEmpty(s.KitchenPrintSetting) && s.KitchenPrintSetting.Substring(printerIndex - 1, 1).Equals("1")).ToList();
            if (relevantItems == null || relevantItems.Count == 0)
            {
                return;
            }

            // The printer key's value is the Windows printer name, and the style key's value is
            // the paper width, such as "80mm".
            var printerName = GParam.PosParm[printerKey];
            var printerWidth = GParam.PosParm[styleKey];
            // Width in bytes per line: "58" and any unknown width give 32, "76" gives 40 and "80"
            // gives 42. The "mm" suffix is removed before the match.
            int maxByteCount = 32;//大部分厨房打印机正常字体下一行最能打印32个字符,部分打印机可以打印42个
            
            switch (printerWidth.Replace("mm", ""))
            {
                case "58":
                    break;
                case "76":
                    maxByteCount = 40;
                    break;
                case "80":
                    maxByteCount = 42;
                    break;
                default:
                    break;
            }
            
            KitchenPrint(maxByteCount, printerName, relevantItems);
            // Waits one second after each station's ticket before the next station is sent.
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Builds the ticket as plain text lines: store name, bill and ranking number from the
        /// first sale line, print time, a dashed rule, then item and quantity lines.
        /// </summary>
        private void KitchenPrint(int maxByteCount, string printerName, IList<t_rm_saleflow> items)
        {
            var printer = new WinPrinter();

            IEnumerable<string> resultLines = new List<string>();

            //添加抬头信息
            resultLines = resultLines.Concat(CombineStringAndSplitWithMaxByteCount("门店名称: ", GSale.BranchName, maxByteCount, true));
            // The flow number and the ranking number share one line, with the ranking number
            // pushed to the right edge.
            resultLines = resultLines.Concat(CombineStringAndSplitWithMaxByteCount($"单号: {_frmMain.ListSaleFlow[0].flow_no}", $"牌号: {_frmMain.ListSaleFlow[0].ranking_no}", maxByteCount, true));
            resultLines = resultLines.Concat(CombineStringAndSplitWithMaxByteCount("打印时间: ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), maxByteCount, true));
            // The rule is made of exactly maxByteCount dashes.
            resultLines = resultLines.Concat(new string[] { "".PadLeft(maxByteCount, '-') });

            //添加商品信息
            resultLines = resultLines.Concat(CombineStringAndSplitWithMaxByteCount("商品名", "数量", maxByteCount, true));
            string qnty = string.Empty;
            string skuName = string.Empty;
            string memo = string.Empty;

            // Holds the flow_ids already printed, so that several lines for the same item are
            // printed together only once.
            IList<decimal> pendingPrintedIds = new List<decimal>();
            foreach (var item in items)
            {
                //将合单及净菜装入的商品也输出
                if(pendingPrintedIds.Contains(item.flow_id))
                {
                    continue;
                }

                // Same-item lines are searched in the whole bill, not only in this station's
                // lines, so every line with a matching item_no is printed when the first flagged
                // one is reached.
                var theSameItems = _frmMain.ListSaleFlow.Where(flow => flow.item_no.Trim().Equals(item.item_no.Trim())).ToList();
                foreach(var theSameItem in theSameItems)
                {
                    pendingPrintedIds.Add(theSameItem.flow_id);
                    qnty = theSameItem.sale_qnty.ToString(PrintInfo.PrtQtyFormat);
                    // When the name and quantity would reach the line width, the name is cut to
                    // (maxByteCount - quantity length) / 2 characters, which assumes two bytes per
                    // character. For example, width 32 and "2.00" keep 14 characters.
                    skuName = maxByteCount > Encoding.Default.GetByteCount(theSameItem.item_subname + qnty) ?
                        theSameItem.item_subname : theSameItem.item_subname.Substring(0, (maxByteCount - qnty.Length) / 2);
                    resultLines = resultLines.Concat(CombineStringAndSplitWithMaxByteCount(skuName, qnty, maxByteCount, true));

                    // A line's memo is printed under it as a cooking note, when it is not blank.
                    if (!string.IsNullOrWhiteSpace(theSameItem.memo))
                    {
                        resultLines = resultLines.Concat(CombineStringAndSplitWithMaxByteCount("做法: ", theSameItem.memo.Trim(), maxByteCount, true));
                    }
                }
            }

            IList<PrintString> lstPrintString = new List<PrintString>();

            foreach (var line in resultLines)
            {
                lstPrintString.Add(new PrintString(line));
            }

            // Each line is passed on with its big-size flag and text for WinPrinter.
            var lstOutInfo = new List<t_pos_printer_out>();
            foreach (var pt in lstPrintString)
            {
                lstOutInfo.Add(new t_pos_printer_out { BigFont = pt.IsBigSize, Text = pt.PrtSrt });
            }
            printer.PrintOut(printerName, lstOutInfo);
        }

        /// <summary>
        /// 按照最大可打印字符数拆分字符串,原则上是第一个参数为name,第二个参数为value,name右对齐,value左对齐
        /// '\0'–'\xFF' : 1字节
        /// '\u00FF'–'\uFFFF':2字节
        /// 传入的参数第一个字符串不会被拆分,无论多长
        /// </summary>
        private IList<string> CombineStringAndSplitWithMaxByteCount(string partFirst, string partSecond, int maxByteCount, bool padWhiteSpace = true)
        {
            // Widths are measured in Encoding.Default bytes, so on a double-byte code page each
            // Chinese character counts 2 and each ASCII character counts 1. An empty pair gives an
            // empty list.
            IList<string> result = new List<string>();

            var wideCombineStr = partFirst + partSecond;
            if (string.IsNullOrEmpty(wideCombineStr))
            {
                return result;
            }

            var contentByteCount = Encoding.Default.GetByteCount(wideCombineStr);
            string whiteSpaces = string.Empty;
            // A pair that fills the width exactly is returned as one line with no space between
            // the parts.
            if(contentByteCount == maxByteCount)//刚好
            {
                result.Add(wideCombineStr);
                return result;
            }
            else if (contentByteCount < maxByteCount) //不够
            {
                if (padWhiteSpace)
                {
                    // Pads between the parts so the line is exactly maxByteCount bytes. For
                    // example, "商品名" (6 bytes) and "数量" (4 bytes) at width 32 get 22 spaces.
                    whiteSpaces = "".PadLeft(maxByteCount - contentByteCount, ' ');
                    wideCombineStr = partFirst + whiteSpaces + partSecond;
                }
                result.Add(wideCombineStr);
                return result;
            }//定制,满足最基本的需求,如果是超长需要拆分,partFirst不可拆分
            else
            {
                // When too long, the two parts are joined with no padding and cut by bytes. The
                // number of pieces is at most the byte count divided by the width, rounded up; for
                // example, 40 bytes at width 32 gives 2.
                var loopCount = contentByteCount % maxByteCount > 0 ? (contentByteCount / maxByteCount) + 1 : (contentByteCount / maxByteCount);
                for (var i = 0; i < loopCount; i++)
                {
                    if (string.IsNullOrEmpty(wideCombineStr))
                    {
                        break;
                    }

                    // Each piece starts with maxByteCount / 2 characters, which fit even if every
                    // character takes two bytes.
                    var charCount = maxByteCount / 2 < wideCombineStr.Length ? maxByteCount / 2 : wideCombineStr.Length;
                    var currentPipe = wideCombineStr.Substring(0, charCount);
                    wideCombineStr = wideCombineStr.Substring(charCount);

                    var currentPipeByteCount = Encoding.Default.GetByteCount(currentPipe);
                    // Stops when the start of the piece used up the rest of the text.
                    if(wideCombineStr.Length<1)
                    {
                        result.Add(currentPipe);
                        break;
                    }
                    var charTestBytes = Encoding.Default.GetByteCount(wideCombineStr.Substring(0, 1));
                    // Adds one character at a time while that next character still fits. For
                    // example, 16 double-byte characters (32 bytes) at width 32 leave no room for
                    // another 2-byte character.
                    while (currentPipeByteCount <= (maxByteCount - charTestBytes))
                    {
                        if(wideCombineStr.Length<1)
                        {
                            break;
                        }
                        currentPipe = currentPipe + wideCombineStr.Substring(0, 1);
                        wideCombineStr = wideCombineStr.Substring(1, wideCombineStr.Length - 1);
                        currentPipeByteCount = Encoding.Default.GetByteCount(currentPipe);
                        if (wideCombineStr.Length < 1)
                        {
                            break;
                        }
                        charTestBytes = Encoding.Default.GetByteCount(wideCombineStr.Substring(0, 1));
                    }

                    // With 20 double-byte characters at width 32, the first piece is 16 characters
                    // and the second is the last 4.
                    result.Add(currentPipe);
                }
            }

            // Any text left after the last counted piece becomes one more line.
            if (!string.IsNullOrEmpty(wideCombineStr))
            {
                result.Add(wideCombineStr);
            }

            return result;
        }

        #region region 新的打印方式
        /// <summary>
        /// 用POS报表打印
        /// 实际情况，多支付方式会存在多次结算，会导致多张小票，暂时是用原来的打印方式
        /// </summary>
        public void PosTmplPrt(t_sys_printer_head headModel, t_sys_printer_pay payModel, t_rm_payflow chgPay)
        {
            string retMsg = string.Empty;            
            // The settings file and the template folder are both resolved under the application's
            // startup folder.
            var iniPath = Path.Combine(Application.StartupPath, _setPrintIni);
            var rdlcPath = Path.Combine(Application.StartupPath, _rdlcPath);
            //每个POS机器对应不同的RDL模板
            var rdlName = SIIniFile.GetLocalSysParam("LocalSetReport", "SheetPosTmpl", "", iniPath);
            // Without a per-machine template name in the LocalSetReport section, SheetPosTmpl.rdl
            // is used.
            if (string.IsNullOrEmpty(rdlName))
            {
                rdlName = "SheetPosTmpl.rdl";
            }

            rdlcPath = Path.Combine(rdlcPath, rdlName);
            // A missing template is logged and shown to the user, and the method returns without
            // going further.
            if (!File.Exists(rdlcPath))
            {
                retMsg = "没有找到POS RDL文件。";
                GLog.WriteErrorLog(retMsg);
                MsgBox.Show(retMsg);
                return;
            }

            #region 参数及数据集处理
            //拼参数字符串
            var dicPar = new Dictionary<string, object>();
            // Report parameters are taken from the header and payment models that PrintData built,
            // with the date formatted to the second.
            dicPar.Add("flow_no", headModel.flow_no);
            dicPar.Add("rdm_no", headModel.RdmNo);
            dicPar.Add("cashier_no", headModel.cashier_no);
            dicPar.Add("cashier_name", headModel.cashier_name);
            dicPar.Add("oper_date", headModel.oper_date.ToString("yyyy-MM-dd HH:mm:ss"));
            dicPar.Add("sale_id", headModel.sale_man);
            dicPar.Add("sale_name", headModel.sale_name);
            dicPar.Add("branch_no", headModel.branch_no);
            dicPar.Add("branch_name", headModel.branch_name);
            dicPar.Add("stock_no", headModel.store_no);
            dicPar.Add("stock_name", headModel.store_name);
            dicPar.Add("card_no", payModel.vip_card_no);
            dicPar.Add("vip_name", payModel.vip_name);
            dicPar.Add("dis_amt", payModel.dis_amt);
            dicPar.Add("source_amt", payModel.source_amt);
            // Change defaults to 0 when PrintData found no change line. Otherwise it is chgPay's
            // pay_amount, after any LEV deduction.
            decimal chg_amt = 0;
            if (chgPay != null)
            {
                chg_amt = chgPay.pay_amount;
            }
            dicPar.Add("chg_amt", chg_amt);
            //明细信息,小票头支付已经累计
            decimal pay_amt = 0;
            foreach (t_rm_payflow item in _listPayFlow)
            {
                // CHG and SHC lines are left out of the paid total.
                if (item.pay_way == "CHG" || item.pay_way == "SHC")
                {
                    continue;
                }
                // A line with its own change adds chgPay's amount back. For example, cash of 90
                // with change of 10 counts as 100 paid.
                if (chgPay != null && item.chg_amt != 0)//人民币等支付方式付款
                {
                    // A negative SHP line counts as the negative sum of both sizes. For example,
                    // pay_amount -50 with chg_amt 5 counts as -55.
                    if (item.pay_way == "SHP" && item.pay_amount < 0)
                    {
                        //负数时存在找补
                        pay_amt += -(Math.Abs(item.pay_amount) + Math.Abs(item.chg_amt));
                    }
                    else
                    {
                        //储值卡及其他支付方式不累加这块,储值卡支付方式pay_amount为0
                        pay_amt += item.pay_amount + chgPay.pay_amount;
                    }
                }
                else//储值卡等其他支付方式
                {
                    // Lines with no change, and every line when there is no change line at all,
                    // add just their pay_amount.
                    pay_amt += item.pay_amount;
                }
            }
            dicPar.Add("pay_amt", pay_amt);
            //储值卡余额
            decimal value_card_balance = 0;
            // The balance comes from the first SAV line's remain_amt, and is 0 when there is none.
            foreach (t_rm_payflow item in _listPayFlow)
            {
                if (item.pay_way == "SAV")
                {
                    value_card_balance = item.remain_amt;
                    break;
                }
            }
            dicPar.Add("value_card_balance", value_card_balance);
            //会员卡积分信息
            dicPar.Add("vip_cur_point", payModel.vip_cur_point);
            dicPar.Add("vip_remain_point", payModel.vip_remain_point);
            //付款备注
            string pay_remark = string.Empty;
            // A null or empty remark is passed as an empty string.
            if (!string.IsNullOrEmpty(_frmPay.PayRemark))
            {
                pay_remark = _frmPay.PayRemark;
            }
            dicPar.Add("pay_remark", pay_remark);

            //拼接Report进行传递的参数数组
            string paras = "";
            // Joins the parameters as key=value pairs, each followed by "&", with values in their
            // default text form.
            foreach (KeyValuePair<string, object> item in dicPar)
            {
                paras += item.Key + "=" + item.Value + "&";
            }

            //构造数据集
            DataTable dtRp = new DataTable();
            // One data table row is built per sale line, with the text columns trimmed.
            dtRp.Columns.Add("item_no");
            dtRp.Columns.Add("item_name");
            dtRp.Columns.Add("item_subname");
            dtRp.Columns.Add("sale_price", typeof(decimal));
            dtRp.Columns.Add("source_price", typeof(decimal));
            dtRp.Columns.Add("sale_qnty", typeof(decimal));
            dtRp.Columns.Add("sale_money", typeof(decimal));
            dtRp.Columns.Add("discount_rate", typeof(decimal));

            DataRow dr;
            foreach (var item in _frmMain.ListSaleFlow)
            {
                dr = dtRp.NewRow();
                dr["item_no"] = item.item_no.Trim();
                dr["item_name"] = item.item_name.Trim();
                dr["item_subname"] = item.item_subname.Trim();
                dr["sale_price"] = item.sale_price;
                dr["source_price"] = item.source_price;
                dr["sale_qnty"] = item.sale_qnty;
                dr["sale_money"] = item.sale_money;
                // The discount rate is sale price divided by original price, such as 8 / 10 = 0.8,
                // and is 0 when either price is zero.
                if (item.sale_price != 0 && item.source_price != 0)
                {
                    dr["discount_rate"] = item.sale_price / item.source_price;
                }
                else
                {
                    dr["discount_rate"] = 0;
                }

                dtRp.Rows.Add(dr);
            }

            // The table is stored under the name "Data".
            Dictionary<string, object> dicDs = new Dictionary<string, object>();
            dicDs.Add("Data", dtRp);
            #endregion

            #region 打印机设置 
            // 定义和设置打印机
            PrintDocument pd = new PrintDocument();
            pd.DocumentName = "POS小票";
            // Targets the same Windows printer name that PrintData checked before taking this
            // path.
            pd.PrinterSettings.PrinterName = GDevice.PrinterName;//设置要使用的打印机
            string rdlSource = string.Empty;
            try
            {
                // Loads the template source and then adjusts its border content. Any failure in
                // either step is logged and shown, and the method returns.
                rdlSource = RdlUtil.GetRdlSource(rdlcPath);

                //调整边框
                rdlSource = RdlUtil.ReplaceBorderContent(rdlSource);
            }
            catch (Exception ex)
            {
                retMsg = "打印POS小票时出错。" + ex.Message;
                GLog.WriteErrorLog(retMsg);
                MsgBox.Show(retMsg);
                return;
            }

            #endregion
        }

        #endregion

        #region 打印方式

        /// <summary>
        /// Settings file name, resolved under the application's startup folder.
        /// </summary>
        private static string _setPrintIni = "SetPrint.ini";
        /// <summary>
        /// Template folder name under the startup folder, where the RDL file is looked up.
        /// </summary>
        private static string _rdlcPath = "Rdlc";
        #endregion
    }
}
