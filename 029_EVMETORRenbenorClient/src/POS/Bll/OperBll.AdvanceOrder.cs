/*
 * Handles advance orders and a few related keys for the POS operation class. The order key either
 * records a deposit order from the current sale lines or, when the sale list is empty, loads a
 * saved order back into it. Recording saves one deposit pay line plus one order line per sale line
 * under a shared flow number, then may open the cash drawer and print a receipt before resetting
 * the sale. Loading restores the member, the salesperson and the lines, checks stock for each
 * line, then goes to totaling. Scale reading runs in three steps: FunKeyWgt starts the background
 * worker, worker_DoWork reads the balance, and worker_RunWorkerCompleted passes the weight to the
 * number key; the miscontince flag controls whether a new read may start.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using System.Collections.Generic;
using EVMETOR.Renbenor.Model.Pos.Model;
using EVMETOR.Renbenor.Client.Common;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Client.POS.Vip;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Device.Balance;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.POS.Bll
{
    public partial class OperBll:IDisposable
    {
        #region 订货
        /// <summary>
        /// The checks run in a fixed order: refund mode, server connection, practice mode, then POS
        /// state. Only the no-transaction and has-transaction states get through. What happens next
        /// depends on the sale list: a non-empty list is saved as a new order, and an empty one
        /// opens the lookup for an existing order.
        /// </summary>
        public bool FunKeyOrd()
        {
            if (_frmMain.CurSaleWay != PosSaleWay.退货)
            {
                _frmMain.ShowMessage("订货操作！");
                if (GConn.IsConnectServer == false)
                {
                    _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                    _frmMain.ClearInput();
                    return false;
                }
                if (GParam.IsStudyFlag == true)
                {
                    _frmMain.ShowMessage("练习模式下该功能不能使用！");
                    _frmMain.ClearInput();
                    return false;
                }
                if (_frmMain.PosState != PosOpState.无交易 && _frmMain.PosState != PosOpState.有交易)
                {
                    _frmMain.ShowMessage("当前状态，此功能键无效！");
                    _frmMain.ClearInput();
                    return false;
                }
                // Lines already rung up mean the cashier is creating an order from them. An empty
                // list means an earlier order is being recalled into this sale.
                if (_frmMain.ListSaleFlow.Count > 0)
                {
                    return FunOrdForInput();
                }
                else
                {
                    return FunOrdForGet();
                }
            }
            else
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }
        }
        #endregion
        #region FunOrdForInput
        /// <summary>
        /// Returns false only when the dialog is cancelled. A failed save rethrows, so no drawer,
        /// printing or reset happens after it.
        /// </summary>
        public bool FunOrdForInput()
        {
            // The goods total is passed to the input dialog and recorded as sale_amount. For
            // example, lines of 10 and 15.5 give 25.5.
            decimal totalSaleAmt = 0;
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                totalSaleAmt += saleflow.sale_money;
            }
            FrmInputOrder frmInputOrder = new FrmInputOrder(totalSaleAmt);
            // The member is handed to the dialog only when a card id is present. An empty member
            // record is therefore not used to prefill customer data.
            if (_frmMain.VipInfo != null && string.IsNullOrEmpty(_frmMain.VipInfo.card_id) == false)
            {
                frmInputOrder.vipInfo = _frmMain.VipInfo;
            }
            frmInputOrder.ShowDialog();
            if (frmInputOrder.IsCancel)
            {
                _frmMain.ShowMessage("取消订货！");
                _frmMain.ClearInput();
                return false;
            }
            else
            {
                // RetSaleflow holds the customer fields and the deposit amount entered in the
                // dialog. These are copied into the pay line and into every order line.
                t_rm_order_saleflow retSaleflow = frmInputOrder.RetSaleflow;

                // A single flow number ties the pay line to all order lines, so the order can
                // later be fetched by it in FunOrdForGet.
                string order_flow_no = GFunc.GetFlowNo();
                t_rm_payflow payFlowItem = new t_rm_payflow();
                payFlowItem.flow_id = 1;
                payFlowItem.flow_no = order_flow_no;
                // sale_amount holds the full goods total, while pay_amount (set below) holds only
                // the deposit entered. With goods of 25.5 and a deposit of 10, these are 25.5 and
                // 10.
                payFlowItem.sale_amount = totalSaleAmt;
                payFlowItem.branch_no = GSale.StoreNo;
                payFlowItem.pay_way = "RMB";
                payFlowItem.sell_way = "A";
                // The member card id and card number are stored only when VIP sale state is on. In
                // every other case they are empty strings.
                payFlowItem.card_id = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty;
                payFlowItem.vip_no = _frmMain.VipSaleState ? _frmMain.VipInfo.card_no : string.Empty;
                payFlowItem.coin_no = "RMB";
                payFlowItem.coin_rate = 1;
                // FunOrdForGet reads this value back as the order amount (the pay_amount column)
                // when the order is recalled.
                payFlowItem.pay_amount = retSaleflow.order_amt;
                payFlowItem.oper_date = DateTime.Now;
                payFlowItem.oper_id = GSale.CashierNo;
                payFlowItem.cashier_no = GSale.CashierNo;
                payFlowItem.counter_no = string.Empty;
                payFlowItem.sale_man = GSale.SaleMan.sale_id;
                payFlowItem.shift_no = string.Empty;
                payFlowItem.memo = "订金";
                List<t_rm_payflow> list_pay = new List<t_rm_payflow>();
                list_pay.Add(payFlowItem);

                List<t_rm_order_saleflow> listOrderSale = new List<t_rm_order_saleflow>();
                t_rm_order_saleflow orderSale;
                int salenum = 0;
                foreach (t_rm_saleflow saleFlowitem in _frmMain.ListSaleFlow)
                {
                    orderSale = new t_rm_order_saleflow();
                    // Order lines are numbered 1, 2, 3 … in the order of the current sale list,
                    // whatever flow_id the sale lines had.
                    orderSale.flow_id = ++salenum;
                    orderSale.flow_no = order_flow_no;
                    orderSale.branch_no = GSale.StoreNo;
                    orderSale.item_no = saleFlowitem.item_no;
                    orderSale.source_price = saleFlowitem.source_price;
                    orderSale.sale_price = saleFlowitem.sale_price;
                    orderSale.sale_qnty = saleFlowitem.sale_qnty;
                    orderSale.sale_money = saleFlowitem.sale_money;
                    orderSale.sell_way = saleFlowitem.sell_way;
                    orderSale.oper_id = GSale.CashierNo;
                    orderSale.sale_man = saleFlowitem.sale_man;
                    orderSale.oper_date = DateTime.Now;
                    orderSale.shift_no = string.Empty;
                    orderSale.spec_flag = saleFlowitem.spec_flag;
                    orderSale.cust_no = retSaleflow.cust_no;
                    orderSale.cust_name = retSaleflow.cust_name;
                    orderSale.cust_addr = retSaleflow.cust_addr;
                    orderSale.cust_tel = retSaleflow.cust_tel;
                    // The same customer data and deposit amount are repeated on every line. When
                    // recalled, the order amount is taken from the pay_amount column of the first
                    // row returned.
                    orderSale.order_amt = retSaleflow.order_amt;
                    orderSale.out_date = retSaleflow.out_date;
                    orderSale.other1 = "0";//是否有交货标志，默认为0，已订未交
                    orderSale.send_flag = retSaleflow.send_flag;
                    orderSale.g_branch_no = retSaleflow.g_branch_no;
                    orderSale.memo = retSaleflow.memo;
                    listOrderSale.Add(orderSale);
                }
                try
                {
                    OrderBll orderBll=new OrderBll();
                    // The order lines and the pay line are saved in one call. The drawer, printing
                    // and reset steps below run only after this call returns normally.
                    orderBll.SaveOrderSaleData(listOrderSale, list_pay);
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // The drawer is opened only for a deposit above zero. It also needs a cash box, a
                // drawer port other than null or "NONE", and a drawer instruction.
                if (payFlowItem.pay_amount > 0)
                {
                    //配置了并口钱箱
                    if (GDevice.PosCashBox != null)
                    {
                        if (GDevice.DrawPort != null && GDevice.DrawPort != "NONE" && GDevice.DrawInstruction != null)
                        {
                            try
                            {
                                // A drawer failure is shown in a message box and not rethrown, so
                                // the receipt still prints and the sale is still reset.
                                GDevice.OpenCash(GSale.CashierNo);
                            }
                            catch (Exception ex)
                            {
                                MsgBox.Show(ex.Message);
                            }
                        }
                    }
                }

                //开票
                if (GDevice.PosPrinter != null && !_frmMain.IsStopPrint)
                {
                    GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                    PrintPaper printOut = new PrintPaper(GDevice.PosPrinter);
                    List<PrintString> listPrint = new List<PrintString>();
                    t_sys_printer_head head = new t_sys_printer_head();
                    head.branch_no = GSale.BranchNo;
                    head.branch_name = GSale.BranchName;
                    head.store_no = GSale.StoreNo;
                    head.store_name = GSale.StoreName;
                    head.cashier_no = GSale.CashierNo;
                    head.cashier_name = GSale.Operator.oper_name;
                    head.sale_man = GSale.SaleMan.sale_id;
                    head.sale_name = GSale.SaleMan.sale_name;
                    // The header takes a fresh flow number from GFunc.GetFlowNo rather than
                    // reusing order_flow_no.
                    head.flow_no = GFunc.GetFlowNo();
                    head.oper_date = DateTime.Now;

                    // An HZPrinter setting of "1" selects the Chinese labels; any other value
                    // prints the English block.
                    bool isChinese = (GDevice.HZPrinter == "1");
                    GFunc.AddListPrt(listPrint, printOut.PrintHeadEmptyLine());
                    GFunc.AddListPrt(listPrint, printOut.PrintHeader(true, head, isChinese));
                    GFunc.AddListPrt(listPrint, printOut.PrintDetailTitle(isChinese));
                    // The detail section lists the current sale lines. The deposit and customer
                    // fields are then added as plain text lines.
                    GFunc.AddListPrt(listPrint, printOut.PrintDetail(_frmMain.ListSaleFlow, isChinese, false));

                    if (!isChinese)
                    {
                        listPrint.Add(new PrintString("Trade type: advance receipt"));
                        listPrint.Add(new PrintString(string.Format("Amount: {0}", retSaleflow.order_amt)));
                        listPrint.Add(new PrintString(string.Format("Customer No: {0}", retSaleflow.cust_no)));
                        listPrint.Add(new PrintString(string.Format("Customer name: {0}", retSaleflow.cust_name)));
                        listPrint.Add(new PrintString(string.Format("Customer Tel: {0}", retSaleflow.cust_tel)));
                        listPrint.Add(new PrintString(string.Format("Take date: {0}", retSaleflow.out_date)));
                        listPrint.Add(new PrintString(string.Format("Address: {0}", retSaleflow.cust_addr)));
                        listPrint.Add(new PrintString(string.Format("Memo: {0}", retSaleflow.memo)));
                        listPrint.Add(new PrintString(string.Format("Customer sign: ")));
                    }
                    else
                    {
                        listPrint.Add(new PrintString("交易类型: 预付订金"));
                        listPrint.Add(new PrintString(string.Format("订金金额: {0}", retSaleflow.order_amt)));
                        listPrint.Add(new PrintString(string.Format("客户号: {0}", retSaleflow.cust_no)));
                        listPrint.Add(new PrintString(string.Format("客户名称: {0}", retSaleflow.cust_name)));
                        listPrint.Add(new PrintString(string.Format("客户电话: {0}", retSaleflow.cust_tel)));
                        listPrint.Add(new PrintString(string.Format("提货日期: {0}", retSaleflow.out_date)));
                        listPrint.Add(new PrintString(string.Format("地址: {0}", retSaleflow.cust_addr)));
                        listPrint.Add(new PrintString(string.Format("备注: {0}", retSaleflow.memo)));
                        listPrint.Add(new PrintString(string.Format("客户签名: ")));
                    }

                    BDBranchInfoBll bll = new BDBranchInfoBll();
                    // The branch phone line is added only when branch info comes back with at
                    // least one row. Its first row's branch_tel is used after trimming.
                    DataTable infoTable = bll.GetBranchInfo(GVar.BranchNo);
                    if (infoTable != null && infoTable.Rows.Count > 0)
                    {
                        string mobileNum = infoTable.Rows[0]["branch_tel"].ToString().Trim();
                        if (!isChinese)
                        {
                            listPrint.Add(new PrintString(string.Format("Branch Tel: {0}", mobileNum)));
                        }
                        else
                        {
                            listPrint.Add(new PrintString(string.Format("门店联系人电话: {0}", mobileNum)));
                        }
                    }

                    GFunc.AddListPrt(listPrint, printOut.PrintFooterEmptyLine());

                    if (GLog.IsLogBillPrint)
                    {
                        GLog.WritePrintInfo(listPrint);
                    }
                    // Temporary pay-flow data is cleared just before printing. Like the printing,
                    // this step runs only when printing happens.
                    _lostSaveBll.DeleteTempData(DeleteModel.t_rm_payflow);
                    GDevice.PosPrinter.PrintOut(listPrint);
                    GDevice.PosPrinter.PrintCut();
                    GDevice.PosPrinter.ClosePrinter();
                }
                
                // After the order is saved, the sale screen is reset whether or not a receipt was
                // printed.
                _frmMain.ResetSaleState(false, true);
                _frmMain.GeneralRefresh();
                return true;
            }            
        }
        #endregion
        #region FunOrdForGet
        /// <summary>
        /// Returns false only when the lookup dialog is cancelled. It returns true even when the
        /// order query finds no rows, and in that case the sale list is left unchanged.
        /// </summary>
        public bool FunOrdForGet()
        {
            FrmQueryOrder frmQueryOrder = new FrmQueryOrder();
            frmQueryOrder.ShowDialog();
            if (frmQueryOrder.IsCancel)
            {
                _frmMain.ShowMessage("取消订货！");
                _frmMain.ClearInput();
                return false;
            }
            else
            {
                string orderFlowNo = frmQueryOrder.RetFlowNo;
                OrderBll orderBll = new OrderBll();
                DataTable orderTable = orderBll.GetOrderCustDataByFlowNo(orderFlowNo);
                if (orderTable != null && orderTable.Rows.Count > 0)
                {
                    int rowCount = orderTable.Rows.Count;
                    // The deposit comes from the first row. FunOrdForInput wrote the same pay
                    // amount for the whole order.
                    decimal orderAmt = SIString.TryDec(orderTable.Rows[0]["pay_amount"]);

                    // A stored card id turns member state back on. If the member can no longer be
                    // found, an empty member record is set and VIP sale state is off.
                    string card_id = SIString.TryStr(orderTable.Rows[0]["card_id"]).Trim();
                    if (string.IsNullOrEmpty(card_id) == false)
                    {
                        VipBll vipbll = new VipBll();
                        t_rm_vip_info vip = vipbll.GetVipInfo(card_id);
                        bool vipSaleState = true;
                        if (vip == null)
                        {
                            vipSaleState = false;
                            vip = new t_rm_vip_info();
                        }
                        _frmMain.SetVipSaleState(vipSaleState, vip);
                        _frmMain.SetScreenForVip();
                    }

                    //填充售货员
                    //取最后一笔交易的售货员号
                    string sale_id = SIString.TryStr(orderTable.Rows[rowCount - 1]["sale_man"]).Trim();
                    // The salesperson comes from the last row. When that row has none, the current
                    // salesperson is kept.
                    if (string.IsNullOrEmpty(sale_id) == false)
                    {
                        SaleManBll manBll = new SaleManBll();
                        GSale.SaleMan = manBll.GetSaleManInfo(sale_id.Trim(), GSale.StoreNo);
                        _frmMain.SetScreenForSaleMan();
                    }

                    int saleNum = 0;
                    t_rm_saleflow saleflow;
                    // Each order row is rebuilt into a full sale line, with item, rate and
                    // discount fields read from the query columns. Missing values fall back to the
                    // defaults of the SIString Try helpers.
                    foreach (DataRow dr in orderTable.Rows)
                    {
                        saleflow = new t_rm_saleflow();
                        saleflow.item_no = SIString.TryStr(dr["item_no"]).Trim();
                        saleflow.branch_no = SIString.TryStr(dr["branch_no"]).Trim();
                        saleflow.source_price = SIString.TryDec(dr["source_price"]);
                        saleflow.sale_price = SIString.TryDec(dr["sale_price"]);
                        saleflow.sale_qnty = SIString.TryDec(dr["sale_qnty"]);
                        saleflow.sale_money = SIString.TryDec(dr["sale_money"]);
                        saleflow.sell_way = SIString.TryStr(dr["sell_way"]).Trim();
                        saleflow.sale_man = SIString.TryStr(dr["sale_man"]).Trim();
                        saleflow.spec_flag = SIString.TryStr(dr["spec_flag"]).Trim();
                        saleflow.clss_rate = SIString.TryDec(dr["clss_rate"]);
                        saleflow.Brand_rate = SIString.TryDec(dr["Brand_rate"]);
                        saleflow.sale_rate = SIString.TryDec(dr["sale_rate"]);
                        saleflow.sale_duty_rate = SIString.TryDec(dr["sale_duty_rate"]);
                        saleflow.dpfm_type = SIString.TryStr(dr["dpfm_type"]).Trim();

                        // return_rate is placed in shift_no when dpfm_type is "1" and in ralvibex_num
                        // otherwise. The other field is set to 0, so only one of them ever holds
                        // the rate.
                        if (saleflow.dpfm_type.Equals("1"))
                        {
                            saleflow.shift_no = SIString.TryDec(dr["return_rate"]);
                            saleflow.ralvibex_num = 0;
                        }
                        else
                        {
                            saleflow.shift_no = 0;
                            saleflow.ralvibex_num = SIString.TryDec(dr["return_rate"]);
                        }
                        saleflow.oper_date = DateTime.Now;
                        // The discount is worked out from the saved prices. For example, a source
                        // price of 12, a sale price of 10 and a quantity of 3 give 6.
                        saleflow.pref_amt = (saleflow.source_price - saleflow.sale_price) * saleflow.sale_qnty;
                        // stock_num starts at zero here; CheckItemStockQty fills it with the
                        // store's current stock.
                        saleflow.stock_num = 0;
                        saleflow.item_name = SIString.TryStr(dr["item_name"]).Trim();
                        saleflow.last_item_name = saleflow.item_name;
                        saleflow.item_clsno = SIString.TryStr(dr["item_clsno"]).Trim();
                        saleflow.item_brand = SIString.TryStr(dr["item_brand"]).Trim();
                        saleflow.item_subname = SIString.TryStr(dr["item_subname"]).Trim();
                        saleflow.item_subno = SIString.TryStr(dr["item_subno"]).Trim();
                        saleflow.item_stock = SIString.TryStr(dr["item_stock"]).Trim();
                        saleflow.measure_flag = SIString.TryInt(dr["measure_flag"]);
                        saleflow.unit_no = SIString.TryStr(dr["unit_no"]).Trim();
                        saleflow.item_size = SIString.TryStr(dr["item_size"]).Trim();
                        saleflow.combine_sta = SIString.TryInt(dr["combine_sta"]);
                        saleflow.en_dis = SIString.TryStr(dr["en_dis"]).Trim();
                        saleflow.change_price = SIString.TryStr(dr["change_price"]).Trim();
                        saleflow.promote_flag = SIString.TryStr(dr["promote_flag"]).Trim();
                        saleflow.vip_ralvibex_flag = SIString.TryStr(dr["vip_ralvibex_flag"]).Trim();
                        saleflow.unit_no = SIString.TryStr(dr["unit_no"]);
                        saleflow.item_size = SIString.TryStr(dr["item_size"]);
                        saleflow.sale_min_price = SIString.TryDec(dr["sale_min_price"]);
                        saleflow.item_rem = SIString.TryStr(dr["item_rem"]).Trim();
                        saleflow.en_gift = SIString.TryStr(dr["en_gift"]).Trim();
                        saleflow.vip_ralvibex_num = SIString.TryDec(dr["vip_ralvibex_num"]);
                        
                        //检查商品的库存
                        if (CheckItemStockQty(saleflow.sale_qnty, saleflow) == true)
                        {
                            saleflow.flow_id = ++saleNum;
                            _frmMain.ListSaleFlow.Add(saleflow);
                        }
                    }
                    _frmMain.GeneralRefresh();
                    // The restored lines are saved as temporary sale data, together with the
                    // member only when VIP sale state is on.
                    _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);
                    // Order status, the deposit and the pay way "ORD" are set before FunKeyTot, so
                    // totaling runs with the order details already in place.
                    _frmMain.SetOrderInfo(new t_rm_order_info());
                    _frmMain.OrderInfo.isOrderStatus = true;
                    _frmMain.OrderInfo.order_amt = orderAmt;
                    _frmMain.OrderInfo.pay_way = "ORD";
                    _frmMain.OrderInfo.order_flow_no = orderFlowNo;
                    _frmMain.GeneralRefresh();
                    FunKeyTot(false);
                }
            }
            return true;
        }
        #endregion
        #region CheckItemStockQty(判断商品参数standard_stock是否为库存预警/停售的库存判断)
        /// <summary>
        /// Always writes the store stock into saleflow.stock_num, even when offline. Returns false
        /// only when the cashier is blocked or declines the prompt.
        /// </summary>
        private bool CheckItemStockQty(decimal countQty, t_rm_saleflow saleflow)
        {
            saleflow.stock_num = _itemBll.GetItemStockQty(GSale.StoreNo, saleflow.item_no);
            if (GConn.IsConnectServer)
            {
                // The check runs only while connected. It also needs either the stock alert turned
                // on for an item flagged item_stock "0", or negative-stock sales turned off.
                if ((GParam.IsNonStockAlert && saleflow.item_stock == "0") || !GParam.IsNonStockSale)
                {
                    string msg = string.Empty;
                    bool isOK = false;
                    decimal item_stock = 0;
                    //非组合商品校验库存
                    if (string.IsNullOrEmpty(saleflow.MainItem) && saleflow.combine_sta == 0 && saleflow.item_stock == "0")
                    {
                        item_stock = saleflow.stock_num;
                        // isOK means there is not enough stock. For example, a stock of 3 against
                        // a quantity of 5 sets it to true, while a stock of 5 against 5 sets it to
                        // false.
                        isOK = item_stock < countQty;
                        //不允许负库存销售
                        if (!GParam.IsNonStockSale)
                        {
                            if (isOK)
                            {
                                msg = string.Format("商品[{0}]的库存为[{1}],订货数量为[{2}],不允许销售！", saleflow.item_no, item_stock, countQty);
                                MsgBox.Show(msg);
                                return false;
                            }
                        }
                        // When the alert is on, a shortfall asks the cashier to confirm. Answering
                        // No drops the line.
                        if (GParam.IsNonStockAlert)
                        {
                            if (isOK)
                            {
                                msg = string.Format("商品[{0}]的库存为[{1}],订货数量为[{2}],是否允许销售！", saleflow.item_no, item_stock, countQty);
                                if (MsgBox.ShowYesNo(msg) == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        #endregion
        #region QureyForVip
        /// <summary>
        /// The member passed in is handed to the query dialog. The method returns true after the
        /// dialog closes.
        /// </summary>
        public bool QureyForVip(t_rm_vip_info _vipInfo)
        {
            FrmQueryVip frmQedit = new FrmQueryVip();
            frmQedit._vipInfo = _vipInfo;
            frmQedit.ShowDialog();
            return true;
        }
        #endregion
        #region QureyForVipUS
        /// <summary>
        /// 会员信息查询
        /// </summary>
        /// <returns></returns>
        public bool QureyForVipUS()
        {
            _frmMain.ShowMessage("用途查询！");
            // This query needs a server connection and is not available in practice mode, the same
            // checks as the order key.
            if (GConn.IsConnectServer == false)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (GParam.IsStudyFlag == true)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }
            FrmQueryVipUS frmVipUS = new FrmQueryVipUS();
            frmVipUS.ShowDialog();
            return true;
        }
        #endregion
        #region QueryForUsedDays
        /// <summary>
        /// 使用天数查询
        /// </summary>
        /// <returns></returns>
        public bool QureyForVipUsedDays()
        {
            _frmMain.ShowMessage("使用天数查询！");
            // The same connection and practice-mode checks run before the used-days dialog opens.
            if (GConn.IsConnectServer == false)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (GParam.IsStudyFlag == true)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }
            FrmQueryVipUD frmVipUS = new FrmQueryVipUD();
            frmVipUS.ShowDialog();
            return true;
        }
        #endregion
        #region FunKeyBasePrice
        /// <summary>
        /// 按门店基础价重算销售明细
        /// </summary>
        /// <returns></returns>
        public bool FunKeyBasePrice()
        {
            // Lines with sell_way "C" keep their prices. Every other line with a branch price row
            // is repriced from base_price.
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                if (saleflow.sell_way != "C")
                {
                    DataTable branchTable = itembll.GetBranchPrice(GSale.BranchNo, saleflow.item_no.Trim());
                    if (branchTable.Rows.Count > 0)
                    {
                        DataRow row = branchTable.Rows[0];
                        saleflow.sale_price = SIString.TryDec(row["base_price"]);
                        // The amount and discount are worked out again from the new price. For
                        // example, a base price of 8, a quantity of 2 and a source price of 10
                        // give a sale_money of 16 and a pref_amt of 4.
                        saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
                        saleflow.pref_amt = saleflow.sale_qnty * (saleflow.source_price - saleflow.sale_price);
                        // The promotion plan is cleared and spec_flag is set to "BP" to mark the
                        // line as repriced from the base price.
                        saleflow.plan_no = "";
                        saleflow.spec_flag = "BP";
                    }
                }
            }
            _frmMain.GeneralRefresh();
            return true;
        }
        #endregion
        #region worker_RunWorkerCompleted
        /// <summary>
        /// Runs when the background scale read finishes. Results for non-weighed lines, or when no
        /// row is selected, are ignored.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            t_rm_saleflow saleflow = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
            //判断是否是非称重商品
            if (saleflow == null || saleflow.measure_flag == 0)
            {
                //非称重商品退出
                return;
            }
            if (e.Result == null)
            {
                // A missing result is reported only when nothing is typed in the input box. If the
                // cashier has typed a value, the failure is ignored silently.
                if (((_frmMain.InputText ?? "").Trim().Length == 0)
                    && saleflow != null && saleflow.measure_flag != 0)
                {
                    //自动获取不到数据 异常退出
                    miscontince = false;
                    // miscontince stays false while the message box is open, so FunKeyWgt cannot
                    // start another read. Pressing OK sets it back to true.
                    miscontince = System.Windows.Forms.MessageBox.Show("超时，未取到数据!") == DialogResult.OK;
                    return;
                }
            }
            if (e.Result != null)
            {
                // A weight is used only when the input box is still empty. Anything the cashier
                // typed during the read takes priority, and the scale value is discarded.
                if (((_frmMain.InputText ?? "").Trim().Length == 0) && saleflow.measure_flag != 0)
                {
                    _frmMain.InputText = e.Result.ToString();
                    // The weight is put in the input box and processed as if it had been typed and
                    // sent through the number key.
                    FunKeyNum(false);
                }
            }
        }
        #endregion
        #region  Iscontince
        /// <summary>
        /// Exposes the flag that decides whether FunKeyWgt may start a new scale read.
        /// </summary>
        public bool Iscontince
        {
            set
            {
                miscontince = value;
            }
            get
            {
                return miscontince;
            }
        }
        #endregion
        #region worker_DoWork
        /// <summary>
        /// Runs on the background thread. A failed read yields "0.00", so it shows up as a zero
        /// weight. A throwing read leaves no result, so the timeout message is shown.
        /// </summary>
        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                decimal _weigth = 0;
                // The balance's own reading is turned into text with decimal.ToString. A read that
                // returns false gives "0.00" instead.
                if (BalanceFatory.GetData(BalanceFatory.Balance, ref _weigth))
                {
                    e.Result = _weigth.ToString();
                }
                else
                {
                    e.Result = "0.00";
                }
            }
            catch (TimeoutException te)
            {
                // The exception message is read but not used. Only the null result reaches the
                // completion handler.
                string m = te.Message;
                e.Result = null;
            }
            catch (Exception ex)
            {
                string m = ex.Message;
                e.Result = null;
            }
        }
        #endregion
        #region  FunKeyWgt(称重)

        /// <summary>
        /// Always returns false. Even when a read starts, the weight arrives later through
        /// worker_RunWorkerCompleted rather than from this call.
        /// </summary>
        public bool FunKeyWgt(bool isShowMsg)
        {
            if (isShowMsg) { _frmMain.ShowMessage("重量操作开始！"); }
            // The key is refused only when a transaction is in progress and the sale way is not
            // normal sale.
            if (_frmMain.PosState != PosOpState.无交易 && _frmMain.CurSaleWay != PosSaleWay.销售)
            {
                if (isShowMsg)
                {
                    _frmMain.ShowMessage("当前状态，重量键无效!");
                }
                return false;
            }
            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                if (isShowMsg)
                {
                    _frmMain.ShowMessage("当前没有商品!");
                }
                return false;
            }
            //判断是否为选中行的商品
            t_rm_saleflow saleflow = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
            // Only measure_flag values 1 and 2 count as weighed items; every other value is
            // rejected.
            if (saleflow.measure_flag != 1 && saleflow.measure_flag != 2)
            {
                if (isShowMsg)
                {
                    _frmMain.ShowMessage(string.Format("商品[{0}]非称重商品!", saleflow.item_no));
                }
                return false;
            }
            // The line is marked as weighed before the read starts, and the mark stays even if no
            // read is started.
            saleflow.IsWeight = true;
            try
            {
                //重量为空，自动取得重量
                if (!worker.IsBusy && miscontince)
                {
                    if (((_frmMain.InputText ?? "").Trim().Length == 0))
                    {
                        // firstTime records when this read started.
                        firstTime = DateTime.Now;
                        //开始自动获取称重数据
                        worker.RunWorkerAsync();
                    }
                }
                return false;
            }
            catch (TimeoutException te)
            {
                if (isShowMsg)
                {
                    _frmMain.ShowMessage("重量获取异常！信息：" + te.Message);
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
    }
}
