/*
 * Builds a Windows Forms child window for adding or editing a member card record. Loading the form
 * fills the card-type and operator lists. Leaving the ID box looks the ID up: a found record is
 * shown for editing, and a missing one clears the fields for a new entry; the _isNew flag records
 * which. Saving runs CheckData, then SetDataToModel, then Insert or Update, and finally reloads
 * the stored record into _vipInfo. That field is also read by the original-password check and by
 * the password TextChanged handler. Other buttons activate a saved card, pass the ID, balance and
 * password to GReader, and start the on-screen keyboard; F1, F2, F3 and Esc map to these actions.
 */
using System;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using NumKeyBoard = EVMETOR.Win.Controls.NumKeyBoard;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;
using System.Collections;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using SIPinYinHelper = EVMETOR.Client.Common.ChinesePinYinHelper;
using t_bd_branch_info = EVMETOR.Renbenor.Model.t_bd_branch_info;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmVipInfo : FrmChild
    {
        #region 加载/状态

        OperatorBll _operatorBll = new OperatorBll();
        VipBll _vipBll = new VipBll();
        BDBranchInfoBll _branchInfoBll = new BDBranchInfoBll();
        /// <summary>
        /// Parameter table whose values are compared as strings, for example with Equals("1") in
        /// SetDataToModel; the constructor seeds each key with a default before passing the table
        /// to GetSysParm.
        /// </summary>
        Hashtable _htSysVar = new Hashtable();
        RMVipInfoBll _vipInfoBll = new RMVipInfoBll();

        /// <summary>
        /// Used when the parameterless constructor is called; it selects the operator in cbxOpertor
        /// and is stored as oper_id_gi on new cards.
        /// </summary>
        private string _operId = "1001";//登陆操作员代码【会员卡bll提示选择操作员时用】

        /// <summary>
        /// True on load and after an ID lookup finds nothing, false after an existing record is
        /// loaded or any save succeeds; it chooses Insert or Update and turns on the duplicate
        /// checks in CheckData.
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// Rebuilt from the fields on every save by SetDataToModel.
        /// </summary>
        private t_rm_vip_info _model;
        /// <summary>
        /// Record last loaded by ucVipId_Leave or by SaveData; it stays null until one of those
        /// runs, and the edit-path password check reads its pass value.
        /// </summary>
        private t_rm_vip_info _vipInfo;
        /// <summary>
        /// Balance decoded in SetVipInfo, reset to 0 on each ID lookup, and passed to the card
        /// writer by btnWrite_Click.
        /// </summary>
        private decimal _ResidualAmt;

        public FrmVipInfo()
        {
            // The defaults are added before GetSysParm is called, so each key exists in the table
            // when SetDataToModel reads it.
            _htSysVar.Add("pos_sav_end", "0");//会员卡储值有效期控制,0-不限,1-限制
            _htSysVar.Add("pos_sav_enddate", "1900-01-01");//会员卡储值有效期限截止日期
            _htSysVar.Add("pos_vip_end", "0");//会员卡有效期控制,0-不限,1-限制
            _htSysVar.Add("pos_vip_enddate", "1900-01-01");//会员卡有效期限截止日期
            _htSysVar.Add("pos_vipcard_header", "");//系统-会员卡打印页头
            _htSysVar.Add("pos_vipcard_footer", "");//系统-会员卡打印页尾
            _htSysVar.Add("alive", "0");//是否启用激活线上会员卡
            GCommonBll.GetSysParm("000", _htSysVar);

            // Controls are created after the parameters are read; list filling waits for the Load
            // event.
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the parameters load first; because _operId is
        /// set before Load, GetListOpertor preselects this operator.
        /// </summary>
        public FrmVipInfo(string operId)
            : this()
        {
            _operId = operId;
        }

        //窗体加载
        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            // The form always opens in new-card mode until an existing ID is looked up.
            _isNew = true;
            // The original-password box stays disabled until ucPassword_TextChanged enables it for
            // an edited card that already has a password.
            this.ucOriginPassword.Enabled = false;
            GetListTypeVip();
            GetListOpertor();
            SystemParmBll _systemParmBll = new SystemParmBll();
            // The activation button, and so its click handler, is offered only when the "alive"
            // parameter is on; F3 calls the handler directly.
            bool ali = _systemParmBll.IsAlive("000", "alive");
            btnAlive.Visible = ali;
            rbMale.Checked = true;
            // The chosen text is stored as bth_flag, and SetVipInfo maps any stored value other
            // than 农历 back to 公历.
            cbxCalen.Items.Add("公历");
            cbxCalen.Items.Add("农历");
            cbxCalen.SelectedIndex = 0;

            //会员卡卡密码控制
            if (!GVip.IsCheckOriginalPassword)
            {
                // With this flag off, the password boxes cannot be edited, and SaveData also skips
                // its original-password check.
                this.ucPassword.Enabled = false;
                this.ucRePassword.Enabled = false;
            }
        }

        /// <summary>
        /// 获取会员卡类型
        /// </summary>
        private void GetListTypeVip()
        {
            // SelectedIndex 0 requires the type list to hold at least one row. The display text is
            // later parsed in SetDataToModel.
            ucCardType.DisplayMember = "type_name";
            ucCardType.ValueMember = "type_id";
            ucCardType.DataSource = _vipBll.GetListVipType();
            ucCardType.SelectedIndex = 0;
        }

        /// <summary>
        /// 操作员
        /// </summary>
        private void GetListOpertor()
        {
            cbxOpertor.DisplayMember = "oper_name";
            cbxOpertor.ValueMember = "oper_id";
            cbxOpertor.DataSource = _operatorBll.GetListOpertor(AppInfo.BranchNo,AppInfo.BranchType);
            cbxOpertor.SelectedValue = _operId;
        }
        #endregion

        #region 数据

        /// <summary>
        /// 检查输入数据
        /// </summary>
        /// <returns></returns>
        private bool CheckData()
        {
            // Checks run in order; the first failure shows a message, usually focuses the
            // offending box, and returns false, so nothing is saved.
            if (string.IsNullOrEmpty(ucVipId.Text.Trim()))
            {
                MsgBox.Show("会员ID不能为空，请重新输入！"); ucVipId.Focus();
                return false;
            }
            // With VipNoUpdate on, any ID already stored is rejected, whether the form is in new
            // or edit mode.
            if (GVip.VipNoUpdate && _vipBll.Exists(ucVipId.Text.Trim()))
            {
                MsgBox.Show("会员ID[" + ucVipId.Text.Trim() + "]已经存在，不允许修改会员信息！");
                return false;
            }
            if (string.IsNullOrEmpty(ucCardNum.Text.Trim()))
            {
                MsgBox.Show("会员卡号不能为空，请重新输入！"); ucCardNum.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(ucVipName.Text.Trim()))
            {
                MsgBox.Show("会员姓名不能为空，请重新输入！"); ucVipName.Focus();
                return false;
            }

            string msg = string.Empty;
            // IsMobilePhone fills msg with the reason, which is shown after the word for member.
            if (!SIString.IsMobilePhone(this.ucMobile.Text, ref msg))
            {
                MsgBox.Show(string.Format("会员{0}！", msg));
                ucMobile.Focus();
                ucMobile.SelectAll();
                return false;
            }

            //联网并需要验证密码
            if (GConn.IsConnectServer && SIString.TryStr(GCommonBll.GetSysParm("000", "pwd_required", "0"))== "1" && string.IsNullOrEmpty(ucPassword.Text.Trim()))
            {
                MsgBox.Show("会员密码不能为空，请重新输入！"); ucPassword.Focus();
                return false;
            }

            // Trimmed values are compared, so two empty boxes pass, and " 12 " matches "12".
            if (!ucPassword.Text.Trim().Equals(ucRePassword.Text.Trim()))
            {
                MsgBox.Show("两次输入密码不一致，请重新输入！"); ucRePassword.Focus();
                return false;
            }

            // Duplicate checks apply only to new cards; an edited card keeps its existing ID and
            // card number.
            if (_isNew)
            {
                if (_vipBll.Exists(ucVipId.Text.Trim()))
                {
                    MsgBox.Show("会员ID[" + ucVipId.Text.Trim() + "]已经存在，请重新输入！"); ucVipId.Focus();
                    return false;
                }

                // The card number is checked with the same Exists call used for the ID.
                if (_vipBll.Exists(ucCardNum.Text.Trim()) && ucCardNum.Text.Trim() != string.Empty)
                {
                    MsgBox.Show("会员卡号[" + ucCardNum.Text.Trim() + "]已经存在，请重新输入！"); ucCardNum.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 设置model对象
        /// </summary>
        private void SetDataToModel()
        {
            // A new object is built on each save. In edit mode only the fields set before the
            // _isNew block are filled, and the rest keep their defaults when the object is passed
            // to Update.
            _model = new t_rm_vip_info();

            //需录入数据
            _model.card_type = SIString.TryStr(ucCardType.SelectedValue);
            _model.card_id = ucVipId.Text.Trim();
            _model.card_no = ucCardNum.Text.Trim();
            _model.vip_email = this.email.Text.Trim();
            _model.vip_name = ucVipName.Text.Trim();
            // An empty password is stored as null, which SaveData's comparisons treat the same as
            // an empty string.
            _model.pass = ucPassword.Text.Trim() == "" ? null : ucPassword.Text.Trim();
            _model.vip_tel = ucVipTel.Text.Trim();
            _model.mobile = ucMobile.Text.Trim();
            _model.memo = ucMemo.Text.Trim();
            _model.birthday = dtpBirthday.Value;
            _model.bth_flag = cbxCalen.Text;
            // Any state other than rbMale checked is saved as 女.
            _model.vip_sex = rbMale.Checked ? "男" : "女";

            //系统默认
            _model.modify_date = DateTime.Now;
            if (_isNew)
            {
                _model.card_status = "0";//会员卡状态(0-未使用 1-正常使用 2-暂停使用 3-作废 4-取消授权) 

                // Validity dates are set only for new cards; an edit never sends new dates.
                _model.vip_start_date = DateTime.Now;
                //会员卡有效期控制为限制时
                if (_htSysVar["pos_vip_end"].Equals("1"))
                {
                    // When the limit is on, the configured date is closed at the end of that day;
                    // for example "2030-06-30" becomes "2030-06-30 23:59:59". When the limit is
                    // off, the card runs three years from now.
                    _model.vip_end_date = SIString.TryDateTime(_htSysVar["pos_vip_enddate"] + " 23:59:59", DateTime.Today.AddYears(2));
                }
                else
                {
                    _model.vip_end_date = DateTime.Now.AddYears(3);
                }
                _model.sav_start_date = SIString.TryDateTime(System.DateTime.Now);//储值开始时间
                //会员卡储值有效期控制为限制时
                if (_htSysVar["pos_sav_end"].Equals("1"))
                {
                    // The stored-value period follows the same rule, using the pos_sav_end and
                    // pos_sav_enddate parameters.
                    _model.sav_end_date = SIString.TryDateTime(_htSysVar["pos_sav_enddate"] + " 23:59:59", DateTime.Today.AddYears(2));
                }
                else
                {
                    _model.sav_end_date = SIString.TryDateTime(System.DateTime.Now.AddYears(3));//储值截止时间
                }

                _model.ralvibex_num = SIString.TryDec(0);//累计积分
                _model.dec_num = SIString.TryDec(0);//累计冲减积分
                _model.oper_date = DateTime.Now;
                _model.modify_date = DateTime.Now;

                string strUse = ucCardType.Text;
                // Takes the text between the first character and the first ']', so "[02]Gold"
                // gives IndexOf 3 and Substring(1, 2) = "02". The display text must contain ']' at
                // index 1 or later, or Substring throws.
                object useLimitNum = GCommonBll.GetUseLimitNum(strUse.Substring(1,strUse.IndexOf(']')-1));//消费次数限制值：空9999999, 大于0限制值
                _model.use_num = useLimitNum == null ? SIString.TryInt(9999999) : SIString.TryInt(useLimitNum);
                _model.consum_count = SIString.TryInt(0);//顾客消费次数
                _model.marriage = "未婚";
                _model.nation = "汉";
                _model.branch_no = AppInfo.BranchNo; ;//录入店号
                // The operator picked in the combo is the entry operator, while oper_id_gi keeps
                // the logged-in operator.
                _model.oper_id = SIString.TryStr(cbxOpertor.SelectedValue);//录入换购员
                _model.oper_id_gi = _operId;//登陆操作员
                _model.oper_date_gi = _model.oper_date;//登陆时间
                // The abbreviation is derived from the name each time a card is created.
                _model.vip_rem = SIPinYinHelper.ChineseCap(_model.vip_name);//简拼
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        private bool SaveData()
        {
            //数据校验
            if (!CheckData())
            {
                // A failed validation returns before the model is built, so the fields keep what
                // the user typed.
                return false;
            }

            //实体映射
            SetDataToModel();

            //保存
            if (_isNew)
            {
                _vipBll.Insert(_model);
            }
            else
            {
                //检查会员编辑时 原始密码是够存在且一致
                if (GVip.IsCheckOriginalPassword && _vipInfo.pass != null && _vipInfo.pass != string.Empty)
                {
                    if (_model.pass == null || _model.pass == string.Empty || _model.pass != _vipInfo.pass)
                    {
                        string originPass = ucOriginPassword.Text.Trim() == "" ? null : ucOriginPassword.Text.Trim();
                        if (originPass == null || originPass == string.Empty)
                        {
                            MsgBox.Show("更改密码时请输入原始密码！！");
                            ucOriginPassword.Focus();
                            return false;
                        }

                        if (_vipInfo.pass != originPass)
                        {
                            MsgBox.Show("输入的原始密码不正确，请重新输入！！");
                            ucOriginPassword.Focus();
                            return false;
                        }
                    }
                }

                // Update is reached only after CheckData and, where it applies, the
                // original-password check have passed.
                _vipBll.Update(_model);
            }
            MsgBox.Show("保存成功！");
            // After any successful save the form is in edit mode, so pressing F2 again updates
            // instead of inserting.
            _isNew = false;
            //储值充值
            if (_vipInfoBll.GetVipSavingflag(_model.card_type) == "1" && GVip.VipRecharge)
            {
                FrmValueCardRecharge rechargeInfo = new FrmValueCardRecharge(_model.card_id);
                rechargeInfo.ShowDialog();
            }
            // Reloading fetches the stored values, including the balance, and SetVipInfo also
            // attaches the password TextChanged handler.
            _vipInfo = _vipBll.GetVipInfo(ucVipId.Text.Trim());
            SetVipInfo(_vipInfo);
            return true;
        }
        #endregion

        #region 选项

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The bool from SaveData is not used here; failures have already been shown to the
            // user.
            SaveData();
        }
        #endregion

        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmVipInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // The keys call the same handlers as the buttons, passing null sender and event
            // arguments.
            switch (e.KeyCode)
            {
                case Keys.F1:
                    // The ID is cleared before the card-type check, so on a non-IC setup the box
                    // is left empty.
                    this.ucVipId.Text = string.Empty;
                    if (GVip.VipCardType == 1)
                    {
                        ucVipId.Text = GFunc.GetCardID();//读取卡号，鼠标转到卡号上
                        // The Leave handler is called directly so that the read ID goes through
                        // the same check and lookup as typed input.
                        ucVipId_Leave(null, null);
                    }
                    else
                    {
                        MsgBox.Show("会员卡类型必须为IC卡才可使用读卡器！");
                    }

                    break;
                case Keys.F2:
                    btnSave_Click(null, null);
                    break;
                case Keys.Escape:
                    btnEsc_Click(null, null);
                    break;
                //激活
                case Keys.F3:
                    btnAlive_Click(null, null);
                    break;
            }
        }

        
        /// <summary>
        /// tab
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter becomes Tab, except in a TextBox that accepts Return or on a Button; returning
            // true keeps Enter from reaching the control.
            if (keyData == Keys.Return)
            {
                if (!(ActiveControl is TextBox) || (ActiveControl is TextBox && !((TextBox)ActiveControl).AcceptsReturn))
                {
                    if (!(ActiveControl is Button))
                    {
                        SendKeys.SendWait("{Tab}");
                        return true;
                    }
                }
            }
            // Back (8), MButton (4) and LButton (1) together equal Return (13), so this matches
            // Shift+Enter and moves focus backward.
            if (keyData == (Keys.Shift | Keys.Back | Keys.MButton | Keys.LButton))
            {
                SendKeys.SendWait("+{Tab}");
                return true;
            }
            // 最后传递给基类处理  
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region  界面上输入数据之后处理

        /// <summary>
        /// 会员卡号输入框离开焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucVipId_Leave(object sender, EventArgs e)
        {
            // An empty ID returns at once, leaving _isNew, _vipInfo and the other fields
            // unchanged.
            string cardNum = GFunc.ReplaceFix(ucVipId.Text.Trim());
            if (cardNum == "")
            {
                return;
            }
            //只支持大小写字母和数字，过滤输入的汉字
            Match rc = Regex.Match(cardNum, @"^[A-Za-z0-9]+$");
            if (!rc.Success)
            {
                MessageBox.Show("卡ID只能由英文字母、数字组成！");
                ucVipId.Text="";
                ucVipId.Focus();
                return;
            }
            else
            {
                // The normalized ID is written back, so the lookup and a later save use the same
                // text.
                ucVipId.Text = cardNum;
            }

            // Resetting first means an ID with no record never carries over the previous card's
            // balance.
            _ResidualAmt = 0;
            _vipInfo = _vipBll.GetVipInfo(ucVipId.Text.Trim());
            //存在会员卡号记录
            if (_vipInfo != null && !string.IsNullOrEmpty(_vipInfo.card_id))
            {
                // With editing of existing IDs forbidden, the fields are cleared and the ID box is
                // emptied.
                if (GVip.VipNoUpdate)
                {
                    MsgBox.Show("会员ID[" + ucVipId.Text.Trim() + "]已经存在，不允许修改会员信息！");
                    ClearVipInfo();
                    this.ucVipId.Clear();
                    ucVipId.Focus();
                    return;
                }
                //是否只允许维护本店会员   0允许   1只能维护本店会员卡
                if (GVip.JMVipUsedRange == "1")
                {
                    if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")
                    {
                        if (_vipInfo.branch_no != AppInfo.BranchNo)//加盟店录入的
                        {
                            MsgBox.Show("此会员卡是其他门店的会员，不允许维护！");
                            this.ucVipId.Clear();
                            ucVipId.Focus();
                            return;
                        }
                    }
                    else
                    {
                        string tradeType = _vipBll.GetTradeTypeBranch(_vipInfo.branch_no);
                        if (!string.IsNullOrEmpty(tradeType) && tradeType == "4")
                        {
                            MsgBox.Show("此会员卡是加盟店的会员，不允许维护！");
                            this.ucVipId.Clear();
                            ucVipId.Focus();
                            return;
                        }
                    }
                }

                //会员 使用范围控制
                if (GVip.JMVipUsedRange == "2")//加盟店会员卡区域控制使用
                {
                    if (!string.IsNullOrEmpty(AppInfo.BranchType) && AppInfo.BranchType == "4")//加盟店
                    {
                        //会员卡关联门店的片区
                        string vipBranchClsNo = _vipBll.GetVipBranchClsNo(_vipInfo.card_id);
                        //加盟店门店片区号
                        t_bd_branch_info branchinfo = _branchInfoBll.GetEntityByBranchNo(AppInfo.BranchNo);
                        string branchClsNo = "";
                        if (branchinfo != null)
                            branchClsNo = branchinfo.branch_clsno;
                        if (!vipBranchClsNo.Equals(branchClsNo))
                        {
                            MsgBox.Show("此会员卡在当前区域不可用，不允许维护！");
                            this.ucVipId.Clear();
                            ucVipId.Focus();
                            return;
                        }
                    }
                }

                // The prompt appears only for status "3"; answering No drops the lookup.
                if (_vipInfo.card_status.Equals("3") && MsgBox.ShowYesNo("当前选中卡为作废卡，是否继续维护?") == DialogResult.No)
                {
                    this.ucVipId.Clear();
                    ucVipId.Focus();
                    return;
                }

                // Fields are filled before the mode changes to edit, and SetVipInfo ends with the
                // original-password box disabled.
                SetVipInfo(_vipInfo);
                _isNew = false;
                return;
            }
            { 
                // No record was found, so the other fields are cleared for a new card; the ID box
                // and card type are kept.
                ClearVipInfo();
                _isNew = true;
            }
        }

        /// <summary>
        /// 会员卡输入框离开焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucCardNum_Leave(object sender, EventArgs e)
        {
            // The card number gets the same normalization and character check as the ID, but no
            // lookup.
            string cardNum = GFunc.ReplaceFix(ucCardNum.Text.Trim());
            if (cardNum == "")
            {
                return;
            }
            //只支持大小写字母和数字，过滤输入的汉字
            Match rc = Regex.Match(cardNum, @"^[A-Za-z0-9]+$");
            if (!rc.Success)
            {
                MessageBox.Show("卡号只能由英文字母、数字组成！");
                ucCardNum.Text="";
                ucCardNum.Focus();
                return;
            }
            ucCardNum.Text = cardNum;  
        }
        #endregion


        #region 界面操作
        /// <summary>
        /// 清空界面的数据
        /// </summary>
        private void ClearVipInfo()//会员卡信息区
        {
            // The ID, card type, sex, calendar, operator and original-password box are left as
            // they are.
            this.ucCardNum.Text = string.Empty;
            this.ucVipName.Text = string.Empty;
            this.email.Text = string.Empty;
            // The birthday goes back to 1900-01-01, which is also the picker's MinDate.
            this.dtpBirthday.Value = SIString.TryDateTime("1900-01-01").Value;
            this.ucVipTel.Text = string.Empty;
            this.ucMobile.Text = string.Empty;
            this.ucMemo.Text = string.Empty;
            this.ucPassword.Text = string.Empty;
            this.ucRePassword.Text = string.Empty;

        }

        /// <summary>
        /// 设置界面数据
        /// </summary>
        /// <param name="vipInfo"></param>
        private void SetVipInfo(t_rm_vip_info vipInfo)
        {
            //类型
            this.ucCardType.SelectedValue = vipInfo.card_type.Trim();
            // When lock_card_type_md is "1", the type combo is disabled once a record is shown,
            // and nothing in this form enables it again.
            if (GCommonBll.GetSysParm("000", "lock_card_type_md", "0") == "1")
            {
                this.ucCardType.Enabled = false;
            }
            //ID
            this.ucVipId.Text = vipInfo.card_id;
            //卡号
            this.ucCardNum.Text = vipInfo.card_no;
            //姓名
            this.ucVipName.Text = vipInfo.vip_name;
            this.email.Text = vipInfo.vip_email;
            //会员卡余额
            _ResidualAmt = Math.Round(SIString.TryDec(SIEncrypt.Decrypt(vipInfo.residual_amt)) / 10000, 2);

            //生日 性别 公农
            this.dtpBirthday.Value = ((vipInfo.birthday == null) ? SIString.TryDateTime("1900-01-01").Value : vipInfo.birthday.Value);
            if (vipInfo.vip_sex == "男")
                rbMale.Checked = true;
            else
                rbFeMale.Checked = true;
            if (vipInfo.bth_flag == "农历")
                cbxCalen.Text = "农历";
            else
                cbxCalen.Text = "公历";

            //电话
            this.ucVipTel.Text = vipInfo.vip_tel;
            //手机
            this.ucMobile.Text = vipInfo.mobile;
            //备注
            this.ucMemo.Text = vipInfo.memo;
            //密码
            this.ucPassword.Text = vipInfo.pass == null ? "" : vipInfo.pass.Trim();
            this.ucRePassword.Text = vipInfo.pass == null ? "" : vipInfo.pass.Trim();

            //会员当前原始密码 设为空  请输密码处变可用
            this.ucOriginPassword.Text = string.Empty;
            // Disabling comes after the password boxes are filled, so a TextChanged raised by the
            // handler attached on an earlier load still leaves the box disabled.
            this.ucOriginPassword.Enabled = false;
            // Removing before adding keeps exactly one subscription, however many times a record
            // is loaded.
            this.ucPassword.TextChanged -= ucPassword_TextChanged;
            this.ucPassword.TextChanged += ucPassword_TextChanged;
        }
        #endregion

        /// <summary>
        /// 会员新密码修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ucPassword_TextChanged(object sender, EventArgs e)
        {
            // The box is enabled only in edit mode for a card with a stored password; after that
            // only SetVipInfo disables it again.
            if (!_isNew)
            {
                if (_vipInfo.pass != null && _vipInfo.pass != string.Empty)
                {
                    this.ucOriginPassword.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 手工修改会员卡激活
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlive_Click(object sender, EventArgs e)
        {
            // Each step stops with a message: the card must be saved, it must not already be
            // active, and then UpdateAlive's result is reported. Exceptions are shown with their
            // message.
            try
            {
                VipBll vipBll = new VipBll();
                bool isExit = vipBll.Exists(ucVipId.Text.Trim());
                if (!isExit)
                {
                    MsgBox.Show("该会员卡还未保存！");
                    return;
                }
                bool isAlive = vipBll.IsAlive(ucVipId.Text.Trim());
                if (isAlive)
                {
                    MsgBox.Show("该会员卡已激活！");
                    return;
                }
                bool flag = vipBll.UpdateAlive(ucVipId.Text.Trim());
                if (flag)
                {
                    MsgBox.Show("激活成功！");
                }
                else
                {
                    MsgBox.Show("激活失败！");
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show("激活失败"+ex.Message);
            }
        }

        /// <summary>
        /// 写卡号到明华读卡器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            // This local hides the field, so this lookup leaves the form's _vipInfo unchanged.
            t_rm_vip_info _vipInfo = null;
            // Ranges "1" and "2" use the lookup limited to this branch, so cards outside it report
            // "save first".
            if (GVip.JMVipUsedRange.Equals("1") || GVip.JMVipUsedRange.Equals("2"))
            {
                //此方法只获取本店内会员卡信息
                _vipInfo = _vipBll.GetVipInfoInBranch(ucVipId.Text.Trim(), AppInfo.BranchNo, GVip.JMVipUsedRange);
            }
            else
            {
                _vipInfo = _vipBll.GetVipInfo(ucVipId.Text.Trim());
            }

            if (_vipInfo == null)
            {
                MsgBox.Show("请先保存后，再写卡！");
                return;
            }
            // A card that was written once cannot be written again from here.
            bool isCanWirteCard = _vipInfoBll.IsCanWirteCard(ucVipId.Text.Trim());
            if (!isCanWirteCard)
            {
                MsgBox.Show("当前会员已写过卡，不能再次写卡!");
                return;
            }
            btnWrite.Enabled = false;
            // The balance is the one from the last record shown, or 0 after an ID lookup that
            // found no record.
            GReader.WriteMemeberCardId(ucVipId.Text.Trim() ?? "", _ResidualAmt, ucPassword.Text.Trim() ?? "");
            btnWrite.Enabled = true;
        }

        /// <summary>
        /// Starts "osk" from the current directory, first killing the first running process with
        /// that name, if there is one.
        /// </summary>
        private void btnSoftKey_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process[] processes;
            processes = System.Diagnostics.Process.GetProcessesByName("osk");
            if (processes.Length == 0)//如果补存在，启用
            {
                System.Diagnostics.Process.Start(Environment.CurrentDirectory + "\\\\" + "osk");
            }
            else//如果存在，先关闭，再启动
            {
                processes[0].Kill();
                System.Diagnostics.Process.Start(Environment.CurrentDirectory + "\\\\" + "osk");
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Owns the Ex controls created with it and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private LabelEx labelEx2;
        private LabelEx labelEx1;
        private TextBoxEx ucVipName;
        private ComboBoxEx ucCardType;
        private TextBoxEx ucVipId;
        private LabelEx labelEx8;
        private LabelEx labelEx7;
        private LabelEx labelEx6;
        private TextBoxEx ucMobile;
        private TextBoxEx ucVipTel;
        private TextBoxEx ucRePassword;
        private TextBoxEx ucPassword;
        private LabelEx labelEx5;
        private LabelEx labelEx3;
        private LabelEx txtMemo;
        private TextBoxEx ucMemo;
        private LabelEx labelEx9;
        private TextBoxEx ucCardNum;
        private ButtonEx btnSave;
        private LabelEx labelEx10;
        private TextBoxEx email;
        private LabelEx lblBirthday;
        private DateTimePicker dtpBirthday;
        private ButtonEx btnAlive;
        private LabelEx labelEx4;
        private RadioButtonEx rbMale;
        private RadioButtonEx rbFeMale;
        private LabelEx labelEx11;
        private ComboBoxEx cbxCalen;
        private NumKeyBoard NKey;
        private ButtonEx btnWrite;
        private ButtonEx btnSoftKey;
        private ComboBoxEx cbxOpertor;
        private LabelEx labelEx12;
        private TextBoxEx ucOriginPassword;
        private LabelEx labelEx13;
        private Label lbtips;

        /// <summary>
        /// Releases components only on an explicit dispose, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, adds them to the base form's plMain and plBottom panels, and wires
        /// the Leave, Click, Load and KeyDown handlers that the rest of the class depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmVipInfo));
            this.ucVipId = new TextBoxEx(this.components);
            this.ucCardType = new ComboBoxEx(this.components);
            this.ucVipName = new TextBoxEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.labelEx2 = new LabelEx(this.components);
            this.labelEx3 = new LabelEx(this.components);
            this.labelEx5 = new LabelEx(this.components);
            this.ucPassword = new TextBoxEx(this.components);
            this.ucRePassword = new TextBoxEx(this.components);
            this.ucVipTel = new TextBoxEx(this.components);
            this.ucMobile = new TextBoxEx(this.components);
            this.labelEx6 = new LabelEx(this.components);
            this.labelEx7 = new LabelEx(this.components);
            this.labelEx8 = new LabelEx(this.components);
            this.ucMemo = new TextBoxEx(this.components);
            this.txtMemo = new LabelEx(this.components);
            this.ucCardNum = new TextBoxEx(this.components);
            this.labelEx9 = new LabelEx(this.components);
            this.btnSave = new ButtonEx(this.components);
            this.email = new TextBoxEx(this.components);
            this.labelEx10 = new LabelEx(this.components);
            this.lblBirthday = new LabelEx(this.components);
            this.dtpBirthday = new DateTimePicker();
            this.btnAlive = new ButtonEx(this.components);
            this.rbMale = new RadioButtonEx(this.components);
            this.labelEx4 = new LabelEx(this.components);
            this.rbFeMale = new RadioButtonEx(this.components);
            this.labelEx11 = new LabelEx(this.components);
            this.cbxCalen = new ComboBoxEx(this.components);
            this.NKey = new NumKeyBoard();
            this.btnWrite = new ButtonEx(this.components);
            this.btnSoftKey = new ButtonEx(this.components);
            this.cbxOpertor = new ComboBoxEx(this.components);
            this.labelEx12 = new LabelEx(this.components);
            this.ucOriginPassword = new TextBoxEx(this.components);
            this.labelEx13 = new LabelEx(this.components);
            this.lbtips = new Label();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new Size(701, 35);
            this.lbTitle.Text = "会员维护";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new Point(484, 15);
            this.btnEsc.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(14, 15);
            this.btnOK.Visible = false;
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.btnSoftKey);
            this.plBottom.Controls.Add(this.btnWrite);
            this.plBottom.Controls.Add(this.btnAlive);
            this.plBottom.Controls.Add(this.btnSave);
            this.plBottom.Location = new Point(0, 275);
            this.plBottom.Size = new Size(701, 44);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.btnSave, 0);
            this.plBottom.Controls.SetChildIndex(this.btnAlive, 0);
            this.plBottom.Controls.SetChildIndex(this.btnWrite, 0);
            this.plBottom.Controls.SetChildIndex(this.btnSoftKey, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.lbtips);
            this.plMain.Controls.Add(this.ucOriginPassword);
            this.plMain.Controls.Add(this.labelEx13);
            this.plMain.Controls.Add(this.labelEx12);
            this.plMain.Controls.Add(this.cbxOpertor);
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.cbxCalen);
            this.plMain.Controls.Add(this.labelEx11);
            this.plMain.Controls.Add(this.rbFeMale);
            this.plMain.Controls.Add(this.labelEx4);
            this.plMain.Controls.Add(this.rbMale);
            this.plMain.Controls.Add(this.lblBirthday);
            this.plMain.Controls.Add(this.dtpBirthday);
            this.plMain.Controls.Add(this.labelEx10);
            this.plMain.Controls.Add(this.email);
            this.plMain.Controls.Add(this.labelEx9);
            this.plMain.Controls.Add(this.ucCardNum);
            this.plMain.Controls.Add(this.txtMemo);
            this.plMain.Controls.Add(this.ucMemo);
            this.plMain.Controls.Add(this.labelEx8);
            this.plMain.Controls.Add(this.labelEx7);
            this.plMain.Controls.Add(this.labelEx6);
            this.plMain.Controls.Add(this.ucMobile);
            this.plMain.Controls.Add(this.ucVipTel);
            this.plMain.Controls.Add(this.ucRePassword);
            this.plMain.Controls.Add(this.ucPassword);
            this.plMain.Controls.Add(this.labelEx5);
            this.plMain.Controls.Add(this.labelEx3);
            this.plMain.Controls.Add(this.labelEx2);
            this.plMain.Controls.Add(this.labelEx1);
            this.plMain.Controls.Add(this.ucVipName);
            this.plMain.Controls.Add(this.ucCardType);
            this.plMain.Controls.Add(this.ucVipId);
            this.plMain.Size = new Size(701, 240);
            // 
            // ucVipId
            // 
            this.ucVipId.ImeMode = ImeMode.NoControl;
            this.ucVipId.Location = new Point(261, 21);
            this.ucVipId.MaxLength = 20;
            this.ucVipId.Name = "ucVipId";
            this.ucVipId.Size = new Size(118, 21);
            this.ucVipId.TabIndex = 0;
            this.ucVipId.Leave += new EventHandler(this.ucVipId_Leave);
            // 
            // ucCardType
            // 
            this.ucCardType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ucCardType.FormattingEnabled = true;
            this.ucCardType.ImeMode = ImeMode.NoControl;
            this.ucCardType.Location = new Point(72, 21);
            this.ucCardType.Name = "ucCardType";
            this.ucCardType.Size = new Size(118, 20);
            this.ucCardType.TabIndex = 1;
            // 
            // ucVipName
            // 
            this.ucVipName.ByteCount = 8;
            this.ucVipName.ImeMode = ImeMode.NoControl;
            this.ucVipName.Location = new Point(261, 50);
            this.ucVipName.MaxLength = 10;
            this.ucVipName.Name = "ucVipName";
            this.ucVipName.Size = new Size(118, 21);
            this.ucVipName.TabIndex = 3;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = Color.Transparent;
            this.labelEx1.Location = new Point(12, 25);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new Size(59, 12);
            this.labelEx1.TabIndex = 5;
            this.labelEx1.Text = "会员等级:";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = Color.Transparent;
            this.labelEx2.Location = new Point(198, 25);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new Size(59, 12);
            this.labelEx2.TabIndex = 6;
            this.labelEx2.Text = "会  员ID:";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = Color.Transparent;
            this.labelEx3.Location = new Point(198, 53);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new Size(59, 12);
            this.labelEx3.TabIndex = 7;
            this.labelEx3.Text = "姓    名:";
            this.labelEx3.UserProperty = "";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = Color.Transparent;
            this.labelEx5.Location = new Point(197, 165);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new Size(59, 12);
            this.labelEx5.TabIndex = 9;
            this.labelEx5.Text = "密    码:";
            this.labelEx5.UserProperty = "";
            // 
            // ucPassword
            // 
            this.ucPassword.ImeMode = ImeMode.NoControl;
            this.ucPassword.Location = new Point(261, 162);
            this.ucPassword.Name = "ucPassword";
            this.ucPassword.PasswordChar = '*';
            this.ucPassword.Size = new Size(118, 21);
            this.ucPassword.TabIndex = 11;
            // 
            // ucRePassword
            // 
            this.ucRePassword.ImeMode = ImeMode.NoControl;
            this.ucRePassword.Location = new Point(72, 190);
            this.ucRePassword.Name = "ucRePassword";
            this.ucRePassword.PasswordChar = '*';
            this.ucRePassword.Size = new Size(118, 21);
            this.ucRePassword.TabIndex = 12;
            // 
            // ucVipTel
            // 
            this.ucVipTel.ImeMode = ImeMode.NoControl;
            this.ucVipTel.Location = new Point(72, 134);
            this.ucVipTel.Name = "ucVipTel";
            this.ucVipTel.Size = new Size(118, 21);
            this.ucVipTel.TabIndex = 9;
            this.ucVipTel.TextType = 5;
            // 
            // ucMobile
            // 
            this.ucMobile.ImeMode = ImeMode.NoControl;
            this.ucMobile.Location = new Point(261, 134);
            this.ucMobile.Name = "ucMobile";
            this.ucMobile.Size = new Size(118, 21);
            this.ucMobile.TabIndex = 10;
            this.ucMobile.TextType = 5;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = Color.Transparent;
            this.labelEx6.Location = new Point(12, 193);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new Size(59, 12);
            this.labelEx6.TabIndex = 14;
            this.labelEx6.Text = "密码确认:";
            this.labelEx6.UserProperty = "";
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = Color.Transparent;
            this.labelEx7.Location = new Point(12, 137);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new Size(59, 12);
            this.labelEx7.TabIndex = 15;
            this.labelEx7.Text = "电    话:";
            this.labelEx7.UserProperty = "";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = Color.Transparent;
            this.labelEx8.Location = new Point(198, 137);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new Size(59, 12);
            this.labelEx8.TabIndex = 16;
            this.labelEx8.Text = "手    机:";
            this.labelEx8.UserProperty = "";
            // 
            // ucMemo
            // 
            this.ucMemo.ImeMode = ImeMode.NoControl;
            this.ucMemo.Location = new Point(456, 190);
            this.ucMemo.Name = "ucMemo";
            this.ucMemo.Size = new Size(233, 21);
            this.ucMemo.TabIndex = 13;
            // 
            // txtMemo
            // 
            this.txtMemo.AutoSize = true;
            this.txtMemo.BackColor = Color.Transparent;
            this.txtMemo.Location = new Point(393, 193);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new Size(59, 12);
            this.txtMemo.TabIndex = 18;
            this.txtMemo.Text = "备    注:";
            this.txtMemo.UserProperty = "";
            // 
            // ucCardNum
            // 
            this.ucCardNum.ImeMode = ImeMode.NoControl;
            this.ucCardNum.Location = new Point(72, 50);
            this.ucCardNum.MaxLength = 20;
            this.ucCardNum.Name = "ucCardNum";
            this.ucCardNum.Size = new Size(118, 21);
            this.ucCardNum.TabIndex = 2;
            this.ucCardNum.Leave += new EventHandler(this.ucCardNum_Leave);
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = Color.Transparent;
            this.labelEx9.Location = new Point(12, 53);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new Size(59, 12);
            this.labelEx9.TabIndex = 20;
            this.labelEx9.Text = "卡    号:";
            this.labelEx9.UserProperty = "";
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = Color.Transparent;
            this.btnSave.Location = new Point(407, 15);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(71, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存(F2)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // email
            // 
            this.email.ImeMode = ImeMode.NoControl;
            this.email.Location = new Point(72, 106);
            this.email.MaxLength = 30;
            this.email.Name = "email";
            this.email.Size = new Size(118, 21);
            this.email.TabIndex = 7;
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = Color.Transparent;
            this.labelEx10.Location = new Point(12, 109);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new Size(59, 12);
            this.labelEx10.TabIndex = 22;
            this.labelEx10.Text = "电子邮箱:";
            this.labelEx10.UserProperty = "";
            // 
            // lblBirthday
            // 
            this.lblBirthday.AutoSize = true;
            this.lblBirthday.BackColor = Color.Transparent;
            this.lblBirthday.Location = new Point(197, 109);
            this.lblBirthday.Name = "lblBirthday";
            this.lblBirthday.Size = new Size(59, 12);
            this.lblBirthday.TabIndex = 99;
            this.lblBirthday.Text = "会员生日:";
            this.lblBirthday.UserProperty = "";
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.CustomFormat = "yyyy-MM-dd";
            this.dtpBirthday.Format = DateTimePickerFormat.Custom;
            this.dtpBirthday.Location = new Point(261, 106);
            this.dtpBirthday.MaxDate = new DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.dtpBirthday.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.Size = new Size(118, 21);
            this.dtpBirthday.TabIndex = 8;
            this.dtpBirthday.Value = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // btnAlive
            // 
            this.btnAlive.ForeColor = Color.Transparent;
            this.btnAlive.Location = new Point(273, 15);
            this.btnAlive.Name = "btnAlive";
            this.btnAlive.Size = new Size(71, 23);
            this.btnAlive.TabIndex = 3;
            this.btnAlive.Text = "激活(F3)";
            this.btnAlive.UseVisualStyleBackColor = true;
            this.btnAlive.Visible = false;
            this.btnAlive.Click += new EventHandler(this.btnAlive_Click);
            // 
            // rbMale
            // 
            this.rbMale.AutoSize = true;
            this.rbMale.Location = new Point(77, 79);
            this.rbMale.Name = "rbMale";
            this.rbMale.Size = new Size(35, 16);
            this.rbMale.TabIndex = 4;
            this.rbMale.TabStop = true;
            this.rbMale.Text = "男";
            this.rbMale.UseVisualStyleBackColor = true;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = Color.Transparent;
            this.labelEx4.Location = new Point(12, 81);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new Size(59, 12);
            this.labelEx4.TabIndex = 101;
            this.labelEx4.Text = "性    别:";
            this.labelEx4.UserProperty = "";
            // 
            // rbFeMale
            // 
            this.rbFeMale.AutoSize = true;
            this.rbFeMale.Location = new Point(140, 79);
            this.rbFeMale.Name = "rbFeMale";
            this.rbFeMale.Size = new Size(35, 16);
            this.rbFeMale.TabIndex = 5;
            this.rbFeMale.TabStop = true;
            this.rbFeMale.Text = "女";
            this.rbFeMale.UseVisualStyleBackColor = true;
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = Color.Transparent;
            this.labelEx11.Location = new Point(197, 81);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new Size(59, 12);
            this.labelEx11.TabIndex = 103;
            this.labelEx11.Text = "公    历:";
            this.labelEx11.UserProperty = "";
            // 
            // cbxCalen
            // 
            this.cbxCalen.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxCalen.FormattingEnabled = true;
            this.cbxCalen.Location = new Point(261, 78);
            this.cbxCalen.Name = "cbxCalen";
            this.cbxCalen.Size = new Size(118, 20);
            this.cbxCalen.TabIndex = 6;
            // 
            // NKey
            // 
            this.NKey.BackColor = Color.Transparent;
            this.NKey.BackgroundImage = (Image)resources.GetObject("NKey.BackgroundImage");
            this.NKey.IsSendEnter = true;
            this.NKey.IsSendEsc = true;
            this.NKey.Location = new Point(388, 16);
            this.NKey.Name = "NKey";
            this.NKey.Size = new Size(305, 164);
            this.NKey.TabIndex = 105;
            // 
            // btnWrite
            // 
            this.btnWrite.ForeColor = Color.Transparent;
            this.btnWrite.Location = new Point(196, 15);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new Size(71, 23);
            this.btnWrite.TabIndex = 4;
            this.btnWrite.Text = "写卡";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new EventHandler(this.btnWrite_Click);
            // 
            // btnSoftKey
            // 
            this.btnSoftKey.ForeColor = Color.Transparent;
            this.btnSoftKey.Location = new Point(104, 15);
            this.btnSoftKey.Name = "btnSoftKey";
            this.btnSoftKey.Size = new Size(71, 23);
            this.btnSoftKey.TabIndex = 5;
            this.btnSoftKey.Text = "软键盘(&S)";
            this.btnSoftKey.UseVisualStyleBackColor = true;
            this.btnSoftKey.Click += new EventHandler(this.btnSoftKey_Click);
            // 
            // cbxOpertor
            // 
            this.cbxOpertor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxOpertor.FormattingEnabled = true;
            this.cbxOpertor.ImeMode = ImeMode.NoControl;
            this.cbxOpertor.Location = new Point(261, 190);
            this.cbxOpertor.Name = "cbxOpertor";
            this.cbxOpertor.Size = new Size(118, 20);
            this.cbxOpertor.TabIndex = 106;
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = Color.Transparent;
            this.labelEx12.Location = new Point(198, 193);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new Size(59, 12);
            this.labelEx12.TabIndex = 107;
            this.labelEx12.Text = "操 作 员:";
            this.labelEx12.UserProperty = "";
            // 
            // ucOriginPassword
            // 
            this.ucOriginPassword.ImeMode = ImeMode.NoControl;
            this.ucOriginPassword.Location = new Point(72, 162);
            this.ucOriginPassword.Name = "ucOriginPassword";
            this.ucOriginPassword.PasswordChar = '*';
            this.ucOriginPassword.Size = new Size(118, 21);
            this.ucOriginPassword.TabIndex = 109;
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = Color.Transparent;
            this.labelEx13.Location = new Point(12, 165);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new Size(59, 12);
            this.labelEx13.TabIndex = 108;
            this.labelEx13.Text = "原始密码:";
            this.labelEx13.UserProperty = "";
            // 
            // lbtips
            // 
            this.lbtips.AutoSize = true;
            this.lbtips.Location = new Point(12, 221);
            this.lbtips.Name = "lbtips";
            this.lbtips.Size = new Size(209, 12);
            this.lbtips.TabIndex = 110;
            this.lbtips.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // FrmVipInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(701, 319);
            this.Name = "FrmVipInfo";
            this.Text = "FrmVipInfo";
            this.Load += new EventHandler(this.FrmVipInfo_Load);
            this.KeyDown += new KeyEventHandler(this.FrmVipInfo_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
