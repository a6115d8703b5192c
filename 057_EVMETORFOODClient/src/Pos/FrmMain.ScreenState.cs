/*
 * Turns sales function keys into calls on the sales business object (_operBll) and keeps the
 * cashier screen, the customer display and the secondary screen in step with the current sale.
 * CallKeyFunc gets a function record, usually found by id through GetKeyFunc, and runs the
 * matching _operBll handler. Around the handler it clears and restores _operBll.Iscontince, and
 * for some keys it checks the database connection or the date first. After an item change,
 * GeneralRefresh recomputes the line amounts, rebinds the grid, sums the totals with SetTotalAmt
 * and refreshes the labels. SendSellDataToVice then pushes either the whole list or the current
 * line to the secondary screen. The member, return, order and state setters only store values in
 * form fields, which the screen methods read later.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Data.SqlTypes;
using System.Collections.Generic;

using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Client.Pos.Commen;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using ViceController;
using EVMETOR.FOOD.VIP;
using KzMemberPay;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    using t_rm_function = EVMETOR.FOOD.Base.t_rm_function;
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 记录客指会员信息
        /// </summary>
        public EVMETOR.FOOD.Base.Model.MemberKeZhi MemberKeZhi { get; set; }
        /// <summary>
        /// 客指会员登录响应
        /// </summary>
        public KzMemberPay.Model.PayLoginRetInfo KZRetInfo { get; set; }


        /// <summary>
        /// 执行销售按键功能
        /// </summary>
        /// <param name="keyfunc"></param>
        private void CallKeyFunc(t_rm_function keyfunc)
        {
            // The whole dispatch is wrapped so that an exception from any handler, CheckDbConnect
            // included, is passed to GError.ThrowException instead of leaving the key event.
            try
            {
                // A null function, for example when GetKeyFunc found no match, returns before any
                // state is touched.
                if (keyfunc == null)
                    return;
                //为了让每个函数内部调用后台存储过程前先处理流水，否则当后台的存储过程抛出异常时运行不到
                string keyid = keyfunc.func_id.ToLower();
                // Iscontince is false while a key handler runs and is set back to true after the
                // switch; the early returns below (paid order, failed tot, swe with goods on the
                // scale) leave it false.
                _operBll.Iscontince = false;
                //如果当前收银员上需要支付的订单中有微订单，点击除了结算之外的按键都不执行
                if (this.PaiedByWx && keyid.Trim().ToLower() != "tot")
                {
                    MsgBox.Show("此微订单已付款，只可进行结算操作！");
                    return;
                }
                // Many cases call CheckDbConnect before their handler; the others go straight to
                // _operBll.
                switch (keyid)
                {
                    case "plu":
                        CheckDbConnect();
                        // isNotPluOrCan is cleared here and in the can and tot cases, and
                        // GeneralRefresh sets it back to true.
                        isNotPluOrCan = false;
                        _operBll.FunKeyPLU(true);
                        // After plu and num the current line goes to the secondary screen; if
                        // nothing can be sent (no valid current row), the secondary screen sale is
                        // ended instead.
                        SendSellDataToViceOrEndSell();
                        break;
                    case "num":
                        CheckDbConnect();
                        _operBll.FunKeyNum(true);
                        SendSellDataToViceOrEndSell();
                        break;
                    case "wgt":
                        //连续称重模式下，确认键不会立刻输入数量
                        _operBll.Iscontince = true;
                        // Unlike every other key, the weigh handler runs with Iscontince already
                        // true, because the line above sets it first.
                        _operBll.FunKeyWgt(true);
                        break;
                    case "prc":
                        _operBll.FunKeyPrc();
                        break;
                    case "dct"://数量折扣按键方法
                        _operBll.FunKeyDct();
                        break;
                    case "can":
                        isNotPluOrCan = false;
                        _operBll.FunKeyCan();
                        break;
                    case "gdj":
                        _operBll.FunKeyGdj();
                        break;
                    case "ret":
                        CheckDbConnect();
                        _operBll.FunKeyRet();
                        break;
                    case "hhj":
                        CheckDbConnect();
                        _operBll.FunKeyHhj();
                        break;
                    case "giv":
                        _operBll.FunKeyGiv();
                        break;
                    case "tot":
                        CheckDbConnect();
                        // If ProcPaiedWxOrder returns false, the total stops before the date check
                        // and FunKeyTot run.
                        if(!ProcPaiedWxOrder())
                        {
                            return;
                        }
                        //检查日期方法
                        CheckDate();
                        isNotPluOrCan = false;
                        // _isToT is true only for the duration of FunKeyTot, so code reached from
                        // inside the total can tell that a total is in progress.
                        _isToT = true;
                        _operBll.FunKeyTot(false);
                        _isToT = false;
                        //如果设为窗口打印不显示ABC键盘，脚本执行收银机结束重新打开收银机时会显示ABC键盘
                        if (frmAbcKey != null && _isVisableBefore && !new PosPrint().IsWindowPrinter)
                        {
                            frmAbcKey.Visible = _isVisableBefore;
                        }
                        // Continuous weighing is switched off after every total, whatever its
                        // state was before.
                        Commen.GWeight.IsSweOpen = false;
                        break;
                    case "dou":
                        _operBll.FunKeyDou();
                        break;
                    case "opd":
                        //结算完之前判断不动秒数和事件状态置零
                        if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory.IsPCCashBox)
                        {
                            this.timerIsmart.Enabled = false;
                        }
                        _operBll.FunKeyOpd();
                        if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory.IsPCCashBox)
                        {
                            this.timerIsmart.Enabled = true;
                        }
                       
                        break;
                    case "vip":
                        _operBll.FunKeyVip(false);
                        break;
                    case "kzvip":
                        // kzvip does nothing unless EnableNewPayKeZhi is on; it calls the same
                        // handler as vip but passes true.
                        if (GParam.EnableNewPayKeZhi)
                        {
                            CheckDbConnect();
                            _operBll.FunKeyVip(true);
                        }
                        break;
                    case "prilevo":
                        CheckDbConnect();
                        _operBll.FunKeyPrilevo();
                        break;
                    case "ord":
                        CheckDbConnect();
                        _operBll.FunKeyOrd();
                        break;
                    case "dsh":
                        CheckDbConnect();
                        _operBll.FunKeyDsh();
                        break;
                    case "djf":
                        CheckDbConnect();
                        _operBll.FunKeyDjf();
                        break;
                    case "gsh":
                        CheckDbConnect();
                        _operBll.FunKeyGsh();
                        break;
                    case "cus":
                        CheckDbConnect();
                        _operBll.FunKeyCust();
                        break;
                    case "key":
                        //键盘切换/商品选择功能
                        if (tblNum.Visible)
                        {
                            ChangeItemSelect();
                        }
                        else
                        {
                            ChangeKeyBoard();
                        }
                        break;
                    case "prepackage":
                        this.PrePackage();
                        break;
                    case "wdd"://订单功能
                        CheckDbConnect();
                        // Only when FunKeyWdd reports success is a new WddBll created and handed
                        // to displayWddNum.
                        if (_operBll.FunKeyWdd())
                        {
                            WddBll wddBll = new WddBll();
                            displayWddNum(wddBll);
                        }
                        break;
                    case "swe"://连续称重功能
                        //13470 【价签秤】需求五：重量一定时，商品不是0重量时，不让连续称重
                        ShowMessage("可拿下当前商品后重新进行连续称重！");
                        // Example with accumulated weight 1.500 and net 0.800: the accumulated
                        // weight drops to 0.800 and the key goes on. With accumulated 0.500 and
                        // net 0.800 the second branch shows a message and returns. With net 0 both
                        // tests fail and the key goes on.
                        if (GWeight.AccumulativeWeight > decimal.Parse(lbNet.Text))
                        {
                            GWeight.AccumulativeWeight = decimal.Parse(lbNet.Text);
                        }
                        else if (decimal.Parse(lbNet.Text) != 0)
                        {
                            ShowMessage("请先拿下商品后再使用“连续称重”！");
                            return;
                        }
                        // The on/off state is flipped only when AutoSwe is set; otherwise the key
                        // only adjusts the accumulated weight.
                        if (GParam.AutoSwe)
                        {
                        GWeight.IsSweOpen = !GWeight.IsSweOpen;
                        }
                        break;
                    case "rechg":
                        CheckDbConnect();
                        _operBll.FunKeyRechg();
                        break;
                    case "zjm"://折零免功能
                        // zjm calls the btnForZjm click handler with null event args, so the key
                        // and the button run the same code.
                        this.ListFunc_Click(btnForZjm, null);
                        break;
                    default:
                        break;
                }
                // Reached only when the switch ends without an early return or an exception.
                _operBll.Iscontince = true;
                //当前重量是动态发生变化的，当按键出发时按键时绘制
                plSaleTitle.Refresh();
            }
            catch (Exception ex)
            {
                // No cleanup runs on this path, so Iscontince and any flag set inside the failing
                // case keep the values they had when the exception was thrown.
                GError.ThrowException(ex);
            }
        }

        /// <summary>
        /// 检查日期
        /// </summary>
        public void CheckDate()
        {
            // Any failure, such as an _Time value that cannot be converted, is swallowed, so a
            // failed date check never blocks the total.
            try
            {
                DateTime currDate = DateTime.Now;

                // t is today's midnight minus _Time. Example: with _Time yesterday at 20:00, t is
                // 4 hours, so Hours > 1. If _Time is tomorrow at 10:00 because the clock was set
                // back, t is -1 day -10 h and Days < 0.
                TimeSpan t = DateTime.Today.Subtract(Convert.ToDateTime(_Time));
                string str_msg = string.Format("注意：在营业过程中不允许修改系统日期，\n上次使用日期为：{0}，当前日期为：{1}\n系统将自动纠正系统日期为：{0}",
                    Convert.ToDateTime(_Time).ToString("yyyy-MM-dd"), currDate.ToString("yyyy-MM-dd"));

                //检查系统时间是否有修改
                if (Convert.ToDateTime(_Time).ToString("yyyy-MM-dd") != currDate.ToString("yyyy-MM-dd"))
                {
                    if (t.Days > 0 || t.Days < 0 || t.Hours > 1)//营业过程中企图修改系统日期，则修改系统文时间
                    {
                        // When online, a local clock that matches the server clock to the hour
                        // counts as genuine: _Time moves to now and no correction is made.
                        if (GConn.IsConnectServer)
                        {
                            DateTime servertime = GCommonBll.GetServerTime();
                            if (currDate.ToString("yyyy-MM-dd HH") == servertime.ToString("yyyy-MM-dd HH"))
                            {
                                _Time = currDate;
                                return;
                            }
                        }
                        // Otherwise the user is warned and SIUpdateSysTime.SynchroTime sets the
                        // system clock back to _Time.
                        MessageBox.Show(str_msg, AppInfo.AppName);
                        SIUpdateSysTime.SynchroTime(Convert.ToDateTime(_Time));
                        str_msg = string.Format("营业过程中，企图修改系统日期，上次使用日期为：{0}，修改后的系统日期为：{1}，系统禁止修改。",
                            Convert.ToDateTime(_Time).ToString("yyyy-MM-dd"), currDate.ToString("yyyy-MM-dd"));
                    }
                }
                else
                {
                    _Time = currDate;
                }
            }
            catch { }
        }

        /// <summary>
        /// Scans GParam.FunKeys in order and returns the first value whose func_id, trimmed and
        /// lower-cased, equals funcName lower-cased; it returns null when nothing matches. funcName
        /// must be passed without surrounding spaces, because only func_id is trimmed.
        /// </summary>
        public t_rm_function GetKeyFunc(string funcName)
        {
            foreach (var item in GParam.FunKeys)
            {
                if (SIString.TryStr(item.Value.func_id).Trim().ToLower() == funcName.ToLower())
                    return item.Value;
            }
            return null;
        }

        /// <summary>
        /// 键盘切换操作
        /// </summary>
        private void ChangeKeyBoard()
        {
            ShowMessage("切换键盘操作！");
            tblClsAndItem.Visible = false;
            tblNum.Visible = true;
            // ResetSaleCursor measures lbInput as it is now laid out, so the cursor metrics are
            // recomputed once the pad is shown.
            if (tblNum.Visible)
            {
                ResetSaleCursor();
            }
            // The toggle button is relabelled and retagged to offer the other mode;
            // ChangeItemSelect does the reverse with the tag "key".
            btnFuncItemPredict.MyText = "商品";
            btnFuncItemPredict.Tag = "itemchange";
            // The chosen mode is saved to zmbal3.ini in the startup folder under
            // Display/keyboard_display, "1" for the pad and "0" for item selection, so it persists
            // between runs.
            SIIniFile.SetLocalSysParam("Display", "keyboard_display", "1", Application.StartupPath + "\\zmbal3.ini");
            // ResetLoyout gets false here and true from ChangeItemSelect.
            ResetLoyout(false);
        }

        /// <summary>
        /// 商品选择操作
        /// </summary>
        private void ChangeItemSelect()
        {
            ShowMessage("切换选择商品操作！");
            tblClsAndItem.Visible = true;
            tblNum.Visible = false;
            btnFuncItemPredict.MyText = "键盘";
            btnFuncItemPredict.Tag = "key";
            // Same ini key as ChangeKeyBoard, with the value set back to "0".
            SIIniFile.SetLocalSysParam("Display", "keyboard_display", "0", Application.StartupPath + "\\zmbal3.ini");
            ResetLoyout(true);
        }

        /// <summary>
        /// 显示操作提示
        /// </summary>
        /// <param name="Message"></param>
        public void ShowMessage(string Message)
        {
            try
            {
                // The guards skip the write while the form is exiting or after the label is
                // disposed; any other exception is swallowed, so a status message can never break
                // its caller.
                if (!_isExit && !lbMessage.Disposing && !lbMessage.IsDisposed)
                {
                    lbMessage.Text = "提示：" + Message;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The order matters. ResetSaleFlowData recomputes flow_id and the amounts on the items
        /// before ResetBindings pushes them to the grid, and SetTotalAmt must run after that so it
        /// sums the recomputed sale_money.
        /// </summary>
        public void GeneralRefresh()
        {
            //重新设置清除输入框里面的数据
            ClearInput();
            //还原流水item里面的信息
            ResetSaleFlowData();
            //把item中的数据绑定到列表列上面
            _bindingSaleFlow.ResetBindings(false);
            //列表的方法，把焦点移动到最后
            _bindingSaleFlow.MoveLast();
            //刷新列表
            GridViewRefresh();
            //设置总金额：计算总金额和总重量
            SetTotalAmt();
            plSaleTitle.Refresh();
            //设置收银员电脑等信息
            SetScreenForPosId();

            //交易正在进行，不允许切换键盘
            this.isNotPluOrCan = true;
        }

        #region 基础信息设置
        /// <summary>
        /// 设置POS机基础信息【初始化“收银机界面”的信息】
        /// </summary>
        public void SetPosInfo()
        {
            // Runs every screen setter in turn. SetScreenForCashier needs GSale.Operator to be
            // set, and SetScreenForLastSheet needs _lastSheetInfo to be set.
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

        /// <summary>
        /// 收银机号
        /// </summary>
        public void SetScreenForPosId()
        {
            // Example: PosId "01" online with EnableWCF gives "01[联网-WCF]" in black; offline it
            // gives "01[断网]" in red.
            if (GConn.IsConnectServer)
            {
                if (EVMETOR.FOOD.Common.AppInfo.EnableWCF)
                {
                    lbPosId.Text = GSale.PosId + "[联网-WCF]";
                }
                else
                {
                    lbPosId.Text = GSale.PosId + "[联网]";
                }
                lbPosId.ForeColor = Color.Black;
            }
            else
            {
                lbPosId.Text = GSale.PosId + "[断网]";
                lbPosId.ForeColor = Color.Red;
            }
        }

        public void SetScreenForFlowNo()
        {
        }

        /// <summary>
        /// 【没有使用】
        /// </summary>
        public void SetScreenForStore()
        {

        }

        /// <summary>
        /// 销售员
        /// </summary>
        public void SetScreenForSaleMan()
        {
            // The default sale man is fetched only once and stored in GSale, so later calls reuse
            // it.
            if (GSale.SaleMan == null)
            {
                GSale.SaleMan = new SaleManBll().GetDefaultSaleMan();
            }
            lbSaleMan.Text = GSale.SaleMan.sale_id + "[" + GSale.SaleMan.sale_name + "]";
        }

        /// <summary>
        /// 收银员编号
        /// </summary>
        public void SetScreenForCashier()
        {
                    lbCashier.Text = GSale.CashierNo + "[" + GSale.Operator.oper_name + "]";
        }

        /// <summary>
        /// 会员显示操作
        /// </summary>
        public void SetScreenForVip()
        {
            // Reads the _vipSaleState and _vipInfo fields that SetVipSaleState stores; when not in
            // a member sale, the label is cleared.
            if (_vipSaleState)
            {
                if (!GVip.IsVipNoInvisible)
                {
                    lbVipName.Text = _vipInfo.vip_name + "[" + _vipInfo.card_no + "]";
                }
                else
                {
                    lbVipName.Text = _vipInfo.vip_name + "[**************]";
                }
                if (EVMETOR.FOOD.Common.AppInfo.EnableWCF)
                {
                    // Points are ralvibex_num minus dec_num as nullable values. For example, 120.5
                    // and 20 give "100.50", and if either value is null the difference is null, so
                    // 0 is shown. Points are appended only with WCF enabled or when online.
                    lbVipName.Text = lbVipName.Text + "，积分:" + ((_vipInfo.ralvibex_num - _vipInfo.dec_num) ?? 0).ToString("0.00");
                }
                else if (GConn.IsConnectServer)
                {
                    lbVipName.Text = lbVipName.Text + "，积分:" + ((_vipInfo.ralvibex_num - _vipInfo.dec_num) ?? 0).ToString("0.00");
                }
                if (GVip.IsDisplayStorMoney)
                {
                    // The stored balance goes on a second line under the name and points.
                    lbVipName.Text = string.Format("{0} \r\n余额:{1} ", lbVipName.Text, _vipInfo.remain_amt.ToString("0.00"));
                }
            }
            else
            {
                lbVipName.Text = string.Empty;
            }
        }

        /// <summary>
        /// 客指会员信息
        /// </summary>
        public void SetScreenForKeZhiMember()
        {
            // Writes the same lbVipName label as SetScreenForVip, so whichever of the two runs
            // last decides what is shown; points are always appended here, with no connection
            // check.
            if (MemberKeZhi != null)
            {
                if (!GVip.IsVipNoInvisible)
                {
                    lbVipName.Text = MemberKeZhi.name + "[" + MemberKeZhi.memberId + "]";
                }
                else
                {
                    lbVipName.Text = MemberKeZhi.name + "[**************]";
                }
                lbVipName.Text = lbVipName.Text + "，积分:" + MemberKeZhi.integral.ToString("0.00");
            }
            else
            {
                lbVipName.Text = string.Empty;
            }
        }

        public void SetScreenForLastSheet()
        {
            // Fills the last-receipt labels from _lastSheetInfo and also copies amt and chgAmt
            // into the settlement labels lbAmt and lbOdd, which the overload taking a
            // t_rm_last_sheet does not do.
            lbLastSheetText.Text = _lastSheetInfo.sheet_no;
            lbLastAmtText.Text = _lastSheetInfo.amt.ToString(GParam.FormatMoney);
            lbLastChgText.Text = _lastSheetInfo.chgAmt.ToString(GParam.FormatMoney);
            lbLastPreText.Text = _lastSheetInfo.preAmt.ToString(GParam.FormatMoney);
            lbLastQtyText.Text = _lastSheetInfo.qty.ToString(GParam.FormatQty);
            //设置结算上的金额
            lbAmt.Text = _lastSheetInfo.amt.ToString(GParam.FormatMoney);
            lbOdd.Text = _lastSheetInfo.chgAmt.ToString(GParam.FormatMoney);
        }

        #endregion


        #region 监控【客显和副屏】
        /// <summary>
        /// 计算并显示总计【总金额和总数量的显示】
        /// </summary>
        public void SetTotalAmt()
        {
            // Lines flagged "pa" are added at full precision. Every other line is first rounded
            // through its display format (ToString and back to decimal). Example with FormatMoney
            // "0.00": a line of 1.236 adds 1.24 and a line of 2.004 adds 2.00, so the total is
            // 3.24.
            decimal total1 = (decimal)0;
            decimal total2 = (decimal)0;

            foreach (var flow in _listSaleFlow)
            {
                if (flow.spec_flag == "pa")//赠送
                {
                    total1 += flow.sale_money;
                    total2 += flow.sale_qnty;
                }
                else
                {
                    total1 += Convert.ToDecimal(flow.sale_money.ToString(GParam.FormatMoney));
                    total2 += Convert.ToDecimal(flow.sale_qnty.ToString(GParam.FormatQty));
                }
            }
            lbTotalAmt.Text = total1.ToString(GParam.FormatMoney);
            lbBalQnty.Text = total2.ToString(GParam.FormatQty);

            lbSaleTotalAmt.Text = total1.ToString(GParam.FormatMoney);
            lbSaleTotalQty.Text = total2.ToString(GParam.FormatQty);

            //启用“打印页面”最后在合计的时候在客显上不显示
            if (IsPosDisplayNotAtPay)
            {
                try
                {
                    switch (GParam.DefaultScalesType)
                    {
                        case PCScalesTypeEnum.ISMART:
                            break;
                        case PCScalesTypeEnum.HT7600:
                            break;
                        case PCScalesTypeEnum.HT7600NF:
                            break;
                        case PCScalesTypeEnum.NCR:
                            break;
                        case PCScalesTypeEnum.GCS300:
                            break;
                        case PCScalesTypeEnum.TLD:
                            // TLD gets a ShowProduct_stdcall call with empty text and the fixed
                            // arguments shown.
                            TLDISMART.ShowProduct_stdcall(new StringBuilder(""), 0, 1, 0, new StringBuilder(""), 0);
                            break;
                        case PCScalesTypeEnum.DIGI5800:
                            if (GParam.IsDisplayModel)
                            {
                                DIGI5800.ClearDisplayText();
                                // The display text is cut to 14 characters. For example,
                                // "Total:12345.67" fits exactly, while "Total:123456.78" becomes
                                // "Total:123456.7".
                                string strDispText = "Total:" + lbTotalAmt.Text.Trim();
                                if (strDispText.Length > 14)
                                    strDispText = strDispText.Substring(0, 14);
                                DIGI5800.ShowDisplayText((byte)1, (byte)2, (byte)0, strDispText);
                            }
                            else if (GDevice.PosDisplay != null)
                            {
                                GDevice.PosDisplay.Display(PosOpState.合计, "", "", "", lbTotalAmt.Text);
                            }
                            break;
                        case PCScalesTypeEnum.ACS_L:
                            string errMsg = string.Empty;
                            // ACS_L receives the total parsed back from the label text, and any
                            // error text it returns in errMsg is not used.
                            ACS_L.DisplayText(0, 0, 0, SIString.TryDec(lbTotalAmt.Text), ref errMsg);
                            break;
                        default:
                            // Scale type 99 matches no case above. For it, one named display model
                            // gets the total as a description only when it is open and not in
                            // money mode; any other display gets the standard 合计 output.
                            if ((int)GParam.DefaultScalesType == 99)
                            {
                                if (GDevice.PosDisplay.CustDispName.Equals("中科英泰WIN3000(CD110)") && GDevice.PosDisplay.IsOpen)//“商品计价面板”中有一个按键设置显示的是金额还是描述的,中科英泰是描述的，只有WIN5000是金额的，这儿的代码之前少了两个“开窗”的判断
                                {
                                    if (!GDevice.PosDisplay.MoneyDispWay)
                                    {
                                        GDevice.PosDisplay.DisplayStr(lbTotalAmt.Text, "总计");
                                    }
                                }
                                else if (GDevice.PosDisplay != null)
                                {
                                    GDevice.PosDisplay.Display(PosOpState.合计, "", "", "", lbTotalAmt.Text);
                                }
                            }
                            break;

                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 单个商品操作完成发送数据到副屏或者断开与收银机的连接
        /// </summary>
        public void SendSellDataToViceOrEndSell()
        {
            // Works only in dual-screen mode; when SendSellDataToVice sends nothing (for example
            // an empty sale list), the secondary screen sale is ended.
            if (GParam.IsDouble && !SendSellDataToVice())
            {
                EndSell();
            }
        }

        /// <summary>
        /// 点击功能键并操作完毕后，发送数据到副屏
        /// </summary>
        /// <returns></returns>
        public bool SendSellDataToVice()
        {
            // Returns false unless dual-screen mode is on, the binding has rows and Position
            // points at an existing row; it returns true after a send.
            bool returnValue = false;
            //销售单不为空并且ShowItemListStatus的值为1的时候走第一个if
            if (GParam.IsDouble && _bindingSaleFlow != null && _bindingSaleFlow.Count > 0 && _bindingSaleFlow.Position > -1 && _bindingSaleFlow.Position < _bindingSaleFlow.Count)
            {
                //ViceController，监控断开之前部分的代码没变，只有这里是新的“需求”
                ViceManager viceManager = ViceManager.GetViceManager();
                //副屏模式：0：单品模式，1：清单模式
                if (viceManager.ShowItemListStatus == 1)//清单模式
                {
                    List<SellListData> lstRetData = new List<SellListData>();
                    decimal totalQty = 0;
                    decimal totalAmt = 0;

                    foreach (t_rm_saleflow item in _bindingSaleFlow)
                    {
                        SellListData tmp = new SellListData();
                        tmp.ItemNo = SIString.TryStr(item.item_no).Trim();
                        // When ProcodeType is "2", the Procode1 and Procode2 values follow the
                        // name, separated by spaces.
                        if (GParam.ProcodeType.Equals("2"))
                        {
                            tmp.ItemName = string.Format("{0} {1} {2}", SIString.TryStr(item.last_item_name).Trim(), SIString.TryStr(item.Procode1).Trim(), SIString.TryStr(item.Procode2).Trim());
                        }
                        else
                        {
                            tmp.ItemName = string.Format("{0}", SIString.TryStr(item.last_item_name).Trim());
                        }
                        // The "赠" affix depends on sell_way being "C", while the totals below use
                        // spec_flag, so the two can differ for the same line.
                        if (item.sell_way == "C")
                        {
                            tmp.ItemNameAffix = "赠";
                        }
                        tmp.ItemQty = item.sale_qnty.ToString(GParam.FormatQty);
                        tmp.ItemPrice = item.sale_price.ToString(GParam.FormatPrice);
                        tmp.ItemAmt = item.sale_money.ToString(GParam.FormatMoney);
                        lstRetData.Add(tmp);
                        //-----------------以上发送清单模式-----------------
                        
                        if (item.spec_flag == "pa")
                        {
                            totalAmt += item.sale_money;
                            totalQty += item.sale_qnty;
                        }
                        else
                        {
                            totalAmt += Convert.ToDecimal(item.sale_money.ToString(GParam.FormatMoney));
                            totalQty += Convert.ToDecimal(item.sale_qnty.ToString(GParam.FormatQty));
                        }
                    }

                    string ItemPicPath = string.Empty;
                    // The picture comes from the current row, and Position is sent with the list
                    // so the secondary screen knows which row is current.
                    t_rm_saleflow saleflow = _bindingSaleFlow.Current as t_rm_saleflow;
                    if (saleflow != null)
                    {
                        ItemPicPath = saleflow.ItemPicture;
                    }
                    viceManager.SendSellListData(lstRetData, totalQty.ToString(GParam.FormatQty), totalAmt.ToString(GParam.FormatMoney), ItemPicPath, _bindingSaleFlow.Position);
                    returnValue = true;
                }
                else//单品模式
                {
                    // Single-item mode sends only the current row; if Current is not a
                    // t_rm_saleflow, nothing is sent and false is returned.
                    t_rm_saleflow saleflow = _bindingSaleFlow.Current as t_rm_saleflow;
                    if (saleflow != null)
                    {
                        SellData sellData = new SellData();
                        // Single-item mode uses item_name, while list mode uses last_item_name.
                        sellData.ItemName = saleflow.item_name;
                        sellData.ItemPicPath = saleflow.ItemPicture;
                        sellData.ItemPrice = saleflow.sale_price.ToString(GParam.FormatPrice);
                        sellData.ItemQty = saleflow.sale_qnty.ToString(GParam.FormatQty);
                        sellData.ItemAmt = saleflow.sale_money.ToString(GParam.FormatMoney);
                        //----------------以上单品模式-----------------

                        decimal cnt = (decimal)0.00;
                        // The total is summed from _listSaleFlow rather than from the binding,
                        // with the same "pa" rounding rule as SetTotalAmt.
                        foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                        {
                            if (saleFlow.spec_flag == "pa")
                            {
                                cnt += saleFlow.sale_money;
                            }
                            else
                            {
                                cnt += Convert.ToDecimal(saleFlow.sale_money.ToString(GParam.FormatMoney));
                            }
                        }

                        sellData.TotalAmt = cnt.ToString(GParam.FormatMoney);

                        ViceManager.GetViceManager().SendSellData(sellData);

                        returnValue = true;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// 断开与收银机的连接
        /// </summary>
        public void EndSell()
        {
            // The mode check is repeated here, so the method can be called without checking it
            // first.
            if (GParam.IsDouble)
            {
                ViceManager.GetViceManager().EndSell();
            }
        }
        #endregion

        #region 给左上角label设置【上方白框位置】
        public void SetCursorText()
        {
            // Only the last _inputDisplayMax characters are shown. Example with a limit of 10:
            // input "123456789012" becomes Substring(2, 10), which is "3456789012".
            if (_inputText.Length > _inputDisplayMax)
            {
                lbInput.Text = _inputText.Substring(_inputText.Length - _inputDisplayMax, _inputDisplayMax).ToUpper();
            }
            else
            {
                lbInput.Text = _inputText.ToUpper();
            }
            lbInput.Refresh();
            lbCursor.Visible = false;
            // The cursor position assumes every character is as wide as the measured "A". Example
            // with a width of 12 and 5 characters: 6 + 60 = 66.
            lbCursor.Left = (int)(_sizeInputText.Width * 0.5f) + lbInput.Text.Length * _sizeInputText.Width;
        }
        /// <summary>
        /// 清除【上方白框】
        /// </summary>
        public void ClearInput()
        {
            // After both fields are cleared, SetCursorText puts the cursor back at the start from
            // the empty text.
            _inputText = "";
            lbInput.Text = "";
            SetCursorText();
        }
        /// <summary>
        /// 计算左上角白框的信息
        /// </summary>
        private void ResetSaleCursor()
        {
            // _sizeInputText must be measured before the maximum length and SetCursorText below,
            // both of which use it; the graphics object is disposed straight after measuring.
            TextGraphics g = new TextGraphics(this.CreateGraphics());
            _sizeInputText = g.MeasureText("A", lbInput.Font);
            g.Dispose();
            lbCursor.Top = (int)((lbInput.Height - lbCursor.Height) / 2);
            // Integer division with one character kept in reserve. Example: a width of 300 and
            // characters 14 wide give 21 - 1 = 20 visible characters.
            _inputDisplayMax = lbInput.Width / _sizeInputText.Width - 1;
            SetCursorText();
        }
        #endregion


        /// <summary>
        /// 设置收银窗口状态【开窗|请拿商品|结算|合计|销售】
        /// </summary>
        /// <param name="opState"></param>
        public void SetPosState(PosOpState opState)
        {
            _posState = opState;
            // Only 待机 clears IsPosDisplayNotAtPay; every other state lets SetTotalAmt send totals
            // to the customer display.
            if (opState == PosOpState.待机)
            {//只有初始和待机两种状态走这个分支
                IsPosDisplayNotAtPay = false;
            }
            else
            {
                IsPosDisplayNotAtPay = true;
            }
        }

        /// <summary>
        /// 会员销售
        /// </summary>
        /// <param name="vipSaleState"></param>
        /// <param name="vipInfo"></param>
        public void SetVipSaleState(bool vipSaleState, t_rm_vip_info vipInfo)
        {
            // Stores the state that SetScreenForVip reads; the label itself is not refreshed here.
            _vipSaleState = vipSaleState;
            _vipInfo = vipInfo;

            if (GParam.IsDouble)
            {
                ViceManager viceManager = ViceManager.GetViceManager();
                VipData vipData = new VipData();
                // With no member, a VipData with no fields set is still sent.
                if (_vipSaleState && _vipInfo != null)
                {
                    if (GVip.IsVipNoInvisible)
                    {
                        vipData.VipId = "*******";
                        vipData.VipName = "*******";
                        vipData.VipRalvibex = "*******";
                    }
                    else
                    {
                        // IsVipNoInvisible replaces everything with stars, and otherwise
                        // IsShowCardidAndName masks the middle characters through
                        // ConvertStrMidChar. The points sent here come from now_ralvibex_num, not
                        // from the difference shown on the main screen.
                        vipData.VipId = GParam.IsShowCardidAndName ? SIString.ConvertStrMidChar(_vipInfo.card_id, '*') : _vipInfo.card_id;
                        vipData.VipName = GParam.IsShowCardidAndName ? SIString.ConvertStrMidChar(_vipInfo.vip_name, '*') : _vipInfo.vip_name;
                        vipData.VipRalvibex = (_vipInfo.now_ralvibex_num ?? 0).ToString("0.00");
                    }
                }

                viceManager.SendVipData(vipData);
            }
        }
        public void SetKeZhiMemberSaleState(EVMETOR.FOOD.Base.Model.MemberKeZhi vipInfo)
        {
            MemberKeZhi = vipInfo;
            // Sends only VipId, and only for a non-null member, so passing null sends nothing to
            // the secondary screen. lbVipName is updated by SetScreenForKeZhiMember, not here.
            if (GParam.IsDouble && MemberKeZhi != null)
            {
                ViceManager viceManager = ViceManager.GetViceManager();
                VipData vipData = new VipData();
                if (GVip.IsVipNoInvisible)
                {
                    vipData.VipId = "*******";
                }
                else
                {
                    vipData.VipId = GParam.IsShowCardidAndName ? SIString.ConvertStrMidChar(MemberKeZhi.memberId, '*') : MemberKeZhi.memberId;
                }
                viceManager.SendVipData(vipData);
            }
        }
        /// <summary>
        /// 设置退货信息
        /// </summary>
        /// <param name="retInfo"></param>
        public void SetRetInfo(t_rm_ret_info retInfo)
        {
            _retInfo = retInfo;
        }
        
        /// <summary>
        /// 设置微订单信息
        /// </summary>
        /// <param name="orderInfo"></param>
        public void SetOrderInfo(t_rm_order_info orderInfo)
        {
            _orderInfo = orderInfo;
        }
        /// <summary>
        /// 【没有使用】
        /// </summary>
        /// <param name="saleWay"></param>
        public void SetSaleWay(PosSaleWay saleWay)
        {
            _curSaleWay = saleWay;
        }

        /// <summary>
        /// 将不动的秒数置为0
        /// </summary>
        public void SetIdle()
        {
            // ResetData also sets this counter to zero.
            _intIdle = 0;
        }

        /// <summary>
        /// 设置客户信息【没有使用】
        /// </summary>
        /// <param name="custInfo"></param>
        public void SetCust(t_rm_salespe_info custInfo)
        {
            _custInfo = custInfo;
        }

        /// <summary>
        /// 刷新DataGirdView【列表区域，把最新的一条记录显示出来】
        /// </summary>
        public void GridViewRefresh()
        {
            GvSaleFlow.Refresh();
        }

        /// <summary>
        /// 设置收款机上一次交易显示【上一小票的交易情况】
        /// </summary>
        /// <param name="lastSheet"></param>
        public void SetScreenForLastSheet(t_rm_last_sheet lastSheet)
        {
            // Fills only the last-receipt labels from the given sheet; the settlement labels lbAmt
            // and lbOdd keep their values.
            lbLastSheetText.Text = lastSheet.sheet_no;
            lbLastAmtText.Text = lastSheet.amt.ToString(GParam.FormatMoney);
            lbLastChgText.Text = lastSheet.chgAmt.ToString(GParam.FormatMoney);
            lbLastPreText.Text = lastSheet.preAmt.ToString(GParam.FormatMoney);
            lbLastQtyText.Text = lastSheet.qty.ToString(GParam.FormatQty);
        }

        //收银机界面上的小喇叭的方法处理
        private void GetsysMsg()
        {
            // Announcements need a connection; CheckMailMsg for the branch decides whether the
            // dialog opens or a "no announcements" message is shown.
            if (!GConn.IsConnectServer)
            {
                ShowMessage("“系统公告”功能必须在联网状态才能使用！");
                return;
            }
            if (Sysmsg.CheckMailMsg(GSale.BranchNo))
            {
                FrmSysMsg frm = new FrmSysMsg();
                frm.ShowDialog();
            }
            else
            {
                MsgBox.Show("暂无系统公告！");
            }
        }

        /// <summary>
        /// 会员维护
        /// </summary>
        private void NewVipInfo()
        {
            if (!GConn.IsConnectServer)
            {
                ShowMessage("“会员维护”功能必须在联网状态才能使用！");
                return;
            }

            // The grant string must have at least two characters: the first must be "1" for the
            // open right and the second "1" for the edit right, and both are required to open the
            // form.
            string rightCode = "6201";
            string grantData = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, rightCode);
            if (grantData.Substring(0, 1) != "1")
            {
                MsgBox.Show(string.Format("用户[{0}]没有[{1}]打开权限！", GOper.OperId, "会员维护"));
                return;
            }
            if (grantData.Substring(1, 1) != "1")
            {
                MsgBox.Show(string.Format("用户[{0}]没有[{1}]编辑权限，无法打开！", GOper.OperId, "会员维护"));
                return;
            }

            FrmVipInfo frm = new FrmVipInfo(GOper.OperId);
            frm.ShowDialog();
        }

        private void NewFrmPointExchange()
        {
            // Checks run in this order: practice mode, connection, open right, edit right. Both
            // rights are stored in a FuncMode and passed to the form as MenuModel.
            if (GParam.IsStudyFlag)
            {
                MsgBox.Show("练习模式下该功能不能使用！");
                return;
            }
            if (!GConn.IsConnectServer)
            {
                ShowMessage("“积分兑换”功能必须在联网状态才能使用！");
                return;
            }

            string rightCode = "6301";
            string grantData = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, rightCode);
            FuncMode modelFunc = new FuncMode();
            modelFunc.GrantOpen = grantData.Substring(0, 1) == "1";
            if (!modelFunc.GrantOpen)
            {
                MsgBox.Show(string.Format("用户[{0}]没有[{1}]打开权限！", GOper.OperId, "积分兑换"));
                return;
            }
            modelFunc.GrantEdit = grantData.Substring(1, 1) == "1";
            if (!modelFunc.GrantEdit)
            {
                MsgBox.Show(string.Format("用户[{0}]没有[{1}]编辑权限，无法打开！", GOper.OperId, "积分兑换"));
                return;
            }

            FrmPointExchange frm = new FrmPointExchange();
            frm.MenuModel = modelFunc;
            frm.ShowDialog();
        }

        /// <summary>
        /// 不动过久后保存数据【计算了总金额和总数量等信息】
        /// </summary>
        public void ResetData()
        {
            // In the 合计 state the sale is reset through ResetSaleState(false, true); in 初始 the
            // extended panel is hidden and the grid focused; in any other state only the idle
            // counter is cleared.
            _intIdle = 0; //上次操作到现在的秒数
            if (_posState == PosOpState.合计)
            {
                ResetSaleState(false, true);
            }
            else if (_posState == PosOpState.初始)
            {
                if (plOtherFuncEx.Visible)
                {
                    plOtherFuncEx.Visible = false;
                }
                GvSaleFlow.Focus();
            }
        }

        /// <summary>
        /// 流水item刷新
        /// </summary>
        public void ResetSaleFlowData()
        {
            // Renumbers flow_id from 1 in binding order and recomputes each line from price and
            // quantity. Example: source price 10, sale price 8 and quantity 2 give source_money
            // 20, sale_money 16 and pref_amt 4; a sale price above the source price gives a
            // negative pref_amt.
            int count = 1;
            foreach (t_rm_saleflow item in _bindingSaleFlow)
            {
                item.flow_id = count;
                item.source_money = item.source_price * item.sale_qnty;
                item.sale_money = item.sale_price * item.sale_qnty;
                item.pref_amt = (item.source_price - item.sale_price) * item.sale_qnty;
                count++;
            }
        }
    }
}
