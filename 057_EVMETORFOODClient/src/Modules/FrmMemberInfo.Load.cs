/*
 * Opens one member card record in a popup form, either blank for a new card or filled from the
 * stored record for an existing one. The constructor reads system parameters and builds the
 * record; the Load handler then resets every control, hides tab pages and either copies defaults
 * into the record or shows the stored values. ControlInit must run before GetDataFromModel,
 * because it resets controls that GetDataFromModel then overwrites. _isNew and _model are the
 * state these methods share. Helper methods clear a tab page or set check-box groups from strings
 * of '0'/'1' flags.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;


namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 新增或修改会员信息
    /// </summary>
    public partial class FrmMemberInfo : FrmPopup
    {
        /// <summary>
        /// Business-layer objects for card types, member records and operators, created with the
        /// form and used by its loading methods.
        /// </summary>
        private RMVipTypeBll _viptypeBll = new RMVipTypeBll();
        private RMVipInfoBll _vipinfoBll = new RMVipInfoBll();
        private SYSOperatorBll _opertorBll = new SYSOperatorBll();

        /// <summary>
        /// Filled in the constructor from system group "000" with three keys; unknown keys get the
        /// defaults passed in the same call.
        /// </summary>
        Dictionary<string, string> _dicSys = new Dictionary<string, string>();
        /// <summary>
        /// Holds option keys with their default values; GetSysParm in the constructor updates them.
        /// ControlInit and the Load handler read them as strings such as "0"/"1".
        /// </summary>
        Hashtable _htSysVar = new Hashtable();
        private BDBranchInfoBll _branchBill = new BDBranchInfoBll();

        /// <summary>
        /// SelectFirst reads this during Load to preselect a card type for a new record, so it only
        /// has an effect if set before the form loads.
        /// </summary>
        public string CardType
        {
            get;
            set;
        }

        /// <summary>
        /// An empty or null cardId opens the form for a new member; any other value loads that
        /// member's stored record.
        /// </summary>
        public FrmMemberInfo(string cardId)
        {
            // These defaults must be in the table before GetSysParm runs, because the later
            // lookups read these exact keys. Without them a lookup would return null and the
            // .Equals calls in ControlInit would throw.
            _htSysVar.Add("pos_sav_end", "0");
            _htSysVar.Add("pos_sav_enddate", "1900-01-01");
            _htSysVar.Add("pos_vip_end", "0");
            _htSysVar.Add("pos_vip_enddate", "1900-01-01");
            _htSysVar.Add("pos_vipcard_header", "");
            _htSysVar.Add("pos_vipcard_footer", "");
            _htSysVar.Add("alive", "0");
            GCommonBll.GetSysParm("000", _htSysVar);

            InitializeComponent();
            // Puts the Alive, Next and New buttons in one column; the init methods below show only
            // some of them.
            this.btnAlive.Left = this.btnNext.Left = this.btnNew.Left;
            this._cardId = cardId;
            _dicSys = GCommonBll.GetSysParm("000", new string[] { "vip_ret_saving", "pos_vipcard_header", "pos_vipcard_footer" }, new string[] { "0", "", "" });
            // NewDataInit or NormalDataInit sets _isNew and _model here, before Load, so
            // ControlInit and SelectFirst can branch on them.
            if (string.IsNullOrEmpty(cardId))
            {
                this.NewDataInit();
            }
            else
            {
                this.NormalDataInit(cardId);
            }
            // Writing to a card is only possible when the configured reader type is the magnetic
            // one.
            this.btnWrite.Enabled = GReader.VipCardType == (int)VipCardType.Magnet;
            // When system option lock_card_type_md is "1", the card type cannot be changed, even
            // for a new member.
            if (GCommonBll.GetSysParm("000", "lock_card_type_md", "0") == "1")
            {
                ucCardType.Enabled = false;
            }
        }
        /// <summary>
        /// Stays true until the last line of the Load handler, so it marks the time when controls
        /// are still being filled by code.
        /// </summary>
        private bool _formLoading = true;

        /// <summary>
        /// Runs the card constructor first. After that, saving is allowed only if the menu mode
        /// grants edit rights.
        /// </summary>
        public FrmMemberInfo(string cardId, FuncMode menuMode)
            : this(cardId)
        {
            _menuMode = menuMode;
            btnSave.Enabled = _menuMode.GrantEdit;
        }

        /// <summary>
        /// 新建数据
        /// </summary>
        private void NewDataInit()
        {
            // Starts a new empty record. Load later fills it from the default control values
            // through SetDataToModel.
            _isNew = true;
            _model = new t_rm_vip_info();
            _model.card_type = this.CardType;
            _model.vip_tax = 0;
            _model.bth_flag = "公历";

            btnPre.Visible = false;
            btnNext.Visible = false;
            btnNew.Visible = true;
            ucVipId.Value = string.Empty;
            ucVipId.txtEnabled = true;
            ucCardNum.txtEnabled = true;
            ucVipId.txtEnabled = true;
            UpdateData = false;
            // The age is the difference in calendar years only, so month and day are ignored. If
            // the birthday year is 30 years before the current year, the result is "30". A
            // difference of zero or less, or the placeholder birthday, gives an empty age.
            ucAge.Value = ((DateTime.Now.Year - ucBirthday.DateValue.Year) <= 0) ||
                ucBirthday.DateValue.Equals(DateTime.Parse("1900-01-01")) ? "" : (DateTime.Now.Year - ucBirthday.DateValue.Year).ToString();
            // Shows the branch name when the current branch is found, and otherwise the raw branch
            // number.
            t_bd_branch_info branchInfo = _branchBill.GetEntityByBranchNo(GVar.BranchNo);
            if (branchInfo != null)
            {
                this.ucBranchNo.TextObj.Text = branchInfo.branch_name;
            }
            else
            {
                this.ucBranchNo.TextObj.Text = GVar.BranchNo;
            }
        }

        /// <summary>
        /// 正常数据浏览
        /// </summary>
        /// <param name="cardId"></param>
        private void NormalDataInit(string cardId)
        {
            // The result is used without a null check, so cardId must match a stored record.
            _model = _vipinfoBll.GetEntity(cardId) as t_rm_vip_info;
            _isNew = false;
            // A record with no birthday takes the picker's current value, so the age calculation
            // below always has a date to use.
            if (!_model.birthday.HasValue)
            {
                _model.birthday = ucBirthday.DateValue;
            }
            btnPre.Visible = true;
            btnNext.Visible = true;
            btnNew.Visible = false;
            ucVipId.txtEnabled = false;
            UpdateData = false;
            ucAge.Value = ((DateTime.Now.Year - ucBirthday.DateValue.Year) <= 0) ||
                ucBirthday.DateValue.Equals(DateTime.Parse("1900-01-01")) ? "" : (DateTime.Now.Year - ucBirthday.DateValue.Year).ToString();
        }

        /// <summary>
        /// Hides the form while it is set up, so the user does not see controls being reset and
        /// then refilled.
        /// </summary>
        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            this.Visible = false;
            this.ucSocialId.TextObj.LostFocus += new EventHandler(ucSocialId_LostFocus);
            //控件初始化
            ControlInit();
            // Every case, including the default, removes the same five industry-specific tabs;
            // only the order differs. None of them is shown for any system version.
            switch ((Sys_Version)Convert.ToInt32(GVar.SysVerNo))
            {
                case Sys_Version.Jewelry:
                    tabControlEx.TabPages.Remove(tabMYYP);
                    tabControlEx.TabPages.Remove(tabSPWJ);
                    tabControlEx.TabPages.Remove(tabBJSP);
                    tabControlEx.TabPages.Remove(tabNZYP);
                    tabControlEx.TabPages.Remove(tabHZYP);
                    break;
                case Sys_Version.CaiPu:
                    tabControlEx.TabPages.Remove(tabHZYP);
                    tabControlEx.TabPages.Remove(tabSPWJ);
                    tabControlEx.TabPages.Remove(tabBJSP);
                    tabControlEx.TabPages.Remove(tabNZYP);
                    tabControlEx.TabPages.Remove(tabMYYP);
                    break;
                case Sys_Version.PetRetail:
                    tabControlEx.TabPages.Remove(tabHZYP);
                    tabControlEx.TabPages.Remove(tabMYYP);
                    tabControlEx.TabPages.Remove(tabBJSP);
                    tabControlEx.TabPages.Remove(tabNZYP);
                    tabControlEx.TabPages.Remove(tabSPWJ);
                    break;
                case Sys_Version.ZhiZun:
                    tabControlEx.TabPages.Remove(tabHZYP);
                    tabControlEx.TabPages.Remove(tabMYYP);
                    tabControlEx.TabPages.Remove(tabSPWJ);
                    tabControlEx.TabPages.Remove(tabNZYP);
                    tabControlEx.TabPages.Remove(tabBJSP);
                    break;
                case Sys_Version.XX_XueXiao:
                    tabControlEx.TabPages.Remove(tabHZYP);
                    tabControlEx.TabPages.Remove(tabMYYP);
                    tabControlEx.TabPages.Remove(tabSPWJ);
                    tabControlEx.TabPages.Remove(tabBJSP);
                    tabControlEx.TabPages.Remove(tabNZYP);
                    break;
                default:
                    tabControlEx.TabPages.Remove(tabHZYP);
                    tabControlEx.TabPages.Remove(tabMYYP);
                    tabControlEx.TabPages.Remove(tabSPWJ);
                    tabControlEx.TabPages.Remove(tabBJSP);
                    tabControlEx.TabPages.Remove(tabNZYP);
                    break;
            }

            // A new record receives the reset control values as its defaults. An existing record
            // overwrites the reset controls with its stored values.
            if (_isNew)
            {
                ucBthFlag.SelectedIndex = 0;
                ucOperID.isEnable = true;
                ucOperID.Enabled = true;
                // ControlInit has already reset the controls, so this copies those default values
                // into the new model.
                this.SetDataToModel(_model);
            }
            else
            {
                GetDataFromModel(_model);
            }

            // The Alive button appears only when the "alive" option reads as a non-zero number; a
            // value that cannot be read counts as 0.
            if (SIString.TryInt(_htSysVar["alive"]) == 0)
            {
                this.btnAlive.Visible = false;
            }
            else
            {
                this.btnAlive.Visible = true;
            }
            this.Visible = true;
            _formLoading = false;
        }

        /// <summary>
        /// 额定使用次数
        /// </summary>
        private void ComboBoxObject_SelectedValueChanged(object sender, EventArgs e)
        {
            // Card type items are expected to read like "[code]name". For "[01]Gold", IndexOf(']')
            // is 3, so Substring(1, 2) gives "01".
            string cardtype = ucCardType.ComboBoxObject.SelectedItem.ToString();
            object useLimitNum = GCommonBll.GetUseLimitNum(cardtype.Substring(1, cardtype.IndexOf(']') - 1));
            // When a card type has no configured limit, the use count falls back to a very large
            // number.
            this.ucUseLimitNum.Value = useLimitNum == null ? "9999999" : useLimitNum.ToString();
        }

        /// <summary>
        /// 控件初始化
        /// </summary>
        private void ControlInit()
        {
            //是否可编辑
            if (_isNew)
            {
                ucVipId.txtEnabled = true;
                ucVipTax.txtEnabled = true;
                // This line is the same in both branches; only the ID and tax fields depend on
                // whether the record is new.
                btnWrite.Enabled = GReader.VipCardType == (int)VipCardType.Magnet;
            }
            else
            {
                ucVipId.txtEnabled = false;
                ucVipTax.txtEnabled = false;
                btnWrite.Enabled = GReader.VipCardType == (int)VipCardType.Magnet;
            }
            // The placeholder year marks the birthday as unset; the age calculations treat this
            // date as empty.
            this.ucBirthday.DateValue = new DateTime(1900, 1, 1);

            // The handler is attached before the list is filled and SelectFirst runs, so the first
            // selection already fills the rated-use count.
            this.ucCardType.ComboBoxObject.SelectedValueChanged += new EventHandler(this.ComboBoxObject_SelectedValueChanged);

            //会员卡种类
            this.ucCardType.SetHashTableData(GCommonBll.GetVipTypeHash());
            // For new records this picks the card type that matches CardType, or else the first
            // one. For existing records, GetDataFromModel sets the selection later.
            this.SelectFirst(ucCardType);

            //经办人
            this.ucOperID.SetHashTableData(GCommonBll.GetOperManHashTable());
            this.SelectFirst(ucOperID);

            //会员卡状态
            ucCardStatus.SetHashTableData(GPubClass.GetComboHashTable("t_rm_vip_info", "card_status"));
            SelectFirst(ucCardStatus);

            //工资级别
            ucSalaryLevel.SetHashTableData(GPubClass.GetComboHashTable("t_rm_vip_info", "salary_level"));
            this.SelectFirst(ucSalaryLevel);

            ucCardNum.Value = string.Empty;
            this.ucCardStatus.Id = "0";
            ucVipName.Text = string.Empty;
            
            ucVipStartDate.Value = DateTime.Today;
            // Only an option value of exactly "1" uses the configured end date, extended to the
            // last second of that day. A missing or unreadable date, or any other option value,
            // gives an end date two years from today.
            if (_htSysVar["pos_vip_end"].Equals("1"))
            {
                ucVipEndDate.Value = (SIString.TryDateTime(_htSysVar["pos_vip_enddate"] + " 23:59:59", DateTime.Today.AddYears(2)));
            }
            else
            {
                ucVipEndDate.Value = (DateTime.Today.AddYears(2));
            }

            this.dtpSavStartDate.Value = DateTime.Today;
            // Uses the same rule for the stored-value validity period, with its own pair of
            // options.
            if (_htSysVar["pos_sav_end"].Equals("1"))
            {
                this.dtpSavEndDate.Value = SIString.TryDateTime(_htSysVar["pos_sav_enddate"] + " 23:59:59", DateTime.Today.AddYears(2));
            }
            else
            {
                this.dtpSavEndDate.Value = (DateTime.Today.AddYears(2));
            }

            ucBthFlag.SelectedIndex = 0;
            ucRalvibexNum.Value = "0.00";
            ucDecNum.Value = "0.00";
            ucResidualNum.Value = "0.00";
            ucVipTax.Value = "0.00";
            ucOperID.Id = GOper.OperId;
            ucModifyDate.DateValue = DateTime.Today;
            // This later assignment overrides the index-0 set a few lines above. For a new record,
            // Load sets it back to 0.
            ucBthFlag.SelectedIndex = 1;
            ucSocialId.Value = string.Empty;
            cmbNation.SelectedIndex = 0;
            ucMarriage.SelectedIndex = 0;
            ucBirthday.DateValue = new DateTime(1900, 1, 1);
            ucLivePlace.Value = string.Empty;
            txtCompany.Text = string.Empty;
            ucVipEmail.Value = string.Empty;
            ucFavor.Value = string.Empty;
            ucVipTel.Value = string.Empty;
            ucMobile.Value = string.Empty;
            ucMemo.Text = string.Empty;

            // With no extended properties defined, the property tab is removed. The early return
            // skips the label and field setup below.
            DataTable dt = _vipinfoBll.GetExtendInfo();
            if (dt.Rows.Count <= 0)
            {
                tabControlEx.TabPages.Remove(tabProperty);
                return;
            }

            foreach (DataRow r in dt.Rows)
            {
                // Each row defines one property. The id ends in a number that picks the matching
                // control on the property tab by name.
                string pro_col = SIString.TryStr(r["sys_var_id"]);
                // The position must be greater than 0, so only ids with text before "pro_code"
                // count as coded properties. Every other id, including one that starts with
                // "pro_code", is handled as a date property.
                if (pro_col.IndexOf("pro_code") > 0)
                {
                    // For example, "vip_pro_code3" becomes "3". That selects label lblV3 and field
                    // ucV3, which are searched only among the tab's direct child controls.
                    pro_col = pro_col.Replace("vip_pro_code", string.Empty).Trim();
                    if (tabProperty.Controls.ContainsKey("lblV" + pro_col))
                    {
                        Label lbl = tabProperty.Controls["lblV" + pro_col] as Label;
                        if (lbl != null)
                        {
                            lbl.Text = SIString.TryStr(r["property_value"]) + "：";
                        }
                    }

                    if (tabProperty.Controls.ContainsKey("ucV" + pro_col))
                    {
                        UCSearchCodeName ucV = tabProperty.Controls["ucV" + pro_col] as UCSearchCodeName;
                        if (ucV != null)
                        {
                            ucV.isEnable = true;
                            ucV.isButtonEnable = true;
                            ucV.RealValue = string.Empty;
                        }
                    }
                }
                else    //时间处理
                {
                    // For example, "vip_spec_date2" becomes "2". That selects label lblD2 and
                    // picker dtSpeTime2.
                    pro_col = pro_col.Replace("vip_spec_date", string.Empty).Trim();
                    if (tabProperty.Controls.ContainsKey("lblD" + pro_col))
                    {
                        Label lbl = tabProperty.Controls["lblD" + pro_col] as Label;
                        if (lbl != null)
                        {
                            lbl.Text = SIString.TryStr(r["property_value"]) + "：";
                        }
                    }
                    if (tabProperty.Controls.ContainsKey("dtSpeTime" + pro_col))
                    {
                        DateTimePicker dDate = tabProperty.Controls["dtSpeTime" + pro_col] as DateTimePicker;
                        if (dDate != null)
                        {
                            dDate.Enabled = true;
                            // The fixed placeholder string parses, so the fallback to the current
                            // time is not used here.
                            dDate.Value = SIString.TryDateTime("1900-01-01", DateTime.Now);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Defines the two columns of a property name/value grid, as pairs of field name and header
        /// text.
        /// </summary>
        private List<object> SetExtendGridColumns()
        {
            List<object> columns = new List<object>();
            columns.Add(new DataColumnParm("property_name", "属性名"));
            columns.Add(new DataColumnParm("property_value", "属性值"));
            return columns;
        }

        /// <summary>
        /// Only changes anything for new records with at least one item. For existing records the
        /// selection comes from the stored data instead.
        /// </summary>
        private void SelectFirst(EVMETOR.FOOD.Client.UControls.UCCombList controlobj)
        {
            if (_isNew && controlobj.ComboBoxObject.Items.Count > 0)
            {
                // The card type list is the only one that tries to match CardType by item ID. It
                // falls back to the first item when no ID matches, for example when CardType is
                // null.
                if (controlobj.Name.Equals("ucCardType"))
                {
                    bool blnFind = false;
                    foreach (ListItem item in controlobj.ComboBoxObject.Items)
                    {
                        if (item.ID== CardType)
                        {
                            blnFind = true;
                            controlobj.ComboBoxObject.SelectedItem = item;
                            break;
                        }
                    }
                    if (!blnFind)
                    {
                        controlobj.ComboBoxObject.SelectedIndex = 0;
                    }
                }
                else 
                {
                    controlobj.ComboBoxObject.SelectedIndex = 0;
                }
            }
        }
        #region 数据操作部分

        /// <summary>
        /// 从数据源获取数据
        /// </summary>
        private void GetDataFromModel(t_rm_vip_info vip)
        {
            //基本信息
            this.ucCardType.Id = vip.card_type.Trim();
            this.ucVipId.Value = vip.card_id;
            this.ucCardNum.Value = vip.card_no;
            this.ucParentCardId.Value = vip.father_card.Trim();
            this.ucCardStatus.Id = vip.card_status;
            this.ucVipName.Text = SIString.TryStr(vip.vip_name);
            this.ucSourceCardID.Value = vip.source_card_id == null ? "" : vip.source_card_id;
            this.ucPassword.Value = vip.pass == null ? "" : vip.pass.Trim();
            this.ucRePassword.Value = vip.pass == null ? "" : vip.pass.Trim();
            this.txtVipRem.Text = vip.vip_rem.Trim();
            if (vip.vip_start_date != null)
            {
                this.ucVipStartDate.Text = SIString.TryStr(vip.vip_start_date);
            }
            if (vip.vip_end_date != null)
            {
                this.ucVipEndDate.Text = SIString.TryStr(vip.vip_end_date);
            }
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
            // The remaining count is always computed as ralvibex_num minus dec_num, not read from
            // storage: 10 minus 3 gives 7.
            this.ucResidualNum.Value = (vip.ralvibex_num - vip.dec_num).ToString();
            // The stored balance is encrypted and scaled by 10000. A decrypted value of "1234500"
            // gives 123.45 after division and rounding to two decimals.
            this.ucResidualAmt.Value = SIString.TryStr(Math.Round((SIString.TryDec(SIEncrypt.Decrypt(vip.residual_amt)) / 10000), 2));
            this.ucConsumeCount.Value = vip.consum_count.ToString();
            this.ucConsumeAmt.Value = vip.consum_amt.ToString();
            this.ucVipTax.Value = vip.vip_tax.ToString("0.00");
            this.ucOperID.Id = vip.oper_id;
            this.ucCreateDate.Text = SIString.TryStr(vip.oper_date);
            this.ucModifyDate.DateValue = SIString.TryDateTime(vip.modify_date, DateTime.Now);

            // Any flag other than the lunar value, including null, selects index 0.
            if (vip.bth_flag == "农历")
                this.ucBthFlag.SelectedIndex = 1;
            else
                this.ucBthFlag.SelectedIndex = 0;

            //详细信息
            switch (vip.vip_credentials.Trim())
            {
                // Codes "1" to "6" map in order to radIdentity through radIdentity5. An unknown
                // code selects the first radio.
                case "1":
                    radIdentity.Checked = true;
                    break;
                case "2":
                    radIdentity1.Checked = true;
                    break;
                case "3":
                    radIdentity2.Checked = true;
                    break;
                case "4":
                    radIdentity3.Checked = true;
                    break;
                case "5":
                    radIdentity4.Checked = true;
                    break;
                case "6":
                    radIdentity5.Checked = true;
                    break;
                default:
                    radIdentity.Checked = true;
                    break;
            }

            // Codes "1" to "8" map to radWork through radWork7. An unknown code selects radWork7,
            // the same radio as code "8".
            switch (vip.vip_work.Trim())
            {
                case "1":
                    radWork.Checked = true;
                    break;
                case "2":
                    radWork1.Checked = true;
                    break;
                case "3":
                    radWork2.Checked = true;
                    break;
                case "4":
                    radWork3.Checked = true;
                    break;
                case "5":
                    radWork4.Checked = true;
                    break;
                case "6":
                    radWork5.Checked = true;
                    break;
                case "7":
                    radWork6.Checked = true;
                    break;
                case "8":
                    radWork7.Checked = true;
                    break;
                default:
                    radWork7.Checked = true;
                    break;
            }

            // Codes "1" to "5" map to radVipIntent through radVipIntent4. An unknown code selects
            // the first radio.
            switch (vip.vip_intent.Trim())
            {
                case "1":
                    radVipIntent.Checked = true;
                    break;
                case "2":
                    radVipIntent1.Checked = true;
                    break;
                case "3":
                    radVipIntent2.Checked = true;
                    break;
                case "4":
                    radVipIntent3.Checked = true;
                    break;
                case "5":
                    radVipIntent4.Checked = true;

                    break;
                default:
                    radVipIntent.Checked = true;
                    break;
            }

            this.ucDegree.Value = vip.degree.Trim();
            this.ucZip.Value = vip.vip_zip.Trim();
            // IndexOf returns -1 for a value not in the list, which leaves the combo with no
            // selection. The same applies to nation and blood type below.
            this.ucMarriage.SelectedIndex = ucMarriage.Items.IndexOf(vip.marriage.Trim());
            this.ucSocialId.Value = vip.social_id;
            // A value other than these two leaves both radios unchecked.
            this.radMale.Checked = vip.vip_sex.Trim().Equals("男") ? true : false;
            this.radFemal.Checked = vip.vip_sex.Trim().Equals("女") ? true : false;
            this.cmbNation.SelectedIndex = this.cmbNation.Items.IndexOf(vip.nation.Trim());
            // Without a stored birthday, the picker and the age keep the values ControlInit set.
            if (vip.birthday.HasValue)
            {
                this.ucBirthday.DateValue = Convert.ToDateTime(vip.birthday);
                this.ucAge.Value = ((DateTime.Now.Year - ucBirthday.DateValue.Year) <= 0) ||
                    ucBirthday.DateValue.Equals(DateTime.Parse("1900-01-01")) ? "" : (DateTime.Now.Year - ucBirthday.DateValue.Year).ToString();
            }

            this.ucLivePlace.Value = vip.live_place;
            this.txtCompany.Text = vip.vip_add;
            this.ucHomePlace.Value = vip.homeplace.Trim();
            this.txtRegPlace.Text = vip.reg_place.Trim();
            this.ucSalaryLevel.Id = vip.salary_level.Trim();
            this.ucVipEmail.Value = vip.vip_email;
            this.ucWeight.Value = SIString.TryStr(vip.weight);
            this.ucHeight.Value = SIString.TryStr(vip.height);
            this.ucSalaryLevel.Value = vip.salary_level;
            this.ucBloodType.SelectedIndex = this.ucBloodType.Items.IndexOf(vip.blood_type.Trim());
            this.ucFavor.Value = vip.favor;
            this.ucVipTel.Value = vip.vip_tel;
            this.ucMobile.Value = vip.mobile;
            this.ucMemo.Text = vip.memo;
            t_bd_branch_info branchInfo = null;
            // Chooses whose branch to display: the current terminal's branch for a new record,
            // otherwise the branch stored on the record. The raw number is shown when no branch
            // matches.
            if (_isNew)
            {
                branchInfo = _branchBill.GetEntityByBranchNo(GVar.BranchNo);
            }
            else
            {
                branchInfo = _branchBill.GetEntityByBranchNo(vip.branch_no);
            }
            if (branchInfo != null)
            {
                this.ucBranchNo.Value = branchInfo.branch_name;
            }
            else
            {
                this.ucBranchNo.Value = vip.branch_no;
            }

            // The ten extra property fields and three special dates map one-to-one onto ucV1 to
            // ucV10 and dtSpeTime1 to dtSpeTime3. An unreadable date falls back to the placeholder
            // year.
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
            this.dtSpeTime1.Value = SIString.TryDateTime(vip.vip_spec_date1, DateTime.Parse("1900-1-1"));
            this.dtSpeTime2.Value = SIString.TryDateTime(vip.vip_spec_date2, DateTime.Parse("1900-1-1"));
            this.dtSpeTime3.Value = SIString.TryDateTime(vip.vip_spec_date3, DateTime.Parse("1900-1-1"));
        }

        /// <summary>
        /// 初始化 系统版本附表为空
        /// </summary>
        /// <param name="tabControl"></param>
        private void InitSysVersion(TabPage tabControl)
        {
            // Clears direct children and one level inside Panels; deeper nesting is not visited.
            // Radio buttons do not derive from CheckBox, so they are left as they are.
            foreach (Control ctl in tabControl.Controls)
            {
                if (ctl is TextBox)
                {
                    ((TextBox)ctl).Text = string.Empty;
                }
                else if (ctl is CheckBox)
                {
                    ((CheckBox)ctl).Checked = false;
                }
                else if (ctl is DateTimePicker)
                {
                    ((DateTimePicker)ctl).Text = DateTime.Now.ToString("yyyy-MM-dd");
                }
                else if (ctl is Panel)
                {
                    foreach (Control ctl1 in ctl.Controls)
                    {
                        if (ctl1 is CheckBox)
                        {
                            ((CheckBox)ctl1).Checked = false;
                        }
                        else if (ctl1 is TextBox)
                        {
                            ((TextBox)ctl1).Text = string.Empty;
                        }
                        else if (ctl1 is DateTimePicker)
                        {
                            ((DateTimePicker)ctl1).Text = DateTime.Now.ToString("yyyy-MM-dd");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取化妆品信息
        /// </summary>
        /// <param name="card_id"></param>
        private void GetHZYP(string card_id)
        {
            // The cosmetics profile is a separate record keyed by card id.
            t_rm_vip_cosmetic_identity vip = _vipinfoBll.GetHZYP(card_id);
            // With no stored profile the tab is cleared; its radio buttons keep whatever state
            // they had.
            if (vip == null)
            {
                InitSysVersion(tabHZYP);
            }
            else
            {
                if (vip.is_dermatosis == "1")
                {
                    rdoHavHZYP.Checked = true;
                }
                else
                {
                    rdoNoHavHZYP.Checked = true;
                }

                if (vip.is_hospital == "1")
                {
                    rdoHospital.Checked = true;
                }
                else
                {
                    rdoNHospital.Checked = true;
                }
                // A null date clears the picker text instead of formatting a value.
                dtpTime.Text = vip.dermatosis_date == null ? "" : vip.dermatosis_date.Value.ToString("yyyy-MM-dd");
                txtCause.Text = vip.dermatosis_cause;
                // The pipe-separated names give the order of the flags in the stored string, so
                // the first character belongs to the first name. Each name must match a check
                // box's Text exactly.
                string checkName = "皮肤炎症|发疹|刺痛|其他";
                SetCheckValue(plSymptom, vip.dermatosis_symptom, checkName);
                checkName = "粉刺|油腻、粗糙|毛孔明显|干燥|松弛|邹纹|肤色晦暗|雀斑、色斑|晒黑、晒伤|脸红";
                SetCheckValue(plBother, vip.bother, checkName);
                checkName = "细腻|有弹性|光滑|无色斑、有透明感|易于上妆";
                SetCheckValue(plAttention, vip.attention, checkName);
            }

            // The detail controls stay editable only while the "has condition" radio is checked;
            // otherwise they are disabled.
            dtpTime.Enabled = rdoHavHZYP.Checked;
            txtCause.Enabled = rdoHavHZYP.Checked;
            plSymptom.Enabled = rdoHavHZYP.Checked;
            plHospital.Enabled = rdoHavHZYP.Checked;
        }

        /// <summary>
        /// Sets each named check box from the character at the same position in chkValue: '1'
        /// checks it and anything else clears it.
        /// </summary>
        private void SetCheckValue(Panel plGroup, string chkValue, string strCheckName)
        {
            string[] cname = strCheckName.Split(new char[] { '|' });
            // Padding with '0' lets a short flag string clear the boxes past its end instead of
            // running out of characters. For example, "1" with four names becomes "1000", which
            // checks only the first box.
            chkValue = chkValue.PadRight(Math.Max(plGroup.Controls.Count, cname.Length), '0');

            // Flag positions follow the order of the names, not the order of the controls in the
            // panel. A name with no matching box is skipped, and its flag is ignored.
            for (int i = 0; i < cname.Length; i++)
            {
                int indx = GetControlIndex(plGroup, cname[i]);
                if (indx < 0)
                {
                    continue;
                }
                CheckBox chk = plGroup.Controls[indx] as CheckBox;
                chk.Checked = chkValue.Substring(i, 1) == "1" ? true : false;
            }
        }

        /// <summary>
        /// A linear search over the panel's children that returns the index of the first whose Text
        /// equals checkText, or -1 if none matches. Every child is read as a CheckBox.
        /// </summary>
        private int GetControlIndex(Panel plGroup, string checkText)
        {
            int indx = -1;
            for (int i = 0; i < plGroup.Controls.Count; i++)
            {
                CheckBox chk = plGroup.Controls[i] as CheckBox;
                if (chk.Text.Equals(checkText))
                {
                    indx = i;
                    break;
                }
            }
            return indx;
        }


        #endregion
    }
}
