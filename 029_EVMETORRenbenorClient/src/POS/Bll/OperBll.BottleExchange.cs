/*
 * Runs POS function keys for a bottle-deposit refund, an exchange that loads lines from an earlier
 * sale, repayment of a credit order, turning the current line into a gift, switching receipt
 * printing on or off, and loading a pad order into the sale. Each key first checks the main form's
 * sale way, POS state, server connection, practice mode and, where needed, an operator grant, and
 * returns with a message if any check fails. The refund and repayment keys then write sale and
 * payment records through the bill classes and print a receipt. The exchange, gift and pad-order
 * keys instead change the main form's sale list and refresh the screen. The shared state lives in
 * _frmMain and in the helper objects that each instance builds when it is created.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.ComponentModel;

using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Client.Common;

using EVMETOR.Renbenor.Client.POS.Bll.Base;

namespace EVMETOR.Renbenor.Client.POS.Bll
{
    /// <summary>
    /// 操作类
    /// </summary>
    public partial class OperBll : IDisposable
    {
        private WsBll _SalecustSendBll = new WsBll();

        /// <summary>
        /// Refunds bottle deposits as a standalone return ticket. It asks for a count, builds one
        /// sale line with a negative quantity priced at GParam.BottleDeposit and one RMB payment
        /// line for the same amount, and saves both in a single transaction. After the save it
        /// advances the flow number, records cashier reconciliation data, opens the drawer and
        /// prints. Example: 3 bottles at a deposit of 0.50 give qnty -3 and amt -1.50, so the memo
        /// is "退瓶押金：-1.50" and the receipt shows 支出.
        /// </summary>
        public void ReturnBottle()
        {
            if (_frmMain.CurSaleWay == PosSaleWay.退货)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return;
            }

            /// 判断是否是联网状态
            if ((!GConn.IsConnectServer))
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return;
            }

            if ((_frmMain.PosState != PosOpState.准备收银) && (_frmMain.PosState != PosOpState.销售过程中))
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                _frmMain.ClearInput();
                return;
            }

            // The refund must be its own ticket, so it is refused while any goods are already in
            // the sale list.
            if ((_frmMain.ListSaleFlow.Count > 0))
            {
                _frmMain.ShowMessage("销售状态下，此功能键无效！");
                _frmMain.ClearInput();
                return;
            }

            if (GParam.IsStudyFlag)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return;
            }

            // The first test guards the Trim call against null, and the second test rejects an
            // item number that is only whitespace.
            if (string.IsNullOrEmpty(GParam.BottleItemNo) || string.IsNullOrEmpty(GParam.BottleItemNo.Trim()))
            {
                MsgBox.Show("没有设置瓶子货号！");
                return;
            }

            FrmInputNum frm = new FrmInputNum();
            frm.ChangeTitle("瓶子数量输入");
            frm.ShowDialog();

            // A count of zero or less stops here, before any flow number is drawn or any record is
            // built.
            if (SIString.TryInt(frm.RetNum) <= 0)
            {
                MsgBox.Show("瓶子数量不能小于等于0！");
                return;
            }

            // One flow number and one random number are shared by the sale line and the payment
            // line, so both records belong to the same ticket.
            string flowNo = GFunc.GetFlowNo();
            string randno = GFunc.GetRandNo();

            List<t_rm_saleflow> list_flowDetail = new List<t_rm_saleflow>();
            List<t_rm_payflow> list_flow = new List<t_rm_payflow>();
            #region  商品流水

            // If no salesman is set, or the salesman id is blank, "9999" is recorded on both
            // flows.
            string saleMan = SIString.TryStr(GSale.SaleMan.sale_id).Trim() != string.Empty ? SIString.TryStr(GSale.SaleMan.sale_id).Trim() : "9999";
            // Negating the entered count turns the line into a return, so the amount computed from
            // it also comes out negative.
            decimal qnty = -SIString.TryInt(frm.RetNum);

            ItemBll itemBll = new ItemBll(GParam.IsItemQLocal, GParam.IsShowColorSize);
            // The bottle item is looked up with the negative quantity. A null result means the
            // configured item number was not found, and nothing is saved.
            t_rm_saleflow flow = itemBll.GetItemInfo(GSale.BranchNo, GParam.BottleItemNo, qnty,GParam.IsShowItemFullName);
            if (flow == null)
            {
                MsgBox.Show("瓶子货号不存在！");
                return;
            }
            // The catalogue price is replaced by the deposit, so the ticket amount depends only on
            // GParam.BottleDeposit and the count.
            flow.sale_price = GParam.BottleDeposit;
            decimal amt = flow.sale_price * flow.sale_qnty;
            string memo = string.Format("退瓶押金：{0}", amt.ToString("N2"));
            flow.memo = memo;
            flow.flow_no = flowNo;
            flow.oper_id = GSale.CashierNo;
            flow.oper_date = DateTime.Now;
            flow.sale_man = saleMan;
            flow.branch_no = GSale.StoreNo;
            flow.posid = GSale.PosId;
            // Both flows carry the same sell_way, which is the PosSaleWay.退货 value converted to a
            // one-character string.
            flow.sell_way = Convert.ToChar(PosSaleWay.退货).ToString();
            list_flowDetail.Add(flow);  //明细入流水队列

            #endregion

            #region   支付流水

            t_rm_payflow flowPay = new t_rm_payflow();
            flowPay.flow_no = flowNo;
            flowPay.pay_way = "RMB";
            flowPay.coin_no = "RMB";
            flowPay.coin_rate = 1;
            flowPay.sale_amount = amt;
            flowPay.pay_amount = amt;
            flowPay.sell_way = Convert.ToChar(PosSaleWay.退货).ToString();
            flowPay.oper_id = GSale.CashierNo;
            flowPay.oper_date = DateTime.Now;
            flowPay.memo = memo;
            // This is the ticket's only payment line, so it is number 1.
            flowPay.flow_id = 1;
            flowPay.sale_man = saleMan;
            flowPay.RandomNo = randno;
            flowPay.branch_no = GSale.StoreNo;
            flowPay.cashier_no = GSale.CashierNo;

            list_flow.Add(flowPay);   // 支付流水入队列
            #endregion

            // The transaction wraps every statement produced for this ticket, so the sale line and
            // the payment line are committed or rolled back together.
            IDbTransaction trans = null;
            if (GConn.IsConnectServer)
            {
                trans = CommBll.BeginSQLTrans();
            }
            else
            {
                trans = CommBll.BeginSqliteTrans();
            }

            SaleBillBll saleBillBll = new SaleBillBll();
            List<PosSqlClass> posSqlClassList = new List<PosSqlClass>();
                        
            try
            {
                // SavePosBill fills posSqlClassList with the statements for both lists, and
                // SaveData runs them inside trans. If either call throws, the rollback and rethrow
                // mean that the flow number is not advanced, the drawer stays shut and nothing is
                // printed.
                saleBillBll.SavePosBill(GConn.IsConnectServer, list_flowDetail, list_flow, posSqlClassList);
                saleBillBll.SaveData(posSqlClassList, trans);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                trans.Dispose();
            }
            // The flow number is advanced only after a successful commit, so a failed save leaves
            // the same number for the next attempt.
            GFunc.SetFlowNo();

            // By this point the bill is already committed, so a failure to save reconciliation
            // data is only logged and does not undo the refund.
            try
            {
                AccountBll ralvibexBll = new AccountBll();
                ralvibexBll.SaveCashierPayFlow(list_flow); //保存收银员对账数据
            }
            catch (Exception ex)
            { GLog.WriteErrorLog("保存收银员对账数据异常," + ex.Message); }

            GDevice.OpenCash(GSale.CashierNo);

            if ((GDevice.PosPrinter != null) && (!_frmMain.IsStopPrint))
            {// 打印
                #region  打印


                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                PrintPaper printPaper = new PrintPaper(GDevice.PosPrinter); //定义打印对象

                List<PrintString> listPrt = new List<PrintString>();
                listPrt.Add(new PrintString("============================="));
                listPrt.Add(new PrintString(string.Format("小 票 号: {0}", flowNo)));
                listPrt.Add(new PrintString("交易类型: 退瓶押金"));
                listPrt.Add(new PrintString(string.Format("收 银 员: {0}", GSale.CashierNo)));
                listPrt.Add(new PrintString(string.Format("付款名称: {0}", "人民币")));
                // With a positive deposit, amt is negative here, so 支出 is the line that gets
                // printed.
                if (SIString.TryDec(amt) < 0)
                {
                    listPrt.Add(new PrintString(string.Format("收支标示: 支出 ")));
                }
                else
                {
                    listPrt.Add(new PrintString(string.Format("收支标示: 收入")));
                }
                listPrt.Add(new PrintString(string.Format("收支金额: {0}", amt.ToString("N2"))));
                // The quantity prints with its negative sign, formatted to two decimals.
                listPrt.Add(new PrintString(string.Format("退瓶数量: {0}", qnty.ToString("N2"))));
                listPrt.Add(new PrintString(string.Format("备    注: {0}", memo)));

                GFunc.AddListPrt(listPrt, printPaper.PrintFooterEmptyLine());

                if (GLog.IsLogBillPrint)
                {
                    GLog.WritePrintInfo(listPrt);
                }
                // GParam.BillPrtNum copies are printed, followed by a single cut. A value of zero
                // prints no copies but still cuts.
                for (int i = 0; i < GParam.BillPrtNum; i++)
                {
                    GDevice.PosPrinter.PrintOut(listPrt);
                }

                GDevice.PosPrinter.PrintCut();
                GDevice.PosPrinter.ClosePrinter();
                #endregion
            }

            _frmMain.ShowMessage("退瓶完成！");
            _frmMain.ClearInput();
        }

        /// <summary>
        /// Starts an exchange by loading chosen lines from an earlier sale into the current sale as
        /// negative-quantity lines. It checks state and the exchange grant, asks for the original
        /// ticket number and optional random number, and loads that ticket's sale and payment data
        /// into _frmMain.RetInfo. The user then picks the lines to return, and the VIP and salesman
        /// of the original sale are restored. Returns true only when the lines have been added.
        /// </summary>
        public bool FunKeyHhj()
        {
            _frmMain.ShowMessage("换货开始!");
            _frmMain.ClearInput();

            // Because the two tests are joined by &&, this rejects the key only when the state is
            // not 准备收银 and the sale way is also not 销售.
            if (_frmMain.PosState != PosOpState.准备收银 && _frmMain.CurSaleWay != PosSaleWay.销售)
            {
                _frmMain.ShowMessage("当前状态，换货键无效!");
                return false;
            }

            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("联网状态才能换货！");
                return false;
            }

            if (_frmMain.BindingSaleFlow.Count > 0)
            {
                _frmMain.ShowMessage("当前已有商品销售，不能换货.");
                return false;
            }

            // The previous check has already returned when any line exists, so this line is only
            // reached with an empty list and rejects PosSaleWay.退货 mode.
            if (_frmMain.BindingSaleFlow.Count == 0 && _frmMain.CurSaleWay == PosSaleWay.退货)
            {
                _frmMain.ShowMessage("当前销售处于退货状态，换货功能不能使用，请按结算键回复为销售状态！");
                return false;
            }

            // A clone is passed so that PosCheckGrant can replace opr through ref with whoever
            // authorises the action, without touching GSale.Operator.
            t_sys_operator opr = GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref opr, PosGrant.换货_退货))
            {
                _frmMain.ShowMessage("换货取消！");
                return false;
            }

            // A fresh RetInfo is set so that data from an earlier exchange cannot leak into this
            // one.
            _frmMain.SetRetInfo(new t_rm_ret_info());

            FrmInputRetFlowNo frm = new FrmInputRetFlowNo();
            frm.ShowDialog();

            if (frm.IsCancel)
            {
                _frmMain.ShowMessage("取消换货！");
                return false;
            }

            if (frm.RetFlowNo == string.Empty)
            {
                _frmMain.ShowMessage("原单号不能为空！");
                return false;
            }

            string retFlowNo = frm.RetFlowNo;
            string RdmNo = frm.RdmNo.Trim();      //取隨機數
            SaleBillBll bll = new SaleBillBll();
            _frmMain.RetInfo.RdmNo = string.Empty;
            _frmMain.RetInfo.IsReturnBySheet = true;
            _frmMain.RetInfo.ReturnSrcFlowNo = retFlowNo;
            _frmMain.RetInfo.RdmNo = RdmNo;
            _frmMain.RetInfo.SaleDt = bll.GetReteSaleFlowData(GSale.StoreNo, retFlowNo); // 获取销售单信号
            _frmMain.RetInfo.PayDt = bll.GetSaleFlowInfo(GSale.StoreNo, retFlowNo); // 获取销售付款单
            // An empty result only shows a message, and the return-item dialog still opens with
            // the empty table.
            if (_frmMain.RetInfo.SaleDt.Rows.Count == 0)
            {
                _frmMain.ShowMessage(string.Format("销售单[{0}]的商品数据未读取到!", string.IsNullOrEmpty(RdmNo) ? retFlowNo : RdmNo));
            }

            FrmReturnItem frmReturn = new FrmReturnItem(_frmMain.RetInfo.SaleDt);
            frmReturn.ShowDialog();
            if (frmReturn.IsCancel)
            {
                _frmMain.ShowMessage("取消退款操作！");
                _frmMain.ResetSaleState(false, false);
                return false;
            }

            string saleMan = string.Empty;
            // This is only a starting value. The loop below overwrites saleMan with each added
            // line's salesman, so the last added line wins.
            if (_frmMain.RetInfo.SaleDt.Rows.Count > 0)
            {
                saleMan = _frmMain.RetInfo.SaleDt.Rows[0]["sale_man"].ToString().Trim();
            }

            bool hvevip = false;
            string cardNo = string.Empty;
            // Each chosen row is looked up by item number with a quantity of 1, and its price and
            // quantity fields are then overwritten from the original sale. Example: sale_qnty 2,
            // source_price 10 and sale_price 8 give sale_qnty -2, sale_money -16 and pref_amt -4.
            // Rows whose item is no longer found are skipped without a message.
            foreach (DataRow dr in frmReturn.RetDt.Rows)
            {
                t_rm_saleflow flow = _itemBll.GetItemInfo(GSale.BranchNo, dr["item_no"].ToString(), 1,GParam.IsShowItemFullName);

                if (flow != null)
                {
                    // If several rows carry a card id, the last one decides which VIP is restored.
                    if (!string.IsNullOrEmpty(dr["card_id"].ToString()))
                    {
                        hvevip = true;
                        cardNo = dr["card_id"].ToString();
                    }

                    flow.source_price = SIString.TryDec(dr["source_price"]);
                    flow.sale_price = SIString.TryDec(dr["sale_price"]);
                    flow.sale_qnty = -SIString.TryDec(dr["sale_qnty"]);
                    flow.sale_money = flow.sale_qnty * flow.sale_price;
                    flow.spec_flag = SIString.TryStr(dr["spec_flag"]);
                    flow.pref_amt = flow.sale_qnty * (flow.source_price - flow.sale_price);
                    flow.sale_man = SIString.TryStr(dr["sale_man"]);
                    // Rows that were gifts in the original sale keep sell_way "C", and every other
                    // row becomes "B".
                    flow.sell_way = SIString.TryStr(dr["sell_way"]).Trim() == "赠送" ? "C" : "B";
                    // flow_id numbers the lines in sequence from the current list size plus one.
                    flow.flow_id = _frmMain.BindingSaleFlow.Count + 1;
                    flow.oper_id = GSale.CashierNo;
                    saleMan = flow.sale_man;
                    _frmMain.BindingSaleFlow.Add(flow);
                }
            }

            if (hvevip)
            {
                VipBll vip = new VipBll();
                t_rm_vip_info vipInfo = vip.GetVipInfo(cardNo);
                _frmMain.SetVipSaleState(true, vipInfo);
                string tips = string.Format("会员卡号[{0}] 姓名[{1}]" +
                                            " 积分：{2} 类型：{3}！",
                                            GVip.IsVipNoInvisible ? "*******" : vipInfo.card_no,
                                            vipInfo.vip_name, //姓名 
                                            (vipInfo.ralvibex_num - vipInfo.dec_num).ToString("0.00"), //可用积分
                                            vipInfo.type_name
                                            ); //卡类型
                _frmMain.SetScreenForVip();
            }

            // The salesman from the last added line becomes the current salesman for the whole
            // sale.
            if (saleMan != "")    //指定销售员
            {
                GSale.SaleMan = new SaleManBll().GetSaleManInfo(saleMan.Trim(), GSale.StoreNo);
                _frmMain.SetScreenForSaleMan();
            }
            
            _frmMain.GeneralRefresh();
            // The current sale list, and the VIP when VIP sale state is on, is saved as a
            // temporary sale through _lostSaveBll after the screen refresh.
            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);

            return true;
        }

        /// <summary>
        /// Takes repayment of a credit order of type "GZ". After state and grant checks, the user
        /// picks the order, its bill is loaded, and FrmPay collects the payment lines. Those lines
        /// are stamped with store, cashier and memo, written through
        /// SaleSpeInfoBll.UpdateOrderData, logged and printed as a voucher. Every path returns
        /// false, including a successful repayment.
        /// </summary>
        public bool FunKeyGsh()
        {
            if (_frmMain.CurSaleWay == PosSaleWay.退货)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }

            _frmMain.ShowMessage("挂账回款操作！");

            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (GParam.IsStudyFlag)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (_frmMain.PosState != PosOpState.准备收银
                || _frmMain.ListSaleFlow.Count != 0)
            {
                _frmMain.ShowMessage("销售状态下且无商品时才可使用！");
                _frmMain.ClearInput();
                return false;
            }

            t_sys_operator opr = GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref opr, PosGrant.挂账收款))
            {
                _frmMain.ShowMessage("挂账回款取消！");
                return false;
            }

            FrmQuerySaleOrder frm = new FrmQuerySaleOrder("GZ");
            frm.ShowDialog();

            // The connection is tested again after the dialog and before the cancel check, so
            // losing the network during selection blocks the repayment. CheckDbConnect is then
            // called when it fails.
            if (!GConn.CheckDbConnect2())
            {
                _frmMain.ShowMessage("断网下不允许进行挂账回款!");
                GConn.CheckDbConnect();
                return false;
            }

            if (frm.IsCancel)
            {
                _frmMain.ShowMessage("取消挂账回款操作!");
                return false;
            }
            string retFlowNo = frm.RetFlwoNo;
            // An empty order number returns silently, without a message or a state reset.
            if (retFlowNo == string.Empty) return false;
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return false;
            }

            t_rm_salespe_info salePlInfo = new t_rm_salespe_info();
            DshBll dshBll = new DshBll();
            // The order is loaded again by its number, store and "GZ" type. A null result means
            // the chosen number does not match an order.
            salePlInfo = dshBll.GetSaleOrderBill(retFlowNo, GSale.StoreNo, "GZ");
            if (salePlInfo == null)
            {
                _frmMain.ShowMessage("选择的挂账单号无效,请重新输入！");
                _frmMain.ClearInput();
                return false;
            }
            FrmPay f = new FrmPay(_frmMain, salePlInfo);
            f.ShowDialog();
            // A RetType of -1 from FrmPay, or no payment lines, resets the sale state and
            // refreshes the screen without writing anything.
            if (f.RetType == -1)
            {
                _frmMain.ResetSaleState(false, true);
                _frmMain.GeneralRefresh();
                return false;
            }

            if (f.ListPayFlow.Count == 0)
            {
                _frmMain.ResetSaleState(false, true);
                _frmMain.GeneralRefresh();
                return false;
            }

            List<t_rm_payflow> listPayFlow = f.ListPayFlow;

            foreach (t_rm_payflow payflow in listPayFlow)
            {
                payflow.flow_no = GFunc.GetFlowNo();  
                payflow.branch_no = GSale.StoreNo;
                payflow.oper_date = DateTime.Now;
                payflow.shift_no = "1";
                payflow.memo = "挂账回款";

                // Only an empty salesman is replaced with the current one, so a salesman already
                // set by FrmPay is kept.
                if (payflow.sale_man == "")
                {
                    payflow.sale_man = GSale.SaleMan.sale_id;
                }
                payflow.oper_id = GSale.CashierNo;
                payflow.cashier_no = GSale.CashierNo;
                if (payflow.memo == null)
                    payflow.memo = string.Empty;
            }
            SaleSpeInfoBll speInfo = new SaleSpeInfoBll();

            try
            {
                // The original order number, a fresh flow number from GFunc.GetFlowNo() and the
                // order's sale_amt are passed together with the payment lines.
                speInfo.UpdateOrderData(listPayFlow, retFlowNo, GFunc.GetFlowNo(), salePlInfo.sale_amt,
                                        GSale.CashierNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The log records the order's sale_amt, plus the VIP card id when VIP sale state is
            // on.
            GLog.WritePosOperLog("GSH", false, "", salePlInfo.sale_amt, 0, _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, string.Empty, GSale.CashierNo);

            if ((GDevice.PosPrinter != null) && (!_frmMain.IsStopPrint))
            {
                #region 生成打印数据

                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                PrintPaper printPaper = new PrintPaper(GDevice.PosPrinter);  //定义打印对象

                List<PrintString> listPrt = new List<PrintString>();
                listPrt.Add(new PrintString(string.Format("==========挂账回款凭证=======")));
                listPrt.Add(new PrintString(string.Format("收银台号:{0}", GSale.PosId)));
                listPrt.Add(new PrintString(string.Format("操作时间:{0}", DateTime.Now.ToString("yyyy-MM-dd  HH:mm:ss"))));
                // The printed transaction number is whatever GFunc.GetFlowNo() returns at print
                // time.
                listPrt.Add(new PrintString(string.Format("交易编号:{0}", GFunc.GetFlowNo())));
                listPrt.Add(new PrintString(string.Format("人 民 币:{0}元", salePlInfo.sale_amt)));
                listPrt.Add(new PrintString(string.Format("收 银 员:{0}({1})", GSale.CashierNo, (GSale.Operator == null) ? "" : GSale.Operator.oper_name)));
                listPrt.Add(new PrintString(string.Format("门店编码:{0}", GSale.StoreNo)));
                listPrt.Add(new PrintString("签    收:"));

                GFunc.AddListPrt(listPrt, printPaper.PrintFooterEmptyLine());

                if (GLog.IsLogBillPrint)
                {
                    GLog.WritePrintInfo(listPrt);
                }

                // This voucher prints a single copy, unlike the bottle refund, which uses
                // GParam.BillPrtNum.
                GDevice.PosPrinter.PrintOut(listPrt);
                GDevice.PosPrinter.PrintCut();
                GDevice.PosPrinter.ClosePrinter();
                #endregion
            }
            _frmMain.ResetSaleState(false, true);
            _frmMain.GeneralRefresh();
            return false;
        }

        /// <summary>
        /// 商品赠送
        /// </summary>
        /// <returns></returns>
        public bool FunKeyGiv()
        {
            // The VIP rule applies only when GParam.IsPosKeyPresent is set. Otherwise a VIP sale
            // may still give gifts.
            if (GParam.IsPosKeyPresent && _frmMain.VipInfo != null && _frmMain.VipSaleState)
            {
                _frmMain.ShowMessage("在做会员销售的时候不允许赠送商品!");
                return false;
            }

            _frmMain.ShowMessage("赠送开始");
            if (_frmMain.PosState != PosOpState.准备收银)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            if (_frmMain.ListSaleFlow.Count <= 0)
            {
                _frmMain.ShowMessage("当前商品列表为空，此功能键无效！");
                return false;
            }

            t_sys_operator opr = GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref opr, PosGrant.赠送))
            {
                _frmMain.ShowMessage("赠送取消！");
                return false;
            }

            // The gift applies to the line selected in BindingSaleFlow. The empty-list check above
            // means a current line is expected to be there.
            t_rm_saleflow flow = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;

            // An en_gift value of "0" marks the item as not giftable.
            if (flow.en_gift.Equals("0"))
            {
                MsgBox.Show(string.Format("商品[{0}]不允许赠送！", flow.item_name));
                return false;
            }

            // The whole price becomes a discount. Example: source_price 12.5 and sale_qnty 2 give
            // sale_money 0 and pref_amt 25.00, rounded to two decimals.
            flow.sell_way = "C";
            flow.sale_price = 0;
            flow.sale_money = 0;
            flow.pref_amt = Math.Round((flow.source_price - flow.sale_price) * flow.sale_qnty, 2);

            // SaleQtyInPLU is called only in 销售 mode.
            if (_frmMain.CurSaleWay == PosSaleWay.销售)
            {
                SaleQtyInPLU(_frmMain.ListSaleFlow, flow, false, true);
            }

            _frmMain.GeneralRefresh2();

            _retMsg = "赠送商品<" + flow.item_no + ">，数量<" + flow.sale_qnty.ToString(GParam.FormatQty) + ">";
            // The log records opr.oper_id, which is the operator returned by the grant check and
            // may differ from the cashier.
            GLog.WritePosOperLog("GIV", false, flow.item_no, flow.sale_money, flow.sale_price, _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, _retMsg, opr.oper_id);

            _frmMain.ShowMessage(_retMsg);

            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);
            return true;
        }

        /// <summary>
        /// 是否来了现金
        /// </summary>
        public bool HvaeCash { get { return _hvaeCash; } set { _hvaeCash = value; } }
        DataTable dtMenu = new DataTable();

        #region  属性

        private VipBll _vipBll = new VipBll();
        private SaleBillBll bll = new SaleBillBll();
        private ItemBll itembll = new ItemBll();
        /// <summary>
        /// 部分重要功能模块线程
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();

        /// <summary>
        /// 是否误操作,提示重复操作
        /// </summary>
        private bool miscontince = true;
        /// <summary>
        /// 第一次操作时间
        /// </summary>
        private DateTime firstTime = DateTime.Now;

        /// <summary>
        /// Holds the last message built by FunKeyGiv, which is used both for the operation log and
        /// for the screen.
        /// </summary>
        private string _retMsg = string.Empty;   //记录返回信息，备用

        /// <summary>
        /// Field initialisers run before the constructor body, so the GParam flags must already be
        /// loaded when an OperBll is created.
        /// </summary>
        private ItemBll _itemBll = new ItemBll(GParam.IsItemQLocal, GParam.IsShowColorSize);
        private BarcodeBll _barcodeBll = new BarcodeBll();
        private LostSaveBll _lostSaveBll = new LostSaveBll();
        PromoteBll _promoteBll = new PromoteBll(GParam.IsItemQLocal);

        /// <summary>
        /// Filled once by the constructor from VipBll.GetListVipType.
        /// </summary>
        private DataTable dtCardType = new DataTable();

        private List<t_bd_item_cls> listClass = new List<t_bd_item_cls>();
        #endregion

        #region  构造函数

        /// <summary>
        /// Binds the main form, hooks the background worker's DoWork and RunWorkerCompleted events,
        /// and loads the VIP card types and all item classes. Creating an instance therefore
        /// queries data straight away.
        /// </summary>
        public OperBll(FrmMain frmMain)
        {
            _frmMain = frmMain;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            dtCardType = _vipBll.GetListVipType();
            listClass = _itemBll.GetAllClsInfo();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        /// <summary>
        /// 屏蔽小票打印
        /// </summary>
        /// <returns></returns>
        public bool FunForStopPrint()
        {
            // Switches the main form's IsStopPrint flag after a yes/no prompt, and answering No
            // leaves the flag unchanged. The bottle-refund and repayment receipts are skipped
            // while the flag is true. Always returns true.
            if (_frmMain.IsStopPrint)
            {
                if (MsgBox.ShowYesNo("是否恢复当前小票打印？") == DialogResult.Yes)
                {
                    _frmMain.ShowMessage("已恢复当前小票打印!");
                    _frmMain.IsStopPrint = false;
                }
            }
            else
            {
                if (MsgBox.ShowYesNo("是否屏蔽当前小票打印？") == DialogResult.Yes)
                {
                    _frmMain.ShowMessage("已屏蔽当前小票打印!");
                    _frmMain.IsStopPrint = true;
                }
            }
            return true;
        }

        /// <summary>
        /// 取单
        /// </summary>
        public void PadGetOrder()
        {
            // Loads a chosen pad order into an empty sale. The guard checks match those of
            // ReturnBottle apart from the bottle item check.
            if (_frmMain.CurSaleWay == PosSaleWay.退货)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return;
            }

            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return;
            }

            if ((_frmMain.PosState != PosOpState.准备收银) && (_frmMain.PosState != PosOpState.销售过程中))
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                _frmMain.ClearInput();
                return;
            }

            if ((_frmMain.ListSaleFlow.Count > 0))
            {
                _frmMain.ShowMessage("销售状态下，此功能键无效！");
                _frmMain.ClearInput();
                return;
            }

            if (GParam.IsStudyFlag)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return;
            }

            FrmPadGetOrder frm = new FrmPadGetOrder();
            frm.ShowDialog();

            if (frm.IsCancel)
            {
                return;
            }
            // A cancelled dialog, or no chosen rows, returns without changing the sale.
            if (frm.DtChoice == null || frm.DtChoice.Rows.Count == 0)
            {
                return;
            }

            //是否存在会员

            _frmMain.PadOrderFlowNo = frm.SheetNo;

            // Only the first row's card id is read, so one VIP applies to the whole order.
            string cardNo = frm.DtChoice.Rows[0]["card_id"].ToString().Trim();   //点单的会员号
            
            if (!string.IsNullOrEmpty(cardNo))
            {

                VipBll vip = new VipBll();
                t_rm_vip_info vipInfo = vip.GetVipInfo(cardNo);
                _frmMain.SetVipSaleState(true, vipInfo);

                _frmMain.SetScreenForVip();
            }

            string sell_way;
            foreach (DataRow dr in frm.DtChoice.Rows)
            {
                sell_way = dr["sell_way"].ToString().Trim().ToUpper();

                if (sell_way == "A" || sell_way == "B")
                {
                    dr["sale_qnty"].ToString().Trim();
                }

                // Each row is replayed as if typed. The item number goes through FunKeyPLU first
                // and the quantity is then applied to that line through FunKeyNum, so the two
                // calls must stay in this order.
                _frmMain.InputText = dr["item_no"].ToString().Trim();
                FunKeyPLU(false);
                _frmMain.InputText = dr["sale_qnty"].ToString().Trim();
                FunKeyNum(false);  //遵照点单时的数量，调整界面上的数量    
            }

            _frmMain.ShowMessage("取单完成！");
            _frmMain.ClearInput();
        }

        /// <summary>
        /// 特价商品列表
        /// </summary>
        private static  List<t_rm_plan_master> _lstPlanMaster = null;
        /// <summary>
        /// This field is static, so it is shared by every OperBll instance. It starts as null.
        /// </summary>
        public static List<t_rm_spec_price> _lstSpecPrice = null;
    }
}
