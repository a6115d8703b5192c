/*
 * Small clickable icon that pops up an on-screen keyboard form for a linked input control. A left
 * click builds the KeyBoardForm once, with CreateKeyboardForm copying this control's style, color,
 * font, size and offset settings into a keyboard of the chosen type. The same click then toggles
 * the popup and moves focus to the linked control. The first show hooks the linked control's Enter
 * and Leave events and the parent form's move, resize, visibility and closing events, which hide
 * or close the popup. Leaving the linked control hides the popup after a delay unless focus has
 * come back, and puts back the linked control's select-text-on-enter setting.
 */
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls.Default.Numeric;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WinControls.Default.KeyBoard
{
    public class KeyBoardIcon : UserControl
    {
        /// <summary>
        /// Input control the keyboard types into; it is also handed to the keyboard, the popup form
        /// and its face data when the popup is built.
        /// </summary>
        private Control m_linkControl;

        private KeyBoardStyle m_keyStyle = KeyBoardStyle.White;

        private KeyBoardStyle m_keyConfirmStyle = KeyBoardStyle.Green;

        private Color m_keyConfirmForeColor = Color.White;

        private Color m_keyConfirmBackColor = Color.Orange;

        private KeyBoardStyle m_keyDeleteStyle = KeyBoardStyle.Silver;

        private Color m_keyDeleteForeColor = Color.White;

        private Color m_keyDeleteBackColor = Color.Orange;

        private KeyBoardStyle m_keyMoneyStyle = KeyBoardStyle.LightRed;

        private Color m_keyMoneyForeColor = Color.White;

        private Color m_keyMoneyBackColor = Color.Empty;

        private int m_keySpace = 2;

        private int m_keyBorderIndent = 3;

        private int m_keyBorderRadius = 16;

        private Color m_keyBorderColor = Color.FromArgb(210, 210, 210);

        private Color m_keyBackColor = Color.White;

        private Color m_keyClickBackColor = Color.LimeGreen;

        private KeyBoarType m_keyBoardType = KeyBoarType.Numeric;

        /// <summary>
        /// Default popup size; CreateKeyboardForm copies it into the face data Width and Height.
        /// </summary>
        private Size m_keyBoardSize = new Size(415, 220);

        /// <summary>
        /// Horizontal shift applied to the popup position when it is built; CreateKeyboardForm
        /// subtracts a further 10.
        /// </summary>
        private int m_keyboardOffsetX = 0;

        private int m_keyboardOffsetY = 10;

        private Color m_keyBoardBackColor = Color.White;

        private Color m_keyForeColor = Color.Black;

        private Font m_keyFont = new Font("微软雅黑", 20F);

        private Padding m_keyboardPadding = new Padding(2);

        /// <summary>
        /// Back color saved on the first mouse enter; Color.Empty means nothing has been saved yet.
        /// </summary>
        private Color m_obackColor = Color.Empty;

        /// <summary>
        /// Optional callback invoked once when the popup is built, after all default settings are
        /// copied, so it can override them on the keyboard.
        /// </summary>
        public SetKeyBoardStyleHandler SetKeyboardStyleHandler;

        /// <summary>
        /// Popup form, built on the first left click and reused for every later click.
        /// </summary>
        private KeyBoardForm m_form = null;

        /// <summary>
        /// False until SwitchPopupVisible has run once; it changes how that method treats a popup
        /// that is already visible.
        /// </summary>
        private bool m_isInit = false;

        private bool m_isResetAttributes = true;

        /// <summary>
        /// Key-press hook handed to the keyboard when the popup is built.
        /// </summary>
        public BeforeBoardKeyPress BeforeKeyPress;

        public KeyBoardIcon()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        private bool m_isEnterAsTab;

        /// <summary>
        /// Must be set before the first click, because BindLinkControl subscribes to this control's
        /// events without a null check.
        /// </summary>
        public System.Windows.Forms.Control LinkControl
        {
            get { return m_linkControl; }
            set
            {
                // The TextBoxUC check runs on the newly assigned control.
                m_linkControl = value;
                // For a TextBoxUC, the text box gets a reference back to this icon, so the link
                // runs both ways.
                if (m_linkControl is TextBoxUC)
                {
                    (m_linkControl as TextBoxUC).KeyBoardIcon = this;
                }
            }
        }

        public System.Windows.Forms.Padding KeyboardPadding
        {
            get { return m_keyboardPadding; }
            set { m_keyboardPadding = value; }
        }

        public int KeySpace
        {
            get { return m_keySpace; }
            set { m_keySpace = value; }
        }

        public int KeyBorderIndent
        {
            get { return m_keyBorderIndent; }
            set { m_keyBorderIndent = value; }
        }

        public System.Drawing.Color KeyBorderColor
        {
            get { return m_keyBorderColor; }
            set { m_keyBorderColor = value; }
        }

        public System.Drawing.Color KeyBackColor
        {
            get { return m_keyBackColor; }
            set { m_keyBackColor = value; }
        }

        public int KeyBorderRadius
        {
            get { return m_keyBorderRadius; }
            set { m_keyBorderRadius = value; }
        }

        public System.Drawing.Color KeyClickBackColor
        {
            get { return m_keyClickBackColor; }
            set { m_keyClickBackColor = value; }
        }

        public KeyBoardStyle KeyStyle
        {
            get { return m_keyStyle; }
            set
            {
                m_keyStyle = value;
                RefreshFace();
            }
        }

        public KeyBoardStyle KeyConfirmStyle
        {
            get { return m_keyConfirmStyle; }
            set { m_keyConfirmStyle = value; }
        }

        public System.Drawing.Color KeyConfirmForeColor
        {
            get { return m_keyConfirmForeColor; }
            set { m_keyConfirmForeColor = value; }
        }

        public System.Drawing.Color KeyConfirmBackColor
        {
            get { return m_keyConfirmBackColor; }
            set { m_keyConfirmBackColor = value; }
        }

        public KeyBoardStyle KeyDeleteStyle
        {
            get { return m_keyDeleteStyle; }
            set { m_keyDeleteStyle = value; }
        }

        /// <summary>
        /// 删除键　文本颜色
        /// </summary>
        public System.Drawing.Color KeyDeleteForeColor
        {
            get { return m_keyDeleteForeColor; }
            set { m_keyDeleteForeColor = value; }
        }

        /// <summary>
        /// 删除键　背景颜色
        /// </summary>
        public System.Drawing.Color KeyDeleteBackColor
        {
            get { return m_keyDeleteBackColor; }
            set { m_keyDeleteBackColor = value; }
        }

        /// <summary>
        /// 金额键文本颜色
        /// </summary>
        public Color KeyMoneyForeColor
        {
            get { return m_keyMoneyForeColor; }
            set { m_keyMoneyForeColor = value; }
        }

        /// <summary>
        /// 金额键的背景颜色
        /// </summary>
        public Color KeyMoneyBackColor
        {
            get { return m_keyMoneyBackColor; }
            set { m_keyMoneyBackColor = value; }
        }

        /// <summary>
        /// 金额键的颜色种类
        /// </summary>
        public KeyBoardStyle KeyMoneyStyle
        {
            get { return m_keyMoneyStyle; }
            set { m_keyMoneyStyle = value; }
        }

        /// <summary>
        /// 是否将回车键相当于tab键
        /// </summary>
        public bool IsEnterAsTab
        {
            get { return m_isEnterAsTab; }
            set { m_isEnterAsTab = value; }
        }

        /// <summary>
        /// Copied to the keyboard as IsDisabledHideKey when the popup is built.
        /// </summary>
        private bool m_isDisabledHideKey;

        public bool IsDisabledHideKey
        {
            get { return m_isDisabledHideKey; }
            set { m_isDisabledHideKey = value; }
        }

        /// <summary>
        /// When set, the popup is centered horizontally on this form as it is built, replacing the
        /// X offset.
        /// </summary>
        private Form m_locationReferForm;
        public Form LocationReferForm
        {
            get { return m_locationReferForm; }
            set { m_locationReferForm = value; }
        }

        /// <summary>
        /// 弹出键盘的边框颜色
        /// </summary>
        public Color BorderColor { get; set; } = Color.Silver;

        /// <summary>
        /// 弹出键盘的圆角半径
        /// </summary>
        public int Radius { get; set; } = 16;

        /// <summary>
        /// Chooses the Numeric, Money or Default keyboard class in CreateKeyboardForm; changing it
        /// after the popup exists has no effect.
        /// </summary>
        public KeyBoarType KeyBoardType
        {
            get { return m_keyBoardType; }
            set { m_keyBoardType = value; }
        }

        //键盘大小

        public Size KeyBoardSize
        {
            get { return m_keyBoardSize; }
            set { m_keyBoardSize = value; }
        }

        public int KeyboardOffsetX
        {
            get { return m_keyboardOffsetX; }
            set { m_keyboardOffsetX = value; }
        }

        public int KeyboardOffsetY
        {
            get { return m_keyboardOffsetY; }
            set { m_keyboardOffsetY = value; }
        }

        public Color KeyForeColor
        {
            get { return m_keyForeColor; }
            set { m_keyForeColor = value; }
        }

        public Font KeyFont
        {
            get { return m_keyFont; }
            set { m_keyFont = value; }
        }

        public Color KeyBoardBackColor
        {
            get { return m_keyBoardBackColor; }
            set { m_keyBoardBackColor = value; }
        }

        private bool m_isFocused = false;
        /// <summary>
        /// The setter also passes the same value to the parent form's IsFocused member through the
        /// SetProperty extension.
        /// </summary>
        public bool IsFocused
        {
            get { return m_isFocused; }
            set
            {
                m_isFocused = value;
                if (this.ParentForm != null)
                {
                    // Runs only when the icon sits on a form; otherwise only the local flag
                    // changes.
                    this.ParentForm.SetProperty("IsFocused", value);
                }
            }
        }

        /// <summary>
        /// Null until the first left click builds the popup.
        /// </summary>
        public Form PopupForm
        {
            get { return m_form; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Linked control's IsSelectTextWhenEnter value captured on click; DelayLostFocus writes it
        /// back.
        /// </summary>
        private bool m_isSelectTextWhenEnter = false;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The face is refreshed only at run time, not inside the designer.
            if (!DesignMode)
            {
                RefreshFace();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Captured only on the first entry, so later hovers keep the original color;
            // OnMouseLeave writes it back.
            if (m_obackColor == Color.Empty)
            {
                m_obackColor = BackColor;
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.BackColor = m_obackColor;
            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button opens or closes the popup.
            if (e.Button == MouseButtons.Left)
            {
                // The return value is not needed; the call guarantees that m_form exists for the
                // lines below.
                CreateKeyboardForm();
                // A hidden popup is marked as inputting and shown, which also binds the events on
                // first use; a visible one is just hidden.
                if (!m_form.Visible)
                {
                    m_form.SetProperty("IsInputing", true);
                    SwitchPopupVisible();
                }
                else
                {
                    m_form.Visible = false;
                }




                if (m_linkControl != null)
                {
                    // The link control's select-on-enter flag is turned off so that focusing it
                    // here does not select its text. DelayLostFocus later sets the flag again from
                    // the value saved here.
                    m_isSelectTextWhenEnter = m_linkControl.GetValue<bool>("IsSelectTextWhenEnter");
                    m_linkControl.SetProperty("IsSelectTextWhenEnter", false);
                    // Once the events are bound, focusing the linked control runs
                    // linkControl_enter, which sets IsFocused to true.
                    m_linkControl.Focus();
                }
            }

        } private bool m_selectTextWhenEnter;

        /// <summary>
        /// Stored separately from m_isSelectTextWhenEnter, which is the value the click and
        /// lost-focus logic work from.
        /// </summary>
        public bool IsSelectTextWhenEnter
        {
            get { return m_selectTextWhenEnter; }
            set { m_selectTextWhenEnter = value; }
        }

        /// <summary>
        /// Marks focus as inside the linked control and, through UIAssistor with 200 as its delay,
        /// sets the control's select-on-enter flag to false again.
        /// </summary>
        private void linkControl_enter(object sender, EventArgs e)
        {
            IsFocused = true;
            UIAssistor.AsyncSetObjectValue(m_linkControl, "IsSelectTextWhenEnter", false, 200);
        }

        //蓝绿控件失去焦点时，悬浮按钮也要隐藏
        private void linkControl_leave(object sender, EventArgs e)
        {
            // Clearing the flag before the delayed check lets a quick refocus set it back to true,
            // so DelayLostFocus then leaves the popup open.
            IsFocused = false;
            if (m_form != null)
            {
                // DelayLostFocus is invoked by its name as a string, so renaming that method
                // breaks this call.
                UIAssistor.AsyncCall(this, "DelayLostFocus", null, 200);
            }
        }

        #region 设置属性
        /// <summary>
        /// 参照窗体改变大小或者位置或可见状态变化，则浮动按钮或面板应隐藏
        /// </summary>
        private void parent_changed(object sender, EventArgs e)
        {
            // Any move, resize or visibility change of the parent form hides the popup, because
            // its position would no longer match.
            if (m_form != null) m_form.Visible = false;
        }

        /// <summary>
        /// 父窗体关闭的时候，释放显示的浮动界面资源
        /// </summary>
        private void parent_closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (m_form != null)
            {
                // Closing the popup together with the parent keeps it from outliving the form it
                // belongs to.
                m_form.Close();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Chooses between the normal and the disabled keyboard image each time Enabled
            // changes.
            this.BackgroundImage = this.Enabled ? Microsoft.WinControls.Properties.Resources.keyBoard : Microsoft.WinControls.Properties.Resources.keyBoardDisabled;
        }
        #endregion



        private void InitializeComponent()
        {
            // 
            // KeyBoardIcon
            // 
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.BackgroundImage = Microsoft.WinControls.Properties.Resources.keyBoard;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.DoubleBuffered = true;
            this.Name = "KeyBoardIcon";
            this.Size = new System.Drawing.Size(45, 35);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void RefreshFace()
        {
        }

        #region 显示浮动键盘

        /**
         *  绑定对应控件事件进行显示操作
        */
        private void BindLinkControl()
        {
            // Called once, guarded by m_isBinded, so the handlers are never attached twice; the
            // icon must be on a form, since ParentForm is used without a null check.
            Control ctl = this.LinkControl;
            ctl.Enter += new EventHandler(this.linkControl_enter);
            ctl.Leave += new EventHandler(this.linkControl_leave);
            Form pf = this.ParentForm;
            pf.LocationChanged += new EventHandler(this.parent_changed);
            pf.SizeChanged += new EventHandler(this.parent_changed);
            pf.VisibleChanged += new EventHandler(this.parent_changed);
            pf.FormClosing += new FormClosingEventHandler(this.parent_closing);
            // Makes Escape in the inner numeric box or text box target the popup; m_form already
            // exists here because CreateKeyboardForm runs before this.
            if (m_linkControl is NumericUpDownUC) (m_linkControl as NumericUpDownUC).NumericBox.EscControl = m_form;
            else if (m_linkControl is TextBoxUC) (m_linkControl as TextBoxUC).TextBox.EscControl = m_form;
        }



        private bool m_isBinded = false;

        /// <summary>
        /// Returns the cached form when one exists, so every setting below is copied only once;
        /// property changes made after the first click do not reach the popup.
        /// </summary>
        private KeyBoardForm CreateKeyboardForm()
        {
            KeyBoardBase _keyb = null;
            if (m_form != null)
            {
                return m_form;
            }
            else
            {
                switch (this.KeyBoardType)
                {
                    case KeyBoarType.Numeric:
                        _keyb = new KeyBoardNumeric() { KeyStyle = KeyStyle };
                        break;
                    case KeyBoarType.Money:
                        // Only the money keyboard also receives the money key style and colors.
                        _keyb = new KeyBoardMoney() { KeyStyle = KeyStyle, KeyMoneyStyle = KeyMoneyStyle, KeyMoneyForeColor = KeyMoneyForeColor, KeyMoneyBackColor = KeyMoneyBackColor };
                        break;
                    case KeyBoarType.Default:
                        _keyb = new KeyBoardDefault() { KeyStyle = KeyStyle };
                        break;
                }
                _keyb.BeforeKeyPress = this.BeforeKeyPress;
                _keyb.KeyBoardIcon = this;
                _keyb.KeyConfirmStyle = KeyConfirmStyle;
                _keyb.KeyConfirmForeColor = KeyConfirmForeColor;
                _keyb.KeyConfirmBackColor = KeyConfirmBackColor;
                _keyb.IsDisabledHideKey = IsDisabledHideKey;
                _keyb.BackColor = KeyBoardBackColor;
                _keyb.ForeColor = KeyForeColor;
                _keyb.KeyBackColor = KeyBackColor;
                _keyb.Font = KeyFont;
                _keyb.Padding = this.KeyboardPadding;
                _keyb.KeySpace = this.KeySpace;
                _keyb.KeyBorderIndent = KeyBorderIndent;

                _keyb.LinkControl = LinkControl;
                // Always true here, independent of this control's IsEnterAsTab value.
                _keyb.IsEnterAsTab = true;

                _keyb.IsDisabledHideKey = IsDisabledHideKey;
                // m_form is null on this branch, so a new form is always built here.
                m_form = m_form ?? new KeyBoardForm(_keyb);
                m_form.LinkControl = LinkControl;
                m_form.KeyIcon = this;
                m_form.KeyBoardType = KeyBoardType;
                m_form.KeyBoard = _keyb;
                m_form.KeyBoardBackColor = KeyBoardBackColor;

                #region 扩展面板属性赋值
                // Face data: rounded border with Radius, no shadow width, full opacity, no arrow,
                // and the size taken from KeyBoardSize.
                m_form.FaceExtensionData = new FormFaceExtensionData();
                m_form.FaceExtensionData.BorderColor = BorderColor;
                m_form.FaceExtensionData.ArcArgsData = new ArcArgsData(Radius);
                m_form.FaceExtensionData.BackColor = KeyBoardBackColor;
                m_form.FaceExtensionData.ShadowWidth = 0;
                m_form.FaceExtensionData.ShadowColor = Color.Gray;
                m_form.FaceExtensionData.LinkControl = LinkControl;
                m_form.FaceExtensionData.Width = KeyBoardSize.Width;
                m_form.FaceExtensionData.Height = KeyBoardSize.Height;
                m_form.FaceExtensionData.Opacity = 1;
                m_form.FaceExtensionData.ArrowDockStyle = ArrowDockStyle.None;
                #endregion
                // Runs after the defaults and before InitDefaultFace, so its changes to the
                // keyboard take effect.
                if (SetKeyboardStyleHandler != null)
                {
                    SetKeyboardStyleHandler(this, _keyb);
                }

                m_form.IsIgnoreLocationOverflow = true;//忽略显示范围，键盘有特殊的定位处理
                m_form.InitDefaultFace();

                // The offsets shift whatever position the form has after InitDefaultFace; with the
                // defaults (0, 10), Left moves by -10 and Top by +10.
                m_form.Left = m_form.Left + KeyboardOffsetX - 10;
                m_form.Top = m_form.Top + KeyboardOffsetY;

                if (LocationReferForm != null)
                {
                    // Example: a refer form with Left 100 and Width 800 and a popup 415 wide gives
                    // Left = 100 + 385 / 2 = 292 (integer division); the Top offset is kept.
                    m_form.Left = LocationReferForm.Left + (LocationReferForm.Width - m_form.Width) / 2;
                }
                return m_form;
            }
        }

        /// <summary>
        /// 弹出面板
        /// </summary>
        private void SwitchPopupVisible()
        {
            // Binding is delayed until the first show, when LinkControl and ParentForm are
            // expected to be set.
            if (!m_isBinded)
            {
                BindLinkControl();
                m_isBinded = true;
            }
            KeyBoardForm _form = m_form;
            // Only on the very first call is a popup that is already visible hidden; otherwise,
            // and on every later call, the popup is shown.
            if (_form != null && !m_isInit && _form.Visible)
            {
                _form.Visible = false;
            }
            else
            {
                _form.Visible = true;
                _form.Show();
            }
            // Keeps the popup above other windows after it is shown.
            _form.BringToFront();
            m_isInit = true;
        }
        #endregion

        /// <summary>
        /// Hides the popup but keeps it, so the next click shows the same form again.
        /// </summary>
        public void HideKeyBoard()
        {
            if (m_form != null)
            {
                m_form.Visible = false;
            }
        }

        private void DelayLostFocus()
        {
            // Focus came back to the linked control during the delay, so the popup stays and the
            // flag is not restored.
            if (IsFocused) return;
            if (m_linkControl != null)
            {
                m_linkControl.SetProperty("IsSelectTextWhenEnter", m_isSelectTextWhenEnter);
            }
            if (m_form != null)
            {
                m_form.Visible = false;
            }
        }



    }
}
