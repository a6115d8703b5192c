/*
 * Applies promotion plans to the current sale lines and handles two counter functions for the main
 * POS form held in _frmMain. FullAmtTOT first runs group plans one plan number at a time, then
 * loads whole-order plans, lets the cashier pick from them in a dialog, applies each chosen plan
 * and totals gift vouchers in the static dicGift. The public SaleQtyInPLU and KZSaleQtyInPLU only
 * choose a card type and pass it to the private overload, which resets line prices, fills
 * _lstPlanMaster and runs the item rules for each distinct item. FunKeyDjf checks state, reads a
 * deposit sheet, saves negated refund payments and prints a slip, while WSong checks state and
 * then hands off to GetWsData or SaveWsData.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Promote;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using System.Data;
using System.Windows.Forms;




namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 业务操作的业务类
    /// </summary>
    public partial class OperBll : IDisposable
    {
        /// <summary>
        /// 总额促销
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <returns></returns>
        public bool FullAmtTOT(List<t_rm_saleflow> listSaleFlow)
        {
            // dicGift is static, so it is reset here to keep vouchers from an earlier call out of
            // this one; it is reset again after the dialog so only plans chosen there are counted.
            OperBll.dicGift = new Dictionary<string, decimal>();
            //判断前台POS机的会员状态
            string cardType = string.Empty;
            // For a non-member sale cardType stays empty, and that empty value is what the
            // promotion queries receive.
            if (_frmMain.VipSaleState)
            {
                cardType = _frmMain.VipInfo.card_type;
            }

            //获取总额促销方案的信息
            List<string> lstPlanNo = new List<string>();
            // lstPlanNo goes in empty and the loop below walks it, so group plans run only for the
            // plan numbers this call adds to the list.
            List<t_rm_promotion_gp> promoteGpList = _promoteBll.GetPromotionOfPG(GSale.StoreNo, cardType, lstPlanNo);
            if (promoteGpList != null && promoteGpList.Count > 0)
            {
                foreach (string planNo in lstPlanNo)
                {
                    // Rows are grouped by plan number, so ExecResultOfPG is called once per plan
                    // number with all of that plan's rows together.
                    List<t_rm_promotion_gp> lst = promoteGpList.FindAll(delegate(t_rm_promotion_gp a) { return a.Plan_No == planNo; });
                    if (lst != null && lst.Count > 0)
                    {
                        PromotionHelper.ExecResultOfPG(listSaleFlow, lst);
                    }
                }
            }
            // The screen is refreshed after the group step whether or not any group plan ran, so
            // its results show before the whole-order dialog.
            _frmMain.GeneralRefresh();

            // Both this query and GetPlanMaster receive "1", while SaleQtyInPLU gives "0" to the
            // same pair. Returning false here leaves the group results above in place.
            DataTable dtPromote = _promoteBll.GetPromoteMaster(GSale.StoreNo, cardType, "1", false);

            if (dtPromote == null || dtPromote.Rows.Count <= 0) return false;
            List<t_rm_plan_master> listPlanMaster = _promoteBll.GetPlanMaster(dtPromote, "1", GSale.StoreNo);

            if (listPlanMaster == null || listPlanMaster.Count <= 0) return false;
            //找总价促销条件数据， 如果有则执行
            PromotionHelper.GetConditionPlan(listPlanMaster, listSaleFlow);

            //弹出窗体给予提示已有总额促销
            if (listPlanMaster != null && listPlanMaster.Count > 0)
            {
                FrmPromotion fm = new FrmPromotion(listPlanMaster, true);
                // Only an OK result applies any plan; cancelling still falls through to return
                // true with no whole-order plan applied.
                DialogResult retValue = fm.ShowDialog();
                if (retValue == DialogResult.OK)//如果选择了整台促销
                {
                    OperBll.dicGift = new Dictionary<string, decimal>();
                    StringBuilder strTxt = new StringBuilder();
                    foreach (t_rm_plan_master model in fm.lstRetPlan)
                    {
                        // A returned plan needs both PromoteFlag and select_flag set, otherwise it
                        // is skipped entirely, including for vouchers.
                        if (model.PromoteFlag && model.select_flag)
                        {
                            PromotionHelper.ExecResultOfTOT(listSaleFlow, model, GParam.IsNotPosCxMaMultiple, GParam.IsNonStockSale, GParam.gift_num);
                            //新增判断是否赠送礼券的功能
                            if (model.rule_no.Equals("FL") || model.rule_no.Equals("ML"))
                            {
                                if (model.Result_Item_Qty > 0)
                                {
                                    // The key is the price formatted with two decimals, so plans
                                    // with the same face value merge: two plans at 50 with
                                    // quantities 1 and 2 give the single entry "50.00" with 3.
                                    if (!dicGift.ContainsKey(model.Result_Price.ToString("0.00")))
                                    {
                                        dicGift.Add(model.Result_Price.ToString("0.00"), model.Result_Item_Qty);
                                    }
                                    else
                                    {
                                        dicGift[model.Result_Price.ToString("0.00")] += model.Result_Item_Qty;
                                    }
                                }
                            }
                        }
                    }
                    // The message is shown only when at least one FL or ML plan gave a positive
                    // quantity, with one line per face value.
                    if (dicGift.Count > 0)
                    {
                        strTxt.AppendLine("当前销售额可以赠送：");
                        foreach (string key in dicGift.Keys)
                        {
                            strTxt.AppendLine(string.Format("**礼券面值[{0}]，[{1}]张", key, dicGift[key]));
                        }
                        MsgBox.Show(strTxt.ToString());
                    }
                }
            }
            // True means whole-order plans existed, not that the cashier confirmed any of them.
            return true;
        }

        /// <summary>
        /// 商品项促销
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <returns></returns>
        public bool SaleQtyInPLU(List<t_rm_saleflow> listSaleFlow)
        {
            string cardType = string.Empty;
            if (_frmMain.VipSaleState)
            {
                cardType = _frmMain.VipInfo.card_type;
            }
            return SaleQtyInPLU(listSaleFlow, cardType);
        }
        /// <summary>
        /// 商品项促销
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="cardType"></param>
        /// <returns></returns>
        private bool SaleQtyInPLU(List<t_rm_saleflow> listSaleFlow, string cardType)
        {

            //客户商品小计
            List<string> lstItemNo = new List<string>();
            // lstCusItemSubt ends with one entry per distinct item_no, built from the first line
            // of that item; it drives the rule loop below.
            List<t_rm_saleflow> lstCusItemSubt = new List<t_rm_saleflow>();
            t_rm_saleflow model;
            foreach (t_rm_saleflow modelSale in listSaleFlow)
            {
                // Lines with sell_way "C" are neither collected nor reset.
                if (modelSale.sell_way == "C") continue;

                if (!lstItemNo.Contains(modelSale.item_no))
                {
                    lstItemNo.Add(modelSale.item_no);
                    model = modelSale.Clone() as t_rm_saleflow;
                    lstCusItemSubt.Add(model);
                }
                //清除非定制，非变价、扣率的
                if (modelSale.spec_flag.ToLower() == "ps" || modelSale.spec_flag.ToLower() == "pa" || modelSale.spec_flag.ToLower() == "ds" || modelSale.spec_flag.ToLower() == "da") continue;
                // Every other line is passed to ResetSaleflow before any item plan runs in this
                // call.
                PromotionHelper.ResetSaleflow(modelSale, true);
            }
            if (_lstPlanMaster != null)
            {
                // The list is cleared before reassignment; in preload mode with a null
                // _lstPlanMasterPre it simply stays cleared.
                _lstPlanMaster.Clear();
            }


            // With preload_prom the plans come from the cached _lstPlanMasterPre filtered in
            // memory; otherwise they are queried for the store and card type.
            if (GParam.preload_prom)
            {
                if (_lstPlanMasterPre != null)
                {
                    // A non-member matches vip_type "", "ALL", "N" or "无"; a member with card type
                    // X matches X, "ALL", "Y" or "无", so "ALL" and "无" plans apply in both cases.
                    if (string.IsNullOrEmpty(cardType))
                    {
                        _lstPlanMaster = _lstPlanMasterPre.FindAll(a => a.vip_type == "" || a.vip_type == "ALL" || a.vip_type == "N" || a.vip_type == "无");

                    }
                    else
                    {
                        _lstPlanMaster = _lstPlanMasterPre.FindAll(a => a.vip_type == cardType || a.vip_type == "ALL" || a.vip_type == "Y" || a.vip_type == "无");
                    }
                }
            }
            else
            {
                //根据当前日期的值查找当前执行的方案  会员类别为空则获取所有的优惠方案
                DataTable dtProm = _promoteBll.GetPromoteMaster(GSale.StoreNo, cardType, "0", false);
                // In query mode an empty result returns false here, before IsReRead is changed.
                if (dtProm == null || dtProm.Rows.Count <= 0) return false;

                _lstPlanMaster = _promoteBll.GetPlanMaster(dtProm, "0", GSale.StoreNo);
            }
            // IsReRead is cleared in both the preload and query paths, even when the resulting
            // plan list turns out empty.
            _frmMain.IsReRead = false;
            // An empty plan list returns false and no rule runs.
            if (lstPlanMaster == null || lstPlanMaster.Count <= 0)
            {
                return false;
            }

            // Each item runs the rules in this fixed list order; a plan whose rule_no is not in
            // the list is never executed by this method.
            List<string> lstRuleNo = new List<string>();
            lstRuleNo.Add("DD");
            lstRuleNo.Add("DT");
            lstRuleNo.Add("PT");
            lstRuleNo.Add("DQ");
            lstRuleNo.Add("PE");
            lstRuleNo.Add("PQ");
            lstRuleNo.Add("PS");

            string memberId = string.Empty;
            if (_frmMain.VipSaleState)
            {
                // memberId stays empty for non-member sales and is passed unchanged to every
                // ExecResultOfPLU call.
                memberId = _frmMain.VipInfo.card_id;
            }

            //根据各种规则执行促销
            foreach (t_rm_saleflow model2 in lstCusItemSubt)
            {
                // Rules with no matching plans are skipped: three items with plans only for DD and
                // PS make six ExecResultOfPLU calls.
                foreach (string ruleNo in lstRuleNo)
                {
                    List<t_rm_plan_master> sp = lstPlanMaster.FindAll(delegate(t_rm_plan_master a) { return a.rule_no == ruleNo; });
                    if (sp != null && sp.Count > 0)
                    {
                        // The full sale list goes along with the single item entry.
                        PromotionHelper.ExecResultOfPLU(listSaleFlow, sp, ruleNo, model2, GParam.IsPosJsNsNz, memberId);
                    }
                }
            }
            // True means plans existed, not that any of them changed a line.
            return true;
        }

        /// <summary>
        /// 会员客制化促销方案的执行结果
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="isVip"></param>
        /// <returns></returns>
        public bool KZSaleQtyInPLU(List<t_rm_saleflow> listSaleFlow, bool isVip)
        {
            //会员且客制数据的折扣标志不为"1"时 会员类别修改为会员客制化等级
            string cardType = string.Empty;
            // The custom level code becomes the card type only for a member whose discountflag is
            // not "1"; every other case passes an empty card type and is filtered like a
            // non-member sale.
            if (isVip && _frmMain.MemberKeZhi.discountflag != "1")
            {
                cardType = _frmMain.MemberKeZhi.levelCode;
            }
            return SaleQtyInPLU(listSaleFlow, cardType);
        }
        /// <summary>
        /// 订金操作
        /// </summary>
        /// <returns></returns>
        public bool FunKeyDjf()
        {
            // In return mode the key is refused at once, before any other check.
            if (_frmMain.CurSaleWay != PosSaleWay.Return)
            {
                _frmMain.ShowMessage("订金操作！");
            }
            else
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }
            //当前没有联网，则不能继续 20100413
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("“订金返还”功能必须在联网状态才能使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (GParam.IsStudyFlag)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }

            // Only the NoOper and Register states with no sale lines allow the refund, so it never
            // mixes with lines already entered.
            if (_frmMain.PosState != PosOpState.NoOper && _frmMain.PosState != PosOpState.Register)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }
            if (_frmMain.ListSaleFlow.Count > 0)
            {
                _frmMain.ShowMessage("销售状态下，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }

            //查看当前用户的权限
            t_sys_operator goper = GSale.Operator.Clone() as t_sys_operator;
            // PosCheckGrant takes goper by ref, and a false result cancels the refund.
            if (!GFunc.PosCheckGrant(ref goper, PosGrant.Dj))
            {
                _frmMain.ShowMessage("取消订金返还操作！");
                return false;
            }

            FrmGetSheetNo fm1 = new FrmGetSheetNo();
            fm1.ShowDialog();
            string sheetNo = fm1.RetFlowNo;
            // An empty number from the sheet dialog ends the operation without a message.
            if (sheetNo == string.Empty)
            {
                return false;
            }

            // 查找订金单的头和明细
            t_rm_salespe_info info = new t_rm_salespe_info();
            _dsh = new DshBll();
            info = _dsh.GetSaleOrderBill(sheetNo, GSale.StoreNo, "DJ");
            // A null bill means no valid deposit sheet of type "DJ" was found or nothing is left
            // to refund.
            if (info == null)
            {
                _frmMain.ShowMessage("输入订金单号无效或是没有可退金额,请重新输入！");
                _frmMain.ClearInput();
                return false;
            }

            FrmGetOrder fm = new FrmGetOrder(info);
            fm.ShowDialog();
            if (fm.IsCancel)
            {
                _frmMain.ShowMessage("取消订金返还操作！");
                _frmMain.ClearInput();
                return false;
            }

            FrmPay frmPay = new FrmPay(_frmMain, info);
            frmPay.ShowDialog();
            // A RetType of -1 aborts before anything has been saved.
            if (frmPay.RetType == -1) return false;
            List<t_rm_payflow> listPayFlow = frmPay.ListPayFlow;
            foreach (t_rm_payflow model in listPayFlow)
            {
                // Each payment gets its own flow number and sell_way "B", and both amounts are
                // negated so the refund is stored as money going out: a 100.00 deposit paid back
                // becomes -100.00.
                model.flow_no = GFunc.GetFlowNo();
                model.branch_no = GSale.StoreNo;
                model.oper_date = DateTime.Now;
                model.shift_no = "1";
                model.memo = "订金返还";
                model.sell_way = "B";
                //退货
                model.pay_amount = -model.pay_amount;
                model.sale_amount = -model.sale_amount;

                // sale_man is filled from the current salesman only when it is the empty string.
                if (model.sale_man == "")
                {
                    model.sale_man = GSale.SaleMan.sale_id;
                }
                model.oper_id = GSale.CashierNo;
                model.cashier_no = GSale.CashierNo;
                if (model.memo == null)
                {
                    model.memo = string.Empty;
                }
            }

            List<t_rm_salespe_info> lstSpeInfo = new List<t_rm_salespe_info>();
            // The deposit header is marked with pay_way "RDJ" and pay_flag "1", then saved
            // together with the payments as a one-item list.
            info.flow_no = GFunc.GetFlowNo();
            info.pay_way = "RDJ";
            info.oper_date = DateTime.Now;
            info.oper_id = GSale.CashierNo;
            info.branch_no = GSale.StoreNo;
            info.pay_flag = "1";
            lstSpeInfo.Add(info);

            SaleSpeInfoBll speInfoBll = new SaleSpeInfoBll();
            try
            {
                // Saving comes before printing; an exception here leaves the method, so no slip
                // prints and the sale state is not reset.
                speInfoBll.UpdateOrderData(lstSpeInfo, listPayFlow, sheetNo, GFunc.GetFlowNo());
            }
            catch (Exception e1)
            {
                throw e1;
            }
            //电子秤打印处理
            if (!_frmMain.IsStopPrint)
            {
                //电子秤连接PC打印机打印
                if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null && GDevice.EvmetorBalanceFactory.IsPCPrinter)
                {
                    List<Balance.EVMETORPrintString> list = new List<EVMETOR.Balance.EVMETORPrintString>();
                    list.Add(new EVMETOR.Balance.EVMETORPrintString("==============================="));
                    list.Add(new EVMETOR.Balance.EVMETORPrintString("交易类型: 订金返还"));
                    list.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("交易编号: {0}", GFunc.GetFlowNo())));
                    list.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("原凭证号: {0}", sheetNo)));
                    list.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("订金金额: {0}", info.sale_amt)));
                    list.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("客户编码: {0}", info.temp_cust_no)));
                    list.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("客户名称: {0}", info.cust_name)));
                    list.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("客户电话: {0}", info.cust_tel)));
                    list.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("联系人:  {0}", info.cust_man)));
                    list.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("客户备注1:  {0}", info.cust_other1)));
                    list.Add(new EVMETOR.Balance.EVMETORPrintString(string.Format("客户备注2:  {0}", info.cust_other2)));
                    // FootEmptyLine blank lines are added after the slip text.
                    for (int i = 0; i < PrintInfo.FootEmptyLine; i++)
                    {
                        list.Add(new EVMETOR.Balance.EVMETORPrintString("\r\n"));
                    }

                    GDevice.EvmetorBalanceFactory.Print(list);
                }
                else
                {
                    if (GDevice.PosPrinter != null)
                    {
                        // The printer is opened before the try, and ClosePrinter in finally runs
                        // even when building or printing the slip throws.
                        GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                        try
                        {

                        PrintPaper posPaper = new PrintPaper(GDevice.PosPrinter);

                        List<PrintString> listPrint = new List<PrintString>();
                        listPrint.Add(new PrintString("==============================="));
                        listPrint.Add(new PrintString("交易类型: 订金返还"));
                        listPrint.Add(new PrintString(string.Format("交易编号: {0}", GFunc.GetFlowNo())));
                        listPrint.Add(new PrintString(string.Format("原凭证号: {0}", sheetNo)));
                        listPrint.Add(new PrintString(string.Format("订金金额: {0}", info.sale_amt)));
                        listPrint.Add(new PrintString(string.Format("客户编码: {0}", info.temp_cust_no)));
                        listPrint.Add(new PrintString(string.Format("客户名称: {0}", info.cust_name)));
                        listPrint.Add(new PrintString(string.Format("客户电话: {0}", info.cust_tel)));
                        listPrint.Add(new PrintString(string.Format("联系人:  {0}", info.cust_man)));
                        listPrint.Add(new PrintString(string.Format("客户备注1:  {0}", info.cust_other1)));
                        listPrint.Add(new PrintString(string.Format("客户备注2:  {0}", info.cust_other2)));

                        // Footer blank lines come from PrintFooterEmptyLine, and the slip is
                        // written to the log only when IsLogBillPrint is set.
                        GFunc.AddListPrt(listPrint, posPaper.PrintFooterEmptyLine());

                        if (GLog.IsLogBillPrint)
                        {
                            GLog.WritePrintInfo(listPrint);
                        }
                        GDevice.PosPrinter.PrintOut(listPrint);
                        GDevice.PosPrinter.PrintCut();
                        }
                        finally
                        {
                        GDevice.PosPrinter.ClosePrinter();
                        }
                    }
                }
            }
            // State is reset and the screen refreshed only after a save that did not throw.
            _frmMain.ResetSaleState(false, true);
            _frmMain.GeneralRefresh();
            return true;
        }
        /// <summary>
        /// 外送提货操作
        /// </summary>
        /// <returns></returns>
        public bool WSong()
        {
            _frmMain.ShowMessage("外送操作！");
            // 当前没有联网，则不能继续 20100413
            if (GConn.IsConnectServer == false)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return false;
            }
            //当前为练习状态不便操作
            if (GParam.IsStudyFlag == true)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }
            // Delivery needs both the NoOper state and Sale mode; failing either one shows the
            // same message.
            if (_frmMain.PosState != PosOpState.NoOper || _frmMain.CurSaleWay != PosSaleWay.Sale)
            {
                _frmMain.ShowMessage("销售状态下才可使用！");
                _frmMain.ClearInput();
                return false;
            }

            // With no sale lines the call goes to GetWsData, otherwise to SaveWsData, and true is
            // returned in both cases.
            if (_frmMain.ListSaleFlow.Count == 0)
            {
                GetWsData();
            }
            else
            {
                SaveWsData();
            }
            return true;
        }


    }
}
