/*
 * Handles delivery orders at the till. SaveWsData turns the current sale into a delivery: it
 * collects customer details through FrmGetWs, inserts the t_rm_salecust_send record, saves a
 * single negative payment line for the courier's change through PayOperForUpdateDataBll, prints a
 * slip on whichever device GParam and GDevice select, and then resets the sale. GetWsData later
 * finds that record by store and flow number and either settles it with one payment line or
 * reverses its saved sale and payment lines, inside a database transaction. In both branches it
 * then sets pay_flag to "1" and writes cashier reconciliation data, where a failure is only
 * logged. Both methods work through shared state on _frmMain (customer fields, ListSaleFlow,
 * LastSheetInfo) and the GSale, GParam and GDevice globals.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Text;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Util;
using System.Data;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.Pos;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    using ZKYT = EVMETOR.Hardware.Balance.ZKYT;
    using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
    public partial class OperBll : IDisposable
    {
        /// <summary>
        /// Registers the current sale as a delivery order: it asks for customer details, stores the
        /// order with the courier's change as a negative payment, prints the slip and resets the
        /// sale. It returns false when the dialog is cancelled or the delivery record is not stored.
        /// </summary>
        private bool SaveWsData()
        {
            // The dialog is filled before it is shown. An empty WddSheetNo starts it with blank
            // customer fields, while a nonempty one carries over the customer already held on
            // _frmMain.
            FrmGetWs frmGetWs = new FrmGetWs();
            if (string.IsNullOrEmpty(_frmMain.WddSheetNo))
            {
                //自动关联销售单受控机客户信息
                if (GParam.IsAutoRelateVipInfoToWS && _frmMain.VipInfo != null && !string.IsNullOrEmpty(_frmMain.VipInfo.card_id))
                {
                    // VipInfo is passed only when the auto-relate parameter is on and a member
                    // with a nonempty card_id is loaded; otherwise the dialog gets no member.
                    frmGetWs.VipInfo = _frmMain.VipInfo;
                }

                frmGetWs.WddCusName = string.Empty;
                frmGetWs.WddCusTel = string.Empty;
                frmGetWs.WddCusAddr = string.Empty;
            }
            else
            {
                frmGetWs.WddCusName = _frmMain.WddCusName;
                frmGetWs.WddCusTel = _frmMain.WddCusTel;
                frmGetWs.WddCusAddr = _frmMain.WddCusAddr;
            }

            // The dialog is modal, so the lines below run only after it closes and then read
            // IsCancel and RetSaleCust from it.
            frmGetWs.ShowDialog();

            if (frmGetWs.IsCancel)
            {
                // On cancel the sale lines stay on screen; only the input box is cleared.
                _frmMain.ShowMessage("取消外送操作！");
                _frmMain.ClearInput();
                return false;
            }

            t_rm_salecust_send aSaleCust = frmGetWs.RetSaleCust;
            // This one flow number links the delivery record, the change payment line,
            // LastSheetInfo and the printed slip.
            String FlowNo = GFunc.GetFlowNo();

            decimal TotalAmt = 0;
            decimal TotalQty = 0;
            decimal PreferentialAmt = 0;
            // sale_money and sale_qnty are summed as stored. The discount is recomputed per line:
            // source_price 10, sale_price 8 and qty 3 add 6 to PreferentialAmt, and a line sold
            // above its source price adds a negative amount.
            foreach (var item in _frmMain.ListSaleFlow)
            {
                TotalAmt += item.sale_money;
                TotalQty += item.sale_qnty;

                if (item.sale_price != item.source_price)
                {
                    PreferentialAmt += (item.source_price - item.sale_price) * item.sale_qnty;
                }
            }

            // Only the discount total is rounded, to 2 decimals, and only after the full sum.
            // TotalAmt and TotalQty are kept unrounded.
            PreferentialAmt = Math.Round(PreferentialAmt, 2);
            #region 零钞信息

            // This is the only payment line written for the sale at this point, and it records the
            // change the courier takes along.
            t_rm_payflow payflow = new t_rm_payflow();
            payflow.flow_no = FlowNo;
            // flow_id 1 is used here. The settlement in GetWsData adds flow_id 2 under the same
            // flow number.
            payflow.flow_id = 1;
            payflow.sale_amount = TotalAmt;
            payflow.branch_no = GSale.StoreNo;
            payflow.pay_way = "RMB";
            // GetWsData's cancel branch flips the sign of payment lines marked "B", and this line
            // is one of them.
            payflow.sell_way = "B";
            payflow.card_no = string.Empty;
            payflow.coin_no = "RMB";
            payflow.coin_rate = 1;
            // Abs followed by negation makes the stored amount zero or negative whatever sign was
            // entered, so a take_change of 50 or -50 is stored as -50.
            payflow.pay_amount = -Math.Abs(aSaleCust.take_change.TryDec());
            payflow.oper_date = DateTime.Now;
            payflow.oper_id = GSale.CashierNo;
            payflow.cashier_no = GSale.CashierNo;
            payflow.counter_no = string.Empty;
            payflow.sale_man = GSale.SaleMan.sale_id;
            payflow.shift_no = GSale.ShiftNumber.Trim();
            // The card fields are filled only while VipSaleState is true, and VipInfo is then
            // dereferenced without a null check.
            payflow.card_id = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id.TryStr().Trim() : null;
            payflow.vip_no = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id.TryStr().Trim() : null;
            payflow.memo = "外送零钱";

            // FrmPay holds ListPayFlow for PayOperForUpdateDataBll to save. It is closed after the
            // insert attempt on both the failure path and the success path.
            FrmPay frmPay = new FrmPay(_frmMain, true);
            PayOperForUpdateDataBll payupBll = new PayOperForUpdateDataBll(_frmMain, frmPay);

            frmPay.ListPayFlow.Add(payflow);
            #endregion
           
            // The customer fields come from the dialog. These assignments tie the record to
            // FlowNo, the store and the cashier.
            aSaleCust.flow_no = FlowNo;
            aSaleCust.branch_no = GSale.StoreNo;
            aSaleCust.oper_id = GSale.CashierNo;
            aSaleCust.oper_date = DateTime.Now;
            aSaleCust.real_date = DateTime.Now;
            // sale_amt holds the full TotalAmt. GetWsData later adds take_change to it to get the
            // amount to collect.
            aSaleCust.sale_amt = TotalAmt;

            try
            {
                string strSuccess = string.Empty;
                // The change payment is saved only after the delivery record has been inserted. If
                // the insert returns false, no payment is written, nothing is printed and the sale
                // is kept.
                if (_SalecustSendBll.CusSend_Insert(aSaleCust))
                {
                    // strSuccess is filled by reference, but its value is not checked here.
                    payupBll.SaveData(ref strSuccess);
                }
                else
                {
                    frmPay.Close();
                    _frmMain.ShowMessage("外送单保存失败！");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception propagates, so the clearing, printing and reset steps below are
                // skipped and the sale stays on screen.
                throw ex;
            }
            frmPay.Close();

            //清空外送信息
            _frmMain.WddCusName = string.Empty;
            // The customer fields are cleared only after a successful save, so they do not carry
            // over into the next sale.
            _frmMain.WddCusTel = string.Empty;
            _frmMain.WddCusAddr = string.Empty;
            
            // The delivery becomes the last sheet. Its change amount is recorded as 0.
            _frmMain.LastSheetInfo.sheet_no = FlowNo;
            _frmMain.LastSheetInfo.amt = TotalAmt;
            _frmMain.LastSheetInfo.qty = TotalQty;
            _frmMain.LastSheetInfo.preAmt = PreferentialAmt;
            _frmMain.LastSheetInfo.chgAmt = 0;

            //单据提醒
            bool isBigSize = true;
            // A large-size slip is printed only when HZPrinter is "1".
            isBigSize = GDevice.HZPrinter == "1";

            // && binds tighter than ||, so this reads as (scale API with a PC printer) or
            // (PosPrinter present). The slip is printed if either holds.
            if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null && GDevice.EvmetorBalanceFactory.IsPCPrinter || GDevice.PosPrinter != null)
            {
                // IsStopPrint skips the whole slip, including the device open and close. The
                // delivery stays saved and the sale is still reset below.
                if (!_frmMain.IsStopPrint)
                {
                    // The scale-API PC printer path opens nothing here, because its Print call
                    // handles output later. Otherwise the device for DefaultScalesType is opened;
                    // three cases open nothing, and the default opens PosPrinter like the first
                    // case.
                    if (!(GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null && GDevice.EvmetorBalanceFactory.IsPCPrinter))
                    {
                        switch (GParam.DefaultScalesType)
                        {
                            case PCScalesTypeEnum.卡斯:
                                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                                break;
                            case PCScalesTypeEnum.TDL:
                                TLDISMART.OpenPrinter_stdcall();
                                break;
                            case PCScalesTypeEnum.DIGI:
                                DIGI5800.OpenPrinter();
                                break;
                            case PCScalesTypeEnum.DIBAL:
                                string str = "";
                                DIBALCS1100N.SendMessage(DIBALCS1100N.OpenDevices, ref str);
                                break;
                            case PCScalesTypeEnum.中科:
                                ZKYT_ACS_S313.OpenSComm(5, "38400");
                                break;
                            case PCScalesTypeEnum.浩顺:
                            case PCScalesTypeEnum.全拓:
                            case PCScalesTypeEnum.致远:
                                break;
                            default:
                                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                                break;
                        }
                    }

                    // The slip lines are built once into strList and reused for every copy printed
                    // below.
                    PrintPaper printPaper = new PrintPaper(GDevice.PosPrinter);
                    List<PrintString> strList = new List<PrintString>();
                    t_sys_printer_head printHead = new t_sys_printer_head();
                    printHead.branch_no = GSale.BranchNo;
                    printHead.branch_name = GSale.BranchName;
                    printHead.store_no = GSale.StoreNo;
                    printHead.store_name = GSale.StoreName;
                    printHead.cashier_no = GSale.CashierNo;
                    printHead.cashier_name = GSale.Operator.oper_name;
                    printHead.sale_man = GSale.SaleMan.sale_id;
                    printHead.sale_name = GSale.SaleMan.sale_name;
                    printHead.flow_no = payflow.flow_no;
                    printHead.oper_date = payflow.oper_date;

                    strList.AddListPrt(printPaper.PrintHeadEmptyLine());
                    strList.AddListPrt(printPaper.PrintHeader(true, printHead, isBigSize, (int)GParam.DefaultScalesType));
                    strList.AddListPrt(printPaper.PrintDetailTitle(isBigSize));
                    // ListSaleFlow still holds the sold lines at this point, because
                    // ResetSaleState runs only after printing.
                    strList.AddListPrt(printPaper.PrintDetail(_frmMain.ListSaleFlow, isBigSize));

                    strList.Add(new PrintString("交易类型: 外送"));
                    strList.Add(new PrintString(string.Format("交易编号: {0}", FlowNo)));
                    strList.Add(new PrintString(string.Format("销售金额: {0}", TotalAmt.ToString("N2"))));
                    // The stored change is negative, so it is printed as its absolute value.
                    strList.Add(new PrintString(string.Format("零钞金额: {0}", Math.Abs(payflow.pay_amount).ToString("N2"))));
                    strList.Add(new PrintString(string.Format("客户名称: {0}", aSaleCust.cust_name)));
                    strList.Add(new PrintString(string.Format("客户电话: {0}", aSaleCust.cust_tel)));

                    // The address is wrapped by byte count under Encoding.Default rather than by
                    // character count. While the text is wider than PrtLen, SIString.GetString
                    // takes a leading piece and the rest becomes the next text. A piece that
                    // covers the whole text ends the loop.
                    if (!string.IsNullOrEmpty(aSaleCust.cust_addr))
                    {
                        string strRet = string.Format("客户地址：{0}", aSaleCust.cust_addr.TryStr());
                        while (!String.IsNullOrEmpty(strRet))
                        {
                            string strPrt = String.Empty;
                            if (Encoding.Default.GetByteCount(strRet) > PrintInfo.PrtLen)
                            {
                                strPrt = SIString.GetString(strRet, PrintInfo.PrtLen);
                                if (strRet.Length > strPrt.Length)
                                {
                                    strRet = strRet.Substring(strPrt.Length);
                                }
                                else
                                {
                                    strRet = String.Empty;
                                }
                            }
                            else
                            {
                                strPrt = strRet;
                                strRet = String.Empty;
                            }

                            if (!String.IsNullOrEmpty(strPrt))
                            {
                                strList.Add(new PrintString(strPrt, PrintInfo.PrtLen));
                            }
                        }
                    }
                    else
                    {
                        // A null or empty address still prints its label, with nothing after it.
                        strList.Add(new PrintString(string.Format("客户地址: {0}", aSaleCust.cust_addr)));
                    }

                    strList.Add(new PrintString(string.Format("联 系 人: {0}", aSaleCust.cust_man)));
                    strList.AddListPrt(printPaper.PrintFooterEmptyLine());

                    // The slip is logged once, not once per copy.
                    if (GLog.IsLogBillPrint)
                    {
                        GLog.WritePrintInfo(strList);
                    }

                    // WsPrtNum copies are printed. With zero or less, nothing is printed, but the
                    // device open and close steps still run.
                    for (int i = 0, n = GParam.WsPrtNum; i < n; i++)
                    {
                        // Each line is converted to the balance library's string type, keeping its
                        // text and size flag, and the copy is sent in one Print call. This path
                        // has no pause and no cut step.
                        if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null && GDevice.EvmetorBalanceFactory.IsPCPrinter)
                        {
                            List<EVMETOR.Balance.EVMETORPrintString> strSList = new List<EVMETOR.Balance.EVMETORPrintString>();
                            foreach (var item in strList)
                            {
                                strSList.Add(new EVMETOR.Balance.EVMETORPrintString(item.PrtSrt, item.IsBigSize));
                            }
                            GDevice.EvmetorBalanceFactory.Print(strSList);
                        }
                        else
                        {
                            switch (GParam.DefaultScalesType)
                            {
                                case PCScalesTypeEnum.卡斯:
                                    GDevice.PosPrinter.PrintOut(strList);
                                    break;
                                case PCScalesTypeEnum.TDL:
                                    foreach (var item in strList)
                                    {
                                        // Each line is sent with its own newline, at size 36 for
                                        // big lines and 24 otherwise. FootEmptyLine blank lines
                                        // follow in one call, and BeginPrint then outputs the
                                        // copy; with IsFreshWay, BeginPrint is called twice, with
                                        // 0 and then 8.
                                        string printLine = item.PrtSrt + "\n";
                                        TLDISMART.PrintText_stdcall(new StringBuilder(printLine), item.IsBigSize ? 36 : 24);
                                    }
                                    //打印空格字符
                                    string s = "";
                                    for (int j = 0; j < PrintInfo.FootEmptyLine; j++)
                                    {
                                        s += "  \n";
                                    }
                                    TLDISMART.PrintText_stdcall(new StringBuilder(s), 24);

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
                                case PCScalesTypeEnum.DIGI:
                                    foreach (var item in strList)
                                    {
                                        string printLine = item.PrtSrt + "\n";
                                        DIGI5800.PrintText(printLine, item.IsBigSize ? 12 : 8);//字符大小设为12,为单倍   8正常
                                    }
                                    break;
                                case PCScalesTypeEnum.DIBAL:

                                    // The lines are written to a bill file. If that write fails,
                                    // this copy is skipped; otherwise the file path replaces
                                    // "FILE" in PrintBmpLabeler, and the resulting command is sent
                                    // to the device.
                                    string billFilePath = "";
                                    string result = "";
                                    if (!GLog.WritePrintBillInfo(strList, ref billFilePath))
                                    {
                                        break;
                                    }

                                    string prtFilePath = DIBALCS1100N.PrintBmpLabeler.Replace("FILE", billFilePath);
                                    DIBALCS1100N.SendMessage(prtFilePath, ref result);

                                    break;
                                case PCScalesTypeEnum.浩顺:
                                    // Nothing is printed unless IsInit is true. Otherwise the
                                    // pre-print buffer is cleared, each line is queued with 41,
                                    // and BeginPrint(0) outputs the copy.
                                    if (BizerXC100Printer.IsInit)
                                    {
                                        BizerXC100Printer.ClearPrePrintBuffer();
                                        foreach (var item in strList)
                                        {
                                            BizerXC100Printer.PrePrintText(item.PrtSrt, 41);
                                        }

                                        BizerXC100Printer.BeginPrint(0);
                                    }
                                    break;
                                case PCScalesTypeEnum.致远:
                                    foreach (var item in strList)
                                    {
                                        ZKYT.PrintText(new StringBuilder(item.PrtSrt + "\n"), 24);
                                    }
                                    ZKYT.BeginPrint();
                                    break;
                                case PCScalesTypeEnum.中科:
                                    // Each line is padded to 32 bytes: a trailing newline becomes
                                    // a space, then PadRight targets 32 - byteCount + length
                                    // characters. For "合计" with two bytes per character, that is
                                    // 30 characters, or 32 bytes. Math.Max leaves longer lines
                                    // unpadded.
                                    foreach (var item in strList)
                                    {
                                        if (item.PrtSrt.EndsWith("\r\n"))
                                        {
                                            item.PrtSrt = item.PrtSrt.Replace("\r\n", " ").PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(item.PrtSrt) + item.PrtSrt.Length), ' ') + "\n";
                                        }
                                        else if (item.PrtSrt.EndsWith("\n"))
                                        {
                                            item.PrtSrt = item.PrtSrt.Replace("\n", " ").PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(item.PrtSrt) + item.PrtSrt.Length), ' ') + "\n";
                                        }
                                        else
                                        {
                                            item.PrtSrt = item.PrtSrt.PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(item.PrtSrt) + item.PrtSrt.Length), ' ') + "\n";
                                        }

                                        // PrtSrt is changed in place inside strList, so any later
                                        // copy starts from the already padded text.
                                        ZKYT_ACS_S313.PrnCnEn(item.PrtSrt, 32);
                                    }
                                    break;
                                case PCScalesTypeEnum.全拓:
                                    break;
                                default:
                                    GDevice.PosPrinter.PrintOut(strList);
                                    break;
                            }

                            // A one-second pause follows each copy before the cut step, on every
                            // device path except the scale-API one.
                            System.Threading.Thread.Sleep(1000);

                            // Only the first case and the default cut paper through PosPrinter,
                            // and the DIGI case cuts through DIGI5800. All other listed devices
                            // skip the cut.
                            switch (GParam.DefaultScalesType)
                            {
                                case PCScalesTypeEnum.卡斯:
                                    GDevice.PosPrinter.PrintCut();
                                    break;
                                case PCScalesTypeEnum.DIGI:
                                    DIGI5800.CutPaper();
                                    break;
                                case PCScalesTypeEnum.TDL:
                                case PCScalesTypeEnum.DIBAL:
                                case PCScalesTypeEnum.浩顺:
                                case PCScalesTypeEnum.全拓:
                                case PCScalesTypeEnum.致远:
                                case PCScalesTypeEnum.中科:
                                    break;
                                default:
                                    GDevice.PosPrinter.PrintCut();
                                    break;
                            }
                        }
                    }

                    // The close step uses the same condition and case grouping as the open step
                    // above.
                    if (!(GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null && GDevice.EvmetorBalanceFactory.IsPCPrinter))
                    {
                        switch (GParam.DefaultScalesType)
                        {
                            case PCScalesTypeEnum.卡斯:
                                GDevice.PosPrinter.ClosePrinter();
                                break;
                            case PCScalesTypeEnum.TDL:
                                TLDISMART.ClosePrinterEx_stdcall();
                                break;
                            case PCScalesTypeEnum.DIGI:
                                DIGI5800.ClosePrinterEx();
                                break;
                            case PCScalesTypeEnum.中科:
                                ZKYT_ACS_S313.CloseSComm();
                                break;
                            case PCScalesTypeEnum.DIBAL:
                            case PCScalesTypeEnum.浩顺:
                            case PCScalesTypeEnum.全拓:
                            case PCScalesTypeEnum.致远:
                                break;
                            default:
                                GDevice.PosPrinter.ClosePrinter();
                                break;
                        }
                    }
                }
            }

            // The reset, the refresh and the removal of the temporarily saved sale data happen
            // only after a successful save, whether or not a slip was printed.
            _frmMain.ResetSaleState(false, true);
            _frmMain.GeneralRefresh();
            _lostSaveBll.DeleteTempData(Base.Model.DeleteModel.所有);

            return true;
        }

        /// <summary>
        /// 外送登录　回款　退单
        /// </summary>
        /// <returns></returns>
        private bool GetWsData()
        {
            // FrmQueryWs returns a flow number and OperType. Only the two OperType values below
            // are handled; any other value passes the lookup and returns true without writing
            // anything.
            FrmQueryWs frmGetWs = new FrmQueryWs();
            frmGetWs.ShowDialog();

            if (frmGetWs.IsCancel)
            {
                _frmMain.ShowMessage("取消外送操作！");
                _frmMain.ClearInput();
                return false;
            }
            string FlowNo = frmGetWs.RetFlowNo;
            string OperType = frmGetWs.OperType;

            SaleBillBll bll = new SaleBillBll();
            // The lookup uses the current store and the entered flow number. A null result means
            // no delivery record exists.
            t_rm_salecust_send aSaleCust = _SalecustSendBll.GetCusSendEntity(GSale.StoreNo, FlowNo);

            if (aSaleCust == null)
            {
                _frmMain.ShowMessage("外送单号不存在！");
                _frmMain.ClearInput();
                return false;
            }

            if (OperType == "外送回款")
            {
                // The amount to collect is the change plus the sale amount: sale_amt 80 with
                // take_change 20 gives 100, which becomes both sale_amount and pay_amount.
                decimal TotAmt = (aSaleCust.take_change + aSaleCust.sale_amt).TryDec();
                FrmGetWsPayway frmwaypay = new FrmGetWsPayway(TotAmt);
                frmwaypay.ShowDialog();
                if (frmwaypay.IsCancel)
                {
                    return false;
                }

                t_rm_payflow payflow = new t_rm_payflow();
                payflow.flow_no = FlowNo;
                // The settlement line reuses the delivery's flow number with flow_id 2 and
                // sell_way "A", next to the change line saved as flow_id 1.
                payflow.flow_id = 2;
                payflow.sale_amount = TotAmt;
                payflow.branch_no = GSale.StoreNo;
                payflow.pay_way = frmwaypay.RetPayWay;
                payflow.sell_way = "A";
                payflow.card_no = string.Empty;
                payflow.coin_no = "RMB";
                payflow.coin_rate = 1;
                payflow.pay_amount = TotAmt;
                payflow.oper_date = DateTime.Now;
                payflow.oper_id = GSale.CashierNo;
                payflow.counter_no = string.Empty;
                payflow.sale_man = GSale.SaleMan.sale_id;
                payflow.shift_no = GSale.ShiftNumber.Trim();
                payflow.cashier_no = GSale.CashierNo;
                payflow.memo = OperType;

                //关联会员信息
                if (!string.IsNullOrEmpty(aSaleCust.cust_tel))
                {
                    // The member is found by the customer's phone. The first matching row's
                    // card_id fills both card_id and vip_no.
                    DataTable dt = _vipBll.GetVipInfoByVipTel(aSaleCust.cust_tel);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];

                        payflow.card_id = SIString.TryStr(dr["card_id"]).Trim();
                        payflow.vip_no = SIString.TryStr(dr["card_id"]).Trim();
                        payflow.vip_name = SIString.TryStr(dr["vip_name"]).Trim();
                    }
                }

                List<t_rm_payflow> payflowList = new List<t_rm_payflow>();
                payflowList.Add(payflow);

                // Only the payment line is saved, and null is passed for sale lines. On failure
                // the transaction is rolled back and the exception propagates, so pay_flag,
                // reconciliation and the cash drawer are all skipped.
                IDbTransaction dbTransaction = CommBll.BeginSQLTrans();
                try
                {
                    bll.SavePosBill(true, null, payflowList, dbTransaction);
                    dbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    dbTransaction.Rollback();
                    throw ex;
                }

                //更新标志
                aSaleCust.pay_flag = "1";
                _SalecustSendBll.CusSend_Update(aSaleCust);

                try
                {
                    AccountBll accbll = new AccountBll();
                    // pay_way is overwritten after the bill is saved, so the reconciliation data
                    // records "RMB" while the saved payment line keeps the chosen way.
                    payflowList[0].pay_way = "RMB";
                    accbll.SaveCashierPayFlow(payflowList);
                }
                catch (Exception ex)
                {
                    // A reconciliation failure is only logged, and the settlement is still
                    // reported as successful.
                    GLog.WriteErrorLog("外送保存收银员对账数据异常," + ex.Message);
                }

                // GDevice.OpenCash is called only in the settlement branch, not on cancel.
                GDevice.OpenCash(GSale.CashierNo);
                _frmMain.ShowMessage("外送回款成功,开始新的交易.....");
                _frmMain.ClearInput();
            }
            else if (OperType == "外送退单")
            {
                // A nonzero change amount needs confirmation first. Answering No returns before
                // anything is changed.
                if (aSaleCust.take_change != 0)
                {
                    if (MsgBox.ShowYesNo("外送员是否带回零钱[" + aSaleCust.take_change.TryStr() + "]元!") == System.Windows.Forms.DialogResult.No)
                    {
                        return false;
                    }
                }

                // These are the originally saved sale and payment lines for this flow number, and
                // they are changed below to form the reversal.
                List<t_rm_saleflow> saleflowList = bll.GetSaleflowList(GSale.StoreNo, FlowNo, false);
                List<t_rm_payflow> payflowList = bll.GetPayflowListOrg(GSale.StoreNo, FlowNo);

                foreach (var item in saleflowList)
                {
                    // flow_id is shifted by the line count so the reversed lines follow the
                    // originals, for example ids 1, 2, 3 become 4, 5, 6. Quantities are negated
                    // and sell_way is set to "B".
                    item.flow_id += saleflowList.Count;
                    item.sell_way = "B";
                    item.sale_qnty = -item.sale_qnty;
                    item.oper_date = System.DateTime.Now;
                    item.posid = GSale.PosId;
                }
                foreach (var item in payflowList)
                {
                    // Lines marked "B", such as the -20 change line from SaveWsData, flip sign to
                    // 20. Every payment line is then marked "A" and tagged with the operation
                    // type.
                    if (item.sell_way == "B")
                    {
                        item.pay_amount = -item.pay_amount;
                    }
                    item.sell_way = "A";
                    item.memo = OperType;
                }

                IDbTransaction dbTransaction = CommBll.BeginSQLTrans();
                try
                {
                    // The reversed sale lines and payment lines are saved together in one
                    // transaction.
                    bll.SavePosBill(true, saleflowList, payflowList, dbTransaction);
                    dbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    dbTransaction.Rollback();
                    throw ex;
                }

                //更新标志
                aSaleCust.pay_flag = "1";
                _SalecustSendBll.CusSend_Update(aSaleCust);

                try
                {
                    AccountBll accbll = new AccountBll();
                    // Unlike the settlement branch, this branch writes the payment lines to
                    // reconciliation with their pay_way unchanged.
                    accbll.SaveCashierPayFlow(payflowList);
                }
                catch (Exception ex)
                {
                    GLog.WriteErrorLog("外送保存收银员对账数据异常," + ex.Message);
                }
                _frmMain.ShowMessage("外送退单成功,开始新的交易.....");
                _frmMain.ClearInput();
            }
            // true is also returned for an OperType that neither branch handles.
            return true;
        }
    }
}
