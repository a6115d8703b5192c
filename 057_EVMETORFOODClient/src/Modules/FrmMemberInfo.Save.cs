/*
 * Loads and saves a member record on this popup form: the base member fields, plus one extra page
 * whose kind is chosen by GVar.SysVerNo. The GetXXX methods fill an extra page from _vipinfoBll.
 * The matching SetXXX methods build that page's model back from the controls, storing each
 * checkbox group as a string of "1"/"0" characters in a fixed name order. SaveData runs CheckData,
 * copies the controls into the shared _model through SetDataToModel, picks the page builder, and
 * then inserts or updates according to _isNew. CheckChange compares _model with the controls so
 * that close, new and previous/next can offer to save first, and isView switches CheckData between
 * that prompt and full field validation. Leave and key handlers clean card IDs, derive short
 * codes, birthday and age from other fields, and map F2, F3 and Escape to buttons.
 */
using EVMETOR.FOOD.BLL;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.Properties;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Windows.Forms;
using System.IO;
using SIPinYinHelper = EVMETOR.Client.Common.ChinesePinYinHelper;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 會員信息基本信息
    /// </summary>
    public partial class FrmMemberInfo : FrmPopup
    {
        /// <summary>
        /// 取得妈妈有约的值
        /// </summary>
        private void GetMYYP(string card_id)
        {
            // The sex and brand combos are bound before the record is read, so the SelectedValue
            // assignments below have items to match; index 0 is what stays selected when no record
            // exists.
            cmbSex.DataSource = GCommonBll.GetSex();
            cmbSex.DisplayMember = "Sex_Text";
            cmbSex.ValueMember = "Sex_Value";
            cmbSex.SelectedIndex = 0;

            cmbBrand.DataSource = GCommonBll.GetBrand();
            cmbBrand.DisplayMember = "item_brandname";
            cmbBrand.ValueMember = "item_brandno";
            cmbBrand.SelectedIndex = 0;

            // A null result means there is no extra record for this card: the tab is handed to
            // InitSysVersion and the method returns, leaving the fields at their defaults.
            t_rm_vip_motherhood_identity _vip = _vipinfoBll.GetMYYP(card_id);
            if (_vip == null)
            {
                InitSysVersion(tabMYYP);
                return;
            }

            // Fields are copied as stored. A missing birthday becomes empty picker text, which
            // SetMYYP reads back as null, so the missing date survives a save.
            txtName.Text = _vip.baby_name;//寶寶姓名
            txtZJM.Text = _vip.baby_rem;//助記碼
            // baby_sex must hold digits or be null (Convert.ToInt16 maps null to 0) so it can
            // match the numeric value member bound above.
            cmbSex.SelectedValue = Convert.ToInt16(_vip.baby_sex);//寶寶性別
            //寶貝出生日期
            this.dtpBabyBirthday.Text = _vip.baby_birthday_date == null ? "" : _vip.baby_birthday_date.Value.ToString("yyyy-MM-dd");

            cmbBrand.SelectedValue = _vip.brand2;//關心的品牌
            txtBabyPro1.Text = _vip.baby_property1;//性格屬性
            txtBabyPro2.Text = _vip.baby_property2; //吸收能力
            txtBabyPro3.Text = _vip.baby_property3;//物品來源
        }

        /// <summary>
        /// 取得時尚悅己的值
        /// </summary>
        private void GetSPWJ(string card_id)
        {
            // Same pattern as GetMYYP: a null record leaves the tab to InitSysVersion and nothing
            // is filled.
            t_rm_vip_accessories_identity _vip = _vipinfoBll.GetSPYP(card_id);
            if (_vip == null)
            {
                InitSysVersion(tabSPWJ);
                return;
            }

            _vip.card_id = card_id;

            // This name list is the same one SetSPWJ passes to GetCheckValue, which writes one
            // character per name in list order, so the two lists must stay identical or the flags
            // land on the wrong boxes.
            string str = "酷|奇|炫";
            SetCheckValue(plNovely, _vip.novelty, str);//新潮性

            str = "保养|清洗";
            SetCheckValue(plServices, _vip.service, str);//服务需求

            // Only "1" checks the box; any other stored value, including null, leaves it
            // unchecked, which matches the "1"/"0" SetSPWJ writes.
            chkSpecial.Checked = _vip.is_speciality == "1";
        }

        /// <summary>
        /// 取得保健身體檢驗的值
        /// </summary>
        private void GetBJSP(string card_id)
        {
            // Null record: tab goes to InitSysVersion, fields stay empty.
            t_rm_vip_health_identity _vip = _vipinfoBll.GetBJYP(card_id);
            if (_vip == null)
            {
                InitSysVersion(tabBJSP);
                return;
            }

            _vip.card_id = card_id;

            // Must equal the list in SetBJSP, since each character of health_status belongs to the
            // name at the same position.
            string chk_name = "血脂高|高血压|低血糖|阴虚胃寒|缺维生素B";
            SetCheckValue(plHealth, _vip.health_status, chk_name);//关注健康程度

            txtNowEat1.Text = _vip.now_eat_1;// 目前所使用的保健產品品牌(第一)
            txtNowEat2.Text = _vip.now_eat_2;//目前所使用的保健產品品牌(第二)
            txtNowEat3.Text = _vip.now_eat_3;//目前所使用的保健產品品牌(第三)

            txtBeforeEat1.Text = _vip.before_eat_1;//過去所使用的保健產品品牌(第一)
            txtBeforeEat2.Text = _vip.before_eat_2;//過去所使用的保健產品品牌(第二)
            txtBeforeEat3.Text = _vip.before_eat_3;//過去所使用的保健產品品牌(第三)

            txtLikeBuy1.Text = _vip.like_buy_1;//最想购买的保健品牌（第一）
            txtLikeBuy2.Text = _vip.like_buy_2;//最想购买的保健品牌（第二）
            txtLikeBuy3.Text = _vip.like_buy_3;//最想购买的保健品牌（第三）

            txtForbit1.Text = _vip.forbid_eat_1;//不可食用的食品
            txtForbit2.Text = _vip.forbid_eat_2;//不可食用的食品
            txtForbit3.Text = _vip.forbid_eat_3;//不可食用的食品

            // Checked only for a stored "1".
            chkVipAttention.Checked = _vip.attention == "1";//是否关注对抗各种威胁
        }

        /// <summary>
        /// 取得農之有約的值
        /// </summary>
        private void GetNZYP(string card_id)
        {
            // Null record: tab goes to InitSysVersion and the text boxes keep their contents.
            t_rm_vip_agricultural_identity _vip = _vipinfoBll.GetNZYP(card_id);
            if (_vip == null)
            {
                InitSysVersion(tabNZYP);
                return;
            }

            _vip.card_id = card_id;

            // A stored zero is shown as an empty box, and SetNZYP saves an empty box as zero, so
            // blank and 0 mean the same. Other values show two decimals; for example 12.5 appears
            // as "12.50".
            txtAcreage.Text = _vip.acreage == 0 ? "" : _vip.acreage.ToString("0.00");//耕地畝數
            txtCrop1.Text = _vip.crop1;//喜歡種植的作物
            txtCrop2.Text = _vip.crop2;
            txtCrop3.Text = _vip.crop3;
            txtCrop4.Text = _vip.crop4;
            txtCrop5.Text = _vip.crop5;

            // Same zero-as-blank rule and two-decimal format as the acreage.
            txtBreading.Text = _vip.breading == 0 ? "" : _vip.breading.ToString("0.00");//飼養規模
            txtSpecies1.Text = _vip.species1;//喜歡飼養的動物
            txtSpecies2.Text = _vip.species2;
            txtSpecies3.Text = _vip.species3;
            txtSpecies4.Text = _vip.species4;
            txtSpecies5.Text = _vip.species5;
        }

        /// <summary>
        /// 保存事件
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The result is not used here; SaveData shows its own success or failure message.
            SaveData();
        }

        /// <summary>
        /// 写卡
        /// </summary>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            // Writing needs a card already stored and one the BLL still reports as writable; both
            // checks use the trimmed ID text.
            bool isExist = _vipinfoBll.IsExistCard(ucVipId.TextObj.Text.Trim());
            if (!isExist)
            {
                MsgBox.Show("请先保存后，再写卡！");
                return;
            }

            bool isCanWirte = _vipinfoBll.IsCanWirteCard(ucVipId.TextObj.Text.Trim());
            if (!isCanWirte)
            {
                MsgBox.Show("当前会员已写过卡，不能再次写卡!");
                return;
            }
            // The button stays disabled while the reader call runs and is re-enabled after it
            // returns.
            btnWrite.Enabled = false;

            decimal ResidualAmt = 0;
            // An empty or non-numeric residual amount leaves ResidualAmt at 0, because TryParse
            // sets its out value to 0 on failure.
            decimal.TryParse(ucResidualAmt.Value ?? "", out ResidualAmt);

            // Null control values are passed to the reader as empty strings.
            GReader.WriteMemeberCardId(ucVipId.Value ?? "", ResidualAmt, ucPassword.Value ?? "");

            btnWrite.Enabled = true;
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        protected override void btnClose_Click(object sender, EventArgs e)
        {
            // The save prompt only appears when a menu mode exists, it grants editing, and
            // CheckChange finds a difference; otherwise the form closes at once.
            if (_menuMode != null
                && _menuMode.GrantEdit
                && CheckChange(_model))
            {
                //修改值
                string sCaption = AppInfo.AppName + (LockInfo.IsDemo ? "[演示版]" : String.Empty);
                string msg = "存在修改数据,是否保存？";
                // OK saves before closing; Cancel closes without saving.
                if (MessageBox.Show(msg, sCaption, MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (!SaveData())
                    {
                        // When the save fails, DialogResult is reset to None and the method
                        // returns before Close, so the form stays open with the entered data.
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }
            this.Close();
        }

        /// <summary>
        /// 增加
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Only a Yes answer saves. After Yes or No the form is reset, whatever the save
            // returned.
            if (CheckChange(_model) && MsgBox.ShowYesNo("存在修改数据,是否保存？") == DialogResult.Yes)
            {
                SaveData();
            }

            NewDataInit();
            ControlInit();

            // Copying the cleared controls into _model and reading them back makes the new
            // baseline equal to what is shown, so CheckChange starts with no difference.
            SetDataToModel(_model);
            GetDataFromModel(_model);
            ucVipId.Focus();
            UpdateData = true;
        }

        /// <summary>
        /// 上拉
        /// </summary>
        private void btnPre_Click(object sender, EventArgs e)
        {
            if (SetDataEvent != null)
            {
                // isView makes CheckData only offer to save pending edits instead of validating
                // every field; the flag is cleared again below whatever the outcome.
                isView = true;
                if (CheckData())
                {
                    // The delegate returns the card ID to show (false here, true in btnNext). The
                    // form reloads that card and leaves new-record mode.
                    _cardId = SetDataEvent(false);
                    this.NormalDataInit(_cardId);
                    ControlInit();

                    GetDataFromModel(_model);
                    _isNew = false;
                }
                isView = false;
            }
        }

        /// <summary>
        /// 下拉
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (SetDataEvent != null)
            {
                isView = true;
                if (CheckData())
                {
                    // Same flow as btnPre_Click, asking the delegate with true.
                    _cardId = SetDataEvent(true);
                    this.NormalDataInit(_cardId);
                    ControlInit();

                    GetDataFromModel(_model);
                    _isNew = false;
                }
                isView = false;
            }
        }

        /// <summary>
        /// 设置化妆用品语约的值
        /// </summary>
        private object SetHZYP(string card_id)
        {
            // Builds the HZYP page model; unlike SetMYYP, it always returns an object.
            t_rm_vip_cosmetic_identity _vip = new t_rm_vip_cosmetic_identity();
            _vip.card_id = card_id;

            // is_dermatosis is encoded as "1"/"2" while is_hospital uses "1"/"0", so the two flags
            // need different tests when read back.
            _vip.is_dermatosis = rdoHavHZYP.Checked ? "1" : "2"; // 是否对化学用品过敏
            _vip.is_hospital = rdoHospital.Checked ? "1" : "0"; //是否有寻求医生治疗

            // Empty picker text stores null rather than the picker's current Value.
            _vip.dermatosis_date = string.IsNullOrEmpty(dtpTime.Text) ? null : (DateTime?)dtpTime.Value; //过敏反应时间

            _vip.dermatosis_cause = txtCause.Text;//造成过敏的化学物质
            // The order of these names fixes the position of each flag in dermatosis_symptom.
            string chkNames = "皮肤炎症|发疹|刺痛|其他";

            //造成过敏反应症状
            _vip.dermatosis_symptom = GetCheckValue(plSymptom, chkNames);

            // Ten names give a ten-character bother string; reordering them would change the
            // meaning of stored data.
            chkNames = "粉刺|油腻、粗糙|毛孔明显|干燥|松弛|邹纹|肤色晦暗|雀斑、色斑|晒黑、晒伤|脸红";
            _vip.bother = GetCheckValue(plBother, chkNames);//所关注的问题

            chkNames = "细腻|有弹性|光滑|无色斑、有透明感|易于上妆";
            _vip.attention = GetCheckValue(plAttention, chkNames);//理想肌肤

            return _vip;
        }

        /// <summary>
        /// 根据控件获取字符串类型的值
        /// </summary>
        /// <param name="plGroup">父容器</param>
        /// <param name="strCheckName">checkBox的NAME</param>
        /// <returns></returns>
        private string GetCheckValue(Panel plGroup, string strCheckName)
        {
            // The result has exactly one character per name, in list order: "1" for a checked box,
            // and "0" for an unchecked box or for a name GetControlIndex cannot find (negative
            // index). Example: "A|B|C" with B checked and no control for C gives "010". An empty
            // list still yields one character, because Split returns a single empty entry.
            string value = string.Empty;
            string[] names = strCheckName.Split('|');
            for (int i = 0; i < names.Length; i++)
            {
                int index = GetControlIndex(plGroup, names[i]);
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

            return value ;
        }

        /// <summary>
        /// 妈妈有约
        /// </summary>
        private object SetMYYP(string card_id)
        {
            // A blank baby name means there is no page to save: null is returned and SaveData
            // passes it on as the expandModel.
            if (string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                return null;
            }

            t_rm_vip_motherhood_identity _vip = new t_rm_vip_motherhood_identity();
            _vip.card_id = card_id;

            _vip.baby_name = txtName.Text; //寶寶姓名
            _vip.baby_rem = txtZJM.Text; //助記碼
            // SelectedValue comes from the value members bound in GetMYYP, Sex_Value and
            // item_brandno.
            _vip.baby_sex = cmbSex.SelectedValue.TryStr();
            // Empty picker text becomes null, mirroring how GetMYYP shows a missing birthday.
            _vip.baby_birthday_date = string.IsNullOrEmpty(dtpBabyBirthday.Text) ? null : (DateTime?)dtpBabyBirthday.Value; //寶貝出生日期
            _vip.brand2 = cmbBrand.SelectedValue.TryStr();
            _vip.baby_property1 = txtBabyPro1.Text; //性格屬性
            _vip.baby_property2 = txtBabyPro2.Text; //吸收能力
            _vip.baby_property3 = txtBabyPro3.Text; //物品來源

            return _vip;
        }

        /// <summary>
        /// 设置时尚悦己的值
        /// </summary>
        private object SetSPWJ(string card_id)
        {
            // Builds the SPWJ page model from two checkbox groups and one flag.
            t_rm_vip_accessories_identity _vip = new t_rm_vip_accessories_identity();
            _vip.card_id = card_id;

            // Same name lists as GetSPWJ; positions in the flag strings follow this order.
            string chkNames = "酷|奇|炫";
            _vip.novelty = GetCheckValue(plNovely, chkNames); //新潮
            chkNames = "保养|清洗";
            _vip.service = GetCheckValue(plServices, chkNames); //服务需求
            _vip.is_speciality = chkSpecial.Checked ? "1" : "0"; //特殊需求

            return _vip;
        }

        /// <summary>
        /// 健康身体检验（绿色健康身体检验）
        /// </summary>
        private object SetBJSP(string card_id)
        {
            // Builds the BJSP page model; health_status follows the name order below.
            t_rm_vip_health_identity _vip = new t_rm_vip_health_identity();
            _vip.card_id = card_id;

            string chkNames = "血脂高|高血压|低血糖|阴虚胃寒|缺维生素B";
            _vip.health_status = GetCheckValue(plHealth, chkNames); //关注健康程度

            _vip.now_eat_1 = txtNowEat1.Text; //目前所使用的保健產品品牌(第一)
            _vip.now_eat_2 = txtNowEat2.Text; //目前所使用的保健產品品牌(第二)
            _vip.now_eat_3 = txtNowEat3.Text; //目前所使用的保健產品品牌(第三)

            _vip.before_eat_1 = txtBeforeEat1.Text;
            _vip.before_eat_2 = txtBeforeEat2.Text;
            _vip.before_eat_3 = txtBeforeEat3.Text;

            _vip.like_buy_1 = txtLikeBuy1.Text;//最想购买的保健品牌（第一）
            _vip.like_buy_2 = txtLikeBuy2.Text;//最想购买的保健品牌（第二）
            _vip.like_buy_3 = txtLikeBuy3.Text;//最想购买的保健品牌（第三）

            _vip.forbid_eat_1 = txtForbit1.Text;//不可食用的食品
            _vip.forbid_eat_2 = txtForbit2.Text;
            _vip.forbid_eat_3 = txtForbit3.Text;

            // Stored as "1"/"0"; GetBJSP checks the box only for "1".
            _vip.attention = chkVipAttention.Checked ? "1" : "0"; //是否关注对抗各种威胁

            return _vip;
        }

        /// <summary>
        /// 设置农之有约的值
        /// </summary>
        private object SetNZYP(string card_id)
        {
            // Empty text stores 0; non-empty text goes through SIString.TryDec. GetNZYP shows 0 as
            // blank again.
            return new t_rm_vip_agricultural_identity
            {
                card_id = card_id,

                acreage = string.IsNullOrEmpty(txtAcreage.Text) ? 0 : SIString.TryDec(txtAcreage.Text),
                crop1 = txtCrop1.Text,
                crop2 = txtCrop2.Text,
                crop3 = txtCrop3.Text,
                crop4 = txtCrop4.Text,
                crop5 = txtCrop5.Text,
                breading = string.IsNullOrEmpty(txtBreading.Text) ? 0 : SIString.TryDec(txtBreading.Text),
                species1 = txtSpecies1.Text,
                species2 = txtSpecies2.Text,
                species3 = txtSpecies3.Text,
                species4 = txtSpecies4.Text,
                species5 = txtSpecies5.Text,
            };
        }

        /// <summary>
        /// 设置基本信息的值
        /// </summary>
        private void SetDataToModel(t_rm_vip_info vip)
        {
            // Copies every base field from the controls into vip. SaveData calls it right before
            // building the page model, and btnNew uses it to reset the baseline.
            vip.card_type = ucCardType.Id;
            vip.card_id = ucVipId.Value;
            vip.card_no = ucCardNum.Value;
            vip.father_card = ucParentCardId.Value;

            vip.card_status = ucCardStatus.Id;
            // A blank name, source card or password is stored as null, not as an empty string;
            // CheckChange's password test relies on that null.
            vip.vip_name = ucVipName.Text.Trim() == "" ? null : ucVipName.Text.Trim();
            vip.source_card_id = ucSourceCardID.Value == "" ? null : ucSourceCardID.Value;
            vip.pass = ucPassword.Value.Trim() == "" ? null : ucPassword.Value.Trim();
            vip.vip_start_date = ucVipStartDate.Text.TryDateTime();
            vip.vip_end_date = ucVipEndDate.Text.TryDateTime();
            vip.sav_start_date = dtpSavStartDate.Text.TryDateTime();
            vip.sav_end_date = dtpSavEndDate.Text.TryDateTime();
            vip.ralvibex_num = ucRalvibexNum.Value.TryDec();
            vip.dec_num = ucDecNum.Value.TryDec();
            // An empty tax box is first set to "0.00" in the control itself, then parsed.
            if (string.IsNullOrEmpty(ucVipTax.Value.Trim()))
            {
                ucVipTax.Value = "0.00";
            }

            vip.vip_tax = ucVipTax.Value.Trim().TryDec();
            vip.oper_id = ucOperID.Id;
            vip.oper_date = ucCreateDate.Text.TryDateTime();
            // oper_id_gi is taken from GOper.OperId, while oper_id comes from the form's operator
            // box.
            vip.oper_id_gi = GOper.OperId;
            vip.oper_date_gi = ucCreateDate.Text.TryDateTime();
            // modify_date is set to the current time on every call, including the baseline reset
            // in btnNew.
            vip.modify_date = DateTime.Now;
            _model.use_num = ucUseLimitNum.Value.TryInt();

            vip.bth_flag = ucBthFlag.Text.TryStr();//阴阳历标志
            // The nested conditionals below take the first checked radio in each group. With none
            // checked, credentials fall back to "1", work to "8" and intent to "2".
            _model.card_no = ucCardNum.Value;

            //私隐辨識字
            vip.vip_credentials = radIdentity.Checked ? "1" : (radIdentity1.Checked ? "2" :
                (radIdentity2.Checked ? "3" :
                (radIdentity3.Checked ? "4" :
                (radIdentity4.Checked ? "5" :
                (radIdentity5.Checked ? "6" : "1")))));

            //私隐裡的工作狀態
            vip.vip_work = radWork.Checked ? "1" : (radWork1.Checked ? "2" :
                (radWork2.Checked ? "3" :
                (radWork3.Checked ? "4" :
                (radWork4.Checked ? "5" :
                (radWork5.Checked ? "6" :
                (radWork6.Checked ? "7" :
                (radWork7.Checked ? "8" :
                "8")))))));

            //私隐裡的会员意图
            vip.vip_intent = radVipIntent.Checked ? "1" : (radVipIntent1.Checked ? "2" :
                (radVipIntent2.Checked ? "3" :
                (radVipIntent3.Checked ? "4" :
                (radVipIntent4.Checked ? "5" :
                "2"))));

            vip.vip_rem = txtVipRem.Text.Trim();
            vip.degree = ucDegree.Value.Trim();
            vip.vip_zip = ucZip.Value.Trim();
            vip.social_id = ucSocialId.Value.Trim();
            // Sex is an empty string when neither radio is checked.
            vip.vip_sex = radMale.Checked ? "男" : (radFemal.Checked ? "女" : "");
            vip.marriage = (ucMarriage.SelectedIndex.ToString()).Trim() != "" ? ucMarriage.Text.Trim() : "未婚";

            vip.nation = (cmbNation.SelectedIndex.ToString()).Trim() != "" ? cmbNation.Text.Trim() : "汉";

            vip.birthday = ucBirthday.DateValue;
            vip.live_place = ucLivePlace.Value.Trim();
            vip.vip_add = txtCompany.Text.Trim(); //公司地址
            vip.homeplace = ucHomePlace.Value.Trim();
            vip.reg_place = txtRegPlace.Text.Trim();
            vip.weight = ucWeight.Value.Trim().TryDec();
            vip.height = ucHeight.Value.TryDec();

            vip.salary_level = ucSalaryLevel.Value;
            vip.blood_type = ucBloodType.Text.Trim();
            vip.vip_email = ucVipEmail.Value.Trim();
            vip.favor = ucFavor.Value.Trim();

            vip.vip_tel = ucVipTel.Value.Trim();
            vip.mobile = ucMobile.Value.Trim();
            vip.memo = ucMemo.Text.Trim();
            // branch_no comes from GVar.BranchNo, not from any control on the form.
            vip.branch_no = GVar.BranchNo;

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

            // Special dates take each picker's Value directly, with no empty-text check.
            vip.vip_spec_date1 = dtSpeTime1.Value;
            vip.vip_spec_date2 = dtSpeTime2.Value;
            vip.vip_spec_date3 = dtSpeTime3.Value;
        }

        /// <summary>
        /// 加载圖片
        /// </summary>
        private byte[] GetImage(string imagpath)
        {
            // FileMode.Open throws if the file is missing. The file is read into a buffer of its
            // full length and returned as a byte array through MemoryStream.ToArray.
            using (FileStream f = new FileStream(imagpath, FileMode.Open))
            {
                byte[] buffer = new byte[f.Length];
                f.Read(buffer, 0, buffer.Length);

                MemoryStream ms = new MemoryStream(buffer);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 表单被修改时,弹出修改询问
        /// </summary>
        /// <returns>true被修改,false没有被修改</returns>
        private bool CheckChange(t_rm_vip_info vip)
        {
            // Fields are compared in turn and the first difference returns true; false is returned
            // only when every tested field matches.
            if (vip.birthday != ucBirthday.DateValue)//生日
            {
                return true;
            }
            if (vip.blood_type.TryStr() != ucBloodType.Text.TryStr())//血型
            {
                return true;
            }
            // An empty or "0" bth_flag is rewritten on the model to a fixed text before comparing,
            // so this check also changes _model.
            if (vip.bth_flag.TryStr().Equals(string.Empty) || vip.bth_flag.TryStr() == "0")
            {
                vip.bth_flag = "公历";
            }
            if (vip.bth_flag.TryStr() != ucBthFlag.Text.TryStr())//阴阳历标志
            {
                return true;
            }
            if (vip.card_id.Trim() != ucVipId.Value.Trim())//卡号
            {
                return true;
            }
            if (vip.card_no.Trim() != ucCardNum.Value.Trim())//磁卡卡号
            {
                return true;
            }
            if (vip.card_type.Trim() != ucCardType.Id.Trim())//卡类型
            {
                return true;
            }
            if (vip.degree.Trim() != ucDegree.Value)//学历
            {
                return true;
            }
            if (vip.father_card.Trim() != ucParentCardId.Value)//父卡
            {
                return true;
            }
            if (vip.favor.Trim() != ucFavor.Value)//爱好
            {
                return true;
            }
            if (vip.height.TryDec() != ucHeight.Value.TryDec())//身高
            {
                return true;
            }
            if (vip.homeplace.Trim() != ucHomePlace.Value)//籍贯
            {
                return true;
            }
            if (vip.live_place.Trim() != ucLivePlace.Value.Trim())//现住址
            {
                return true;
            }
            // Marriage and nation are derived with the same expressions SetDataToModel uses, so
            // both sides are computed alike.
            string marr = (ucMarriage.SelectedIndex.ToString()).Trim() != "" ? ucMarriage.Text.Trim() : "未婚";
            if (vip.marriage.Trim() != marr)//婚否
            {
                return true;
            }
            if (vip.memo.Trim() != ucMemo.Text.Trim())//备注
            {
                return true;
            }
            if (vip.mobile.Trim() != ucMobile.Value)
            {
                return true;
            }
            string nati = (cmbNation.SelectedIndex.ToString()).Trim() != "" ? cmbNation.Text.Trim() : "汉";
            if (vip.nation.Trim() != nati)//民族
            {
                return true;
            }
            // A stored password is compared with the box. A null stored password counts as a
            // change only when the box is not blank, matching the null SetDataToModel writes for a
            // blank box.
            if (vip.pass != null && vip.pass.Trim() != ucPassword.Value)//密碼
            {
                return true;
            }
            if (vip.pass == null && !ucPassword.Value.Trim().Equals(""))
            {
                return true;
            }

            if (vip.reg_place.Trim() != txtRegPlace.Text.Trim())
            {
                return true;
            }
            if (vip.salary_level.Trim() != ucSalaryLevel.Value)//收入标准
            {
                return true;
            }
            // Saving start and end dates are compared by day only, so time-of-day differences do
            // not count.
            if (vip.sav_start_date.Value.Date != dtpSavStartDate.Value.Date)//储值开始时间
            {
                return true;
            }
            if (vip.sav_end_date.Value.ToShortDateString() != dtpSavEndDate.Value.ToShortDateString())//储值结束时间
            {
                return true;
            }
            if (vip.social_id.Trim() != ucSocialId.Value.Trim())//身份证号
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
            string ident = radIdentity.Checked ? "1" : (radIdentity1.Checked ? "2" :
                (radIdentity2.Checked ? "3" :
                (radIdentity3.Checked ? "4" :
                (radIdentity4.Checked ? "5" :
                (radIdentity5.Checked ? "6" :
                "1")))));
            // Empty stored credentials are defaulted to "1" on the model first, the same fallback
            // SetDataToModel uses.
            if (vip.vip_credentials == string.Empty)
            {
                vip.vip_credentials = "1";
            }
            if (vip.vip_credentials != ident)
            {
                return true;
            }
            if (vip.vip_name.TryStr() != ucVipName.Text.Trim())//会员名称
            {
                return true;
            }

            // The start date counts only when both sides have a date; the end date below also
            // counts when just one side is empty.
            if (vip.vip_start_date != null && ucVipStartDate.Text.TryDateTime() != null
                && vip.vip_start_date.Value.Date != ucVipStartDate.Text.TryDateTime().Value.Date)//有效开始时间
            {
                return true;
            }

            if ((vip.vip_end_date == null) != (ucVipEndDate.Text.TryDateTime() == null)
                || (vip.vip_end_date != null && vip.vip_end_date.Value.Date != ucVipEndDate.Text.TryDateTime().Value.Date))//有效结束时间
            {
                return true;
            }
            string sex = radMale.Checked ? "男" : radFemal.Checked ? "女" : "";
            if (vip.vip_sex.Trim() != sex)//性别
            {
                return true;
            }
            // The tax is compared as a decimal, so formatting differences in the box do not count.
            if (vip.vip_tax != ucVipTax.Value.TryDec())//消费级别:VIP折扣金额
            {
                return true;
            }
            if (vip.vip_tel.Trim() != ucVipTel.Value.Trim())//会员电话
            {
                return true;
            }
            string IntentIn = radVipIntent.Checked ? "1" : radVipIntent1.Checked ? "2" :
                (radVipIntent2.Checked ? "3" :
                (radVipIntent3.Checked ? "4" :
                (radVipIntent4.Checked ? "5" :
                "2")));

            // An empty stored intent is defaulted on the model to "1" before comparing.
            if (vip.vip_intent == string.Empty)
            {
                vip.vip_intent = "1";
            }

            if (vip.vip_intent != IntentIn)
            {
                return true;
            }

            string workIn = radWork.Checked ? "1" : (radWork1.Checked ? "2" :
                (radWork2.Checked ? "3" :
                (radWork3.Checked ? "4" :
                (radWork4.Checked ? "5" :
                (radWork5.Checked ? "6" :
                (radWork6.Checked ? "7" :
                (radWork7.Checked ? "8" :
                "8")))))));
            // An empty stored work value is defaulted on the model to "8", the same fallback
            // SetDataToModel uses.
            if (vip.vip_work == string.Empty)
            {
                vip.vip_work = "8";
            }

            if (vip.vip_work != workIn)
            {
                return true;
            }

            if (vip.vip_zip != ucZip.Value.Trim())
            {
                return true;
            }

            if (vip.weight != ucWeight.Value.TryDec())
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
            // In view mode it returns true when there is nothing to save or the user answers No.
            // On Yes it returns SaveData's result; SaveData clears isView, so this method then
            // runs again in full validation mode.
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

            // Full mode requires card type, ID, card number and name, and both password boxes must
            // match. Each failure shows a message, focuses the field and returns false.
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
            if (!ucPassword.Value.Trim().Equals(ucRePassword.Value.Trim()))
            {
                MsgBox.Show("两次输入密码不一致，请重新输入！"); ucRePassword.Focus();
                return false;
            }
            // Uniqueness of the ID and card number is only checked for new records.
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
            // isView is cleared first so CheckData validates the fields instead of offering to
            // save, which would call back into SaveData.
            isView = false;
            if (!CheckData())
            {
                return false;
            }

            SetDataToModel(_model);
            string cardId = _model.card_id.Trim();
            // GVar.SysVerNo is converted to an int and cast to Sys_Version. A value matching no
            // case leaves expandModel null, as does SetMYYP with a blank baby name.
            Sys_Version version = (Sys_Version)Convert.ToInt32(GVar.SysVerNo);
            object expandModel = null;
            switch (version)
            {
                case Sys_Version.HZYP:
                    expandModel = SetHZYP(cardId);
                    break;
                case Sys_Version.MYYP:
                    expandModel = SetMYYP(cardId);
                    break;
                case Sys_Version.SPWJ:
                    expandModel = SetSPWJ(cardId);
                    break;
                case Sys_Version.BJSP:
                    expandModel = SetBJSP(cardId);
                    break;
                case Sys_Version.NZYP:
                    expandModel = SetNZYP(cardId);
                    break;
            }

            // _isNew chooses Insert or Update; both receive the base model, the page model and the
            // version.
            bool ok = _isNew ? _vipinfoBll.Insert(_model, expandModel, version) : _vipinfoBll.Update(_model, expandModel, version);
            if (!ok)
            {
                MsgBox.Show("保存失败！");
                return false;
            }
            MsgBox.Show("保存成功！");
            // After a successful save the record counts as existing, so later saves update it; the
            // ID and tax boxes then have txtEnabled turned off.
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
            // The date picker, cause box, symptom panel and hospital panel follow rdoHavHZYP on
            // each click.
            dtpTime.Enabled = this.rdoHavHZYP.Checked;
            this.txtCause.Enabled = this.rdoHavHZYP.Checked;
            plSymptom.Enabled = this.rdoHavHZYP.Checked;
            this.plHospital.Enabled = this.rdoHavHZYP.Checked;
        }

        /// <summary>
        /// 宝宝姓名简称
        /// </summary>
        private void txtName_Leave(object sender, EventArgs e)
        {
            // Overwrites the short code, including one loaded by GetMYYP, with ChineseCap of the
            // trimmed name every time the box is left.
            txtZJM.Text = SIPinYinHelper.ChineseCap(txtName.Text.Trim());
        }

        /// <summary>
        /// 耕地面积、养殖数量：两位小数，空为未填
        /// </summary>
        private void txt_Leave(object sender, EventArgs e)
        {
            // Shared by several boxes. A sender that is not a TextBox, or blank text, is left
            // alone; otherwise the text is reformatted, so "7" becomes "7.00".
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
            // Runs on every change, so txtVipRem always follows the name and a hand-typed value is
            // replaced on the next edit of the name.
            txtVipRem.Text = SIPinYinHelper.ChineseCap(ucVipName.Text.Trim());
        }

        /// <summary>
        /// 会员ID：去掉读卡器给的头尾字符，只允许字母和数字，新会员不得重复
        /// </summary>
        private void ucVipId_Leave(object sender, EventArgs e)
        {
            // Only new members have their ID cleaned and checked here.
            if (!_isNew)
            {
                return;
            }
            // ReplaceFix cleans the raw text using _dicSys; an empty result stops all further
            // checks.
            string cardId = _vipinfoBll.ReplaceFix(ucVipId.Value.Trim(), _dicSys);
            if (cardId == string.Empty)
            {
                return;
            }
            // Only ASCII letters and digits pass; on failure the box is cleared and refocused.
            if (!System.Text.RegularExpressions.Regex.IsMatch(cardId, @"^[A-Za-z0-9]+$"))
            {
                MsgBox.Show("卡ID只能由英文字母、数字组成！");
                ucVipId.Value = string.Empty;
                ucVipId.Focus();
                return;
            }
            // The cleaned ID is written back before the duplicate check. A duplicate only warns
            // and refocuses; CheckData blocks the save later.
            ucVipId.Value = cardId;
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
            // Unlike ucVipId_Leave, this cleaning runs for existing members too; only the
            // duplicate check needs _isNew.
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
            // Age is the difference of calendar years only; month and day are not considered.
            ucAge.Value = (DateTime.Now.Year - ucBirthday.DateValue.Year).ToString();
        }

        /// <summary>
        /// 身份证号离开：18 位或 15 位号码带出生日
        /// </summary>
        private void ucSocialId_LostFocus(object sender, EventArgs e)
        {
            // An 18-character ID gives the 8 characters from index 6. A 15-character ID gives the
            // 6 characters from index 6 with "19" in front. Any other length gives empty text,
            // which fails to parse.
            string id = ucSocialId.Value.Trim();
            string birth = id.Length == 18 ? id.Substring(6, 8) : id.Length == 15 ? "19" + id.Substring(6, 6) : string.Empty;
            DateTime date;
            // ParseExact with yyyyMMdd rejects text that is not a real date; only then are the
            // birthday and age updated.
            if (DateTime.TryParseExact(birth, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out date))
            {
                ucBirthday.DateValue = date;
                ucBirthday_Validated(null, null);
            }
        }

        /// <summary>
        /// 手工激活会员卡
        /// </summary>
        private void btnAlive_Click(object sender, EventArgs e)
        {
            // Stops when the card is not stored or is already active; otherwise UpdateAlive's
            // result chooses the message.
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
        /// 新会员：窗体激活时光标在会员ID（同“增加”之后）
        /// </summary>
        private void FrmMemberInfo_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so a new record keeps returning focus to the ID box.
            if (_isNew)
            {
                ucVipId.Focus();
            }
        }

        /// <summary>
        /// 快捷键：F2 保存，F3 激活，Esc 关闭
        /// </summary>
        private void FrmMemberInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcuts follow the buttons' state: F2 needs Save enabled and F3 needs Activate
            // visible. Escape always goes through btnClose_Click and its save prompt.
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
