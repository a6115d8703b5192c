/*
 * Finishes a checkout by stamping the sale lines held by the main form and the payment lines held
 * by the pay form with one flow number, operation time, store, cashier and member data, and then
 * saving them. SaveData drives the work: it fills both lists in place, calls UpdateData, and on
 * failure it retries, treats a duplicate-index error as already saved, or falls back to the local
 * SQLite store and switches the terminal to offline selling. When connected, UpdateData gathers
 * the bill, points, wallet, stored-value, coupon, order and other statements into one list and
 * executes it in a single server transaction. Offline, it writes the bill and points through a
 * local transaction. After a successful save, both paths clear the power-loss backup data and
 * advance the flow-number sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Utils;

namespace EVMETOR.Renbenor.Client.POS.Bll
{
    /// <summary>
    /// Works directly on lists owned by the two forms (ListSaleFlow, ListPayFlow, _dtSavPayList,
    /// _lstSavVips and others), so every field it stamps stays visible to the forms after the call.
    /// RetListTend and RetVipInfo are set from outside. When RetListTend has entries, UpdateData
    /// reads card_id and card_no from RetVipInfo, so RetVipInfo must be set whenever RetListTend is
    /// non-empty.
    /// </summary>
    public class PayOperForUpdateDataBll
    {

        /// <summary>
        /// 返券集合对象
        /// </summary>
        public List<t_rm_tend_vip_info> RetListTend { get; set; }

        /// <summary>
        /// 返券对象
        /// </summary>
        public t_rm_vip_info RetVipInfo { get; set; }

        /// <summary>
        /// Builds the bill statements. In connected mode it also executes the whole collected
        /// statement list inside the server transaction.
        /// </summary>
        SaleBillBll _billBll = new SaleBillBll();
        /// <summary>
        /// Used only by GetOperDataTime, to read the server clock.
        /// </summary>
        private readonly OtherBll _otherBll = new OtherBll();

        /// <summary>
        /// Shared by both save paths for member lookups, wallet balance, stored-value balance,
        /// gift-item and coupon statements.
        /// </summary>
        VipBll _vipBll = new VipBll();

        /// <summary>
        /// 返回消息
        /// </summary>
        string _retMsg = string.Empty;

        /// <summary>
        /// Both forms are set once by the constructor and are dereferenced without null checks
        /// throughout, so neither may be null.
        /// </summary>
        FrmMain _frmMain;
        FrmPay _frmPay;

        /// <summary>
        /// Read only for the pos_UseLocalTime switch in SaveData.
        /// </summary>
        SystemParmBll _sysbll = new SystemParmBll();

        /// <summary>
        /// 初始化form实例
        /// </summary>
        public PayOperForUpdateDataBll(FrmMain frmMain, FrmPay frmPay)
        {
            // No work happens here; the lists are read later, when SaveData runs, so they reflect
            // the forms' state at payment time rather than at construction.
            _frmMain = frmMain;
            _frmPay = frmPay;
        }

        /// <summary>
        /// 保存付款结果数据
        /// </summary>
        public bool SaveData(ref string strFlowNo)
        {
            #region <非业务数据直接保存 />

            // In study mode nothing is written and no flow number is consumed. strFlowNo keeps the
            // caller's value, and the success message and SacAmt reset further down are skipped.
            if (GParam.IsStudyFlag)
            {
                return true;
            }

            #endregion
            // The flow number is only read here. The sequence moves on through GFunc.SetFlowNo
            // after a successful save (or after a duplicate-index hit), so a failed attempt reuses
            // the same number. The random number is shared by every payment line of this sale.
            strFlowNo = GFunc.GetFlowNo();
            string strRanNo = GFunc.GetRandNo();

            //操作时间
            DateTime dtNow = this.GetOperDataTime(GConn.IsConnectServer);

            // The server time is fetched first when connected. Only when the parameter equals "1"
            // does the local clock replace it, whether or not the terminal is connected.
            if (_sysbll.GetParamValue("pos_UseLocalTime", "000") == "1")
            {
                dtNow = DateTime.Now;
            }

            // payflowtemp is reused for the offline payment checks. The str_ variables are
            // log-only accumulators, each built from ", value" segments, so a sale with no
            // stored-value or member-points payment leaves them empty.
            t_rm_payflow payflowtemp = null;
            string str_remsg = "";
            string str_xf_ResidualAmt = "";
            string str_card_Amt = "";
            string str_card_id = "";
            string str_card_no = "";
            string str_CardId = "";
            string str_xfcount = "";

            string strDramTemp = string.Empty;

            // Becomes true if any sale line has temp_dram_flag "1". Such lines block every offline
            // save, both here and in the fallback branch.
            bool isTempSave = false;

            try
            {
                // Logging is wrapped so that any logging failure is ignored and never stops the
                // save.
                if (GLog.IsRecordFlowUpdateLog)
                {
                    string strmsg;
                    strmsg = "  流水保存中：SaveData() -> " + strFlowNo;
                    GLog.WriteFlowUpdateLog(strmsg);
                }
            }
            catch (Exception er)
            {

            }

            #region 赋值单据主表数据

            // Every sale line gets the same flow number, store, time and cashier. Only an empty
            // sale_man (not a null one) is replaced by the terminal's default salesperson,
            // together with that salesperson's rates.
            foreach (t_rm_saleflow sflow in _frmMain.ListSaleFlow)
            {
                //-- 单据编号
                sflow.flow_no = strFlowNo;

                //-- 店号
                sflow.branch_no = GSale.StoreNo;

                //-- 操作日期
                sflow.oper_date = dtNow;

                //-- 默认使用系统收银员为导购（原假新真收银导购）
                if (sflow.sale_man == "")
                {
                    sflow.sale_man = GSale.SaleMan.sale_id;
                    sflow.sale_rate = GSale.SaleMan.return_rate;
                    sflow.sale_duty_rate = GSale.SaleMan.sale_duty_rate;
                }

                //-- 操作员
                sflow.oper_id = GSale.CashierNo;

                //-- 设备编码
                sflow.posid = GSale.PosId;

                // Normalises a null spec_flag to an empty string before the line is persisted.
                // Empty values are left as they are.
                if (sflow.spec_flag == null)
                    sflow.spec_flag = string.Empty;

                //-- 会员卡
                sflow.card_no = _frmMain.VipSaleState ? _frmMain.VipInfo.card_no.Trim() : string.Empty;

                //-- 会员卡号
                sflow.card_id = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id.Trim() : string.Empty;

                // Collects the item numbers of flagged lines as "A,B,". The trailing comma is
                // trimmed when the message is shown.
                if (sflow.temp_dram_flag == "1")
                {
                    isTempSave = true;
                    strDramTemp += sflow.item_no + ",";
                }
            }

            #endregion

            #region 赋值单据流水表数据

            // i advances only inside the logging branch. It therefore matches the foreach position
            // only when flow logging is on, which is the only time it is read.
            int i = 0;//--游标，供取实体数据用

            // Stamps each payment line with the same flow number, random number, store, time,
            // shift and cashier as the sale lines. Only an empty sale_man gets the default, and a
            // null memo becomes empty.
            foreach (t_rm_payflow payflow in _frmPay.ListPayFlow)
            {
                //-- 单据编号
                payflow.flow_no = strFlowNo;

                //-- 随机数
                payflow.RandomNo = strRanNo;

                //-- 店号
                payflow.branch_no = GSale.StoreNo;

                payflow.oper_date = dtNow;

                //-- 班次号
                payflow.shift_no = GSale.ShiftNumber.Trim();

                //-- 默认使用系统导购员
                if (payflow.sale_man == "")
                {
                    payflow.sale_man = GSale.SaleMan.sale_id;
                }

                //-- 操作员
                payflow.oper_id = GSale.CashierNo;

                //-- 收银员
                payflow.cashier_no = GSale.CashierNo;

                //-- 摘要
                if (payflow.memo == null)
                    payflow.memo = string.Empty;

                #region <赋值储值卡或会员主表内容 />

                // Everything in this branch only builds log text. It runs a member lookup per
                // stored-value or member-points line, so it only adds work when flow logging is
                // enabled.
                if (GLog.IsRecordFlowUpdateLog)
                {

                    // For a stored-value line, the card number, amount paid and remaining amount
                    // are appended. str_CardId keeps the last non-empty card_id seen, even from
                    // earlier lines. When it equals this line's card_no, the logged consumption
                    // count is the stored count plus one. For example, with card_id "C1" and
                    // card_no "C1" and a stored count of 4, "5" is logged; otherwise "4" is
                    // logged.
                    if (_frmPay.ListPayFlow[i].pay_way == "SAV")
                    {
                        if (_frmPay.ListPayFlow[i].card_id != "")
                            str_CardId = _frmPay.ListPayFlow[i].card_id;
                        str_card_no = _frmPay.ListPayFlow[i].card_no;
                        str_card_id = str_card_id + ", " + str_card_no;
                        str_xf_ResidualAmt = str_xf_ResidualAmt + ", " + _frmPay.ListPayFlow[i].pay_amount;
                        str_remsg = str_remsg + ", " + _frmPay.ListPayFlow[i].remain_amt;
                        //会员充值记录消费次数
                        if (str_CardId != "" && str_CardId == str_card_no)
                        {
                            str_xfcount = str_xfcount + ", " + (_vipBll.GetVipInfo(str_card_no).consum_count + 1);
                        }
                        else
                        {
                            str_xfcount = str_xfcount + ", " + _vipBll.GetVipInfo(str_card_no).consum_count;
                        }
                    }
                    // A member-points line logs its card_id, a spent stored-value amount of 0, its
                    // remaining amount and its paid amount. It always logs the member's stored
                    // count plus one.
                    if (_frmPay.ListPayFlow[i].pay_way == "VIP")//会员积分换购金额取值
                    {
                        str_CardId = _frmPay.ListPayFlow[i].card_id;
                        str_card_id = str_card_id + ", " + _frmPay.ListPayFlow[i].card_id;
                        str_xf_ResidualAmt = str_xf_ResidualAmt + ", 0";
                        str_remsg = str_remsg + ", " + _frmPay.ListPayFlow[i].remain_amt;
                        str_card_Amt = str_card_Amt + ", " + _frmPay.ListPayFlow[i].pay_amount;
                        //会员积分记录消费次数
                        str_xfcount = str_xfcount + ", " + (_vipBll.GetVipInfo(str_CardId).consum_count + 1);
                    }
                    i += 1;
                }
                #endregion



            }

            #endregion

            // Loops only so that a connected save can be retried at the cashier's request. Every
            // other outcome breaks, returns or throws.
            while (true)
            {
                #region 保存数据

                try
                {
                    //断网状态
                    if (false == GConn.IsConnectServer)
                    {
                        //处于断网状态下，暂存商品不能销售！注：暂存商品，强制不能销售
                        if (isTempSave)
                        {
                            // Offline, flagged items stop the sale before anything is written, and
                            // false is returned so the cashier can change the sale.
                            MsgBox.Show("商品领取:" + strDramTemp.TrimEnd(',') + "，不能保存断网销售数据！");
                            return false;
                        }
                    }

                    // Uses the current connection flag. UpdateData may still choose the local path
                    // by itself for transfer sales that have no stored-value rows. It signals
                    // failure only by throwing.
                    UpdateData(GConn.IsConnectServer);
                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            string strmsg;
                            strmsg = "  流水保存成功：SaveData() -> " + strFlowNo;
                            if (str_card_id != "")
                            {
                                // Substring(1) removes just the leading comma of each accumulator.
                                // For example, ", A, B" becomes " A, B". The detail is appended
                                // only when at least one stored-value or member-points line was
                                // seen.
                                strmsg = strmsg + "  储值卡号:" + str_card_id.Substring(1, str_card_id.Length - 1) + "  本次消费金额:" + str_xf_ResidualAmt.Substring(1, str_xf_ResidualAmt.Length - 1) +
                                    "  储值卡余额:" + str_remsg.Substring(1, str_remsg.Length - 1) + "  消费次数合计:" + str_xfcount.Substring(1, str_xfcount.Length - 1);
                                if (str_card_Amt != "")
                                {
                                    strmsg = strmsg + "  会员积分付款金额：" + str_card_Amt.Substring(1, str_card_Amt.Length - 1);
                                    // The note is added only when the accumulated spend text is
                                    // exactly ", 0", which happens when the sole logged line was a
                                    // single member-points payment.
                                    if (str_xf_ResidualAmt == ", 0")
                                    {
                                        strmsg += "  备注：纯会员积分付款，只记录卡号和消费次数，储值卡余额没取值，为0";
                                    }
                                }
                            }
                            GLog.WriteFlowUpdateLog(strmsg);
                        }
                    }
                    catch (Exception er) { }
                }
                catch (Exception ee)
                {
                    // The code treats an error naming this index as a repeated insert of a bill
                    // that is already stored, as its own log text says. It then records the
                    // cashier totals, advances the sequence and reports success.
                    if (ee.Message.Contains("i_rm_saleflow_6"))
                    {
                        //保存买单
                        SaveCashierPayFlow();

                        //设置下一笔交易的单号序号
                        GFunc.SetFlowNo();

                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                string strmsg;
                                strmsg = "  流水保存失败：SaveData() -> 进入Catch分支，重复插入触发唯一索引错误" + strFlowNo;

                                GLog.WriteFlowUpdateLog(strmsg);
                            }
                        }
                        catch (Exception er)
                        {

                        }
                        // Returns true without the success message, without the log entry and
                        // without resetting SacAmt, all of which the normal path does.
                        return true;
                    }
                    //连网状态
                    if (GConn.IsConnectServer)
                    {

                        // Yes retries the server save. No falls through to the offline checks and
                        // the local save. The original error text is shown to the cashier either
                        // way.
                        DialogResult dr = MsgBox.ShowYesNo("上传销售数据失败，是否重新上传？\r\n <是>  选择上传  <否> 保存至本地 \r\n\r\n详细错误信息如下:\r\n" + ee.Message);
                        if (dr == System.Windows.Forms.DialogResult.Yes)
                        {
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    string strmsg;
                                    strmsg = "  流水保存失败：SaveData() -> 连网状态，进入Catch分支，选择是重新保存至服务器 " + strFlowNo + ee.Message;
                                    GLog.WriteFlowUpdateLog(strmsg);
                                }
                            }
                            catch (Exception er)
                            {

                            }
                            // A retry reruns UpdateData with the same flow number and stamps,
                            // because the connected path never changes flow_no.
                            continue;
                        }
                        else
                        {
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    string strmsg;
                                    strmsg = "  流水保存失败：SaveData() -> 连网状态，进入Catch分支，选择否保存至本地 " + strFlowNo + ee.Message;
                                    GLog.WriteFlowUpdateLog(strmsg);
                                }
                            }
                            catch (Exception er)
                            {

                            }
                        }

                        // Bills that update returned quantities cannot be saved offline, so the
                        // method returns false and leaves the sale to be handled again.
                        if (_frmMain.ListUpdateRetQty != null && _frmMain.ListUpdateRetQty.Count > 0)
                        {
                            MsgBox.Show("按单退货交易保存失败，不能保存断网销售数据!");
                            return false;
                        }

                        #region <获取储值卡支付方式实体 />

                        // A stored-value payment returns false so the cashier can pick another
                        // payment type. The on-account and flagged-item cases below rethrow the
                        // original exception to the caller instead.
                        payflowtemp = _frmPay.ListPayFlow.Find(a => a.pay_way.Trim().ToUpper() == "SAV");

                        if (payflowtemp != null)
                        {
                            MsgBox.Show("当前存在储值卡付款，不能在断网状态下保存，请重新选择付款方式！");
                            return false;
                        }

                        #endregion

                        #region <获取挂账付款方式实体 />

                        payflowtemp = _frmPay.ListPayFlow.Find(a => a.pay_way.Trim().ToUpper() == "GZH");

                        if (payflowtemp != null)
                        {
                            MsgBox.Show("当前存在挂账付款，不能在断网状态下保存，请重新选择付款方式！");

                            throw ee;
                        }

                        #endregion

                        //处于断网状态下，暂存商品不能销售！注：暂存商品，强制不能销售
                        if (isTempSave)
                        {
                            MsgBox.Show("商品领取:" + strDramTemp.TrimEnd(',') + "，不能保存断网销售数据！");
                            throw ee;
                        }

                        #region <网络状态改变 />
                        // Forces the local path. It prefixes the 16-character flow numbers in both
                        // lists with "T". The terminal is switched to offline selling only after
                        // this save succeeds; if the local save throws, the exception leaves this
                        // catch block.
                        UpdateData(false);

                        MsgBox.Show("销售数据本地保存成功，将转为断网销售!");
                        GConn.ChangeToLocal();
                        GLog.WriteLocalOperLog("联网转断网销售!");
                        #endregion
                    }
                    else
                    {
                        // When already offline there is no fallback, so the failure goes to the
                        // caller.
                        throw ee;
                    }

                }
                // Reached after a successful save or after a successful fallback to local storage.
                break;

                #endregion
            }

            // Runs for both connected and local saves. Its own failures are only logged.
            SaveCashierPayFlow();

            _retMsg = string.Format("付款数据保存成功,交易完毕。");
            // Clears the form's SacAmt only once the sale is fully saved, so a sale that returns
            // false or throws keeps it.
            _frmMain.SacAmt = 0;

            _frmMain.ShowMessage(_retMsg);
            GLog.WriteLocalOperLog(_retMsg);
            return true;
        }

        /// <summary>
        /// 保存收银员对账数据
        /// </summary>
        private void SaveCashierPayFlow()
        {
            //不记录对帐时返回
            if (GParam.IsNotRecordPayCount)
            {
                // Skips the cashier reconciliation record entirely when the parameter turns it
                // off.
                return;
            }
            // Errors are logged and swallowed, so a failure in the reconciliation record never
            // fails a bill that is already saved.
            try
            {
                EVMETOR.Renbenor.Client.POS.Bll.Base.AccountBll accountBll = new AccountBll();
                accountBll.SaveCashierPayFlow(_frmPay.ListPayFlow);
            }
            catch (Exception er)
            {
                GLog.WriteErrorLog("保存收银员对账数据异常," + er.Message);
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <returns></returns>
        public bool UpdateData(bool isServer)
        {
            //自定义日志备注
            string msg = string.Empty;

            // In transfer-sale mode, a connected save is downgraded to the local path when the pay
            // form has no stored-value rows. Only sales with stored-value payments reach the
            // server in that mode.
            if (AppInfo.IsTranferSale)
            {
                if (isServer)
                {
                    //储值卡
                    if (_frmPay._dtSavPayList == null || _frmPay._dtSavPayList.Rows.Count < 1)
                    {
                        isServer = false;
                    }
                }
            }

            //--
            //-- 读取单据编号
            //--
            string strFlowNo = string.Empty;

            // The connected path first builds every statement into posSqlList. Only then does it
            // run the whole list in one server transaction, so a failure before the transaction
            // writes nothing.
            if (isServer)
            {
                #region <连网状态下循环执行 更新数据 />

                try
                {
                    // Reuses the first sale line's number when it is exactly 16 characters long.
                    // Otherwise it reads a fresh number, as it also does on any exception, for
                    // example an empty list or a null flow_no.
                    if (_frmMain.ListSaleFlow.Count > 0 && _frmMain.ListSaleFlow[0].flow_no.Length == 16)
                    {
                        strFlowNo = _frmMain.ListSaleFlow[0].flow_no;
                    }
                    else
                    {
                        strFlowNo = GFunc.GetFlowNo();
                    }
                }
                catch (Exception er)
                {
                    strFlowNo = GFunc.GetFlowNo();
                }

                try
                {

                    if (GLog.IsRecordFlowUpdateLog)
                    {
                        msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr();
                        GLog.WriteFlowUpdateLog(msg);
                    }
                }
                catch (Exception er)
                {

                }

                decimal decLqbVipAmt = 0;

                #region <取零钱包余额 />

                // The wallet balance is read before any statement is built, and only for a
                // connected member sale whose card_id is set and whose saving_flag is "0". It
                // stays 0 otherwise.
                if (GConn.IsConnectServer && GParam.IsVipSmallPay)
                {
                    if (_frmMain.VipSaleState && _frmMain.VipInfo != null && !string.IsNullOrEmpty(_frmMain.VipInfo.card_id) && _frmMain.VipInfo.saving_flag == "0")
                    {
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 取零钱包余额";
                                GLog.WriteFlowUpdateLog(msg);
                            }
                        }
                        catch (Exception er) { }
                        decLqbVipAmt = _vipBll.GetResidualAmtByVip(_frmMain.VipInfo.card_id);
                    }
                }
                #endregion


                try
                {
                    #region
                    // Collects the statements from every step below. They are executed together by
                    // _billBll.SaveData inside the transaction further down.
                    List<PosSqlClass> posSqlList = new List<PosSqlClass>();

                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 "
                        + strFlowNo.TryStr() + " 保存消费记录" + Environment.NewLine;
                            msg += "                UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 销售流水记录数：" + _frmMain.ListSaleFlow.Count.ToString() + Environment.NewLine;
                            msg += "                UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 付款流水记录数：" + _frmPay.ListPayFlow.Count.ToString();
                            GLog.WriteFlowUpdateLog(msg);
                        }
                    }
                    catch (Exception er)
                    {

                    }

                    // The first argument is true on this path and false on the offline path. Here
                    // the bill is added to posSqlList rather than written through a transaction.
                    _billBll.SavePosBill(true, _frmMain.ListSaleFlow, _frmPay.ListPayFlow, posSqlList);

                    //-- 保存会员积分信息
                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 更新会员积分";
                            GLog.WriteFlowUpdateLog(msg);
                        }
                    }
                    catch (Exception er)
                    {

                    }

                    if (_frmMain.VipSaleState)
                    {
                        t_rm_vip_acclist acclist = null;

                        //更新积分表
                        VipRalvibexBll ralvibexBLL = new VipRalvibexBll(_frmMain.ListSaleFlow, _frmPay.ListPayFlow);

                        // Computes member points from both lists and adds its statements to the
                        // list. When it returns a ledger record, a clone is kept on the pay form;
                        // otherwise the form's RalvibexList is cleared.
                        ralvibexBLL.ComputerVipPiont(_frmMain.VipInfo, ref acclist, posSqlList);

                        if (acclist == null)
                        {
                            _frmPay.RalvibexList = null;
                        }
                        else
                        {
                            _frmPay.RalvibexList = acclist.Clone() as t_rm_vip_acclist;
                        }

                        #region 礼品领取更新会员积分赠送商品状态

                        // Gift-claim lines are identified by sell_way "C" together with the memo
                        // text. The member's gift items are updated only when at least one such
                        // line exists.
                        List<t_rm_saleflow> gift_get = _frmMain.ListSaleFlow.FindAll(t => t.sell_way == "C" && t.memo == "领取赠品");

                        if (gift_get != null && gift_get.Count > 0)
                        {
                            _vipBll.UpdateVipItemList(gift_get, posSqlList);
                        }

                        #endregion

                    }

                    #region <更新零钱包余额 />
                    // The same member and parameter conditions as the balance read decide whether
                    // the wallet is updated.
                    if (GConn.IsConnectServer && GParam.IsVipSmallPay)
                    {
                        if (_frmMain.VipSaleState && _frmMain.VipInfo != null && !string.IsNullOrEmpty(_frmMain.VipInfo.card_id) && _frmMain.VipInfo.saving_flag == "0")
                        {
                            #region <推荐_付款使用零钱包 />
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 更新零钱包余额";
                                    GLog.WriteFlowUpdateLog(msg);
                                }
                            }
                            catch (Exception er){ }

                            // The new wallet balance is the balance read earlier minus LEP
                            // payments plus LEV payments. For example, a balance of 10.00 with an
                            // LEP of 3.00 and an LEV of 1.50 gives 8.50, which is passed on.
                            foreach (t_rm_payflow payflow in _frmPay.ListPayFlow)
                            {
                                if (payflow.pay_way == "LEP")
                                {
                                    decLqbVipAmt = decLqbVipAmt - payflow.pay_amount;
                                }
                                else if (payflow.pay_way == "LEV")
                                {
                                    decLqbVipAmt = decLqbVipAmt + payflow.pay_amount;
                                }
                            }
                            // msg is reused here as an argument to CardSmallAmtByRMB, so it is
                            // emptied of the last log text first.
                            msg = "";
                            _vipBll.CardSmallAmtByRMB(GSale.BranchNo, _frmMain.VipInfo.card_id, decLqbVipAmt, msg,posSqlList);
                            #endregion
                        }

                    }
                    #endregion

                    if (GConn.IsConnectServer && _frmMain.VipSaleState && _frmMain.VipInfo != null)
                    {
                        // Runs when the pay form holds a flow id or any SAC payment line, but only
                        // for normal sales. The flag is "1" unless SacReAmt is above zero, in
                        // which case it is "0".
                        if (_frmPay.SacFlowId > 0 || _frmPay.ListPayFlow.Any(item => item.pay_way.Equals("SAC")))
                        {
                            if (_frmMain.CurSaleWay == PosSaleWay.NormalWay)
                            {
                                //更新实际使用金额和兑现标志
                                string strExFlag = "1";
                                if (_frmPay.SacReAmt > 0)
                                {
                                    strExFlag = "0";
                                }
                                _vipBll.UpdateSacFlow(_frmPay.SacFlowId, _frmPay.SacReAmt, strExFlag, posSqlList);
                            }
                        }
                    }

                    #region <循环更新储值卡信息 />

                    // The stored-value statements take the flow number chosen above, which can
                    // differ from the lines' own number when the first line's number was not 16
                    // characters long.
                    string str_YxSavStrFlowNo = strFlowNo;

                    if (_frmPay._dtSavPayList != null)
                    {
                        // Each stored-value row must match a card in _lstSavVips by trimmed,
                        // case-insensitive card_id. A missing card throws before the transaction
                        // starts, so none of the queued statements run.
                        foreach (DataRow drRow in _frmPay._dtSavPayList.Rows)
                        {
                            string cardId = drRow["card_id"].TryStr();

                            // 储值卡实例
                            t_rm_vip_info refvipinfo = _frmPay._lstSavVips.Find(a => a.card_id.Trim().ToUpper() == cardId.Trim().ToUpper());

                            if (refvipinfo == null)
                            {
                                throw new Exception(string.Format("储值卡[{0}]信息未找到", cardId));
                            }

                            // The memo text decides whether the main balance or the gift balance
                            // is charged. For a main-balance row, the value passed is remain_amt
                            // minus pay_amt; for example, 100 minus 30 passes "70". A gift-balance
                            // row passes jm_residual_amt instead.
                            if (drRow["pay_flow_memo"].ToString().Trim() == "储值卡付款")
                            {
                                // 暂存卡余额
                                decimal decYxSavAmt = refvipinfo.remain_amt - drRow["pay_amt"].TryDec();
                                //消费记录只需插入到服务器
                                //更新储值卡余额
                                _vipBll.SavCardAmtUpdate2(drRow["card_id"].ToString(), drRow["jm_residual_amt"].ToString(), _frmMain.VipInfo, posSqlList);
                                _vipBll.SavCardAmtUpdate2Sql(GSale.BranchNo, str_YxSavStrFlowNo, refvipinfo.card_type,
                                                             refvipinfo.card_id, refvipinfo.card_no, GSale.CashierNo, drRow["pay_amt"].TryDec(), decYxSavAmt.ToString(), refvipinfo.remain_amt.TryDec(),
                                                             posSqlList);
                            }
                            else
                            {
                                //消费记录只需插入到服务器
                                //更新储值卡赠送金额余额
                                _vipBll.SavCardSendAmtUpdate2(drRow["card_id"].ToString(), drRow["jm_residual_amt"].ToString(), _frmMain.VipInfo, posSqlList);
                                _vipBll.SavCardSendAmtUpdate2Sql(GSale.BranchNo, str_YxSavStrFlowNo, refvipinfo.card_type,
                                                             refvipinfo.card_id, refvipinfo.card_no, GSale.CashierNo, drRow["pay_amt"].TryDec(), drRow["jm_residual_amt"].ToString(),
                                                             posSqlList);
                            }


                        }
                    }
                    #endregion

                    #region <连网状态修改单据状态为已退货 />
                    //-- 修改单据状态为已退货
                    if (_frmMain.ListUpdateRetQty != null && _frmMain.ListUpdateRetQty.Count > 0)
                    {
                        //循环修改单据退货数量
                        foreach (string updateSql in _frmMain.ListUpdateRetQty)
                        {
                            // Each entry is already a full SQL text, so it is queued unchanged and
                            // runs in the same transaction as the bill.
                            PosSqlClass posSql = new PosSqlClass();
                            posSql.Sql = updateSql;
                            posSqlList.Add(posSql);
                        }
                    }
                    #endregion

                    #region <修改预售礼券状态 />

                    //-- 更新礼券信息
                    if (GParam.IsCertUse)
                    {
                        // Coupons are processed only when coupons are enabled and the sale is a
                        // normal sale. Each SHP line queues both a coupon update and a coupon flow
                        // record under the first sale line's flow number.
                        if (_frmMain.CurSaleWay == PosSaleWay.NormalWay)
                        {
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 礼券处理";
                                    GLog.WriteFlowUpdateLog(msg);
                                }
                            }
                            catch (Exception er)
                            {

                            }

                            // Coupon errors are shown and then swallowed, so the save continues.
                            // Any statements queued before the error stay in the list.
                            try
                            {
                                CertificateBll certbll = new CertificateBll();
                                foreach (t_rm_payflow payflow in _frmPay.ListPayFlow)
                                {
                                    if (payflow.pay_way == "SHP")
                                    {
                                        certbll.UpdateCertificate(payflow.card_no, _frmMain.ListSaleFlow[0].flow_no,
                                                                  GSale.CashierNo, GSale.BranchNo, posSqlList);

                                        certbll.InsertCertificateToFlow(payflow.card_no, _frmMain.ListSaleFlow[0].flow_no,
                                                                  GSale.CashierNo, GSale.BranchNo, posSqlList);
                                    }
                                }
                            }
                            catch (Exception ee)
                            {
                                MsgBox.Show("礼券更新状态出错，详细信息:\r\n" + ee.Message);
                            }
                        }
                    }

                    #endregion

                    #region <修改订单状态 />

                    //更新订单信息
                    if (_frmMain.OrderInfo.isOrderStatus)
                    {
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 订货处理";
                                GLog.WriteFlowUpdateLog(msg);
                            }
                        }
                        catch (Exception er) { }

                        // Order, deposit and on-account updates follow the same pattern: an error
                        // is shown to the cashier and the save continues without that update.
                        try
                        {
                            OrderBll orderbll = new OrderBll();

                            orderbll.UpdateRetOrder(_frmMain.OrderInfo.order_flow_no, _frmMain.ListSaleFlow[0].flow_no, posSqlList);

                        }
                        catch (Exception ee)
                        {
                            MsgBox.Show("订货更新状态出错，详细信息:\r\n" + ee.Message);
                        }
                    }

                    #endregion

                    #region <修改订单(定金) />

                    //更新订单信息
                    if (_frmPay.order_salespe_info != null)
                    {
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 订金处理";
                                GLog.WriteFlowUpdateLog(msg);
                            }
                        }
                        catch (Exception er)
                        {

                        }
                        try
                        {
                            SaleSpeInfoBll orderbll = new SaleSpeInfoBll();
                            orderbll.UpdateSaleOrderData(_frmPay.order_salespe_info.flow_no
                                , _frmMain.ListSaleFlow[0].flow_no
                                , _frmPay.order_salespe_info.sale_amt, GSale.CashierNo, posSqlList);

                        }
                        catch (Exception ee)
                        {
                            MsgBox.Show("订金状态出错，详细信息:\r\n" + ee.Message);
                        }
                    }

                    #endregion

                    #region <修改订单(挂账) />

                    //更新订单信息
                    if (_frmPay.gz_salespe_info != null)
                    {
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 挂账处理";
                                GLog.WriteFlowUpdateLog(msg);
                            }
                        }
                        catch (Exception er)
                        {

                        }
                        // DshBll.UpdateOrderData takes a list, so the single on-account record is
                        // wrapped in one.
                        List<t_rm_salespe_info> listgzinfo = new List<t_rm_salespe_info>();
                        listgzinfo.Add(_frmPay.gz_salespe_info);

                        try
                        {
                            DshBll orderbll = new DshBll();
                            orderbll.UpdateOrderData(listgzinfo, null, posSqlList);

                        }
                        catch (Exception ee)
                        {
                            MsgBox.Show("挂账状态出错，详细信息:\r\n" + ee.Message);
                        }
                    }

                    #endregion

                    #region <收银临时客户添价备注表 />
                    if (_frmMain.CustInfo != null)
                    {
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 临时客户处理";
                                GLog.WriteFlowUpdateLog(msg);
                            }
                        }
                        catch (Exception er)
                        {

                        }
                        //new 插入
                        SaleSpeInfoBll orderbll = new SaleSpeInfoBll();
                        // Unlike the order steps, this insert has no local catch, so its failure
                        // aborts the save before the transaction starts.
                        orderbll.InsertForSaleSpeInfo(_frmMain.CustInfo, posSqlList);
                    }
                    #endregion

                    #region <储值代金券 />

                    //储值代金券
                    if (RetListTend != null && RetListTend.Count > 0)
                    {
                        //限制品类列表
                        _vipBll.SavCardProjectUpdate(GSale.StoreNo, strFlowNo, RetVipInfo.card_id,
                              RetVipInfo.card_no, GSale.Operator.oper_id, GSale.SaleMan.sale_id, RetListTend, posSqlList);

                    }




                    #endregion

                    #region <小票点餐更新状态 />
                    // A non-empty pad order number queues that order's deletion, so it is removed
                    // only if the whole transaction commits.
                    if (!string.IsNullOrEmpty(_frmMain.PadOrderFlowNo))
                    {
                        PadGetOrderBill billpad = new PadGetOrderBill();

                        billpad.DeletePadOrder(GSale.StoreNo, _frmMain.PadOrderFlowNo, posSqlList);

                    }
                    #endregion

                    #region <数据库事务 />

                    // Opens the server transaction that runs every queued statement. The finally
                    // block below closes and disposes its connection on every outcome.
                    IDbTransaction itrans = CommBll.BeginSQLTrans();

                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId
                        + string.Format(" 联网状态：{0}连接地址{1}", strFlowNo, itrans.Connection.Database);
                            GLog.WriteFlowUpdateLog(msg);
                        }
                    }
                    catch (Exception er)
                    {
                        Logger.Instance.Error(er);
                        itrans.Rollback();
                    }

                    try
                    {
                        #region

                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存 ：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " _billBll.SaveData(posSqlList, itrans) 开始";
                                GLog.WriteFlowUpdateLog(msg);
                            }
                        }
                        catch (Exception er)
                        {

                        }

                        // Executes posSqlList inside the transaction. Any failure here or at
                        // commit goes to the catch below, which rolls back and rethrows.
                        _billBll.SaveData(posSqlList, itrans);

                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存 ：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 提交数据COMMIT 开始";
                                GLog.WriteFlowUpdateLog(msg);
                            }
                        }
                        catch (Exception er) { }

                        itrans.Commit();

                        //清除掉电保护数据
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 清除掉电保护数据  开始";
                                GLog.WriteFlowUpdateLog(msg);
                            }
                        }
                        catch (Exception er)
                        { }

                        // Runs after the commit, so its failure is only logged. The sale stays
                        // saved and the backup data may remain.
                        try
                        {
                            LostSaveBll lostSaveBll = new LostSaveBll();

                            lostSaveBll.DeleteTempData(DeleteModel.SucceedPurchase);
                        }
                        catch (Exception ee)
                        {
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 清除掉电保护数据 catch" + ee.Message;
                                    GLog.WriteFlowUpdateLog(msg);
                                }
                            }
                            catch (Exception er)
                            { }

                        }
                        //设置下一笔交易的单号序号
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 设置单号序号 开始";
                                GLog.WriteFlowUpdateLog(msg);
                            }
                        }
                        catch (Exception er)
                        { }
                        // Advancing the sequence is likewise only logged on failure, because the
                        // bill is already committed.
                        try
                        {
                            GFunc.SetFlowNo();
                        }
                        catch (Exception ee)
                        {
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 设置单号序号 catch" + ee.Message;
                                    GLog.WriteFlowUpdateLog(msg);
                                }
                            }
                            catch (Exception er) { }

                        }
                        #endregion
                    }
                    catch (Exception er)
                    {
                        Logger.Instance.Error(er);
                        // Rolls back only while the transaction still has a connection, then
                        // rethrows, so SaveData decides between retrying and the local fallback.
                        if (itrans != null && itrans.Connection != null)
                        {
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存失败：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 进入Catch分支，回滚数据ROLLBACK:" + er.Message;
                                    GLog.WriteFlowUpdateLog(msg);
                                }
                            }
                            catch (Exception ee)
                            {

                            }
                            itrans.Rollback();
                        }

                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存失败：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 进入Catch分支，其它异常:" + er.Message;
                                GLog.WriteFlowUpdateLog(msg);
                            }
                        }
                        catch (Exception ee)
                        {

                        }

                        throw er;
                    }
                    finally
                    {
                        //关闭事务
                        if (itrans.Connection != null && itrans.Connection.State != ConnectionState.Closed)
                        {
                            itrans.Connection.Close();
                            itrans.Connection.Dispose();
                        }
                    }

                    #endregion
                }
                catch (Exception er)
                {
                    #region <记录日志 />

                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存失败：UpdateData() ->连网状态 " + strFlowNo.TryStr() + " 进入Catch分支:" + er.Message;
                            GLog.WriteFlowUpdateLog(msg);
                        }
                    }
                    catch (Exception ee)
                    {

                    }

                    #endregion
                    // Every connected-path error is logged once more and rethrown. Errors from
                    // steps that handle their own failures, such as coupons and orders, never get
                    // here.
                    throw er;
                }
                #endregion

                #endregion
            }
            else
            {
                #region <断网状态下更新 />

                //-- 读取流水号
                try
                {
                    // Offline numbers are the first line's 16-character number with "T" in front.
                    // This value is used only for logging.
                    if (_frmMain.ListSaleFlow.Count > 0 && _frmMain.ListSaleFlow[0].flow_no.Length == 16)
                    {
                        strFlowNo = "T" + _frmMain.ListSaleFlow[0].flow_no;
                    }
                    else
                    {
                        strFlowNo = GFunc.GetFlowNo();
                    }
                }
                catch (Exception er)
                {
                    strFlowNo = GFunc.GetFlowNo();
                }

                try
                {
                    if (GLog.IsRecordFlowUpdateLog)
                    {
                        msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->断网状态 " + strFlowNo.TryStr();
                        GLog.WriteFlowUpdateLog(msg);
                    }
                }
                catch (Exception er)
                {

                }

                // Starts the local SQLite transaction. Unlike the connected path, the bill and
                // points are written through it directly instead of being queued.
                IDbTransaction itrans = CommBll.BeginSqliteTrans();
                try
                {
                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->断网状态 "
                        + strFlowNo.TryStr() + " 保存消费记录" + Environment.NewLine;
                            msg += "                UpdateData() ->断网状态 " + strFlowNo.TryStr() + " 销售流水记录数：" + _frmMain.ListSaleFlow.Count.ToString() + Environment.NewLine;
                            msg += "                UpdateData() ->断网状态 " + strFlowNo.TryStr() + " 付款流水记录数：" + _frmPay.ListPayFlow.Count.ToString();
                            GLog.WriteFlowUpdateLog(msg);
                        }
                    }
                    catch (Exception er)
                    {

                    }

                    // Only 16-character numbers are prefixed. A line that already carries "T" has
                    // 17 characters and is left as it is, so repeated calls never double the
                    // prefix.
                    foreach (t_rm_saleflow sflow in _frmMain.ListSaleFlow)
                    {
                        if (sflow.flow_no.Length == 16)
                        {
                            sflow.flow_no = "T" + sflow.flow_no;
                        }
                    }
                    foreach (t_rm_payflow payflow in _frmPay.ListPayFlow)
                    {
                        if (payflow.flow_no.Length == 16)
                        {
                            payflow.flow_no = "T" + payflow.flow_no;
                        }
                    }
                    // false selects the local write of the bill, using the open transaction.
                    _billBll.SavePosBill(false, _frmMain.ListSaleFlow, _frmPay.ListPayFlow, itrans);

                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存中：UpdateData() ->断网状态 " + strFlowNo.TryStr() + " 保存积分数据";
                            GLog.WriteFlowUpdateLog(msg);
                        }
                    }
                    catch (Exception er)
                    {

                    }

                    //更新积分表
                    if (_frmMain.VipSaleState)
                    {
                        t_rm_vip_acclist acclist = null;

                        VipRalvibexBll ralvibexBLL = new VipRalvibexBll(_frmMain.ListSaleFlow, _frmPay.ListPayFlow);

                        // Points are computed and written through the local transaction. Offline,
                        // wallet, stored-value, coupon and order updates are not made.
                        ralvibexBLL.ComputerVipPiont(_frmMain.VipInfo, ref acclist, itrans);

                        if (acclist == null)
                        {
                            _frmPay.RalvibexList = null;
                        }
                        else
                        {
                            _frmPay.RalvibexList = acclist.Clone() as t_rm_vip_acclist;
                        }
                    }

                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId
                        + string.Format(" 断网状态：{0}连接地址{1}", strFlowNo, itrans.Connection.Database);
                            GLog.WriteFlowUpdateLog(msg);
                        }
                    }
                    catch (Exception er)
                    {
                        Logger.Instance.Error(er);
                    }

                    itrans.Commit();

                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存成功：UpdateData() ->断网状态 " + strFlowNo.TryStr() + " 提交数据COMMIT";
                            GLog.WriteFlowUpdateLog(msg);
                        }
                    }
                    catch (Exception er)
                    {

                    }
                }
                catch (Exception er)
                {
                    // Rolls back while a connection exists, then rethrows to SaveData.
                    if (itrans != null && itrans.Connection != null)
                    {
                        itrans.Rollback();
                    }

                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            msg = "branch:" + GSale.StoreNo + " posid:" + GSale.PosId + "    流水保存失败：UpdateData() ->断网状态 " + strFlowNo.TryStr() + " 进入Catch分支，回滚数据ROLLBACK";
                            GLog.WriteFlowUpdateLog(msg);
                        }
                    }
                    catch (Exception ee)
                    {

                    }

                    throw er;
                }

                // This cleanup and the sequence update run after the commit, outside any try
                // block, so their exceptions still reach the caller although the sale is saved.
                LostSaveBll lostSaveBll = new LostSaveBll();

                lostSaveBll.DeleteTempData(DeleteModel.SucceedPurchase);

                //设置下一笔交易的单号序号
                GFunc.SetFlowNo();

                #endregion
            }

            // Returns true on every path that does not throw. Failure is reported only through
            // exceptions.
            return true;
        }

        /// <summary>
        /// 获取操作时间
        /// </summary>
        /// <param name="isServer"></param>
        /// <returns></returns>
        private DateTime GetOperDataTime(bool isServer)
        {
            // When connected, the time comes from the server through _otherBll; otherwise the
            // local clock is used. SaveData may still replace either value with local time.
            if (isServer)
            {
                return _otherBll.GetServerTime();

            }
            else
            {
                return
                    DateTime.Now;
            }
        }


    }
}
