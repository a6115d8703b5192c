using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Client.UnionPay;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    using t_rm_function = EVMETOR.FOOD.Base.t_rm_function;
    /// <summary>
    /// What the sale screen's constructor and keys call that its other pieces do not hold: the
    /// customer screen, the colours and layout, the sale lines and the till's business object, the
    /// other-function list (ListFunc_Click, by the captions of GetOtherFuncList) and the grant
    /// check of a function opened from the till.
    /// </summary>
    public partial class FrmMain
    {
        /// <summary>
        /// The customer screen, on the second monitor when the till has one and the setting asks for it.
        /// </summary>
        private void InitDouble()
        {
            if (!GParam.IsDouble || Screen.AllScreens.Length < 2)
            {
                return;
            }
            Screen second = Screen.AllScreens[0].Primary ? Screen.AllScreens[1] : Screen.AllScreens[0];
            frmdouble = new FrmDoubleDisplay();
            frmdouble.StartPosition = FormStartPosition.Manual;
            frmdouble.Location = second.Bounds.Location;
            frmdouble.Size = second.Bounds.Size;
            frmdouble.Show();
        }

        /// <summary>
        /// Colours of the sale screen, then the number pad or the item pages as the till was left
        /// (IsSelectKeyboard), and the key names on the function buttons.
        /// </summary>
        private void InitScreen()
        {
            BackColor = _frmBackColor;
            GvSaleFlow.BackgroundColor = _gridBackColor;
            GvSaleFlow.GridColor = _gridLineColor;
            GvSaleFlow.DefaultCellStyle.Font = _gridFont;
            GvSaleFlow.DefaultCellStyle.SelectionBackColor = _gridSelectRowColor;
            _spaceLen = _spaceItemLen;
            if (_itemOrKeyFlag)
            {
                ChangeItemSelect();
            }
            else
            {
                ChangeKeyBoard();
            }
            if (GParam.FunKeys != null && GetKeyFunc("tot") != null)
            {
                ResetFuncKey();
            }
        }

        /// <summary>
        /// The sale lines, their binding to the grid, the till's business object and the idle timer.
        /// </summary>
        private void InitData()
        {
            _listSaleFlow = new List<t_rm_saleflow>();
            _bindingSaleFlow.DataSource = _listSaleFlow;
            _operBll = new OperBll(this);

            _timerIdle = new System.Windows.Forms.Timer(components);
            _timerIdle.Interval = 1000;
            _timerIdle.Tick += _timerIdle_Tick;
            _timerIdle.Enabled = true;
        }

        /// <summary>
        /// A button of the other-function list or of the common keys: its Tag is a caption of
        /// GetOtherFuncList (padded names allowed), or the key id that the scale mode's bottom keys
        /// carry (hhj, rechg). Captions of a sale key run it through
        /// CallKeyFunc; the others open their screen. A caption with nothing behind it does nothing.
        /// </summary>
        private void ListFunc_Click(object sender, EventArgs e)
        {
            Control btn = sender as Control;
            if (btn == null || btn.Tag == null)
            {
                return;
            }
            this.plOtherFuncEx.Visible = false;
            string tag = btn.Tag.ToString().Replace(" ", string.Empty).Replace("　", string.Empty);
            string funcId = null;
            switch (tag)
            {
                case "助记码":
                    if (frmAbcKey == null || frmAbcKey.IsDisposed)
                    {
                        frmAbcKey = new FrmAbcKeyBoard(ZjmKeyDownEventArgs, ZjmTextChangeEventArgs);
                    }
                    frmAbcKey.Show(this);
                    frmAbcKey.Clear();
                    return;
                case "预包装":
                    PrePackage();
                    return;
                case "称重凑整":
                    _operBll.FunKeyWeighRound();
                    return;
                case "客至会员":
                    funcId = "kzvip";
                    break;
                case "挂单":
                    funcId = "gdj";
                    break;
                case "换货":
                case "hhj":
                    funcId = "hhj";
                    break;
                case "订货":
                    funcId = "ord";
                    break;
                case "订金收取":
                    funcId = "djf";
                    break;
                case "订金返还":
                    funcId = "dsh";
                    break;
                case "挂账回款":
                    funcId = "gsh";
                    break;
                case "客户信息":
                    funcId = "cus";
                    break;
                case "储值卡充值":
                case "rechg":
                    funcId = "rechg";
                    break;
                case "连秤重置":
                    funcId = "swe";
                    break;
                case "非交易":
                    funcId = "prilevo";
                    break;
                case "快速调价":
                    t_sys_operator oper = GSale.Operator.Clone() as t_sys_operator;
                    if (GFunc.PosCheckGrant(ref oper, PosGrant.QTA))
                    {
                        new FrmChangeSalePrice().ShowDialog();
                    }
                    return;
                case "帮助":
                    new FrmHelpInfo().ShowDialog();
                    return;
                case "打印切换":
                    _operBll.FunForStopPrint();
                    return;
                case "外送":
                    _operBll.WSong();
                    return;
                case "会员维护":
                    NewVipInfo();
                    return;
                case "积分兑换":
                    NewFrmPointExchange();
                    return;
                case "电子秤":
                    new FrmStartScale().ShowDialog();
                    return;
                case "数据传输":
                    GInit.PosTransfer();
                    return;
                case "银联卡":
                    new FrmUnionPayFunc(UnionPayFunc.GetBank()).ShowDialog();
                    return;
                case "网络切换":
                    ChangeNet();
                    return;
                case "数据重传":
                case "调货申请单":
                case "直调收货单":
                    // Opened as the menu opens them (4105, 8105 TransNo=DY, 8102 TransNo=DI), under the operator's grant.
                    FuncMode funcMenu = new FuncMode();
                    funcMenu.FuncId = tag == "数据重传" ? "4105" : tag == "调货申请单" ? "8105" : "8102";
                    funcMenu.FuncName = tag;
                    if (!OpenGrantEx(ref funcMenu))
                    {
                        return;
                    }
                    if (tag == "数据重传")
                    {
                        GInit.ReTransfer(funcMenu.GrantEdit);
                        return;
                    }
                    FormBase.FrmSheet sheet = tag == "调货申请单" ? (FormBase.FrmSheet)new FrmSheetDY(this) : new FrmSheetDI(this);
                    sheet.MenuModel = funcMenu;
                    sheet.WindowState = FormWindowState.Maximized;
                    sheet.ShowDialog();
                    return;
                case "取批发价":
                    _operBll.FunKeyBasePrice();
                    return;
                case "收银对账":
                    new FrmAccount(this).ShowDialog();
                    return;
                case "开钱箱":
                    GDevice.OpenCash(GSale.CashierNo);
                    return;
                case "更改密码":
                    new FrmChangePwd(GSale.CashierNo).ShowDialog();
                    return;
                case "会员查询":
                    _operBll.QureyForVip();
                    return;
                case "系统公告":
                    new FrmSysMsg().ShowDialog();
                    return;
                case "本店库存":
                    new FrmQueryStock(true).ShowDialog();
                    return;
                case "跨店库存":
                    new FrmQueryStock(false).ShowDialog();
                    return;
                default:
                    break;
            }
            if (funcId != null)
            {
                t_rm_function func = new t_rm_function();
                func.func_id = funcId;
                CallKeyFunc(func);
            }
        }

        /// <summary>
        /// 预包装: the weigh-rounding of the current line (listed only while IsWeighRounding is on).
        /// </summary>
        public void PrePackage()
        {
            _operBll.FunKeyWeighRound();
        }

        /// <summary>
        /// The operator's grant for a function opened from the till (FuncId), as the menu reads it:
        /// the eight flags of the grant string; only the open flag is enforced.
        /// </summary>
        public bool OpenGrantEx(ref FuncMode funInfo)
        {
            string grant = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, funInfo.FuncId);
            funInfo.GrantOpen = grant.Substring(0, 1) == "1";
            funInfo.GrantEdit = grant.Substring(1, 1) == "1";
            funInfo.GrantDelete = grant.Substring(2, 1) == "1";
            funInfo.GrantPrint = grant.Substring(3, 1) == "1";
            funInfo.GrantSetting = grant.Substring(4, 1) == "1";
            funInfo.GrantApprove = grant.Substring(5, 1) == "1";
            funInfo.GrantChangePrice = grant.Substring(6, 1) == "1";
            funInfo.GrantExcel = grant.Substring(7, 1) == "1";
            if (!funInfo.GrantOpen)
            {
                MsgBox.Show(string.Format("用户[{0}]没有[{1}]打开权限！", GOper.OperId, funInfo.FuncName));
                return false;
            }
            return true;
        }
    }
}
