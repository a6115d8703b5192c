/*
 * Provides a selector input built from a borderless TextBoxEx and a DropDownIconEx button that the
 * control paints with a rounded border, and opens a filter or selection form to pick a value.
 * Typed text is handed to TextChangedCallback, which shows the lazily created filter form and
 * calls SearchHandler according to SearchMode. The picked result comes back through SetData, which
 * writes Text and Value into the bound Data object through the Binder member names and raises
 * ValueChanged and AfterSelect. Focus, saving and inputting flags shared by the handlers decide
 * when popups hide, when keys are ignored and which colours RefreshFace_Status applies.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;

using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Default.DropDownIcon;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 通用对话框
    /// </summary>
    public class WinSelect : UserControl
    {
        #region event
        /// <summary>
        /// These are plain delegate fields, not events: the control invokes each one directly after
        /// a null check, and the new modifier hides the UserControl members of the same name, so
        /// handlers attached to the base events are not raised by these code paths.
        /// </summary>
        public new KeyEventHandler AfterKeyDown;
        public new KeyEventHandler AfterKeyUp;
        public new EventHandler TextChanged;
        public new SelectControlDataChangedHandler ValueChanged;
        public new EventHandler LostFocused;
        public SelectControlShowDialogHandler BeforeShowDialog;
        public SelectControlShowDialogHandler AfterShowDialog;
        /// <summary>
        /// Raised with the tag given to SetData, or with the confirmed data reported by the filter
        /// form through filter_afterConfirm.
        /// </summary>
        public WinSelectAfterSelected AfterSelect;
        public new EventHandler ButtonClick;
        /// <summary>
        /// Copied onto any SelectDialogInterface popup in ShowPopupForm before the popup is shown.
        /// </summary>
        public InitFaceHandler InitPopupFormHandler;
        #endregion event

        /// <summary>
        /// Public so callers can reach the inner editor; focus, keys and text changes of this box
        /// drive the whole control through the Custom* callbacks wired in the constructor.
        /// </summary>
        public TextBoxEx TextBox;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// One-shot timer: frmPopup_closed starts it and its Tick stops it at once, so focus is
        /// handed back to the parent a moment after the popup closes.
        /// </summary>
        private Timer popupFormColse_timer;
        private ToolTip tip;
        /// <summary>
        /// Its key-up callback is textBox_keyUp, so Enter and Esc on the button act as they do in
        /// the text box.
        /// </summary>
        public DropDownIconEx button;

        #region field define
        private SearchDialogPresentMode m_searchMode = SearchDialogPresentMode.Dynamic;//当文本改变时显示学习对话框的时机
        private DialogPresentPosition m_dialogPresentPosition = DialogPresentPosition.ScreenCetner;//当显示对话框的时候的显示位置
        private int m_radius = 0; //TextBox边框圆角度
        private Color m_borderColor = Color.Silver; //TextBox边框的颜色
        private Color m_focusForeColor = Color.White;//获得焦点时的颜色
        private Color m_focusBackColor = Color.FromArgb(108, 139, 211); //获得焦点时的背景色
        private Color m_focusBorderColor = Color.Empty;//获得焦点时边框颜色
        private Color m_disableForeColor = SystemColors.GrayText;//不可用时的颜色
        private Color m_disabledBackColor = Color.FromArgb(210, 210, 210);//不可用时的背景颜色
        private Color m_disabledBorderColor = Color.Silver;//不可用时的边框颜色
        /// <summary>
        /// Created on first read of FilterForm and kept until ClearForms sets it back to null.
        /// </summary>
        private Form m_filterFrom = null;
        /// <summary>
        /// Caller-supplied form, used by GetPopupForm only when SearchMode is None.
        /// </summary>
        private Form m_selectForm = null;
        /// <summary>
        /// The form shown by the last ShowPopupForm call; it can be null when GetPopupForm found
        /// nothing, and ClearForms resets it.
        /// </summary>
        private Form m_popupForm = null;
        private SelectMode m_selectMode;
        private bool m_readonly = true;
        private BindConfig m_binder = new BindConfig();//绑定配置
        private string m_enterText = "";//进入控件的时候的文本
        private object m_enterValue="";//进入控件的时候的值
        private string m_previousText = "";//录入文本之前的文本
        private object m_previousValue = null;//录入文本之前的值
        private bool m_isManualPopupFrom = false;//是否强制不随文本变化而变化
        private bool m_isInited = false;//是否已经初始化
        private bool m_isFocused = false; //是否已经获取焦点
        /// <summary>
        /// Set only while TextChangedCallback runs, so that HidePopupForm does not close the popup
        /// that the callback is opening.
        /// </summary>
        private bool m_isInputing = false;//是否正在输入
        /// <summary>
        /// While true, textBox_keyUp and TextChangedCallback return early; SetData sets it for the
        /// "dialog" action and asks UIAssistor to set it back to false with a value of 200.
        /// </summary>
        private bool m_isSaving = false;//正在保存，处于保存状态
        private bool m_isSaved = false;//已保存
        private bool m_isSelectTextWhenEnter = true;//当进入TextBox的时候选择文本
        private bool m_isClearTextWhenEnter = false;//回车的时候清空文本
        private bool m_isSendTabWhenEnter = true;//回车的时候发送Tab键
        private bool m_isClearTextWhenEsc = false;//Esc键的时候清空文本
        /// <summary>
        /// Passed to UIAssistor.AsyncNotRepeatCall as the delay value for CallSearchHandler in
        /// Dynamic mode.
        /// </summary>
        private int m_delaySearchSpan = 250;//延时查询间隔(preformence consideration)
        private SaveReturnConfig m_returnConfig = new SaveReturnConfig();
        private SearchHandler m_serchHandler = null;
        private object m_data;//控件数据
        #endregion field define

        public SearchHandler SearchHandler
        {
            get { return m_serchHandler; }
            set { m_serchHandler = value; }
        }
        public int Radius
        {
            get
            {
                return this.m_radius;
            }
            set
            {
                this.m_radius = value;
            }
        }
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
            }
        }

        #region color
        [Description("Custom")]
        public Color FocusForeColor
        {
            get
            {
                return m_focusForeColor;
            }
            set
            {
                m_focusForeColor = value;
            }
        }
        [Description("Custom")]
        public Color FocusBackColor
        {
            get
            {
                return m_focusBackColor;
            }
            set
            {
                m_focusBackColor = value;
            }
        }
        [Description("Custom")]
        public Color FocusBorderColor
        {
            get
            {
                return m_focusBorderColor;
            }
            set
            {
                m_focusBorderColor = value;
            }
        }
        public Color DisableForeColor
        {
            get
            {
                return this.m_disableForeColor;
            }
            set
            {
                this.m_disableForeColor = value;
            }
        }
        public Color DisabledBackColor
        {
            get
            {
                return this.m_disabledBackColor;
            }
            set
            {
                this.m_disabledBackColor = value;
            }
        }
        public Color DisabledBorderColor
        {
            get
            {
                return this.m_disabledBorderColor;
            }
            set
            {
                this.m_disabledBorderColor = value;
            }
        }
        #endregion color

        /// <summary>
        /// 弹出式按钮样式
        /// </summary>      
        [Description("set control falt style")]
        public SelectButtonStyle SelectButtonStyle
        {
            get
            {
                return this.button.ButtonStyle;
            }
            // Changing the style refreshes size and colours, because OnSizeChanged treats styles
            // whose name starts with "sys" differently.
            set
            {
                this.button.ButtonStyle = value;
                RefreshFace();
            }
        }

        public SearchDialogPresentMode SearchMode
        {
            get
            {
                return m_searchMode;
            }
            set
            {
                m_searchMode = value;
            }
        }

        public DialogPresentPosition DialogPresentPosition
        {
            get
            {
                return m_dialogPresentPosition;
            }
            set
            {
                m_dialogPresentPosition = value;
            }
        }

        /// <summary>
        /// 选择模式
        /// </summary>
        [DefaultValue(SelectMode.One)]
        public SelectMode SelectMode
        {
            get { return m_selectMode; }
            set { m_selectMode = value; }
        }
        public bool ReadOnly
        {
            get
            {
                return m_readonly;
            }
            // Readonly is also copied onto the inner TextBox by RefreshFace_Status, where it
            // replaces the focus colours with DisableForeColor and the control BackColor.
            set
            {
                m_readonly = value;
                RefreshFace();
            }
        }
        /// <summary>
        /// 是否强制不随文本变化而变化
        /// </summary>
        public bool IsManualPopupFrom
        {
            get { return m_isManualPopupFrom; }
            set { m_isManualPopupFrom = value; }
        }

        #region 绑定属性
        /// <summary>
        /// 绑定配置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BindConfig Binder
        {
            get
            {
                return this.m_binder;
            }
            set
            {
                this.m_binder = value;
            }
        }
        public SaveReturnConfig ReturnConfig
        {
            get
            {
                return this.m_returnConfig;
            }
            set
            {
                this.m_returnConfig = value;
            }
        }
        #endregion 绑定属性

        #region 前置状态变量
        /// <summary>
        /// 进入控件之前的控件中的文本
        /// </summary>
        public string EnterText
        {
            get
            {
                return m_enterText;
            }
            set
            {
                m_enterText = value;
            }
        }
        /// <summary>
        /// 进入控件之前的控件中的值
        /// </summary>
        public object EnterValue
        {
            get
            {
                return m_enterValue;
            }
            set
            {
                m_enterValue = value;
            }
        }

        /// <summary>
        /// 录入之前的文本
        /// </summary>
        [Browsable(false)]
        public string PreviousText
        {
            get
            {
                return m_previousText;
            }
            set
            {
                m_previousText = value;
            }
        }

        /// <summary>
        /// 录入之前的值
        /// </summary>
        [Browsable(false)]
        public object PreviousValue
        {
            get
            {
                return m_previousValue;
            }
            set
            {
                m_previousValue = value;
            }
        }
        #endregion 前置状态变量

        #region 结果文本
        /// <summary>
        /// 控件中的文本
        /// </summary>
        [Description("set control text")]
        [Browsable(false)]
        public new string Text
        {
            // Reading Text pulls the display text out of Data and writes it into the TextBox
            // before returning it, so the getter has a side effect; with no Data or no
            // DisplayMember it just returns what the TextBox holds.
            get
            {
                if (this.Data != null && this.Binder != null && !string.IsNullOrEmpty(Binder.DisplayMember))
                {
                    string tmpText = "";
                    // With a ListName, the text is built from the list found at that path; the
                    // display and tail members are handed to Entity.GetValueString.
                    if (this.Data != null && !string.IsNullOrEmpty(Binder.ListName))
                    {
                        object tmpValues = Entity.GetComplexProperty(this.Data, Binder.ListName);
                        //裂项显示
                        if (tmpValues != null) tmpText = Entity.GetValueString(tmpValues, this.Binder.DisplayMember, this.Binder.TailMemeber, false);
                    }
                    else
                    {
                        // 设置当前文本值
                        tmpText = Entity.GetProperty<string>(this.Data, Binder.DisplayMember);

                        //文字后缀
                        if (this.Binder != null && !string.IsNullOrEmpty(Binder.TailMemeber))
                        {
                            string tailText = Entity.GetProperty<string>(this.Data, Binder.TailMemeber);
                            tmpText += "(" + tailText + ")";
                        }

                       
                    }
                    this.TextBox.Text = tmpText;
                }

                return this.TextBox.Text;
            }
            // Writing Text first saves the old box text as PreviousText, then writes the value
            // back into Data only when no ListName is set, because list-bound text is built from
            // the list and cannot be written back.
            set
            {
                PreviousText = this.TextBox.Text;
                // 设置当前文本值
                if (this.Data != null && this.Binder != null && string.IsNullOrEmpty(this.Binder.ListName) && !string.IsNullOrEmpty(Binder.DisplayMember))
                {
                    Entity.SetProperty(this.Data, Binder.DisplayMember, value);
                }
                this.TextBox.Text = value;
            }
        }
        /// <summary>
        /// 控件中的值
        /// </summary>
        [Description("set control value")]
        [Browsable(false)]
        public new object Value
        {
            // Like Text, reading Value refreshes TextBox.Tag from Data when a ValueMemeber is set,
            // and the TextBox Tag is where the current value is stored.
            get
            {
                object result = null;
                if (this.Data != null && this.Binder != null && !string.IsNullOrEmpty(Binder.ValueMemeber))
                {
                    if (!string.IsNullOrEmpty(this.Binder.ListName))
                    {
                        object dataItem = Entity.GetComplexProperty(this.Data, Binder.ListName);
                        // 设置当前(值选项)值
                        if (dataItem != null) result = Entity.GetValueString(dataItem, this.Binder.ValueMemeber, null, false);
                    }
                    else
                    {
                        // 设置当前(值选项)值
                        result = Entity.GetProperty(this.Data, Binder.ValueMemeber);
                    }
                    TextBox.Tag = result;
                }

                return TextBox.Tag;
            }
            // Saves the old Tag as PreviousValue, writes into Data only for a non-list binding,
            // and always stores the new value in TextBox.Tag.
            set
            {
                PreviousValue = TextBox.Tag;
                // 设置当前(值选项)值
                if (this.Data != null && this.Binder != null && string.IsNullOrEmpty(this.Binder.ListName) && !string.IsNullOrEmpty(Binder.ValueMemeber))
                {
                    Entity.SetProperty(this.Data, Binder.ValueMemeber, value);
                }
                TextBox.Tag = value;
            }
        }
        #endregion 结果文本

        #region 外定义属性
        /// <summary>
        /// 控件数据
        /// </summary>
        [Description("data")]
        [Browsable(false)]
        public new object Data
        {
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
            }
        }
        /// <summary>
        /// 自定义属性
        /// </summary>
        public object tag { get; set; }

        /// <summary>
        /// 提示文字
        /// </summary>
        public string Prompt
        {
            get { return TextBox.InputPrompt; }
            set { TextBox.InputPrompt = value; }
        }
        /// <summary>
        /// 未找到结果提示
        /// </summary>
        public string NoFoundPrompt { get; set; }
        /// <summary>
        /// 配置
        /// </summary>
        [Browsable(false)]
        public object Config { get; set; }
        #endregion 外定义属性

        #region 弹出对话框
        /// <summary>
        /// 输入文本变化时弹出的模式对话框
        /// </summary>
        [Browsable(false)]
        [Description("select form")]
        public Form SelectForm
        {
            get
            {
                return m_selectForm;
            }
            set
            {
                m_selectForm = value;
            }
        }
        /// <summary>
        /// 弹出结果的窗口
        /// </summary>
        [Description("the search result form")]
        [Browsable(false)]
        private Form FilterForm
        {
            // The concrete form type is fixed by SelectMode on first access (single or multi
            // list); changing SelectMode later has no effect until ClearForms drops the cached
            // form.
            get
            {
                if (m_filterFrom == null)
                {
                    if (this.SelectMode == SelectMode.One)
                    {
                        m_filterFrom = new FrmDropDownListOne();
                    }
                    else
                    {
                        m_filterFrom = new FrmDropDownListMutil();
                    }
                    m_filterFrom.TopMost = true;
                }

                // In Dynamic mode the list must stay open while the user keeps typing in the
                // TextBox, so hiding on deactivate is switched off on every read of this property.
                if (SearchMode == SearchDialogPresentMode.Dynamic && m_filterFrom is SelectDialogBase)
                {
                    ((m_filterFrom as SelectDialogBase).IsHideWhenDeactivate) = false;
                }

                return m_filterFrom;
            }
        }
        [Browsable(false)]
        public Form PopupForm
        {
            get
            {
                return m_popupForm;
            }
        }
        #endregion 弹出对话框

        #region 控制TextBox行为
        public bool IsSelectTextWhenEnter
        {
            get
            {
                return m_isSelectTextWhenEnter;
            }
            set
            {
                m_isSelectTextWhenEnter = value;
            }
        }
        /// <summary>
        /// 回车的时候清空文本
        /// </summary>
        public bool IsClearTextWhenEnter
        {
            get
            {
                return m_isClearTextWhenEnter;
            }
            set
            {
                m_isClearTextWhenEnter = value;
            }
        }
        public bool IsSendTabWhenEnter
        {
            get
            {
                return m_isSendTabWhenEnter;
            }
            set
            {
                m_isSendTabWhenEnter = value;
            }
        }
        /// <summary>
        /// Esc的时候清空文本
        /// </summary>
        public bool IsClearTextWhenEsc
        {
            get
            {
                return m_isClearTextWhenEsc;
            }
            set
            {
                m_isClearTextWhenEsc = value;
            }
        }
        /// <summary>
        /// 延时查询间隔
        /// </summary>
        public int DelaySearchSpan
        {
            get
            {
                return m_delaySearchSpan;
            }
            set
            {
                m_delaySearchSpan = value;
            }
        }
        #endregion 控制TextBox行为

        #region 控制状态属性
        internal bool IsInited
        {
            get
            {
                return this.m_isInited;
            }
            set
            {
                this.m_isInited = value;
            }
        }
        [Browsable(false)]
        internal bool IsFocused
        {
            get
            {
                return m_isFocused;
            }
            // Focus sits on the inner TextBox, so this flag, not Control.Focused, is the focus
            // state used for colouring and for the delayed leave check.
            set
            {
                m_isFocused = value;
                // Focus sits on the inner TextBox, so the focus colours follow this flag.
                RefreshFace_Status();
                this.Invalidate();
            }
        }
        /// <summary>
        /// 正在保存
        /// </summary>
        [Browsable(false)]
        internal bool IsSaving
        {
            get
            {
                return m_isSaving;
            }
            set
            {
                m_isSaving = value;
            }
        }
        /// <summary>
        /// 已保存
        /// </summary>
        [Browsable(false)]
        internal bool IsSaved
        {
            get
            {
                return m_isSaved;
            }
            set
            {
                m_isSaved = value;
            }
        }
        #endregion 控制状态属性

        #region 构造
        /// <summary>
        /// Double buffering and redraw on resize are turned on because OnPaint draws the whole
        /// rounded background and border itself; the TextBox and button callbacks are then hooked
        /// so their focus, keys and clicks run this control's handlers.
        /// </summary>
        public WinSelect()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.TextBox.IsShowInputPrompt = true;
            this.TextBox.IsShowInputPromptWhenFocused = true;

            this.TextBox.CustomMouseDown = textBox_mouseDown;
            this.TextBox.CustomEnter = textBox_enter;
            this.TextBox.CustomLeave = textBox_leave;
            this.TextBox.CustomKeyDown = textBox_keyDown;
            this.TextBox.CustomKeyUp = textBox_keyUp;
            this.TextBox.CustomTextChanged = textBox_textChanged;

            this.button.CustomMouseEnter = button_mouseEnter;
            this.button.CustomMouseLeave = button_mouseLeave;
            this.button.CustomEnter = button_enter;
            this.button.CustomLeave = button_leave;
            this.button.CustomClick = button_click;
            this.button.CustomKeyUp = textBox_keyUp;
        }

        /// <summary>
        /// Sets the designer-time layout: a read-only borderless TextBox and a 13x14 button inside
        /// a 196x20 control; RefreshFace_Size later moves and resizes both from the real bounds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popupFormColse_timer = new Timer(this.components);
            this.tip = new ToolTip(this.components);
            this.button = new DropDownIconEx();
            this.TextBox = new TextBoxEx();
            this.SuspendLayout();
            // 
            // popupFormColse_timer
            // 
            this.popupFormColse_timer.Interval = 10;
            this.popupFormColse_timer.Tick += new EventHandler(this.frmPopupCloseTimer_Tick);
            // 
            // button
            // 
            this.button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button.BackColor = SystemColors.Control;
            this.button.BackgroundImageLayout = ImageLayout.Center;
            this.button.ButtonStyle = SelectButtonStyle.None;
            this.button.Cursor = Cursors.Hand;
            this.button.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.button.Location = new Point(177, 2);
            this.button.Margin = new Padding(0);
            this.button.Name = "button";
            this.button.Size = new Size(13, 14);
            this.button.TabIndex = 1;
            this.button.TabStop = false;
            // 
            // TextBox
            // 
            this.TextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.TextBox.BorderStyle = BorderStyle.None;
            this.TextBox.InputPrompt = null;
            this.TextBox.IsShowInputPrompt = true;
            this.TextBox.IsShowInputPromptWhenFocused = true;
            this.TextBox.Location = new Point(2, 2);
            this.TextBox.Margin = new Padding(0);
            this.TextBox.Name = "TextBox";
            this.TextBox.PromptOffsetY = 0;
            this.TextBox.ReadOnly = true;
            this.TextBox.Size = new Size(170, 14);
            this.TextBox.TabIndex = 3;
            // 
            // WinSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(224, 224, 224);
            this.Controls.Add(this.button);
            this.Controls.Add(this.TextBox);
            this.Margin = new Padding(4);
            this.Name = "WinSelect";
            this.Size = new Size(196, 20);
            this.Load += new EventHandler(this.winSelect_load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 构造

        #region dispose for extra form

        /// <summary>
        /// The filter form is a separate top-level window, so it is closed here along with the
        /// control; any exception raised while disposing is caught and discarded.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (FilterForm != null) FilterForm.Close();
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch { }
        }

        #endregion dispose for extra form

        #region 控件事件
        /// <summary>
        /// 控件的大小改变过后重新初始化外观
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void win_sizeChanged(object sender, EventArgs e)
        {
            m_isInited = false;
            HidePopupForm();
        }
        /// <summary>
        /// Attached to the MouseDown of every ancestor control, so a click anywhere else on the
        /// form hides the popup.
        /// </summary>
        private void win_click(object sender, EventArgs e)
        {
            HidePopupForm();
        }

        /// <summary>
        /// Places the filter form under the control and requests BindFromEvent by name through
        /// UIAssistor.AsyncCall with a value of 500, so the ancestor chain is walked after loading
        /// has settled.
        /// </summary>
        private void winSelect_load(object sender, EventArgs e)
        {
            //..drop form init!!!
            if (FilterForm != null)
            {
                FilterForm.Location = UIAssistor.GetPopupFormPosition(this, FilterForm);
            }
            RefreshFace();
            UIAssistor.AsyncCall(this, "BindFromEvent", null, 500);
        }
        /// <summary>
        /// Called after the delay set in SetLostStatus; if focus has meanwhile moved between the
        /// TextBox and the button, IsFocused is true again and the leave is ignored.
        /// </summary>
        private void winSelect_leave(object sender, EventArgs e)
        {
            if (IsFocused) return;

            if (PopupForm != null) 
            {                
                    PopupForm.Visible = false;                
            }           
            

            if (LostFocused != null)
            {
                LostFocused(this, e);
            }
        }

        private void textBox_mouseDown(object sender, MouseEventArgs e)
        {
            HidePopupForm();
        }
        /// <summary>
        /// EnterText and EnterValue are taken only when focus comes from outside the control;
        /// moving from the button to the TextBox keeps the values that were there when the user
        /// first entered.
        /// </summary>
        private void textBox_enter(object sender, EventArgs e)
        {
            //记录初始文本
            if (!IsFocused)
            {
                this.EnterText = this.Text;
                this.EnterValue = this.Value;
            }

            IsSaved = false;

            //更新状态文本
            this.PreviousText = this.Text;
            this.PreviousValue = this.Value;

            // A Dynamic popup is left open because typing in the box drives it; in other modes it
            // is hidden on entry.
            if (PopupForm != null && SearchMode != SearchDialogPresentMode.Dynamic)
            {
                PopupForm.Visible = false;
            }

            SetFocus();

            if (IsSelectTextWhenEnter)
            {
                // SelectAll is called later by name through UIAssistor.AsyncCall with a value of
                // 100, after the enter handling has finished.
                UIAssistor.AsyncCall(TextBox, "SelectAll", null, 100);
            }
        }
        private void textBox_leave(object sender, EventArgs e)
        {
            SetLostStatus(e);
        }
        /// <summary>
        /// Return, Up and Down are forwarded to a visible dialog that implements
        /// SelectDialogInterface so it can move or confirm its selection; they are marked handled
        /// even when no dialog is shown, so the TextBox does not act on them itself.
        /// </summary>
        private void textBox_keyDown(object sender, KeyEventArgs e)
        {

            switch (e.KeyCode)
            {
                case Keys.Return:
                case Keys.Up:
                case Keys.Down:
                    if (FilterForm != null && FilterForm.Visible && FilterForm is SelectDialogInterface)
                    {
                        SelectDialogInterface selDialog = FilterForm as SelectDialogInterface;
                        selDialog.ProcessKey(e.KeyCode);
                    }
                    e.Handled = true;
                    break;
                case Keys.Right:

                    break;
            }

            if (AfterKeyDown != null)
            {
                AfterKeyDown(this, e);
            }
        }
        /// <summary>
        /// Skipped while a save is in progress, so the Enter that confirmed a choice does not
        /// reopen the popup.
        /// </summary>
        private void textBox_keyUp(object sender, KeyEventArgs e)
        {
            if (IsSaving) return;

            if (AfterKeyUp != null)
            {
                AfterKeyUp(sender, e);
            }

            switch (e.KeyCode)
            {
                case Keys.Return:
                    // In Static mode Enter runs the search for non-blank text: "  abc " opens the
                    // filter form, while "   " falls through to ButtonClick.
                    if (SearchMode == SearchDialogPresentMode.Static && TextBox.Text.Trim() != "" && !IsManualPopupFrom)
                    {
                        ShowPopupForm("textChanged");
                    }
                    else if (ButtonClick != null)
                    {
                        ButtonClick(this, e);
                    }
                    break;
                // The first Esc only closes an open popup; a second Esc either clears the box or
                // puts back the text and value recorded on entry, depending on IsClearTextWhenEsc.
                case Keys.Escape:
                    if (PopupForm != null && PopupForm.Visible)
                    {
                        PopupForm.Visible = false;
                    }
                    else
                    {
                        this.Text = IsClearTextWhenEsc ? "" : PreviousText;
                        this.Value = IsClearTextWhenEsc ? "" : PreviousValue;
                    }
                    break;
            }
        }
        /// <summary>
        /// Text改变过后Popup出查询界面，并进行查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_textChanged(object sender, EventArgs e)
        {
            UIAssistor.AsyncNotRepeatCall(this, this, "TextChangedCallback", new object[] { sender, e }, 100);

        }

        private void button_mouseEnter(object sender, EventArgs e)
        {
            button.BackColor = SystemColors.ButtonFace;
        }
        private void button_mouseLeave(object sender, EventArgs e)
        {
            button.BackColor = TextBox.BackColor;
        }
        private void button_enter(object sender, EventArgs e)
        {
            SetFocus();            
        }
        private void button_leave(object sender, EventArgs e)
        {
            SetLostStatus(e);            
        }
        /// <summary>
        /// SearchMode None opens SelectForm with the "click" action, which centres it unless
        /// DialogPresentPosition is DropdownList; Static with text opens the filter form under the
        /// box; any other case only raises ButtonClick.
        /// </summary>
        private void button_click(object sender, EventArgs e)
        {
            SetFocus();

            if (SearchMode == SearchDialogPresentMode.None)
            {
                ShowPopupForm("click");
            }
            else if (SearchMode == SearchDialogPresentMode.Static && TextBox.Text.Trim() != "" && !IsManualPopupFrom)
            {
                ShowPopupForm("textChanged");
            }
            else if(ButtonClick!=null)
            {
                ButtonClick(this, e);
            }
        }

        /// <summary>
        /// Drops the reference once the form is hidden, so PopupForm reads null after the popup
        /// disappears.
        /// </summary>
        private void frmPopup_visibleChanged(object sender, EventArgs e)
        {
            if (!m_popupForm.Visible) m_popupForm = null;
        }
        private void frmPopup_closed(object sender, EventArgs e)
        {
            IsFocused = false;
            popupFormColse_timer.Start();
        }
        /// <summary>
        /// Stops at once so it fires only once per start; focus goes to the parent only if the
        /// filter form has not been shown again meanwhile.
        /// </summary>
        private void frmPopupCloseTimer_Tick(object sender, EventArgs e)
        {
            popupFormColse_timer.Stop();
            if (this.Parent != null && !FilterForm.Visible)
            {
                this.Parent.Focus();
            }
        }

        #endregion 控件事件

        #region 用户方法
        /// <summary>
        /// 刷新外观
        /// </summary>
        public void RefreshFace()
        {
            IsInited = false;

            this.button.Refresh();
            RefreshFace_Size();
            RefreshFace_Status();
        }
        /// <summary>
        /// 刷新数据到文本框
        /// </summary>
        public void RefreshData()
        {
            if (this.Data == null || string.IsNullOrEmpty(this.Binder.DisplayMember)) return;

            object prop = Entity.GetProperty(Data, Binder.DisplayMember);
            if (prop != null) this.TextBox.Text = prop.ToString();
            this.TextBox.Focus();
        }

        public void SetData(string _text, object _value, bool _isTriggerValueChanged = false)
        {
            SetData(null, _text, _value, null, _isTriggerValueChanged);
        }
        public void SetData(string _text, object _value, object _tag, bool _isTriggerValueChanged = false)
        {
            SetData(null, _text, _value, _tag, _isTriggerValueChanged);
        }
        /// <summary>
        /// The "dialog" action is the save path: it sets the saving flag at once so key-up and
        /// text-change handlers stay quiet while Text and Value are written.
        /// </summary>
        public void SetData(string _action, string _ntext, object _nvalue, object _tag, bool _isTriggerValueChanged = false, bool _isFinishedSync = false)
        {
            if (_action == "dialog") m_isSaving = true;

            string otext = this.PreviousText == null ? "" : this.PreviousText; ;
            if (_ntext == null) _ntext = "";
            // A change is only detected against PreviousText: old "abc" and new "abc" give false,
            // unless _isFinishedSync is true, which always counts as a change; a null new text is
            // compared as "".
            bool isChanged = _ntext.Equals(otext) && !_isFinishedSync ? false : true;

            // The displayed text and value are written in every case except a finished sync from a
            // dialog, where the box already shows the result.
            if (_action != "dialog" || !_isFinishedSync)
            {
                this.Text = _ntext;
                this.Value = _nvalue;
            }

            this.Tag = _tag;
            // Popups that are not centred on the parent are hidden once a value is set.
            if (PopupForm != null && PopupForm.StartPosition != FormStartPosition.CenterParent)
            {
                PopupForm.Visible = false;
            }
            // ValueChanged receives Data, the text and value as read back through the Binder, and
            // the tag; PreviousText is then moved on to the text currently shown.
            if (_isTriggerValueChanged && isChanged && ValueChanged != null)
            {
                ValueChanged(this, Data, this.Text, this.Value, _tag);
                if (!_isFinishedSync)
                {
                    this.PreviousText = Text;
                }
                else
                {
                    this.PreviousText = TextBox.Text; //异步加载结果
                }
            }
            // After a dialog save, the values just set become the ones Esc restores.
            if (_action == "dialog")
            {
                this.PreviousText = _ntext;
                this.PreviousValue = _nvalue;
            }

            // IsSaving is handed by name to UIAssistor.AsyncSetObjectValue with false and a value
            // of 200, so key and text events from this same step still see it as true.
            UIAssistor.AsyncSetObjectValue(this, "IsSaving", false, 200);
            if (AfterSelect != null) AfterSelect(this, _tag);
        }

        /// <summary>
        /// 给控件设置外部数据,设置当前绑定指向
        /// </summary>
        /// <param name="_data"></param>
        public void SetData(object _data)
        {
            Data = _data;
            if (string.IsNullOrEmpty(Binder.ListName))
            {
                if (!string.IsNullOrEmpty(Binder.DisplayMember))
                {
                    this.Text = this.Text;
                }
                if (!string.IsNullOrEmpty(Binder.ValueMemeber))
                {
                    this.Value = this.Value;
                }
            }
        }

        /// <summary>
        /// 当控件的TextBox会指向Model绑定集合，可以调用本方法进行自动刷新
        /// </summary>
        public void RefreshContent()
        {
            if (Data == null || string.IsNullOrEmpty(this.Binder.ListName)) return;

            if (!string.IsNullOrEmpty(Binder.DisplayMember))
            {
                this.Text = this.Text;
            }
            if (!string.IsNullOrEmpty(Binder.ValueMemeber))
            {
                this.Value = this.Value;
            }
        }
        /// <summary>
        /// 设置当前为触发文本刷新
        /// </summary>
        /// <param name="_isOnlyTag"></param>       
        public void SetFocus(bool _isOnlyTag = false)
        {
            IsFocused = true;
            if (!_isOnlyTag) TextBox.Focus();
        }
        public void AsyncSetFocus(bool _isOnlyTag = false)
        {
            UIAssistor.AsyncCall(this, "SetFocus", new object[]{_isOnlyTag}, 250);
        }

        public void SetTip(string _tip)
        {
            tip.SetToolTip(this, _tip);
            tip.SetToolTip(TextBox, _tip);
            tip.SetToolTip(this.button, _tip);
        }
        /// <summary>
        /// Public entry that positions the popup under the control with the "manual-call" action
        /// and by default shows it modally.
        /// </summary>
        public void ShowPopupForm(bool _isDialog = true)
        {
            ShowPopupForm("manual-call", _isDialog);
        }

        /// <summary>
        /// Closes and forgets both popup forms, so the next FilterForm read builds a fresh form for
        /// the current SelectMode.
        /// </summary>
        public void ClearForms()
        {
            if (m_filterFrom != null)
            {
                m_filterFrom.Close();
                m_filterFrom = null;
            }
            if (m_selectForm != null)
            {
                SelectForm.Close();
                m_selectForm = null;
            }
            m_popupForm = null;
        }
        #endregion 用户方法
        #region 控件方法
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshFace();
            // Copied once when the control loads; changes to IsSendTabWhenEnter after that are not
            // passed on here.
            TextBox.IsSendTabWhenEnter = this.IsSendTabWhenEnter;
        }
        /// <summary>
        /// 自动调整大小改变
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);
            RefreshFace();
        }
        protected override void InitLayout()
        {
            m_isInited = false;

            RefreshFace();
            base.InitLayout();

            this.Refresh();
        }
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);

            // The TextBox follows the control's background unless focused or disabled, with
            // disabled taking precedence.
            Color clr = IsFocused ? FocusBackColor : this.BackColor;
            if (!this.Enabled) clr = DisabledBackColor;
            TextBox.BackColor = clr;
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            RefreshFace();
        }
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            RefreshFace();
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            // For button styles whose name begins with "sys" (any case) the height is held at 22
            // or less and the font size is forced to 9, and the base handler is not called in that
            // branch.
            if (SelectButtonStyle.ToString().Substring(0, 3).ToLower() == "sys")
            {
                if(Height>22) Height=22;
                Font = new Font(Font.FontFamily, 9);
            }
            else
            {
                base.OnSizeChanged(e);
            }
            // The face is refreshed now and again through UIAssistor.AsyncCall with a value of
            // 100, so the layout is redone after the size change has been applied.
            RefreshFace();
            UIAssistor.AsyncCall(this, "RefreshFace", null, 100);
           
            this.Refresh();
        }
        #endregion 控件方法

        private void filter_afterConfirm(object _sender, object _data)
        {
            if (AfterSelect != null)
            {
                AfterSelect(this, _data);
            }
        }
        /// <summary>
        /// The whole face is drawn into an off-screen bitmap and copied in one call; the bitmap is
        /// first filled with the parent's background so the corners outside the rounded shape match
        /// what is behind the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs _esrc)
        {
            Bitmap img = new Bitmap(Width, Height);
            Graphics gp = Graphics.FromImage(img);
            gp.SmoothingMode = SmoothingMode.HighQuality;
            gp.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            PaintEventArgs e = new PaintEventArgs(gp, new Rectangle(0, 0, Width, Height));

            SolidBrush brush = new SolidBrush(Parent.BackColor);
            gp.FillRectangle(brush, e.ClipRectangle);
            Color backClr = this.IsFocused ? FocusBackColor : this.BackColor;
            if (!this.Enabled) backClr = DisabledBackColor;

            // Rounding is requested for all four corners with the same Radius; a Radius of 0 is
            // passed on as is.
            ArcArgsData arcArgs = GraphicsTool.ConvertToArcArguments(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, this.Radius);
            // The rectangle is one pixel narrower and shorter than the control so the right and
            // bottom edges stay inside the bitmap.
            Rectangle rect = new Rectangle(
                e.ClipRectangle.Left,
                e.ClipRectangle.Top,
                e.ClipRectangle.Width - 1,
                e.ClipRectangle.Height - 1);
            BorderTool.FillArcArea(
                gp, rect,
                backClr, Parent.BackColor, arcArgs, true);
            BorderTool.ClipBorder(gp, e.ClipRectangle, backClr, this.Radius);
            // FocusBorderColor defaults to Color.Empty, so a focused control gets no visible
            // border colour unless one is set; disabled overrides both cases.
            Color clr = this.IsFocused ? FocusBorderColor : this.BorderColor;
            if (!this.Enabled) clr = DisabledBorderColor;
            BorderTool.DrawArcBorder(gp, e.ClipRectangle, clr, this.Radius, 1);

            _esrc.Graphics.DrawImage(img, 0, 0);
            brush.Dispose();
            gp.Dispose();
            img.Dispose();

            // m_isInited is handed by name to UIAssistor.AsyncSetObjectValue with true and a value
            // of 200 after painting.
            UIAssistor.AsyncSetObjectValue(this, "m_isInited", true, 200);
        }

        #region private
        /// <summary>
        /// Walks up every parent form and every parent control, attaching handlers that hide the
        /// popup when the window is resized or clicked elsewhere.
        /// </summary>
        private void BindFromEvent()
        {
            Form parentFrm = this.ParentForm;
            for (; parentFrm != null; parentFrm = parentFrm.ParentForm)
            {
                parentFrm.SizeChanged += new EventHandler(win_sizeChanged);
            }
            Control parent = this.Parent;
            for (; parent != null; parent = parent.Parent)
            {
                parent.MouseDown += new MouseEventHandler(win_click);
            }
        }
        /// <summary>
        /// With Padding 0 on a 196x20 control and the 13-pixel designer button, the box starts at x
        /// 2 and gets 196-2-3-13-3 = 175 wide; the button then becomes 16x14 at (177, 3). The box
        /// width uses the button width from before this call's resize.
        /// </summary>
        private void RefreshFace_Size()
        {
            //..text box

            int left = this.Padding.Left <= 1 ? 2 : Padding.Left;
            int right = this.Padding.Right <= 2 ? 3 : Padding.Right;//2012.11.08增加了WAP的选择器的对齐比例
            int x = left, y = 2;
            // Children are centred vertically, and a negative offset is clamped to 0 when a child
            // is taller than the control.
            y = (this.Bounds.Height - TextBox.Height) / 2;
            if (y < 0) y = 0;

            TextBox.Location = new Point(x, y);
            TextBox.Width = this.Bounds.Width - left - right - button.Width - 3;

            //..button
            this.button.Width = this.Height <= 22 ? 16 : 22;
            this.button.Height = this.Height - 6;
            x = this.Bounds.Width - right - button.Width;
            y = (this.Bounds.Height - button.Height) / 2;
            if (y < 0) y = 0;
            this.button.Location = new Point(x, y);
        }
        /// <summary>
        /// Colours are applied in order of precedence: focus first, then ReadOnly (gray text on the
        /// normal background), then disabled; since ReadOnly starts true, the focus colours show
        /// only once ReadOnly is set to false.
        /// </summary>
        protected void RefreshFace_Status()
        {
            TextBox.ForeColor = this.IsFocused ? FocusForeColor : this.ForeColor;
            TextBox.BackColor = this.IsFocused ? FocusBackColor : this.BackColor;
            this.button.BackColor = TextBox.BackColor;
            TextBox.ReadOnly = this.ReadOnly;
            if (this.ReadOnly)
            {
                TextBox.ForeColor = DisableForeColor;
                TextBox.BackColor = this.BackColor;
            }
            if (!this.Enabled)
            {
                TextBox.ForeColor = DisableForeColor;
                TextBox.BackColor = DisabledBackColor;
            }
        }

        /// <summary>
        /// DropdownList positioning places the filter form below the control without a border;
        /// other positions make it a sizable window with minimize and maximize boxes.
        /// </summary>
        private void SetPopupFormLocation()
        {
            if (FilterForm == null) return;
            if (this.DialogPresentPosition == DialogPresentPosition.DropdownList)
            {
                FilterForm.StartPosition = FormStartPosition.Manual;
                FilterForm.FormBorderStyle = FormBorderStyle.None;
                FilterForm.Location = UIAssistor.GetPopupFormPosition(this, PopupForm);
            }
            else
            {
                FilterForm.FormBorderStyle = FormBorderStyle.Sizable;
                FilterForm.MinimizeBox = true;
                FilterForm.MaximizeBox = true;
            }
        }
        /// <summary>
        /// Ignored unless the TextBox has focus and no save is running, so text set from code while
        /// the box is not focused or during SetData does not open the popup.
        /// </summary>
        private void TextChangedCallback(object _sender, EventArgs _e)
        {
            if (!TextBox.Focused || IsSaving) return;

            m_isInputing = true;

            if (FilterForm != null)
            {
                switch (SearchMode)
                {
                    // Dynamic mode: empty text hides the list, new text opens it if hidden, and
                    // while it is visible a search with the current text is requested after
                    // m_delaySearchSpan.
                    case SearchDialogPresentMode.Dynamic:
                        if (string.IsNullOrEmpty(TextBox.Text))
                        {
                            FilterForm.Visible = false;
                        }
                        else if (!FilterForm.Visible)
                        {
                            ShowPopupForm("textChanged");
                        }

                        if (FilterForm.Visible && this.SearchHandler != null)
                        {
                            UIAssistor.AsyncNotRepeatCall(this, this, "CallSearchHandler", null, m_delaySearchSpan);
                        }
                        break;
                    // Static mode waits for Enter or the button, so any open list is hidden while
                    // the user types.
                    case SearchDialogPresentMode.Static:
                        FilterForm.Visible = false;
                        break;
                }
            }

            // Focus is set back on the TextBox before and after raising TextChanged, so opening
            // the popup or running the handler does not leave the caret outside the box.
            TextBox.Focus();
            if (TextChanged != null) TextChanged(TextBox, _e);
            TextBox.Focus();

            m_isInputing = false;
        }
        /// <summary>
        /// Passes the control, the current popup and the text at the time of the call to the search
        /// delegate.
        /// </summary>
        private void CallSearchHandler()
        {
            //call api
            this.SearchHandler(this, PopupForm, TextBox.Text);
        }

        /// <summary>
        /// Shows the form chosen by GetPopupForm; a BeforeShowDialog handler that returns true
        /// cancels the showing and all steps after it.
        /// </summary>
        private void ShowPopupForm(string _action, bool _isDialog = false)
        {
            Form comSelForm = m_popupForm = GetPopupForm(_action);
            if (comSelForm == null) return;

            if (comSelForm is FrmDropDownListOne)
            {
                (comSelForm as FrmDropDownListOne).NoFoundPrompt = this.NoFoundPrompt;
            }

            if (InitPopupFormHandler != null && comSelForm is SelectDialogInterface)
            {
                SelectDialogInterface dlg = comSelForm as SelectDialogInterface;
                dlg.InitFaceHandler = this.InitPopupFormHandler;
            }

            if (BeforeShowDialog != null && BeforeShowDialog(this.ParentForm, this, comSelForm)) { }
            else
            {
                // Modeless popups get filter_afterConfirm as their confirm callback only when none
                // is set, so a callback supplied elsewhere is kept.
                if (!_isDialog)
                {
                    comSelForm.Visible = true;
                    comSelForm.BringToFront();

                    if (comSelForm is SelectDialogInterface)
                    {
                        SelectDialogInterface driSelForm = comSelForm as SelectDialogInterface;
                        if (driSelForm.AfterConfirm == null)
                            driSelForm.AfterConfirm = filter_afterConfirm;
                    }                   
                }
                else
                {
                    // ShowDialog blocks here, so the IsDialog and hide-on-deactivate settings
                    // below reach a modal form only after it has closed.
                    comSelForm.ShowDialog();
                }

                if (comSelForm is SelectDialogInterface)
                {
                    SelectDialogInterface driSelForm = comSelForm as SelectDialogInterface;
                    driSelForm.IsDialog = _isDialog;
                    // Outside Dynamic mode the popup closes itself when it loses activation.
                    if(!(SearchMode == SearchDialogPresentMode.Dynamic)) driSelForm.IsHideWhenDeactivate = true;
                }

                if (AfterShowDialog != null)
                {
                    AfterShowDialog(this.ParentForm, this, comSelForm);
                }

                // A modal popup is finished once ShowDialog returns, so both cached forms are
                // closed and recreated on next use.
                if (_isDialog)
                {
                    ClearForms();
                }
            }
        }

        /// <summary>
        /// SearchMode None uses the caller's SelectForm; every other mode uses the lazily built
        /// FilterForm, and null is returned if that form is missing.
        /// </summary>
        private Form GetPopupForm(string _action)
        {
            Form result = null;
            if (SearchMode != SearchDialogPresentMode.None)
            {
                if (FilterForm != null)
                {
                    result = FilterForm;
                }
            }
            else
            {
                result = SelectForm;
            }
            if (result == null)
            {
                return null;
            }
            else
            {
                //centerscreen,ignore
                result.MaximizeBox = false;
                result.MinimizeBox = false;

                // Typing, manual calls and DropdownList position open the form borderless at the
                // control; a "click" outside DropdownList opens it sizable at the centre of the
                // screen.
                if (_action == "textChanged" || _action == "manual-call" || this.DialogPresentPosition == DialogPresentPosition.DropdownList)
                {
                    result.StartPosition = FormStartPosition.Manual;
                    result.Location = UIAssistor.GetPopupFormPosition(this, result);
                    result.FormBorderStyle = FormBorderStyle.None;
                }
                else
                {
                    result.StartPosition = FormStartPosition.CenterScreen;
                    result.FormBorderStyle = FormBorderStyle.Sizable;
                }                

                // The dialog is told which control to report to and whether one or many items may
                // be picked.
                if (result is SelectDialogInterface)
                {
                    SelectDialogInterface driSelForm = result as SelectDialogInterface;
                    driSelForm.EditControl = this;
                    driSelForm.SelectMode = this.SelectMode;
                }
                return result;
            }
        }
        /// <summary>
        /// Does nothing while TextChangedCallback is running, so clicks and resizes that happen
        /// during typing do not close the list being opened.
        /// </summary>
        public void HidePopupForm()
        {
            if (PopupForm != null && !m_isInputing) PopupForm.Visible = false;
        }
        #endregion 用户方法

        #region 公共存储过程
        /// <summary>
        /// Returns false when this control or any ancestor is disabled, so a control inside a
        /// disabled panel counts as disabled even though its own Enabled is true.
        /// </summary>
        protected bool GetEnabled()
        {
            Control tmpCtl = this;
            for (; tmpCtl != null; tmpCtl = tmpCtl.Parent)
            {
                if (!tmpCtl.Enabled) return false;
            }
            return true;
        }
        /// <summary>
        /// Leaving the TextBox or the button clears the focus flag at once, but requests
        /// winSelect_leave by name through UIAssistor.AsyncCall with a value of 100, so a move
        /// between the two children can set the flag again before the leave is acted on.
        /// </summary>
        private void SetLostStatus(EventArgs e)
        {
            IsFocused = false;
            UIAssistor.AsyncCall(this, "winSelect_leave", new object[]{this,e}, 100);
        }
        #endregion 公共存储过程
    }
}
