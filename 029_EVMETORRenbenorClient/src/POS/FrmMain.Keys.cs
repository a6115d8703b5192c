using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmMain
    {
        /// <summary>
        /// Colours of the sale screen and the layout kept in renbenor9.ini (number pad or item
        /// pages), then the key names on the function buttons.
        /// </summary>
        private void InitScreen()
        {
            BackColor = _frmBackColor;
            GvSaleFlow.BackgroundColor = _gridBackColor;
            GvSaleFlow.GridColor = _gridLineColor;
            GvSaleFlow.DefaultCellStyle.Font = _gridFont;
            GvSaleFlow.DefaultCellStyle.SelectionBackColor = _gridSelectRowColor;
            GvSaleFlow.RowTemplate.Height = tHeight;
            _spaceLen = _spaceItemLen;

            string keyboard = SIIniFile.GetLocalSysParam("Display", "keyboard_display", "0", Application.StartupPath + "\\" + "renbenor9.ini");
            if (keyboard == "1")
            {
                ChangeKeyBoard();
            }
            else
            {
                ChangeItemSelect();
            }
            if (GParam.FunKeys != null && GetKeyFunc("tot") != null)
            {
                ResetFuncKey();
            }
        }

        /// <summary>
        /// The sale lines, their binding to the grid, the till's business object and the idle timer;
        /// then the start-up sale state (retail, lines of an unfinished sale restored).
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
            ResetSaleState(true, false);
        }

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
        /// The stored key of a function id (t_rm_function.func_id), case and spaces ignored; null
        /// when the till has no such function.
        /// </summary>
        public t_rm_function GetKeyFunc(string funcName)
        {
            if (GParam.FunKeys == null || funcName == null)
            {
                return null;
            }
            foreach (var item in GParam.FunKeys)
            {
                if (SIString.TryStr(item.Value.func_id).Trim().ToLower() == funcName.Trim().ToLower())
                    return item.Value;
            }
            return null;
        }

        /// <summary>
        /// A function button: its Tag is a function id, or (the "other" list) a function's name as
        /// t_rm_function.func_name holds it. "其他" opens the list, "退出" closes the till,
        /// "网络切换" switches between online and offline sales; the list's other entries run the
        /// till function of their name.
        /// </summary>
        private void ListFunc_Click(object sender, EventArgs e)
        {
            if (sender == btnSaleForOther)
            {
                plOtherFuncEx.Visible = !plOtherFuncEx.Visible;
                return;
            }
            if (sender == btnSaleForExit)
            {
                Close();
                return;
            }
            Control btn = sender as Control;
            if (btn == null || btn.Tag == null)
            {
                return;
            }
            plOtherFuncEx.Visible = false;
            string tag = btn.Tag.ToString().Replace(" ", string.Empty);
            if (tag == "网络切换")
            {
                ChangeNet();
                return;
            }
            // Entries that no stored key carries run what their F key (or menu) runs.
            switch (tag)
            {
                case "数据重传":
                    _operBll.DataReTransfer();
                    return;
                case "本店库存":
                case "跨店库存":
                    CheckDbConnect();
                    _operBll.QureyForStock(tag == "本店库存");
                    return;
                case "更改密码":
                    CheckDbConnect();
                    _operBll.FunForOperPwd();
                    return;
                case "会员查询":
                    _operBll.QureyForVip(_vipInfo);
                    return;
                case "会员维护":
                    NewVipInfo();
                    return;
                case "系统公告":
                    GetsysMsg();
                    return;
                case "打印切换":
                    _operBll.FunForStopPrint();
                    return;
                case "单品促销":
                    CalHandPromotion(tag, false);
                    return;
                case "非交易":
                    tag = "prilevo";
                    break;
                case "商品赠送":
                    tag = "giv";
                    break;
                case "客户信息":
                    tag = "cus";
                    break;
            }
            t_rm_function func = GetKeyFunc(tag);
            if (func == null && GParam.FunKeys != null)
            {
                foreach (var item in GParam.FunKeys.Values)
                {
                    if (SIString.TryStr(item.func_name).Trim() == tag)
                    {
                        func = item;
                        break;
                    }
                }
            }
            if (func == null && tag.Length > 0 && tag.ToLower() == tag)
            {
                // A button's own id (zjm, wdd...) works even when no key is stored for it.
                func = new t_rm_function();
                func.func_id = tag;
            }
            CallKeyFunc(func);
        }

        /// <summary>
        /// Runs a sale key: the function ids of t_rm_function on OperBll's FunKey methods.
        /// </summary>
        private void CallKeyFunc(t_rm_function keyfunc)
        {
            try
            {
                if (keyfunc == null)
                    return;
                string keyid = SIString.TryStr(keyfunc.func_id).Trim().ToLower();
                _operBll.Iscontince = false;
                switch (keyid)
                {
                    case "plu":
                        CheckDbConnect();
                        _operBll.FunKeyPLU(true);
                        break;
                    case "num":
                        CheckDbConnect();
                        _operBll.FunKeyNum(true);
                        break;
                    case "wgt":
                        _operBll.Iscontince = true;
                        _operBll.FunKeyWgt(true);
                        break;
                    case "prc":
                        _operBll.FunKeyPrc();
                        break;
                    case "dct":
                        _operBll.FunKeyDct();
                        break;
                    case "can":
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
                        CheckDate();
                        _operBll.FunKeyTot(false);
                        break;
                    case "dou":
                        _operBll.FunKeyDou();
                        break;
                    case "opd":
                        _operBll.FunKeyOpd();
                        break;
                    case "vip":
                        _operBll.FunKeyVip();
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
                        if (tblNum.Visible)
                        {
                            ChangeItemSelect();
                        }
                        else
                        {
                            ChangeKeyBoard();
                        }
                        break;
                    case "itemchange":
                        ChangeItemSelect();
                        break;
                    case "wdd":
                        CheckDbConnect();
                        if (_operBll.FunKeyWdd())
                        {
                            displayWddNum(new WddBll());
                        }
                        break;
                    case "rno":
                        _operBll.FunKeyRankingNo();
                        break;
                    case "zjm":
                        _operBll.FunKeyZjm();
                        break;
                    default:
                        break;
                }
                _operBll.Iscontince = true;
                plSaleTitle.Refresh();
            }
            catch (Exception ex)
            {
                GError.ThrowException(ex);
            }
        }

        /// <summary>
        /// Manual promotion over the sale lines (the pay screen's promotion key); the list and the
        /// totals are redrawn when a plan was applied.
        /// </summary>
        public bool CalHandPromotion(string funcId, bool isTotCal)
        {
            if (_listSaleFlow == null || _listSaleFlow.Count == 0)
            {
                return false;
            }
            bool ret = _operBll.HandPromotionCal(_listSaleFlow, _bindingSaleFlow.Current as t_rm_saleflow, isTotCal);
            if (ret)
            {
                GridViewRefresh();
                SetTotalAmt();
            }
            return ret;
        }
    }
}
