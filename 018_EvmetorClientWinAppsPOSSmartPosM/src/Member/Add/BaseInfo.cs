/*
 * Member-creation form page: it shows a member record in entry fields and reads it back, checks
 * it, and inserts it through the member proxy. After a successful insert it can optionally write
 * the member code to a card through the card-reader proxy, then closes the owning FrmAdd. InitFace
 * runs on load and sets field limits, input prompts and the on-screen keyboard bindings;
 * SetMemberTypeDataSource fills the member-type list that ShowData and GetData rely on. The
 * handwriting dialogs fill the name and memo boxes by replacing their text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Microsoft.WinControls.Default.KeyBoard;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CardReader;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Add
{
    public partial class BaseInfo : UserControl
    {
        public BaseInfo(FrmAdd _mainForm)
        {
            InitializeComponent();
            // The owning form is stored here because InitFace, which runs later on load, gives it
            // to every keyboard icon as the positioning form, and Save closes it after a
            // successful insert.
            mainForm = _mainForm;
        }

        #region 属性
        /// <summary>
        /// 数据
        /// </summary>
		public MemberData Data { get; set; }
        #endregion

        #region 界面加载
        /// <summary>
        /// 设置控件的样式
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Base loading runs first; InitFace then applies limits, prompts and keyboard wiring
            // once, on the first load.
            base.OnLoad(e);
            //界面样式
            InitFace();
        }

        /// <summary>
        /// 按钮点击
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            //日志
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Member.BaseInfo", (sender as Control).Name, (sender as Control).Text), GLogEnum.界面按钮);

            // The click is logged before this type check, so every sender is logged, but only
            // ButtonEx senders reach the switch.
            Microsoft.WinControls.Default.Buttons.ButtonEx s = sender as Microsoft.WinControls.Default.Buttons.ButtonEx;
            if (s == null)
                return;

            switch (s.Name)
            {
                case "btnsetcard":  //写卡
                    // Both card actions need a configured read/write device; when it is missing
                    // the user gets a prompt and nothing is written to the card.
                    if (_card.DevReadWirter == null)
                    {
                        SysUIAssistor.ShowPromptWithOffset("请设置读卡器再使用此功能", "", 30, null,true);
                        return;
                    }
                    // The card gets whatever the member-code box holds at the moment of the click,
                    // not a saved record.
                    _card.DevReadWirter.MakCard(txtMemberCode.Text);
                    break;
                case "btndelecard": //清除
                    if (_card.DevReadWirter == null)
                    {
                        SysUIAssistor.ShowPromptWithOffset("请设置读卡器再使用此功能", "", 30, null, true);
                        return;
                    }
                    _card.DevReadWirter.BlankOut(txtMemberCode.Text);
                    break;
            }
        }

        /// <summary>
        /// 设置键盘类型
        /// </summary>
        public void SetKeyBoardStyleHandler(KeyBoardIcon _keyBoardIcon, KeyBoardBase _keyBoard)
        {
            // The icon argument is ignored, and every linked keyboard gets the same default style
            // applied through the KeyBoardDefault cast.
            SysUIAssistor.SetDefaultKeyboardStyle(_keyBoard as KeyBoardDefault, true);
        }

        private bool keyBoard_keyPress(KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            var result = false;

            if (_keyCode != "enter")
                return result;

            var lkControlName = _keyboard.LinkControl.Name;

            return result;
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        public void ShowData(MemberData _memberData)
        {
            txtMemberCode.Text = _memberData.MemberCode;
            // SelectedValue is matched against the MemberTypeId value member that InitFace sets,
            // so the type list must already be loaded for the selection to take effect.
            cmbMemberType.comboBox.SelectedValue = _memberData.MemberTypeId;
            txtPhone.Text = _memberData.Phone;
            txtMemberName.Text = _memberData.MemberName;
            txtMemo.Text = _memberData.Memo;

            // An empty birthday leaves the picker's current value. A non-empty value must parse
            // with DateTime.Parse, which throws FormatException on text it cannot read; GetData
            // writes values like "1990-05-01", which parse.
            if (!string.IsNullOrEmpty(_memberData.Birthday))
            {
                dtpBirthday.Value = DateTime.Parse(_memberData.Birthday);
            }
            if (_memberData.Sex == "W")
            {
                radioman.Checked = true;
            }
            else
            {
                radiowoman.Checked = true;
            }
            // Both password boxes get the stored password so the match check in ValidateData
            // passes when the user leaves them unchanged.
            txtPassword.Text = _memberData.Password;
            txtConfirmPassword.Text = _memberData.Password;
            SetEnabled();
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public MemberData GetData()
        {
            // A new object is built from the controls on each call, so repeated calls reflect the
            // latest edits.
            var data = new MemberData()
            {
                MemberCode = txtMemberCode.Text,
                Phone = txtPhone.Text,
                MemberName = txtMemberName.Text,
                Birthday = dtpBirthday.Value.ToString("yyyy-MM-dd"),
                Sex = radioman.Checked?"W":"M",
                Password = txtPassword.Text,
                Memo = txtMemo.Text,
            };
            // MemberTypeId is only set when the selected item is a MemberTypeData; with no
            // selection it keeps whatever MemberData starts with.
            var m=cmbMemberType.comboBox.SelectedItem as MemberTypeData;
            if(m!=null)
            {
                data.MemberTypeId = m.MemberTypeId;
            }
            return data;
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        public bool ValidateData()
        {
            // The checks run in field order and stop at the first failure, which shows the flash
            // panel and usually moves focus to the offending field.
            MemberData data = GetData();

            if (String.IsNullOrEmpty(data.MemberCode))
            {
                flash.ShowMessage("", 5 * 1000); 
                txtMemberCode.Focus();
                return false;
            }
            if (data.MemberTypeId<0)
            {
                flash.ShowMessage("", 5 * 1000);
                cmbMemberType.Focus();
                return false;
            }
            // Because InitFace caps the phone box at 11 characters, only a full 11-character entry
            // passes; "1380013800" with 10 characters fails.
            if (this.txtPhone.Text.Length != 11)
            {
                flash.ShowMessage("", 5 * 1000); 
                return false;
            }
            if (String.IsNullOrEmpty(data.MemberName))
            {
                flash.ShowMessage("", 5 * 1000); 
                txtMemberName.Focus();
                return false;
            }
            // The match check uses the raw box text, so two empty boxes pass.
            if (txtConfirmPassword.Text != txtPassword.Text)
            {
                flash.ShowMessage("", 5 * 1000);
                txtConfirmPassword.Focus();
                return false;
            }

            return true;
        }

        public void SetEnabled()
        {}

        public void Save()
        {
            // A failed check returns silently here, because ValidateData has already shown its own
            // message.
            if (!this.ValidateData())
            {
                return;
            }

            //传入会员数据
            MemberData data = GetData();
            //调用新增方法
            var res = _Proxy.Insert(data);
            
            // An error message from the insert keeps the form open with its data, so the user can
            // correct it and save again.
            if (!String.IsNullOrEmpty(res.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("提交数据异常", res.ErrMessage, 0, 0, 0, null, false);
            }
            else
            {
                // The && short-circuits, so the write-card confirmation is never shown when the
                // reader name is "NONE"; a card is written only on OK.
                if (_card.CardReaderName != "NONE" &&
                    SysUIAssistor.ShowConfirmWithOffset("添加成功！是否立即写卡？", "", 30, null, true) == DialogResult.OK)
                {
                    SetCardId(data.MemberCode);
                }

                // The password is cleared before serializing, so the logged JSON does not carry
                // it.
                data.Password = null;
                GLog.Instance.WriteLog(string.Format("新增会员:{0}", Newtonsoft.Json.JsonConvert.SerializeObject(data)), GLogEnum.界面按钮);
                mainForm.Dispose();
                mainForm.Close();
            }
         
        }
        #endregion
        #region 公用方法

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void InitFace()
        {
            //名称汉字输入
            this.txtMemberName.ImeMode = ImeMode.OnHalf;
            this.txtMemberName.IsInputOnlyInputChinese = true;
            
            // These member names must match properties of the items that SetMemberTypeDataSource
            // binds; GetData also expects the items to be MemberTypeData.
            this.cmbMemberType.comboBox.DisplayMember = "MemberTypeName";
            this.cmbMemberType.comboBox.ValueMember = "MemberTypeId";
            this.cmbMemberType.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            // Character limits are 18 for the code, 11 for the phone, 10 for the name, 20 for each
            // password and 25 for the memo.
            this.txtMemberCode.TextBox.MaxLength = 18;
            this.txtPhone.TextBox.MaxLength = 11;
            this.txtMemberName.TextBox.MaxLength = 10;
            this.txtPassword.TextBox.MaxLength = this.txtConfirmPassword.TextBox.MaxLength = 20;
            this.txtMemo.TextBox.MaxLength = 25;

            dtpBirthday.InitFace(); 
            //设置提示文本
            txtPassword.TextBox.InputPrompt = "请输入您的密码";
            txtConfirmPassword.TextBox.InputPrompt = "再次确认密码";
            txtMemberCode.TextBox.InputPrompt = "请输入会员卡号";
            txtPhone.TextBox.InputPrompt = "请输入手机号";
            txtMemberName.TextBox.InputPrompt = "请输入您的姓名";
            txtMemo.TextBox.InputPrompt = "请输入备注";
            this.txtPassword.TextBox.PasswordChar = '*';
            this.txtConfirmPassword.TextBox.PasswordChar = '*';
            
            //初始化及进行键盘绑定
            this.keyBoardMemberCode.LinkControl = this.txtMemberCode;
            //设置定位窗体(主要是修正屏幕宽度对定位款的影响)
            this.keyBoardMemberCode.LocationReferForm = this.mainForm;
            //动态修改数字键盘类型
            this.keyBoardMemberCode.SetKeyboardStyleHandler = SetKeyBoardStyleHandler;
            //绑定按键前事件
            this.keyBoardMemberCode.BeforeKeyPress = keyBoard_keyPress;


            // Each icon is wired the same way as the member-code icon above: its target box, the
            // main form for positioning, the shared style handler and the shared before-keypress
            // hook.
            this.keyBoardPhone.LinkControl = this.txtPhone;
            this.keyBoardPhone.LocationReferForm = this.mainForm;
            this.keyBoardPhone.SetKeyboardStyleHandler = SetKeyBoardStyleHandler;
            //绑定按键前事件
            this.keyBoardPhone.BeforeKeyPress = keyBoard_keyPress;


            this.keyBoardMemberName.LinkControl = this.txtMemberName;
            this.keyBoardMemberName.LocationReferForm = this.mainForm;
            this.keyBoardMemberName.SetKeyboardStyleHandler = SetKeyBoardStyleHandler;
            //绑定按键前事件
            this.keyBoardMemberName.BeforeKeyPress = keyBoard_keyPress;


            this.keyBoardPassword.LinkControl = this.txtPassword;
            this.keyBoardPassword.LocationReferForm = this.mainForm;
            this.keyBoardPassword.SetKeyboardStyleHandler = SetKeyBoardStyleHandler;
            //绑定按键前事件
            this.keyBoardPassword.BeforeKeyPress = keyBoard_keyPress;


            this.keyBoardConfirmPassword.LinkControl = this.txtConfirmPassword;
            this.keyBoardConfirmPassword.LocationReferForm = this.mainForm;
            this.keyBoardConfirmPassword.SetKeyboardStyleHandler = SetKeyBoardStyleHandler;
            //绑定按键前事件
            this.keyBoardConfirmPassword.BeforeKeyPress = keyBoard_keyPress;

            SetEnabled();
        }
        
        private void SetCardId(string _memberCode)
        {
            // Card writing can also be reached from Save, so the device check is repeated here.
            if (_card.DevReadWirter == null)
            {
                SysUIAssistor.ShowPromptWithOffset("请设置读卡器再使用此功能", "", 30, null, true);
                return;
            }
            try
            {
                //读卡类型
                string type = SystemParmProxy.GetValue("rw_type", "NONE");
                // The system parameter defaults to "NONE" when unset. For every type except this
                // one literal, the card is first marked and its current ID read so that an
                // occupied card can be confirmed before being overwritten; for this type the code
                // goes straight to writing.
                if (type != "天宝TBOX"  )
                {
                    var _m = CardReaderProxy.MarkCard(_memberCode);
                    if (!String.IsNullOrEmpty(_m.ErrMessage))
                    {
                        SysUIAssistor.ShowPrompt(_m.ErrMessage);
                        return;
                    }
                    //当卡不为空给出提示
                    var _d = CardReaderProxy.GetCardID();
                    if (!String.IsNullOrEmpty(_d.ErrMessage))
                    {
                        SysUIAssistor.ShowPrompt("读卡提示", _d.ErrMessage);
                        return;
                    }

                    // A null or whitespace-only ID counts as a blank card, so " " trims to length
                    // 0 and writes without asking.
                    if ((_d.Data ?? "").Trim().Length > 0)
                    {
                        if (SysUIAssistor.ShowConfirm(
                                "当前卡已被使用，卡号是:" + _d.Data + ",是否覆盖当前信息？", 0, 0) ==
                            DialogResult.Cancel)
                        {
                            return;
                        }
                    } 
                }
                //卡片充值 无
                var _t = CardReaderProxy.WriteMemeberCardId(_memberCode, 0);
                // Any error text from the write ends the method before the success prompt; the
                // success prompt is reached only when no step returned early or threw.
                if (!String.IsNullOrEmpty(_t.ErrMessage))
                {
                    SysUIAssistor.ShowPrompt("写卡提示", _t.ErrMessage);
                    return;
                }
            }
            catch (Exception e)
            {
                // Exceptions from any reader call are shown as a prompt rather than propagated to
                // Save.
                SysUIAssistor.ShowPrompt("写卡提示", e.Message);
                return;
            }
            SysUIAssistor.ShowPromptWithOffset("写卡成功", "", 30, null, true);
        }

        public void SetMemberTypeDataSource()
        {
            // The returned data is bound even when an error message was shown, so the list
            // reflects whatever the proxy returned.
            var res = _Proxy.GetMemberType();
            if (!String.IsNullOrEmpty(res.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("查询会员类别异常", res.ErrMessage);
            }
            this.cmbMemberType.comboBox.DataSource = res.Data;
        }
        #endregion

        #region 鼠标、删除按键打开手写板
        private void pbHandW_Click(object sender, EventArgs e)
        {
            FrmEtfHand _frmEtfHand = new FrmEtfHand();
            // The handwriting limit of 10 matches the name box's MaxLength. ShowDialog blocks
            // until the pad closes, and its value then replaces the name rather than being
            // appended, with the caret placed at the end.
            _frmEtfHand.MaxLength = 10;
            _frmEtfHand.ShowDialog();
            this.txtMemberName.Text = _frmEtfHand.HandValue;
            this.txtMemberName.Focus();
            this.txtMemberName.TextBox.Select(this.txtMemberName.TextBox.TextLength, 0);//将光标移动到文本的最后位置
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            FrmEtfHand _frmEtfHand = new FrmEtfHand();
            // The memo pad allows 20 characters, below the memo box's limit of 25, and the result
            // replaces the existing memo text.
            _frmEtfHand.MaxLength = 20;
            _frmEtfHand.ShowDialog();
            this.txtMemo.Text = _frmEtfHand.HandValue;
            this.txtMemo.Focus();
            this.txtMemo.TextBox.Select(this.txtMemo.TextBox.TextLength, 0);//将光标移动到文本的最后位置
        }
        #endregion

    }
}
