/*
 * Each payment method offered at checkout is handled here: a stored-value card, Alipay through an
 * external program, cash, bank card, gift voucher, cheque, member points, stored-value bonus and
 * an order deposit. Each handler runs its guard checks first: sale state, network connection,
 * membership and duplicate payment rows. It then loads the method's t_bd_payment_info by code
 * through _payBll.GetPayWayInfo, often shows a dialog that returns an amount, and passes the info
 * and amount to PayAmt. The handlers share the form's payment rows (_listPayFlow / ListPayFlow),
 * the amount due (_balancePayAmt), GetTotalPayedAmt and the main form's sale lines. A true result
 * means a payment was recorded or the sale was marked finished; false means the handler refused or
 * the user cancelled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Client.Common;
using System.Diagnostics;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Client.POS.Vip;
using System.Data;
using System.Linq;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 收银付款方式
    /// </summary>
    public partial class FrmPay : FrmPos
    {
        #region 使用储值卡付款
        /// <summary>
        /// 储值卡
        /// </summary>
        /// <returns></returns>
        public bool PayWayForSAV()
        {
            #region 判断前面是否使用优惠返现的商品
            // The amount already paid is read up front; the stored-value dialog later receives the
            // remaining due, _balancePayAmt minus this value.
            decimal totalPayedAmt = GetTotalPayedAmt();	//已付款计算
            if (_frmMain.PosState != PosOpState.Sale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            // With IsRebateNoSavProm on, a single sale line whose spec_flag is "ps" or "ds" blocks
            // stored-value payment; Find returns the first such line or null.
            if (GParam.IsRebateNoSavProm)
            {
                //判断前面的商品是否包含打折商品
                t_rm_saleflow contaSpflag;
                contaSpflag = this._frmMain.ListSaleFlow.Find(delegate(t_rm_saleflow temp)
                {
                    return (temp.spec_flag == "ps" || temp.spec_flag == "ds");
                });
                if (contaSpflag != null)
                {
                    ShowMessage("前台单据已有打折商品，不允许使用储值卡付款！");
                    MsgBox.Show("前台单据已有打折商品，不允许使用储值卡付款！");
                    return false;
                }
            }
            if (!GConn.IsConnectServer)
            {
                ShowMessage("必须为联网状态才可使用本功能！");
                return false;
            }

            if (!GVip.IsVipSav)
            {
                ShowMessage("储值消费功能未启用!");
                MsgBox.Show("储值消费功能未启用!");
                return false;
            }
            // A null result means the SAV method has no configuration, so the handler refuses and
            // puts focus back on the amount box.
            t_bd_payment_info pInfo = _payBll.GetPayWayInfo("SAV");
            if (pInfo == null)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("SAV付款方式数据残缺!");
                return false;
            }
            #endregion

            #region 储值消费 退货的时候使用销售预约商品不需要进行交易处理
            List<string> itemList = new List<string>();
            foreach (t_rm_saleflow item in _frmMain.ListSaleFlow)
            {
                if (item.spec_flag == "pf")
                {
                    continue;
                }

                if (item.sale_price != 0)
                {
                    itemList.Add(item.item_no);
                }

            }

            // usePrice totals the convert_amt of rows already paid as "SAX", compared
            // case-insensitively; two SAX rows of 10 and 5.5 give 15.5.
            decimal usePrice = 0;
            foreach (t_rm_payflow payFlow in _listPayFlow)
            {
                if (payFlow.pay_way.ToUpper() == "SAX")
                {
                    usePrice = usePrice + payFlow.convert_amt;
                }
            }

            //消费发行时传入的单号
            string flowNo = GFunc.GetFlowNo();

            List<t_rm_saleflow> listSale = null;
            // The sale lines go to the dialog only when nothing has been paid as SAX yet and the
            // sale way is VipSale or VipSaleBack; otherwise listSale stays null.
            if (usePrice == 0)
            {
                if (_frmMain.CurSaleWay == PosSaleWay.VipSale || _frmMain.CurSaleWay == PosSaleWay.VipSaleBack)
                {
                    listSale = _frmMain.ListSaleFlow;
                }
            }
            #endregion

            if (GSavCardLog.IsRecordSavCardSLog)
            {
                GSavCardLog.WriteSavCardSLog("----------------使用储值卡付款，单号：" + flowNo + " ----------------");
            }
            //显示付款界面 FrmSavPay中在付款界面半圆消费发行
            FrmSavPay savPayFrm = new FrmSavPay(GSale.BranchNo, flowNo, GSale.CashierNo, pInfo, _balancePayAmt - totalPayedAmt, usePrice, listSale, (GVip.IsDisplayStore || GParam.IsRetOld) && this._frmMain.VipSaleState ? this._frmMain.VipInfo : null, _frmMain.CurSaleWay, _frmMain.VipInfo, ListPayFlow);
            // showMsgFlag is handed to the dialog and read back after it closes, so a change made
            // inside the dialog carries over to this form.
            savPayFrm.showMsgFlag = this.showMsgFlag; //保存取消处理标识

            savPayFrm.ShowDialog();
            showMsgFlag = savPayFrm.showMsgFlag;
            // Either cancel flag ends the handler with nothing recorded; the cancellation is
            // logged only when card logging is enabled.
            if (savPayFrm.IsCancel || savPayFrm.IsFrmCancel)
            {
                ShowMessage("取消付款！");
                if (GSavCardLog.IsRecordSavCardSLog)
                {
                    GSavCardLog.WriteSavCardSLog("----------------取消储卡付款：单号 " + flowNo + " -----------------");
                }

                return false;
            }

            // retAmt is the dialog's amount; the tender branch below replaces it with totalSub.
            decimal retAmt = savPayFrm.RetAmt;
            bool isVipAmtSale = false;
            RetVipInfo = savPayFrm.RetVipInfo;

            // A returned tender list means the payment is booked under the SAX method instead of
            // SAV, and its value is worked out from the matching sale lines.
            if (savPayFrm.RetListTend != null)
            {
                #region 储值消费 把退货消费出要使用的商品 使用到退货查出积分、卡里

                // pInfo is reassigned on the next statement, so the SAV card number is saved first
                // and copied onto the SAX info afterwards.
                string payCardNo = pInfo.PayCardNo;//保存原来卡号
                pInfo = this._payBll.GetPayWayInfo("SAX");
                if (pInfo == null)
                {
                    txtPayInput.Focus();
                    txtPayInput.SelectAll();
                    ShowMessage("SAX付款方式数据残缺!");
                    return false;
                }

                //将上面的卡号记入储值消费中
                pInfo.PayCardNo = payCardNo;

                decimal totalSub = 0;
                //获取便利符合当前发行要求的项目
                foreach (var tempTend in savPayFrm.RetListTend)
                {
                    // subQty is the tender's remaining allowance: with limit_qty 5 and real_qty 2
                    // it is 3.
                    decimal subQty = tempTend.limit_qty.Value - tempTend.real_qty.Value;
                    // A tender is applied while its allowance is not used up; on a return
                    // (VipSaleBack) it is applied regardless.
                    if (tempTend.real_qty.Value < tempTend.limit_qty.Value || this._frmMain.CurSaleWay == PosSaleWay.VipSaleBack)
                    {
                        foreach (t_rm_saleflow saleFlow in this._frmMain.ListSaleFlow)
                        {
                            //如果是预约消费的还则直接继续
                            if (saleFlow.sell_way == "C")
                            {
                                continue;
                            }
                            if (SIString.IsEqual(saleFlow.item_no, tempTend.item_no))
                            {
                                // For sell_way "A", a line larger than the allowance adds only
                                // subQty and leaves the line loop, which also skips the
                                // ISPosRecSaleMan reset below for that line. Example: with subQty
                                // 3, qty 4 and price 10, real_qty rises by 3 and totalSub by 30. A
                                // line of qty 2 instead adds 20 and recomputes subQty as 1 for the
                                // next matching line.
                                if (saleFlow.sell_way == "A")
                                {
                                    if (saleFlow.sale_qnty > subQty)
                                    {
                                        tempTend.real_qty = subQty + tempTend.real_qty;
                                        tempTend.use_qty = tempTend.use_qty + subQty;
                                        totalSub = totalSub + subQty * saleFlow.sale_price;
                                        tempTend.Use_Money = tempTend.Use_Money + subQty * saleFlow.sale_price;
                                        break;
                                    }
                                    else
                                    {
                                        tempTend.real_qty = tempTend.real_qty + saleFlow.sale_qnty;
                                        tempTend.use_qty = tempTend.use_qty + saleFlow.sale_qnty;
                                        totalSub = totalSub + saleFlow.sale_qnty * saleFlow.sale_price;
                                        tempTend.Use_Money = tempTend.Use_Money + saleFlow.sale_qnty * saleFlow.sale_price;
                                        subQty = tempTend.limit_qty.Value - tempTend.real_qty.Value;
                                    }
                                }
                                else if (saleFlow.sell_way == "B")
                                {
                                    // For sell_way "B", real_qty and use_qty fall by the absolute
                                    // line quantity, but real_qty never goes below zero. With
                                    // real_qty 3, qty -2 and price 10: real becomes 1 and totalSub
                                    // grows by 20. With qty -5 the else branch uses the 3 that
                                    // remain: use_qty falls by 3, totalSub grows by 30 and
                                    // real_qty becomes 0.
                                    if ((tempTend.real_qty - Math.Abs(saleFlow.sale_qnty)) > 0)
                                    {
                                        tempTend.use_qty = tempTend.use_qty - Math.Abs(saleFlow.sale_qnty);
                                        totalSub = totalSub + Math.Abs(saleFlow.sale_qnty) * saleFlow.sale_price;
                                        tempTend.Use_Money = tempTend.Use_Money + Math.Abs(saleFlow.sale_qnty) * saleFlow.sale_price;
                                        tempTend.real_qty = tempTend.real_qty - Math.Abs(saleFlow.sale_qnty);
                                    }
                                    else
                                    {
                                        tempTend.use_qty = tempTend.use_qty - tempTend.real_qty.Value;
                                        totalSub = totalSub + Math.Abs(tempTend.real_qty.Value) * saleFlow.sale_price;
                                        tempTend.Use_Money = tempTend.Use_Money + Math.Abs(tempTend.real_qty.Value) * saleFlow.sale_price;
                                        tempTend.real_qty = 0;
                                    }

                                }

                                // When ISPosRecSaleMan is off, every matched line has its rate
                                // fields, ralvibex_num and shift_no zeroed and sale_man set to a
                                // fixed code.
                                if (!GParam.ISPosRecSaleMan)
                                {
                                    saleFlow.sale_rate = 0;
                                    saleFlow.clss_rate = 0;
                                    saleFlow.Brand_rate = 0;
                                    saleFlow.sale_duty_rate = 0;
                                    saleFlow.sale_man = "9999";
                                    saleFlow.ralvibex_num = 0;
                                    saleFlow.shift_no = 0;
                                }

                            }
                        }
                    }
                }

                //退回到前台的储值列表
                this.RetListTend = savPayFrm.RetListTend;
                // The booked amount becomes the value of the matched tender quantities, not the
                // dialog's RetAmt, and isVipAmtSale records that this path was taken.
                retAmt = totalSub;
                isVipAmtSale = true;
                #endregion
            }
            // The balance shown on the payment is the card's returned remain_amt minus the amount
            // paid on the plain SAV path (100 - 30 = 70), and remain_amt unchanged on the tender
            // path.
            if (savPayFrm.RetVipInfo != null)
            {
                pInfo.VipName = savPayFrm.RetVipInfo.vip_name;
                //办卡、开票付款情况下的计算
                if (!isVipAmtSale)
                {
                    pInfo.remain_amt = savPayFrm.RetVipInfo.remain_amt - retAmt;
                }
                else
                {
                    pInfo.remain_amt = savPayFrm.RetVipInfo.remain_amt;
                }
            }

            // Rounding happens only after remain_amt has been computed, so that balance uses the
            // unrounded retAmt.
            retAmt = RoundAmt(retAmt);
            PayAmt(pInfo, retAmt);

            return true;
        }
        #endregion

        #region 使用支付宝付款

        /// <summary>
        /// 支付宝付款
        /// </summary>
        /// <returns></returns>
        public bool PayWayForBarcode()
        {
            // Alipay is refused at once when either of the two system parameters reads back as an
            // empty string.
            if (this._sysbll.GetParamValue("zfb_partner", "000") == string.Empty || this._sysbll.GetParamValue("zfb_md5key", "000") == string.Empty)
            {
                MsgBox.Show("支付宝相关参数未设置，请到总部系统—“系统管理”—“系统设置”—“移动支付”页面中设置!");
                return false;
            }
            if (_frmMain.PosState != PosOpState.Sale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            if (!GConn.IsConnectServer)
            {
                ShowMessage("必须为联网状态才可使用本功能！");
                return false;
            }

            //如果当前单据是换货单，并且含购物行，则说明是换货单，不允许使用支付宝付款方式
            bool newItemExist = false;
            // A trimmed sell_way of "B" on any line marks the sheet as an exchange; this blocks
            // Alipay only when the sale way is VipSale.
            foreach (t_rm_saleflow item in this._frmMain.ListSaleFlow)
            {
                if (item.sell_way.Trim() == "B")
                {
                    newItemExist = true;
                    break;
                }
            }

            if (newItemExist && _frmMain.CurSaleWay == PosSaleWay.VipSale)
            {
                MsgBox.Show("换货不能使用支付宝支付！");
                return false;
            }

            // Only VipSale counts as a sale; every other sale way takes the refund path.
            bool isSale = this._frmMain.CurSaleWay == PosSaleWay.VipSale ? true : false;

            string aliFlowNo = string.Empty;
            if (!isSale)
            {
                // A refund through Alipay needs a return made against the original sheet, because
                // that sheet supplies the Alipay transaction number.
                if (!this._frmMain.RetInfo.IsReturnBySheet)
                {
                    MsgBox.Show("非按单退货，不能退支付宝！");
                    return false;
                }

                // Every payment row of the original sheet must be ZFB or CHG; a single row of any
                // other method refuses the refund.
                DataRow[] dr = this._frmMain.RetInfo.PayWayDt.Select(" pay_way<>'ZFB' AND pay_way<>'CHG'");
                if (dr != null && dr.Length > 0)
                {
                    MsgBox.Show("按单退货退支付宝,付款方式必须全部为支付宝付款方式！");
                    return false;
                }

                //因为是整单退货，因此支付宝方式只有一行
                aliFlowNo = SIString.TryStr(this._frmMain.RetInfo.PayWayDt.Rows[0]["card_no"]);

                // The original number is read from card_no of the first payment row, which
                // requires at least one row; when that is blank, memo is used instead, and if both
                // are blank the handler refuses.
                if (string.IsNullOrEmpty(aliFlowNo) || string.IsNullOrEmpty(aliFlowNo.Trim()))
                {
                    aliFlowNo = SIString.TryStr(this._frmMain.RetInfo.PayWayDt.Rows[0]["memo"]);
                }

                if (string.IsNullOrEmpty(aliFlowNo) || string.IsNullOrEmpty(aliFlowNo.Trim()))
                {
                    MsgBox.Show("没有找到原单号！");
                    return false;
                }
            }
            //判断当前付款方式集合是否以存在支付宝付款方式，如果存在，不允许使用支付宝
            else
            {
                // On a sale, an existing ZFB row refuses a second one, so a sheet carries at most
                // one Alipay payment.
                if (this._listPayFlow != null && this._listPayFlow.Count > 0)
                {
                    if (
                     this._listPayFlow.Exists(delegate(t_rm_payflow a)
                             {
                                 return a.pay_way == "ZFB";
                             })
                      )
                    {
                        MsgBox.Show("本单已存在支付宝付款，不能再使用支付宝付款！");
                        return false;
                    }
                }
            }

            decimal totalPayedAmt = GetTotalPayedAmt();
            t_bd_payment_info pInfo = _payBll.GetPayWayInfo("ZFB");
            if (pInfo == null)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("ZFB付款方式数据残缺!");
                return false;
            }
            //标准门店单号
            string storeLockNo = LockInfo.LockNo;

            // A blank lock number is replaced by a fixed placeholder before it is put on the
            // command line.
            if (string.IsNullOrEmpty(storeLockNo) || string.IsNullOrEmpty(storeLockNo.Trim()))
            {
                storeLockNo = "00000000";
            }

            // balanceAmt is signed and is negative on a refund; the ini file receives its absolute
            // value, while PayAmt later receives the signed value.
            decimal balanceAmt = this._balancePayAmt - totalPayedAmt;

            //生成的流水号
            string Flowid = GFunc.GetFlowNo();

            #region 调用支付宝
            // The handler and the external program exchange data through this ini file in the
            // startup folder; deleting it first means the PayFlag read afterwards comes from this
            // run or falls back to "0".
            var iniFileName = Application.StartupPath + "\\EvmetorAlipay.ini";
            if (System.IO.File.Exists(iniFileName))
            {
                System.IO.File.Delete(iniFileName);
            }

            //应用程序名称
            SIIniFile.SetLocalSysParam("EvmetorAlipay", "AppName", "烘焙9", iniFileName);
            // PosOpState is written as "1" for a sale and "0" for a refund; AliFlowNo stays empty
            // on a sale.
            SIIniFile.SetLocalSysParam("EvmetorAlipay", "DemoFlag", LockInfo.IsDemo ? "1" : "0", iniFileName);
            SIIniFile.SetLocalSysParam("EvmetorAlipay", "CusName", GPAR2.Cus_Name, iniFileName);
            SIIniFile.SetLocalSysParam("EvmetorAlipay", "BranchNo", GSale.BranchNo, iniFileName);
            SIIniFile.SetLocalSysParam("EvmetorAlipay", "PosOpState", isSale ? "1" : "0", iniFileName);
            SIIniFile.SetLocalSysParam("EvmetorAlipay", "FlowNo", Flowid, iniFileName);
            SIIniFile.SetLocalSysParam("EvmetorAlipay", "PayAmt", Math.Abs(balanceAmt).ToString(), iniFileName);
            SIIniFile.SetLocalSysParam("EvmetorAlipay", "AliFlowNo", aliFlowNo, iniFileName);

            //调用支付宝的EXE收款
            string fileFullName = Application.StartupPath + "\\sissalipay.exe";
            // Without the executable no ini values are read back and no payment is recorded.
            if (!System.IO.File.Exists(fileFullName))
            {
                ShowMessage("没有支付服务程序sissalipay.exe！");
                return false;
            }

            ShowMessage("正在等待支付宝交易，请稍等.....");

            // The command line has four space-separated values: the WCF address, the user PID, the
            // MD5 key value from GParam, and the store lock number.
            string cmdLine = string.Empty;
            cmdLine = cmdLine + GParam.WCFIP;         //服务器WCF地址
            cmdLine = cmdLine + " " + GParam.UserPID;								//联网用户所属ORG，增加POS支付宝
            cmdLine = cmdLine + " " + GParam.MD5Key;							//支付宝秘钥
            cmdLine = cmdLine + " " + storeLockNo;							//附加单号如果是取回支付宝需要传入单号，其他暂时不需要
            #endregion

            // Both paths start the program and block until it exits; the refund path first shows
            // the balance panel and runs the program through Invoke, so the UI thread waits.
            if (!isSale)
            {
                tblPanelBalance.ResumeLayout();
                tblPanelBalance.Refresh();
                tblPanelBalance.Show();

                this.Invoke(new EventHandler(delegate
                {
                    //创建工作目录实例对象
                    ProcessStartInfo refundStartInfo = new ProcessStartInfo();

                    //执行命令
                    refundStartInfo.FileName = fileFullName;
                    refundStartInfo.Arguments = cmdLine;

                    //设置进程
                    Process refundProcess = new Process();
                    refundProcess.StartInfo = refundStartInfo;

                    //通过进程启动
                    refundProcess.Start();

                    //等待返回结果
                    refundProcess.WaitForExit();
                    refundProcess.Dispose();
                }));
            }
            else
            {
                //创建工作目录实例对象
                ProcessStartInfo startInfo = new ProcessStartInfo();

                //执行命令
                startInfo.FileName = fileFullName;
                startInfo.Arguments = cmdLine;

                //设置进程
                Process process = new Process();
                process.StartInfo = startInfo;

                //通过进程启动
                process.Start();

                //等待返回结果
                process.WaitForExit();
                process.Dispose();
            }

            // A PayFlag of "0", or a missing PayFlag, is treated as a cancel.
            string returnFlag1 = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("EvmetorAlipay", "PayFlag", "0", iniFileName);

            if (returnFlag1 == "0")
            {
                ShowMessage("取消付款!");
                return false;
            }

            string retMoney1 = string.Empty;

            retMoney1 = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("EvmetorAlipay", "ReturnMoney", "0.0", iniFileName);

            string retMemo1 = string.Empty;
            //调用成功
            retMemo1 = EVMETOR.Renbenor.Util.SIIniFile.GetLocalSysParam("EvmetorAlipay", "ReturnMemo", "", iniFileName);

            // The returned memo is attached only to a sale payment, not to a refund.
            if (isSale)
            {
                pInfo.PayMemo = retMemo1;
            }

            //记录付款方式
            PayAmt(pInfo, balanceAmt);

            return true;
        }
        #endregion

        #region 使用人民币付款
        /// <summary>
        /// 人民币
        /// </summary>
        /// <returns></returns>
        public bool PayWayForRMB()
        {
            if (_frmMain.PosState != PosOpState.Sale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            #region 当前e账扣款界面，如果当前单据为非e账扣款单 并且 e账扣款界面不为零，或者已经付款
            // The typed amount is parsed with TryDec, and the result is compared with the
            // remaining amount shown.
            decimal d = SIString.TryDec(txtPayInput.Text);
            // When the sheet has any row other than SHP, at least one row exists and the remaining
            // label is zero, the sale is marked finished and true is returned without a new
            // payment. A sheet paid only with SHP falls through.
            List<t_rm_payflow> listPayFlowFilter = ListPayFlow.Where(item => item.pay_way.Equals("SHP")).ToList();
            if (listPayFlowFilter.Count != ListPayFlow.Count && SIString.TryDec(lbRemainAmt.Text) == 0
                && SIString.TryDec(lbRemainAmt.Text) == 0 && ListPayFlow.Count > 0)
            {
                this._isSaleOver = true;
                return true;
            }
            #endregion

            // A zero entry is refused unless the remaining amount is also zero, in which case a
            // zero payment is recorded.
            if (d == 0 && d != SIString.TryDec(lbRemainAmt.Text))
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("请输入付款金额!");
                return false;
            }

            // COIN_RMB is the form's code for the cash method.
            t_bd_payment_info pInfo = _payBll.GetPayWayInfo(COIN_RMB);
            if (pInfo == null)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("RMB付款方式数据残缺!");
                return false;
            }

            PayAmt(pInfo, d);
            return true;
        }
        #endregion

        #region 使用银联卡付款
        /// <summary>
        /// 全币种
        /// </summary>
        /// <returns></returns>
        public bool PayWayForCRD()
        {
            if (_frmMain.PosState != PosOpState.Sale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            decimal totalPayedAmt = GetTotalPayedAmt();
            // Absolute values let the check work for negative refund totals: with -80 due and -80
            // paid the difference is 0, so the handler refuses.
            if (Math.Abs(_balancePayAmt) - Math.Abs(totalPayedAmt) <= 0)
            {
                ShowMessage("已付款完毕,已付款金额不能大于应付金额！");
                return false;
            }

            t_bd_payment_info pInfo = _payBll.GetPayWayInfo("CRD");
            if (pInfo == null)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("CRD付款方式数据残缺!");
                return false;
            }

            // The label is set on pInfo so the dialog prompts for a bank card number.
            pInfo.PayCardName = "银行卡号:";
            // The dialog receives the total due and the remaining due, and its RetAmt is the
            // amount recorded.
            FrmPayWay frmPayWay = new FrmPayWay(pInfo, this._balancePayAmt, _balancePayAmt - totalPayedAmt);
            frmPayWay.ShowDialog();
            if (frmPayWay.IsCancel)
            {
                ShowMessage("取消付款！");
                return false;
            }

            PayAmt(pInfo, frmPayWay.RetAmt);
            return true;

        }
        #endregion

        #region 使用礼券付款
        /// <summary>
        /// 礼券
        /// </summary>
        /// <returns></returns>
        public bool PayWayForGWQ()
        {
            if (_frmMain.PosState != PosOpState.Sale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            // The same discounted-line rule as for the stored-value card applies to vouchers.
            if (GParam.IsRebateNoSavProm)
            {
                //判断前面的商品是否包含打折商品
                t_rm_saleflow contaSpflag;
                contaSpflag = this._frmMain.ListSaleFlow.Find(delegate(t_rm_saleflow temp)
                {
                    return (temp.spec_flag == "ps" || temp.spec_flag == "ds");
                });
                if (contaSpflag != null)
                {
                    ShowMessage("前台单据已有打折商品，不允许使用礼券付款！");
                    MsgBox.Show("前台单据已有打折商品，不允许使用礼券付款！");
                    return false;
                }
            }
            decimal totalPayedAmt = GetTotalPayedAmt();
            if (Math.Abs(_balancePayAmt) - Math.Abs(totalPayedAmt) <= 0)
            {
                ShowMessage("已付款完毕,已付款金额不能大于应付金额！");
                return false;
            }

            // With IsCertUse on, vouchers are checked against the server, so the handler refuses
            // when offline.
            if (GParam.IsCertUse && !GConn.IsConnectServer)
            {
                MsgBox.Show("礼券需要检查有效性，必须在联网下使用！");
                return false;
            }

            t_bd_payment_info pInfo = _payBll.GetPayWayInfo("SHP");
            if (pInfo == null)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("SHP付款方式数据残缺!");
                return false;
            }

            pInfo.PayCardName = "购物券号:";
            // This constructor overload also receives the sale way, unlike the bank card and
            // cheque dialogs.
            FrmPayWay frmPayWayGWQ = new FrmPayWay(pInfo, this._balancePayAmt, _balancePayAmt - totalPayedAmt, _frmMain.CurSaleWay);
            frmPayWayGWQ.ShowDialog();
            if (frmPayWayGWQ.IsCancel)
            {
                ShowMessage("取消付款！");
                return false;
            }

            //如果是销售清单，并且已返券服务器，则判断清单明细里就否存在已让用过的券
            if (_frmMain.CurSaleWay == PosSaleWay.VipSale && GParam.IsCertUse && GConn.IsConnectServer)
            {
                foreach (t_rm_payflow txtCouponFlow in this._bindingPayFlow)
                {
                    if (txtCouponFlow.pay_way == "SHP" && object.Equals(txtCouponFlow.card_no, pInfo.PayCardNo))
                    {
                        MsgBox.Show(string.Format("礼券号[{0}]已经使用！", txtCouponFlow.card_no));
                        return false;
                    }
                }
            }

            // A false result from the coupon check aborts the payment before anything is logged or
            // recorded.
            if (!VerifyCorrectDataForCoupon())
            {
                return false;
            }

            // The voucher use is written to the operator log with its amount, the member card id
            // on a member sale, and the voucher number.
            GLog.WritePosOperLog("GWQ", false, "", frmPayWayGWQ.RetAmt, 0, _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, string.Format("礼券号[{0}]", pInfo.PayCardNo), GSale.CashierNo);

            PayAmt(pInfo, frmPayWayGWQ.RetAmt);
            return true;
        }
        #endregion

        #region 使用支票付款
        /// <summary>
        /// 支票
        /// </summary>
        /// <returns></returns>
        public bool PayWayForCHQ()
        {

            if (_frmMain.PosState != PosOpState.Sale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            decimal totalPayedAmt = GetTotalPayedAmt();
            // Same absolute-value rule as the bank card: a fully paid sheet cannot take a cheque.
            if (Math.Abs(_balancePayAmt) - Math.Abs(totalPayedAmt) <= 0)
            {
                ShowMessage("已付款完毕,已付款金额不能大于应付金额！");
                return false;
            }

            t_bd_payment_info pInfo = _payBll.GetPayWayInfo("CHQ");
            if (pInfo == null)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("CHQ付款方式数据残缺!");
                return false;
            }

            // The label makes the shared payment dialog prompt for a cheque number.
            pInfo.PayCardName = "支票号码:";
            FrmPayWay frmPayWay = new FrmPayWay(pInfo, this._balancePayAmt, _balancePayAmt - totalPayedAmt);
            frmPayWay.ShowDialog();
            if (frmPayWay.IsCancel)
            {
                ShowMessage("取消付款！");
                return false;
            }

            PayAmt(pInfo, frmPayWay.RetAmt);
            return true;
        }
        #endregion

        #region 使用积分付款
        /// <summary>
        /// 积分付款
        /// </summary>
        /// <returns></returns>
        public bool PayWayForScore()
        {
            #region 检查VIP积分是否可用
            // Points payment requires sale state, a network connection and a member entered on the
            // sheet, checked in that order.
            if (_frmMain.PosState != PosOpState.Sale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            //先检查是不是联网状态不是，断网状态不允许使用积分付款
            if (!GConn.IsConnectServer)
            {
                ShowMessage("必须为联网状态才可使用本功能！");
                return false;
            }

            //检查本单是不是VIP单，不是VIP单不允许使用积分付款
            if (!_frmMain.VipSaleState)
            {
                ShowMessage("请先输入会员卡后才能使用积分付款功能！");
                return false;
            }
            #endregion

            decimal totalPayedAmt = GetTotalPayedAmt();
            t_bd_payment_info pInfo = _payBll.GetPayWayInfo("VIP");
            if (pInfo == null)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("积分付款(VIP)付款方式数据残缺!");
                return false;
            }
            //已经输入的VIP付款的付款等值金额
            decimal usePrice = 0;
            // usePrice totals existing "VIP" rows, so the points dialog knows how much has already
            // been paid in points.
            foreach (t_rm_payflow payFlow in _listPayFlow)
            {
                if (payFlow.pay_way.ToUpper() == "VIP")
                {
                    usePrice = usePrice + payFlow.convert_amt;
                }
            }

            //付款时流水号
            string flowNo = GFunc.GetFlowNo();

            // The points dialog receives the member, the remaining due, usePrice and the payment
            // rows, and returns the money equivalent and a memo.
            FrmPayScore frmPayScore = new FrmPayScore(flowNo, GSale.CashierNo, this._frmMain.VipInfo, this._balancePayAmt - totalPayedAmt, usePrice, ListPayFlow);
            frmPayScore.ShowDialog();
            if (frmPayScore.IsCancel)
            {
                ShowMessage("取消付款！");
                return false;
            }

            // The dialog's memo is stored with a trailing space appended.
            pInfo.PayMemo = frmPayScore.ReturnMemo + " ";
            PayAmt(pInfo, frmPayScore.ReturnMoney);
            return true;
        }
        #endregion

        #region 使用储值赠送付款
        /// <summary>
        /// 储值赠送付款
        /// </summary>
        /// <returns></returns>
        public bool PayWayForSAC()
        {
            #region 检查VIP储值赠送是否可用
            if (_frmMain.PosState != PosOpState.Sale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            //先检查是不是联网状态不是，断网状态不允许使用积分付款
            if (!GConn.IsConnectServer)
            {
                ShowMessage("必须为联网状态才可使用本功能！");
                return false;
            }

            // A return may use the stored-value bonus only when it was made against the original
            // sheet.
            if ((this._frmMain.CurSaleWay == PosSaleWay.VipSaleBack) && (!this._frmMain.RetInfo.IsReturnBySheet))
            {
                MsgBox.Show("非按单退货不能使用储值赠送功能！");
                return false;
            }

            //检查本单是不是VIP单，不是VIP单不允许使用积分付款
            if ((this._frmMain.CurSaleWay == PosSaleWay.VipSale) && (!this._frmMain.VipSaleState))
            {
                // The member requirement applies only to a sale, not to a return.
                ShowMessage("请先输入会员卡后才能使用储值赠送功能！");
                return false;
            }
            #endregion

            this.GetTotalPayedAmt();
            t_bd_payment_info pInfo = _payBll.GetPayWayInfo("SAC");
            if (pInfo == null)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("储值赠送(SAC)付款方式数据残缺!");
                return false;
            }

            //保证只有一笔储值赠送，不允许重复输入
            bool bl = ListPayFlow != null ? ListPayFlow.Any(item => item.pay_way.Equals("SAC")) : false;
            // At most one SAC row is allowed per sheet; a null ListPayFlow counts as having none.
            if (bl)
            {
                ShowMessage("储值赠送(SAC)付款方式已存在，不能重复付款!");
                return false;
            }

            // On a sale, the bonus dialog gives the amount, and its SacId is kept in _sacFlowId
            // for later use by the form.
            if (this._frmMain.CurSaleWay == PosSaleWay.VipSale)
            {
                //1.弹出储值赠送领取窗口
                FrmGetSac frmGetSac = new FrmGetSac(this._frmMain.VipInfo);
                frmGetSac.ShowDialog();

                //2.如果领取过程中,选择取消
                if (frmGetSac.IsCancel)
                {
                    ShowMessage("取消付款！");
                    return false;
                }

                this._sacFlowId = frmGetSac.SacId;

                //3.付款等额金额
                PayAmt(pInfo, frmGetSac.ReturnMoney);
            }

            //储值赠送【退货处理中使用】
            if (this._frmMain.CurSaleWay == PosSaleWay.VipSaleBack)
            {
                // A return books the main form's SacAmt with no dialog; for any other sale way
                // neither branch runs and true is returned with nothing recorded.
                PayAmt(pInfo, this._frmMain.SacAmt);
            }

            return true;
        }
        #endregion

        #region 使用预约消费付款
        /// <summary>
        /// 订金付款
        /// </summary>
        /// <returns></returns>
        public bool PayWayForOrder()
        {
            #region 验证预订金付款是否可用
            // At most one DJF deposit row is allowed per sheet.
            foreach (t_rm_payflow text in _listPayFlow)
            {
                if (text.pay_way == "DJF")
                {
                    ShowMessage("当前已存在订金付款,不允许继续使用订金付款!");
                    return false;
                }
            }

            if (!GConn.IsConnectServer)
            {
                MsgBox.Show("断网状态不允许使用订金付款!");
                return false;
            }
            #endregion

            #region 验证订单存在是否合法
            // The order query dialog is opened with the "DJ" type and returns the selected deposit
            // order number.
            FrmQuerySaleOrder frm = new FrmQuerySaleOrder("DJ");
            frm.ShowDialog();
            if (frm.IsCancel)
            {
                ShowMessage("取消订金付款!");
                return false;
            }

            if (GConn.CheckDbConnect())
            {
                return false;
            }
            string retFlowNo = frm.RetFlwoNo;//订金单号
            // An empty order number ends the handler silently, without a message.
            if (retFlowNo == string.Empty)
            {
                return false;
            }

            //POS收银输入销售订金单后查询表，依据该订金订单的单号和门店号查出单头表信息、表体表信息、收款表信息，返回销售主表数据集（有明细表信息、付款表信息） DJ02EIA1504240008
            DshBll bll = new DshBll();
            // The deposit bill is looked up by order number, store and "DJ" type and kept in
            // _order_salespe_info for the form's later use.
            _order_salespe_info = bll.GetSaleOrderBill(retFlowNo, GSale.StoreNo, "DJ");


            // An unknown order clears the main form's input so the cashier can enter another one.
            if (_order_salespe_info == null)
            {
                ShowMessage("选择的订金单号无效,请重新输入！");
                _frmMain.ClearInput();
                return false;
            }
            #endregion

            #region 获得付款方式
            t_bd_payment_info pInfo = _payBll.GetPayWayInfo("DJF");
            if (pInfo == null)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("订金付款(DJF)付款方式数据残缺!");
                return false;
            }

            // The recorded amount is the order's sale_amt, not the remaining due on the sheet.
            PayAmt(pInfo, _order_salespe_info.sale_amt);
            #endregion

            return true;
        }
        #endregion

    }
}
