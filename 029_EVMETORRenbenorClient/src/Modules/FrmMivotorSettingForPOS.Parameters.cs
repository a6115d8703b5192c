/*
 * Loads and saves point-of-sale settings for this settings form. On load, InitData fetches two
 * key-to-function maps, and InitControl fills the general, advanced, log and other tab pages from
 * rows of _sysData, matched through each control's Tag, then labels the function-key buttons. The
 * tree view picks which tab pages are shown. The Save methods walk the same controls in the same
 * way and hand each value to SaveValueForBranch or SaveValueForPos, so every Init/Save pair must
 * agree on value encodings such as the discount list. The key handlers rebind a function to a new
 * key in the in-memory maps and raise flags that let SaveFuncKey and SaveFuncKey2 write the maps
 * back.
 */
using SISKeyCode = EVMETOR.UnionPay.VELTEVIKString;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmMivotorSettingForPOS : FrmSetting
    {
        /// <summary>
        /// Maps a lowercase key name to the function bound to it, for the first function-key page.
        /// It is filled in InitData, rewritten by keyBtn_PreviewKeyDown and written back by
        /// SaveFuncKey.
        /// </summary>
        private Dictionary<string, t_rm_function> _keyUsed = new Dictionary<string, t_rm_function>();
        /// <summary>
        /// Maps a lowercase key name to its function for the second function-key page. It is filled
        /// from GetFuncKey2, rewritten by keyBtn2_PreviewKeyDown and written back by SaveFuncKey2.
        /// </summary>
        private Dictionary<string, t_rm_function> _keyUsed2 = new Dictionary<string, t_rm_function>();

        public FrmMivotorSettingForPOS()
        {
            InitializeComponent();
        }

        private void FrmMivotorSettingForPOS_Load(object sender, EventArgs e)
        {
            // Data must load before controls, since InitControl reads the maps and _sysData that
            // InitData prepares.
            InitData();
            InitControl();
        }

        protected override void InitData()
        {
            base.InitData();
            // Without a server connection both maps keep their empty initial dictionaries, so
            // every function-key button stays at 未设置 and its key handler binds nothing.
            if (_isConnServer)
            {
                RMFunctionBll _rmBll = new RMFunctionBll();
                // Falls back from the current branch to _defaultBranch and then to "000", keeping
                // the first lookup that returns any entry; if every level is empty, the map stays
                // empty.
                _keyUsed = _rmBll.GetFuncKey(GVar.BranchNo);
                if (_keyUsed.Count == 0)
                {
                    _keyUsed = _rmBll.GetFuncKey(_defaultBranch);
                    if (_keyUsed.Count == 0)
                    {
                        _keyUsed = _rmBll.GetFuncKey("000");
                    }
                }
                // Uses the same three-step fallback for the second map, with each lookup passing
                // "p" as the second argument.
                _keyUsed2 = _rmBll.GetFuncKey2(GVar.BranchNo, "p");
                if (_keyUsed2.Count == 0)
                {
                    _keyUsed2 = _rmBll.GetFuncKey2(_defaultBranch, "p");
                    if (_keyUsed2.Count == 0)
                    {
                        _keyUsed2 = _rmBll.GetFuncKey2("000", "p");
                    }
                }
            }
        }

        protected override void InitControl()
        {
            // InitGeneralParm runs first. When its pos_check_gwj row is missing it calls every
            // Save method, and at that point the later tabs still hold the values the designer
            // gave them.
            InitGeneralParm();
            InitHighParm();
            InitLogParm();
            InitOtherParm();
            InitFunKey();
            InitFunKey2();
            InitPluKey();
            // Only the general, advanced and log pages depend on the connection; the other page
            // and the key pages are left as they are either way.
            if (_isConnServer)
            {
                tpGeneral.Enabled = true;
                tpHigh.Enabled = true;
                tpLog.Enabled = true;
            }
            else
            {
                tpGeneral.Enabled = false;
                tpHigh.Enabled = false;
                tpLog.Enabled = false;
            }

            // The checkbox is only ever shown here, never hidden, so its designer Visible value
            // stands unless the "000" parameter is exactly "1". A missing parameter reads as "0".
            if (GCommonBll.GetSysParm("000", "Is_chk_ret_more", "0") == "1")
            {
                chk_ret_more.Visible = true;
            }
            tvMain.ExpandAll();
        }

        /// <summary>
        /// 树状菜单加载客户控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Tab pages are detached and re-added rather than hidden; a node name not listed here
            // leaves the current pages in place.
            switch (e.Node.Name)
            {
                // The sale node shows the four parameter pages together; each of the other nodes
                // shows a single page.
                case "tvSale":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpGeneral);
                    tcnMain.Controls.Add(tpHigh);
                    tcnMain.Controls.Add(tpLog);
                    tcnMain.Controls.Add(tpOther);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvGeneral":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpGeneral);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvHigh":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpHigh);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvLog":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpLog);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvOther":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpOther);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvFuncKey":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpFuncKey);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvFuncKey2":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpFuncKey2);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvPluKey":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPluKey);
                    tcnMain.SelectedIndex = 0;
                    break;
            }
            // Returns focus to the tree once the pages have changed.
            tvMain.Focus();
        }

        /// <summary>
        /// 初始化常规参数
        /// </summary>
        /// <returns>是否成功加载常用参数</returns>
        public bool InitGeneralParm()
        {
            // Only controls placed directly on the page are read, and only those with a non-empty
            // Tag; the Tag is the sys_var_id looked up in _sysData.
            foreach (Control ctrl in tpGeneral.Controls)
            {
                if (ctrl.Tag != null && !string.IsNullOrEmpty(ctrl.Tag.ToString()))
                {
                    var sysVarId = ctrl.Tag.ToString();
                    var dr = _sysData.Select(string.Format("sys_var_id='{0}'", sysVarId));
                    // A missing pos_check_gwj row ticks its box and saves all pages, with
                    // SavePluKey running only if every earlier save returned true. It then writes
                    // _sysData through SYSSystemBll, sets GParam.IsCertUse and skips the normal
                    // loading for this control.
                    if (sysVarId == "pos_check_gwj" && dr.Length == 0)
                    {
                        chk_pos_check_gwj.Checked = true;
                        if (SaveGeneralParm() && SaveHighParm() && SaveLogParm() &&
                            SaveOtherParm() && SaveFuncKey() && SaveFuncKey2())
                        {
                            SavePluKey();
                        }
                        var sysBLl = new SYSSystemBll();
                        sysBLl.SaveSystemData(_sysData);
                        GParam.IsCertUse = true;
                        continue;
                    }
                    // When no row exists, controls whose Name (not Tag) is in this list default to
                    // "1" and all others default to "0".
                    var sNotDefaultBalance =
                        new List<string>() { "chk_pos_prc_zero_sale", "chk_pos_non_stock_sale", "chk_pos_zhl_limit", "chk_pos_notmod_acctime" };
                    var val = "0";
                    if (dr.Length < 1)
                    {
                        val = sNotDefaultBalance.Contains(ctrl.Name) ? "1" : "0";
                    }
                    else
                    {
                        val = SIString.TryStr(dr[0]["sys_var_value"], "0");
                    }
                    if (ctrl is ComboBox)
                    {
                        var cbxTemp = ctrl as ComboBox;
                        // The discount combobox stores a decimal string, not an index. Load maps
                        // "1.0", "0.1", "0.5" and "0.05" to indexes 1 to 4 and anything else to 0,
                        // mirroring SaveGeneralParm.
                        if (ctrl.Name == "cbb_pos_dct_max")
                        {
                            switch (val)
                            {
                                case "1.0":
                                    cbb_pos_dct_max.SelectedIndex = 1;
                                    break;
                                case "0.1":
                                    cbb_pos_dct_max.SelectedIndex = 2;
                                    break;
                                case "0.5":
                                    cbb_pos_dct_max.SelectedIndex = 3;
                                    break;
                                case "0.05":
                                    cbb_pos_dct_max.SelectedIndex = 4;
                                    break;
                                default:
                                    cbb_pos_dct_max.SelectedIndex = 0;
                                    break;
                            }
                        }
                        else
                        {
                            // Other comboboxes store their index, and a value past the last item
                            // falls back to 0; for example, with three items "5" gives index 0 and
                            // "2" gives index 2. A stored value that is not an integer makes
                            // Convert.ToInt32 throw.
                            int iValue = Convert.ToInt32(val);
                            cbxTemp.SelectedIndex = (cbxTemp.Items.Count - 1) < iValue ? 0 : iValue;
                        }
                    }
                    else if (ctrl is CheckBox)
                    {
                        // A missing nocash_noopen row defaults the box to ticked, whereas other
                        // checkboxes outside the list above read a missing row as "0".
                        if (sysVarId == "nocash_noopen" && dr.Length == 0)
                        {
                            (ctrl as CheckBox).Checked = true;
                        }
                        else
                        {
                            (ctrl as CheckBox).Checked = val == "1";
                        }
                    }
                }
            }

            // The two match-mode boxes are usable only while chk_pos_zjm is ticked; unticking it
            // also clears them, so they save as "0".
            if (chk_pos_zjm.Checked)
            {
                chk_pos_zjm_like.Enabled = true;
                chk_pos_zjm_equal.Enabled = true;
            }
            else
            {
                chk_pos_zjm_like.Checked = false;
                chk_pos_zjm_like.Enabled = false;
                chk_pos_zjm_equal.Checked = false;
                chk_pos_zjm_equal.Enabled = false;
            }
            
            return true;
        }

        /// <summary>
        /// 保存常规参数
        /// </summary>
        /// <returns>是否成功保存常规参数</returns>
        public bool SaveGeneralParm()
        {
            // Walks the same Tag-bearing controls as InitGeneralParm and passes each value to
            // SaveValueForBranch, with the Tag as the key.
            foreach (Control ctrl in tpGeneral.Controls)
            {
                if (ctrl.Tag != null && !string.IsNullOrEmpty(ctrl.Tag.ToString()))
                {
                    // combobox
                    if (ctrl is ComboBox)
                    {
                        if (ctrl.Name == "cbb_pos_dct_max")
                        {
                            var dct_str = "0";
                            // Index 0 and any index past 4, including -1 when nothing is selected,
                            // save "0"; indexes 1 to 4 save the same strings that the load side
                            // matches.
                            switch (cbb_pos_dct_max.SelectedIndex)
                            {
                                case 1:
                                    dct_str = "1.0";
                                    break;
                                case 2:
                                    dct_str = "0.1";
                                    break;
                                case 3:
                                    dct_str = "0.5";
                                    break;
                                case 4:
                                    dct_str = "0.05";
                                    break;
                                default:
                                    dct_str = "0";
                                    break;
                            }
                            SaveValueForBranch(ctrl.Tag, dct_str);
                        }
                        else
                        {
                            // The index itself is saved, so reordering the items changes what the
                            // stored values mean.
                            SaveValueForBranch(ctrl.Tag, (ctrl as ComboBox).SelectedIndex);
                        }
                    }
                    // checkbox
                    else if (ctrl is CheckBox)
                    {
                        SaveValueForBranch(ctrl.Tag, (ctrl as CheckBox).Checked ? "1" : "0");
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 加载高级参数
        /// </summary>
        /// <returns>是否成功加载高级参数</returns>
        public bool InitHighParm()
        {
            // Only tagged controls inside these three named panels are read; controls placed
            // straight on the page or in other panels are skipped.
            var sgbox = new List<string>() { "pnlPrice", "pnlVip", "pnlReturn" };
            foreach (Control ctrl in tpHigh.Controls)
            {
                if (sgbox.Contains(ctrl.Name))
                {
                    foreach (Control cc in ctrl.Controls)
                    {
                        if (cc.Tag != null && !string.IsNullOrEmpty(cc.Tag.ToString()))
                        {
                            var sysVarId = cc.Tag.ToString();
                            var dr = _sysData.Select(string.Format("sys_var_id='{0}'", sysVarId));
                            // A missing chk_pos_ri_open_select row loads as ticked; other missing
                            // rows load as "0".
                            var sNotDefaultBalance =
                                new List<string>() { "chk_pos_ri_open_select" };
                            var val = "0";
                            if (dr.Length < 1)
                            {
                                val = sNotDefaultBalance.Contains(cc.Name) ? "1" : "0";
                            }
                            else
                            {
                                val = SIString.TryStr(dr[0]["sys_var_value"], "0");
                            }
                            // NumericUpDown values go through SIString.TryDec, and setting Value
                            // outside the control's Minimum and Maximum throws
                            // ArgumentOutOfRangeException.
                            if (cc is CheckBox)
                            {
                                (cc as CheckBox).Checked = val == "1";
                            }
                            else if (cc is NumericUpDown)
                            {
                                (cc as NumericUpDown).Value = SIString.TryDec(val);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 保存高级参数
        /// </summary>
        /// <returns>是否成功保存高级参数</returns>
        public bool SaveHighParm()
        {
            // Must list the same panels as InitHighParm so that every loaded setting is also
            // saved.
            var sgbox = new List<string>() { "pnlPrice", "pnlVip", "pnlReturn" };
            foreach (Control ctrl in tpHigh.Controls)
            {
                if (sgbox.Contains(ctrl.Name))
                {
                    foreach (Control cc in ctrl.Controls)
                    {
                        if (cc.Tag != null && !string.IsNullOrEmpty(cc.Tag.ToString()))
                        {
                            // checkbox
                            if (cc is CheckBox)
                            {
                                SaveValueForBranch(cc.Tag, (cc as CheckBox).Checked ? "1" : "0");
                            }
                            else if (cc is NumericUpDown)
                            {
                                // The decimal Value is passed as it is, not as a formatted string.
                                SaveValueForBranch(cc.Tag, (cc as NumericUpDown).Value);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 加载日志参数
        /// </summary>
        /// <returns>是否成功加载日志参数</returns>
        public bool InitLogParm()
        {
            // Reads tagged controls placed directly on the log page, with the same index and
            // "1"/"0" rules as the general page but without its special cases.
            foreach (Control ctrl in tpLog.Controls)
            {
                if (ctrl.Tag != null && !string.IsNullOrEmpty(ctrl.Tag.ToString()))
                {
                    var sysVarId = ctrl.Tag.ToString();
                    var dr = _sysData.Select(string.Format("sys_var_id='{0}'", sysVarId));

                    // A missing chk_pos_local_flow_log row defaults to "1"; other missing rows
                    // default to "0".
                    var sYesDefaultBalance = new List<string>() { "chk_pos_local_flow_log" };
                    var val = dr.Length < 1 ? (sYesDefaultBalance.Contains(ctrl.Name) ? "1" : "0") : SIString.TryStr(dr[0]["sys_var_value"], "0");

                    if (ctrl is ComboBox)
                    {
                        var cbxTemp = ctrl as ComboBox;
                        // An index past the last item falls back to 0, and a non-integer value
                        // makes Convert.ToInt32 throw.
                        int iValue = Convert.ToInt32(val);
                        cbxTemp.SelectedIndex = (cbxTemp.Items.Count - 1) < iValue ? 0 : iValue;
                    }
                    else if (ctrl is CheckBox)
                    {
                        (ctrl as CheckBox).Checked = val == "1";
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 保存日志参数
        /// </summary>
        /// <returns>是否成功保存日志参数</returns>
        public bool SaveLogParm()
        {
            // Mirrors InitLogParm by saving the combobox index or the checkbox "1"/"0" through
            // SaveValueForBranch, keyed by Tag.
            foreach (Control ctrl in tpLog.Controls)
            {
                if (ctrl.Tag != null && !string.IsNullOrEmpty(ctrl.Tag.ToString()))
                {
                    // combobox
                    if (ctrl is ComboBox)
                    {
                        SaveValueForBranch(ctrl.Tag, (ctrl as ComboBox).SelectedIndex);
                    }
                    // checkbox
                    else if (ctrl is CheckBox)
                    {
                        SaveValueForBranch(ctrl.Tag, (ctrl as CheckBox).Checked ? "1" : "0");
                    }
                }
            }
            return true;
        }

        private static string GetHqDicValue(string key, string def)
        {
            var val = "";
            try
            {
                val = GParam.HqSysParm[key.ToUpper()];
                return val;
            }
            catch
            {
                return def;
            }
        }

        /// <summary>
        /// 加载其它参数
        /// </summary>
        /// <returns>是否成功加载其它参数</returns>
        public bool InitOtherParm()
        {
            // The branch stock table feeds two comboboxes. cbbDfltWh gets a copy, so the two lists
            // are bound to separate tables and keep their own selection instead of sharing one
            // binding position.
            var dtStock = GCommonBll.GetBranchStockTable();
            cbx_stock_no.DataSource = dtStock;
            cbx_stock_no.DisplayMember = "branch_name";
            cbx_stock_no.ValueMember = "branch_no";
            // A six-character branch number locks the stock selection, though its stored value is
            // still loaded and saved.
            if (AppInfo.BranchNo.Trim().Length == 6)
            {
                cbx_stock_no.Enabled = false;
            }

            var sbox = new List<string>() { "pnlPos", "pnlFormat", "pnlWeight" };
            cbbDfltWh.DataSource = dtStock.Copy();
            cbbDfltWh.DisplayMember = "branch_name";
            cbbDfltWh.ValueMember = "branch_no";

            foreach (Control ctrl in tpOther.Controls)
            {
                if (sbox.Contains(ctrl.Name))
                {
                    foreach (Control cc in ctrl.Controls)
                    {
                        if (cc.Tag != null && !string.IsNullOrEmpty(cc.Tag.ToString()))
                        {
                            var sysVarId = cc.Tag.ToString();
                            // Rows on this page are per POS, filtered by sys_var_id and by
                            // branch_no equal to _pos_id.
                            var dr = _sysData.Select(string.Format("sys_var_id='{0}' and branch_no='{1}'", sysVarId, _pos_id));
                            // default_raw_branch is looked up by the branch number instead, which
                            // matches SaveOtherParm saving it with SaveValueForBranch.
                            if (sysVarId == "default_raw_branch")
                            {
                                dr = _sysData.Select(string.Format("sys_var_id='{0}' and branch_no='{1}'",
                                    sysVarId, GVar.BranchNo));
                            }
                            string val;
                            if (dr.Length < 1)
                            {
                                // Defaults for missing rows are chosen by control Name. For
                                // example, nud_gd_maxnumber starts at 20, the three display-count
                                // spinners start at 2, and both stock comboboxes default to
                                // GVar.StockNo.
                                switch (cc.Name)
                                {
                                    case "nud_gd_maxnumber":
                                        val = "20";
                                        break;
                                    case "nud_show_item_price":
                                    case "nud_show_item_qty":
                                    case "nud_show_item_amt":
                                        val = "2";
                                        break;
                                    case "chk_open_drawer_pay":
                                    case "chk_pos_no_add_weight":
                                    case "chk_pos_ri_open_select":
                                    case "chk_rmb_sk":
                                    case "chk_pos_scalqty_modify":
                                        val = "1";
                                        break;
                                    case "cbx_stock_no":
                                        val = GVar.StockNo;
                                        break;
                                    case "cbx_pos_screen_size":
                                        val = "2";
                                        break;
                                    case "cbbDfltWh":
                                        val = GVar.StockNo;
                                        break;
                                    default:
                                        val = "0";
                                        break;
                                }
                            }
                            else
                            {
                                val = SIString.TryStr(dr[0]["sys_var_value"], "0");
                            }

                            // Any tagged control here that is not a CheckBox or NumericUpDown is
                            // cast to ComboBox, so other control types must not carry a Tag in
                            // these panels.
                            if (cc is CheckBox)
                            {
                                (cc as CheckBox).Checked = val == "1";
                            }
                            else if (cc is NumericUpDown)
                            {
                                (cc as NumericUpDown).Value = SIString.TryDec(val);
                            }
                            //小票尺寸
                            else if (cc.Tag.Equals("pos_screen_size"))
                            {
                                // "2" selects the first screen-size item and any other value
                                // selects the second; SaveOtherParm turns a selected value equal
                                // to "1024×768" back into "2".
                                if (val == "2")
                                {
                                    (cc as ComboBox).SelectedIndex = 0;
                                }
                                else
                                {
                                    (cc as ComboBox).SelectedIndex = 1;
                                }
                            }
                            else
                            {
                                (cc as ComboBox).SelectedValue = val;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 保存其它参数
        /// </summary>
        /// <returns>是否成功保存其它参数</returns>
        public bool SaveOtherParm()
        {
            // Uses the same panels as InitOtherParm. Every value goes to SaveValueForPos except
            // default_raw_branch, which goes to SaveValueForBranch.
            var sbox = new List<string>() { "pnlPos", "pnlFormat", "pnlWeight" };
            foreach (Control ctrl in tpOther.Controls)
            {
                if (sbox.Contains(ctrl.Name))
                {
                    foreach (Control cc in ctrl.Controls)
                    {
                        if (cc.Tag != null && !string.IsNullOrEmpty(cc.Tag.ToString()))
                        {
                            // checkbox 
                            if (cc is CheckBox)
                            {
                                SaveValueForPos(cc.Tag, (cc as CheckBox).Checked ? "1" : "0");
                            }
                            else if (cc is NumericUpDown)
                            {
                                SaveValueForPos(cc.Tag, (cc as NumericUpDown).Value);
                            }
                            else if (cc is ComboBox)
                            {
                                if (cc.Tag.Equals("stock_no"))
                                {
                                    var cb = cc as ComboBox;
                                    // When there is no selected value, for example because the
                                    // bound table is empty, the stock falls back to GSale.StoreNo.
                                    if (cb.SelectedValue == null || cb.SelectedValue.ToString().Length < 1)
                                    {
                                        SaveValueForPos(cc.Tag, GSale.StoreNo);
                                    }
                                    else
                                    {
                                        SaveValueForPos(cc.Tag, cb.SelectedValue);
                                    }
                                }
                                else if (cc.Tag.Equals("pos_screen_size"))
                                {
                                    var cb = cc as ComboBox;
                                    // An empty selection saves "2"; otherwise only the "1024×768"
                                    // value saves "2", and anything else saves "1".
                                    if (cb.SelectedValue == null || cb.SelectedValue.ToString().Length < 1)
                                    {
                                        SaveValueForPos(cc.Tag, "2");
                                    }
                                    else
                                    {
                                        SaveValueForPos(cc.Tag, cb.SelectedValue.Equals("1024×768") ? "2" : "1");
                                    }
                                }
                                else if (cc.Tag.Equals("default_raw_branch"))
                                {
                                    var cb = cc as ComboBox;
                                    if (cb.SelectedValue == null || cb.SelectedValue.ToString().Length < 1)
                                    {
                                        // An empty selection falls back to GSale.StoreNo, as for
                                        // stock_no, but is stored per branch.
                                        SaveValueForBranch(cc.Tag, GSale.StoreNo);
                                    }
                                    else
                                    {
                                        SaveValueForBranch(cc.Tag, cb.SelectedValue);
                                    }
                                }
                                else
                                {
                                    // Remaining comboboxes save their SelectedValue, which is null
                                    // when nothing is selected.
                                    SaveValueForPos(cc.Tag, (cc as ComboBox).SelectedValue);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        private void chk_pos_norec_acctime_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chk_ret_control_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region 功能设置

        /// <summary>
        /// Resets every button that has a Tag and the same type as btnCan to 未设置 and attaches the
        /// key handler. It then labels each button whose trimmed, lowercased Tag equals a mapped
        /// func_id with that map key.
        /// </summary>
        private bool InitFunKey()
        {
            foreach (Control ctrl in tpFuncKey.Controls)
            {
                if (ctrl.GetType() == btnCan.GetType() && ctrl.Tag != null)
                {
                    ctrl.Text = "未设置";
                    ctrl.PreviewKeyDown += keyBtn_PreviewKeyDown;
                }
            }

            // Each map entry labels at most one button, the first match. Functions with no
            // matching button are not shown, and buttons with no entry stay at 未设置.
            foreach (KeyValuePair<string, t_rm_function> item in _keyUsed)
            {
                foreach (Control ctrl in tpFuncKey.Controls)
                {
                    if (ctrl.GetType() == btnCan.GetType() && ctrl.Tag != null &&
                        SIString.TryStr(ctrl.Tag).Trim().ToLower() == item.Value.func_id.ToLower())
                    {
                        ctrl.Text = item.Key.ToLower();
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works the same as InitFunKey, but for the second page, the second map and
        /// keyBtn2_PreviewKeyDown.
        /// </summary>
        private bool InitFunKey2()
        {
            foreach (Control ctrl in tpFuncKey2.Controls)
            {
                if (ctrl.GetType() == btnCan.GetType() && ctrl.Tag != null)
                {
                    ctrl.Text = "未设置";
                    ctrl.PreviewKeyDown += keyBtn2_PreviewKeyDown;
                }
            }

            foreach (KeyValuePair<string, t_rm_function> item in _keyUsed2)
            {
                foreach (Control ctrl in tpFuncKey2.Controls)
                {
                    if (ctrl.GetType() == btnCan.GetType() && ctrl.Tag != null &&
                        SIString.TryStr(ctrl.Tag).Trim().ToLower() == item.Value.func_id.ToLower())
                    {
                        ctrl.Text = item.Key.ToLower();
                        break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the second map for GVar.BranchNo only after a key has changed. On failure it
        /// shows the error, returns false and leaves the flag set, so the next save tries again.
        /// </summary>
        private bool SaveFuncKey2()
        {
            if (_keyNeedSavKey2)
            {
                try
                {
                    RMFunctionBll _rmBll = new RMFunctionBll();
                    _rmBll.SetFuncKey2(GVar.BranchNo, _keyUsed2);
                }
                catch (Exception err)
                {
                    MsgBox.Show("没有正确保存功能键设置！\n" + err.Message);
                    return false;
                }
                _keyNeedSavKey2 = false;
            }
            return true;
        }

        /// <summary>
        /// Writes the first map for GVar.BranchNo only after a key has changed. The flag is cleared
        /// only after a successful write; on failure the method shows the message and returns
        /// false.
        /// </summary>
        private bool SaveFuncKey()
        {
            if (_keyNeedSavKey)
            {
                try
                {
                    RMFunctionBll _rmBll = new RMFunctionBll();
                    _rmBll.SetFuncKey(GVar.BranchNo, _keyUsed);
                }
                catch (Exception err)
                {
                    MsgBox.Show("没有正确保存功能键设置！\n" + err.Message);
                    return false;
                }
                _keyNeedSavKey = false;
            }
            return true;
        }

        /// <summary>
        /// Rebinds the focused button's function to the key just pressed. The key name becomes both
        /// the new map key and the button text, and both save flags are raised.
        /// </summary>
        private void keyBtn_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                var btnTemp = sender as Button;
                var key = e.KeyData;
                // Modifier keys alone, Esc, NumLock, digits, arrows, the decimal point and F1 to
                // F12 are ignored. KeyData is compared, so a modified key such as Ctrl+F1 is not
                // equal to Keys.F1 and is not ignored.
                if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || key == Keys.Control || e.KeyCode == Keys.Menu
                    || key == Keys.Escape || key == Keys.NumLock
                    || (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                    || (key >= Keys.D0 && key <= Keys.D9)
                    || key == Keys.Up || key == Keys.Down
                    || key == Keys.Left || key == Keys.Right || key == Keys.Decimal
                    || key == Keys.F1 || key == Keys.F2 || key == Keys.F3 || key == Keys.F4
                    || key == Keys.F5 || key == Keys.F6 || key == Keys.F7 || key == Keys.F8
                    || key == Keys.F9 || key == Keys.F10 || key == Keys.F11 || key == Keys.F12)
                {
                    return;
                }
                // An empty name from ParseKeyCode falls back to "ENTER" for Return, or else to the
                // Keys text, which for a combination reads like "B, Control". The result is
                // lowercased, for example to "enter".
                var strKey = SISKeyCode.ParseKeyCode(false, key);
                if (strKey == "")
                {
                    if (key == Keys.Return)
                    {
                        strKey = "ENTER";
                    }
                    else
                    {
                        strKey = key.ToString();
                    }
                }
                strKey = strKey.ToLower();

                // A key already mapped to a different func_id is refused with a tip naming that
                // function, so this handler never maps one key to two functions.
                if (_keyUsed.ContainsKey(strKey) && _keyUsed[strKey].func_id != btnTemp.Tag.ToString())
                {
                    string text = string.Format("提示信息：当前按键已经被“{0}”使用，请选择其它按键！", _keyUsed[strKey].func_name);
                    lblTips.Text = text;
                    return;
                }

                // Buttons still showing 未设置 have no map entry to move, so nothing is bound.
                if (btnTemp.Text == "未设置")
                {
                    return;
                }
                if (btnTemp.Text == "后台屏蔽")
                {
                    lblTips.Text = "提示信息：后台[POS功能设置]应先定义该功能键或使该键可用！";
                    return;
                }
                // The button text is the function's current key, which is how the entry to move is
                // found. For example, with text "a" and new key "b", the entry "a" is removed, "b"
                // is added with pos_key "b", and the button shows "b".
                var func = _keyUsed[btnTemp.Text.ToLower()];
                func.pos_key = strKey;
                _keyUsed.Remove(btnTemp.Text.ToLower());
                // An entry already under the new key can only carry this button's func_id, because
                // others were refused above, so it is replaced. Pressing the function's current
                // key just removes and re-adds that same entry.
                if (_keyUsed.ContainsKey(strKey.ToLower()))
                {
                    _keyUsed.Remove(strKey.ToLower());
                }
                _keyUsed.Add(strKey.ToLower(), func);
                btnTemp.Text = strKey.ToLower();
                btnTemp.Focus();
                lblTips.Text = "提示信息：按方向键选择功能！";
                // Both flags are raised, so the next save writes both maps even if only this one
                // changed.
                _keyNeedSavKey = true;
                _keyNeedSavKey2 = true;
            }
            catch (Exception err)
            {
                // Any exception, such as a missing map entry for the button text, is shown in a
                // message box, and changes already made to the map stay as they are.
                MsgBox.Show("设置错误，错误信息:\r\n" + err.Message);
                return;
            }
        }

        /// <summary>
        /// Applies the same rules as keyBtn_PreviewKeyDown to the second map, showing its tips in
        /// lblTips2.
        /// </summary>
        private void keyBtn2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                var btnTemp = sender as Button;
                var key = e.KeyData;
                if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || key == Keys.Control || e.KeyCode == Keys.Menu
                    || key == Keys.Escape || key == Keys.NumLock
                    || (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                    || (key >= Keys.D0 && key <= Keys.D9)
                    || key == Keys.Up || key == Keys.Down
                    || key == Keys.Left || key == Keys.Right || key == Keys.Decimal
                    || key == Keys.F1 || key == Keys.F2 || key == Keys.F3 || key == Keys.F4
                    || key == Keys.F5 || key == Keys.F6 || key == Keys.F7 || key == Keys.F8
                    || key == Keys.F9 || key == Keys.F10 || key == Keys.F11 || key == Keys.F12)
                {
                    return;
                }
                var strKey = SISKeyCode.ParseKeyCode(false, key);
                if (strKey == "")
                {
                    if (key == Keys.Return)
                    {
                        strKey = "ENTER";
                    }
                    else
                    {
                        strKey = key.ToString();
                    }
                }

                strKey = strKey.ToLower();

                if (_keyUsed2.ContainsKey(strKey) && _keyUsed2[strKey].func_id != btnTemp.Tag.ToString())
                {
                    string text = string.Format("提示信息：当前按键已经被“{0}”使用，请选择其它按键！", _keyUsed2[strKey].func_name);

                    lblTips2.Text = text;
                    return;
                }

                if (btnTemp.Text == "未设置")
                {
                    return;
                }

                if (btnTemp.Text == "后台屏蔽")
                {
                    lblTips2.Text = "提示信息：后台[POS功能设置]应先定义该功能键或使该键可用！";
                    return;
                }
                // The button text is the current key of the function in the second map; that entry
                // is moved under the new key.
                var func = _keyUsed2[btnTemp.Text.ToLower()];
                func.pos_key = strKey;
                _keyUsed2.Remove(btnTemp.Text.ToLower());
                if (_keyUsed2.ContainsKey(strKey.ToLower()))
                {
                    _keyUsed2.Remove(strKey.ToLower());
                }
                _keyUsed2.Add(strKey.ToLower(), func);
                btnTemp.Text = strKey.ToLower();
                btnTemp.Focus();
                lblTips2.Text = "提示信息：按方向键选择功能！";
                // Both flags are raised here too, so either page's change leads SaveFuncKey and
                // SaveFuncKey2 to write both maps.
                _keyNeedSavKey2 = true;
                _keyNeedSavKey = true;
            }
            catch (Exception err)
            {
                MsgBox.Show("设置错误，错误信息:\r\n" + err.Message);
                return;
            }
        }

        #endregion
    }
}
