/*
 * Runs a member lookup screen. The constructor loads the attribute and special-date parameters
 * into _htSysVar and reads the version value. Load then removes tab pages based on the server
 * connection, the version and whether any attribute parameter is set, and clears the display. A
 * query starts from Enter, F1 or the read-IC button; btnQurey_Click turns the typed text into a
 * card_id, either directly, by a single match or by picking from a list dialog, then loads the
 * record. RefreshVipInfo then fills or clears every tab from that record.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using System.Collections;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;
using System.IO.Ports;

using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.ExControls;


namespace EVMETOR.Renbenor.Client.POS.Vip
{
    public partial class FrmQueryVip : FrmChild
    {
        /// <summary>
        /// 会员业务
        /// </summary>
        private VipBll _vipBll = new VipBll();
        /// <summary>
        /// Holds the version code as text; Load and RefreshVipInfo parse it with Convert.ToInt32
        /// and cast it to Sys_Version, so it must stay numeric. It stays "0" when the version
        /// parameter comes back empty.
        /// </summary>
        private string ProcodeType = "0";

        /// <summary>
        /// 查询会员返回信息
        /// </summary>
        public t_rm_vip_info _vipInfo = new t_rm_vip_info();
        /// <summary>
        /// 系统参数项
        /// </summary>
        private string versionTemp = new SystemParmBll().GetParamValue("sys_version_no", "000");
        /// <summary>
        /// Keyed by parameter name. A value of "0" means the parameter is unset: Load counts the
        /// non-"0" values, and RefreshVipInfo uses the text after the first "/" of each set value
        /// as a label caption.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();

        public FrmQueryVip()
        {
            // Must run first, because the controls used below are created here.
            InitializeComponent();
            //加载软键盘
            NumKey.ControlFocus = txtQuery;
            //参数项
            _htSysVar.Add("vip_pro_code1", "0");
            _htSysVar.Add("vip_pro_code2", "0");
            _htSysVar.Add("vip_pro_code3", "0");
            _htSysVar.Add("vip_pro_code4", "0");
            _htSysVar.Add("vip_pro_code5", "0");
            _htSysVar.Add("vip_pro_code6", "0");
            _htSysVar.Add("vip_pro_code7", "0");
            _htSysVar.Add("vip_pro_code8", "0");
            _htSysVar.Add("vip_pro_code9", "0");
            _htSysVar.Add("vip_pro_code10", "0");
            _htSysVar.Add("vip_spec_date1", "0");
            _htSysVar.Add("vip_spec_date2", "0");
            _htSysVar.Add("vip_spec_date3", "0");
            // Passes the pre-seeded table so the lookup works on exactly these thirteen names.
            GCommonBll.GetSysParm("000", _htSysVar);
            // An empty version value keeps the "0" default so the later Convert.ToInt32 still gets
            // a number.
            if (versionTemp != "")
            {
                ProcodeType = versionTemp;
            }
            // The read-IC button is usable only when GReader.VipSavCardType is 1; otherwise a
            // query must come from typed input or Enter.
            btnGetIC.Enabled = GReader.VipSavCardType == 1;
        }

        private void FrmQueryVip_Load(object sender, EventArgs e)
        {
            #region 窗体初始化
            // Offline, only the base info tab survives. Online, the industry-characteristics tab
            // is kept only for the EDU version.
            if (GConn.IsConnectServer)
            {
                //获得当前的会员系统规格
                Sys_Version nProcodeType = (Sys_Version)Convert.ToInt32(ProcodeType);
                //如果系统不是教育版
                if (nProcodeType != Sys_Version.EDU)
                {
                    tabControlEx1.TabPages.Remove(tabCharacteristics);
                }
            }
            else
            {
                tabControlEx1.TabPages.Remove(tabVipInfo);
                tabControlEx1.TabPages.Remove(tabCharacteristics);
                tabControlEx1.TabPages.Remove(tabProperty);
            }
            //如果系统参数都为0
            int x = 0;
            // Counts the parameters that were set. When all thirteen are still "0", the attribute
            // tab is removed because it would only show unset captions.
            foreach (DictionaryEntry entry in _htSysVar)
            {
                if (entry.Value.ToString() != "0")
                {
                    x++;
                }
            }
            if (x == 0)
            {
                tabControlEx1.TabPages.Remove(tabProperty);
            }
            // Masks the query box when member numbers are configured to be hidden, matching the
            // "******" shown for lbCardNo in RefreshVipInfo.
            txtQuery.UseSystemPasswordChar = GVip.IsVipNoInvisible;
            // Renders _vipInfo; a record without a card_id takes the clearing branch, so the form
            // opens with empty labels and zero amounts.
            RefreshVipInfo(_vipInfo);
            // The stored-value balance stays hidden until a queried card has saving_flag "1".
            VisibleRemainAmt(false);

            //查询框初始化
            txtQuery.Text = string.Empty;
            txtQuery.Focus();
            //键盘刷卡并且会员卡为IC卡时禁止手动输入
            if (GVip.IsVipKeyInput && GVip.VipCardType == 1)
            {
                // With keyboard-wedge input and IC cards, typing is blocked so the card ID can
                // only arrive through the F1 reader path, which sets Text in code.
                txtQuery.ReadOnly = true;
            }
            #endregion
        }

        private void FrmQueryVip_KeyDown(object sender, KeyEventArgs e)
        {
            // The box is cleared before reading, so a failed or empty read leaves nothing behind.
            // The query runs only when GetCardID returns non-blank text.
            if (e.KeyCode == Keys.F1)
            {
                txtQuery.Text = string.Empty;
                if (GVip.VipCardType == 1)
                {
                    txtQuery.Text = GFunc.GetCardID();
                    if (txtQuery.Text.Trim().Length > 0)
                    {
                        btnQurey_Click(null, null);
                    }
                }
                else
                {
                    MsgBox.Show("会员卡类型必须为IC卡才可使用读卡器！");
                }
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Passes null sender and args; btnQurey_Click reads neither, so the key and the
                // button behave the same.
                btnQurey_Click(null, null);
            }
            else if (e.KeyData == Keys.Escape)
            {
                // Compares KeyData, which includes modifier keys, so only a bare Escape closes the
                // form, while F1 and Enter match through KeyCode even with modifiers held.
                this.Close();
            }
        }

        /// <summary>
        /// 查询会员
        /// </summary>
        private void btnQurey_Click(object sender, EventArgs e)
        {
            // Checks the database connection before any lookup below touches it.
            GConn.CheckDbConnect();
            // Clears the display first, so every early return below leaves no previous member's
            // data on screen.
            RefreshVipInfo(null);
            string cardNo = txtQuery.Text.Trim();
            // The trimmed text is passed through ReplaceFix, and the result is the key used for
            // every lookup below.
            cardNo = GFunc.ReplaceFix(cardNo);
            // Resolution order: first an exact card match. Failing that, a match by other fields,
            // such as name initials. If neither matches, the query is rejected.
            if (!_vipBll.VipExist(cardNo))
            {
                //以姓名首字母查询
                if (_vipBll.VipOtherExist(cardNo))
                {
                    DataTable dt = _vipBll.GetVipListByOther(cardNo);
                    // Exactly one matching row is taken at once, and its card_id is written back
                    // into the box so the operator sees which card was resolved.
                    if (dt != null && dt.Rows.Count == 1)
                    {
                        cardNo = SIString.TryStr(dt.Rows[0]["card_id"]).Trim();
                        txtQuery.Text = cardNo;
                    }
                    else
                    {
                        // A null table or any row count other than one opens the picker. Closing
                        // it without a selection returns with the display already cleared.
                        using (FrmVipList frm = new FrmVipList(cardNo))
                        {
                            frm.ShowDialog();
                            if (frm.SelectRow == null) return;
                            cardNo = SIString.TryStr(frm.SelectRow.Cells["card_id"].Value).Trim();
                            txtQuery.Text = cardNo;
                        }
                    }
                }
                else
                {
                    MsgBox.Show("未输入有效会员卡号！");
                    return;
                }
            }

            // cardNo is now a resolved card_id. GetVipInfo can still return null, which is
            // reported with the same message as an unknown number.
            t_rm_vip_info vipInfo = _vipBll.GetVipInfo(cardNo);
            if (ReferenceEquals(vipInfo, null))
            {
                MsgBox.Show("未输入有效会员卡号！");
                return;
            }

            //验证是否过期
            DateTime endDate = vipInfo.vip_end_date;
            // Both dates are reduced to "yyyy-MM-dd" before comparing, which drops the time of
            // day. An end date of today at 00:00 compared with now at 15:30 gives two equal
            // midnights, so that card is not yet expired.
            var value = SIString.TryDateTime(endDate.ToString("yyyy-MM-dd"));
            DateTime now = DateTime.Now;
            var nowDate = SIString.TryDateTime(now.ToString("yyyy-MM-dd"));
            // Expiry only raises a warning; the record is still shown below.
            if (value < nowDate)
                MsgBox.Show("当前会员卡已过期！");

            // The balance label and amount appear only when saving_flag is exactly "1".
            VisibleRemainAmt(vipInfo.saving_flag == "1");
            RefreshVipInfo(vipInfo);
        }

        /// <summary>
        /// 刷新会员信息
        /// </summary>
        private void RefreshVipInfo(t_rm_vip_info vipInfo)
        {
            // A null record or a record with no card_id clears the base info labels and the
            // detail, health and attribute fields.
            if (vipInfo == null || vipInfo.card_id == null)
            {
                lbCardID.Text = string.Empty;
                lbVipType.Text = string.Empty;
                lbVipStatus.Text = string.Empty;
                lbVipName.Text = string.Empty;
                lbMemo.Text = string.Empty;
                lbCardNo.Text = string.Empty;
                lbEndDate.Text = string.Empty;
                lbTel.Text = string.Empty;
                lbMobile.Text = string.Empty;
                lbRalvibexNum.Text = "0.00";
                lbDecNum.Text = "0.00";
                lbRemainRalvibex.Text = "0.00";
                lbRemainAmt.Text = "0.00";
                radIdentity.Checked = true;
                radWork7.Checked = true;
                radVipIntent.Checked = true;
                lbDegree.Text = string.Empty;
                lbZip.Text = string.Empty;
                lbMarriage.Text = string.Empty;
                lbSocialId.Text = string.Empty;
                lbNation.Text = string.Empty;
                lbLivePlace.Text = string.Empty;
                lbCompany.Text = string.Empty;
                lbHomePlace.Text = string.Empty;
                lbRegPlace.Text = string.Empty;
                lbSalaryLevel.Text = string.Empty;
                lbWeight.Text = string.Empty;
                lbHeight.Text = string.Empty;
                lbBloodType.Text = string.Empty;
                lbFavor.Text = string.Empty;
                foreach (Control ctl in plHealth.Controls)
                {
                    var chkHealth = ctl as CheckBox;
                    if (chkHealth != null) chkHealth.Checked = false;
                }
                txtNowEat1.Text = "";
                txtNowEat2.Text = "";
                txtNowEat3.Text = "";
                txtBeforeEat1.Text = "";
                txtBeforeEat2.Text = "";
                txtBeforeEat3.Text = "";
                txtLikeBuy1.Text = "";
                txtLikeBuy2.Text = "";
                txtLikeBuy3.Text = "";
                txtForbit1.Text = "";
                txtForbit2.Text = "";
                txtForbit3.Text = "";
                chkVipAttention.Checked = false;
                txtProperty1.Text = string.Empty;
                txtProperty2.Text = string.Empty;
                txtProperty3.Text = string.Empty;
                txtProperty4.Text = string.Empty;
                txtProperty5.Text = string.Empty;
                txtProperty6.Text = string.Empty;
                txtProperty7.Text = string.Empty;
                txtProperty8.Text = string.Empty;
                txtProperty9.Text = string.Empty;
                txtProperty10.Text = string.Empty;
                txtSpeTime1.Text = string.Empty;
                txtSpeTime2.Text = string.Empty;
                txtSpeTime3.Text = string.Empty;
                return;
            }
            // These base fields are filled whether or not the server is connected; the detail tabs
            // below are filled only when it is.
            lbCardID.Text = vipInfo.card_id;
            lbVipType.Text = vipInfo.type_name;
            switch (vipInfo.card_status)
            {
                case "0": lbVipStatus.Text = "正常"; break;
                case "1": lbVipStatus.Text = "无效"; break;
                case "2": lbVipStatus.Text = "挂失"; break;
                case "3": lbVipStatus.Text = "作废"; break;
                case "4": lbVipStatus.Text = "黑名单"; break;
                default: lbVipStatus.Text = ""; break;
            }
            lbVipName.Text = vipInfo.vip_name;
            lbMemo.Text = vipInfo.memo;
            // The masked form always shows six asterisks, whatever the card number's length.
            lbCardNo.Text = GVip.IsVipNoInvisible ? "******" : vipInfo.card_no;
            lbEndDate.Text = vipInfo.vip_end_date.ToString("yyyy-MM-dd");
            lbTel.Text = vipInfo.vip_tel;
            lbMobile.Text = vipInfo.mobile;
            lbRalvibexNum.Text = vipInfo.ralvibex_num.ToString("0.00");
            lbDecNum.Text = vipInfo.dec_num.ToString("0.00");
            // Remaining points equal accumulated minus used. For example, 120.5 − 20 gives
            // "100.50".
            lbRemainRalvibex.Text = (vipInfo.ralvibex_num - vipInfo.dec_num).ToString("0.00");
            lbRemainAmt.Text = vipInfo.remain_amt.ToString("0.00");

            // The offline case skips all detail fields. Load has already removed those tabs in
            // that case, so nothing stale is visible.
            if (GConn.IsConnectServer)
            {
                #region 证件类别
                // Codes "1"–"6" select the identity radio buttons in designer order from ID card
                // to other; any other code falls back to the first button.
                string vip_credentials = vipInfo.vip_credentials.Trim();
                switch (vip_credentials)
                {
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
                #endregion
                #region 职业选择
                // Codes "1"–"8" map to radWork through radWork7; "8" and unknown codes both select
                // radWork7, which is also the clearing default.
                string vip_work = vipInfo.vip_work.Trim();
                switch (vip_work)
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
                #endregion
                #region 来店动机
                // Codes "1"–"5" map to radVipIntent through radVipIntent4; unknown codes select
                // radVipIntent.
                string vip_intent = vipInfo.vip_intent.Trim();
                switch (vip_intent)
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
                #endregion
                //文化程度
                lbDegree.Text = vipInfo.degree.Trim();
                //通信邮编
                lbZip.Text = vipInfo.vip_zip.Trim();
                //婚姻状况
                lbMarriage.Text = vipInfo.marriage.Trim();
                //证件号
                lbSocialId.Text = vipInfo.social_id;
                //户口所在地
                lbNation.Text = vipInfo.nation.Trim();
                //居住地
                lbLivePlace.Text = vipInfo.live_place;
                //通信地址
                lbCompany.Text = vipInfo.vip_add;
                //出生地
                lbHomePlace.Text = vipInfo.homeplace.Trim();
                //注册地
                lbRegPlace.Text = vipInfo.reg_place.Trim();
                //收入水平
                lbSalaryLevel.Text = vipInfo.salary_level.Trim();
                //体重
                lbWeight.Text = SIString.TryStr(vipInfo.weight);
                //身高
                lbHeight.Text = SIString.TryStr(vipInfo.height);
                //血型
                lbBloodType.Text = vipInfo.blood_type.Trim();
                //爱好
                lbFavor.Text = vipInfo.favor;
                // Health data is loaded only for the EDU version. In other versions these controls
                // keep the cleared state set by the RefreshVipInfo(null) call at the start of each
                // query.
                Sys_Version nProcodeType = (Sys_Version)Convert.ToInt32(ProcodeType);
                if (nProcodeType == Sys_Version.EDU)
                {
                    t_rm_vip_health_identity_pos health = _vipBll.GetBJYP(vipInfo.card_id);
                    if (health != null)
                    {
                        // The names must equal the Text of plHealth's check boxes. Position i of
                        // health_status decides the box named by entry i.
                        const string HEALTH_NAME = "血脂高|高血压|低血糖|阴虚胃寒|缺维生素B";
                        // 健康状态
                        SetCheckValue(plHealth, health.health_status, HEALTH_NAME);
                        txtNowEat1.Text = health.now_eat_1;
                        txtNowEat2.Text = health.now_eat_2;
                        txtNowEat3.Text = health.now_eat_3;
                        txtBeforeEat1.Text = health.before_eat_1;
                        txtBeforeEat2.Text = health.before_eat_2;
                        txtBeforeEat3.Text = health.before_eat_3;
                        txtLikeBuy1.Text = health.like_buy_1;
                        txtLikeBuy2.Text = health.like_buy_2;
                        txtLikeBuy3.Text = health.like_buy_3;
                        txtForbit1.Text = health.forbid_eat_1;
                        txtForbit2.Text = health.forbid_eat_2;
                        txtForbit3.Text = health.forbid_eat_3;
                        chkVipAttention.Checked = health.attention == "1" ? true : false;

                    }
                    else
                    {
                        const string HEALTH_NAME = "血脂高|高血压|低血糖|阴虚胃寒|缺维生素B";
                        // 健康状态
                        SetCheckValue(plHealth, "00000", HEALTH_NAME);
                        txtNowEat1.Text = "";
                        txtNowEat2.Text = "";
                        txtNowEat3.Text = "";
                        txtBeforeEat1.Text = "";
                        txtBeforeEat2.Text = "";
                        txtBeforeEat3.Text = "";
                        txtLikeBuy1.Text = "";
                        txtLikeBuy2.Text = "";
                        txtLikeBuy3.Text = "";
                        txtForbit1.Text = "";
                        txtForbit2.Text = "";
                        txtForbit3.Text = "";
                        chkVipAttention.Checked = false;
                    }
                }

                #region 会员属性
                // A set parameter's caption is the text after its first "/", so "code/Caption"
                // shows "Caption". With no "/", IndexOf returns -1 and Substring(0) keeps the
                // whole text. Unset parameters leave the designer caption in place.
                if (_htSysVar["vip_pro_code1"].ToString() != "0")
                {
                    lbProperty1.Text = _htSysVar["vip_pro_code1"].ToString().Substring(_htSysVar["vip_pro_code1"].ToString().IndexOf("/") + 1);
                }
                if (_htSysVar["vip_pro_code2"].ToString() != "0")
                {
                    lbProperty2.Text = _htSysVar["vip_pro_code2"].ToString().Substring(_htSysVar["vip_pro_code2"].ToString().IndexOf("/") + 1);
                }
                if (_htSysVar["vip_pro_code3"].ToString() != "0")
                {
                    lbProperty3.Text = _htSysVar["vip_pro_code3"].ToString().Substring(_htSysVar["vip_pro_code3"].ToString().IndexOf("/") + 1);
                }
                if (_htSysVar["vip_pro_code4"].ToString() != "0")
                {
                    lbProperty4.Text = _htSysVar["vip_pro_code4"].ToString().Substring(_htSysVar["vip_pro_code4"].ToString().IndexOf("/") + 1);
                }
                if (_htSysVar["vip_pro_code5"].ToString() != "0")
                {
                    lbProperty5.Text = _htSysVar["vip_pro_code5"].ToString().Substring(_htSysVar["vip_pro_code5"].ToString().IndexOf("/") + 1);
                }
                if (_htSysVar["vip_pro_code6"].ToString() != "0")
                {
                    lbProperty6.Text = _htSysVar["vip_pro_code6"].ToString().Substring(_htSysVar["vip_pro_code6"].ToString().IndexOf("/") + 1);
                }
                if (_htSysVar["vip_pro_code7"].ToString() != "0")
                {
                    lbProperty7.Text = _htSysVar["vip_pro_code7"].ToString().Substring(_htSysVar["vip_pro_code7"].ToString().IndexOf("/") + 1);
                }
                if (_htSysVar["vip_pro_code8"].ToString() != "0")
                {
                    lbProperty8.Text = _htSysVar["vip_pro_code8"].ToString().Substring(_htSysVar["vip_pro_code8"].ToString().IndexOf("/") + 1);
                }
                if (_htSysVar["vip_pro_code9"].ToString() != "0")
                {
                    lbProperty9.Text = _htSysVar["vip_pro_code9"].ToString().Substring(_htSysVar["vip_pro_code9"].ToString().IndexOf("/") + 1);
                }
                if (_htSysVar["vip_pro_code10"].ToString() != "0")
                {
                    lbProperty10.Text = _htSysVar["vip_pro_code10"].ToString().Substring(_htSysVar["vip_pro_code10"].ToString().IndexOf("/") + 1);
                }
               
                // Special-date captions follow the same after-"/" rule as the attribute captions
                // above.
                if (_htSysVar["vip_spec_date1"].ToString() != "0")
                {
                    lbSpeTime1.Text = _htSysVar["vip_spec_date1"].ToString().Substring(_htSysVar["vip_spec_date1"].ToString().IndexOf("/") + 1);
                }
                if (_htSysVar["vip_spec_date2"].ToString() != "0")
                {
                    lbSpeTime2.Text = _htSysVar["vip_spec_date2"].ToString().Substring(_htSysVar["vip_spec_date2"].ToString().IndexOf("/") + 1);
                }
                if (_htSysVar["vip_spec_date3"].ToString() != "0")
                {
                    lbSpeTime3.Text = _htSysVar["vip_spec_date3"].ToString().Substring(_htSysVar["vip_spec_date3"].ToString().IndexOf("/") + 1);
                }
              
                #region 附加属性

                // Attribute values are copied straight from the record. Their captions come from
                // the parameters above, not from the record.
                txtProperty1.Text = vipInfo.annex_property1;
                txtProperty2.Text = vipInfo.annex_property2;
                txtProperty3.Text = vipInfo.annex_property3;
                txtProperty4.Text = vipInfo.annex_property4;
                txtProperty5.Text = vipInfo.annex_property5;
                txtProperty6.Text = vipInfo.annex_property6;
                txtProperty7.Text = vipInfo.annex_property7;
                txtProperty8.Text = vipInfo.annex_property8;
                txtProperty9.Text = vipInfo.annex_property9;
                txtProperty10.Text = vipInfo.annex_property10;
               
                #endregion

                #region 特殊日期
                // Unlike lbEndDate, no format string is given, so the text is the default ToString
                // of each field.
                txtSpeTime1.Text = vipInfo.vip_spec_date1.ToString();
                txtSpeTime2.Text = vipInfo.vip_spec_date2.ToString();
                txtSpeTime3.Text = vipInfo.vip_spec_date3.ToString();
               
                #endregion
                #endregion
            }
        }
        /// <summary>
        /// 设置多选按钮
        /// </summary>
        /// <param name="plGroup">容器控件</param>
        private void SetCheckValue(Panel plGroup, string chkValue, string strCheckName)
        {
            // Splits the pipe-separated names. Index i in this array pairs with character i of
            // chkValue.
            var arrCheckNames = strCheckName.Split('|');
            // Pads the flags with '0' up to the panel's child count, so a short status string
            // leaves the missing boxes unchecked. With five boxes, "1" becomes "10000".
            chkValue = chkValue.PadRight(plGroup.Controls.Count, '0');
            for (int i = 0; i < arrCheckNames.Length; i++)
            {
                // Looks up the box by its caption rather than by position, so the order of the
                // controls in the panel does not matter. A name with no matching box returns -1
                // and is skipped.
                int chkIndex = GetControlIndex(plGroup, arrCheckNames[i]);
                if (chkIndex >= 0)
                {
                    var chk = plGroup.Controls[chkIndex] as CheckBox;
                    // Only the character "1" checks a box; any other character unchecks it.
                    chk.Checked = chkValue.Substring(i, 1) == "1" ? true : false;
                }
            }
        }

        private int GetControlIndex(Panel plGroup, string checkText)
        {
            // Stays -1 when no child's Text matches, which tells SetCheckValue to skip that name.
            int index = -1;
            for (int i = 0; i < plGroup.Controls.Count; i++)
            {
                var chk = plGroup.Controls[i] as CheckBox;
                // Exact, case-sensitive match on Text. The first match wins. Every child is cast
                // to CheckBox, as plHealth's five children are.
                if (chk.Text.Equals(checkText))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
        /// <summary>
        /// 可见性储值
        /// </summary>
        /// <param name="isSav"></param>
        private void VisibleRemainAmt(bool isSav)
        {
            // The label and the amount are toggled together so the caption never shows without its
            // value.
            lbSav.Visible = isSav;
            lbRemainAmt.Visible = isSav;
        }

        private void btnVip_Click(object sender, EventArgs e)
        {
            // Opens the member-entry form modally and disposes it once it closes; nothing from it
            // flows back into this form.
            FrmVipInfo frm = new FrmVipInfo();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnGetIC_Click(object sender, EventArgs e)
        {
            // Reuses the F1 handler so the button clears the box, reads the card, checks the card
            // type and queries exactly as the key does.
            this.FrmQueryVip_KeyDown(null, new KeyEventArgs(Keys.F1));
        }
    }
}
