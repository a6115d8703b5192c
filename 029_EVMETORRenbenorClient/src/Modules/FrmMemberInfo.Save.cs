/*
 * Fills and reads the member-information form. The Get* methods load one card's extension record
 * into its tab, and the Set* methods build that record back from the tab's controls. SaveData
 * combines that record with the main member model filled by SetDataToModel, then calls Insert or
 * Update on _vipinfoBll. Multi-choice checkbox groups are stored as strings of "1"/"0" digits, one
 * digit per name in a pipe-separated list. CheckChange compares _model with the controls and
 * drives the save prompts in the close, new and previous/next handlers, which set isView to choose
 * whether CheckData prompts or validates. The remaining handlers normalise input when a box loses
 * focus, derive initials and age, write or activate the card, and map the F2, F3 and Esc keys.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common.Global;
using SIPinYinHelper = EVMETOR.Client.Common.ChinesePinYinHelper;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmMemberInfo : EVMETOR.Renbenor.Client.FormBase.FrmPopup
    {
        /// <summary>
        /// 取出插入的checkbox
        /// </summary>
        private int GetControlIndex(Panel plGroup, string checkText)
        {
            // Returns the position of the first control in the panel whose text equals checkText,
            // or -1 when none matches; every control in the panel must be a CheckBox, because the
            // result of the as-cast is used without a null check.
            int index = -1;
            for (int i = 0; i < plGroup.Controls.Count; i++)
            {
                CheckBox chk = plGroup.Controls[i] as CheckBox;
                // string.Equals is ordinal and case-sensitive, so a checkbox label must match the
                // name in the pipe-separated list exactly, character for character.
                if (chk.Text.Equals(checkText))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Binds the sex and brand combo boxes from GCommonBll and selects their first entries;
        /// GetMYYP calls this first so that the SelectedValue assignments that follow have items to
        /// match against.
        /// </summary>
        private void BindMYYPinfo()
        {
            //性别
            cmbSex.DataSource = EVMETOR.Renbenor.BLL.GCommonBll.GetSex();
            cmbSex.DisplayMember = "Sex_Text";
            cmbSex.ValueMember = "Sex_Value";
            cmbSex.SelectedIndex = 0;
            //品牌
            cmbBrand.DataSource = EVMETOR.Renbenor.BLL.GCommonBll.GetBrand();
            cmbBrand.DisplayMember = "item_brandname";
            cmbBrand.ValueMember = "item_brandno";
            cmbBrand.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads the motherhood record for card_id into the baby tab; when none exists,
        /// InitSysVersion(tabMYYP) is called and the method returns without filling any of the
        /// tab's fields.
        /// </summary>
        private void GetMYYP(string card_id)
        {
            BindMYYPinfo();
            t_rm_vip_motherhood_identity item = _vipinfoBll.GetMYYP(card_id);
            if (item == null)
            {
                InitSysVersion(tabMYYP);
                return;
            }
            txtName.Text = item.baby_name;  //宝宝姓名
            txtZJM.Text = item.baby_rem; //宝宝姓名简称
            // An empty stored sex is replaced with "1" before conversion, because Convert.ToInt16
            // would throw on an empty string.
            if (string.IsNullOrEmpty(item.baby_sex))
            {
                item.baby_sex = "1";
            }
            cmbSex.SelectedValue = Convert.ToInt16(item.baby_sex);   //宝宝性别

            // Calling the CloseUp handler switches the picker to the yyyy-MM-dd format so a loaded
            // birthday is visible; when the birthday is null the format is left as it was and the
            // text is set to empty.
            if (item.baby_birthday_date != null)
            {
                dtpBabyBirthday_CloseUp(null, null); //农历初始化
            }
            dtpBabyBirthday.Text = item.baby_birthday_date != null ? ((DateTime)item.baby_birthday_date).ToString("yyyy-MM-dd") : ""; //宝宝生日

            cmbBrand.SelectedValue = item.brand2;          //使用品牌
            txtBabyPro1.Text = item.baby_property1;   //宝宝特征 1
            txtBabyPro2.Text = item.baby_property2;   //宝宝特征 2
            txtBabyPro3.Text = item.baby_property3;   //宝宝特征 3
            // Same treatment for the due date: the format is switched only when a date exists, and
            // a null date leaves the picker text empty.
            if (item.Yc_date != null)
            {
                dtpYc_date_CloseUp(null,null);
            }
            dtpYc_date.Text = item.Yc_date != null ? ((DateTime)item.Yc_date).ToString("yyyy-MM-dd") : "";   //预产日期
        }
        /// <summary>
        /// Loads the accessories record for card_id; the name lists passed to SetCheckValue must
        /// stay identical, in content and order, to those in SetSPWJ so that a saved digit string
        /// lands on the same checkboxes.
        /// </summary>
        private void GetSPWJ(string card_id)
        {
            t_rm_vip_accessories_identity item = _vipinfoBll.GetSPYP(card_id);
            if (item == null)
            {
                InitSysVersion(tabSPWJ);
                return;
            }
            item.card_id = card_id;

            string base_strValue = "酷|奇|炫";
            SetCheckValue(plNovely, item.novelty, base_strValue);
            base_strValue = "保养|清洗";
            SetCheckValue(plServices, item.service, base_strValue);
            // Only the exact value "1" checks the box; any other stored value, including null,
            // leaves it unchecked.
            chkSpecial.Checked = item.is_speciality == "1";   //珍稀品种
        }

        /// <summary>
        /// Loads the health record for card_id; the health-status flags go to the plHealth
        /// checkboxes, and the text fields and the attention flag are copied one to one.
        /// </summary>
        private void GetBJSP(string card_id)
        {
            t_rm_vip_health_identity item = _vipinfoBll.GetBJYP(card_id);
            if (item == null)
            {
                InitSysVersion(tabBJSP);
                return;
            }
            item.card_id = card_id;

            // This list must match the one in SetBJSP character for character, because each digit
            // of health_status corresponds to a name by its position.
            string base_strValue = "血脂高|高血压|低血糖|阴虚胃寒|缺维生素B";
            SetCheckValue(plHealth, item.health_status, base_strValue);

            txtNowEat1.Text = item.now_eat_1;   //近期在吃
            txtNowEat2.Text = item.now_eat_2;   //近期在吃2
            txtNowEat3.Text = item.now_eat_3;  //近期在吃3
            txtBeforeEat1.Text = item.before_eat_1;  //之前使用过
            txtBeforeEat2.Text = item.before_eat_2;  //之前使用过2
            txtBeforeEat3.Text = item.before_eat_3;   //之前使用过3
            txtLikeBuy1.Text = item.like_buy_1;   //推荐竞品
            txtLikeBuy2.Text = item.like_buy_2;   //推荐竞品2
            txtLikeBuy3.Text = item.like_buy_3;  //推荐竞品3
            txtForbit1.Text = item.forbid_eat_1;   //忌食
            txtForbit2.Text = item.forbid_eat_2;   //忌食2
            txtForbit3.Text = item.forbid_eat_3;   //忌食3
            chkVipAttention.Checked = item.attention == "1";    //重点关注
        }

        /// <summary>
        /// Loads the agricultural record for card_id; the text fields are copied one to one and the
        /// two numeric fields are formatted for display.
        /// </summary>
        private void GetNZYP(string card_id)
        {
            t_rm_vip_agricultural_identity item = _vipinfoBll.GetNZYP(card_id);
            if (item == null)
            {
                InitSysVersion(tabNZYP);
                return;
            }
            item.card_id = card_id;

            // A value of zero is shown as an empty box and any other value with two decimals, so
            // 12.5 appears as "12.50"; SetNZYP stores an empty box as 0, so a true zero and an
            // unfilled value cannot be told apart.
            txtAcreage.Text = item.acreage == 0 ? "" : item.acreage.ToString("0.00");   //耕地面积
            txtCrop1.Text = item.crop1;   //农作物品种
            txtCrop2.Text = item.crop2;   //农作物品种2
            txtCrop3.Text = item.crop3;  //农作物品种3
            txtCrop4.Text = item.crop4;  //农作物品种4
            txtCrop5.Text = item.crop5;   //农作物品种5
            txtBreading.Text = item.breading == 0 ? "" : item.breading.ToString("0.00");   //养殖数量
            txtSpecies1.Text = item.species1;   //养殖种类
            txtSpecies2.Text = item.species2;   //养殖种类2
            txtSpecies3.Text = item.species3;  //养殖种类3
            txtSpecies4.Text = item.species4;  //养殖种类4
            txtSpecies5.Text = item.species5;   //养殖种类5

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // SaveData shows its own success or failure message, so its return value is not needed
            // here.
            SaveData();
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            // Writing requires the card id to be stored already, so a new member must be saved
            // before the card can be written.
            bool is_exist = _vipinfoBll.IsExistCard(ucVipId.TextObj.Text.Trim());
            if (!is_exist)
            {
                MsgBox.Show("请先保存后，再写卡！");
                return;
            }
            // The button is disabled while the reader writes, so a second click cannot start
            // another write; a residual amount that fails to parse is written as 0, and null
            // control values are passed as empty strings.
            btnWrite.Enabled = false;
            decimal amt = 0;
            decimal.TryParse(ucResidualAmt.Value ?? "", out amt);
            EVMETOR.Renbenor.Client.Common.GReader.WriteMemeberCardId(ucVipId.Value ?? "", amt, ucPassword.Value ?? "");
            btnWrite.Enabled = true;
        }

        protected override void btnClose_Click(object sender, EventArgs e)
        {
            // The save prompt appears only when a menu mode with edit rights exists and
            // CheckChange finds a difference; Close runs afterwards whether the user chose OK or
            // Cancel and whether the save succeeded.
            if (_menuMode != null && _menuMode.GrantEdit && CheckChange(_model))
            {
                // The dialog title is the application name plus a demo marker when LockInfo.IsDemo
                // is set.
                string sAppName = AppInfo.AppName + (LockInfo.IsDemo ? "[演示版]" : string.Empty);
                string sTitle = new string(sAppName.ToCharArray());
                string strText = "存在修改数据,是否保存？";

                if (MessageBox.Show(strText, sTitle, MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    SaveData();
                }
            }
            Close();
        }
        /// <summary>
        /// 新建
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Offers to save unsaved changes before the form is reset; answering No discards them.
            if (CheckChange(_model) && MsgBox.ShowYesNo("存在修改数据,是否保存？") == DialogResult.Yes)
            {
                SaveData();
            }

            NewDataInit();
            ControlInit();          //初始化界面相关参数
            // After the reset, the control values are written into _model and then read back, so
            // that _model and the form start out matching for later CheckChange calls.
            SetDataToModel(_model); //将控件的值设置孔Model
            GetDataFromModel(_model);//将Model的值设置孔控件
            //将焦点 设置到卡号 
            ucVipId.Focus();

            //新建用于创建新会员
            UpdateData = true;
        }

        private void btnPre_Click(object sender, EventArgs e)
        {
            // Moves to the previous record through SetDataEvent(false); setting isView makes
            // CheckData only offer to save changes instead of validating required fields, and the
            // flag is cleared afterwards whether or not the move happened.
            if (SetDataEvent != null)
            {
                isView = true;
                // When the user chooses to save and the save fails, CheckData returns false and
                // the form stays on the current record.
                if (CheckData())
                {
                    _cardId = SetDataEvent(false);
                    NormalDataInit(_cardId);
                    ControlInit();
                    GetDataFromModel(_model);
                    _isNew = false;
                }
                isView = false;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Same as btnPre_Click, but SetDataEvent(true) supplies the next card id.
            if (SetDataEvent != null)
            {
                isView = true;
                if (CheckData())
                {
                    _cardId = SetDataEvent(true);
                    NormalDataInit(_cardId);
                    ControlInit();
                    GetDataFromModel(_model);
                    _isNew = false;
                }
                isView = false;
            }
        }

        /// <summary>
        /// Builds the cosmetic record from the skin tab; is_dermatosis uses "1" for the yes button
        /// and "2" otherwise, while is_hospital uses "1" and "0". The date, cause and symptom
        /// controls are read even while rdo_Click has disabled them.
        /// </summary>
        private object SetHZYP(string card_id)
        {
            t_rm_vip_cosmetic_identity item = new t_rm_vip_cosmetic_identity();
            item.card_id = card_id;
            item.is_dermatosis = rdoHavHZYP.Checked ? "1" : "2";
            item.is_hospital = rdoHospital.Checked ? "1" : "0";

            // Empty picker text stores a null date; otherwise the picker's Value is stored.
            if ((string.IsNullOrEmpty(dtpTime.Text)))
            {
                item.dermatosis_date = null;
            }
            else
            {
                item.dermatosis_date = dtpTime.Value;
            }
            item.dermatosis_cause = txtCause.Text;
            string base_strValue = "皮肤炎症|发疹|刺痛|其他";
            // For example, if only 刺痛 and 其他 are checked, the symptom string becomes "0011".
            item.dermatosis_symptom = GetCheckValue(plSymptom, base_strValue);

            base_strValue = "粉刺|油腻、粗糙|毛孔明显|干燥|松弛|邹纹|肤色晦暗|雀斑、色斑|晒黑、晒伤|脸红";
            item.bother = GetCheckValue(plBother, base_strValue);

            base_strValue = "细腻|有弹性|光滑|无色斑、有透明感|易于上妆";
            item.attention = GetCheckValue(plAttention, base_strValue);

            return item;
        }

        /// <summary>
        /// Builds one character per name in strCheckName, in list order: "1" for a matching
        /// checkbox that is checked, and "0" for one that is unchecked or for a name with no
        /// matching box. The result length therefore always equals the number of names; for
        /// example, "保养|清洗" with only 清洗 checked gives "01".
        /// </summary>
        private string GetCheckValue(System.Windows.Forms.Panel plGroup, string strCheckName)
        {
            string value = string.Empty;

            string[] chkName = strCheckName.Split('|');
            for (int i = 0; i < chkName.Length; i++)
            {
                // Each name triggers a fresh scan of the panel, so if two checkboxes share a
                // label, only the first one is read.
                int index = GetControlIndex(plGroup, chkName[i]);
                if (index >= 0)
                {
                    CheckBox chk = plGroup.Controls[index] as CheckBox;
                    value += chk.Checked ? "1" : "0";
                }
                else
                {
                    value += "0";
                }
            }
            return value;
        }

        private object SetMYYP(string card_id)
        {
            // Returns null when both the baby name and the due-date text are empty, so SaveData
            // passes a null extension model for this version.
            if ((string.IsNullOrEmpty(txtName.Text.Trim()))
                && (string.IsNullOrEmpty(dtpYc_date.Text.Trim())))
            {
                return null;
            }
            t_rm_vip_motherhood_identity item = new t_rm_vip_motherhood_identity();
            item.card_id = card_id;

            //母婴页数据为空时 不保存数据
            if (!string.IsNullOrEmpty(dtpYc_date.Text.Trim()))
            {
                // The due date is stored whenever its text is non-empty, even when no baby name
                // was entered.
                item.Yc_date = dtpYc_date.Value;
            }        
            // The baby fields are filled only when a name is entered; the birthday additionally
            // requires non-empty picker text, and otherwise it keeps the new object's default.
            if (!string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                item.baby_name = txtName.Text;    //宝宝姓名
                item.baby_rem = txtZJM.Text;      //宝宝姓名简称  
                item.baby_sex = SIString.TryStr(cmbSex.SelectedValue);    //宝宝性别
                if ((!string.IsNullOrEmpty(dtpBabyBirthday.Text.Trim())))
                {
                    item.baby_birthday_date = dtpBabyBirthday.Value;
                }
                item.brand2 = SIString.TryStr(cmbBrand.SelectedValue);          //使用品牌 
                item.baby_property1 = txtBabyPro1.Text;   //宝宝特征 1
                item.baby_property2 = txtBabyPro2.Text;   //宝宝特征 2
                item.baby_property3 = txtBabyPro3.Text;   //宝宝特征 3
            }

            return item;
        }
        /// <summary>
        /// Builds the accessories record from the plNovely and plServices checkboxes; it must use
        /// the same name lists as GetSPWJ.
        /// </summary>
        private object SetSPWJ(string card_id)
        {
            t_rm_vip_accessories_identity item = new t_rm_vip_accessories_identity();
            item.card_id = card_id;

            string base_strValue = "酷|奇|炫";
            item.novelty = GetCheckValue(plNovely, base_strValue);
            base_strValue = "保养|清洗";
            item.service = GetCheckValue(plServices, base_strValue);

            // The checkbox is stored as "1" or "0", and GetSPWJ treats only "1" as checked.
            item.is_speciality = chkSpecial.Checked ? "1" : "0";   //珍稀品种
            return item;
        }
        /// <summary>
        /// Builds the health record from the health tab; the health-status digits follow the order
        /// of the name list, and attention is stored as "1" or "0".
        /// </summary>
        private object SetBJSP(string card_id)
        {
            t_rm_vip_health_identity item = new t_rm_vip_health_identity();
            item.card_id = card_id;

            string base_strValue = "血脂高|高血压|低血糖|阴虚胃寒|缺维生素B";
            item.health_status = GetCheckValue(plHealth, base_strValue);

            item.now_eat_1 = txtNowEat1.Text;       //近期在吃
            item.now_eat_2 = txtNowEat2.Text;       //近期在吃2
            item.now_eat_3 = txtNowEat3.Text;     //近期在吃3
            item.before_eat_1 = txtBeforeEat1.Text;     //之前使用过
            item.before_eat_2 = txtBeforeEat2.Text;     //之前使用过2
            item.before_eat_3 = txtBeforeEat3.Text;       //之前使用过3
            item.like_buy_1 = txtLikeBuy1.Text;   //推荐竞品
            item.like_buy_2 = txtLikeBuy2.Text;   //推荐竞品2
            item.like_buy_3 = txtLikeBuy3.Text;  //推荐竞品3
            item.forbid_eat_1 = txtForbit1.Text;        //忌食
            item.forbid_eat_2 = txtForbit2.Text;        //忌食2
            item.forbid_eat_3 = txtForbit3.Text;        //忌食3
            item.attention = chkVipAttention.Checked ? "1" : "0";      //重点关注
            return item;

        }
        /// <summary>
        /// Builds the agricultural record from the agricultural tab; the numeric boxes have already
        /// been formatted to two decimals by txt_Leave when they lost focus.
        /// </summary>
        private object SetNZYP(string card_id)
        {
            t_rm_vip_agricultural_identity item = new t_rm_vip_agricultural_identity();
            item.card_id = card_id;

            // An empty box is stored as 0, and any other text is converted with SIString.TryDec.
            item.acreage = string.IsNullOrEmpty(txtAcreage.Text) ? 0 : SIString.TryDec(txtAcreage.Text);     //耕地面积
            item.crop1 = txtCrop1.Text;     //农作物品种
            item.crop2 = txtCrop2.Text;     //农作物品种2
            item.crop3 = txtCrop3.Text;     //农作物品种3
            item.crop4 = txtCrop4.Text;     //农作物品种4
            item.crop5 = txtCrop5.Text;     //农作物品种5
            item.breading = string.IsNullOrEmpty(txtBreading.Text) ? 0 : SIString.TryDec(txtBreading.Text);   //养殖数量
            item.species1 = txtSpecies1.Text;   //养殖种类
            item.species2 = txtSpecies2.Text;   //养殖种类2
            item.species3 = txtSpecies3.Text;   //养殖种类3
            item.species4 = txtSpecies4.Text;   //养殖种类4
            item.species5 = txtSpecies5.Text;   //养殖种类5

            return item;
        }

        /// <summary>
        /// Copies the main-tab controls into vip, trimming most text. SaveData calls this just
        /// before Insert or Update, and btnNew_Click calls it to align _model with the reset form.
        /// </summary>
        private void SetDataToModel(t_rm_vip_info vip)
        {

            vip.card_type = ucCardType.Id;    //会员卡种类
            vip.card_id = ucVipId.Value;  //卡号
            vip.card_no = ucCardNum.Value;    //会员卡号
            vip.father_card = ucParentCardId.Value;   //亲属卡
            vip.card_status = ucCardStatus.Id;    //会员卡状态
            vip.vip_name = ucVipName.Text.Trim();  //会员卡姓名
            vip.pass = ucPassword.Value.Trim();//会员密码
            vip.vip_start_date = SIString.TryDateTime(ucVipStartDate.Text);  //有效日期开始
            // Unlike the other date conversions, the end date is given DateTime.Now as a second
            // argument.
            vip.vip_end_date = SIString.TryDateTime(ucVipEndDate.Text, System.DateTime.Now);  //有效日期结束
            vip.sav_start_date = SIString.TryDateTime(dtpSavStartDate.Text);  //储值有效开始日期
            vip.sav_end_date = SIString.TryDateTime(dtpSavEndDate.Text);  //储值有效结束日期
            vip.ralvibex_num = SIString.TryDec(ucRalvibexNum.Value); //记帐金额
            vip.dec_num = SIString.TryDec(ucDecNum.Value); //折扣率            
            // An empty tax box is rewritten as "0.00" in the control itself before parsing, so the
            // form shows the value that is saved and CheckChange later compares equal numbers.
            if (string.IsNullOrEmpty(ucVipTax.Value.Trim()))
            {
                ucVipTax.Value = "0.00";
            }
            vip.vip_tax = SIString.TryDec(ucVipTax.Value.Trim());
            vip.oper_id = ucOperID.Id;//经办人ID
            vip.oper_date = SIString.TryDateTime(ucCreateDate.Text);//操作员日期
            vip.modify_date = DateTime.Now;  //修改日期
            // The issue date is set only for a new member; when an existing member is updated, the
            // value already in the model is kept.
            if (_isNew)
            {
                vip.oper_date_gi = DateTime.Now; //发卡日期
            }
            vip.oper_id_gi = ucOper_id_gi.Id;  //发卡人ID
            _model.use_num = SIString.TryInt(ucUseLimitNum.Value); //使用次数
            vip.bth_flag = SIString.TryStr(ucBthFlag.Text);  //阳历阴历
            _model.card_no = ucCardNum.Value;
            vip.vip_rem = txtVipRem.Text.Trim();
            // Each radio chain takes the code of the first checked button; for example, with
            // radIdentity2 checked the credentials become "3". With nothing checked, credentials
            // default to "1", work to "8" and intent to "2". CheckChange repeats these chains
            // exactly, so both places must change together.
            vip.vip_credentials = radIdentity.Checked ? "1" : radIdentity1.Checked ? "2" : radIdentity2.Checked ? "3" : radIdentity3.Checked ? "4" : radIdentity4.Checked ? "5" : radIdentity5.Checked ? "6" : "1";
            vip.vip_work = radWork.Checked ? "1" : radWork1.Checked ? "2" : radWork2.Checked ? "3" : radWork3.Checked ? "4" : radWork4.Checked ? "5" : radWork5.Checked ? "6" : radWork6.Checked ? "7" : radWork7.Checked ? "8" : "8";
            vip.vip_intent = radVipIntent.Checked ? "1" : radVipIntent1.Checked ? "2" : radVipIntent2.Checked ? "3" : radVipIntent3.Checked ? "4" : radVipIntent4.Checked ? "5" : "2";
            vip.degree = ucDegree.Value.Trim();
            vip.vip_zip = ucZip.Value.Trim();
            vip.social_id = ucSocialId.Value.Trim();
            // Sex is stored as "男" or "女", or as an empty string when neither button is checked.
            vip.vip_sex = radMale.Checked ? "男" : radFemal.Checked ? "女" : "";
            vip.marriage = ucMarriage.SelectedIndex.ToString().Trim() != "" ? ucMarriage.Text.Trim() : "未婚";
            vip.nation = cmbNation.SelectedIndex.ToString().Trim() != "" ? cmbNation.Text.Trim() : "汉";
            vip.birthday = ucBirthday.DateValue;
            vip.live_place = ucLivePlace.Value.Trim();
            vip.vip_add = txtCompany.Text.Trim();
            vip.homeplace = ucHomePlace.Value.Trim();
            vip.reg_place = txtRegPlace.Text.Trim();
            vip.weight = SIString.TryDec(ucWeight.Value.Trim());
            vip.height = SIString.TryDec(ucHeight.Value);
            vip.salary_level = ucSalaryLevel.Value;
            vip.blood_type = ucBloodType.Text.Trim();
            vip.vip_email = ucVipEmail.Value.Trim();
            vip.favor = ucFavor.Value.Trim();
            vip.vip_tel = ucVipTel.Value.Trim();
            vip.mobile = ucMobile.Value.Trim();
            vip.memo = ucMemo.Text.Trim();
            // The branch number comes from the global setting, not from any control on the form.
            vip.branch_no = GVar.BranchNo; //分店号
            vip.annex_property1 = ucV1.Value.Trim();
            vip.annex_property2 = ucV2.Value.Trim();
            vip.annex_property3 = ucV3.Value.Trim();
            vip.annex_property4 = ucV4.Value.Trim();
            vip.annex_property5 = ucV5.Value.Trim();
            vip.annex_property6 = ucV6.Value.Trim();
            vip.annex_property7 = ucV7.Value.Trim();
            vip.annex_property8 = ucV8.Value.Trim();
            vip.annex_property9 = ucV9.Value.Trim();
            vip.annex_property10 = ucV10.Value.Trim();
            vip.vip_spec_date1 = dtSpeTime1.Value;
            vip.vip_spec_date2 = dtSpeTime2.Value;
            vip.vip_spec_date3 = dtSpeTime3.Value;

            vip.vip_add1 = txtVip_add1.Text.Trim();
            vip.vip_add2 = txtVip_add2.Text.Trim();
            vip.company = txt_company.Text.Trim();//单位名称
            vip.pur_hobbies = txtPur_hobbies.Text.Trim();//购买爱好
            vip.characteristics = txtCharacteristics.Text.Trim();//性格
            vip.duty = txtDuty.Text.Trim();//职务

        }

        private byte[] GetImage(string imagpath)
        {
            // FileStream throws if the file at imagpath cannot be opened, and the stream is
            // disposed when the using block ends.
            using (FileStream image = new FileStream(imagpath, FileMode.Open, FileAccess.Read))
            {
                byte[] ImageLong = new byte[image.Length];
                int read = 0;
                // Read may return fewer bytes than requested, so the loop keeps reading until the
                // buffer is full; if the stream ends early, the remaining bytes stay zero.
                while (read < ImageLong.Length)
                {
                    int n = image.Read(ImageLong, read, ImageLong.Length - read);
                    if (n <= 0) break;
                    read += n;
                }
                MemoryStream stream = new MemoryStream(ImageLong);
                return stream.ToArray();
            }
        }
        private bool CheckChange(t_rm_vip_info vip)
        {
            string s_MARRIAGE; //婚姻状况 
            string s_NATION;   //民族
            string s_VIP_CREDENTIALS; //证件类型
            string s_VIP_SEX;  //性别
            string s_VIP_WORK; //职业
            string s_VIP_INTENT; //用卡意向
            if ((vip.birthday) != ucBirthday.DateValue)
            {
                return true;
            }
            if (SIString.TryStr(vip.blood_type) != SIString.TryStr(ucBloodType.Text)) return true;
            // An empty or "0" calendar flag is rewritten in the model as "公历" before the
            // comparison, so the check itself changes _model.
            if (SIString.TryStr(vip.bth_flag) == string.Empty || SIString.TryStr(vip.bth_flag) == "0")
            {
                vip.bth_flag = "公历";//使用日历类型
            }

            if (SIString.TryStr(vip.bth_flag) != SIString.TryStr(ucBthFlag.Text)) return true;
            if (vip.card_id.Trim() != ucVipId.Value.Trim())
            {
                return true;
            }
            if (vip.card_no.Trim() != ucCardNum.Value.Trim())
            {
                return true;
            }
            if (vip.card_type.Trim() != ucCardType.Id.Trim())
            {
                return true;
            }
            if (vip.degree.Trim() != ucDegree.Value)
            {
                return true;
            }
            if (vip.father_card.Trim() != ucParentCardId.Value)
            {
                return true;
            }
            if (vip.favor.Trim() != ucFavor.Value)
            {
                return true;
            }
            if (SIString.TryDec(vip.height) != SIString.TryDec(ucHeight.Value))
            {
                return true;
            }
            if (vip.homeplace.Trim() != ucHomePlace.Value)
            {
                return true;
            }//籍贯

            if (vip.live_place.Trim() != ucLivePlace.Value.Trim())
            {
                return true;
            }

            //婚姻状况
            s_MARRIAGE = ucMarriage.SelectedIndex.ToString().Trim() != "" ? ucMarriage.Text.Trim() : "未婚";
            if (vip.marriage.Trim() != s_MARRIAGE)
            {
                return true;
            }
            if (vip.memo.Trim() != ucMemo.Text.Trim())
            {
                return true;
            }
            if (vip.mobile.Trim() != ucMobile.Value)
            {
                return true;
            }



            //民族
            s_NATION = cmbNation.SelectedIndex.ToString().Trim() != "" ? cmbNation.Text.Trim() : "汉";
            if (vip.nation.Trim() != s_NATION)
            {
                return true;
            }
            if (vip.pass.Trim() != ucPassword.Value)
            {
                return true;
            }

            if (vip.reg_place.Trim() != txtRegPlace.Text.Trim())
            {
                return true;
            }

            if (vip.salary_level.Trim() != ucSalaryLevel.Value)
            {
                return true;
            }

            // The savings dates are compared by day only: the start date by its Date part and the
            // end date by its short date string, so a different time of day does not count as a
            // change.
            if ((vip.sav_start_date).Value.Date != dtpSavStartDate.Value.Date) return true;
            if ((vip.sav_end_date.Value.ToShortDateString()) != (dtpSavEndDate.Value.ToShortDateString())) return true;
            if (vip.social_id.Trim() != ucSocialId.Value.Trim())
            {
                return true;
            }

            if (vip.vip_add.Trim() != txtCompany.Text.Trim())
            {
                return true;
            }
            if (vip.vip_email.Trim() != ucVipEmail.Value.Trim())
            {
                return true;
            }
            //证件类型
            s_VIP_CREDENTIALS = radIdentity.Checked ? "1" : radIdentity1.Checked ? "2" : radIdentity2.Checked ? "3" : radIdentity3.Checked ? "4" : radIdentity4.Checked ? "5" : radIdentity5.Checked ? "6" : "1";
            // An empty stored credential type is set to "1" in the model, which matches the radio
            // chain's default when no button is checked.
            if (vip.vip_credentials == string.Empty)
            {
                vip.vip_credentials = "1";
            }
            if (vip.vip_credentials != s_VIP_CREDENTIALS)
            {
                return true;
            }
            if (vip.vip_name.Trim() != ucVipName.Text.Trim())
            {
                return true;
            }

            // The start date counts as changed only when both the model and the parsed text have a
            // value and their days differ; a missing value on either side is not reported as a
            // change.
            if (vip.vip_start_date.HasValue && SIString.TryDateTime(ucVipStartDate.Text) != null)
            {
                if (((DateTime)vip.vip_start_date).Date != SIString.TryDateTime(ucVipStartDate.Text).Value.Date)
                {
                    return true;
                }
            }
            // The end date is compared unconditionally, so the end-date text must parse, because
            // .Value is taken on the parsed result.
            if (((vip.vip_end_date)).Date != SIString.TryDateTime(ucVipEndDate.Text).Value.Date)
            {
                return true;
            }
            //性别
            s_VIP_SEX = radMale.Checked ? "男" : radFemal.Checked ? "女" : "";
            if (vip.vip_sex.Trim() != s_VIP_SEX)
            {
                return true;
            }

            if (vip.vip_tax != SIString.TryDec(ucVipTax.Value))
            {
                return true;
            }
            if (vip.vip_tel.Trim() != ucVipTel.Value.Trim())
            {
                return true;
            }
            //用卡意向
            s_VIP_INTENT = radVipIntent.Checked ? "1" : radVipIntent1.Checked ? "2" : radVipIntent2.Checked ? "3" : radVipIntent3.Checked ? "4" : radVipIntent4.Checked ? "5" : "2";

            // An empty stored intent is written back into the model as "1" before being compared
            // with the radio code.
            if (vip.vip_intent == string.Empty)
            {
                vip.vip_intent = "1";
            }
            if (vip.vip_intent != s_VIP_INTENT)
            {
                return true;
            }
            //职业
            s_VIP_WORK = radWork.Checked ? "1" : radWork1.Checked ? "2" : radWork2.Checked ? "3" : radWork3.Checked ? "4" : radWork4.Checked ? "5" : radWork5.Checked ? "6" : radWork6.Checked ? "7" : radWork7.Checked ? "8" : "8";

            // An empty stored occupation becomes "8", the same as the radio chain's default, so a
            // form with no occupation button checked matches an unset value.
            if (vip.vip_work == string.Empty)
            {
                vip.vip_work = "8";
            }
            if (vip.vip_work != s_VIP_WORK)
            {
                return true;
            }
            // The stored zip code is compared without trimming, while the control value is
            // trimmed.
            if (vip.vip_zip != ucZip.Value.Trim())
            {
                return true;
            }
            if (vip.weight != SIString.TryDec(ucWeight.Value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 数据校验。浏览上一行/下一行时（isView）：没有修改直接通过，有修改时询问是否先保存。
        /// </summary>
        private bool CheckData()
        {
            // With no model or menu mode, no edit right, or no change, navigation goes ahead
            // silently. Answering Yes returns SaveData's result, and SaveData clears isView and
            // runs the full validation below.
            if (isView)
            {
                if (_model == null || _menuMode == null || !_menuMode.GrantEdit || !CheckChange(_model))
                {
                    return true;
                }
                if (MsgBox.ShowYesNo("存在修改数据,是否保存？") == DialogResult.No)
                {
                    return true;
                }
                return SaveData();
            }

            // Outside view mode, required fields are checked in order; the first failing field
            // gets a message and the focus, and the method returns false.
            if (string.IsNullOrEmpty(ucCardType.Id))
            {
                MsgBox.Show("会员卡类型不能为空，请选择！"); ucCardType.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(ucVipId.Value.Trim()))
            {
                MsgBox.Show("会员ID不能为空，请重新输入！"); ucVipId.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(ucCardNum.Value.Trim()))
            {
                MsgBox.Show("会员卡号不能为空，请重新输入！"); ucCardNum.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(ucVipName.Text.Trim()))
            {
                MsgBox.Show("会员姓名不能为空，请重新输入！"); ucVipName.Focus();
                return false;
            }
            // The two password boxes are compared after trimming, so leaving both empty passes.
            if (!ucPassword.Value.Trim().Equals(ucRePassword.Value.Trim()))
            {
                MsgBox.Show("两次输入密码不一致，请重新输入！"); ucRePassword.Focus();
                return false;
            }
            // Uniqueness of the card id and the card number is checked only for new members; an
            // update keeps its existing values without this check.
            if (_isNew)
            {
                if (_vipinfoBll.IsExistCard(ucVipId.Value.Trim()))
                {
                    MsgBox.Show("会员ID[" + ucVipId.Value.Trim() + "]已经存在，请重新输入！"); ucVipId.Focus();
                    return false;
                }
                if (_vipinfoBll.ExistCardNum(ucCardNum.Value.Trim()))
                {
                    MsgBox.Show("会员卡号[" + ucCardNum.Value.Trim() + "]已经存在，请重新输入！"); ucCardNum.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 保存会员资料及本行业版本的资料页
        /// </summary>
        private bool SaveData()
        {
            // Clearing isView makes CheckData validate instead of prompting; this matters when
            // SaveData is reached from CheckData in view mode, because otherwise it would prompt
            // again.
            isView = false;
            if (!CheckData())
            {
                return false;
            }

            SetDataToModel(_model);
            string cardId = _model.card_id.Trim();
            // The version number from GVar.SysVerNo selects the extension builder; any version
            // outside these five cases leaves expandModel null, as does SetMYYP when its tab is
            // empty.
            Sys_Version version = (Sys_Version)Convert.ToInt32(GVar.SysVerNo);
            object expandModel = null;
            switch (version)
            {
                case Sys_Version.SheHuaQiYongBan:
                    expandModel = SetHZYP(cardId);
                    break;
                case Sys_Version.MeiFaYongBan:
                    expandModel = SetMYYP(cardId);
                    break;
                case Sys_Version.MenZhenYongBan:
                    expandModel = SetSPWJ(cardId);
                    break;
                case Sys_Version.BanJieShangPinYongBan:
                    expandModel = SetBJSP(cardId);
                    break;
                case Sys_Version.NvZhuangYongBan:
                    expandModel = SetNZYP(cardId);
                    break;
            }

            // _isNew chooses Insert or Update; on failure _isNew keeps its value, so a retry
            // attempts the same operation again.
            bool ok = _isNew ? _vipinfoBll.Insert(_model, expandModel, version) : _vipinfoBll.Update(_model, expandModel, version);
            if (!ok)
            {
                MsgBox.Show("保存失败！");
                return false;
            }
            MsgBox.Show("保存成功！");
            // After a successful save the form switches to edit mode: later saves update the
            // record, _cardId remembers the card, and the id and tax boxes become read-only.
            _isNew = false;
            _cardId = cardId;
            UpdateData = true;
            ucVipId.txtEnabled = false;
            ucVipTax.txtEnabled = false;
            return true;
        }

        /// <summary>
        /// 有无皮肤问题：只有“有”时才可录入日期、原因、症状和就医
        /// </summary>
        private void rdo_Click(object sender, EventArgs e)
        {
            // Disabling the controls does not clear them, and SetHZYP still stores their values
            // when the no option is chosen.
            dtpTime.Enabled = this.rdoHavHZYP.Checked;
            this.txtCause.Enabled = this.rdoHavHZYP.Checked;
            plSymptom.Enabled = this.rdoHavHZYP.Checked;
            this.plHospital.Enabled = this.rdoHavHZYP.Checked;
        }

        /// <summary>
        /// 宝宝生日选定后显示日期（未选时为空白）
        /// </summary>
        private void dtpBabyBirthday_CloseUp(object sender, EventArgs e)
        {
            // Only the display format changes here; the picker's value is not touched.
            dtpBabyBirthday.CustomFormat = "yyyy-MM-dd";
        }

        /// <summary>
        /// 预产期选定后显示日期（未选时为空白）
        /// </summary>
        private void dtpYc_date_CloseUp(object sender, EventArgs e)
        {
            dtpYc_date.CustomFormat = "yyyy-MM-dd";
        }

        /// <summary>
        /// 宝宝姓名简称
        /// </summary>
        private void txtName_Leave(object sender, EventArgs e)
        {
            // The initials are regenerated each time the name box loses focus, which replaces any
            // manual edit made to txtZJM.
            txtZJM.Text = SIPinYinHelper.ChineseCap(txtName.Text.Trim());
        }

        /// <summary>
        /// 耕地面积、养殖数量：两位小数，空为未填
        /// </summary>
        private void txt_Leave(object sender, EventArgs e)
        {
            // This handler is shared by several boxes and ignores any sender that is not a
            // TextBox; non-empty text is normalised to two decimals, so "3.456" becomes "3.46" and
            // "7" becomes "7.00".
            TextBox txt = sender as TextBox;
            if (txt != null && txt.Text.Trim() != string.Empty)
            {
                txt.Text = SIString.TryDec(txt.Text.Trim()).ToString("0.00");
            }
        }

        /// <summary>
        /// 会员简拼
        /// </summary>
        private void ucVipName_TextChanged(object sender, EventArgs e)
        {
            // The member initials are recomputed on every change to the name, overwriting
            // txtVipRem each time.
            txtVipRem.Text = SIPinYinHelper.ChineseCap(ucVipName.Text.Trim());
        }

        /// <summary>
        /// 会员ID：去掉读卡器给的头尾字符，只允许字母和数字，新会员不得重复
        /// </summary>
        private void ucVipId_Leave(object sender, EventArgs e)
        {
            // Only new members are normalised and checked; the id of an existing member is left
            // exactly as typed.
            if (!_isNew)
            {
                return;
            }
            string cardId = _vipinfoBll.ReplaceFix(ucVipId.Value.Trim(), _dicSys);
            // An empty result leaves the box unchanged, and CheckData reports the missing id when
            // the user saves.
            if (cardId == string.Empty)
            {
                return;
            }
            // Only ASCII letters and digits are accepted, at least one character; rejected input
            // clears the box and returns the focus to it.
            if (!System.Text.RegularExpressions.Regex.IsMatch(cardId, @"^[A-Za-z0-9]+$"))
            {
                MsgBox.Show("卡ID只能由英文字母、数字组成！");
                ucVipId.Value = string.Empty;
                ucVipId.Focus();
                return;
            }
            ucVipId.Value = cardId;
            // A duplicate only triggers a warning and refocuses the box; the value stays in place,
            // and CheckData blocks the save later.
            if (_vipinfoBll.IsExistCard(cardId))
            {
                MsgBox.Show("会员ID[" + cardId + "]已经存在，请重新输入！");
                ucVipId.Focus();
            }
        }

        /// <summary>
        /// 会员卡号：去掉读卡器给的头尾字符，只允许字母和数字，新会员不得重复
        /// </summary>
        private void ucCardNum_Leave(object sender, EventArgs e)
        {
            // Unlike the id, the card number is normalised for existing members too; only the
            // duplicate check is limited to new members.
            string cardNum = _vipinfoBll.ReplaceFix(ucCardNum.Value.Trim(), _dicSys);
            if (cardNum == string.Empty)
            {
                return;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(cardNum, @"^[A-Za-z0-9]+$"))
            {
                MsgBox.Show("卡号只能由英文字母、数字组成！");
                ucCardNum.Value = string.Empty;
                ucCardNum.Focus();
                return;
            }
            ucCardNum.Value = cardNum;
            if (_isNew && _vipinfoBll.ExistCardNum(cardNum))
            {
                MsgBox.Show("会员卡号[" + cardNum + "]已经存在，请重新输入！");
                ucCardNum.Focus();
            }
        }

        /// <summary>
        /// 生日改后重算年龄
        /// </summary>
        private void ucBirthday_Validated(object sender, EventArgs e)
        {
            // Age is the difference in calendar years alone, so someone born in December is shown
            // a year older from January of the next year.
            ucAge.Value = (DateTime.Now.Year - ucBirthday.DateValue.Year).ToString();
        }

        /// <summary>
        /// 身份证号：去掉首尾空格
        /// </summary>
        private void ucSocialId_Leave(object sender, EventArgs e)
        {
            ucSocialId.Value = ucSocialId.Value.Trim();
        }

        /// <summary>
        /// 手工激活会员卡
        /// </summary>
        private void btnAlive_Click(object sender, EventArgs e)
        {
            // Activation requires the card to be saved and not yet active; the message then
            // reports whether UpdateAlive succeeded.
            string cardId = ucVipId.Value.Trim();
            if (!_vipinfoBll.IsExistCard(cardId))
            {
                MsgBox.Show("该会员卡还未保存！");
                return;
            }
            if (_vipinfoBll.IsAlive(cardId))
            {
                MsgBox.Show("该会员卡已激活！");
                return;
            }
            MsgBox.Show(_vipinfoBll.UpdateAlive(cardId) ? "激活成功！" : "激活失败！");
        }

        /// <summary>
        /// 快捷键：F2 保存，F3 激活，Esc 关闭
        /// </summary>
        private void FrmMemberInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 respects the save button's Enabled state and F3 the activate button's Visible
            // state, so the shortcuts allow only what the buttons allow; Esc goes through
            // btnClose_Click and its save prompt.
            switch (e.KeyCode)
            {
                case Keys.F2:
                    if (btnSave.Enabled)
                        btnSave_Click(null, null);
                    break;
                case Keys.F3:
                    if (btnAlive.Visible)
                        btnAlive_Click(null, null);
                    break;
                case Keys.Escape:
                    btnClose_Click(null, null);
                    break;
            }
        }
    }
}
