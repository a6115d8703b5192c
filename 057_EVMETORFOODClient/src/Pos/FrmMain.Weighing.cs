/*
 * Reads the attached scale and shows its net weight, tare, line amount and three status lamps on
 * the main POS form; the same partial class also resets a sale, switches between online and
 * offline mode, checks database links and builds the extra-function menu. timerIsmart_Tick is the
 * dispatcher: it calls the dynamic-library reader when GParam.IsUseScaleAPI is set, otherwise one
 * device reader chosen by GParam.DefaultScalesType. Each reader stores the stable, zero and tare
 * flags in _WD, _LW and _PZ as "1" or "0", then refreshes plWd, plLw and plPz, whose Paint
 * handlers draw each flag as a red or white dot. The line amount shown is the read weight times
 * sale_price of the row at BindingSaleFlow.Current, or 0 when there is no current row. When
 * GParam.IsPCSacleWeighing is on, the readers also copy the weight, and most also the tare, into
 * GWeight.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using System.Collections.Generic;

using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Base.Model;
using System.Threading;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Base.WcfService;
using EVMETOR.FOOD.Client.Pos.Commen;
using EVMETOR.Renbenor.Model.Pos.Enums;

using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;
using KzMemberPay.Model;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    using SerialPortFixer = EVMETOR.Hardware.Balance.SerialPortFixer;
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class FrmMain : Form
    {
        #region 全局变量
        /// <summary>
        /// 重置交易状态
        /// </summary>
        public void ResetSaleState(bool bOnLoading, bool bSetFlowNo)
        {
            // Works in two modes. With bOnLoading true it rebuilds the unfinished sale kept by
            // LostSaveBll, together with its salesman and member. Otherwise it empties the sale
            // flow and starts a new one. Both modes end with the same total, input, info and
            // customer-display refresh.
            _intIdle = 0;
            // A new flow number is taken only when the caller asks for one, so a reset can keep
            // the current number.
            if (bSetFlowNo)
            {
                GFunc.SetFlowNo();
            }
            plOtherFuncEx.Visible = false;
            _posState = PosOpState.正常;
            _operBll.HvaeCash = false;
            // Member state is cleared with an empty info object first; the restore path below may
            // set it again from the saved rows.
            SetVipSaleState(false, new t_rm_vip_info());

            // Return, order and customer data are replaced with fresh objects, while the customer
            // and the member-pay fields are set to null.
            _retInfo = new t_rm_ret_info();     //重置退货信息
            _orderInfo = new t_rm_order_info(); //重置订货信息
            _custInfo = null;
            MemberKeZhi = null;//客至支付重置
            KZRetInfo = null;
            SetScreenForKeZhiMember(); 
            // The restore path assumes _bindingSaleFlow is still empty at start-up, because saved
            // rows are appended rather than replacing what is already there.
            if (bOnLoading)
            {
                _curSaleWay = PosSaleWay.A;
                LostSaveBll lostSaveBll = new LostSaveBll();

                foreach (var saleRow in lostSaveBll.GetTempSaleRow())
                {
                    // The display name comes from the full or the short item name, depending on
                    // GParam.IsShowItemFullName, and is cut to 17 characters, so a 20-character
                    // name keeps only its first 17.
                    saleRow.last_item_name = GParam.IsShowItemFullName ? saleRow.item_name : saleRow.item_subname;
                    if (saleRow.last_item_name.Length>17)
                    {
                        saleRow.last_item_name = saleRow.last_item_name.Substring(0, 17);
                    }
                    _bindingSaleFlow.Add(saleRow);
                }
                // Restored rows are counted by sell_way, case-insensitively. For example, 0 "A"
                // rows and 3 "B" rows give sale way B. Any mix that includes an "A" row keeps A,
                // and other values count toward neither.
                if (_bindingSaleFlow.Count > 0)
                {
                    int iItemATypeCount = 0; int iItemBTypeCount = 0;
                    foreach (t_rm_saleflow i in _bindingSaleFlow.List)
                    {
                        if (i.sell_way.ToUpper()=="A")
                        {
                            iItemATypeCount++;
                        }
                        else if (i.sell_way.ToUpper()=="B")
                        {
                            iItemBTypeCount++;
                        }
                    }
                    if (iItemATypeCount==0&&iItemBTypeCount>0)
                    {
                        _curSaleWay = PosSaleWay.B;
                    }
                    // Moving to the last row makes Current the most recently added item, and that
                    // row is the source of the salesman and member restored below.
                    _bindingSaleFlow.Position = _bindingSaleFlow.Count - 1;
                    //上次销售信息导入
                    var model = _bindingSaleFlow.Current as t_rm_saleflow;
                    // The salesman is looked up from the last row's sale_man within the current
                    // store and becomes the active salesman.
                    t_rm_saleman saleMan = new SaleManBll().GetSaleManInfo(model.sale_man, GSale.StoreNo);
                    GSale.SaleMan = saleMan;
                    SetScreenForSaleMan();
                    // The member is restored only when the last row carries a card number; an
                    // empty card_id leaves the member state cleared as above.
                    if (!string.IsNullOrEmpty(model.card_id))
                    {
                        _vipInfo = new VipBll().GetVipInfo(model.card_id);
                        _vipSaleState = true;
                        SetVipSaleState(true, _vipInfo);
                        SetScreenForVip();
                    }

                    GLog.WriteLocalOperLog("掉电恢复SaleFlow");
                }
            }
            else
            {
                // New-sale path: all lines are dropped and the state returns to normal before the
                // message and the log entry are written.
                _bindingSaleFlow.Clear();
                SetPosState(PosOpState.正常);
                _curSaleWay = PosSaleWay.A;

                ShowMessage("开始新的交易.....");
                GLog.WriteLocalOperLog("开始新的交易.....");

                // The previous salesman carries over into the new sale only when
                // GVip.IsPosLastSaleMan is set.
                if (!GVip.IsPosLastSaleMan)
                {
                    GSale.SaleMan = null;
                }

                // These two flags are set again for every new sale.
                _vipIsFirst = true;
                _saleManFirst = true;
            }

            // These steps run on both paths, so the totals, the input box and the info panel
            // always match the flow that was just restored or cleared.
            SetTotalAmt();
            ClearInput();
            SetPosInfo();
            _isReRead = true;
            SendSellDataToViceOrEndSell();

        }
        /// <summary>
        /// 取其他功能列表
        /// </summary>
        private List<string> GetOtherFuncList()
        {
            // Builds the names of the extra functions. Some entries appear only when their
            // parameter enables them.
            var list = new List<string>();
            // Both member-pay entries need the old and the new member-pay switches to be on
            // together.
            if (GParam.EnablePayKeZhi && GParam.EnableNewPayKeZhi)
            {
                list.Add("客至功能");
                list.Add("客至会员");
            }
            if (GParam.IsWeighRounding)
            {
                list.Add("预包装");
            }
            list.Add("快速调价");
            list.Add("连秤重置");
            list.Add("帮助");
            list.Add("数据重传");
            if (AppInfo.EnableWCF)
            {
                list.Add("数据传输");
            }
            list.Add("积分兑换");
            list.Add("外送");
            list.Add("电子秤");
            // The same menu slot shows either the hold-order entry or cashier reconciliation, as
            // selected by GParam.DZSwapGdj.
            if (!GParam.DZSwapGdj)
            {
                list.Add("挂单");
            }
            else
            {
                list.Add("收银对账");
            }
            list.Add("会员维护");
            list.Add("会员查询");
            list.Add("本店库存");
            list.Add("跨店库存");
            list.Add("打印切换");
            list.Add("更改密码");
            list.Add("非交易");
            list.Add("开钱箱");
            list.Add("换货");
            list.Add("订货");
            list.Add("订金收取");
            list.Add("订金返还");
            list.Add("挂账回款");
            list.Add("客户信息");
            list.Add("系统公告");
            list.Add("调货申请单");
            list.Add("直调收货单");
            list.Add("储值卡充值");
            if (GParam.IsSaleBasePrice)
            {
                list.Add("取批发价");
            }
            if (GParam.IsShow_UnionPay)
            {
                list.Add("银联卡");
            }
            list.Add("网络切换");

            // 电子秤网联前置
            if (GParam.DefaultScalesType == PCScalesTypeEnum.电子秤网联 && !GParam.IsUseScaleAPI
                && BalanceFatory.Balance == BalanceType.NONE)
            {
                list.Remove("换货");
                list.Remove("储值卡充值");
                list.Remove("打印切换");
            }
            return list;
        }

        /// <summary>
        /// POS启动时检查数据库连接状态
        /// 假设本地库有问题, 检查总部数据库, 并处理相关信息
        /// </summary>
        private void CheckDbConnect()
        {
            // Only a successful check resets the retry counter _intTimes and refreshes the POS id
            // display; a failed check changes nothing here.
            if (GConn.CheckDbConnect())
            {
                // 数据库连接OK
                _intTimes = 0;
                SetScreenForPosId();
            }
        }


        /// <summary>
        /// POS维护完成后需要维持运行时检查数据库连接状态, 假设本地库没有问题, 检查总部数据库
        /// </summary>
        public void CheckReDbConnect()
        {
            //数据库连接OK
            if (GConn.CheckReDbConnect())
            {
                //判断是否要连接本地库
                if (GInit.InitSystem() == 1L)
                {
                    GConn.ChangeToServer();
                }
            }
            // The POS id display is refreshed whether or not the connection was switched.
            SetScreenForPosId();

        }

        /// <summary>
        ///  网络切换
        /// </summary>
        private void ChangeNet()
        {
            string szLog = string.Empty;
            // The grant check works on a clone, so any operator change made during authorisation
            // does not touch GSale.Operator.
            t_sys_operator tempop = GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref tempop, PosGrant.网络切换))
            {
                ShowMessage("网络切换取消！");
                return;
            }

            // Each direction asks for confirmation first. Answering No returns before the screen
            // refresh and the log entry at the end.
            if (GConn.IsConnectServer)
            {
                var result = MsgBox.ShowYesNo("当前为联网状态，确定要转为断网销售吗？");
                if (result == DialogResult.Yes)
                {
                    GConn.ChangeToLocal();
                    szLog = "联网转断网";
                }
                else
                {
                    return;
                }
            }
            else
            {
                var result = MsgBox.ShowYesNo("当前为断网状态，确定要转为联网销售吗？");
                if (result == DialogResult.Yes)
                {

                    // Going online requires a working database connection. The WCF address is then
                    // read again, and it is cleared when the WCF enable setting reads false.
                    if (GConn.DbConnect())
                    {
                        //切换网络
                        AppInfo.WcfAddress = GCommonBll.GetWcfAddress();
                        bool isSuccessEnableWCF = GCommonBll.GetWcfEnable();//通过参数配置文件
                        if (!isSuccessEnableWCF)
                        {
                            AppInfo.WcfAddress = string.Empty;
                        }
                        if (AppInfo.EnableWCF)
                        {
                            ServiceManager serviceMng = new ServiceManager();
                            try
                            {
                                // When WCF is enabled, the service must answer before the mode
                                // changes. A failed check or an exception returns with a message
                                // and leaves the POS offline; success resets the extra functions
                                // first.
                                if (!serviceMng.CheckWcfConnect())
                                {
                                    MsgBox.Show("当前WCF服务不可用,请检查总部服务是否正确运行：断网转联网失败！");
                                    return;
                                }
                                else
                                {
                                    //当网络正确时，需要进行功能重置
                                    ResetOtherFunc();
                                }
                            }
                            catch (Exception)
                            {
                                MsgBox.Show("当前WCF服务不可用,请检查总部服务是否正确运行：断网转联网失败！");
                                return;
                            }
                        }

                        // The switch to server mode happens only after the database check and, if
                        // WCF is enabled, the service check have both passed.
                        GConn.ChangeToServer();
                        szLog = "断网转联网";
                        //网络切换后校验门店状态是否为冻结
                        BDBranchInfoBll branchInfoBll = new BDBranchInfoBll();
                        // After going online, the store's branch record is read by
                        // AppInfo.BranchNo, and a status of "1" means the store is frozen.
                        ListParams param = new ListParams();
                        param.Add("branch_no", ComparOperators.Equal, ParamDataType.@string, AppInfo.BranchNo);
                        DataTable db = branchInfoBll.Select(param);
                        if (db.Rows[0]["status"].TryStr() == "1")
                        {
                            // The closing handler is removed first, so the exit prompt is not
                            // shown when the frozen store forces the form to close.
                            this.FormClosing -= this.FrmMain_FormClosing;//去除退出提示
                            string message = "当前门店已冻结，无法继续使用，请与总部联系！";
                            MsgBox.ShowOK(message);
                            Close();

                        }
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
            // Reached only after a completed switch in either direction, so the log records which
            // way the connection went.
            SetScreenForPosId();

            GLog.WriteLocalOperLog(string.Format("网络切换，{0}", szLog));

        }
        //皮重
        private void plWd_Paint(object sender, PaintEventArgs e)
        {

            //WD标志
            Rectangle rc3 = new Rectangle(7, 7, 11, 11);
            // All three lamp painters draw the same 11 by 11 circle at offset 7,7 inside their
            // panel.
            Pen mypen3 = new Pen(Color.Black);
            SolidBrush sb3 = null;
            // The plWd panel shows the _WD flag: red when it is "1", white for any other value.
            if (_WD == "1")
            {
                sb3 = new SolidBrush(Color.Red);
            }
            else
            {
                sb3 = new SolidBrush(Color.White);
            }
            e.Graphics.FillEllipse(sb3, rc3);
            e.Graphics.DrawEllipse(mypen3, rc3);
            sb3.Dispose();
            mypen3.Dispose();
        }

        //零位
        private void plLw_Paint(object sender, PaintEventArgs e)
        {
            //LW标志
            Rectangle rc1 = new Rectangle(7, 7, 11, 11);
            // The plLw panel shows _LW in the same way: red only for "1".
            Pen mypen1 = new Pen(Color.Black);
            SolidBrush sb1 = null;
            if (_LW == "1")
            {
                sb1 = new SolidBrush(Color.Red);
            }
            else
            {
                sb1 = new SolidBrush(Color.White);
            }
            e.Graphics.FillEllipse(sb1, rc1);
            e.Graphics.DrawEllipse(mypen1, rc1);
            sb1.Dispose();
            mypen1.Dispose();

        }
        //净重
        private void plPz_Paint(object sender, PaintEventArgs e)
        {
            //PZ标志
            Rectangle rc2 = new Rectangle(7, 7, 11, 11);
            // The plPz panel shows _PZ: red only for "1".
            Pen mypen2 = new Pen(Color.Black);
            SolidBrush sb2 = null;
            if (_PZ == "1")
            {
                sb2 = new SolidBrush(Color.Red);
            }
            else
            {
                sb2 = new SolidBrush(Color.White);
            }
            e.Graphics.FillEllipse(sb2, rc2);
            e.Graphics.DrawEllipse(mypen2, rc2);
            sb2.Dispose();
            mypen2.Dispose();
        }
        #endregion

        #region 获取称重数据
        /// <summary>
        /// 称重主调度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerIsmart_Tick(object sender, EventArgs e)
        {

            // The scale-API path runs on every tick and ignores both BalanceFatory.IsOpen and
            // DefaultScalesType.
            if (GParam.IsUseScaleAPI)
            {
                GetPCScaleAPI();
                return;
            }

            // The device readers below run only while the balance is open.
            if (!BalanceFatory.IsOpen)
            {
                return;
            }

            try
            {
                // Scale types with no case here do nothing on a tick, and some readers share one
                // case.
                switch (GParam.DefaultScalesType)
                {
                    case PCScalesTypeEnum.XK3118:
                        GetTldISmart();
                        break;
                    case PCScalesTypeEnum.Digi5800:
                        GetDigi5800();
                        break;
                    case PCScalesTypeEnum.AclasL:
                        GetACS_L();
                        break;
                    case PCScalesTypeEnum.Dibal1100:
                        GetDibalCS1100();
                        break;
                    case PCScalesTypeEnum.Bizerba:
                        GetBizScale();
                        break;
                    case PCScalesTypeEnum.AclasPSX1:
                    case PCScalesTypeEnum.Xstram:
                        GetZKYT();
                        break;
                    case PCScalesTypeEnum.Aclas:
                    case PCScalesTypeEnum.易尔通:
                        GetMsScale();
                        break;
                    case PCScalesTypeEnum.电子秤网联:
                        GetDefaultNONE();
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception from any reader is caught here, so it does not leave the tick
                // handler.
                string szEx = ex.Message;
            }
        }

        //GH2000,XK3118测试,电子秤网联
        private void GetDefaultNONE()
        {
            // Reads continuously until _isExit becomes true, then closes the balance and sets
            // _isFinished. Every exit from this method, normal or through the outer catch, ends
            // with _isFinished set.
            _isExit = false;
            _isFinished = false;
            // Isstartget makes the first pass, and any pass after an error, open the port again.
            // IsOpenCom records whether this loop opened the port, so it can close it before
            // reopening.
            bool Isstartget = true;
            string szEx = string.Empty;

            bool IsOpenCom = false;

            try
            {
                // Without a BalanceFather there is nothing to read; the outer catch shows the
                // message and marks the loop finished.
                if (BalanceFather == null)
                {
                    szEx = "没有对应的秤!";
                    throw new Exception(szEx);
                }

                BalanceFather.Isps1xdCom = GParam.Isps1xdCom;
                // weight and amt are declared outside the loop, so a failed read shows whatever
                // values they held last.
                decimal weight = 0;
                decimal amt = 0;

                while (true)
                {
                    if (_isExit)
                        break;
                    string stauts = string.Empty;
                    #region 读取称重信息
                    // The listed balance types skip the open step in this loop. Every other type
                    // opens the port from BalanceFatory's port, baud rate, parity, byte size and
                    // stop-bit settings.
                    try
                    {
                        //判断称的启动
                        if (Isstartget && BalanceFatory.Balance != BalanceType.PS1X
                            && BalanceFatory.Balance != BalanceType.Quanfeng &&
                            BalanceFatory.Balance != BalanceType.AclasPSX1 &&
                            BalanceFatory.Balance != BalanceType.Smile
                            && BalanceFatory.Balance != BalanceType.BallanceCom
                           && BalanceFatory.Balance != BalanceType.Toledo3400)//不是台衡的话没开启先开启,泉峰的话串口号和其它不同
                        {


                            //解决开启115200错误的情况
                            if (IsOpenCom)
                            {
                                // Any error while closing the old port is ignored, so a reopen can
                                // still be tried.
                                try
                                {
                                    BalanceFather.Close();
                                }
                                catch (Exception)
                                {
                                }
                                IsOpenCom = false;
                            }
                            //解决bug7610
                            SerialPortFixer.Execute(BalanceFatory.PrinterPort);
                            BalanceFather.Open(BalanceFatory.PrinterPort, BalanceFatory.BaudRate, BalanceFatory.Cparity, BalanceFatory.ByteSize, BalanceFatory.StopBits);
                            IsOpenCom = true;
                        }
                        // The net label's colour is reset to black on every pass, clearing the red
                        // set by a JZTM overload or underload reading.
                        lbNet.ForeColor = Color.Black;
                        // A successful read counts as stable by default, and JZTM is the
                        // exception: it is stable only when its status text reads "重量稳定".
                        if (BalanceFather.GetData(ref weight, ref stauts))
                        {
                            if (lbMessage.Text.Contains("重量未稳定"))
                            {
                                ShowMessage("");
                            }
                            _WD = "1";
                            if (BalanceFatory.Balance == BalanceType.JZTM)
                            {
                                _WD = stauts == "重量稳定" ? "1" : "0";
                            }
                            _LW = "0";
                            _PZ = "0";
                            // With IsQtyMultiply on, the reading is doubled before display, so
                            // 0.625 shows as 1.250.
                            if (GParam.IsQtyMultiply)
                            {
                                weight = weight * 2;
                            }
                            lbNet.Text = weight.ToString("##0.000");
                            // The zero lamp lights only for a stable reading of exactly 0.
                            if (_WD == "1" && weight == 0)
                            {
                                _LW = "1";
                            }
                            // Example: weight 1.250 and sale_price 12 give an amount of 15.000;
                            // with no current row the amount is 0.
                            var model = BindingSaleFlow.Current as t_rm_saleflow;

                            if (model != null)
                            {
                                amt = weight * model.sale_price;
                            }
                            else
                            {
                                amt = 0;
                            }

                            lbSaleAmt.Text = amt.ToString("##0.000");
                        }
                        else
                        {
                            // A "WNS" status shows the not-stable message; the message is cleared
                            // again by the next successful read.
                            if (stauts == "WNS")
                            {
                                ShowMessage("重量未稳定！");
                            }
                            _WD = "0";
                            _LW = "0";
                            _PZ = "0";
                            lbNet.Text = weight.ToString("##0.000");
                            lbSaleAmt.Text = amt.ToString("##0.000");
                            // JZTM "欠载" and "过载" states replace the weight with the two
                            // box-drawing markers and turn the label red.
                            if (BalanceFatory.Balance == BalanceType.JZTM)
                            {
                                if (stauts == "欠载")
                                {
                                    lbNet.Text = "┗━┛";
                                }
                                if (stauts == "过载")
                                {
                                    lbNet.Text = "┏━┓";
                                }
                                if (stauts == "欠载" || stauts == "过载")
                                {
                                    lbNet.ForeColor = Color.Red;
                                }
                            }
                        }
                        // This runs after both successful and failed reads, so a failed read
                        // passes the last held weight to GWeight.
                        if (GParam.IsPCSacleWeighing)
                        {
                            GWeight.CurPCWeight = Convert.ToDecimal(weight);
                        }
                        plPz.Refresh();
                        plWd.Refresh();
                        plLw.Refresh();

                        // The port-open step is skipped after the first successful pass, and
                        // GParam.FreshTime sets the pause between reads in both the normal and the
                        // error path.
                        Isstartget = false;
                        Thread.Sleep(GParam.FreshTime);
                    }
                    catch (Exception ex)
                    {
                        // After an error the next pass reopens the port, closing the earlier one
                        // first if this loop had opened it.
                        Isstartget = true;
                        ShowMessage(ex.Message);
                        Thread.Sleep(GParam.FreshTime);
                        continue;
                    }
                    #endregion
                }
                // Toledo3400 is not closed here, and for that type this loop never opened the port
                // either.
                if (BalanceFather != null && BalanceFatory.Balance != BalanceType.Toledo3400)
                {
                    BalanceFather.Close();
                }
                _isFinished = true;
            }
            catch (Exception ex)
            {
                _isFinished = true;
                ShowMessage(ex.Message);
            }
        }

        private void Aclas_PS1X()
        {
            try
            {
                // The PS1X reader is event-driven: after the port opens, each DisplayEvent sends
                // the raw text to GetPS1X, with no polling from the timer.
                ps1x.Open(BalanceFatory.PrinterPort, BalanceFatory.BaudRate, BalanceFatory.Cparity, BalanceFatory.ByteSize, BalanceFatory.StopBits);
                ps1x.DisplayEvent += (wgtData) =>
                {
                    GetPS1X(wgtData);
                };
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Aclas台衡AS PS1X测试
        /// </summary>
        private void GetPS1X(string data)
        {
            // Expects exactly two fields separated by ';', weight then stable flag, such as
            // "1.250;1". Any other count, or a field that fails to parse, drops the reading
            // without a message.
            var values = data.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length == 2)
            {
                decimal wet = 0;
                int stable = 1;
                if (decimal.TryParse(values[0], out wet) && int.TryParse(values[1], out stable))
                {
                    // The values are marshalled onto the form's thread through Invoke, because
                    // DisplayWeight writes to controls.
                    Invoke(new DisplayWeightDelegate(DisplayWeight), wet, stable);
                }
            }
        }

        private void DisplayWeight(decimal weight, int stable)
        {
            // The stable flag is the device's integer as text, so only a value of 1 lights the
            // stable lamp; the zero lamp needs that same "1" and a weight of 0.
            _WD = stable.ToString();
            _LW = "0";
            _PZ = "0";
            if (GParam.IsQtyMultiply)
            {
                weight = weight * 2;
            }

            // The weight goes to GWeight before the label updates and after the optional doubling,
            // so both get the same value.
            if (GParam.IsPCSacleWeighing)
            {
                GWeight.CurPCWeight = Convert.ToDecimal(weight);
            }
            try
            {
                var model = BindingSaleFlow.Current as t_rm_saleflow;
                lbNet.Text = weight.ToString("##0.000");
                if (_WD == "1" && weight == 0)
                {
                    _LW = "1";
                }
                // The amount uses the already doubled weight, so 0.5 doubled to 1.0 at a price of
                // 8 gives 8.000.
                lbSaleAmt.Text = (model == null ? 0 : weight * model.sale_price).ToString("##0.000");
                plPz.Refresh();
                plWd.Refresh();
                plLw.Refresh();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// JRYD动态库获取电子秤数据
        /// </summary>
        private void GetPCScaleAPI()
        {
            EVMETOR.Balance.EVMETORWeightData weightData = new Balance.EVMETORWeightData();
            weightData = GDevice.EvmetorBalanceFactory.GetWeight();

            // A null result and a failed read are handled the same way: every flag is cleared, and
            // net and tare are set to "0.000".
            if (weightData != null)
            {
                if (weightData._isSuecess)
                {
                    _WD = weightData._isWD ? "1" : "0";
                    _LW = weightData._isLW ? "1" : "0";
                    _PZ = weightData._isPZ ? "1" : "0";

                    // Only the net is doubled under IsQtyMultiply; the tare is shown as the device
                    // reports it.
                    if (GParam.IsQtyMultiply)
                    {
                        weightData._net *= 2;
                    }

                    net = weightData._net.ToString("##0.000");
                    tare = weightData._trae.ToString("##0.000");
                }
                else
                {
                    _WD = "0";
                    _LW = "0";
                    _PZ = "0";
                    net = "0.000";
                    tare = "0.000";
                }
            }
            else
            {
                _WD = "0";
                _LW = "0";
                _PZ = "0";
                net = "0.000";
                tare =  "0.000";
            }

            lbNet.Text = net;
            lbTare.Text = tare;
            var model = BindingSaleFlow.Current as t_rm_saleflow;
            // The amount is parsed back from the formatted net text with TryDec, so it uses the
            // three-decimal value that is on screen.
            lbSaleAmt.Text = (model == null ? 0 : net.TryDec() * model.sale_price).ToString("##0.000");

            // The red colouring applies only if net holds one of the two box markers; this reader
            // itself sets net only to a formatted number or "0.000".
            if (net == "┏━┓" || net == "┗━┛")
            {
                lbTare.ForeColor = Color.Red;
                lbNet.ForeColor = Color.Red;
            }
            else
            {
                lbTare.ForeColor = Color.Blue;
                lbNet.ForeColor = Color.Black;
            }

            if (GParam.IsPCSacleWeighing)
            {
                GWeight.CurPCTareWeight = Convert.ToDecimal(tare);
                GWeight.CurPCWeight = Convert.ToDecimal(net);
            }

            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        /// <summary>
        /// 顶尖5800称重测试
        /// </summary>
        private void GetDigi5800()
        {
            // The flags start as "0" and are copied to the form fields only at the end, after the
            // labels have been updated.
            int retCode = 0;
            string WD = "0";
            string LW = "0";
            string PZ = "0";

            //多字节缓冲区
            byte[] WeightEx = new byte[50];
            //读净重
            //读字符串
            retCode = DIGI5800.read_standard(WeightEx);
            byte[] netBytes = new byte[7];
            //净重
            byte[] tareBytes = new byte[8];
            //皮重
            for (int i = 1; i <= 16; i++)
            {
                // Fixed layout of the read buffer: byte 0 holds the status bits, bytes 1 to 7 the
                // net text, byte 8 is skipped, and bytes 9 to 16 the tare text.
                if (i <= 7)
                {
                    netBytes[i - 1] = WeightEx[i];
                }
                else if (i > 8)
                {
                    tareBytes[i - 9] = WeightEx[i];
                }
            }
            // Only return code 0xf0 is taken as a good read; any other code shows "0.000" for both
            // values and leaves all three flags at "0".
            if (retCode == 0xf0)
            {
                try
                {
                    // In the status byte, bit 0 sets stable, bit 1 sets zero and bit 2 sets tare.
                    byte ch = WeightEx[0];
                    if ((ch & 1) == 1)
                        WD = "1";
                    else
                        WD = "0";
                    if ((ch & 2) == 2)
                        LW = "1";
                    else
                        LW = "0";
                    if ((ch & 4) == 4)
                        PZ = "1";
                    else
                        PZ = "0";

                    net = System.Text.Encoding.ASCII.GetString(netBytes);

                    // The doubled value is used only when IsQtyMultiply is on; otherwise the raw
                    // text is kept.
                    decimal doubledNet = net.TryDec() * 2;
                    if (GParam.IsQtyMultiply)
                        net = doubledNet.ToString();

                    // The global zero and the global tare are both subtracted from the net.
                    // Example: 1.234 with GlobalZero 0.002 and GlobalTare 0.100 gives 1.132.
                    net = (net.TryDec() - GParam.GlobalZero - GParam.GlobalTare).ToString();

                    tare = System.Text.Encoding.ASCII.GetString(tareBytes);

                    decimal doubledTare = tare.TryDec() * 2;
                    if (GParam.IsQtyMultiply)
                        tare = doubledTare.ToString();

                    // The global tare is added back to the shown tare, so 0.050 with GlobalTare
                    // 0.100 shows as 0.150.
                    tare = (tare.TryDec() + GParam.GlobalTare).ToString();
                }
                catch (Exception ee)
                {
                    string s = ee.Message;
                }
            }
            else
            {
                net = "0.000";
                tare = "0.000";
            }
            // Net and tare are not formatted again here, so the labels show the text produced by
            // the decimal arithmetic above.
            lbNet.Text = net;
            lbTare.Text = tare;
            var model = BindingSaleFlow.Current as t_rm_saleflow;
            lbSaleAmt.Text = (model == null ? 0 : net.TryDec() * model.sale_price).ToString("##0.000");

            if (net == "┏━┓" || net == "┗━┛")
            {
                lbTare.ForeColor = Color.Red;
            }
            else
            {
                lbTare.ForeColor = Color.Blue;
            }
            if (GParam.IsPCSacleWeighing)
            {
                GWeight.CurPCTareWeight = Convert.ToDecimal(tare);
                GWeight.CurPCWeight = Convert.ToDecimal(net);
            }
            _WD = WD;
            _LW = LW;
            _PZ = PZ;
            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }
        /// <summary>
        /// 泰和鼎盛（XK3118内外双屏） 天禄(ISmart)  称重测试
        /// </summary>
        private void GetTldISmart()
        {
            int retCode = 0;
            string WD = "0";
            string LW = "0";
            string PZ = "0";
            string weight;
            byte[] weightArray = new byte[32];
            // Return code 240 is the only good read. For -1 and -2 the net becomes one of the two
            // box markers and the tare keeps its previous text.
            retCode = TLDISMART.read_standard_stdcall(weightArray);
            decimal num = new decimal();
            if (retCode == 240)
            {
                // Status bits are read the same way as for the Digi5800: bit 0 stable, bit 1 zero,
                // bit 2 tare.
                byte ch = weightArray[0];
                if ((ch & 1) == 1)
                    WD = "1";
                else
                    WD = "0";
                if ((ch & 2) == 2)
                    LW = "1";
                else
                    LW = "0";
                if ((ch & 4) == 4)
                    PZ = "1";
                else
                    PZ = "0";
                // The text after the status byte is decoded with the system default encoding. Its
                // first 7 characters are the net value.
                weight = Encoding.Default.GetString(weightArray, 1, weightArray.Length - 1);
                if (decimal.TryParse(weight.Substring(0, 7), out num))
                {
                    if (GParam.IsQtyMultiply)
                    {
                        num = num * 2;
                    }
                    net = num.ToString("##0.000");
                }
                else
                {
                    net = "0.000";
                }

                // The tare is the 7 characters after the first 'P'. If no 'P' is present, IndexOf
                // returns -1 and the slice starts at 0, which is the same text as the net.
                if (decimal.TryParse(weight.Substring(weight.IndexOf('P') + 1, 7), out num))
                {
                    if (GParam.IsQtyMultiply)
                    {
                        num = num * 2;
                    }
                    tare = num.ToString("##0.000");
                }
                else
                {
                    tare = "0.000";
                }
            }
            else if (retCode == -1)
            {
                net = "┗━┛";
            }
            else if (retCode == -2)
            {
                net = "┏━┓";
            }
            else
            {
                // Any other return code shows zero for both values and clears all three flags.
                net = "0.000";
                tare = "0.000";
            }
            lbNet.Text = net;
            lbTare.Text = tare;
            var model = BindingSaleFlow.Current as t_rm_saleflow;
            lbSaleAmt.Text = (model == null ? 0 : net.TryDec() * model.sale_price).ToString("##0.000");

            if (net == "┏━┓" || net == "┗━┛")
            {
                lbTare.ForeColor = Color.Red;
                lbNet.ForeColor = Color.Red;
            }
            else
            {
                lbTare.ForeColor = Color.Blue;
                lbNet.ForeColor = Color.Black;
            }

            // Here GWeight.CurPCWeight is taken through TryDec, so a box marker in net does not
            // reach Convert.ToDecimal.
            if (GParam.IsPCSacleWeighing)
            {
                GWeight.CurPCTareWeight = Convert.ToDecimal(tare);
                GWeight.CurPCWeight = net.TryDec();
            }
            _WD = WD;
            _LW = LW;
            _PZ = PZ;
            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }
        /// <summary>
        /// 明胜称重测试
        /// </summary>
        private void GetMsScale()
        {
            string WD = "0";
            string LW = "0";
            string PZ = "0";
            double weight = 0;
            int stable = 0;
            // A return value of 0 means success. stable is a bit set: bit 0 stable, bit 1 zero,
            // bit 2 tare.
            if (MsScale.ReadWeight(ref weight, ref stable) == 0)
            {
                if ((stable & 1) == 1)
                    WD = "1";
                else
                    WD = "0";
                if ((stable & 2) == 2)
                    LW = "1";
                else
                    LW = "0";
                if ((stable & 4) == 4)
                    PZ = "1";
                else
                    PZ = "0";

                double num = weight;
                if (GParam.IsQtyMultiply)
                    num = num * 2;

                net = num.ToString("##0.000");
                // This device gives no tare here, so the tare is always shown as "0.000".
                tare = "0.000";
            }
            else
            {
                net = "0.000";
                tare = "0.000";
            }
            lbNet.Text = net;
            lbTare.Text = tare;
            var model = BindingSaleFlow.Current as t_rm_saleflow;
            lbSaleAmt.Text = (model == null ? 0 : net.TryDec() * model.sale_price).ToString("##0.000");

            // Both net and tare are plain numbers on this path, so Convert.ToDecimal takes them as
            // they are.
            if (GParam.IsPCSacleWeighing)
            {
                GWeight.CurPCTareWeight = Convert.ToDecimal(tare);
                GWeight.CurPCWeight = Convert.ToDecimal(net);
            }
            _WD = WD;
            _LW = LW;
            _PZ = PZ;
            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        /// <summary>
        /// AclasL型称重设备
        /// </summary>
        private void GetACS_L()
        {
            int retCode = 0;
            string WD = "0";
            string LW = "0";
            string PZ = "0";
            string weightInfo = string.Empty; 
            // Return code 240 is the good-read case. The reply is comma-separated, and it is split
            // again for each field it uses.
            retCode = ACS_L.GetDataInfo("10", ref weightInfo);
            if (retCode == 240)
            {
                // Field order in the reply: 0 is the net with a 3-character prefix, 1 the tare
                // flag, 2 the zero flag, 3 the stable flag, and 4 the tare, of which the first 5
                // characters are used.
                WD = weightInfo.Split(',')[3];
                LW = weightInfo.Split(',')[2];
                PZ = weightInfo.Split(',')[1];

                net = weightInfo.Split(',')[0].Substring(3);
                tare = weightInfo.Split(',')[4].Substring(0, 5);

                // When doubling is on, both values are reformatted to three decimals; otherwise
                // they keep the device's own text.
                if (GParam.IsQtyMultiply)
                {
                    net = (net.TryDec() * 2).ToString("##0.000");
                    tare = (tare.TryDec() * 2).ToString("##0.000");
                }
            }
            else if (retCode == -1)
            {
                // For -1 and -2 only the net becomes a box marker, the tare keeps its last text,
                // and the flags stay "0".
                net = "┗━┛";
            }
            else if (retCode == -2)
            {
                net = "┏━┓";
            }
            else
            {
                net = "0.000";
                tare = "0.000";
            }
            lbNet.Text = net;
            lbTare.Text = tare;
            var model = BindingSaleFlow.Current as t_rm_saleflow;
            lbSaleAmt.Text = (model == null ? 0 : net.TryDec() * model.sale_price).ToString("##0.000");

            if (net == "┏━┓" || net == "┗━┛")
            {
                lbTare.ForeColor = Color.Red;
                lbNet.ForeColor = Color.Red;
            }
            else
            {
                lbTare.ForeColor = Color.Blue;
                lbNet.ForeColor = Color.Black;
            }

            if (GParam.IsPCSacleWeighing)
            {
                // TryDec is used for both values here, so a box marker in net or in an old tare
                // text does not reach Convert.ToDecimal.
                GWeight.CurPCTareWeight = tare.TryDec();
                GWeight.CurPCWeight = net.TryDec();
            }
            _WD = WD;
            _LW = LW;
            _PZ = PZ;
            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        #endregion
    }
}
