/*
 * Handles a set of cashier function keys on the point-of-sale main form: exchanges that load lines
 * from an earlier sale, base-price repricing, member lookup, system setup, repayment of credit
 * sales with a printed slip, marking a line as a gift, loading a micro-order, and switching slip
 * printing on or off. Each handler reads and changes state kept on _frmMain, such as the sale line
 * lists, return info, member state, micro-order fields and the stop-print flag. Most handlers
 * follow the same order: check the sale state and network, check the operator's grant on a clone
 * of GSale.Operator, show a modal dialog, change the lines, then call GeneralRefresh. Several also
 * push the lines to the second display with SendSellDataToVice.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 包含 收银中 部分功能(赠送等不放在SaleBll中)
    /// </summary>
    public partial class OperBll : IDisposable
    {
        #region 换货操作
        /// <summary>
        /// Starts an exchange: the cashier enters an earlier sale number and picks lines from it,
        /// and those lines are added to the current list with negated quantities. Returns true only
        /// when the picked lines have been loaded; every rejection or cancel shows a message and
        /// returns false.
        /// </summary>
        public bool FunKeyHhj()
        {
            this._frmMain.ShowMessage("换货开始!");
            this._frmMain.ClearInput();
            // Rejects only when both the operation state and the sale way differ from Sale; if
            // either one is Sale, the method continues.
            if (this._frmMain.PosState != EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.Sale &&
                 this._frmMain.CurSaleWay != EVMETOR.Renbenor.Model.Pos.Enums.PosSaleWay.Sale)
            {
                this._frmMain.ShowMessage("当前状态，换货键无效!");
                return false;
            }
            if (!GConn.IsConnectServer)
            {
                this._frmMain.ShowMessage("“换货”功能必须在联网状态才能使用！");
                return false;
            }
            // Exchange needs an empty list, so the returned lines become the only lines and their
            // flow_id values start at 1.
            if (this._frmMain.BindingSaleFlow.Count > 0)
            {
                this._frmMain.ShowMessage("当前已有商品销售，不能换货.");
                return false;
            }
            // Reached only with an empty list, so this blocks exchange while the sale way is
            // Return.
            if (this._frmMain.BindingSaleFlow.Count == 0 && this._frmMain.CurSaleWay == PosSaleWay.Return)
            {
                this._frmMain.ShowMessage("当前销售处于退货状态，换货功能不能使用，请按结算键回复为销售状态！");
                return false;
            }
            // The grant check works on a clone, passed by ref, so the logged-in operator object is
            // not changed by it.
            t_sys_operator curOper = GSale.Operator.Clone() as t_sys_operator;
            if (GFunc.PosCheckGrant(ref curOper, PosGrant.HHJ) == false)
            {
                this._frmMain.ShowMessage("换货取消！");
                return false;
            }
            // Clears return info before the dialog so that values from an earlier return or
            // exchange are not carried over.
            this._frmMain.SetRetInfo(new t_rm_ret_info());
            FrmInputRetFlowNo frm = new FrmInputRetFlowNo("H");
            frm.ShowDialog();
            if (frm.IsCancel)
            {
                this._frmMain.ShowMessage("取消换货！");
                return false;
            }
            if (frm.RetFlowNo == string.Empty)
            {
                this._frmMain.ShowMessage("原单号不能为空！");
                return false;
            }
            string saleflowno = frm.RetFlowNo;
            SaleBillBll _saleBillBll = new SaleBillBll();
            this._frmMain.RetInfo.IsReturnBySheet = true;
            this._frmMain.RetInfo.ReturnSrcFlowNo = saleflowno;//设置退货信息，单号
            // Both the sale lines and the payment rows of the original sale are read from the
            // server into RetInfo, which is why a connection is required.
            this._frmMain.RetInfo.SaleDt = _saleBillBll.GetReteSaleFlowData(GSale.StoreNo, saleflowno);
            this._frmMain.RetInfo.PayDt = _saleBillBll.GetSaleFlowInfo(GSale.StoreNo, saleflowno, false);
            // Only a message is shown here; the flow still goes on to the item dialog, with an
            // empty table.
            if (this._frmMain.RetInfo.SaleDt.Rows.Count == 0)
            {
                this._frmMain.ShowMessage(string.Format("销售单[{0}]的商品数据未读取到!", saleflowno));
            }
            FrmReturnItem saleitem = new FrmReturnItem(this._frmMain.RetInfo.SaleDt);
            saleitem.ShowDialog();
            if (saleitem.IsCancel)
            {
                this._frmMain.ShowMessage("取消退款操作！");
                // Only the source number is cleared on cancel; SaleDt, PayDt and IsReturnBySheet
                // stay set on RetInfo.
                this._frmMain.RetInfo.ReturnSrcFlowNo = "";//设置退货信息，单号
                return false;
            }
            string saleman = string.Empty;
            // Default salesperson is taken from the first line of the original sale; the loop
            // below replaces it with each added line's value.
            if (this._frmMain.RetInfo.SaleDt.Rows.Count > 0)
            {
                saleman = SIString.TryStr(this._frmMain.RetInfo.SaleDt.Rows[0]["sale_man"]).Trim();
            }
            bool IsExistsVip = false;//后面是否有数据是会员卡？若有 则调出会员数据。
            string tmpVipNo = string.Empty;
            // Each row picked in the dialog becomes a sale line with negated quantity, money and
            // discount. Example: qty 2, sale price 8, source price 10 gives sale_qnty -2,
            // sale_money -16 and pref_amt -2 × (10 − 8) = -4.
            foreach (System.Data.DataRow dr in saleitem.RetDt.Rows)
            {
                t_rm_saleflow flow = _itemBll.GetItemInfo(GSale.StoreNo, SIString.TryStr(dr["item_no"]), 1, GParam.IsShowItemFullName, GParam.ItemDisplayUnit);
                // Rows whose item can no longer be found are skipped with no message.
                if (flow != null)
                {
                    if (!string.IsNullOrEmpty(SIString.TryStr(dr["card_id"])))
                    {
                        // When several rows carry a card, the last non-empty card_id is the one
                        // whose member is loaded.
                        IsExistsVip = true;
                        tmpVipNo = SIString.TryStr(dr["card_id"]);
                    }
                    flow.source_price = SIString.TryDec(dr["source_price"]);
                    flow.sale_price = SIString.TryDec(dr["sale_price"]);
                    flow.sale_qnty = -SIString.TryDec(dr["sale_qnty"]);
                    flow.sale_money = flow.sale_qnty * flow.sale_price;
                    flow.spec_flag = SIString.TryStr(dr["spec_flag"]);
                    flow.pref_amt = flow.sale_qnty * (flow.source_price - flow.sale_price);
                    flow.sale_man = SIString.TryStr(dr["sale_man"]);
                    flow.sale_rate = SIString.TryDec(dr["sale_rate"]);
                    flow.sale_duty_rate = SIString.TryDec(dr["sale_duty_rate"]);
                    flow.sell_way = "B";
                    // flow_id follows the list count, so the lines are numbered 1, 2, 3 in the
                    // order they are added.
                    flow.flow_id = this._frmMain.BindingSaleFlow.Count + 1;
                    flow.oper_id = GSale.CashierNo;
                    saleman = flow.sale_man;
                    flow.plan_no = SIString.TryStr(dr["plan_no"]);
                    flow.card_id = SIString.TryStr(dr["card_id"]);
                    flow.card_no = SIString.TryStr(dr["card_no"]);
                    this._frmMain.BindingSaleFlow.Add(flow);
                }
            }

            // Member state is set only when the card is found; if the lookup returns null, the
            // lines keep their card fields but no member is shown.
            if (IsExistsVip)//有会员卡
            {
                VipBll _bll = new VipBll();
                t_rm_vip_info vipInfo = _bll.GetVipInfo(tmpVipNo);
                if (vipInfo != null)
                {
                    this._frmMain.SetVipSaleState(true, vipInfo);
                    // Points shown are ralvibex_num minus dec_num, and 0 when the result is null;
                    // the card number is replaced with asterisks when GVip.IsVipNoInvisible is
                    // set.
                    string strVip = string.Format("会员卡号[{0}] 姓名[{1}] 积分：{2} 类型：{3}！", GVip.IsVipNoInvisible ? "*******" : vipInfo.card_no, vipInfo.vip_name, ((vipInfo.ralvibex_num - vipInfo.dec_num) ?? 0).ToString("0.00"), vipInfo.type_name);
                    this._frmMain.ShowMessage(strVip);
                    this._frmMain.SetScreenForVip();
                }
            }
            // The salesperson from the last added line, or from the first original line if none
            // was added, becomes the current GSale.SaleMan.
            if (saleman != "")//销售员
            {
                GSale.SaleMan = new SaleManBll().GetSaleManInfo(saleman.Trim(), GSale.StoreNo);
                _frmMain.SetScreenForSaleMan();
            }
            this._frmMain.GeneralRefresh();
            _frmMain.SendSellDataToVice();
            return true;
        }
        #endregion
        #region 基准价
        /// <summary>
        /// 基准价
        /// </summary>
        /// <returns></returns>
        public bool FunKeyBasePrice()
        {

            // Reprices every line except gifts (sell_way "C") to the branch base price. Example:
            // qty 3, source price 10, base price 9 gives sale_money 27 and pref_amt 3. Lines with
            // no branch price row are left unchanged. No state or grant check is made, and the
            // method always returns true.
            foreach (EVMETOR.FOOD.Base.t_rm_saleflow flow in this._frmMain.ListSaleFlow)
            {
                if (flow.sell_way != "C")//排除赠送的商品
                {
                    System.Data.DataTable dtBaseprice = itembll.GetBranchPrice(GSale.BranchNo, flow.item_no.Trim());
                    if (dtBaseprice.Rows.Count > 0)
                    {
                        System.Data.DataRow row = dtBaseprice.Rows[0];
                        flow.sale_price = SIString.TryDec(row["base_price"]);
                        flow.sale_money = flow.sale_price * flow.sale_qnty;//商品销售金额
                        flow.pref_amt = flow.sale_qnty * (flow.source_price - flow.sale_price);//商品优惠金额
                        // Any promotion plan is dropped and the line is flagged "BP" so it shows
                        // as base-priced.
                        flow.plan_no = "";
                        flow.spec_flag = "BP";
                    }
                }
            }
            this._frmMain.GeneralRefresh();
            return true;
        }
        #endregion
        #region 会员信息查询
        public bool QureyForVip()
        {
            // Opens the member query dialog only after the HYCX grant check passes.
            t_sys_operator curOper = GSale.Operator.Clone() as t_sys_operator;
            if (GFunc.PosCheckGrant(ref curOper, PosGrant.HYCX) == false)
            {
                this._frmMain.ShowMessage("会员查询取消！");
                return false;
            }
            Client.Modules.FrmQueryVip vip = new EVMETOR.FOOD.Client.Modules.FrmQueryVip();
            vip.ShowDialog();
            return true;
        }
        #endregion
        #region 系统设置
        public bool FunForSysSetup()
        {
            // Opens the system setup dialog only after the XTSZ grant check passes.
            t_sys_operator curOper = GSale.Operator.Clone() as t_sys_operator;
            if (GFunc.PosCheckGrant(ref curOper, PosGrant.XTSZ) == false)
            {
                this._frmMain.ShowMessage("系统设置取消！");
                return false;
            }
            FrmSetup fs = new FrmSetup();
            fs.ShowDialog();
            return true;
        }
        #endregion
        #region 挂账回款
        /// <summary>
        /// 挂账回款
        /// </summary>
        /// <returns></returns>
        public bool FunKeyGsh()
        {
            // Checks run in this order: return state, network, practice mode, sale state with an
            // empty list, then the GZHK grant. Each failure shows a message and returns false.
            if (this._frmMain.CurSaleWay == PosSaleWay.Return)
            {
                this._frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }
            this._frmMain.ShowMessage("挂账回款操作！");
            if (!GConn.IsConnectServer)
            {
                this._frmMain.ShowMessage("“挂账回款”功能必须在联网状态才能使用！");
                this._frmMain.ClearInput();
                return false;
            }
            if (GParam.IsStudyFlag)
            {
                this._frmMain.ShowMessage("练习模式下该功能不能使用！");
                this._frmMain.ClearInput();
                return false;
            }
            if (this._frmMain.PosState != PosOpState.Sale || this._frmMain.ListSaleFlow.Count != 0)
            {
                this._frmMain.ShowMessage("销售状态下且无商品时才可使用！");
                this._frmMain.ClearInput();
                return false;
            }
            t_sys_operator curOper = GSale.Operator.Clone() as t_sys_operator;
            if (GFunc.PosCheckGrant(ref curOper, PosGrant.GZHK) == false)
            {
                this._frmMain.ShowMessage("挂账回款取消！");
                return false;
            }
           
            FrmQuerySaleOrder frm = new FrmQuerySaleOrder("GZ");
            frm.ShowDialog();
            if (frm.IsCancel)
            {
                this._frmMain.ShowMessage("取消挂账回款操作!");
                return false;
            }
            // An empty number from a dialog that was not cancelled ends the method silently, with
            // no message.
            string saleflowno = frm.RetFlwoNo;
            if (saleflowno == string.Empty)
            {
                return false;
            }
            t_rm_salespe_info saleorder = new t_rm_salespe_info();
            DshBll dshBll = new DshBll();
            // The credit sale is loaded by number with type "GZ"; null means the number did not
            // match a credit bill.
            saleorder = dshBll.GetSaleOrderBill(saleflowno, GSale.StoreNo, "GZ");
            if (saleorder == null)
            {
                this._frmMain.ShowMessage("选择的挂账单号无效,请重新输入！");
                this._frmMain.ClearInput();
                return false;
            }
            FrmPay _frmpay = new FrmPay(_frmMain, saleorder);
            _frmpay.ShowDialog();
            // Payment was abandoned (RetType -1) or no payment lines were entered; the sale state
            // is reset and nothing is settled.
            if (_frmpay.RetType == -1)
            {
                this._frmMain.ResetSaleState(false, true);
                this._frmMain.GeneralRefresh();
                return false;
            }
            if (_frmpay.ListPayFlow.Count == 0)
            {
                this._frmMain.ResetSaleState(false, true);
                this._frmMain.GeneralRefresh();
                return false;
            }
            List<t_rm_payflow> payflowlist = _frmpay.ListPayFlow;
            foreach (t_rm_payflow pay in payflowlist)
            {
                // Each payment line gets its own flow number. The settlement call requests a further
                // number, which the printed slip shows.
                pay.flow_no = GFunc.GetFlowNo();
                pay.branch_no = GSale.StoreNo;
                pay.oper_date = DateTime.Now;
                pay.shift_no = "1";
                pay.memo = "挂账回款";
                if (pay.sale_man == "")
                {
                    // Payment lines with no salesperson take the current GSale.SaleMan's id.
                    pay.sale_man = GSale.SaleMan.sale_id;
                }
                pay.oper_id = GSale.CashierNo;
                pay.cashier_no = GSale.CashierNo;
                if (pay.memo == null)
                {
                    pay.memo = string.Empty;
                }
            }
            SaleSpeInfoBll dshSaleOrderBll = new SaleSpeInfoBll();
            // settleFlowNo is shared by the update call and the slip's transaction number, so both
            // show the same value.
            string settleFlowNo = GFunc.GetFlowNo();
            try
            {//回款事务处理，主要是更新订货金额
                // Exceptions from the update are thrown on to the caller, so a failed settlement
                // skips printing and the state reset below.
                dshSaleOrderBll.UpdateOrderData(payflowlist, saleflowno, settleFlowNo, saleorder.sale_amt, GSale.CashierNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
            // Printing is skipped while the stop-print flag set by FunForStopPrint is on.
            if (!_frmMain.IsStopPrint)
            {
                // The scale API's PC printer is used when it is enabled and available; otherwise
                // the POS printer is used if one exists. If neither is available, no slip is
                // printed.
                if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null && GDevice.EvmetorBalanceFactory.IsPCPrinter)
                {
                    List<Balance.EVMETORPrintString> PrintResult = new List<EVMETOR.Balance.EVMETORPrintString>();
                    PrintResult.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("==========挂账回款凭证=======")));
                    PrintResult.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("收银台号:{0}", GSale.PosId)));
                    PrintResult.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("操作时间:{0}", DateTime.Now.ToString("yyyy-MM-dd  HH:mm:ss"))));
                    PrintResult.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("交易编号:{0}", settleFlowNo)));
                    PrintResult.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("人 民 币:{0}元", saleorder.sale_amt)));
                    PrintResult.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("收 银 员:{0}({1})", GSale.CashierNo, GSale.Operator == null ? "" : GSale.Operator.oper_name)));
                    PrintResult.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("门店编码:{0}", GSale.StoreNo)));
                    //输出空行      
                    PrintResult.Add(new EVMETOR.Balance.EVMETORPrintString("签    收:"));
                    // On the scale path, blank footer lines are added as a fixed count from
                    // PrintInfo.FootEmptyLine; the POS path gets them from PrintPaper.
                    for (int i = 0; i < EVMETOR.FOOD.Device.PrintInfo.FootEmptyLine; i++)
                    {
                        PrintResult.Add(new EVMETOR.Balance.EVMETORPrintString("\r\n"));
                    }
                    GDevice.EvmetorBalanceFactory.Print(PrintResult);
                }
                else if (GDevice.PosPrinter != null)
                {
                    // The POS printer is opened for each slip and closed after the cut, so the
                    // calls must stay in the order open, print, cut, close.
                    GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                    EVMETOR.FOOD.Device.PrintPaper printpaper = new EVMETOR.FOOD.Device.PrintPaper(GDevice.PosPrinter);
                    List<EVMETOR.FOOD.Device.PrintString> PrintResult = new List<EVMETOR.FOOD.Device.PrintString>();
                    PrintResult.Add(new EVMETOR.FOOD.Device.PrintString(string.Format("==========挂账回款凭证=======")));
                    PrintResult.Add(new EVMETOR.FOOD.Device.PrintString(string.Format("收银台号:{0}", GSale.PosId)));
                    PrintResult.Add(new EVMETOR.FOOD.Device.PrintString(string.Format("操作时间:{0}", DateTime.Now.ToString("yyyy-MM-dd  HH:mm:ss"))));
                    PrintResult.Add(new EVMETOR.FOOD.Device.PrintString(string.Format("交易编号:{0}", settleFlowNo)));
                    PrintResult.Add(new EVMETOR.FOOD.Device.PrintString(string.Format("人 民 币:{0}元", saleorder.sale_amt)));
                    PrintResult.Add(new EVMETOR.FOOD.Device.PrintString(string.Format("收 银 员:{0}({1})", GSale.CashierNo, GSale.Operator == null ? "" : GSale.Operator.oper_name)));
                    PrintResult.Add(new EVMETOR.FOOD.Device.PrintString(string.Format("门店编码:{0}", GSale.StoreNo)));
                    //输出空行      
                    PrintResult.Add(new EVMETOR.FOOD.Device.PrintString("签    收:"));
                    GFunc.AddListPrt(PrintResult, printpaper.PrintFooterEmptyLine());
                    // Printed content is logged only on the POS printer path, and only when bill
                    // print logging is on.
                    if (GLog.IsLogBillPrint)
                    {
                        GLog.WritePrintInfo(PrintResult);
                    }
                    GDevice.PosPrinter.PrintOut(PrintResult);
                    GDevice.PosPrinter.PrintCut();
                    GDevice.PosPrinter.ClosePrinter();
                }
            }
            // Every path of this method returns false, including this one after a completed
            // settlement.
            this._frmMain.ResetSaleState(false, true);
            this._frmMain.GeneralRefresh();
            return false;
        }
        #endregion
       
        #region 赠送开始
        /// <summary>
        /// 赠送开始
        /// </summary>
        /// <returns></returns>      
        public bool FunKeyGiv()
        {
            // Turns the currently selected line into a gift. It requires Sale state, Sale way, at
            // least one line, the ZSSY grant and an item that allows gifting.
            this._frmMain.ShowMessage("赠送开始");
            if (this._frmMain.PosState != PosOpState.Sale || this._frmMain.CurSaleWay != PosSaleWay.Sale)
            {
                this._frmMain.ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            if (this._frmMain.ListSaleFlow.Count <= 0)
            {
                this._frmMain.ShowMessage("当前商品列表为空，此功能键无效！");
                return false;
            }
            t_sys_operator curOper = GSale.Operator.Clone() as t_sys_operator;
            if (GFunc.PosCheckGrant(ref curOper, PosGrant.ZSSY) == false)
            {
                this._frmMain.ShowMessage("赠送取消！");
                return false;
            }
            //更改当前选中行的列表状态
            t_rm_saleflow flow = this._frmMain.BindingSaleFlow.Current as t_rm_saleflow;
            
            // ItemGift must return exactly "1"; any other value, including an empty one, blocks
            // the gift.
            if (_itemBll.ItemGift(flow.item_no) != "1")
            {
                MsgBox.Show(string.Format("商品[{0}]不允许赠送！", flow.item_name));
                return false;
            }


            // sell_way "C" also makes FunKeyBasePrice skip this line.
            flow.sell_way = "C";
            flow.sale_price = 0;
            flow.sale_money = 0;
            // With the price at zero, the discount equals the full source value. Example: source
            // price 12.5 and qty 3 give pref_amt 37.50.
            flow.pref_amt = Math.Round((flow.source_price - flow.sale_price) * flow.sale_qnty, 2);
            this._frmMain.GeneralRefresh();
            _frmMain.SendSellDataToVice();
            this._retMsg = "赠送商品<" + flow.item_no + ">，数量<" + flow.sale_qnty.ToString(GParam.FormatQty) + ">";
            // The log records the operator returned by the grant check, who may differ from the
            // logged-in cashier, and the card_id only when member sale is active. Money and price
            // are logged after being set to 0.
            GLog.WritePosOperLog("GIV", false, flow.item_no, flow.sale_money, flow.sale_price, this._frmMain.VipSaleState ? this._frmMain.VipInfo.card_id : string.Empty, string.Empty, this._retMsg, curOper.oper_id);
            this._frmMain.ShowMessage(this._retMsg);
            // Saves the current lines to temporary storage after the change.
            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow);
            return true;
        }
        #endregion

        #region 微订单
        /// <summary>
        /// 微订单
        /// </summary>
        /// <returns></returns>
        public bool FunKeyWdd()
        {
            // Loads a micro-order's lines into the empty sale list, sets the member and the
            // order's customer fields, and decides whether the order is already paid.
            if (GParam.IsStudyFlag)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("练习模式下该功能不能使用！");
                return false;
            }
            this._frmMain.ShowMessage("微订单操作！");
            if (!GConn.IsConnectServer)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("断网情况下，不能查询微订单!");
                return false;
            }
            if (_frmMain.CurSaleWay == PosSaleWay.Return)
            {
                this._frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }
            if (_frmMain.CurSaleWay == PosSaleWay.Sale && _frmMain.ListSaleFlow.Count > 0)
            {
                this._frmMain.ShowMessage("商品列表存在商品，请删除商品后再使用微订单!");
                return false;
            }
            FrmWdd frm = new FrmWdd();
            frm.ShowDialog();
            if (frm.IsCancel)
            {
                this._frmMain.ShowMessage("取消微订单操作！");
                return false;
            }
            string saleflowno = frm.SheetNo;
            // The previous sheet number is kept so it can be restored if loading the lines fails.
            string prevWddSheetNo = _frmMain.WddSheetNo;
            _frmMain.WddSheetNo = saleflowno;
            t_rm_vip_info vipInfo = null;
            if (!String.IsNullOrEmpty(frm.card_id))
            {
                GLog.WriteWeiShopLog(true, "带出会员：" + frm.card_id);
                vipInfo = _vipBll.GetVipInfo(frm.card_id);
                if (vipInfo != null)
                {
                    _frmMain.SetVipSaleState(true, vipInfo);
                    _frmMain.SetScreenForVip();
                }
            }
            else
            {
                _frmMain.SetVipSaleState(false, new t_rm_vip_info());
                _frmMain.SetScreenForVip();
            }
            decimal sheetAmount = 0;
            WddBll _wddBll = new WddBll();
            System.Data.DataTable dt = _wddBll.GetWddSaleRow(AppInfo.BranchNo, saleflowno);
            // startCount marks where this order's lines begin, so a failure removes only the lines
            // added here.
            int startCount = _frmMain.ListSaleFlow.Count;

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    // The server's real_qty and price replace the item defaults; sheetAmount sums
                    // price × qty over all lines.
                    t_rm_saleflow flow = _itemBll.GetItemInfo(GSale.StoreNo, SIString.TryStr(row["item_no"]), SIString.TryDec(row["real_qty"]), GParam.IsShowItemFullName, GParam.ItemDisplayUnit);
                    if (flow != null)
                    {
                        flow.sale_qnty = SIString.TryDec(row["real_qty"]);
                        flow.sale_price = SIString.TryDec(row["price"]);
                        flow.sale_money = SIString.TryDec(row["price"]) * flow.sale_qnty;
                        sheetAmount += flow.sale_money;


                        flow.wxddSheetNo = saleflowno;
                        //如果有会员，则带出会员
                        if (vipInfo != null)
                        {
                            flow.card_id = vipInfo.card_id;
                            flow.card_no = vipInfo.card_no;
                        }
                        _frmMain.ListSaleFlow.Add(flow);
                    }
                    else
                    {
                        this._frmMain.ShowMessage("订单商品[" + SIString.TryStr(row["item_no"]) + "]不存在，调出订单失败！");
                        // One missing item cancels the whole order. Example: with startCount 0,
                        // two lines added and a third missing, both lines are removed and
                        // WddSheetNo goes back to its previous value.
                        while (_frmMain.ListSaleFlow.Count > startCount)
                        {
                            _frmMain.ListSaleFlow.RemoveAt(_frmMain.ListSaleFlow.Count - 1);
                        }
                        _frmMain.WddSheetNo = prevWddSheetNo;
                        return false;
                    }
                }
                // The sheet number is added to the list at most once, even when the same order is
                // loaded again.
                if (!_frmMain.wxddSheetNoList.Contains(saleflowno))
                {
                    _frmMain.wxddSheetNoList.Add(saleflowno);
                }
            }
            // Reached also when the order has no rows; the customer fields are still set and
            // WddAmt is 0.
            _frmMain.WddCusName = frm.WddCusName;
            _frmMain.WddCusTel = frm.WddCusTel;
            _frmMain.WddCusAddr = frm.WddCusAddr;
            _frmMain.WddSheetNo = frm.SheetNo;
            _frmMain.WddAmt = sheetAmount;
            _frmMain.WddMemo = frm.WddMemo;

            // Payment way defaults to "WXZ". Only ver "2" orders read the payment status and type
            // from the dialog; other orders are checked online, and only when all five pay
            // settings are present.
            bool weishopOrderPayed = false;
            string payway = "WXZ";//默认值
            
            if (!string.IsNullOrEmpty(frm.ver) && frm.ver == "2")
            {
                GLog.WriteWeiShopLog(true, "新微商店");
                if (!string.IsNullOrEmpty(frm.paystatus) && frm.paystatus == "1")
                {
                    GLog.WriteWeiShopLog(true, "新微商店，已付款");
                    weishopOrderPayed = true;
                }

                if (!string.IsNullOrEmpty(frm.pay_type) && frm.pay_type == "1")
                {
                    // pay_type "1" on a ver "2" order switches the payment way to "SAV".
                    payway = "SAV";
                }
                
            }
            else
            {
                GLog.WriteWeiShopLog(true, "判断是否查询已付款");
                if (!string.IsNullOrEmpty(EVMETOR.FOOD.Common.GPAR2.wx_pay_url) && !string.IsNullOrEmpty(EVMETOR.FOOD.Common.GPAR2.wx_pay_appid) && !string.IsNullOrEmpty(EVMETOR.FOOD.Common.GPAR2.wx_pay_appsecret)
                && !string.IsNullOrEmpty(EVMETOR.FOOD.Common.GPAR2.wx_pay_parentid) && !string.IsNullOrEmpty(EVMETOR.FOOD.Common.GPAR2.wx_pay_partnerkey))//查询已付款
                {
                    GLog.WriteWeiShopLog(true, "准备查询已付款");
                    weishopOrderPayed = WxOrderIsPay(frm.WxShopID, frm.WxOpenID, frm.SheetNo);

                }
            }
            _frmMain.WddPayWay = payway;//支付方式
            //判断微商城订单是否已经付款
            if (weishopOrderPayed)
            {
                 _frmMain.SendSellDataToVice();
                 // The "already paid" box is shown only for orders other than ver "2"; the
                 // delivery notice is shown in both branches whenever there is an address.
                 if (string.IsNullOrEmpty(frm.ver) || frm.ver != "2")//新微商城不在客显提示
                 {
                     EVMETOR.Renbenor.Common.MsgBox.Show("此微订单已支付！");
                 }
                if (!string.IsNullOrEmpty(_frmMain.WddCusAddr))
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show("此微订单需要外送！");
                }
                // PaiedByWx is set only here, when the order was found paid.
                _frmMain.PaiedByWx = true;

            }
            else
            {
                _frmMain.SendSellDataToVice();

                if (!string.IsNullOrEmpty(_frmMain.WddCusAddr))
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show("此微订单需要外送！");
                }
            }
            
            _frmMain.GeneralRefresh();

            _frmMain.ShowMessage("调出微订单成功");
            return true;
        }

        /// <summary>
        /// Asks the pay service by GET whether an order was paid. Returns true only when the JSON
        /// reply has Data.trade_state equal to "0".
        /// </summary>
        public bool WxOrderIsPay(string shopId, string openId, string orderNo )
        {
            bool payed = false;
            try
            {
                // Shop, branch, open id and order number are put into the query string as they
                // are.
                string url = string.Format("{0}?operation=getpaylog&shopid={1}&branchno={2}&openid={3}&orderno={4}", EVMETOR.FOOD.Common.GPAR2.wx_pay_url, shopId, GSale.BranchNo, openId, orderNo);

                GLog.WriteWeiShopLog(true, url);
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

                // HttpWebRequest.Timeout is in milliseconds, so the request waits at most 6
                // seconds.
                request.Timeout = 6000;
                request.ContentType = "application/json; charset=utf-8";
                request.Method = "GET";


                string result;
                using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
                using (System.IO.Stream ResponseStream = response.GetResponseStream())
                using (System.IO.StreamReader reader = new System.IO.StreamReader(ResponseStream, System.Text.Encoding.UTF8))
                {
                    //在这里对接收到的页面内容进行处理
                    result = reader.ReadToEnd();
                }
                ReturnData rData = Newtonsoft.Json.JsonConvert.DeserializeObject<ReturnData>(result);
                // A null reply, missing Data, or any trade_state other than "0" leaves the result
                // false.
                if (rData != null && rData.Data != null && !string.IsNullOrEmpty(rData.Data.trade_state) && rData.Data.trade_state == "0")
                {
                    payed = true;
                }

                if (!string.IsNullOrEmpty(result))
                {
                    GLog.WriteWeiShopLog(true, result);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including timeout, HTTP error or bad JSON, is logged and reported
                // as not paid.
                GLog.WriteErrorLog("获取微信订单是否付款时出错：" + ex.Message);
            }
            return payed;
        }
        
        #endregion

        #region 临时停止打印 Fun+N
        /// <summary>
        /// Switches the stop-print flag after a yes/no prompt. Answering No leaves the flag
        /// unchanged, and the method always returns true.
        /// </summary>
        public bool FunForStopPrint()
        {
            if (this._frmMain.IsStopPrint)
            {
                if (MsgBox.ShowYesNo("是否恢复当前小票打印？") == DialogResult.Yes)
                {
                    this._frmMain.ShowMessage("已恢复当前小票打印!");
                    this._frmMain.IsStopPrint = false;
                }
            }
            else
            {
                if (MsgBox.ShowYesNo("是否屏蔽当前小票打印？") == DialogResult.Yes)
                {
                    this._frmMain.ShowMessage("已屏蔽当前小票打印!");
                    this._frmMain.IsStopPrint = true;
                }
            }

            return true;
        }
        #endregion
    }
}
