/*
 * Handles the point-of-sale keys for taking a deposit order, picking up an order, entering
 * customer details, cashier reconciliation and reading a weight from the scale. Most key methods
 * check the POS state, open a modal form, and then write the result back into the main form's sale
 * list, order info or input box. FunOrdForInput turns the current sale lines into order rows plus
 * one deposit payflow row, saves them through OrderBll and prints a deposit slip on the printer
 * that the scale type selects. FunOrdForGet reloads a saved order as sale lines and moves on to
 * totalling. FunKeyWgt and GetWgt share the worker, the miscontince flag and firstTime: FunKeyWgt
 * starts the worker, whose DoWork reads the net-weight label and whose completion handler puts the
 * value into the input box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using EVMETOR.Balance;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.FOOD.Base.WcfService;

using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.Transfer;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Client;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
    public partial class OperBll : IDisposable
    {

        #region  订货

        /// <summary>
        /// Returns false only when the deposit form is cancelled, and true after saving. If
        /// UpdateOrderData throws, the exception leaves this method, so no slip is printed and the
        /// sale is not reset.
        /// </summary>
        public bool FunOrdForInput()
        {
            decimal orderAmt = 0;  // 订货金额
            // The order total is the sum of sale_money over every sale line. For example, lines of
            // 12.50 and 7.50 give 20.00, which is shown in the deposit form and stored as
            // sale_amount on the payflow row.
            foreach (t_rm_saleflow x in _frmMain.ListSaleFlow)
            {
                orderAmt += x.sale_money;
            }

            FrmInputOrder f = new FrmInputOrder(orderAmt);
            f.ShowDialog();

            // On cancel, the sale lines stay in ListSaleFlow; only the input box is cleared.
            if (f.IsCancel)
            {
                _frmMain.ShowMessage("取消订货！");
                _frmMain.ClearInput();
                return false;
            }

            // The form's result carries the customer fields, the pickup date and order_amt, which
            // is the deposit actually taken rather than the order total.
            t_rm_order_saleflow retSaleflow = f.RetSaleflow;


            // 存储订货信息
            List<t_rm_order_saleflow> orderList = new List<t_rm_order_saleflow>();

            //保存支付信息
            List<t_rm_payflow> payflowList = new List<t_rm_payflow>();

            //支付方式流水处理
            string orderFlowNo = GFunc.GetFlowNo();
            // A single payflow row records the deposit. sale_amount is the whole order total and
            // pay_amount is the deposit, so a 20.00 order with a 5.00 deposit stores 20.00 and
            // 5.00.
            t_rm_payflow pay = new t_rm_payflow();
            pay.flow_id = 1;//此套流水没用，但数据结构要求此值
            // The same flow number is written to the payflow row and to every order row, and
            // FunOrdForGet later looks the order up by this number.
            pay.flow_no = orderFlowNo;
            pay.sale_amount = orderAmt;
            pay.branch_no = GSale.StoreNo;
            pay.pay_way = "RMB";
            pay.sell_way = "A";
            // card_id and vip_no both take the member's card_id while VIP sale state is on, and
            // are empty otherwise.
            pay.card_id = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty;
            pay.vip_no = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty;

            pay.coin_no = "RMB";
            pay.coin_rate = 1;
            pay.pay_amount = retSaleflow.order_amt;
            pay.oper_date = DateTime.Now;
            pay.oper_id = GSale.CashierNo;
            pay.cashier_no = GSale.CashierNo;
            pay.counter_no = string.Empty;
            // 收银员，取当前营业员
            pay.sale_man = GSale.SaleMan.sale_id;
            pay.shift_no = string.Empty;
            pay.memo = "订金";
            payflowList.Add(pay);

            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {

                // One order row is built per sale line. Each row copies the same customer data and
                // order_amt from the deposit form, so the deposit amount repeats on every row of
                // the order.
                t_rm_order_saleflow orderFlow = new t_rm_order_saleflow();
                orderFlow.flow_id = saleflow.flow_id;
                //订货流水号和wpos流水一样
                orderFlow.flow_no = orderFlowNo;

                orderFlow.branch_no = GSale.StoreNo;
                orderFlow.item_no = saleflow.item_no;
                orderFlow.source_price = saleflow.source_price;
                orderFlow.sale_price = saleflow.sale_price;
                orderFlow.sale_qnty = saleflow.sale_qnty;
                orderFlow.sale_money = saleflow.sale_money;
                orderFlow.sell_way = saleflow.sell_way;
                orderFlow.oper_id = GSale.CashierNo;
                //订单中记录导购员
                orderFlow.sale_man = GSale.SaleMan.sale_id;
                orderFlow.oper_date = DateTime.Now;
                orderFlow.shift_no = string.Empty;
                orderFlow.spec_flag = saleflow.spec_flag;

                orderFlow.cust_no = retSaleflow.cust_no;
                orderFlow.cust_name = retSaleflow.cust_name;
                orderFlow.cust_addr = retSaleflow.cust_addr;
                orderFlow.cust_tel = retSaleflow.cust_tel;
                orderFlow.order_amt = retSaleflow.order_amt;
                orderFlow.out_date = retSaleflow.out_date;
                orderFlow.other1 = "0";
                orderFlow.memo = retSaleflow.memo;
                orderList.Add(orderFlow);

            }

            // 保存订货信息
            OrderBll bll = new OrderBll();
            try
            {
                // Order rows and the deposit payflow are handed to UpdateOrderData together in one
                // call.
                bll.UpdateOrderData(orderList, payflowList);
            }
            catch (Exception e)
            {
                throw e;
            }

            // 打印订金
            if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null && GDevice.EvmetorBalanceFactory.IsPCPrinter || GDevice.PosPrinter != null)
            {
                if (!_frmMain.IsStopPrint)
                {
                    // The device printer is opened only when output will not go through the
                    // balance factory. TLD, ACS_S313 and any unlisted type open PosPrinter;
                    // TLDISMART, DIGI5800 and DIBAL open their own driver.
                    if (!GParam.IsUseScaleAPI || GDevice.EvmetorBalanceFactory == null || !GDevice.EvmetorBalanceFactory.IsPCPrinter)
                    {
                        switch (GParam.DefaultScalesType)
                        {
                            case PCScalesTypeEnum.TLD:
                                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                                break;
                            case PCScalesTypeEnum.TLDISMART:
                                TLDISMART.OpenPrinter_stdcall();
                                break;
                            case PCScalesTypeEnum.DIGI5800:
                                DIGI5800.OpenPrinter();
                                break;
                            case PCScalesTypeEnum.DIBAL:
                                string ret = "";
                                DIBALCS1100N.SendMessage(DIBALCS1100N.OpenDevices, ref ret);
                                break;
                            default:
                                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                                break;
                        }
                    }

                    // PrintPaper formats the lines. The resulting ListPrt is sent below through
                    // the balance factory or the per-scale-type driver.
                    PrintPaper pa = new PrintPaper(GDevice.PosPrinter);

                    // 要打印的字符串列表
                    List<PrintString> ListPrt = new List<PrintString>();

                    t_sys_printer_head head = new t_sys_printer_head();
                    head.branch_no = GSale.BranchNo;
                    head.branch_name = GSale.BranchName;
                    head.store_no = GSale.StoreNo;
                    head.store_name = GSale.StoreName;
                    head.cashier_no = GSale.CashierNo;
                    head.cashier_name = GSale.CashierNo;

                    head.sale_man = GSale.SaleMan.sale_id;
                    head.sale_name = GSale.SaleMan.sale_name;

                    head.flow_no = GFunc.GetFlowNo();
                    head.oper_date = DateTime.Now;

                    //打印中文或英文收据
                    bool isEnPrint = true;
                    // isEnPrint is true exactly when HZPrinter is "1". The branch below follows
                    // this value: true selects the Chinese deposit lines and false the English
                    // ones.
                    isEnPrint = (GDevice.HZPrinter == "1") ? true : false;

                    //标题
                    GFunc.AddListPrt(ListPrt, pa.PrintHeadEmptyLine());
                    GFunc.AddListPrt(ListPrt, pa.PrintHeader(true, head, isEnPrint, (int)GParam.DefaultScalesType));

                    //明细
                    GFunc.AddListPrt(ListPrt, pa.PrintDetailTitle(isEnPrint));
                    // The detail lines come from the current sale list, which still holds the
                    // ordered items because the sale is reset only after printing.
                    GFunc.AddListPrt(ListPrt, pa.PrintDetail(_frmMain.ListSaleFlow, isEnPrint));

                    if (!isEnPrint)
                    {
                        ListPrt.Add(new PrintString("Trade type: advance receipt"));
                        ListPrt.Add(new PrintString(string.Format("Amount: {0}", retSaleflow.order_amt)));
                        ListPrt.Add(new PrintString(string.Format("Customer name: {0}", retSaleflow.cust_name)));
                        ListPrt.Add(new PrintString(string.Format("Customer Tel: {0}", retSaleflow.cust_tel)));
                        ListPrt.Add(new PrintString(string.Format("Take date: {0}", retSaleflow.out_date)));
                        ListPrt.Add(new PrintString(string.Format("Customer sign: ")));
                    }
                    else
                    {
                        ListPrt.Add(new PrintString("交易类型: 预付订金"));
                        ListPrt.Add(new PrintString(string.Format("订金金额: {0}", retSaleflow.order_amt)));
                        ListPrt.Add(new PrintString(string.Format("客户名称: {0}", retSaleflow.cust_name)));
                        ListPrt.Add(new PrintString(string.Format("客户电话: {0}", retSaleflow.cust_tel)));
                        ListPrt.Add(new PrintString(string.Format("提货日期: {0}", retSaleflow.out_date)));
                        ListPrt.Add(new PrintString(string.Format("客户签名: ")));
                    }

                    //尾部
                    GFunc.AddListPrt(ListPrt, pa.PrintFooterEmptyLine());

                    if (GLog.IsLogBillPrint)
                    {
                        GLog.WritePrintInfo(ListPrt);
                    }

                    // Temporary sale data is cleared here, inside the print branch, so it runs
                    // only when a deposit slip is printed.
                    _lostSaveBll.DeleteTempData(DeleteModel.FlowNo);

                    // 开始打印
                    if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null && GDevice.EvmetorBalanceFactory.IsPCPrinter)
                    {
                        if (GDevice.EvmetorBalanceFactory != null)
                        {
                            if (GDevice.EvmetorBalanceFactory.IsPCPrinter)
                            {
                                List<EVMETORPrintString> ListEvmetorPrt = new List<EVMETORPrintString>();

                                foreach (PrintString s in ListPrt)
                                {
                                    ListEvmetorPrt.Add(new EVMETORPrintString(s.PrtSrt, s.IsBigSize));
                                }

                                GDevice.EvmetorBalanceFactory.Print(ListEvmetorPrt);

                            }
                        }
                    }
                    else
                    {
                        // The switch here must match the open switch above and the close switch
                        // below for the same scale type.
                        switch (GParam.DefaultScalesType)
                        {
                            case PCScalesTypeEnum.TLD:
                                GDevice.PosPrinter.PrintOut(ListPrt);
                                break;
                            case PCScalesTypeEnum.TLDISMART:

                                foreach (PrintString s in ListPrt)
                                {
                                    string strTemp = s.PrtSrt + "\n";
                                    // TLDISMART takes each line with a newline appended, at size
                                    // 36 for big text and 24 otherwise. It then gets FootEmptyLine
                                    // blank lines in one call (3 gives "  \n  \n  \n"), and
                                    // nothing prints until BeginPrint_stdcall.
                                    TLDISMART.PrintText_stdcall(new StringBuilder(strTemp), s.IsBigSize ? 36 : 24);
                                }

                                string sEmpt = "";
                                for (int i = 0; i < PrintInfo.FootEmptyLine; i++)
                                {
                                    sEmpt += "  \n";
                                }
                                TLDISMART.PrintText_stdcall(new StringBuilder(sEmpt), 24);
                                // 开始打印
                                TLDISMART.BeginPrint_stdcall();
                                break;
                            case PCScalesTypeEnum.DIGI5800:

                                foreach (PrintString s in ListPrt)
                                {
                                    string strTemp = s.PrtSrt + "\n";
                                    // DIGI5800 takes each line with a newline appended, at size 12
                                    // for big text and 8 otherwise.
                                    DIGI5800.PrintText(strTemp, s.IsBigSize ? 12 : 8);
                                }

                                break;
                            case PCScalesTypeEnum.DIBAL:

                                string ret = "";
                                string retMsg = "";

                                // DIBAL prints from a file. When WritePrintBillInfo succeeds, the
                                // value it returns in ret replaces "FILE" in the PrintBmpLabeler
                                // command, and that command is sent to the device.
                                if (GLog.WritePrintBillInfo(ListPrt, ref ret))
                                {
                                    string strDIBALPrit = DIBALCS1100N.PrintBmpLabeler.Replace("FILE", ret);
                                    DIBALCS1100N.SendMessage(strDIBALPrit, ref retMsg);
                                }

                                break;
                            default:
                                GDevice.PosPrinter.PrintOut(ListPrt);
                                break;
                        }
                    }

                    // The thread waits 500 ms after the output is sent and before the paper is cut
                    // and the printer is closed.
                    Thread.Sleep(500);

                    // The balance-factory path opened no device printer above, so nothing is cut
                    // or closed for it.
                    if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null && GDevice.EvmetorBalanceFactory.IsPCPrinter)
                    {
                    }
                    else
                    {
                        // DIBAL and any unlisted type take the default branch here, which cuts and
                        // closes PosPrinter.
                        switch (GParam.DefaultScalesType)
                        {
                            case PCScalesTypeEnum.TLD:
                                GDevice.PosPrinter.PrintCut();
                                GDevice.PosPrinter.ClosePrinter();
                                break;
                            case PCScalesTypeEnum.TLDISMART:
                                TLDISMART.ClosePrinterEx_stdcall();
                                break;
                            case PCScalesTypeEnum.DIGI5800:
                                DIGI5800.CutPaper();
                                DIGI5800.ClosePrinterEx();
                                break;
                            // ACS_S313 is opened by the default branch above, so the POS printer
                            // is cut and closed here along with the serial link.
                            case PCScalesTypeEnum.ACS_S313: 
                                GDevice.PosPrinter.PrintCut();
                                GDevice.PosPrinter.ClosePrinter();
                                ZKYT_ACS_S313.CloseSComm();
                                break;
                            default:
                                GDevice.PosPrinter.PrintCut();
                                GDevice.PosPrinter.ClosePrinter();
                                break;
                        }
                    }
                }
            }

            // The sale is reset and the screen refreshed after every successful save, whether or
            // not a slip was printed.
            _frmMain.ResetSaleState(false, true);
            _frmMain.GeneralRefresh();
            return true;
        }

        #endregion

        #region  提货

        /// <summary>
        /// Loads a saved deposit order by the flow number picked in FrmQueryOrder. It restores the
        /// order's member, appends the order lines to the current sale, marks the sale as an order
        /// pickup and goes straight to totalling. It returns false only on cancel.
        /// </summary>
        public bool FunOrdForGet()
        {

            FrmQueryOrder f = new FrmQueryOrder();
            f.ShowDialog();

            if (f.IsCancel)
            {
                _frmMain.ShowMessage("取消订货！");
                _frmMain.ClearInput();
                return false;
            }

            string flowNo = f.RetFlowNo;

            // 取客户信息
            OrderBll bll = new OrderBll();
            // dt supplies the item rows of the order, and orderAmt is the deposit already paid
            // under that flow number.
            DataTable dt = bll.GetOrderCustDataByFlowNo(flowNo);
            decimal orderAmt = bll.GetOrderAmtByFlowNo(flowNo);
            
            //会员
            string CardId = bll.GetOrderVipNoByFlowNo(flowNo);

            //要先设置会员，根据客户卡号取一次积分信息，然后再设置商品，以免销售单明细积分方案找不到
            if (CardId != string.Empty)
            {
                //取会员信息
                t_rm_vip_info info = _vipBll.GetVipInfo(CardId.Trim());

                // The VIP state is set only when the order carries a card id; with an empty id the
                // sale keeps its current VIP state.
                _frmMain.SetVipSaleState(true, info);
                // Points shown are ralvibex_num minus dec_num, for example 120 - 20 gives "100.00". The
                // card number is masked when IsVipNoInvisible is set.
                string str = string.Format("会员卡号[{0}] 姓名[{1}] 积分：{2} 类型：{3}！",
                    GVip.IsVipNoInvisible ? "*******" : info.card_no,
                    info.vip_name,
                    ((info.ralvibex_num - info.dec_num) ?? 0).ToString("0.00"),
                    info.type_name);

                _frmMain.ShowMessage(str);
                _frmMain.SetScreenForVip();
                _frmMain.GeneralRefresh();
            }

            // Each order row becomes a new sale line appended to ListSaleFlow, so any lines
            // already on screen stay. source_money is taken from sale_money, while oper_id,
            // oper_date and posid take the current cashier, time and POS rather than the stored
            // values.
            foreach (DataRow dr in dt.Rows)
            {
                t_rm_saleflow saleFlow = new t_rm_saleflow();
                saleFlow.item_no = SIString.TryStr(dr["item_no"]);
                saleFlow.item_name = SIString.TryStr(dr["item_name"]);
                saleFlow.last_item_name = saleFlow.item_name;
                saleFlow.item_subname = SIString.TryStr(dr["item_name"]);
                saleFlow.item_clsno = SIString.TryStr(dr["item_clsno"]);
                saleFlow.item_brand = SIString.TryStr(dr["item_brand"]);
                saleFlow.branch_no = SIString.TryStr(dr["branch_no"]);
                saleFlow.source_price = SIString.TryDec(dr["source_price"]);
                saleFlow.in_price = SIString.TryDec(dr["in_price"]);
                saleFlow.source_price = SIString.TryDec(dr["source_price"]);
                saleFlow.sale_price = SIString.TryDec(dr["sale_price"]);
                saleFlow.sale_qnty = SIString.TryDec(dr["sale_qnty"]);
                saleFlow.sale_money = SIString.TryDec(dr["sale_money"]);
                saleFlow.source_money = SIString.TryDec(dr["sale_money"]);
                saleFlow.sell_way = SIString.TryStr(dr["sell_way"]);
                saleFlow.spec_flag = SIString.TryStr(dr["spec_flag"]);
                saleFlow.sale_man = SIString.TryStr(dr["sale_man"]);
                saleFlow.oper_id = GSale.CashierNo;
                saleFlow.oper_date = DateTime.Now;
                saleFlow.posid = GSale.PosId;

                _frmMain.ListSaleFlow.Add(saleFlow);
            }

            // A fresh OrderInfo marks this sale as an order pickup. It holds the paid deposit as
            // order_amt, pay way "ORD" and the flow number that links back to the saved order.
            _frmMain.SetOrderInfo(new t_rm_order_info());
            _frmMain.OrderInfo.isOrderStatus = true;
            _frmMain.OrderInfo.order_amt = orderAmt;
            _frmMain.OrderInfo.pay_way = "ORD";
            _frmMain.OrderInfo.order_flow_no = flowNo;

            _frmMain.IsPosDisplayNotAtPay = false;

            _frmMain.GeneralRefresh();

            // Totalling starts at once with the loaded lines and the order info set above.
            FunKeyTot(false);

            return true;
        }

        #endregion

        #region  客户信息

        /// <summary>
        /// Requires a server connection, a mode other than practice mode, and the input or general
        /// state before FrmCustPos opens; the chosen customer is then passed to SetCust. Every path
        /// returns false, including the successful one.
        /// </summary>
        public bool FunKeyCust()
        {
            _frmMain.ShowMessage( "客户信息操作！");
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("“客户信息”功能必须在联网状态才能使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (GParam.IsStudyFlag)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }

            // Any state other than InputState or GeneralState refuses the key.
            if (_frmMain.PosState != PosOpState.InputState && _frmMain.PosState != PosOpState.GeneralState)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }

            FrmCustPos f = new FrmCustPos();
            f.ShowDialog();
            if (f.IsCancel)
            {
                _frmMain.ShowMessage("！");
                _frmMain.ClearInput();
                return false;
            }

            _frmMain.SetCust(f.RetSaleflow);

            return false;
        }

        #endregion

        #region  收银对账

        /// <summary>
        /// Reconciliation is refused in return mode and needs the GtRalvibexGoods grant. When online
        /// with WCF, local sales data is uploaded first, then the account form opens.
        /// </summary>
        public bool FunForAccount()
        {
            _frmMain.ShowMessage("收银对账！");

            // 退货状态时不能取对账
            if( _frmMain.CurSaleWay == PosSaleWay.Return ){
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }

            // PosCheckGrant receives this operator by ref together with the GtRalvibexGoods grant;
            // a false result ends reconciliation before any upload.
            t_sys_operator grantOper = GSale.Operator.Clone() as t_sys_operator;

            // 对帐权限检查
            if (!GFunc.PosCheckGrant(ref grantOper, PosGrant.GtRalvibexGoods))
            {
                _frmMain.ShowMessage("收银对账取消！");
                return false;
            }

            // 如果联网，尝试进行上传
            if (GConn.IsConnectServer && AppInfo.EnableWCF)
            {
                try
                {

                    // The upload runs only when the WCF connection check succeeds; otherwise the
                    // account form opens without uploading.
                    ServiceManager su = new ServiceManager();

                    // ws连接成功后，才进行上传
                    if( su.CheckWcfConnect() ){

                        UploadBll uploadBll = new UploadBll(GConn.GetLocalSaleHelperStr());
                        // For each upload parameter, RowCount comes from GetCount and UploadData
                        // is called once per row index through CurIndex, so a RowCount of 3
                        // uploads indexes 0, 1 and 2. sheet_no is emptied before the rows are
                        // sent.
                        List<UploadParm> list = uploadBll.GetUpload();

                        foreach (UploadParm parm in list)
                        {
                            parm.Result = new ResultParam();
                            parm.Result.RowCount = uploadBll.GetCount(parm);
                            parm.sheet_no = string.Empty;
                            
                        //取数行数
                            for (int i = 0; i < parm.Result.RowCount; i++)
                            {
                                // An exception on one row is swallowed, so the remaining rows
                                // still upload. The outer catch swallows setup and connection
                                // errors, so the account form still opens.
                                try
                                {
                                    //取数索引行
                                    parm.Result.CurIndex = i;
                                    uploadBll.UploadData(parm);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // The account form opens whether the upload was skipped, failed or finished.
            FrmAccount f = new FrmAccount(_frmMain);
            f.ShowDialog();

            //产生相应的其他处理
            this.FunKeyPLU(false);
            // After the form closes, FunKeyPLU(false) runs first and then the sale data is sent to
            // the secondary display.
            _frmMain.SendSellDataToViceOrEndSell();
            return true;
        }


        #endregion

        #region  称重

        /// <summary>
        /// Runs after worker_DoWork and acts only when the current sale line is a weighed item. A
        /// null result with an empty input box shows a timeout box; miscontince stays false while
        /// the box is open and then becomes whether it returned OK, which blocks FunKeyWgt from
        /// starting the worker. A non-null result is used only if the input box is still empty, so
        /// anything typed meanwhile wins and the weight is dropped.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            t_rm_saleflow current = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;

            if (current == null || current.measure_flag == 0) { return; }

            if (e.Result == null)
            {
                if ((_frmMain.InputText ?? "").Trim().Length == 0)//若输入框中没有输入内容 
                {
                    if (current != null && current.measure_flag != 0)
                    {
                        miscontince = false;
                        miscontince = MessageBox.Show("超时，未取到数据!") == DialogResult.OK;
                    }
                }
            }

            if (e.Result != null)
            {
                if ((_frmMain.InputText ?? "").Trim().Length == 0 && current.measure_flag != 0)//若输入框中没有输入内容 
                {
                    // The weight text goes into the input box and is processed through
                    // FunKeyNum(false) as if it had been typed. isModifyQty then records that the
                    // quantity came from the scale.
                    _frmMain.InputText = e.Result.ToString();

                    FunKeyNum(false);

                    _frmMain.SendSellDataToViceOrEndSell();

                    isModifyQty = true;
                }
            }
        }

        /// <summary>
        /// Exposes miscontince, the flag that must be true before FunKeyWgt or GetWgt reads the
        /// scale.
        /// </summary>
        public bool Iscontince
        {
            get { return this.miscontince; }
            set { this.miscontince = value; }
        }

        /// <summary>
        /// Runs on the worker thread. Reading lbNet.Text through Invoke keeps access to the control
        /// on the UI thread, as WinForms requires. Any exception makes the result "0.00".
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string netText = null;
                _frmMain.lbNet.Invoke((MethodInvoker)delegate { netText = _frmMain.lbNet.Text; });
                e.Result = netText;
            }
            catch (Exception)
            {
                e.Result = "0.00";
            }
        }

        /// <summary>
        /// The manual weight key works only when continuous weighing is off, a scale is configured,
        /// a sale line exists and the current line has measure_flag 1 or 2. It always returns
        /// false; the weight arrives later through worker_RunWorkerCompleted.
        /// </summary>
        public bool FunKeyWgt(bool isShowMsg)
        {
            if (GParam.IsPCSacleWeighing)
            {
                _frmMain.ShowMessage("连续称重状态，重量键无效!");
                return false;
            }

            if (isShowMsg)
            {
                _frmMain.ShowMessage("重量操作开始！");
            }

            if (BalanceFatory.Balance == BalanceType.None)
            {
                if (isShowMsg)
                {
                    _frmMain.ShowMessage("当前外设设置中没有设置计价秤!");
                }
                return false;
            }

            // The key is rejected only when the POS is neither in InputState nor in Sale mode. For
            // example, GeneralState in Sale mode passes this check.
            if (_frmMain.PosState != PosOpState.InputState && _frmMain.CurSaleWay != PosSaleWay.Sale)
            {
                if (isShowMsg)
                {
                    _frmMain.ShowMessage("当前状态，重量键无效!");
                }
                return false;
            }

            // 如果没有商品，直接退出
            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                if (isShowMsg)
                {
                    _frmMain.ShowMessage("当前没有商品!");
                }
                return false;
            }


            //重置修改量标志
            isModifyQty = false;

            t_rm_saleflow sf = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
            if (sf.measure_flag != 1 && sf.measure_flag != 2)
            {
                if (isShowMsg)
                {
                    _frmMain.ShowMessage(string.Format("商品[{0}]非称重商品!", sf.item_no));
                }
                return false;
            }

            try
            {
                // The read starts only if the worker is idle, the timeout flag allows it and the
                // input box is empty. This prevents overlapping reads and keeps a typed quantity
                // from being overwritten.
                if (!worker.IsBusy && miscontince)
                {
                    if ((_frmMain.InputText ?? "").Trim().Length == 0)
                    {
                        firstTime = DateTime.Now;
                        worker.RunWorkerAsync();
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                if (isShowMsg)
                {
                    _frmMain.ShowMessage("重量获取异常！信息：" + ex.Message);
                }
                return false;
            }
        }
        #endregion

        #region  连续称重

        /// <summary>
        /// Synchronous read used for continuous weighing. It has the same checks as FunKeyWgt
        /// except the continuous-weighing guard, and it writes the weight straight into the current
        /// sale line instead of going through FunKeyNum. It always returns false; ret is set to
        /// "reLoad" when the confirmation form gives no weight or the scale shows a negative
        /// weight.
        /// </summary>
        public bool GetWgt(bool isShowMsgNew, ref string ret)
        {
            if (isShowMsgNew)
            {
                _frmMain.ShowMessage("重量操作开始！");
            }

            if (BalanceFatory.Balance == BalanceType.None)
            {
                if (isShowMsgNew)
                {
                    _frmMain.ShowMessage("当前外设设置中没有设置计价秤!");
                }
                return false;
            }

            if (_frmMain.PosState != PosOpState.InputState && _frmMain.CurSaleWay != PosSaleWay.Sale)
            {
                if (isShowMsgNew)
                {
                    _frmMain.ShowMessage("当前状态，重量键无效!");
                }
                return false;
            }

            // 如果没有商品，直接退出
            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                if (isShowMsgNew)
                {
                    _frmMain.ShowMessage("当前没有商品!");
                }
                return false;
            }

            t_rm_saleflow sf = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
            if (sf.measure_flag != 1 && sf.measure_flag != 2)
            {
                if (isShowMsgNew)
                {
                    _frmMain.ShowMessage(string.Format("商品[{0}]非称重商品!", sf.item_no));
                }
                return false;
            }

            try
            {
                if (!worker.IsBusy && miscontince)
                {
                    if ((_frmMain.InputText ?? "").Trim().Length == 0)
                    {
                        firstTime = DateTime.Now;

                        string res = null;
                        try
                        {
                            decimal resInit = 0;
                            // The net-weight label is read directly on the calling thread and
                            // parsed with SIString.TryDec, with 0 as the fallback argument.
                            resInit = SIString.TryDec(_frmMain.lbNet.Text, 0);
                            // When IsPCConfirmWgt is on, a topmost FrmGetWeight asks for
                            // confirmation. An empty ItemWeight ends the read with ret set to
                            // "reLoad"; otherwise the confirmed value replaces the label reading.
                            if (GParam.IsPCConfirmWgt)
                            {
                                FrmGetWeight frmGetWeight = new FrmGetWeight(sf, _frmMain);
                                frmGetWeight.TopMost = true;
                                frmGetWeight.ShowDialog();
                                if (string.IsNullOrEmpty(frmGetWeight.ItemWeight) || frmGetWeight.ItemWeight.Length < 1)
                                {
                                    ret = "reLoad";
                                    return false;
                                }
                                res = SIString.TryStr(frmGetWeight.ItemWeight);

                            }
                            else
                            {
                                res = SIString.TryStr(resInit);
                            }
                        }
                        catch (Exception)
                        {
                            res = "0.00";
                        }

                        if (sf == null || sf.measure_flag == 0)
                        {
                            return false;
                        }

                        // This branch repeats the timeout handling of the completion handler, so
                        // the same rule for miscontince applies.
                        if (res == null)
                        {
                            if ((_frmMain.InputText ?? "").Trim().Length == 0 && sf != null && sf.measure_flag != 0)//若输入框中没有输入内容 
                            {
                                miscontince = false;
                                miscontince = MessageBox.Show("超时，未取到数据!") == DialogResult.OK;
                            }
                        }

                        if (res != null)
                        {
                            if ((_frmMain.InputText ?? "").Trim().Length == 0 && sf.measure_flag != 0)//若输入框中没有输入内容 
                            {
                                // The weight is placed in the input box and also applied to the
                                // sale line below.
                                _frmMain.InputText = res.ToString();


                                decimal dec = 0;
                                // A negative reading such as -0.120 shows a zeroing message and
                                // returns "reLoad" without changing the sale line. The input box
                                // already holds the value at this point.
                                decimal.TryParse(res.ToString(), out dec);
                                if (dec < 0)
                                {
                                    _frmMain.ShowMessage("当前秤重量异常，请清零后重试!");
                                    ret = "reLoad";
                                    return false;
                                }

                                // In return mode, quantity and both amounts are forced negative
                                // whatever the sign of the reading. For example, 0.500 at a price
                                // of 20 gives a quantity of -0.500 and a sale_money of -10.00.
                                if (_frmMain.CurSaleWay == PosSaleWay.Return)
                                {
                                    sf.sale_qnty = -Math.Abs(SIString.TryDec(res.ToString()));
                                    sf.sale_money = -Math.Abs(sf.sale_qnty * sf.sale_price);
                                    sf.source_money = -Math.Abs(sf.source_price * sf.sale_qnty);
                                }
                                // In sale mode the reading becomes the quantity and SaleQtyInPLU
                                // runs before the amounts are computed. The amounts therefore use
                                // whatever quantity that call leaves; unchanged, 0.500 at 20 gives
                                // 10.00.
                                if (_frmMain.CurSaleWay == PosSaleWay.Sale)
                                {
                                    sf.sale_qnty = SIString.TryDec(res.ToString());
                                    SaleQtyInPLU(_frmMain.ListSaleFlow, sf, true);
                                    sf.sale_money = sf.sale_qnty * sf.sale_price;
                                    sf.source_money = sf.source_price * sf.sale_qnty;
                                }
                            }
                        }
                    }
                }

                // A successful update also returns false, so callers must rely on ret and the sale
                // line rather than on the return value.
                return false;
            }
            catch (Exception ex)
            {
                if (isShowMsgNew)
                {
                    _frmMain.ShowMessage("重量获取异常！信息：" + ex.Message);
                }
                return false;
            }
        }
        #endregion
    }
}
