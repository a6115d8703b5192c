/*
 * Drives the screen state of the POS main form: switching between the numeric keypad and the item
 * picker, refreshing the sale-line grid and totals, filling the status labels (connection,
 * salesperson, cashier, member, last receipt), and resetting the form for a new sale or restoring
 * saved lines at start-up. Sale lines live in _bindingSaleFlow; GeneralRefresh recomputes each
 * line's amounts there before SetTotalAmt sums _listSaleFlow and pushes totals to the customer
 * display and the second screen. Member state (_vipSaleState, _vipInfo) is shared by the label,
 * the info panel and the second screen. Scale weights arrive through events, are marshalled onto
 * the UI thread and are kept in _weight for the info panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.POS.Bll;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Device.Balance;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;


namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmMain : System.Windows.Forms.Form
    {
        #region "方法"

        /// <summary>
        /// Switches to keypad entry: hides the item panels, shows tblNum, re-measures the input
        /// cursor, and turns the toggle button into an offer to go back to item selection.
        /// </summary>
        private void ChangeKeyBoard()
        {
            ShowMessage("切换键盘操作！");

            plItem.Visible = false;
            tblClsAndItem.Visible = false;
            tblNum.Visible = true;
            if (this.tblNum.Visible)
            {
                // tblNum has just been made visible, so the cursor metrics are recalculated from
                // the input label's current font and width.
                ResetSaleCursor();
            }

            btnFuncItemPredict.MyText = "商品";
            // The caption and Tag are changed as a pair: "itemchange" here and "key" in
            // ChangeItemSelect, so the Tag always matches the mode the button currently offers.
            btnFuncItemPredict.Tag = "itemchange";
            // The choice is stored in renbenor9.ini under the start-up folder, so the next start opens
            // with the same layout.
            SIIniFile.SetLocalSysParam("Display", "keyboard_display", "1", Application.StartupPath + "\\" + "renbenor9.ini");

            // ResetLoyout gets false for the keypad layout and true for the item-picker layout.
            this.ResetLoyout(false);
        }

        /// <summary>
        /// Mirror of ChangeKeyBoard for item selection; it saves keyboard_display as "0" and does
        /// not re-measure the input cursor.
        /// </summary>
        private void ChangeItemSelect()
        {
            ShowMessage("切换选择商品操作！");

            plItem.Visible = true;
            tblClsAndItem.Visible = true;
            tblNum.Visible = false;
            btnFuncItemPredict.MyText = "键盘";
            btnFuncItemPredict.Tag = "key";
            SIIniFile.SetLocalSysParam("Display", "keyboard_display", "0", Application.StartupPath + "\\" + "renbenor9.ini");

            this.ResetLoyout(true);
        }

        public void ShowMessage(string Message)
        {
            // Every status message gets the same fixed prefix, so callers pass only the message
            // body.
            lbMessage.Text = "提示：" + Message;
        }

        /// <summary>
        /// Full refresh after sale lines change. Input is cleared, line amounts are recomputed, and
        /// ResetBindings(false) makes the grid re-read values without rebuilding columns. The
        /// selection then moves to the newest line, the row height is adjusted, and the totals and
        /// connection label are repainted. ResetSaleFlowData must run before SetTotalAmt, because
        /// the totals add up the stored sale_money values.
        /// </summary>
        public void GeneralRefresh()
        {
            ClearInput();
            ResetSaleFlowData();
            BindingSaleFlow.ResetBindings(false);
            // The cursor moves to the newest line only when IsSumItem is off. Otherwise the
            // position the caller left stays selected.
            if (!GParam.IsSumItem)
            {
                BindingSaleFlow.MoveLast();
            }

            int n = _bindingSaleFlow.Position;
            this.SetLastRowHeight(n);
            GridViewRefresh();
            SetTotalAmt();
            plSaleTitle.Refresh();
            SetScreenForPosId();
        }

        /// <summary>
        /// Refresh that keeps the current selection. The last-row height is adjusted only once the
        /// grid holds at least _rowCount lines, and the row index passed is raised to at least
        /// _rowCount - 1. Example with _rowCount 10: position 3 gives 3 + 1 &lt;= 10, so n becomes
        /// 9; position 12 stays 12.
        /// </summary>
        public void GeneralRefresh2()
        {
            ClearInput();
            ResetSaleFlowData();
            BindingSaleFlow.ResetBindings(false);
            if (_bindingSaleFlow.Count >= _rowCount)
            {
                int n = _bindingSaleFlow.Position;
                if (n + 1 <= _rowCount)
                {
                    n = _rowCount - 1;
                }
                SetLastRowHeight(n);
            }

            GridViewRefresh();
            SetTotalAmt();
            plSaleTitle.Refresh();
            SetScreenForPosId();
        }

        /// <summary>
        /// Clears the ranking label and then refreshes each status label in turn.
        /// </summary>
        public void SetPosInfo()
        {
            this.lblRankingNo.Text = string.Empty;

            SetScreenForSaleWay();
            SetScreenForPosId();
            SetScreenForFlowNo();
            SetScreenForVip();
            SetScreenForSaleMan();
            SetScreenForCashier();
            SetScreenForLastSheet();
        }

        public void SetScreenForSaleWay()
        {

        }

        public void SetScreenForPosId()
        {
            // Connected terminals show the POS id in black with the online tag, and offline ones
            // in red with the offline tag. This is the single place both CheckDbConnect and
            // ChangeNet use to reflect the connection state.
            if (GConn.IsConnectServer)
            {
                this.lbPosId.Text = GSale.PosId + "[联网]";
                this.lbPosId.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                this.lbPosId.Text = GSale.PosId + "[断网]";
                this.lbPosId.ForeColor = System.Drawing.Color.Red;
            }
        }

        public void SetScreenForFlowNo()
        {

        }

        public void SetScreenForStore()
        {

        }

        public void SetScreenForSaleMan()
        {
            // A missing salesperson is replaced with the default one. The label line below reads
            // GSale.SaleMan directly, so it depends on that lookup returning an object.
            if (GSale.SaleMan == null)
            {
                GSale.SaleMan = new SaleManBll().GetDefaultSaleMan();
            }

            this.lbSaleMan.Text = GSale.SaleMan.sale_id + "[" + GSale.SaleMan.sale_name + "]";
        }

        public void SetScreenForCashier()
        {
            // An empty cashier number yields an empty label. Otherwise GSale.Operator is read, so
            // it has to be set whenever CashierNo is.
            this.lbCashier.Text = string.IsNullOrEmpty(GSale.CashierNo) ? "" : GSale.CashierNo + "[" + GSale.Operator.oper_name + "]";
        }

        public void SetScreenForVip()
        {
            // Setting lbVipName.Text also raises lbVipName_TextChanged whenever the text actually
            // changes, which refreshes the member info panel through DisplayMsg("VIP", true).
            if (_vipSaleState)
            {
                if (!GVip.IsVipNoInvisible)
                {
                    this.lbVipName.Text = _vipInfo.vip_name + "[" + _vipInfo.card_no + "]";
                }
                else
                {
                    // With IsVipNoInvisible the card number is replaced by a fixed mask and only
                    // the name stays readable.
                    this.lbVipName.Text = _vipInfo.vip_name + "[**************]";
                }

                if (GVip.IsDisplayStorMoney)
                {
                    // The stored balance is appended on a second line with two decimals,
                    // independent of GParam.FormatMoney.
                    this.lbVipName.Text = string.Format("{0} \r\n余额:{1} ", this.lbVipName.Text, _vipInfo.remain_amt.ToString("0.00"));
                }
            }
            else
            {
                this.lbVipName.Text = string.Empty;
            }
        }

        public void SetScreenForLastSheet()
        {
            // Shows the previous receipt from _lastSheetInfo. The overload further down shows a
            // receipt passed in by the caller instead.
            this.lbLastSheetText.Text = _lastSheetInfo.sheet_no;
            this.lbLastAmtText.Text = _lastSheetInfo.amt.ToString(GParam.FormatMoney);
            this.lbLastChgText.Text = _lastSheetInfo.chgAmt.ToString(GParam.FormatMoney);
            this.lbLastPreText.Text = _lastSheetInfo.preAmt.ToString(GParam.FormatMoney);
            this.lbLastQtyText.Text = _lastSheetInfo.qty.ToString(GParam.FormatQty);
        }

        public void SetTotalAmt()
        {
            // Totals are rebuilt from scratch on every call. Discount per line is (source_price -
            // sale_price) * sale_qnty; for example, source 10, sale 8 and qty 3 give a discount of
            // 6. Money comes from each line's stored sale_money, not from price times quantity.
            decimal totalMoney = 0;
            decimal sumQty = 0;
            decimal totalDiscount = 0;
            foreach (t_rm_saleflow salFlow in _listSaleFlow)
            {
                totalMoney += salFlow.sale_money;
                sumQty += salFlow.sale_qnty;
                totalDiscount += (salFlow.source_price - salFlow.sale_price) * salFlow.sale_qnty;
            }

            this.lbTotalAmt.Text = totalMoney.ToString(GParam.FormatMoney);
            this.lbBalQnty.Text = sumQty.ToString(GParam.FormatQty);

            this.lblPreferAmt.Text = totalDiscount.ToString(GParam.FormatMoney);
            this.lbSaleTotalAmt.Text = totalMoney.ToString(GParam.FormatMoney);
            this.lbSaleTotalQty.Text = sumQty.ToString(GParam.FormatQty);
            // _totalAmt keeps the formatted string, not the decimal, so anything that reads it
            // gets the value already formatted with FormatMoney.
            _totalAmt = this.lbTotalAmt.Text;

            //显示总金额
            if (GDevice.PosDisplay != null && GDevice.PosDisplay.MoneyDispWay)
            {
                GDevice.PosDisplay.Display(PosOpState.Total, "", "", "", this.lbTotalAmt.Text);
            }

            //双屏显示金额数量
            if (GParam.IsDouble && frmdouble != null)
            {
                string cardid = string.Empty;
                if (_vipSaleState && _vipInfo != null)
                {
                    cardid = _vipInfo.card_id;
                }
                // The second screen gets the total as both the total and the receivable amount,
                // with paid and change left blank. The card id is passed only while a member sale
                // is active.
                SetDoubleDisplay("1", this.lbTotalAmt.Text, this.lbTotalAmt.Text, "", "", sumQty.ToString(GParam.FormatQty), cardid);
            }
        }

        /// <summary>
        /// 设置双屏界面信息(收银、收款)
        /// </summary>
        /// <param name="state"></param>
        /// <param name="TotalAmt">合计</param>
        /// <param name="RemainAmt">应收</param>
        /// <param name="PaedAmt">实收</param>
        /// <param name="ChgAmt">找零</param>
        public void SetDoubleDisplay(string state, string TotalAmt, string RemainAmt, string PaedAmt, string ChgAmt, string TotalQty, string cardid)
        {
            // Does nothing unless dual-screen mode is on and frmdouble exists. The member name is
            // copied to frmdouble only when IsShowCardidAndName is set; the card id is forwarded
            // either way.
            if (GParam.IsDouble && frmdouble != null)
            {
                if (_vipSaleState && _vipInfo != null && GParam.IsShowCardidAndName)
                {
                    frmdouble.vipName = _vipInfo.vip_name;
                }

                frmdouble.SetDoubleDisplay(state, TotalAmt, RemainAmt, PaedAmt, ChgAmt, TotalQty, cardid);
            }
        }

        public void SetCursorText()
        {
            // Only the tail of the input fits on the label. Example: _inputDisplayMax 10 and an
            // input 14 characters long give Substring(4, 10), which shows the last 10 characters.
            if (_inputText.Length > _inputDisplayMax)
            {
                lbInput.Text = _inputText.Substring(_inputText.Length - _inputDisplayMax, _inputDisplayMax);
            }
            else
            {
                lbInput.Text = _inputText;
            }

            lbInput.Refresh();

            lbCursor.Visible = false;
            // The cursor goes half a character past the shown text, treating every character as
            // _sizeInputText.Width wide. Example: width 12 and 5 shown characters give a left of 6
            // + 60 = 66.
            lbCursor.Left = (int)(_sizeInputText.Width * 0.5f) + lbInput.Text.Length * _sizeInputText.Width;
        }

        public void ClearInput()
        {
            // _inputText is the actual keyed buffer; the label only shows its visible tail, so
            // both are reset and then re-laid out.
            _inputText = "";
            lbInput.Text = "";

            SetCursorText();
        }

        private void ResetSaleCursor()
        {
            // The width of "A" in the input font is used as the width of every character, both for
            // the cursor position and for how many characters fit.
            TextGraphics tg = new TextGraphics(this.CreateGraphics());
            _sizeInputText = tg.MeasureText("A", this.lbInput.Font);
            tg.Dispose();

            // The cursor label is centred vertically within the input label.
            lbCursor.Top = (int)((lbInput.Height - lbCursor.Height) / 2.0F);
            // Integer division, then one character is kept in reserve. Example: a label 250 wide
            // with 12-pixel characters gives 250 / 12 - 1 = 19.
            _inputDisplayMax = lbInput.Width / _sizeInputText.Width - 1;
            SetCursorText();
        }

        public void SetPosState(PosOpState opState)
        {
            _posState = opState;
        }

        /// <summary>
        /// Stores the member state and updates only the second screen. lbVipName is not refreshed
        /// here, so callers must call SetScreenForVip to show the member on the main form.
        /// </summary>
        public void SetVipSaleState(bool vipSaleState, t_rm_vip_info vipInfo)
        {
            _vipSaleState = vipSaleState;
            _vipInfo = vipInfo;

            // The second screen is updated only for an active member and only when frmdouble
            // exists.
            if (GParam.IsDouble && frmdouble != null && _vipSaleState && _vipInfo != null)
            {
                if (GParam.IsShowCardidAndName)
                {
                    frmdouble.vipName = _vipInfo.vip_name;
                }
                frmdouble.SetCardDisplay(_vipInfo.card_id);
            }
        }

        public void SetRetInfo(t_rm_ret_info retInfo)
        {
            _retInfo = retInfo;
        }

        public void SetOrderInfo(t_rm_order_info orderInfo)
        {
            _orderInfo = orderInfo;
        }

        public void SetSaleWay(PosSaleWay saleWay)
        {
            _curSaleWay = saleWay;
        }

        public void SetIdle()
        {
            // Resets the idle counter; ResetData and ResetSaleState reset it as well.
            _intIdle = 0;
        }

        public void SetCust(t_rm_salespe_info custInfo)
        {
            _custInfo = custInfo;
        }

        public void GridViewRefresh()
        {
            GvSaleFlow.Refresh();
        }

        public void SetScreenForLastSheet(t_rm_last_sheet lastSheet)
        {
            this.lbLastSheetText.Text = lastSheet.sheet_no;
            this.lbLastAmtText.Text = lastSheet.amt.ToString(GParam.FormatMoney);
            this.lbLastChgText.Text = lastSheet.chgAmt.ToString(GParam.FormatMoney);
            this.lbLastPreText.Text = lastSheet.preAmt.ToString(GParam.FormatMoney);
            this.lbLastQtyText.Text = lastSheet.qty.ToString(GParam.FormatQty);
        }

        private void GetsysMsg()
        {
            // System notices need the server, so while offline only a status message is shown.
            if (!GConn.IsConnectServer)
            {
                ShowMessage("断网状态下，此功能键无效！");
                return;
            }

            // The notice dialog opens only when CheckMailMsg reports mail for this branch;
            // otherwise a box says there are no notices.
            if (Sysmsg.CheckMailMsg(GSale.BranchNo))
            {
                FrmSysMsg msg = new FrmSysMsg();
                msg.ShowDialog();
            }
            else
            {
                MsgBox.Show("暂无系统公告！");
            }
        }

        private void NewVipInfo()
        {
            // Member maintenance is blocked while offline; when online it opens modally with the
            // current operator id.
            if (!GConn.IsConnectServer)
            {
                ShowMessage("断网情况下，不允许会员维护!");
                return;
            }

            EVMETOR.Renbenor.Client.POS.Vip.FrmVipInfo vipInfo = new EVMETOR.Renbenor.Client.POS.Vip.FrmVipInfo();
            vipInfo.CurOperId = GSale.Operator.oper_id;
            vipInfo.ShowDialog();
        }

        private void VIPRecharge()
        {
            // Recharge is blocked while offline; the granting step is delegated to _operBll.
            if (!GConn.IsConnectServer)
            {
                ShowMessage("断网情况下，不允许会员充值!");
                return;
            }
            _operBll.VIPRechargeGrant();
        }

        public void ResetData()
        {
            // Reacts to idle time according to the current state. In Pay the sale is abandoned
            // through ResetSaleState(false, true), which clears the lines and takes a new flow
            // number. In Default the extra-function panel is closed and focus returns to the grid.
            // Any other state only has its idle counter reset.
            _intIdle = 0;
            if (_posState == PosOpState.Pay)
            {
                ResetSaleState(false, true);
            }
            else if (_posState == PosOpState.Default)
            {
                if (plOtherFuncEx.Visible)
                {
                    plOtherFuncEx.Visible = false;
                }
                GvSaleFlow.Focus();
            }
        }

        public void ResetSaleFlowData()
        {
            // Renumbers lines from 1 in binding order and recomputes the derived amounts. Example:
            // source 5.00, sale 4.50 and qty 2 give source_money 10.00, sale_money 9.00 and
            // pref_amt 1.00.
            int rowNum = 1;
            foreach (t_rm_saleflow salFlow in _bindingSaleFlow)
            {
                salFlow.flow_id = rowNum;
                salFlow.source_money = salFlow.source_price * salFlow.sale_qnty;
                salFlow.sale_money = salFlow.sale_price * salFlow.sale_qnty;
                salFlow.pref_amt = (salFlow.source_price - salFlow.sale_price) * salFlow.sale_qnty;
                rowNum++;
            }
        }

        /// <summary>
        /// Puts the form back to an empty sale. With bOnLoading the lines saved by LostSaveBll are
        /// appended to the binding, which is not cleared first, and the sale way, salesperson and
        /// member are rebuilt from them. Without it the lines are cleared and a new retail sale
        /// begins. bSetFlowNo takes a new flow number before anything else. Member, return, order
        /// and customer state are always discarded.
        /// </summary>
        public void ResetSaleState(bool bOnLoading, bool bSetFlowNo)
        {
            _intIdle = 0;
            if (bSetFlowNo)
            {
                GFunc.SetFlowNo();
            }

            plOtherFuncEx.Visible = false;

            _posState = PosOpState.Default;
            _operBll.HvaeCash = false;
            _vipSaleState = false;
            _vipInfo = new t_rm_vip_info();
            _retInfo = new t_rm_ret_info();
            _orderInfo = new t_rm_order_info();
            _custInfo = null;
            if (bOnLoading)
            {
                _curSaleWay = PosSaleWay.Retail;

                LostSaveBll lostSaveBll = new LostSaveBll();
                List<t_rm_saleflow> listTempSale = lostSaveBll.GetTempSaleRow();
                foreach (t_rm_saleflow saleflow in listTempSale)
                {
                    this._bindingSaleFlow.Add(saleflow);
                }
                if (_bindingSaleFlow.Count > 0)
                {
                    int a = 0, b = 0;
                    foreach (t_rm_saleflow item in _bindingSaleFlow.List)
                    {
                        // sell_way is matched, upper-cased, against the character whose code is
                        // the enum value, so lower-case codes count too. Lines matching neither
                        // sale way are ignored.
                        if (item.sell_way.ToUpper() == Convert.ToChar((int)PosSaleWay.Retail).ToString())
                        {
                            a++;
                        }
                        else if (item.sell_way.ToUpper() == Convert.ToChar((int)PosSaleWay.Batch).ToString())
                        {
                            b++;
                        }
                    }
                    // Batch is chosen only when the restored lines contain no retail line and at
                    // least one batch line. For example, 0 retail and 3 batch gives Batch, while 1
                    // retail and 2 batch stays Retail.
                    if (a == 0 && b > 0)
                    {
                        _curSaleWay = PosSaleWay.Batch;//批发
                    }

                    // The last restored line becomes current. Its sale_man, looked up in the
                    // current store, becomes the active salesperson, and a failed lookup is
                    // replaced by the default in SetScreenForSaleMan.
                    _bindingSaleFlow.Position = _bindingSaleFlow.Count - 1;
                    int lastrow = _bindingSaleFlow.Position;
                    this.SetLastRowHeight(lastrow);

                    t_rm_saleflow cursaleflow = _bindingSaleFlow.Current as t_rm_saleflow;
                    t_rm_saleman man = new SaleManBll().GetSaleManInfo(cursaleflow.sale_man, GSale.StoreNo);
                    GSale.SaleMan = man;
                    SetScreenForSaleMan();
                    if (!string.IsNullOrEmpty(cursaleflow.card_id))//最后一单有会员时，掉电恢复会员信息
                    {
                        _vipInfo = new VipBll().GetVipInfo(cursaleflow.card_id);//会员id是可以查到的
                        _vipSaleState = true;
                        SetScreenForVip();
                    }
                    GLog.WriteLocalOperLog("掉电恢复SaleFlow");
                }
            }
            else
            {
                _bindingSaleFlow.Clear();

                SetPosState(PosOpState.Default);
                _curSaleWay = PosSaleWay.Retail;//零售
                ShowMessage("开始新的交易.....");
                GLog.WriteLocalOperLog("开始新的交易.....");
                // The salesperson carries over to the next sale only when IsPosLastSaleMan is set.
                if (!GVip.IsPosLastSaleMan)
                {
                    GSale.SaleMan = null;
                }
                _vipIsFirst = true;
                _saleManFirst = true;
            }

            // Common tail for both paths: totals are recomputed (zero after a clear), the input is
            // emptied and every status label is refreshed.
            SetTotalAmt();
            ClearInput();
            SetPosInfo();

            _isReRead = true;

            if (GDevice.PosDisplay != null && GDevice.PosDisplay.BNECDIS)
            {
                // When BNECDIS is set, the customer display is reset to zero amounts.
                GDevice.PosDisplay.Display(PosOpState.Default, "", "", "0.00", "0.00");
            }
        }
        #endregion

        #region "取特殊功能"

        /// <summary>
        /// Builds the captions for the extra-function menu. Entries that depend on the branch
        /// number, system version, ProcodeType, product flag and parameters come first, in a fixed
        /// order, followed by captions that are always added.
        /// </summary>
        private List<string> GetOtherFuncList()
        {
            List<string> ar = new List<string>();

            ar.Add("数据重传");

            if (GVar.BranchNo == "000")
            {
                ar.Add("裱花入库单");
                ar.Add("现烤入库单");
            }
            //以下为特定版本的需求功能
            if (GPAR2.SysVerNo == "18")
            {
                ar.Add("退瓶押金");
            }

            if (GParam.ProcodeType.Equals("1"))
            {
                // The condition holds when the product flag is AIMS, or when it is anything else
                // and IsItem_usage is set.
                if (AppInfo.ProductFlag == ProductType.AIMS || (AppInfo.ProductFlag != ProductType.AIMS && GParam.IsItem_usage))
                {
                    ar.Add("用途");
                }

            }

            if (GParam.ProcodeType.Equals("1"))
            {
                if (AppInfo.ProductFlag == ProductType.AIMS || (AppInfo.ProductFlag != ProductType.AIMS && GParam.IsItem_usage))
                {
                    ar.Add("使用天数");
                }
            }

            if (GParam.IsPosRankingNo)
            {
                ar.Add("外送");
            }
            if (GParam.IsSaleBasePrice)
            {
                ar.Add("取批发价");
            }

            ar.Add("换货");
            ar.Add("单品促销");
            ar.Add("会员查询");
            ar.Add("会员维护");
            ar.Add("本店库存");
            ar.Add("跨店库存");
            ar.Add("更改密码");
            ar.Add("非交易");
            ar.Add("订金返还");
            ar.Add("订金收取");
            ar.Add("挂账回款");
            ar.Add("挂单");
            ar.Add("客户信息");
            ar.Add("系统公告");
            ar.Add("商品赠送");
            ar.Add("打印切换");
            ar.Add("网络切换");
            ar.Add("营业员");

            return ar;
        }
        #endregion

        #region "数据库连接状态检查"
        private void CheckDbConnect()
        {
            // A successful check resets the _intTimes counter and repaints the connection label; a
            // failed check leaves both unchanged here.
            if (GConn.CheckDbConnect())
            {
                _intTimes = 0;
                SetScreenForPosId();
            }
        }

        public void CheckReDbConnect()
        {
            // After a successful reconnection check, the form switches back to the server only if
            // InitSystem returns 1. The label is refreshed in every case.
            if (GConn.CheckReDbConnect())
            {
                if (GInit.InitSystem() == 1)
                {
                    GConn.ChangeToServer();
                }
            }

            SetScreenForPosId();
        }
        #endregion

        #region 网络切换
        private void ChangeNet()
        {
            string log = string.Empty;
            //操作员克隆
            GSale.Operator.Clone();

            // Online, the user is asked to confirm before switching to local mode. Offline, a real
            // DbConnect must succeed before switching to the server.
            if (GConn.IsConnectServer)
            {
                DialogResult ret = MsgBox.ShowYesNo("当前为联网状态，确定要转为断网销售吗？");
                if (ret == DialogResult.Yes)
                {
                    GConn.ChangeToLocal();
                    log = "联网转断网";
                }
                else
                {
                    // Declining either prompt, or failing to connect, returns before the label
                    // refresh and the log entry, so only real switches are logged.
                    return;
                }
            }
            else
            {
                DialogResult ret = MsgBox.ShowYesNo("当前为断网状态，确定要转为联网销售吗？");
                if (ret == DialogResult.Yes)
                {
                    if (GConn.DbConnect())
                    {
                        GConn.ChangeToServer();
                        log = "断网转联网";
                    }
                    else
                    {
                        MsgBox.Show("当前网络不通，无法恢复为联网销售！");
                        return;
                    }

                }
                else
                {
                    return;
                }
            }

            SetScreenForPosId();

            GLog.WriteLocalOperLog(string.Format("网络切换，{0}", log));
        }
        #endregion

        #region Pad获取订单
        private void PadGetOrder()
        {
            _operBll.PadGetOrder();
        }
        #endregion

        #region 显示活动信息
        /// <summary>
        /// 显示特价信息、订金信息
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="lstStr"></param>
        public void DisplayPRTOrder(string msgType, List<string> lstStr)
        {
            // Rebuilds the message list. Entries containing "\n" are shown unnumbered; those that
            // also contain "--" get a dashed prefix. All other entries are numbered from 1 and
            // counted in realNum, which feeds the caption in DisplayMsg. Example: ["A", "--\n",
            // "B"] gives " 1 A", a dashed line and " 2 B", with realNum 2.
            lstMsg.Items.Clear();
            realNum = 0;
            int iNum = 0;
            int i = 0;
            for (; i < lstStr.Count;)
            {
                if (lstStr[i].Contains("\n"))
                {
                    lstMsg.Items.Add(string.Format(" {0} {1}", lstStr[i].Contains("--") ? "------------" : " ", lstStr[i++]));
                }
                else
                {
                    lstMsg.Items.Add(string.Format(" {0} {1}", ++iNum, lstStr[i++]));
                    realNum++;
                }
            }
            // Row 3 of tblSale is three rows tall when the list has items and collapses to zero
            // when it is empty.
            this.tblSale.RowStyles[3].Height = lstMsg.Items.Count > 0 ? _rowSize.Height * 3.0F : 0.0F;
            ResetRowSize();
        }
        #endregion

        #region 显示会员信息
        private void btnMessage_Click(object sender, EventArgs e)
        {
            //检测是否断了连接
            GConn.CheckDbConnect();

            string msgType = "VIP";
            // The button Tag picks the panel: "VipInfo" shows the member panel, "PrtInfo" shows
            // promotions for the current line, and any other Tag shows customer orders.
            ButtonForPos btn = sender as ButtonForPos;
            if (btn != null)
            {
                if (btn.Tag.Equals("VipInfo"))
                {
                    msgType = "VIP";
                }
                else if (btn.Tag.Equals("PrtInfo"))
                {
                    msgType = "PRT";

                    lstPRTDescription.Clear();
                    // Promotions are looked up only when the grid has a current line; otherwise
                    // the list stays empty.
                    if (ListSaleFlow != null && ListSaleFlow.Count > 0 && BindingSaleFlow != null && BindingSaleFlow.Count > 0 && BindingSaleFlow.Position > -1)
                    {
                        t_rm_saleflow saleflow = BindingSaleFlow.Current as t_rm_saleflow;
                        lstPRTDescription = _operBll.GetPRTDescription(OperBll._lstSpecPrice, saleflow);
                    }

                    DisplayPRTOrder(msgType, lstPRTDescription);
                }
                else
                {
                    msgType = "ORDER";

                    lstOrderInfo.Clear();
                    DataTable dt = null;

                    // Orders are fetched only while online, so offline the order list is shown
                    // empty.
                    if (GConn.IsConnectServer)
                    {
                        dt = _orderBll.GetOrderCustData("", GSale.StoreNo, GSale.PosId);
                    }

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            string strTmp = string.Format("姓名:{0},订金:{1},电话:{2}", SIString.TryStr(dr["cust_name"]), SIString.TryDec(dr["order_amt"]).ToString("0.00"), SIString.TryStr(dr["cust_tel"]));
                            lstOrderInfo.Add(strTmp);
                            // PadLeft(80, '-') gives an 80-character string ending in "--\n",
                            // which DisplayPRTOrder shows as an unnumbered dashed line between
                            // orders.
                            lstOrderInfo.Add("--\n".PadLeft(80, '-'));
                        }
                    }

                    DisplayPRTOrder(msgType, lstOrderInfo);
                }
            }

            // With false, DisplayMsg only switches which panel controls are visible and sets the
            // caption; the member labels are not refilled.
            DisplayMsg(msgType, false);

            // Row 3 is always expanded here, even after DisplayPRTOrder collapsed it for an empty
            // list.
            this.tblSale.RowStyles[3].Height = _rowSize.Height * 3.0F;
            ResetRowSize();
        }

        /// <summary>
        /// Switches the info panel to msgType. Each control in plMsg is visible only when its Tag
        /// contains msgType, so every control there needs a non-null Tag. With isValueChage, the
        /// member labels, and the money of a weighed line, are refilled first. The chosen type is
        /// stored in _preMsgType.
        /// </summary>
        private void DisplayMsg(string msgType, bool isValueChage)
        {
            if (isValueChage)
            {
                //salEmpty为false时
                //表示saleflow里面没有数据
                bool salEmpty = true;
                t_rm_saleflow saleflow = null;
                if (ListSaleFlow == null || ListSaleFlow.Count == 0)
                {
                    salEmpty = false;
                }
                else
                {
                    saleflow = BindingSaleFlow.Current as t_rm_saleflow;//根据BindingSaleFlow.Current的值设置保存信息

                    // For a line with measure_flag 1, the money label is the sale price times the
                    // last weight stored by DisplayWeight.
                    if (saleflow.measure_flag == 1)//外秤
                    {
                        this.lblMoney.Text = string.Format("{0}{1}", "销售金额:", (salEmpty== true ? (saleflow.sale_price * _weight).ToString(GParam.FormatMoney) : "0.00"));
                        this.lblMoney.Text = string.Format("{0}{1}", "金额:", (salEmpty== true ? (saleflow.sale_price * _weight).ToString(GParam.FormatMoney) : "0.00"));
                    }
                }
                if (!msgType.Equals("ITEM"))
                {
                    if (msgType.Equals("VIP"))
                    {
                        this.lblCardNo.Text = string.Format("{0}{1}", "卡    号:", (VipSaleState == true ? (GVip.IsVipNoInvisible? "*******" : VipInfo.card_no) : ""));
                        this.lblCardName.Text = string.Format("{0}{1}", "姓    名:", (VipSaleState == true ? VipInfo.vip_name : ""));
                        this.lblCardType.Text = string.Format("{0}{1}", "会员等级:", (VipSaleState == true ? VipInfo.type_name : ""));
                        this.lblMobile.Text = string.Format("{0}{1}", "联系方式:", (VipSaleState == true ? (string.IsNullOrEmpty(VipInfo.mobile) ? VipInfo.vip_tel : VipInfo.mobile) : ""));
                        this.lblVipBirthday.Text = string.Format("{0}{1}", "生    日:", VipSaleState == true ? (VipInfo.birthday.HasValue ? VipInfo.birthday.Value.ToString("yyyy-MM-dd") : "") : "");
                        // Remaining points are ralvibex_num minus dec_num, shown with two
                        // decimals.
                        this.lblRemainNum.Text = string.Format("{0}{1}", "剩余积分:", (VipSaleState == true ? (VipInfo.ralvibex_num - VipInfo.dec_num).ToString("0.00") : ""));
                        this.lblActDate.Text = string.Format("{0}{1}", "有效期至:", (VipSaleState == true ? VipInfo.vip_end_date.ToString("yyyy-MM-dd") : ""));
                        this.lblMemo.Text = string.Format("{0}{1}", "备    注:", (VipSaleState == true ? VipInfo.memo : ""));

                        // With no active member, the panel row collapses to zero height.
                        this.tblSale.RowStyles[3].Height = VipSaleState == true ? _rowSize.Height * 3.0F : 0;
                        ResetRowSize();
                    }
                }
            }
            foreach (Control ct in plMsg.Controls)
            {
                ct.Visible = ct.Tag.ToString().Contains(msgType);
            }
            if (msgType.Equals("PRT"))
            {
                // Any type other than PRT, VIP included, gets the order caption. The count comes
                // from realNum as last set by DisplayPRTOrder.
                this.lblInfoTips.Text = string.Format("  促销信息{0}", (realNum > 0 ? "[" + realNum + "]" : ""));
            }
            else
            {
                this.lblInfoTips.Text = string.Format("  订货信息{0}", (realNum > 0 ? "[" + realNum + "]" : ""));
            }

            _preMsgType = msgType;

            // Weight and money labels follow BalanceFatory.IsDisplayWgt, whichever panel is
            // chosen.
            lblWeight.Visible = BalanceFatory.IsDisplayWgt;
            lblMoney.Visible = BalanceFatory.IsDisplayWgt;
        }
        #endregion

        #region 电子称事件

        /// <summary>
        /// 显示重量
        /// </summary>
        /// <param name="weight"></param>
        public void DisplayWeight(decimal weight)
        {
            //salEmpty为false时
            //表示saleflow里面没有数据
            bool salEmpty = true;
            // The money estimate stays "0.00" unless the current line is weighed. _weight is
            // stored for DisplayMsg whatever the line. Example: weight 0.750 at price 12.00 gives
            // 9.00. Each label's Tag is used as its text prefix.
            string predka = "0.00";
            t_rm_saleflow saleflow = null;
            if (this.ListSaleFlow == null || this.ListSaleFlow.Count == 0)
            {
                salEmpty = false;
            }
            else
            {
                saleflow = BindingSaleFlow.Current as t_rm_saleflow;
            }

            _weight = weight;
            if (salEmpty && saleflow.measure_flag == 1)
            {
                predka = (weight * saleflow.sale_price).ToString(GParam.FormatMoney);
            }

            this.lblWeight.Text = string.Format("{0}{1}", this.lblWeight.Tag.ToString(), weight);
            this.lblMoney.Text = string.Format("{0}{1}", this.lblMoney.Tag.ToString(), predka);

            this.lblWeight.Text = string.Format("{0}{1}", this.lblWeight.Tag.ToString(), weight);
            this.lblMoney.Text = string.Format("{0}{1}", this.lblMoney.Tag.ToString(), predka);
        }

        /// <summary>
        /// 显示电子秤报错信息
        /// </summary>
        /// <param name="msg"></param>
        public void DisplayError(string msg)
        {
            // Scale errors replace the weight label text completely, without the Tag prefix.
            this.lblWeight.Text = msg;
            this.lblWeight.Text = this.lblWeight.Text;
        }
        #endregion

        #region _bindingSaleFlow.PositionChanged
        private void _bindingSaleFlow_PositionChanged(object sender, EventArgs e)
        {
            // Moving to another line reloads that line's promotion descriptions and switches the
            // panel to PRT, but only when a current line exists.
            if (ListSaleFlow != null && ListSaleFlow.Count > 0 && BindingSaleFlow != null && BindingSaleFlow.Count > 0 && BindingSaleFlow.Position > -1)
            {
                t_rm_saleflow saleflow = BindingSaleFlow.Current as t_rm_saleflow;
                lstPRTDescription = _operBll.GetPRTDescription(OperBll._lstSpecPrice, saleflow);
                DisplayPRTOrder("PRT", lstPRTDescription);
                DisplayMsg("PRT", false);
            }

            //双屏显示金额数量
            if (GParam.IsDouble && frmdouble != null)
            {
                string cardid = string.Empty;
                if (_vipSaleState && _vipInfo != null)
                {
                    cardid = _vipInfo.card_id;
                }
                // The second screen gets the total and the formatted quantity already on the
                // labels, so it shows whatever SetTotalAmt last computed.
                SetDoubleDisplay("1", this.lbTotalAmt.Text, this.lbTotalAmt.Text, "", "", this.lbSaleTotalQty.Text, cardid);
            }

        }
        #endregion

        #region 会员卡折扣信息显示
        private void lbVipName_TextChanged(object sender, EventArgs e)
        {
            // Raised whenever SetScreenForVip changes the member label, so the member panel is
            // refilled from the current member state.
            DisplayMsg("VIP", true);
        }
        #endregion

        #region 委托事件
        private void BalanceFatory_OnWgtChange(decimal wgt)
        {
            // Scale events can arrive on another thread. Invoke runs DisplayWeight on the UI
            // thread and blocks the caller until it finishes. Readings that arrive before the
            // window handle exists are dropped.
            if (this.IsHandleCreated)
            {
                this.Invoke(new dlgDisplayWgt(DisplayWeight), new object[] { wgt });
            }
        }

        private void BalanceFatory_OnError(string msg)
        {
            if (this.IsHandleCreated)
            {
                // Error messages are marshalled the same way and dropped when no handle exists
                // yet.
                this.Invoke(new dlgDisplayErr(DisplayError), new object[] { msg });
            }
        }
        #endregion

        #region "FrmMain_FormClosed"

        /// <summary>
        /// 最后操作时间
        /// </summary>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Records the last operation time when the main form closes.
            UpdateLastOperDate();
        }
        #endregion
    }
}
