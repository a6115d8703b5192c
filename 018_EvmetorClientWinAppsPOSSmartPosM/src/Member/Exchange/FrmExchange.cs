/*
 * A dialog for moving an existing member to a new card number. The new number is typed on the
 * on-screen numeric keypad or filled in by the card reader through the read-card button. Pressing
 * enter on the keypad runs Confirm, which rejects a number that a member lookup already finds and
 * otherwise asks the proxy to exchange the card for the member held in Data. On success the dialog
 * result becomes OK; cancel closes the form. The processor created in the constructor supplies the
 * proxy used for both card reading and member calls.
 */
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.KeyBoard;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Exchange
{
    public partial class FrmExchange : FlatMaskBase
    {
        /// <summary>
        /// Created in the constructor; Search and Confirm reach the card reader and the member
        /// service only through its Proxy.
        /// </summary>
        FrmExchangeProcessor processor;
        #region 属性
        /// <summary>
        /// Member whose card is being replaced; Confirm reads Data.MemberId, so the caller must set
        /// this before the user can press enter.
        /// </summary>
        public MemberData Data { get; set; }
        #endregion 属性

        #region 初始构造
        public FrmExchange()
        {
            InitializeComponent();
            processor = new FrmExchangeProcessor(this);
        }
        #endregion 初始构造
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus goes to the number box once the form is visible, so typed or keypad input
            // lands there first.
            this.txtNewMemberCode.Focus();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }
        /// <summary>
        /// Runs before each keypad key is handled; it returns true only for "enter" and "cancel" to
        /// mark them as handled here, and false for any other key code.
        /// </summary>
        bool keyBoard_keyPress(KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            bool result = false;
            switch (_keyCode)
            {
                case "enter":
                    result = true;
                    Confirm();
                    break;
                case "cancel":
                    result = true;               
                    this.Close();
                    break;
            }
            return result;
        }

        void buttons_click(object sender, EventArgs e)
        {
            // The format string puts the form name at {0} after the button name and text, so the
            // log reads button name, button text, then form name.
            GLog.Instance.WriteLog(String.Format("点击[{1}]按钮[{2}]:{0}", "Member.FrmExchange", (sender as Control).Name, (sender as Control).Text), GLogEnum.User);
            switch ((sender as Control).Name)
            {
                case "btnSearch":
                    Search();
                    break;
            }
            // Focus returns to the number box after every button click, whichever button was
            // pressed.
            this.txtNewMemberCode.Focus();
        }
        #region Private
        private void InitFace()
        {
            SysUIAssistor.SetKeyboardStyle(this.keyBoard, false);
            // Hooked up in OnLoad after the keyboard style is applied, so enter and cancel reach
            // this form.
            this.keyBoard.BeforeKeyPress = keyBoard_keyPress;
        }
        /// <summary>
        /// 搜索
        /// </summary>
        private void Search()
        {
            // A reader error takes precedence over an empty result; in either case the box keeps
            // its previous text.
            SQLResult<string> sqlResult_Card = processor.Proxy.GetCardID();
            if (!String.IsNullOrEmpty(sqlResult_Card.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("使用读卡器读卡异常", sqlResult_Card.ErrMessage);
                return;
            }
            else if (String.IsNullOrEmpty(sqlResult_Card.Data))
            {
                SysUIAssistor.ShowPrompt("读卡提示", "此卡是空卡！");
                return;
            }
            this.txtNewMemberCode.Text = sqlResult_Card.Data;
            return;
        }
        private void Confirm()
        {
            if (String.IsNullOrEmpty(this.txtNewMemberCode.Text))
            {
                SysUIAssistor.ShowPromptWithOffset("请输入新会员号");
                return;
            }

            // The lookup gets the new number as new code, member code and phone; any non-null Data
            // result blocks the exchange.
            MemberQuery param = new MemberQuery();
            param.NewCode = this.txtNewMemberCode.Text;
            param.MemberCode = param.NewCode;
            param.Phone = param.NewCode;
            if (processor.Proxy.SelectById(param).Data != null)
            {
                SysUIAssistor.ShowPrompt("换卡提示", String.Format("新会员号{0}已存在，不能更换到此卡", param.MemberCode));
                return;
            }

            // The member id is set only after the duplicate check passes, so the lookup runs
            // without it.
            param.MemberId = Data.MemberId;

            var sqlResult = processor.Proxy.Exchange(param);
            if (!String.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("换卡失败", sqlResult.ErrMessage);
                return;
            }
            SysUIAssistor.ShowPromptWithOffset("换卡成功!");
            // Failure paths return without a dialog result, leaving the form open for another
            // attempt.
            this.DialogResult = DialogResult.OK;
        }
        #endregion Private
    }
}
