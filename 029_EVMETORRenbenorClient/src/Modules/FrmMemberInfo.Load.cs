/*
 * Drives the member card pop-up form, covering both a new card and an existing one found by card
 * id. The constructor reads system parameters and chooses NewDataInit or NormalDataInit, which
 * sets the record model and whether it is new. The Load handler then runs ControlInit to fill the
 * combo lists and reset every field to its default. It keeps only the tab page for the current
 * GVar.SysVerNo and, for an existing card, copies the model back onto the controls through
 * GetDataFromModel. The helpers below fill the extension labels, the tab check boxes and the radio
 * groups from the model's coded strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.FormBase;
using System.Windows.Forms;
using System.Collections;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;


namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmMemberInfo : Client.FormBase.FrmPopup
    {
        /// <summary>
        /// Card type to preselect for a new card: SelectFirst picks the ucCardType item whose ID
        /// equals this value and falls back to index 0 when none matches.
        /// </summary>
        public string CardType { set; get; }

        /// <summary>
        /// Data access for card types; the card type handler queries it by type_id to read
        /// limit_times.
        /// </summary>
        private EVMETOR.Renbenor.BLL.RMVipTypeBll _viptypeBll = new EVMETOR.Renbenor.BLL.RMVipTypeBll();
        /// <summary>
        /// Loads the member record, the extension property rows and the per-version tab records
        /// (GetHZYP and others).
        /// </summary>
        private EVMETOR.Renbenor.BLL.RMVipInfoBll _vipinfoBll = new EVMETOR.Renbenor.BLL.RMVipInfoBll();
        private EVMETOR.Renbenor.BLL.SYSOperatorBll _opertorBll = new EVMETOR.Renbenor.BLL.SYSOperatorBll();
        /// <summary>
        /// Filled in the constructor from the "000" parameter group, with defaults "0", "" and ""
        /// for vip_ret_saving and the two print header and footer keys.
        /// </summary>
        private Dictionary<string, string> _dicSys = new Dictionary<string, string>();
        /// <summary>
        /// Each key is seeded with a default before the table is passed to GetSysParm; ControlInit
        /// reads the end-date keys and Load reads "alive".
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        
        /// <summary>
        /// Looks up branch names so the branch field shows a name, with the raw branch number shown
        /// when no branch is found.
        /// </summary>
        private BLL.BDBranchInfoBll _branchBill = new EVMETOR.Renbenor.BLL.BDBranchInfoBll();

        /// <summary>
        /// Starts true and is cleared only as the last step of FrmVipInfo_Load, so it is true for
        /// the whole of construction and control setup.
        /// </summary>
        private bool _formLoading = true;

        public FrmMemberInfo(string cardId)
        {
            _htSysVar.Add("pos_sav_end", "0");           //充值卡有效日期结束日期是否启用
            _htSysVar.Add("pos_sav_enddate", "1900-01-01"); //充值卡有效日期结束日
            _htSysVar.Add("pos_vip_end", "0");           //会员卡有效日期结束日期是否启用
            _htSysVar.Add("pos_vip_enddate", "1900-01-01"); //会员卡有效日期结束日
            _htSysVar.Add("pos_vipcard_header", "");     //会员卡打印切片前打印信息
            _htSysVar.Add("pos_vipcard_footer", "");     //会员卡打印切片后打印信息
            _htSysVar.Add("alive", "0");
            // The same "000" group is read here and again below; this call fills the hashtable in
            // place, while the later overload returns a new dictionary.
            EVMETOR.Renbenor.BLL.GCommonBll.GetSysParm("000", _htSysVar);

            // InitializeComponent must come before NewDataInit or NormalDataInit, because both
            // write to designer controls.
            InitializeComponent();
            this._cardId = cardId;
            this._dicSys = EVMETOR.Renbenor.BLL.GCommonBll.GetSysParm("000", new string[] { "vip_ret_saving", "pos_vipcard_header", "pos_vipcard_footer" }, new string[] { "0", "", "" });

            // A null or empty card id means a new card; any other id is loaded from the database.
            if (string.IsNullOrEmpty(cardId))
            {
                NewDataInit();
            }
            else
            {
                NormalDataInit(cardId);
            }
            // This button state is set again in ControlInit during Load, with the same reader
            // check.
            this.btnWrite.Enabled = Client.Common.GReader.VipCardType == 1;

            //会员卡类型不允许用户编辑
            if (EVMETOR.Renbenor.BLL.GCommonBll.GetSysParm("000", "lock_card_type_md", "0") == "1")
            {
                this.ucCardType.Enabled = false;
            }
            
        }

        /// <summary>
        /// Runs the card-id constructor first and then ties the Save button to the menu's edit
        /// right, so a user without GrantEdit can view but not save.
        /// </summary>
        public FrmMemberInfo(string cardId, Client.FormBase.FuncMode menuMode):this(cardId)
        {
            this._menuMode = menuMode;
            this.btnSave.Enabled = this._menuMode.GrantEdit;
        }

        #region 新增、修改数据

        /// <summary>
        /// Starts a blank record: the model is new, the purchase fee is zero, birthdays default to
        /// the solar calendar, and record navigation is hidden because there is nothing to step
        /// through.
        /// </summary>
        private void NewDataInit()
        {
            this._isNew = true;
            this._model = new EVMETOR.Renbenor.Model.t_rm_vip_info();
            this._model.card_type = this.CardType;
            this._model.vip_tax = 0m; //会员购卡费用为0
            this._model.bth_flag = "公历";

            btnPre.Visible = false;
            btnNext.Visible = false;
            this.btnNew.Visible = true;
            this.ucVipId.Value = string.Empty;
            this.ucVipId.txtEnabled = true;
            this.ucCardNum.txtEnabled = true;
            this.ucVipId.txtEnabled = true;
            this.UpdateData = false;
            // Age counts whole calendar years only, from whatever ucBirthday holds at this point.
            // A birthday year 30 years before the current year shows 30, even if the birthday has
            // not yet come.
            ucAge.Value = (DateTime.Now.Year - ucBirthday.DateValue.Year).ToString();
            // A new card belongs to the current branch (GVar.BranchNo), shown by name when that
            // branch is found.
            EVMETOR.Renbenor.Model.t_bd_branch_info _branch = this._branchBill.GetEntityByBranchNo(GVar.BranchNo);
            if (_branch != null)
            {
                ucBranchNo.TextObj.Text = _branch.branch_name;
            }
            else
            {
                ucBranchNo.TextObj.Text = GVar.BranchNo;
            }

            txtSave_amt.Text = "0.00";
            ucOper_date_gi.DateValue = DateTime.Now;

            txtVip_add1.Text = string.Empty;
            txtVip_add2.Text = string.Empty;
            txt_company.Text = string.Empty;
            txtPur_hobbies.Text = string.Empty;
            txtCharacteristics.Text=string.Empty;
        }

        /// <summary>
        /// Loads an existing record and puts the form in edit mode, with navigation shown and the
        /// card id locked.
        /// </summary>
        private void NormalDataInit(string cardId)
        {
            // The result is cast with as, so a card id with no matching entity leaves _model null
            // and the birthday check below is reached with it.
            this._model = _vipinfoBll.GetEntity(cardId) as EVMETOR.Renbenor.Model.t_rm_vip_info;
            this._isNew = false;
            // A missing birthday is filled from the control's current date so the age line below
            // always has a date to convert.
            if (_model.birthday == null)
            {
                _model.birthday = ucBirthday.DateValue;
            }
            btnPre.Visible = true;
            btnNext.Visible = true;
            this.btnNew.Visible = false;
            this.ucVipId.txtEnabled = false;
            this.UpdateData = false;
            ucAge.Value = (DateTime.Now.Year - Convert.ToDateTime(_model.birthday).Year).ToString();

        }

        #endregion

        #region 界面加载事件

        /// <summary>
        /// Runs after the constructor, so _isNew and _model are already set. Every step here
        /// depends on that state.
        /// </summary>
        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            // The form is hidden while tabs are removed and controls are filled, and shown again
            // only after all data is in place.
            this.Visible = false;

            // The handler is attached before ControlInit, so the card type selection made by
            // SelectFirst fires it and fills the use-limit field for a new card.
            ucCardType.ComboBoxObject.SelectedIndexChanged += new EventHandler(CardTypeComboBoxObject_SelectedIndexChanged);

            ControlInit();

            // Each known version keeps its one matching tab page and removes the other four; any
            // other version value removes all five.
            switch (Convert.ToInt32(GVar.SysVerNo))
            {
                case (int)Sys_Version.SheHuaQiYongBan:
                    this.tabControlEx.TabPages.Remove(this.tabMYYP);
                    this.tabControlEx.TabPages.Remove(this.tabSPWJ);
                    this.tabControlEx.TabPages.Remove(this.tabBJSP);
                    this.tabControlEx.TabPages.Remove(this.tabNZYP);
                    break;
                case (int)Sys_Version.MeiFaYongBan:
                    this.tabControlEx.TabPages.Remove(this.tabHZYP);
                    this.tabControlEx.TabPages.Remove(this.tabSPWJ);
                    this.tabControlEx.TabPages.Remove(this.tabBJSP);
                    this.tabControlEx.TabPages.Remove(this.tabNZYP);

                    // Only a new card under MeiFaYongBan gets BindMYYPinfo here; existing cards
                    // load that tab through GetDataFromModel.
                    if (this._isNew)
                        this.BindMYYPinfo();
                    break;
                case (int)Sys_Version.MenZhenYongBan:
                    this.tabControlEx.TabPages.Remove(this.tabHZYP);
                    this.tabControlEx.TabPages.Remove(this.tabMYYP);
                    this.tabControlEx.TabPages.Remove(this.tabBJSP);
                    this.tabControlEx.TabPages.Remove(this.tabNZYP);
                    break;
                case (int)Sys_Version.BanJieShangPinYongBan:
                    this.tabControlEx.TabPages.Remove(this.tabHZYP);
                    this.tabControlEx.TabPages.Remove(this.tabMYYP);
                    this.tabControlEx.TabPages.Remove(this.tabSPWJ);
                    this.tabControlEx.TabPages.Remove(this.tabNZYP);
                    break;
                case (int)Sys_Version.NvZhuangYongBan:
                    this.tabControlEx.TabPages.Remove(this.tabHZYP);
                    this.tabControlEx.TabPages.Remove(this.tabMYYP);
                    this.tabControlEx.TabPages.Remove(this.tabSPWJ);
                    this.tabControlEx.TabPages.Remove(this.tabBJSP);
                    break;
                default:
                    this.tabControlEx.TabPages.Remove(this.tabHZYP);
                    this.tabControlEx.TabPages.Remove(this.tabMYYP);
                    this.tabControlEx.TabPages.Remove(this.tabSPWJ);
                    this.tabControlEx.TabPages.Remove(this.tabBJSP);                
                    this.tabControlEx.TabPages.Remove(this.tabNZYP);
                    break;
            }

            // ControlInit has just reset all controls to defaults. A new card pushes those
            // defaults into the model, while an existing card overwrites the controls with its
            // stored values.
            if (this._isNew)
            {
                this.ucBthFlag.SelectedIndex = 0;
                SetDataToModel(_model);
            }
            else
            {
                GetDataFromModel(_model);
            }

            
            // The Alive button is shown for any "alive" parameter that TryInt turns into a
            // non-zero value and hidden when it gives 0.
            if (EVMETOR.Renbenor.Util.SIString.TryInt(_htSysVar["alive"]) == 0)
            {
                this.btnAlive.Visible = false;
            }
            else
            {
                this.btnAlive.Visible = true;
            }
            this.Visible = true;
            this.ucCardType.Focus();
            _formLoading = false;
        }

        /// <summary>
        /// Fires for any change of the card type combo, including the programmatic one in
        /// SelectFirst, but only acts for new cards with a non-empty list.
        /// </summary>
        private void CardTypeComboBoxObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isNew && ucCardType.ComboBoxObject.Items.Count > 0)
            {
                EVMETOR.Renbenor.Model.ListParams parm = new EVMETOR.Renbenor.Model.ListParams();
                parm.Add("type_id", EVMETOR.Renbenor.Model.ComparOperators.Equal, EVMETOR.Renbenor.Model.ParamDataType.Strings, ucCardType.Id);
                DataTable typeInfo = _viptypeBll.Select(parm);

                if (typeInfo != null && typeInfo.Rows.Count > 0)
                {
                    // 999999 is used when limit_times gives 0 through TryInt. For example,
                    // limit_times 12 shows 12 and limit_times 0 shows 999999.
                    string limitTimes = "999999";
                    if (EVMETOR.Renbenor.Util.SIString.TryInt(typeInfo.Rows[0]["limit_times"].ToString()) != 0)
                    {
                        limitTimes = typeInfo.Rows[0]["limit_times"].ToString();
                    }
                    ucUseLimitNum.Value = limitTimes;
                }
            }
        }

        /// <summary>
        /// Resets every general field to its default and fills the combo lists. Existing cards then
        /// get their real values from GetDataFromModel, which Load calls afterwards.
        /// </summary>
        private void ControlInit()
        {
            if (_isNew)
            {
                ucVipId.txtEnabled = true;
                // The card id and the purchase fee can only be typed for a new card.
                ucVipTax.txtEnabled = true;
                this.btnWrite.Enabled = Client.Common.GReader.VipCardType == 1;
            }
            else
            {
                ucVipId.txtEnabled = false;
                ucVipTax.txtEnabled = false;
                this.btnWrite.Enabled = Client.Common.GReader.VipCardType == 1;
            }
            ucBirthday.DateValue = Convert.ToDateTime("1900-01-01");

            //放在这里执行控件加载速度
            ucCardType.SetHashTableData(GCommonBll.GetVipTypeHash());
            SelectFirst(ucCardType);
            ucOperID.SetHashTableData(GCommonBll.GetOperManHashTable());
            SelectFirst(ucOperID);
            ucOper_id_gi.SetHashTableData(GCommonBll.GetOperManHashTable());
            SelectFirst(ucOper_id_gi);
            ucCardStatus.SetHashTableData(GPubClass.GetComboHashTable("t_rm_vip_info", "card_status"));
            SelectFirst(ucCardStatus);
            ucSalaryLevel.SetHashTableData(GPubClass.GetComboHashTable("t_rm_vip_info", "salary_level"));
            SelectFirst(ucSalaryLevel);

            ucCardNum.Value = string.Empty;
            this.ucCardStatus.Id = "0";
            this.ucVipName.Text = string.Empty;
            this.ucVipStartDate.Value = DateTime.Today;
            // When pos_vip_end is "1", the membership ends at 23:59:59 on the configured day. If
            // that text does not parse, it ends one year from today; otherwise it always ends one
            // year from today.
            if (_htSysVar["pos_vip_end"].Equals("1"))
            {
                this.ucVipEndDate.Value = SIString.TryDateTime(_htSysVar["pos_vip_enddate"] + " 23:59:59", DateTime.Today.AddYears(1));
            }
            else
            {
                this.ucVipEndDate.Value = DateTime.Today.AddYears(1);
            }
            this.dtpSavStartDate.Value = DateTime.Today;
            // Same rule for the stored-value end date, driven by the pos_sav_end and
            // pos_sav_enddate keys.
            if (_htSysVar["pos_sav_end"].Equals("1"))
            {
                this.dtpSavEndDate.Value = SIString.TryDateTime(_htSysVar["pos_sav_enddate"] + " 23:59:59", DateTime.Today.AddYears(1));
            }
            else
            {
                this.dtpSavEndDate.Value = DateTime.Today.AddYears(1);
            }
            // ucBthFlag is set to 0 here and to 1 a few lines below; the later assignment is the
            // value that stays after ControlInit.
            this.ucBthFlag.SelectedIndex = 0;
            this.ucRalvibexNum.Value = "0.00";
            this.ucDecNum.Value = "0.00";
            this.ucResidualNum.Value = "0.00";
            this.ucVipTax.Value = "0.00";

            // The operator combo defaults to the logged-in operator, overriding the first item
            // SelectFirst picked.
            this.ucOperID.Id = GOper.OperId;
            this.ucModifyDate.DateValue = DateTime.Today;
            this.ucBthFlag.SelectedIndex = 1;
            this.ucSocialId.Value = "";
            this.cmbNation.SelectedIndex = 0;
            this.ucMarriage.SelectedIndex = 0;
            this.ucBirthday.DateValue = Convert.ToDateTime("1900-01-01");
            this.ucLivePlace.Value = "";
            this.txtCompany.Text = "";
            this.ucVipEmail.Value = "";
            this.ucFavor.Value = "";
            this.ucVipTel.Value = "";
            this.ucMobile.Value = "";
            this.ucMemo.Text = "";
            //扩展属性
            DataTable extDt = this._vipinfoBll.GetExtendInfo();
            if (extDt.Rows.Count <= 0)
                this.tabControlEx.TabPages.Remove(this.tabProperty);
            else
            {
                foreach (DataRow dr in extDt.Rows)
                {
                    string VarId = SIString.TryStr(dr["sys_var_id"]);
                    // Ids that contain pro_code after position 0 are code slots: vip_pro_code3
                    // becomes "3" and targets lblV3 and ucV3. Any other id is treated as a date
                    // slot, so vip_spec_date2 targets lblD2 and dtSpeTime2.
                    if (VarId.IndexOf("pro_code") > 0)
                    {
                        VarId = VarId.Replace("vip_pro_code", string.Empty).Trim();
                        // Controls are looked up by name on the property tab, so an id with no
                        // matching control is skipped rather than failing.
                        if (this.tabProperty.Controls.ContainsKey("lblV" + VarId))
                        {
                            Label lbl = this.tabProperty.Controls["lblV" + VarId] as Label;
                            if (lbl != null)
                                lbl.Text = SIString.TryStr(dr["property_value"]) + "：";
                        }
                        if (this.tabProperty.Controls.ContainsKey("ucV" + VarId))
                        {
                            UCSearchCodeName ucName = this.tabProperty.Controls["ucV" + VarId] as UCSearchCodeName;
                            if (ucName != null)
                            {
                                ucName.isEnable = true;
                                ucName.isButtonEnable = true;
                                // Each configured code slot is enabled and emptied; slots without
                                // a row keep their designer state.
                                ucName.RealValue = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        VarId = VarId.Replace("vip_spec_date", string.Empty).Trim();
                        if (this.tabProperty.Controls.ContainsKey("lblD" + VarId))
                        {
                            Label lbl = this.tabProperty.Controls["lblD" + VarId] as Label;
                            if (lbl != null)
                                lbl.Text = SIString.TryStr(dr["property_value"]) + "：";
                        }
                        if (this.tabProperty.Controls.ContainsKey("dtSpeTime" + VarId))
                        {
                            DateTimePicker dt = this.tabProperty.Controls["dtSpeTime" + VarId] as DateTimePicker;
                            if (dt != null)
                            {
                                dt.Enabled = true;
                                // Configured date slots are reset to the parsed fallback date so
                                // they start blank-looking until data is loaded.
                                dt.Value = SIString.TryDateTime("1900-01-01", DateTime.Now);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the two column definitions, name and value, for a property grid.
        /// </summary>
        private List<object> SetExtendGridColumns()
        {
            List<object> columns = new List<object>();
            columns.Add(new EVMETOR.ExControls.DataColumnParm("property_name", "属性名"));
            columns.Add(new EVMETOR.ExControls.DataColumnParm("property_value", "属性值"));
            return columns;
        }

        /// <summary>
        /// Picks a default item only for new cards with a non-empty list, so existing cards keep
        /// the values GetDataFromModel sets later.
        /// </summary>
        private void SelectFirst(UCCombList controlobj)
        {
            if (_isNew && controlobj.ComboBoxObject.Items.Count > 0)
            {
                // Only the card type combo is matched by the CardType property; every other combo
                // simply takes its first item.
                if (controlobj.Name.Equals("ucCardType"))
                {
                    bool flag = false;
                    foreach (ListItem item in controlobj.ComboBoxObject.Items)
                    {
                        if (item.ID == CardType)
                        {
                            flag = true;
                            controlobj.ComboBoxObject.SelectedItem = item;
                            break;
                        }
                    }
                    if (!flag)
                        controlobj.ComboBoxObject.SelectedIndex = 0;
                }
                else
                {
                    controlobj.ComboBoxObject.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 从实体类获取数据显示到界面
        /// </summary>
        /// <param name="vip">会员信息</param>
        private void GetDataFromModel(EVMETOR.Renbenor.Model.t_rm_vip_info vip)
        {
            // Several fields here call Trim directly, so card_type, father_card, pass, vip_rem and
            // similar fields must be non-null strings.
            ucCardType.Id = vip.card_type.Trim();
            ucVipId.Value = vip.card_id;
            ucCardNum.Value = vip.card_no;
            ucParentCardId.Value = vip.father_card.Trim();
            ucCardStatus.Id = vip.card_status;
            ucVipName.Text = vip.vip_name;
            ucPassword.Value = vip.pass.Trim();
            // The confirmation box is filled with the same password so an unchanged record passes
            // a match check.
            ucRePassword.Value = vip.pass.Trim();
            txtVipRem.Text = vip.vip_rem.Trim();

            if (vip.vip_start_date != null)
            {
                ucVipStartDate.Text = SIString.TryStr(vip.vip_start_date);
            }

            // Unlike the start dates, the membership end date is assigned without a null check.
            ucVipEndDate.Text = SIString.TryStr(vip.vip_end_date);

            if (vip.sav_start_date != null)
            {
                this.dtpSavStartDate.Text = SIString.TryStr(vip.sav_start_date);
            }

            if (vip.sav_end_date != null)
            {
                this.dtpSavEndDate.Text = SIString.TryStr(vip.sav_end_date);
            }

            this.ucRalvibexNum.Value = vip.ralvibex_num.ToString();
            this.ucDecNum.Value = vip.dec_num.ToString();
            // The remaining count is derived, not stored: ralvibex_num 10 and dec_num 3 display 7.
            this.ucResidualNum.Value = (vip.ralvibex_num - vip.dec_num).ToString();
            // The stored amount is decrypted, parsed, divided by 10000 and rounded to two places.
            // A decrypted value of 125000 displays as 12.5.
            ucResidualAmt.Value = SIString.TryStr(Math.Round(SIString.TryDec(SIEncrypt.Decrypt(vip.residual_amt)) / 10000, 2));
            ucConsumeCount.Value = vip.consum_count.ToString();
            ucConsumeAmt.Value = vip.consum_amt.ToString();
            ucVipTax.Value = vip.vip_tax.ToString("0.00");

            ucOperID.Id = vip.oper_id;
            ucCreateDate.Text = SIString.TryStr(vip.oper_date);
            ucModifyDate.DateValue = SIString.TryDateTime(vip.modify_date, DateTime.Now);
            this.txtSourceCardID.Text = vip.source_card_id;

            // Only the exact text 农历 selects index 1; any other value, including null, selects
            // index 0.
            if (vip.bth_flag == "农历")
            {
                this.ucBthFlag.SelectedIndex = 1;
            }
            else
            {
                this.ucBthFlag.SelectedIndex = 0;
            }

            // Reads use_num from the _model field rather than from the vip parameter; the two are
            // the same object when Load calls this method.
            this.ucUseLimitNum.Value = this._model.use_num.ToString();

            //会员注册标志和证件类型
            string chkValue = vip.vip_credentials.Trim();
            // Codes "1" to "6" pick the matching identity radio button, and any other code falls
            // back to the first button.
            switch (chkValue)
            {
                case "1":
                    this.radIdentity.Checked = true;
                    break;
                case "2":
                    this.radIdentity1.Checked = true;
                    break;
                case "3":
                    this.radIdentity2.Checked = true;
                    break;
                case "4":
                    this.radIdentity3.Checked = true;
                    break;
                case "5":
                    this.radIdentity4.Checked = true;
                    break;
                case "6":
                    this.radIdentity5.Checked = true;
                    break;
                default:
                    this.radIdentity.Checked = true;
                    break;
            }

            string chkType = vip.vip_work.Trim();

            // Codes "1" to "8" pick the matching work radio button; unknown codes fall back to
            // radWork7, the same button as code "8".
            switch (chkType)
            {
                case "1":
                    this.radWork.Checked = true;
                    break;
                case "2":
                    this.radWork1.Checked = true;
                    break;
                case "3":
                    this.radWork2.Checked = true;
                    break;
                case "4":
                    this.radWork3.Checked = true;
                    break;
                case "5":
                    this.radWork4.Checked = true;
                    break;
                case "6":
                    this.radWork5.Checked = true;
                    break;
                case "7":
                    this.radWork6.Checked = true;
                    break;
                case "8":
                    this.radWork7.Checked = true;
                    break;
                default:
                    this.radWork7.Checked = true;
                    break;
            }

            string checkValue = vip.vip_intent.Trim();

            // Codes "1" to "5" pick the matching intent radio button; unknown codes fall back to
            // the first one.
            switch (checkValue)
            {
                case "1":
                    this.radVipIntent.Checked = true;
                    break;
                case "2":
                    this.radVipIntent1.Checked = true;
                    break;
                case "3":
                    this.radVipIntent2.Checked = true;
                    break;
                case "4":
                    this.radVipIntent3.Checked = true;
                    break;
                case "5":
                    this.radVipIntent4.Checked = true;
                    break;
                default:
                    this.radVipIntent.Checked = true;
                    break;
            }

            this.ucDegree.Value = vip.degree.Trim();
            this.ucZip.Value = vip.vip_zip.Trim();
            // IndexOf returns -1 for a value not in the list, which leaves the combo with no
            // selection.
            ucMarriage.SelectedIndex = ucMarriage.Items.IndexOf(vip.marriage.Trim());
            ucSocialId.Value = vip.social_id;
            // Both sex buttons are set from the trimmed value, so a value that is neither 男 nor 女
            // leaves both unchecked.
            this.radMale.Checked = vip.vip_sex.Trim().Equals("男");
            this.radFemal.Checked = vip.vip_sex.Trim().Equals("女");

            cmbNation.SelectedIndex = cmbNation.Items.IndexOf(vip.nation.Trim());

            if (vip.birthday != null)
            {
                ucBirthday.DateValue = Convert.ToDateTime(vip.birthday);
            }
            ucLivePlace.Value = vip.live_place;
            txtCompany.Text = vip.vip_add;
            ucHomePlace.Value = vip.homeplace.Trim();
            txtRegPlace.Text = vip.reg_place.Trim();
            ucSalaryLevel.Id = vip.salary_level.Trim();
            ucVipEmail.Value = vip.vip_email;
            ucWeight.Value = SIString.TryStr(vip.weight);
            ucHeight.Value = SIString.TryStr(vip.height);
            ucSalaryLevel.Value = vip.salary_level;
            ucBloodType.SelectedIndex = ucBloodType.Items.IndexOf(vip.blood_type.Trim());
            ucFavor.Value = vip.favor;
            ucVipTel.Value = vip.vip_tel;
            ucMobile.Value = vip.mobile;
            ucMemo.Text = vip.memo;

            // Existing cards show their own branch and new cards show the current branch; when the
            // lookup finds nothing, the raw branch number is shown.
            EVMETOR.Renbenor.Model.t_bd_branch_info _branch = this._isNew == false ? this._branchBill.GetEntityByBranchNo(vip.branch_no) : this._branchBill.GetEntityByBranchNo(GVar.BranchNo);
            if (_branch != null)
            {
                ucBranchNo.Value = _branch.branch_name;
            }
            else
            {
                ucBranchNo.Value = vip.branch_no;
            }

            // The ten annex properties are written to RealValue first and then to Value, so each
            // search control holds the code in both.
            this.ucV1.RealValue = vip.annex_property1;
            this.ucV2.RealValue = vip.annex_property2;
            this.ucV3.RealValue = vip.annex_property3;
            this.ucV4.RealValue = vip.annex_property4;
            this.ucV5.RealValue = vip.annex_property5;
            this.ucV6.RealValue = vip.annex_property6;
            this.ucV7.RealValue = vip.annex_property7;
            this.ucV8.RealValue = vip.annex_property8;
            this.ucV9.RealValue = vip.annex_property9;
            this.ucV10.RealValue = vip.annex_property10;

            this.ucV1.Value = vip.annex_property1;
            this.ucV2.Value = vip.annex_property2;
            this.ucV3.Value = vip.annex_property3;
            this.ucV4.Value = vip.annex_property4;
            this.ucV5.Value = vip.annex_property5;
            this.ucV6.Value = vip.annex_property6;
            this.ucV7.Value = vip.annex_property7;
            this.ucV8.Value = vip.annex_property8;
            this.ucV9.Value = vip.annex_property9;
            this.ucV10.Value = vip.annex_property10;

            // Special dates that fail to parse show the fallback date from DateTime.Parse.
            this.dtSpeTime1.Value = SIString.TryDateTime(vip.vip_spec_date1, DateTime.Parse("1900-1-1"));
            this.dtSpeTime2.Value = SIString.TryDateTime(vip.vip_spec_date2, DateTime.Parse("1900-1-1"));
            this.dtSpeTime3.Value = SIString.TryDateTime(vip.vip_spec_date3, DateTime.Parse("1900-1-1"));

            // Per-version tab data is loaded only when a card id is present. driver and ShangChang
            // load nothing, and versions with no case also load nothing.
            if (!string.IsNullOrEmpty(this.ucVipId.Value))
            {
                switch (Convert.ToInt32(GVar.SysVerNo))
                {
                    case (int)Sys_Version.driver:
                    case (int)Sys_Version.ShangChang:
                        {
                            break;
                        }
                    case (int)Sys_Version.SheHuaQiYongBan:
                        {
                            GetHZYP(this.ucVipId.Value.Trim());
                            break;
                        }
                    case (int)Sys_Version.MeiFaYongBan:
                        {
                            GetMYYP(this.ucVipId.Value.Trim());
                            break;
                        }
                    case (int)Sys_Version.MenZhenYongBan:
                        {
                            GetSPWJ(this.ucVipId.Value.Trim());
                            break;
                        }
                    case (int)Sys_Version.BanJieShangPinYongBan:
                        {
                            GetBJSP(this.ucVipId.Value.Trim());
                            break;
                        }
                    case (int)Sys_Version.NvZhuangYongBan:
                        {
                            GetNZYP(this.ucVipId.Value.Trim());
                            break;
                        }
                }
            }

            // The saved amount is parsed and rounded to two decimals for display.
            txtSave_amt.Text = SIString.TryStr(Math.Round(SIString.TryDec(vip.save_amt), 2));
            // A null gift operation date shows the fallback date instead of throwing.
            ucOper_date_gi.DateValue = vip.oper_date_gi == null ? DateTime.Parse("1900-01-01") : vip.oper_date_gi.Value;
            ucOper_id_gi.Id = vip.oper_id_gi;
            txtVip_add1.Text = vip.vip_add1;
            txtVip_add2.Text = vip.vip_add2;
            txt_company.Text = vip.company;
            txtPur_hobbies.Text = vip.pur_hobbies;
            txtCharacteristics.Text = vip.characteristics;
            txtDuty.Text = vip.duty;
        }

        /// <summary>
        /// 检测项目统一初始化为空
        /// </summary>
        /// <param name="tabControl"></param>
        private void InitSysVersion(TabPage tabControl)
        {
            // Clears only direct children of the tab page plus the children of Panels one level
            // down; controls nested deeper keep their values.
            foreach (Control c in tabControl.Controls)
            {
                TextBox text = c as TextBox; //文本框类型
                if (text != null)
                {
                    text.Text = string.Empty;
                    continue;
                }

                CheckBox check = c as CheckBox; //单选选择框
                if (check != null)
                {
                    check.Checked = false;
                    continue;
                }

                DateTimePicker dtp = c as DateTimePicker;
                if (dtp != null)
                {
                    // Date pickers are set to today's date text rather than a blank, since a
                    // DateTimePicker always shows a date.
                    dtp.Text = DateTime.Now.ToString("yyyy-MM-dd");
                    continue;
                }

                Panel pl = c as Panel;
                if (pl != null)
                {
                    foreach (Control cChild in pl.Controls)
                    {
                        CheckBox checkLow = cChild as CheckBox; //单选选择框
                        if (checkLow != null)
                        {
                            checkLow.Checked = false;
                            continue;
                        }

                        // Inside a panel the TextBox branch has no continue, so the DateTimePicker
                        // check still runs, but a control cannot be both types.
                        TextBox textChild = cChild as TextBox;
                        if (textChild != null)
                        {
                            textChild.Text = string.Empty;
                        }

                        DateTimePicker dtpChild = cChild as DateTimePicker;
                        if (dtpChild != null)
                        {
                            dtpChild.Text = DateTime.Now.ToString("yyyy-MM-dd");
                        }
                    }
                }
            }
        }

        //舍华齐容版本-获取好展的皮肤
        private void GetHZYP(string card_id)
        {
            // With no stored record the tab is cleared and the "no" choices are selected.
            // Otherwise each flag equal to "1" selects its "yes" button and any other value
            // selects "no".
            EVMETOR.Renbenor.Model.t_rm_vip_cosmetic_identity entity = _vipinfoBll.GetHZYP(card_id);
            if (entity == null)
            {
                InitSysVersion(this.tabHZYP);
                this.rdoNoHavHZYP.Checked = true;
                this.rdoNHospital.Checked = true;
            }
            else
            {
                //皮肤炎症
                if (entity.is_dermatosis == "1")
                    this.rdoHavHZYP.Checked = true;
                else
                    this.rdoNoHavHZYP.Checked = true;

                //看医生
                if (entity.is_hospital == "1")
                    this.rdoHospital.Checked = true;
                else
                    this.rdoNHospital.Checked = true;

                // A null dermatosis date shows an empty date text.
                dtpTime.Text = entity.dermatosis_date == null ? "" : entity.dermatosis_date.Value.ToString("yyyy-MM-dd");
                this.txtCause.Text = entity.dermatosis_cause;

                //症状
                string sCheckName = "皮肤炎症|发疹|刺痛|其他";
                // Each check string is matched by position against the names list: character 0 is
                // the first name, character 1 the second, and so on.
                SetCheckValue(plSymptom, entity.dermatosis_symptom, sCheckName);

                //困扰
                sCheckName = "粉刺|油腻、粗糙|毛孔明显|干燥|松弛|邹纹|肤色晦暗|雀斑、色斑|晒黑、晒伤|脸红";
                SetCheckValue(plBother, entity.bother, sCheckName);

                //保护目标
                sCheckName = "细腻|有弹性|光滑|无色斑、有透明感|易于上妆";
                SetCheckValue(plAttention, entity.attention, sCheckName);
            }

            // The symptom, date, cause and hospital controls are editable only while the "has"
            // option is checked. The bother and attention panels are not affected.
            dtpTime.Enabled = this.rdoHavHZYP.Checked;
            this.txtCause.Enabled = this.rdoHavHZYP.Checked;
            plSymptom.Enabled = this.rdoHavHZYP.Checked;
            this.plHospital.Enabled = this.rdoHavHZYP.Checked;
        }

        //设置好展皮肤的内容
        private void SetCheckValue(System.Windows.Forms.Panel plGroup, string chkValue, string strCheckName)
        {
            // Each name's position in the list is the index of its 0/1 flag in chkValue.
            string[] aryCheckName = strCheckName.Split('|'); //检测项目
            // Pads a short flag string with '0' up to the panel's control count, so missing
            // trailing flags read as unchecked. chkValue must not be null, because PadRight is
            // called on it directly.
            chkValue = chkValue.PadRight(plGroup.Controls.Count, '0');
            for (int index = 0; index < aryCheckName.Length; index++)
            {
                // A name that GetControlIndex cannot place, with a negative index, is skipped. For
                // flags "1010" and four names, the first and third found check boxes are checked
                // and the others cleared.
                int iControlIndex = GetControlIndex(plGroup, aryCheckName[index]);
                if (iControlIndex >= 0)
                {
                    System.Windows.Forms.CheckBox c = plGroup.Controls[iControlIndex] as System.Windows.Forms.CheckBox;
                    c.Checked = chkValue.Substring(index, 1) == "1";
                }
            }
        }

        #endregion

    }
}
