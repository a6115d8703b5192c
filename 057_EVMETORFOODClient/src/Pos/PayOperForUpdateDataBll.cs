/*
 * Saves a finished POS sale. It stamps the flow number, store, cashier, time and member card onto
 * the sale lines and payment lines held by the main and payment forms, then writes them to the
 * server database or to the local SQLite store. SaveData drives the process and loops on failure,
 * so the cashier can retry the upload or fall back to a local save; UpdateData does the actual
 * write for one target. On the server path the changes are collected as SQL objects in a list and
 * run in one transaction, with a SQLite mirror when WCF is enabled. Both paths advance the flow
 * number and clear the power-loss backup after their commit.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Model.Pos.Device;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Base;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// Holds the two forms that own the current sale and the business objects used to write it.
    /// Callers build it with the main and pay forms, set RetListTend and RetVipInfo when
    /// stored-value project items were paid, and then call SaveData. UpdateData is public as well
    /// and reads the flow numbers that SaveData has stamped onto the lists.
    /// </summary>
    public class PayOperForUpdateDataBll
    {
        #region 变量定义

        /// <summary>
        /// Business objects created once per instance and reused across retries. _billBll builds,
        /// writes and checks sale bills, _otherBll supplies the server clock, _vipBll supplies card
        /// details for the receipt log, and certificatebll saves promotion certificates and random
        /// codes on both paths.
        /// </summary>
        SaleBillBll _billBll = new SaleBillBll();
        OtherBll _otherBll = new OtherBll();
        VipBll _vipBll = new VipBll();
        CertificateBll certificatebll = new CertificateBll();
        /// <summary>
        /// Holds the status text shown on the main form and written to the local operation log. It
        /// is only set after the save loop finishes without returning early.
        /// </summary>
        private string _retMsg = string.Empty;
        #endregion

        #region 变量属性

        /// <summary>
        /// The main form supplies the sale lines, member state, order and customer info. The pay
        /// form supplies payment lines, stored-value rows, gift data and special-sale records. Both
        /// are read and changed in place, so the flow numbers, prefixes and stamps written here are
        /// what the forms hold afterwards.
        /// </summary>
        private FrmMain _frmMain;
        private FrmPay _frmPay;

        #endregion

        #region 变量属性


        #region 储值付款处理==============================
        /// <summary>
        /// A non-empty list blocks every local save with a message. On the server path it makes
        /// UpdateData call SavCardProjectUpdate with RetVipInfo's card id and card number, so
        /// RetVipInfo must be set whenever this list has entries.
        /// </summary>
        public List<t_rm_tend_vip_info> RetListTend { get; set; }//储值付款时返回的结果句柄
        public t_rm_vip_info RetVipInfo { get; set; }//储值付款时返回的储值卡信息
        #endregion

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="frmMain">主窗体</param>
        /// <param name="frmPay">付款窗体</param>
        public PayOperForUpdateDataBll(FrmMain frmMain, FrmPay frmPay)
        {
            // Only stores the references. No list is read until SaveData or UpdateData runs, so
            // the forms may still change their lists after construction.
            _frmMain = frmMain;
            _frmPay = frmPay;         
        }

        #region  保存数据
        /// <summary>
        /// 保存销售数据 
        /// </summary>
        /// <param name="strFlowNo"></param>
        /// <returns></returns>
        public bool SaveData(ref string strFlowNo)
        {
            // In study mode nothing is stamped or written. strFlowNo keeps the caller's value, and
            // the method still sets IsReRead and returns true.
            if (!GParam.IsStudyFlag)   //非教学模式才进行更新
            {
                // A fresh flow number replaces whatever the caller passed in and is handed back
                // through the ref parameter. GFunc.SetFlowNo is only called once a write has
                // committed or the bill is found to be saved already. The random number goes onto
                // the payment lines only.
                strFlowNo = GFunc.GetFlowNo();  // 重新生成一个流水号
                string randNo = GFunc.GetRandNo();  //重设随机交易号
                // One timestamp is taken for the whole sale and stamped on every sale line,
                // payment line and promotion record. It comes from the server clock only when
                // connected with WCF off; otherwise it is the local clock.
                DateTime operateTime = GetOperDataTime(GConn.IsConnectServer);

                #region 会员消费记录信息日志=================
                // These strings collect comma-prefixed fragments for the flow update log, one per
                // stored-value or points payment. They stay empty when logging is off or no such
                // payment exists. The success log only adds the card details when cardIdaddNum is
                // non-empty.
                string cardStr = "";//储值卡记录
                string vipNumberStr = "";//会员积分付款记录
                string remainStr = "";//储值卡余额记录
                string cardIdaddNum = "";//卡号 
                string cardID = "";
                string cardNO = "";
                string vipCount = string.Empty;
                #endregion

                try
                {
                    // Errors from logging are swallowed here and in every similar block below, so
                    // a failing log never stops a sale from being saved.
                    if (GLog.IsRecordFlowUpdateLog)
                    {
                        string strUpdateLogFlow = "  流水保存中：SaveData() -> " + strFlowNo;
                        GLog.WriteFlowUpdateLog(strUpdateLogFlow);
                    }
                }
                catch (Exception ex)
                { }

                #region  销售及付款信息赋值

                // Each sale line gets the flow number, store, time, cashier and POS id. A line
                // keeps its own salesperson and rates. Only a blank sale_man takes the paying
                // salesperson's id, return rate and duty rate, so a line with its own salesperson
                // keeps that person's commission figures.
                foreach (t_rm_saleflow modSale in _frmMain.ListSaleFlow)  //销售流水赋值
                {
                    modSale.flow_no = strFlowNo;
                    modSale.branch_no = GSale.StoreNo;
                    modSale.oper_date = operateTime;
                    //服务员可以为空，只有在该单明细销售员（流水中）为空的时候才使用付款的销售员
                    if (modSale.sale_man == "")
                    {
                        modSale.sale_man = GSale.SaleMan.sale_id;
                        modSale.sale_rate = GSale.SaleMan.return_rate;
                        modSale.sale_duty_rate = GSale.SaleMan.sale_duty_rate;
                    }
                    modSale.oper_id = GSale.CashierNo;
                    modSale.posid = GSale.PosId;
                    // A null spec_flag becomes an empty string, so the bill SQL built later never
                    // receives null for it.
                    if (modSale.spec_flag == null)
                    {
                        modSale.spec_flag = string.Empty;
                    }
                    // Both card fields receive the trimmed member card id during a member sale and
                    // are blank otherwise. This overwrites any card value the line already had.
                    modSale.card_no = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id.Trim() : string.Empty;
                    modSale.card_id = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id.Trim() : string.Empty;
                    // Rounds to cents with midpoint away from zero: a value of exactly 2.345
                    // becomes 2.35, and -2.345 becomes -2.35, where the default banker's rounding
                    // would give 2.34.
                    modSale.sale_money = Math.Round(modSale.sale_money, 2, MidpointRounding.AwayFromZero);
                }

                // payflowcount follows the foreach position. It is only advanced inside the
                // logging block, and that block is the only place that uses it to index
                // ListPayFlow, so it always points at the same row as modPay.
                int payflowcount = 0;
                foreach (t_rm_payflow modPay in _frmPay.ListPayFlow)  //付款流水赋值及会员消费记录日志赋值
                {
                    // Payment lines share the sale's flow number, random number, store, time and
                    // trimmed shift number. As with sale lines, only a blank salesperson is filled
                    // in from the current one, and the cashier number goes into both oper_id and
                    // cashier_no.
                    modPay.flow_no = strFlowNo;
                    modPay.RandomNo = randNo;
                    modPay.branch_no = GSale.StoreNo;
                    modPay.oper_date = operateTime;
                    modPay.shift_no = GSale.ShiftNumber.Trim();
                    //服务员可以为空，只有在付款流水的销售员为空的时候才使用当前销售员
                    if (modPay.sale_man == "")
                    {
                        modPay.sale_man = GSale.SaleMan.sale_id;  
                    }
                    modPay.oper_id = GSale.CashierNo;
                    modPay.cashier_no = GSale.CashierNo;
                    // A null memo becomes empty. The coupon step in UpdateData calls memo.IndexOf
                    // on SHP payments and relies on this replacement.
                    if (modPay.memo == null)
                    {
                        modPay.memo = string.Empty;
                    }
                    #region 小票打印信息日志
                    if (GLog.IsRecordFlowUpdateLog)
                    {
                        // For a stored-value payment the log collects the card number, the amount
                        // and the remaining balance. cardID is only overwritten by a non-empty
                        // card_id, so it can carry over from an earlier row. The card's
                        // consumption count is looked up for each row. It is raised by one when
                        // cardID matches the card number, so a stored count of 4 is logged as 5;
                        // otherwise the stored count is logged as it is.
                        if (_frmPay.ListPayFlow[payflowcount].pay_way == "SAV")
                        {
                            //会员价或者会员免费，会员卡付款
                            if (_frmPay.ListPayFlow[payflowcount].card_id != "")
                            {
                                cardID = _frmPay.ListPayFlow[payflowcount].card_id;
                            }
                            cardNO = _frmPay.ListPayFlow[payflowcount].card_no;
                            cardIdaddNum = cardIdaddNum + ", " + cardNO;
                            cardStr = cardStr + ", " + _frmPay.ListPayFlow[payflowcount].pay_amount.ToString();
                            remainStr = remainStr + ", " + _frmPay.ListPayFlow[payflowcount].remain_amt.ToString();

                            if (cardID != "" && cardID == cardNO)
                            {
                                vipCount = vipCount + ", " + (_vipBll.GetVipInfo(cardNO).consum_count + 1).ToString();
                            }
                            else
                            {
                                vipCount = vipCount + ", " + (_vipBll.GetVipInfo(cardNO).consum_count).ToString();
                            }
                        }
                        // A points payment logs its card id, a stored-value amount of 0, the
                        // remaining balance, the points amount and the stored consumption count
                        // plus one. A sale whose only logged payment is one such row leaves
                        // cardStr as a comma, a space and 0, which the success log tests for.
                        if (_frmPay.ListPayFlow[payflowcount].pay_way == "VIP")
                        {
                            cardID = _frmPay.ListPayFlow[payflowcount].card_id;
                            //纯会员积分付款,会员卡付款
                            cardIdaddNum = cardIdaddNum + ", " + _frmPay.ListPayFlow[payflowcount].card_id;
                            cardStr = cardStr + ", " + 0;
                            remainStr = remainStr + ", " + _frmPay.ListPayFlow[payflowcount].remain_amt.ToString();
                            vipNumberStr = vipNumberStr + ", " + _frmPay.ListPayFlow[payflowcount].pay_amount.ToString();
                            vipCount = vipCount + ", " + (_vipBll.GetVipInfo(cardID).consum_count + 1).ToString();
                        }
                        payflowcount++;
                    }
                    #endregion
                }
                foreach (t_rm_gift_certificate modLetter in _frmPay.List_t_rm_gift_certificate)  //信图单赋值
                {
                    // Gift certificate numbers get the POS id and the six-digit yyMMdd form of the
                    // operation time put in front of their existing number. Validity starts at the
                    // operation time and ends pos_Gift_use_days later at the same time of day.
                    // With a setting of 30, the end date is 30 days after the start.
                    modLetter.giftcert_no = GSale.PosId + operateTime.ToString("yyMMdd") + modLetter.giftcert_no;
                    modLetter.begin_date = operateTime;
                    modLetter.end_date = operateTime.AddDays(GParam.pos_Gift_use_days);
                    modLetter.oper_date = operateTime;
                }
                foreach (t_rm_gift_branch modgift in _frmPay.List_t_rm_gift_branch)  //赠送回执单赋值
                {
                    // Gift receipts and gift item rows get the same POS id and date prefix and are
                    // tied to this sale's flow number, so they can be found with the sale.
                    modgift.Gift_no = GSale.PosId + operateTime.ToString("yyMMdd") + modgift.Gift_no;
                    modgift.Gift_flow = strFlowNo;
                }
                foreach (t_rm_gift_item_cls Gift_Item in _frmPay.List_t_rm_gift_item_cls) //赠品款式赋值
                {
                    Gift_Item.Gift_no = GSale.PosId + operateTime.ToString("yyMMdd") + Gift_Item.Gift_no;
                    Gift_Item.Gift_flow = strFlowNo;
                }
                #endregion

                #region "更新数据"
                // The try body breaks out of the loop once the bill is saved. The catch returns,
                // continues to rerun UpdateData, or saves locally and falls through to the final
                // break. Only the cashier's retry choice after an exception repeats the loop.
                while (true)   //执行失败弹出下次提示
                {
                    try //测试该单是否已经保存成功 
                    {
                        //1.保存服务器端
                        if (!UpdateData(GConn.IsConnectServer))  //实际保存数据到POS前台服务器 
                        {
                            // A false result from UpdateData ends the save with no message here.
                            // On the local path this happens when a stored-value card payment is
                            // refused.
                            return false;
                        }

                        #region 联网情况下单号是否保存成功查询，保存失败本地保存
                        //联网状态检查销售单据是否保存成功，保存失败弹出“重传”提示框，点“是”重新上传，点“否”将交易数据本地保存
                        //已经断网状态进行的保存流水缴款单,不检查是否保存成功
                        if (GConn.IsConnectServer)
                        {
                            // When connected, the bill is looked up by flow number to confirm it
                            // arrived. The second argument is true only when WCF is off. A save
                            // made while offline skips this check.
                            bool isExistSale = true;
                            if (!AppInfo.EnableWCF)
                            {
                                isExistSale = _billBll.IsExistSaleBill(strFlowNo, true);
                            }
                            else
                            {
                                isExistSale = _billBll.IsExistSaleBill(strFlowNo, false);
                            }

                            if (!isExistSale)  //没有存在
                            {
                                // If the bill is missing, the cashier chooses. Yes checks the
                                // connection first and returns false with a message if it is down;
                                // otherwise UpdateData(true) runs once more and the method goes on
                                // to the success log. No tries a local save instead.
                                DialogResult result = MsgBox.ShowYesNo(string.Format("该单[{0}]未保存成功，是否重新上传？\r\n <是>则重新上传 <否>则将保存至本地！", strFlowNo));
                                if (result == DialogResult.Yes)
                                {
                                    if (!GConn.CheckDbConnect2())//重传时检查网络
                                    {
                                        MsgBox.Show("与服务器连接失败！系统将自动转为单机销售方式！");
                                        return false;
                                    }
                                    UpdateData(true);  //重新实际保存数据到POS前台服务器
                                }
                                else
                                {
                                    string strMessage = string.Empty;

                                    // A local save is refused for order delivery, deposits,
                                    // on-account sales, stored-value project payments and SHP
                                    // coupon payments. Each case shows a message and returns false
                                    // so the cashier can pick another payment method. The coupon
                                    // loop only records the message, and it is shown after the
                                    // loop ends.
                                    if (_frmMain.OrderInfo.isOrderStatus)  //订货发料
                                    {
                                        strMessage = string.Format("当前存在订货处理，不能在断网状态下保存，请重新选择付款方式！");
                                        MsgBox.Show(strMessage);
                                        return false;
                                    }
                                    if (_frmPay.order_salespe_info != null)  //订金
                                    {
                                        strMessage = string.Format("当前存在订金处理，不能在断网状态下保存，请重新选择付款方式！");
                                        MsgBox.Show(strMessage);
                                        return false;
                                    }
                                    if (_frmPay.gz_salespe_info != null)  //挂账
                                    {
                                        strMessage = string.Format("当前存在挂账处理，不能在断网状态下保存，请重新选择付款方式！");
                                        MsgBox.Show(strMessage);
                                        return false;
                                    }
                                    if (RetListTend != null && RetListTend.Count > 0)  //储值付款
                                    {
                                        strMessage = string.Format("当前存在储值卡项目付款，不能在断网状态下保存，请重新选择付款方式！");
                                        MsgBox.Show(strMessage);
                                        return false;
                                    }
                                    foreach (t_rm_payflow modPay in _frmPay.ListPayFlow)
                                    {
                                        if (modPay.pay_way == "SHP")
                                        {
                                            strMessage = string.Format("当前存在礼券付款，不能在断网状态下保存，请重新选择付款方式！");
                                            break;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(strMessage))
                                    {
                                        MsgBox.Show(strMessage);
                                        return false;
                                    }
                                    // The local save writes to SQLite with T-prefixed flow
                                    // numbers. A false result, such as a refused stored-value card
                                    // payment, ends the save without the success message.
                                    if (!UpdateData(false))
                                    {
                                        return false;
                                    }
                                }
                            }
                        } 
                        #endregion

                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                string strUpdateLogFlow = "  流水保存成功：SaveData() -> " + strFlowNo;
                                if (cardIdaddNum != "")
                                {
                                    // Each collected string begins with a comma, and Substring(1,
                                    // Length - 1) drops only that first character. For example, ",
                                    // A01, B02" is logged as " A01, B02", which still starts with
                                    // a space.
                                    strUpdateLogFlow = strUpdateLogFlow + "  储值卡号:" + cardIdaddNum.Substring(1, cardIdaddNum.Length - 1)
                                        + "  本次消费金额:" + cardStr.Substring(1, cardStr.Length - 1)
                                        + "  储值卡余额:" + remainStr.Substring(1, remainStr.Length - 1)
                                        + "  消费次数合计:" + vipCount.Substring(1, vipCount.Length - 1);
                                    if (vipNumberStr != "")
                                    {
                                        strUpdateLogFlow = strUpdateLogFlow + "  会员积分付款金额：" + vipNumberStr.Substring(1, vipNumberStr.Length - 1);
                                        // cardStr equals a comma, a space and 0 when the single
                                        // logged entry added a stored-value amount of 0, as a lone
                                        // points payment does. That is the case the note text
                                        // describes.
                                        if (cardStr == ", 0")
                                        {
                                            strUpdateLogFlow += "  备注：纯会员积分付款，只记录卡号和消费次数，储值卡余额没取值，为0";
                                        }
                                    }
                                }
                                GLog.WriteFlowUpdateLog(strUpdateLogFlow);
                            }
                        }
                        catch (Exception)
                        { }
                        // Leaving the loop here skips the catch handling. The method then records
                        // the cashier payment data and shows the success message.
                        break;
                    }
                    catch (Exception ex)  
                    {
                        // An error message that names the i_rm_saleflow_6 index is treated as
                        // proof that the bill is already inserted. Cashier payment data is
                        // recorded, the flow number is advanced, and true is returned without the
                        // normal success message or the later cashier save.
                        if (ex.Message.Contains("i_rm_saleflow_6")) //重复插入触发唯一索引错误，该单已保存
                        {
                            SaveCashierPayFlow();  //保存收银员缴款数据
                            GFunc.SetFlowNo();  //set之前的号

                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    string strUpdateLogFlow = "  流水保存失败：SaveData() -> 进入Catch分支，重复插入触发唯一索引错误" + strFlowNo;
                                    GLog.WriteFlowUpdateLog(strUpdateLogFlow);
                                }
                            }
                            catch (Exception)
                            { }

                            return true;
                        }

                        //如果流水保存失败，交易应该切换到本机，进行本地保存
                        if (GConn.IsConnectServer)
                        {
                            #region 自动处理（联网状态下保存流水错误自动处理）
                            //联网状态因流水保存失败，点“是”重新数据上传，点“否”将交易数据本地保存
                            DialogResult resultYesNo = MsgBox.ShowYesNo("上传销售数据失败，是否重新上传？\r\n <是>  选择上传  <否> 保存至本地 \r\n\r\n详细错误信息如下:\r\n" + ex.Message);

                            // Any other failure while connected shows the error text and lets the
                            // cashier choose. Yes logs the choice and continues the loop, which
                            // rebuilds and resends everything to the server under the same flow
                            // number. No logs the choice and runs the local save below.
                            if (resultYesNo == DialogResult.Yes)//点“是”，重新数据上传
                            {
                                try
                                {
                                    if (GLog.IsRecordFlowUpdateLog)
                                    {
                                        string strUpdateLogFlow = "  流水保存失败：SaveData() -> 连网状态，进入Catch分支，选择是重新保存至服务器 " + strFlowNo + ex.Message;
                                        GLog.WriteFlowUpdateLog(strUpdateLogFlow);
                                    }
                                }
                                catch (Exception)
                                { }

                                continue;  //continue跳回过程实际保存数据库
                            }
                            else
                            {
                                try
                                {
                                    if (GLog.IsRecordFlowUpdateLog)
                                    {
                                        string strUpdateLogFlow = "  流水保存失败：SaveData() -> 连网状态，进入Catch分支，选择否保存至本地 " + strFlowNo + ex.Message;
                                        GLog.WriteFlowUpdateLog(strUpdateLogFlow);
                                    }
                                }
                                catch (Exception)
                                { }

                                // The same refusals as on the bill-not-found path apply before
                                // saving locally. The else-if chain stops at the first special
                                // case it finds, so only one message is shown.
                                string strMessage = string.Empty;

                                if (_frmMain.OrderInfo.isOrderStatus)  //订货发料
                                {
                                    strMessage = string.Format("当前存在订货处理，不能在断网状态下保存，请重新选择付款方式！");
                                    MsgBox.Show(strMessage);
                                    return false;
                                }
                                else if (_frmPay.order_salespe_info != null)  //订金
                                {
                                    strMessage = string.Format("当前存在订金处理，不能在断网状态下保存，请重新选择付款方式！");
                                    MsgBox.Show(strMessage);
                                    return false;
                                }
                                else if (_frmPay.gz_salespe_info != null)  //挂账
                                {
                                    strMessage = string.Format("当前存在挂账处理，不能在断网状态下保存，请重新选择付款方式！");
                                    MsgBox.Show(strMessage);
                                    return false;
                                }
                                else if (RetListTend != null && RetListTend.Count > 0)  //储值付款
                                {
                                    strMessage = string.Format("当前存在储值卡项目付款，不能在断网状态下保存，请重新选择付款方式！");
                                    MsgBox.Show(strMessage);
                                    return false;
                                }
                                else   //没有特殊
                                {
                                    // Coupon ("SHP") payments cannot be saved locally either. This
                                    // check is made on the "bill not found" path above as well.
                                    foreach (t_rm_payflow modPay in _frmPay.ListPayFlow)
                                    {
                                        if (modPay.pay_way == "SHP")
                                        {
                                            strMessage = string.Format("当前存在礼券付款，不能在断网状态下保存，请重新选择付款方式！");
                                            break;
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(strMessage))
                                    {
                                        MsgBox.Show(strMessage);
                                        return false;
                                    }
                                    if (!UpdateData(false))
                                    {
                                        return false;
                                    }
                                    // After a successful local save, the client is switched to
                                    // local mode at the point of failure. Later sales use local
                                    // storage, and the switch is written to the local operation
                                    // log.
                                    MsgBox.Show("销售数据本地保存成功，将转为断网销售!");
                                    //在出错的地方转断网
                                    GConn.ChangeToLocal();
                                    GLog.WriteLocalOperLog("联网转断网销售!");
                                }
                            }

                            #endregion
                        }
                        else
                        {
                            //本机情况下，直接抛出异常到上层
                            throw ex;
                        }
                    }
                    // Reached after a local save made from the catch; the retry path uses continue
                    // and never gets here. When offline, the catch rethrows the original
                    // exception, so nothing after the loop runs and the caller gets the error.
                    break;
                }
                #endregion

                #region 保存收银员缴款数据
                // Cashier payment data is recorded once the bill is saved on the server or
                // locally. Errors in that step are only logged, so the sale still reports success.
                SaveCashierPayFlow();
                #endregion
                _retMsg = "付款数据保存成功,交易完毕。";
                _frmMain.ShowMessage(_retMsg);
                GLog.WriteLocalOperLog(_retMsg);
            }
            // Every path that reaches here sets IsReRead and returns true, including study mode,
            // where nothing was saved.
            _frmMain.IsReRead = true;
            return true;
        }

        /// <summary>
        /// 保存收银员缴款数据
        /// </summary>
        private void SaveCashierPayFlow()
        {
            // All payment lines go to AccountBll in one call. Any exception is written to the
            // error log and swallowed, so callers cannot tell whether the cashier data was stored.
            try
            {
                AccountBll acctBll = new AccountBll();
                acctBll.SaveCashierPayFlow(_frmPay.ListPayFlow);
            }
            catch (Exception err)
            {
                GLog.WriteErrorLog("保存收银员对账数据异常," + err.Message);
            }
        }
        #endregion

        #region 更新数据（联网+断网，单号重复重传）
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="isServer">是否保存到服务器true,本机false</param>
        public bool UpdateData(bool isServer)
        {
            // flowlog collects timestamped steps for the whole call and is written from a finally
            // block, so one log entry describes the save whether it succeeds or fails. isExitsSav
            // records whether the local path refused a stored-value card payment.
            string flowlog = string.Empty;
            bool isExitsSav = false;
            #region  保存到服务器，联网
            if (isServer)  //联网状态
            {
                #region 初始化单号
                //ORACLE流水为T+RP，因此保存时不加T，且应为RP
                string flowNo = "";
                try
                {
                    // The first sale line's flow number is reused when it is exactly 16 characters
                    // long. Otherwise, or when the list is empty or the number is null, a new
                    // number comes from GFunc. This flowNo is used in the log and in the
                    // stored-value, wallet and project SQL.
                    if (_frmMain.ListSaleFlow.Count > 0 && _frmMain.ListSaleFlow[0].flow_no.Length == 16)
                    {
                        flowNo = _frmMain.ListSaleFlow[0].flow_no;  //RP开头
                    }
                    else
                    {
                        flowNo = GFunc.GetFlowNo(); 
                    }
                }
                catch (Exception ex)
                {
                    flowNo = GFunc.GetFlowNo();
                }

                try
                {
                    if (GLog.IsRecordFlowUpdateLog)
                    {
                        flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo) + Environment.NewLine;
                    }
                }
                catch (Exception)
                { }
                #endregion

                #region 分析：添加的内容：判断是否需要提交零钱包余额，原理是:零钱包的金额和储值金额在同一个储值卡中

                #region 1 获取储值卡卡号 如果是非1,说明零钱包和储值卡金额没有合并在一起，不需要提交

                VipBll _vipbl = new VipBll();

                //记录零钱包余额，如果没有加载不用处理
                decimal jmAmt = 0;

                // The wallet balance is read before any SQL is built. This happens only when
                // connected, the wallet option is on, a member with a card id is active, and
                // either the card's saving_flag is not 1 or IsSavSmallPay is set. Otherwise jmAmt
                // stays 0, and the wallet step below is skipped by the same test.
                if (GConn.IsConnectServer
                    && GParam.IsVipSmallPay
                    && _frmMain.VipSaleState && _frmMain.VipInfo != null && !string.IsNullOrEmpty(_frmMain.VipInfo.card_id))
                {
                    if ((_frmMain.VipInfo.saving_flag != "1")
                        || GParam.IsSavSmallPay)
                    {
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 取零钱包余额") + Environment.NewLine;
                            }
                        }
                        catch (Exception)
                        { }

                        jmAmt = _vipbl.GetResidualAmtByVip(_frmMain.VipInfo.card_id);
                    }
                }
                #endregion
                #endregion


                // Each step below adds SQL objects to this list. _billBll.SaveData runs them later
                // inside one server transaction, and that transaction is opened only after the
                // whole list is built.
                List<PosSqlClass> posSqlList = new List<PosSqlClass>();//保存业务流水SQL

                try
                {
                    try
                    {
                        if (AppInfo.EnableWCF)
                        {
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 更新会员积分") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }

                            // With WCF on, no sale bill SQL goes into the list here. Member points
                            // are added only when the first payment has no voucher number and a
                            // member sale is active. Reading ListPayFlow[0] requires at least one
                            // payment line.
                            string voucherNo = _frmPay.ListPayFlow[0].voucher_no;
                            if (string.IsNullOrEmpty(voucherNo) && _frmMain.VipSaleState)
                            {
                                VipRalvibexBll bll = new VipRalvibexBll(_frmMain.ListSaleFlow, _frmPay.ListPayFlow, _frmMain.VipLessSalePrice);
                                bll.ComputerVipPiontForWcf(_frmMain.VipInfo, posSqlList);
                            }
                        }
                        else
                        {
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 保存消费记录") + Environment.NewLine;
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "                UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 销售流水记录数：" + _frmMain.ListSaleFlow.Count.ToString()) + Environment.NewLine;
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "                UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 付款流水记录数：" + _frmPay.ListPayFlow.Count.ToString()) + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }

                            // Without WCF, the sale and payment lines are turned into SQL first,
                            // and member points go into the same list after them. The returned
                            // account entry is cloned onto the pay form, or the form's entry is
                            // cleared when none comes back.
                            _billBll.SavePosBill(true, _frmMain.ListSaleFlow, _frmPay.ListPayFlow, posSqlList);

                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 更新会员积分") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }

                            #region 更新增减积分情况
                            if (_frmMain.VipSaleState)
                            {
                                t_rm_vip_acclist retRalvibexList = null;
                                VipRalvibexBll bll = new VipRalvibexBll(_frmMain.ListSaleFlow, _frmPay.ListPayFlow, _frmMain.VipLessSalePrice);
                                bll.ComputerVipPiont(_frmMain.VipInfo, ref retRalvibexList, posSqlList);
                                if (retRalvibexList == null)
                                {
                                    _frmPay.RalvibexList = null;
                                }
                                else
                                {
                                    // A clone is kept on the pay form so that later changes to
                                    // retRalvibexList do not change what the form shows.
                                    _frmPay.RalvibexList = retRalvibexList.Clone() as t_rm_vip_acclist;
                                }
                            }
                            #endregion
                        }

                        #region  储值卡金额更新

                        string _flow_no = flowNo;

                        // Stored-value rows are processed unless the main form marks the sale as
                        // paid by WeChat. Each row's card is matched against the pay form's loaded
                        // cards by trimmed, case-insensitive id. A missing card throws, which ends
                        // the save before the server transaction is opened.
                        if (_frmPay._dtSavPayList != null)  //存在储值付款，就肯定存在储值卡明细
                        {
                            if (!this._frmMain.PaiedByWx)//如果是微信付款则不执行
                            { 
                            //循环储值卡付款的所有储值卡，更新剩余金额
                            foreach (DataRow drRow in _frmPay._dtSavPayList.Rows)
                            {
                                //根据储值卡号查询详细信息
                                string cardId = drRow["card_id"].TryStr();

                                var modVip = _frmPay._lstSavVips.Find(a => a.card_id.Trim().ToUpper() == cardId.Trim().ToUpper());

                                if (modVip == null)
                                {
                                    throw new Exception(string.Format("储值卡[{0}]信息未找到", cardId));
                                }

                                // A row whose memo is the stored-value payment text is a spend and
                                // updates the card amount with a spend record. Any other memo is
                                // handled below as a recharge.
                                if (drRow["pay_flow_memo"].ToString().Trim() == "储值卡付款")
                                {
                                    #region  消费-储值，需要更新储值卡的额度，保存消费流水

                                    //与会员共用储值卡时，零钱包余额需要在提交的时候减去储值卡付款金额
                                    if (_frmMain.VipInfo.card_id == modVip.card_id)
                                    {
                                        // When the spending card is the member's own card, the
                                        // amount also comes off the wallet balance to be
                                        // submitted. For example, a balance of 50 with a 20 spend
                                        // leaves 30.
                                        jmAmt -= drRow["pay_amt"].TryDec();
                                    }
                                    // The new balance is the loaded remain_amt minus this row's
                                    // amount. For example, 100 minus 30 gives 70, which is written
                                    // into the spend record as text.
                                    decimal balance = modVip.remain_amt - drRow["pay_amt"].TryDec();   //1.储值卡之前剩余	//2.减去储值卡付款的金额获得新的储值卡剩余

                                    _vipbl.SavCardAmtUpdate2(drRow["card_id"].ToString(), drRow["jm_residual_amt"].ToString(), _frmMain.VipInfo, posSqlList);

                                    //储值卡更新额度保存流水
                                    _vipbl.SavCardAmtUpdate2Sql(GSale.BranchNo, _flow_no, modVip.card_type, modVip.card_id, modVip.card_no, GSale.CashierNo, drRow["pay_amt"].TryDec(), balance.ToString(), posSqlList);

                                    #endregion
                                }
                                else
                                {
                                    #region  充值 - 需要更新储值卡的额度，保存消费流水
                                    // For a recharge, the card update and its record both take the
                                    // row's jm_residual_amt as given instead of a computed
                                    // balance.
                                    _vipbl.SavCardSendAmtUpdate2(drRow["card_id"].ToString(), drRow["jm_residual_amt"].ToString(), _frmMain.VipInfo, posSqlList);
                                    _vipbl.SavCardSendAmtUpdate2Sql(GSale.BranchNo, _flow_no, modVip.card_type, modVip.card_id, modVip.card_no, GSale.CashierNo, drRow["pay_amt"].TryDec(), drRow["jm_residual_amt"].ToString(), posSqlList);
                                    #endregion
                                }
                            }
                            }
                        }

                        #endregion

                        #region 处理零钱包

                        // Uses the same test as the read above. LEP payments lower and LEV
                        // payments raise the balance before it is submitted, and LEV amounts are
                        // also summed in lev. For example, jmAmt 30 with an LEP of 5 and an LEV of
                        // 3 gives 28 submitted and lev 3.
                        if (GConn.IsConnectServer
                            && GParam.IsVipSmallPay
                            && _frmMain.VipSaleState && _frmMain.VipInfo != null && !string.IsNullOrEmpty(_frmMain.VipInfo.card_id))
                        {
                            if (!(_frmMain.VipInfo.saving_flag == "1")
                                || GParam.IsSavSmallPay)
                            {

                                try
                                {
                                    if (GLog.IsRecordFlowUpdateLog)
                                    {
                                        flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 更新零钱包余额") + Environment.NewLine;
                                    }
                                }
                                catch (Exception)
                                { }

                                decimal lev = 0;  //lev冲正
                                foreach (var pay in _frmPay.ListPayFlow)
                                {
                                    if (pay.pay_way == "LEP")
                                    {
                                        jmAmt -= pay.pay_amount;
                                    }
                                    else if (pay.pay_way == "LEV")
                                    {
                                        jmAmt += pay.pay_amount;
                                        lev += pay.pay_amount;
                                    }
                                }
                                string returnCardNo = "";

                                // Only the final computed balance is submitted, and returnCardNo
                                // is passed as an empty string.
                                _vipbl.CardSmallAmtByRMB(GSale.BranchNo, _frmMain.VipInfo.card_id, jmAmt, returnCardNo, posSqlList);//只提交零钱包的余额即可

                                // When the card's saving_flag is 1 and some LEV amount was paid,
                                // the residual amount is also adjusted by lev under the current
                                // operator, this flowNo and the submitted balance.
                                if (_frmMain.VipInfo.saving_flag == "1"
                                    && lev > 0)
                                {
                                    _vipbl.UpdateResidualAmtBySmall(_frmMain.VipInfo, lev, GSale.Operator.oper_id, flowNo, jmAmt, posSqlList);
                                }
                            }
                        }

                        #endregion

                        //礼券保存
                        if ((GParam.IsCertUse
                            || SIIniFile.GetLocalSysParam("pos", "isUseNewGift", "0", Application.StartupPath + "\\zmbal3.ini") == "1")
                            && _frmMain.CurSaleWay == PosSaleWay.SaleBill)
                        {
                            #region 礼券处理

                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 礼券处理") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }

                            // Coupon handling runs for bill sales when IsCertUse is set or the
                            // isUseNewGift key in the pos section of zmbal3.ini beside the
                            // executable reads 1. Each SHP payment whose memo lacks the
                            // online-coupon text is marked with its card number, the first sale
                            // line's flow number, the cashier and the branch.
                            try
                            {
                                CertificateBll certBll = new CertificateBll();
                                foreach (var pay in _frmPay.ListPayFlow)
                                {
                                    if (pay.pay_way == "SHP" && pay.memo.IndexOf("线上优惠券")==-1)
                                    {
                                        //装入单号、收银员、门店号
                                        certBll.UpdateCertificate(pay.card_no, _frmMain.ListSaleFlow[0].flow_no, GSale.CashierNo, GSale.BranchNo, posSqlList);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors while building the coupon, order and deposit SQL are
                                // shown and rethrown, so the sale is not committed without those
                                // updates. On-account errors are shown but not rethrown.
                                MsgBox.Show("礼券更新状态出错，详细信息:\r\n" + ex.Message);
                                throw;
                            }
                            #endregion
                        }
                        //保存订货信息
                        if (_frmMain.OrderInfo.isOrderStatus)
                        {
                            #region 订货状态
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 订货处理") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }

                            // Order delivery links the original order flow number to the first
                            // sale line's flow number.
                            try
                            {
                                OrderBll ob = new OrderBll();
                                ob.UpdateRetOrder(_frmMain.OrderInfo.order_flow_no, _frmMain.ListSaleFlow[0].flow_no, posSqlList);
                            }
                            catch (Exception ex)
                            {
                                MsgBox.Show("订货更新状态出错，详细信息:\r\n" + ex.Message);
                                throw;
                            }
                            #endregion
                        }

                        #region 订金保存处理
                        if (_frmPay.order_salespe_info != null)
                        {
                            #region 订金处理
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 订金处理") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }

                            try
                            {
                                // A deposit record links its own flow number and sale amount to
                                // the first sale line's flow number under the current cashier.
                                SaleSpeInfoBll ssBll = new SaleSpeInfoBll();
                                ssBll.UpdateSaleOrderData(_frmPay.order_salespe_info.flow_no, _frmMain.ListSaleFlow[0].flow_no, _frmPay.order_salespe_info.sale_amt, GSale.CashierNo, posSqlList);
                            }
                            catch (Exception ex)
                            {
                                MsgBox.Show("订金状态出错，详细信息:\r\n" + ex.Message);
                                throw;
                            }
                            #endregion
                        }
                        #endregion
                        #region 挂账保存处理
                        if (_frmPay.gz_salespe_info != null)
                        {
                            #region 挂账处理
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 挂账处理") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }


                            // The single on-account record is wrapped in a one-item list for
                            // DshBll.UpdateOrderData, which also receives null as its second list.
                            List<t_rm_salespe_info> lst = new List<t_rm_salespe_info>();
                            lst.Add(_frmPay.gz_salespe_info);
                            try
                            {
                                DshBll dshBll = new DshBll();
                                dshBll.UpdateOrderData(lst, null, posSqlList);
                            }
                            catch (Exception ex)
                            {
                                MsgBox.Show("挂账状态出错，详细信息:\r\n" + ex.Message);
                            }
                            #endregion
                        }
                        #endregion


                        if (_frmMain.CustInfo != null)
                        {
                            #region 临时客户处理
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 临时客户处理") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }


                            // A temporary customer set on the main form is inserted with the sale.
                            // Errors here have no local catch and end the save through the outer
                            // catch.
                            SaleSpeInfoBll ssBll = new SaleSpeInfoBll();
                            ssBll.InsertForSaleSpeInfo(_frmMain.CustInfo, posSqlList);
                            #endregion
                        }
                        #region 储值付款处理
                        // Stored-value project payments are written under this flowNo with
                        // RetVipInfo's card id and number, plus the store, operator and
                        // salesperson.
                        if (RetListTend != null && RetListTend.Count > 0)
                        {
                            _vipbl.SavCardProjectUpdate(GSale.StoreNo, flowNo, RetVipInfo.card_id, RetVipInfo.card_no, GSale.Operator.oper_id, GSale.SaleMan.sale_id, RetListTend, posSqlList);
                        }
                        #endregion
                        // Promotion certificates, receipts and gift items are saved only for bill
                        // sales with the option on and at least one certificate. isServer is
                        // passed through, and both transaction arguments are null because the SQL
                        // goes into the list.
                        if (GParam.pos_Gift_exctrl
                            && _frmPay.List_t_rm_gift_certificate != null
                            && _frmPay.List_t_rm_gift_certificate.Count > 0
                            && _frmMain.CurSaleWay == PosSaleWay.SaleBill)
                        {
                            #region 买满赠促销信息
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 保存买满赠礼券信息") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }

                            certificatebll.SaveCertificateData(isServer, _frmPay.List_t_rm_gift_certificate, _frmPay.List_t_rm_gift_branch, _frmPay.List_t_rm_gift_item_cls, posSqlList, null, null);
                            #endregion
                        }

                        // The transaction opens only after all SQL is built, so the balance and
                        // card lookups above run outside it. Any error from here through Commit is
                        // rolled back and rethrown.
                        IDbTransaction itrans = CommBll.BeginSQLTrans(); //事务控制

                        #region 提交posSqlList集合中保存的流水SQL
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + string.Format(" 联网状态：{0}连接地址{1}", flowNo, itrans.Connection.ConnectionString) + Environment.NewLine;
                            }
                        }
                        catch (Exception)
                        { }
                        try
                        {
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存 ：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " _billBll.SaveData(posSqlList, itrans) 开始") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }
                            bool result = false;
                            // Runs the collected SQL on the transaction. Its boolean result does
                            // not decide whether to commit; it only decides whether the WCF SQLite
                            // mirror runs.
                            result = _billBll.SaveData(posSqlList, itrans);
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存 ：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 提交数据COMMIT 开始") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }
                            // Once this commit succeeds, a failure in the WCF mirror below is
                            // only logged, since the server already holds the bill.
                            itrans.Commit();

                            #region 集群中
                            // With WCF on and a true result, the sale and payment lines are also
                            // written to local SQLite in their own transaction. Member points are
                            // computed there with the connection switched to local, then back to
                            // server. On failure the SQLite transaction is rolled back and the
                            // server connection is restored.
                            if (AppInfo.EnableWCF)
                            {
                                if (result)
                                {
                                    //保存到本地sqlite
                                    IDbTransaction sqliteTrans = CommBll.BeginSqliteTrans();
                                    try
                                    {
                                        try
                                        {
                                            if (GLog.IsRecordFlowUpdateLog)
                                            {
                                                flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 保存消费记录") + Environment.NewLine;
                                                flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "                UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 销售流水记录数：" + _frmMain.ListSaleFlow.Count.ToString()) + Environment.NewLine;
                                                flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "                UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 付款流水记录数：" + _frmPay.ListPayFlow.Count.ToString()) + Environment.NewLine;
                                            }
                                        }
                                        catch (Exception)
                                        { }

                                        _billBll.SavePosBill(false, _frmMain.ListSaleFlow, _frmPay.ListPayFlow, sqliteTrans);

                                        if (_frmMain.VipSaleState)
                                        {
                                            try
                                            {
                                                if (GLog.IsRecordFlowUpdateLog)
                                                {
                                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 更新会员积分") + Environment.NewLine;
                                                }
                                            }
                                            catch (Exception)
                                            { }

                                            GConn.ChangeToLocal();
                                            t_rm_vip_acclist retRalvibexList = null;
                                            VipRalvibexBll bll = new VipRalvibexBll(_frmMain.ListSaleFlow, _frmPay.ListPayFlow, _frmMain.VipLessSalePrice);
                                            bll.ComputerVipPiontForWcf(_frmMain.VipInfo, ref retRalvibexList, sqliteTrans);
                                            if (retRalvibexList == null)
                                            {
                                                _frmPay.RalvibexList = null;
                                            }
                                            else
                                            {
                                                _frmPay.RalvibexList = retRalvibexList.Clone() as t_rm_vip_acclist;
                                            }
                                            GConn.ChangeToServer();
                                        }

                                        sqliteTrans.Commit();
                                    }
                                    catch (Exception ex)
                                    {
                                        sqliteTrans.Rollback();
                                        GConn.ChangeToServer();
                                        try
                                        {
                                            if (GLog.IsRecordFlowUpdateLog)
                                            {
                                                flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 保存本地sqlite catch" + ex.Message) + Environment.NewLine;
                                            }
                                        }
                                        catch (Exception)
                                        { }
                                    }
                                }
                            } 
                            #endregion

                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 清除掉电保护数据  开始") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }


                            //保存成功，清除掉电保护数据
                            try
                            {
                                // Clearing the power-loss backup, storing the promotion random
                                // codes and advancing the flow number each have their own catch
                                // that only logs, so none of them can undo the committed sale or
                                // make the call fail.
                                LostSaveBll lostbll = new LostSaveBll();
                                lostbll.DeleteTempData(EVMETOR.FOOD.Base.Model.DeleteModel.DeleteByFlowNo);
                            }
                            catch (Exception ex)//发生错误，按提示处理
                            {
                                try
                                {
                                    if (GLog.IsRecordFlowUpdateLog)
                                    {
                                        flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 清除掉电保护数据 catch" + ex.Message) + Environment.NewLine;
                                    }
                                }
                                catch (Exception)
                                { }
                            }
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 促销买满赠券保存券号随机码到本地 开始") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }

                            //保存促销买满赠券保存券号随机码到本地
                            try
                            {
                                // This check does not look at the certificate count tested
                                // earlier. It passes the pay form's random code list as it stands
                                // for every bill sale with the promotion option on.
                                if (GParam.pos_Gift_exctrl && _frmMain.CurSaleWay == PosSaleWay.SaleBill)
                                {
                                    certificatebll.InsertGiftRandcode(_frmPay.List_rand_code);
                                }
                            }
                            catch (Exception ex)//发生错误，按提示处理
                            {
                                try
                                {
                                    if (GLog.IsRecordFlowUpdateLog)
                                    {
                                        flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 促销买满赠券保存券号随机码到本地 catch" + ex.Message) + Environment.NewLine;
                                    }
                                }
                                catch (Exception)
                                { }
                            }
                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 设置单号序号 开始") + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }
                            try
                            {
                                // The flow number is advanced only after the commit. Errors from
                                // GFunc.SetFlowNo are logged and ignored.
                                GFunc.SetFlowNo();
                            }
                            catch (Exception ex)//发生错误，按提示处理
                            {
                                try
                                {
                                    if (GLog.IsRecordFlowUpdateLog)
                                    {
                                        flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 设置单号序号 catch" + ex.Message) + Environment.NewLine;
                                    }
                                }
                                catch (Exception)
                                { }
                            }
                        }
                        catch (Exception ex)
                        {
                            #region 回滚数据
                            // The rollback runs only while the transaction still has a connection.
                            // The error is then logged and rethrown, so SaveData can offer a retry
                            // or a local save.
                            if (itrans != null && itrans.Connection != null)
                            {
                                try
                                {
                                    if (GLog.IsRecordFlowUpdateLog)
                                    {
                                        flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存失败：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 进入Catch分支，回滚数据ROLLBACK:" + ex.Message) + Environment.NewLine;
                                        GLog.WriteFlowUpdateLog(flowlog);
                                    }
                                }
                                catch (Exception)
                                { }
                                itrans.Rollback();
                            }
                            #endregion

                            try
                            {
                                if (GLog.IsRecordFlowUpdateLog)
                                {
                                    flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存失败：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 进入Catch分支，其它异常:" + ex.Message) + Environment.NewLine;
                                }
                            }
                            catch (Exception)
                            { }
                            throw ex;
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Errors raised while building the SQL, before the transaction exists,
                        // arrive here as well. They are logged and rethrown with nothing to roll
                        // back.
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存失败：UpdateData() ->连网状态 " + SIString.TryStr(flowNo + " 进入Catch分支:" + ex.Message) + Environment.NewLine;
                            }
                        }
                        catch (Exception)
                        { }
                        throw ex;
                    }
                }
                finally// 记录完成的流水日志 无论try成功或失败都执行
                {
                    // Written whether the save succeeded or failed, so the log holds every step
                    // that was reached.
                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            GLog.WriteFlowUpdateLog(flowlog);
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
            #endregion
            #region 本地数据库，断网保存【或联网状态下单号重复重传失败处理】
            else
            {
                #region 初始化单号

                //断网保存的单号以T开头
                string flowNo = "";
                try
                {
                    // Offline flow numbers put a T in front of a 16-character number, giving 17
                    // characters. Other lengths, an empty list or a null number take a fresh
                    // number from GFunc instead.
                    if (_frmMain.ListSaleFlow.Count > 0 && _frmMain.ListSaleFlow[0].flow_no.Length == 16)
                    {
                        flowNo = "T" + _frmMain.ListSaleFlow[0].flow_no;   //TRP
                    }
                    else
                    {
                        flowNo = GFunc.GetFlowNo();
                    }
                }
                catch (Exception ex)
                {
                    flowNo = GFunc.GetFlowNo();
                }

                try
                {
                    if (GLog.IsRecordFlowUpdateLog)
                    {
                        flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->断网状态 " + SIString.TryStr(flowNo) + Environment.NewLine;
                    }
                }
                catch (Exception)
                { }

                #endregion            

                // All local writes share this one SQLite transaction. It is committed at the end
                // or rolled back in the catch.
                IDbTransaction trnSqlite = CommBll.BeginSqliteTrans();  //事务控制
                try
                {
                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->断网状态 " + SIString.TryStr(flowNo + " 保存消费记录") + Environment.NewLine;
                            flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "                UpdateData() ->断网状态 " + SIString.TryStr(flowNo + " 销售流水记录数：" + _frmMain.ListSaleFlow.Count.ToString()) + Environment.NewLine;
                            flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "                UpdateData() ->断网状态 " + SIString.TryStr(flowNo + " 付款流水记录数：" + _frmPay.ListPayFlow.Count.ToString()) + Environment.NewLine;
                        }
                    }
                    catch (Exception)
                    { }


                    #region 分析：添加的处理：添加一个远程的单号，方便直接删除“断网方式上传的交易记录”
                    // Every 16-character flow number on the sale and payment lines gets the T
                    // prefix in place. Numbers that already have it are 17 characters and are left
                    // alone, so a second offline attempt on the same lists adds no second T.
                    foreach (t_rm_saleflow modSale in _frmMain.ListSaleFlow)
                    {
                        if (modSale.flow_no.Length == 16)
                        {
                            modSale.flow_no = "T" + modSale.flow_no;
                        }
                    }
                    foreach (t_rm_payflow modPay in _frmPay.ListPayFlow)
                    {
                        if (modPay.flow_no.Length == 16)
                        {
                            modPay.flow_no = "T" + modPay.flow_no;
                        }
                    }

                    //断网  //判断付款流水集合中是否存在SAV支付方式，如果存在，就让该单据不存到本地
                    foreach (t_rm_payflow modPay in _frmPay.ListPayFlow)
                    {
                        // Any stored-value payment with a card number stops the local save. The
                        // check runs after the "T" prefix is already written into the lists, and
                        // the false result rolls the SQLite transaction back.
                        if (modPay.pay_way.Equals("SAV") && !string.IsNullOrEmpty(modPay.card_no))//储值卡付款
                        {
                            isExitsSav = true;
                            break;
                        }
                    }

                    // A refusal rolls back before anything is written and returns false. The
                    // finally block still runs, but it skips writing the log because isExitsSav is
                    // true.
                    if (isExitsSav)
                    {
                        trnSqlite.Rollback();
                        return false;
                    }
                    else
                    {
                        // Sale and payment lines are written straight through the SQLite
                        // transaction rather than collected as SQL first.
                        _billBll.SavePosBill(false, _frmMain.ListSaleFlow, _frmPay.ListPayFlow, trnSqlite);
                    }
                    #endregion

                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->断网状态 " + SIString.TryStr(flowNo + " 保存积分数据") + Environment.NewLine;
                        }
                    }
                    catch (Exception)
                    { }

                    // Member points are computed on the same SQLite transaction. The resulting
                    // account entry is cloned onto the pay form, or the form's entry is cleared
                    // when none is returned.
                    if (_frmMain.VipSaleState)
                    {
                        t_rm_vip_acclist retRalvibexList = null;
                        VipRalvibexBll bll = new VipRalvibexBll(_frmMain.ListSaleFlow, _frmPay.ListPayFlow, _frmMain.VipLessSalePrice);
                        bll.ComputerVipPiont(_frmMain.VipInfo, ref retRalvibexList, trnSqlite);
                        if (retRalvibexList == null)
                        {
                            _frmPay.RalvibexList = null;
                        }
                        else
                        {
                            _frmPay.RalvibexList = retRalvibexList.Clone() as t_rm_vip_acclist;
                        }
                    }

                    #region// 断网时促销买满赠保存券号随机码

                    // Promotion certificates, receipts and gift items are saved on the SQLite
                    // transaction for bill sales with at least one certificate. No SQL list is
                    // used here, so that argument is null.
                    if (GParam.pos_Gift_exctrl && _frmPay.List_t_rm_gift_certificate != null && _frmPay.List_t_rm_gift_certificate.Count > 0 && _frmMain.CurSaleWay == PosSaleWay.SaleBill)    //断网情况下本前台数据库保存买满赠促销信息
                    {
                        #region 保存买满赠促销信息
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->断网状态 " + SIString.TryStr(flowNo + " 保存买满赠礼券信息") + Environment.NewLine;
                            }
                        }
                        catch (Exception)
                        { }

                        certificatebll.SaveCertificateData(false, _frmPay.List_t_rm_gift_certificate, _frmPay.List_t_rm_gift_branch, _frmPay.List_t_rm_gift_item_cls, null, trnSqlite, trnSqlite);
                        #endregion
                    }

                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + string.Format(" 断网状态：{0}连接地址{1}", flowNo, trnSqlite.Connection.ConnectionString) + Environment.NewLine;
                        }
                    }
                    catch (Exception)
                    { }

                    // After this commit the sale is stored locally, and the later steps do not
                    // roll it back.
                    trnSqlite.Commit();
                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存成功：UpdateData() ->断网状态 " + SIString.TryStr(flowNo + " 提交数据COMMIT") + Environment.NewLine;
                        }
                    }
                    catch (Exception)
                    { }

                    #endregion
                }
                catch (Exception ex)
                {
                    // Rolls back when a connection remains, then rethrows. When offline, SaveData
                    // passes the exception on to its caller; otherwise it handles it in its retry
                    // catch.
                    if (trnSqlite != null && trnSqlite.Connection != null)
                    {
                        trnSqlite.Rollback();
                    }

                    try
                    {                       
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存失败：UpdateData() ->断网状态 " + SIString.TryStr(flowNo + " 进入Catch分支，回滚数据ROLLBACK") + Environment.NewLine;
                        }
                    }
                    catch (Exception)
                    { }
                    throw ex;
                }
                finally// 记录完成的流水日志 无论try成功或失败都执行
                {
                    //保存过本地数据才需要保存本地流水日志
                    if (!(isExitsSav))
                    {
                        try
                        {
                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                GLog.WriteFlowUpdateLog(flowlog);
                            }
                        }
                        catch (Exception)
                        { }
                    }
                }


                #region 清除掉电保护数据
                //保存成功，清除掉电保护数据
                LostSaveBll lostbll = new LostSaveBll();
                // As on the server path, an error clearing the power-loss backup after commit is
                // only logged.
                try
                {
                    // A failure to clear the power-loss backup is written to the error log and
                    // does not undo the committed sale.
                    lostbll.DeleteTempData(EVMETOR.FOOD.Base.Model.DeleteModel.DeleteByFlowNo);
                }
                catch (Exception ex)
                {
                    GLog.WriteErrorLog("清除掉电保护数据异常," + ex.Message);
                }
                #endregion



                try  
                {
                    if (GLog.IsRecordFlowUpdateLog && GLog.IsRecordFlowUpdateLog)
                    {
                        flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->断网状态 " + SIString.TryStr(flowNo + " 促销买满赠券保存券号随机码到本地 开始") + Environment.NewLine;
                    }
                }
                catch (Exception)
                { }

                //保存促销买满赠券保存券号随机码到本地 断网
                try
                {
                    // Random codes are stored locally under the same conditions as on the server
                    // path. Any error is caught and only added to flowlog.
                    if (GParam.pos_Gift_exctrl && _frmMain.CurSaleWay == PosSaleWay.SaleBill)
                    {
                        certificatebll.InsertGiftRandcode(_frmPay.List_rand_code);
                    }
                }
                catch (Exception ex)//发生错误，按提示处理
                {
                    try
                    {
                        if (GLog.IsRecordFlowUpdateLog)
                        {
                            flowlog += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "    流水保存中：UpdateData() ->断网状态 " + SIString.TryStr(flowNo + " 促销买满赠券保存券号随机码到本地 catch" + ex.Message) + Environment.NewLine;
                        }
                    }
                    catch (Exception)
                    { }
                }

                // Advances the flow number after the local commit. This call has no catch around
                // it, so an exception from it reaches the caller after the data is already
                // committed.
                GFunc.SetFlowNo();//set之前的号

            }
            #endregion 断网或联网状态下单号重复重传失败处理
            // Both paths return true once their data is committed. The only false return is the
            // refused stored-value card payment on the local path; other failures are thrown.
            return true;
        } 
        #endregion


        #region 名称： private DateTime GetOperDataTime(bool isServer)
        /// <summary>
        /// 名称： GetOperDataTime(bool isServer)  
        /// 功能： 获取操作日期
        /// </summary>
        /// <param name="isServer"></param>
        /// <returns></returns>
        private DateTime GetOperDataTime(bool isServer)
        {
            // Server time is used only when connected with WCF off. Offline sales and WCF sales
            // take the local clock.
            if (isServer && !AppInfo.EnableWCF)
            {
                return _otherBll.GetServerTime();
            }
            else
            {
                return DateTime.Now;
            }
        }
        #endregion 获取操作日期
    }
}
