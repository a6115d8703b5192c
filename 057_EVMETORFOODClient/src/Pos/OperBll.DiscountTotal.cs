/*
 * Handles three cashier function keys and a password change for the point-of-sale screen: a
 * discount on the selected sale line, opening the cash drawer, and moving to payment. The discount
 * key checks the line, then loops asking an operator to grant the discount until one allows the
 * entered price. The payment key backs up the sale lines and may run promotions and open the
 * drawer before the payment form. If payment is cancelled, the backup is put back; otherwise the
 * sale resets and promotions may be preloaded for the next sale.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client.Pos.Commen;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Device.Printer;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;
using System.Diagnostics;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class OperBll : IDisposable
    {
        static List<t_rm_plan_master> _lstPlanMaster = null;
        static List<t_rm_plan_master> _lstPlanMasterPre = null;
        public static Dictionary<string, decimal> dicGift = new Dictionary<string, decimal>();
        /// <summary>
        /// Returns true only when the chosen line's sale_price was replaced by the discounted
        /// price. Any refusal shows a message and leaves the line unchanged.
        /// </summary>
        public bool FunKeyDct()
        {
            _frmMain.ShowMessage("开始折扣！");
            // Only works in normal entry state and for retail or wholesale sale ways.
            if (_frmMain.PosState != PosOpState.Normal
                 || (_frmMain.CurSaleWay != PosSaleWay.RetSale && _frmMain.CurSaleWay != PosSaleWay.WholeSale)
                )
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                return false;
            }
            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                _frmMain.ShowMessage("当前无商品销售，操作取消！");
                return false;
            }
            if (_frmMain.BindingSaleFlow.Current == null)
            {
                _frmMain.ShowMessage("请选择需要折扣的商品！");
                return false;
            }
            var mCurSaleFlow = (EVMETOR.FOOD.Base.t_rm_saleflow)_frmMain.BindingSaleFlow.Current;
            // en_dis must be exactly "1"; any other value, including null, blocks the discount.
            if (mCurSaleFlow.en_dis != "1")
            {
                _frmMain.ShowMessage("所选商品[" + mCurSaleFlow.item_name + "]不允许折扣！");
                return false;
            }
            // Unless the setting allows discounting special items, a line already below its source
            // price, or flagged "ps" or "ds", cannot be discounted again. The "ds" flag set below
            // therefore blocks a second discount.
            if (!GParam.IsPriceDctSpecItem)
            {
                if (mCurSaleFlow.sale_price < mCurSaleFlow.source_price)
                {
                    _frmMain.ShowMessage("所选商品[" + mCurSaleFlow.item_name + "]已存在优惠，不允许折扣！");
                    return false;
                }
                if (mCurSaleFlow.spec_flag == "ps" || mCurSaleFlow.spec_flag == "ds")
                {
                    _frmMain.ShowMessage("所选商品[" + mCurSaleFlow.item_name + "]已经议价或折扣过，不允许折扣！");
                    return false;
                }
            }

            // The grant check takes the operator by ref, so the loop works on a local copy.
            // Whichever operator ends the loop is the one written to the log as the approver.
            t_sys_operator mCurOperator = GSale.Operator.Clone() as t_sys_operator;
            decimal inDctValueLimit;
            decimal inTotalSale;
            while (true)
            {
                if (! GFunc.PosCheckGrant(ref mCurOperator, PosGrant.CashDct))
                {
                    _frmMain.ShowMessage("折扣取消！");
                    return false;
                }
                // A limit of 1 or no limit means this operator may not discount at all, and the
                // whole discount stops instead of asking for another operator.
                if (mCurOperator.limit_discount == 1 || mCurOperator.limit_discount == null)
                {
                    _frmMain.ShowMessage("收银员[" + mCurOperator.oper_id + "]的折扣为100%，不允许折扣！");
                    return false;
                }
                // The limit is the lowest price this operator may allow. For example, a
                // limit_discount of 0.8 on a 50.00 price gives 40.00.
                inDctValueLimit = (decimal)mCurOperator.limit_discount * mCurSaleFlow.sale_price;
                var mfrm = new FrmInputDct();
                mfrm.ShowDialog();
                if (mfrm.IsRetType == -1)
                {
                    _frmMain.ShowMessage("折扣取消！");
                    return false;
                }
                inTotalSale = decimal.Zero;
                // Return type 0 means the input is a percentage of the current price: an input of
                // 90 on 50.00 gives 45.00. Any other non-cancel type means the input is the new
                // price itself.
                if (mfrm.IsRetType == 0)
                {
                    inTotalSale = mfrm.IsRetValue * mCurSaleFlow.sale_price * 0.01M;
                }
                else
                {
                    inTotalSale = mfrm.IsRetValue;
                }

                // The new price must not fall below the operator's lowest allowed price. With a
                // 40.00 limit, an entered 70% gives 35.00, which is refused. The user may then
                // pick another operator or cancel.
                if (inDctValueLimit > inTotalSale)
                {
                    if (MsgBox.ShowYesNo("当前收银员折扣度不足，是否选择其它收银员！") == DialogResult.No)
                    {
                        _frmMain.ShowMessage("折扣取消！");
                        return false;
                    }
                    // The operator is set to null before the loop returns to the grant check for
                    // another try.
                    mCurOperator = null;
                }
                else
                    break;
            }

            var minitemprice = _itemBll.GetItemMinPrice(mCurSaleFlow.item_no);
            // A minimum price of 0 is treated as no floor.
            if (minitemprice > inTotalSale && minitemprice != 0)
            {
                _frmMain.ShowMessage("折扣后的价格低于该商品的最低售价，不允许折扣！");
                return false;
            }

            // Once all checks pass, the line takes the new price, is flagged "ds" and has its
            // plan_no cleared.
            mCurSaleFlow.sale_price = inTotalSale;
            mCurSaleFlow.spec_flag = "ds";
            mCurSaleFlow.plan_no = string.Empty;
            // This is only a warning: the discounted price is kept even when it is below the
            // branch's purchase price.
            if (GParam.IsNegPrcAlert)
            {
                var curitemprice = _itemBll.GetItemInPrice(GVar.BranchNo, mCurSaleFlow.item_no);
                if (mCurSaleFlow.sale_price < curitemprice)
                {
                    MsgBox.Show("商品议价后售价低于商品进价！");
                }
            }

            _frmMain.GeneralRefresh();
            _frmMain.SendSellDataToVice();
            _frmMain.ShowMessage("折扣成功！");

            // The log entry is written after the screen refresh, using the line's sale_money and
            // sale_price as they stand after the change.
            GLog.WritePosOperLog("OCT", false, mCurSaleFlow.item_no,
                mCurSaleFlow.sale_money, mCurSaleFlow.sale_price, _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, "单笔折扣", mCurOperator.oper_id);
            // The changed sale lines are saved through the temporary-save helper.
            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow);
            return true;
        }
        public bool FunKeyOpd()
        {
            _frmMain.ShowMessage("开钱箱...");
            // Opening the drawer needs the CashOpd grant, checked against a copy of the current
            // operator.
            var mOper = GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref mOper, PosGrant.CashOpd))
            {
                _frmMain.ShowMessage("开钱箱取消！");
                return false;
            }
            GDevice.OpenCash(GSale.CashierNo);
            return true;
        }
        /// <summary>
        /// bOnLoading是否为开机锁机后的虚拟结算
        /// </summary>
        public void FunKeyTot(bool bOnLoading)
        {
            // Lines with zero quantity are dropped before anything else, so they are neither
            // backed up nor paid.
            _frmMain.IsPosDisplayNotAtPay = false;
            _frmMain.ListSaleFlow.RemoveAll(o => o.sale_qnty == 0);
            _frmMain.BindingSaleFlow.ResetBindings(true);

            // Each monitoring step is logged with this millisecond timestamp as its key.
            // spend_time first holds the elapsed time at a step's start and is then replaced by
            // that step's own duration.
            string pos_item_code = DateTime.Now.ToString("yyMMddHHmmssfff");
            Stopwatch watch = new Stopwatch();
            string func_name = "----结算----";
            int spend_time = 0;
            string op_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
            List<t_sys_monitoring_log> CateNOLog = null;
            if (GLog.IsRecordItemSLog)
            {
                CateNOLog = new List<t_sys_monitoring_log>();
                GLog.SetMornitorLog(CateNOLog, pos_item_code, func_name, spend_time, op_time);

                watch.Start(); //  开始监测程序计时器
            }
            // The backup is taken before promotions and payment so that a cancelled payment can
            // restore the lines exactly as they were here.
            List<t_rm_saleflow> mBackup = new List<t_rm_saleflow>();
            foreach (var saleflow in _frmMain.ListSaleFlow)
            {
                mBackup.Add(saleflow.Clone() as t_rm_saleflow);
            }
            // When called while loading (bOnLoading true), the state checks, promotion step and
            // payment message are all skipped.
            if (!bOnLoading)
            {
                if (_frmMain.PosState != PosOpState.Normal)
                {
                    _frmMain.ShowMessage("销售状态必须为商品录入才可结算!");
                    _frmMain.ResetSaleState(false, true);
                    return;
                }
                if (_frmMain.BindingSaleFlow.Count == 0)
                {
                    _frmMain.ShowMessage("商品列表无数据，重新开始交易!");
                    _frmMain.ResetSaleState(false, false);
                    return;
                }
                // Wholesale skips the promotion step and the payment message. A non-empty
                // WddSheetNo skips only the promotion step.
                if (_frmMain.CurSaleWay != PosSaleWay.WholeSale)
                {
                    if (string.IsNullOrEmpty(_frmMain.WddSheetNo))
                    {
                        if (GLog.IsRecordItemSLog)
                        {
                            spend_time = (int)watch.ElapsedMilliseconds;
                        }
                        FullAmtTOT(_frmMain.ListSaleFlow);
                        if (GLog.IsRecordItemSLog)
                        {
                            func_name = "结算促销";
                            spend_time = (int)watch.ElapsedMilliseconds - spend_time;
                            op_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                            GLog.SetMornitorLog(CateNOLog, pos_item_code, func_name, spend_time, op_time);
                        }
                        if (GLog.IsRecordItemSLog)
                        {
                            spend_time = (int)watch.ElapsedMilliseconds;
                        }
                        _frmMain.GeneralRefresh();
                        if (GLog.IsRecordItemSLog)
                        {
                            func_name = "界面刷新";
                            spend_time = (int)watch.ElapsedMilliseconds - spend_time;
                            op_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                            GLog.SetMornitorLog(CateNOLog, pos_item_code, func_name, spend_time, op_time);
                        }
                    }
                    _retMsg = "开始付款..";
                    _frmMain.ShowMessage(_retMsg);
                    GLog.WriteLocalOperLog(_retMsg);
                }
            }

            // The timer is stopped while the payment form is open. It is turned back on afterwards
            // only when a scale API or an automatic scale type is configured.
            _frmMain.timerIsmart.Enabled = false;

            // The drawer opens here, before payment, unless it is configured to open after
            // payment.
            if (!GParam.IsOpenDrawerAfterPay)
            {
                if (GLog.IsRecordItemSLog)
                {
                    spend_time = (int)watch.ElapsedMilliseconds;
                }
                GDevice.OpenCash(GSale.CashierNo);
                if (GLog.IsRecordItemSLog)
                {
                    func_name = "开钱箱";
                    spend_time = (int)watch.ElapsedMilliseconds - spend_time;
                    op_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    GLog.SetMornitorLog(CateNOLog, pos_item_code, func_name, spend_time, op_time);
                }
            }
            if (GLog.IsRecordItemSLog)
            {
                //记录监控日志表
                watch.Stop();
                GLog.WriteMonitorLog(CateNOLog, (int)watch.ElapsedMilliseconds);
            }

            _frmMain.SetPosState(PosOpState.Finish);
            var mfrm = new FrmPay(_frmMain, bOnLoading);
            mfrm.ShowDialog();
            string scanString = mfrm.ScanText;//增输字符串
            //开启称
            if (GParam.IsUseScaleAPI ||( GParam.DefaultScalesType != PCScalesTypeEnum.None && BalanceFatory.Balance != BalanceType.NeedManualIn))
                _frmMain.timerIsmart.Enabled = true;
            // A return type of -1 means payment was cancelled. The state goes back to normal, and
            // fresh clones of the backup replace the current lines before the totals are
            // refreshed.
            if (mfrm.RetType == -1)
            {
                _frmMain.SetPosState(PosOpState.Normal);
                _frmMain.ListSaleFlow.Clear();
                foreach (var saleflow in mBackup)
                {
                    _frmMain.ListSaleFlow.Add(saleflow.Clone() as t_rm_saleflow);
                }
                _frmMain.BindingSaleFlow.ResetBindings(true);
                _frmMain.BindingSaleFlow.MoveLast();
                _frmMain.GvSaleFlow.Refresh();
                _frmMain.SetTotalAmt();
                _frmMain.SendSellDataToVice();
            }
            else
            {
                _frmMain.PaiedByWx = false;
                _frmMain.WddSheetNo = "";
                // The second argument is true when the form reports that no payment was made.
                _frmMain.ResetSaleState(false, !mfrm.IsPay);
                // Text scanned in the payment form that is longer than 2 characters after trimming
                // is fed back as item input, starting the next sale with that item.
                if (!string.IsNullOrEmpty(scanString) && scanString.Trim().Length > 2)
                {
                    _frmMain.InputText = scanString;
                    FunKeyPLU(true);
                    _frmMain.SendSellDataToViceOrEndSell();
                }
                // The weighing state is cleared so the next sale does not inherit the last item's
                // weight or tare.
                GWeight.CurItemNoWeight = 0;
                GWeight.CurItemNo = "";
                GWeight.AccumulativeWeight = 0;
                GWeight.CurPCTareWeight = 0;
                GWeight.CurPCWeight = 0;
            }
            // Promotions are preloaded only when the master has changed since preload_prom_time.
            // The new check time returned by ref is stored for the next comparison.
            if (GParam.preload_prom && _frmMain.IsReRead)//预加载促销
            {
                var lasttimeinterval = DateTime.MinValue;
                var ralvibexDischanged = _promoteBll.IsPromoteMasterChanged(GParam.preload_prom_time, ref lasttimeinterval);
                if (ralvibexDischanged)
                {
                    if (lstPlanMasterPre != null)
                    {
                        lstPlanMasterPre.Clear();
                    }
                    var dtplanmaster = new DataTable();
                    // Only when the query returns rows does the preloaded whole-order promotion
                    // list get rebuilt; otherwise it just stays cleared.
                    dtplanmaster = _promoteBll.GetPromoteMaster(GSale.StoreNo, "", "0",true);
                    if (dtplanmaster != null && dtplanmaster.Rows.Count > 0)
                    {
                        lstPlanMasterPre = _promoteBll.GetPlanMaster(dtplanmaster, "0", GSale.StoreNo);//加载整单满减
                    }
                    GParam.preload_prom_time = lasttimeinterval;
                }
            }
        }

        /// <summary>
        /// 修改操作员密码
        /// </summary>
        /// <returns></returns>
        public bool FunForOperPwd()
        {
            // Needs normal state, an empty sale list and a server connection. The cashier numbered
            // 1001 is refused outright.
            if (_frmMain.PosState != PosOpState.Normal || _frmMain.BindingSaleFlow.Count != 0)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("“更改密码”功能必须在联网状态才能使用！");
                return false;
            }
            if (GSale.CashierNo == "1001")
            {
                MsgBox.Show("收银员[1001]的密码不允许在前台修改！");
                return false;
            }

            FrmChangePwd frmChangePwd = new FrmChangePwd(GSale.CashierNo);
            frmChangePwd.ShowDialog();
            return true;
        }
    }
}
