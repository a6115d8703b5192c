/*
 * A composite control with a caption label, a text box and a drop-down button that lets the user
 * pick an object (the Target) from a popup list. The text box shows the target's DisplayMember
 * property, and Value exposes its ValueMember property. Typing or clicking the button calls
 * ShowPopup, which gets rows either from the OnQueryData handler or from Filter.FilterData and
 * opens the PopupControlHost under the text box. The shared LookupContext reports the user's
 * choice back through its close and clear handlers, which set or reset Target. DataBinding loads
 * Value from a model's BindingName property and turns on modification tracking.
 */
using System;
using IBindingControl = EVMETOR.Win.IBindingControl;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using EVMETOR.Renbenor.Common;
using EVMETOR.Win.Controls.ComplexCombox;
using ControlHelper = EVMETOR.Win.Extensions;
using ITypeFinder = EVMETOR.Core.ITypeFinder;
using AppDomainTypeFinder = EVMETOR.Core.AppDomainTypeFinder;

namespace EVMETOR.Renbenor.ExControls.ComplexCombox
{
    /// <summary>
    /// 可定制下拉列表框
    /// </summary>
    public partial class ComplexCombox : UserControl, IBindingControl
    {
        public ComplexCombox()
        {
            InitializeComponent();
            this.Width = 200;
            // Forwards the text box's focus, click, key and double-click events, so handlers
            // attached to the user control fire when the inner text box is used.
            this.txtEdit.Enter += (s, e) =>
            {
                OnEnter(e);
            };
            this.txtEdit.Leave += (s, e) =>
            {
                OnLeave(e);
            };

            this.txtEdit.Click += (s, e) =>
            {
                OnClick(e);
            };

            this.txtEdit.KeyDown += (s, e) =>
            {
                OnKeyDown(e);
            };

            this.txtEdit.DoubleClick += (s, e) =>
            {
                OnDoubleClick(e);
            };

            // The host and the context refer to each other: the host is built around the context,
            // and the context is then given the host. Both links must exist before ShowPopup runs.
            _normoalHost = new PopupControlHost(_lookupContext);

            _lookupContext.PopupControlHost = _normoalHost;
            // The panel is a form of its own: it goes with the box.
            this.Disposed += (s, e) => _normoalHost.Dispose();
            txtEdit.TextChanged += new EventHandler(txtValue_TextChanged);
            this.Leave += new EventHandler(this_Leave);
            this.Paint += new PaintEventHandler(ComplexCombox_Paint);
            // Resetting _isPopupOpened lets the next ShowPopup open the panel again. Removing the
            // message filter stops CloseHost from running on later clicks anywhere in the
            // application.
            this._normoalHost.Closed += (s, e) =>
            {
                //弹出面板关闭后发生的事件
                _isPopupOpened = false;
                if (mf != null)
                {
                    Application.RemoveMessageFilter(mf);
                }
            };
            this.btnShow.Click += new EventHandler(btnShow_Click);

            // These two handlers are how the popup reports back: one after a row is picked, the
            // other when the selection is cleared.
            _lookupContext.CloseHandler += lookupContext_CloseHandler;
            _lookupContext.ClearHandler += lookupContext_ClearHandler;
            //加上文本绑定
            _lookupContext.AddListen(this.txtEdit);

            txtEdit.LostFocus += new EventHandler(txtValue_LostFocus);
        }

        /// <summary>
        /// In design mode with a BindingName set, the box shows the placeholder "绑定到#name#" in
        /// blue. At run time any leftover placeholder is wiped. TextChanged and ShowPopup both skip
        /// the placeholder, so it never triggers a lookup.
        /// </summary>
        void ComplexCombox_Paint(object sender, PaintEventArgs e)
        {
            if (ControlHelper.IsInDesignMode(this))
            {
                if (!string.IsNullOrEmpty(BindingName))
                {

                    txtEdit.Text = "绑定到#" + BindingName + "#";
                    txtEdit.ForeColor = Color.Blue;
                    AdjustmentSize();
                }

            }
            else
            {
                if (txtEdit.Text.StartsWith("绑定到#"))
                {
                    Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// The panel is closed unless it holds focus. Text that never resolved to a Target is
        /// dropped when focus leaves the box.
        /// </summary>
        void txtValue_LostFocus(object sender, EventArgs e)
        {
            if (!this._normoalHost.Focused)
            {
                this._normoalHost.Close();
            }
            //如果没有目标，那么清空文本
            if (_target == null)
            {
                txtEdit.Text = string.Empty;
            }
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        void CloseHost()
        {
            int mouseX, mouseY;
            mouseX = Control.MousePosition.X;
            mouseY = Control.MousePosition.Y;
            
            // The panel stays open only when the click lands inside the rectangle from hostPoint
            // to hostPoint plus the host size, edges included. For example, with hostPoint
            // (100,200) and a 300x150 host, a click at (400,300) keeps it open, while a click at
            // (401,300) closes it.
            if ((mouseX < this.hostPoint.X)
                || (mouseX > this.hostPoint.X + _normoalHost.Width)
                || (mouseY < this.hostPoint.Y)
                || (mouseY > this.hostPoint.Y + _normoalHost.Height))
            {
                _normoalHost.Close();
                this._isPopupOpened = false;
                if (mf != null)
                {
                    Application.RemoveMessageFilter(mf);
                }
            }
        }

        /// <summary>
        /// TargetChanging is raised with null here. The Target = null below raises it again through
        /// the setter's null branch, so handlers see two null notifications.
        /// </summary>
        void lookupContext_ClearHandler(object sender)
        {
            //清除对应
            if (TargetChanging != null)
            {
                TargetChanging(this, new TargetChangingEventArgs(null));
            }
            _normoalHost.Close();
            Target = null;
            Text = string.Empty;
        }

        /// <summary>
        /// Target is only taken from the context value when that value's type has a public instance
        /// property named exactly DisplayMember, compared case-sensitively. Otherwise the panel
        /// closes and Target stays as it was.
        /// </summary>
        void lookupContext_CloseHandler(object sender)
        {
            LookupContext ctx = sender as LookupContext;
            object target = ctx.ContextValue;
            Type type = target.GetType();
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo pro in properties)
            {
                if (pro.Name.Equals(DisplayMember))
                {
                    Target = target;
                }
            }

            _normoalHost.Close();
        }

		/// <summary>
		/// 大小被改变的时候
		/// </summary>
		/// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // The text box is re-fitted before the base raises Resize, so Resize handlers see the
            // final layout.
            AdjustmentSize();
            base.OnResize(e);
        }

        /// <summary>
        /// ShowPop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnShow_Click(object sender, EventArgs e)
        {
            // An empty condition is passed through to Filter.FilterData unchanged. Focus returns
            // to the text box so typing can go on while the panel is open.
            ShowPopup("");
            this.txtEdit.Focus();
        }

        /// <summary>
        /// Leaving the control with a Target restores the target's display text (trailing
        /// whitespace trimmed), discarding any partial typing. Without a Target, this handler does
        /// nothing, and txtValue_LostFocus clears the text instead.
        /// </summary>
        void this_Leave(object sender, EventArgs e)
        {
            if (Target != null)
            {
                Type type = Target.GetType();
                PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (PropertyInfo pro in properties)
                {
                    if (pro.Name.Equals(DisplayMember))
                    {
                        object ttt = pro.GetValue(Target, null);
                        Text = ttt == null ? string.Empty : ttt.ToString().TrimEnd();
                    }
                }
                if (_normoalHost != null)
                {
                    _normoalHost.Close();
                }
            }
        }

        /// <summary>
        /// This handler also fires when Text is set from code, such as from the Target setter. In
        /// that case the text equals the target's display text, so no popup opens.
        /// </summary>
        void txtValue_TextChanged(object sender, EventArgs e)
        {
            if (Text.Trim().StartsWith("绑定到#"))
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(txtEdit.Text))
            {
                // Value = null goes through the Target setter's null branch, which writes an empty
                // string. So whitespace-only text ends up as an empty box with no Target.
                this.Value = null;
                return;
            }

            
            object find = null;
            if ((Filter) != null)
            {
                // Value is read from the current Target, so this asks the filter to resolve the
                // current key again. When the filter returns an object equal to Target, no lookup
                // is started.
                find = Filter.FindTargetByKey(Value);
            }
            //如果内容一致那么直接返回
            if (find != null && find.Equals(Target))
            {
                return;
            }

            if (Target != null)
            {
                Type type = Target.GetType();
                PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (PropertyInfo pro in properties)
                {
                    if (pro.Name.Equals(DisplayMember))
                    {
                        object _text = pro.GetValue(Target, null);//显示成员值
                        // A popup opens only when the typed text no longer matches the target's
                        // display value after trimming. For example, Target shows "Beijing" and
                        // the user types "Bei", so ShowPopup("Bei") runs.
                        if (!Text.Trim().Equals(_text.ToString().Trim()))
                        {
                            ShowPopup(Text.Trim());
                        }
                    }
                }
            }
            else
            {
                ShowPopup(Text.Trim());
            }
        }
        public void AdjustmentSize()
        {
            // Both the text box and the button are docked right. For example, 200 wide minus a
            // 59-wide caption minus a 21-wide button leaves 120 for the text box.
            txtEdit.Width = this.Width - lblCaption.Width - btnShow.Width;
        }

        public void ShowPopup(string condition)
        {
            // The placeholder and a missing Filter both stop here. So a DataFilterClass that
            // resolves is needed even when an OnQueryData handler supplies the data.
            if (Text.Equals("绑定到#" + BindingName + "#")) return;
            if (Filter == null)
            {
                return;
            }
            //构建数据源
            object data = null;
            //1,有自定义事件的话
            if (OnQueryData != null)
            {
                // When a handler is attached, DataSource is left to it. FilterData is not called,
                // and the condition is not passed to the handler.
                OnQueryData(this, EventArgs.Empty);
            }
            else
            {//2,由类的类型定义
                data = Filter.FilterData(condition);
                DataSource = data;
            }

            // CanOpenPopupPanel is an auto property and starts false. No panel opens until it is
            // set to true, for example in the designer or by Reset.
            if (CanOpenPopupPanel)
            {
                // Text that already trims to the condition is kept, so typed spaces and the caret
                // stay; any other condition is written into the box.
                Text = string.IsNullOrEmpty(condition) || condition == Text.Trim() ? Text : condition;
                // The panel is opened without taking focus, so keystrokes keep going to the text
                // box. AutoClose is off, so closing is left to the message filter, the focus
                // handlers and the context handlers.
                if ((_isPopupOpened == false))
                {
                    _normoalHost.ChangeRegion = ChangeRegion;
                    _normoalHost.Opacity = Opacity;
                    _normoalHost.CanResize = CanResizePopupPanel;
                    _normoalHost.OpenFocused = false;
                    _normoalHost.AutoClose = false;
                    // Each opening registers a new filter that calls CloseHost on mouse clicks.
                    // The Closed handler removes it again.
                    mf = new MessageFilter();
                    mf.MouseClickEvent = new MouseEvent(CloseHost);
                    System.Windows.Forms.Application.AddMessageFilter(mf);
                    // The point returned by Show is kept as the top-left corner of CloseHost's hit
                    // rectangle.
                    hostPoint = _normoalHost.Show(this.txtEdit, IsCenterPopupPanel);
                    _isPopupOpened = true;
                }
            }
        }

        public void Reset()
        {
            // Popups are turned off while Text and Target are cleared, so the TextChanged events
            // those assignments raise do not open the panel. Afterwards the property is set to
            // true, even if it was false before Reset.
            this.CanOpenPopupPanel = false;
            Text = string.Empty;
            Target = null;
            this.CanOpenPopupPanel = true;
        }

        /// <summary>
        /// The control and its popup host share this context. DataSource and Mapping are read and
        /// written through it.
        /// </summary>
        LookupContext _lookupContext = new LookupContext();

        private PopupControlHost _normoalHost;

        Point hostPoint = Point.Empty;
        /// <summary>
        /// This flag guards against a second Show and a second message filter while the panel is
        /// already open.
        /// </summary>
        private bool _isPopupOpened = false;
        MessageFilter mf = null;

        #region 事件
        /// <summary>
        /// 需要查询数据源的时候触发。如果有此事件托管，那么会响应数据托管的方法
        /// </summary>
        public event QueryDataHandler OnQueryData;
        /// <summary>
        /// 当目标被改变的时候，会触发此事件
        /// </summary>
        public event TargetChangingHandler TargetChanging;
        #endregion

        object _target;
        /// <summary>
        /// 目标
        /// </summary>
        [Browsable(false)]
        public object Target
        {
            get
            {
                return _target;
            }
            set
            {
                // With no value or no DisplayMember, the text and target are cleared and
                // TargetChanging is raised with null. If the value's type has no property named
                // DisplayMember (case-sensitive), the setter returns and leaves everything
                // unchanged.
                if (value == null || string.IsNullOrWhiteSpace(DisplayMember))
                {
                    txtEdit.Text = string.Empty;
                    this._target = null;
                    if (TargetChanging != null)
                    {
                        TargetChanging(this, new TargetChangingEventArgs(this._target));
                    }
                    return;
                }
                PropertyInfo pTextMember = value.GetType().GetProperty(DisplayMember);
                PropertyInfo pValueMember = ValueMember == null ? null : value.GetType().GetProperty(ValueMember);
                if (pTextMember == null)
                {
                    return;
                }
                object _text = pTextMember.GetValue(value, null);

                // Modification is tracked only after DataBinding and only when ValueMember names a
                // property. Value-member values are compared with object.Equals, so a new instance
                // with the same key, such as boxed 3 against boxed 3, is not a change. A first
                // target replacing null always counts as one.
                if (this._listenModify && pValueMember != null)
                {
                    if (this._target != null)
                    {
                        object oldValue = pValueMember.GetValue(this._target, null);
                        object newValue = pValueMember.GetValue(value, null);
                        if (!object.Equals(newValue, oldValue))
                        {
                            ControlHelper.SetModified(this);
                        }
                    }
                    else
                    {
                        ControlHelper.SetModified(this);
                    }
                }
                this._target = value;

                // Text is written before the event is raised, so handlers see the new display
                // text. This write also fires TextChanged, which finds that the text matches and
                // opens nothing.
                Text = _text == null ? string.Empty : _text.ToString().TrimEnd();
                TargetChangingEventArgs arg = new TargetChangingEventArgs(this._target);
                if (TargetChanging != null)
                {
                    TargetChanging(this, arg);
                }
                // A handler can set Cancel to reject the target. The target and text are then
                // cleared, but any modified mark set above stays, and no further event is raised.
                if (arg.Cancel)
                {
                    this._target = null;
                    Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// 列表显示的映射关系
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, string> Mapping
        {
            get
            {
                return this._lookupContext.Mapping;
            }
            set
            {
                // ShowPopup's filter path overwrites DataSource on each lookup, while Mapping is
                // only changed here.
                this._lookupContext.Mapping = value;
            }
        }
        /// <summary>
        /// 将被展示的列表源
        /// </summary>
        [Browsable(false)]
        public object DataSource
        {
            get
            {
                return _lookupContext.DataSource;
            }
            set
            {
                _lookupContext.DataSource = value;
            }
        }
        /// <summary>
        /// 当前文本
        /// </summary>
        [Browsable(false)]
        public override string Text
        {
            get
            {
                return txtEdit.Text;
            }
            set
            {
                // Every write goes to the text box, so setting Text from code runs
                // txtValue_TextChanged.
                txtEdit.Text = value;
            }
        }
        private bool _OpenFocused = false;
        /// <summary>
        /// 弹出面板获得焦点
        /// </summary>
        [Description("设置焦点是否设置到弹出窗体上")]
        [Category("自定义:")]
        [Browsable(true)]
        public bool OpenFocused
        {
            get
            {
                return _OpenFocused;
            }
            set
            {
                _OpenFocused = value;
            }
        }
        private bool _ChangeRegion = false;
        /// <summary>
        /// 更改区域
        /// </summary>
        [Description("设置区域")]
        [Category("自定义:")]
        [Browsable(false)]
        public bool ChangeRegion
        {
            get
            {
                return _ChangeRegion;
            }
            set
            {
                _ChangeRegion = value;
            }
        }
        /// <summary>
        /// 是否可以打开Popup
        /// </summary>
        [Description("是否可以打开Popup面板")]
        [Category("自定义:")]
        [Browsable(true)]
        public bool CanOpenPopupPanel
        {
            set;
            get;
        }
        /// <summary>
        /// 显示目标对象的文本成员
        /// </summary>
        [Description("显示目标对象的文本成员")]
        [Category("自定义:")]
        [Browsable(true)]
        public string DisplayMember
        {
            set;
            get;
        }
        /// <summary>
        /// 绑定目标对象的值成员
        /// </summary>
        [Description("绑定目标对象的值成员")]
        [Category("自定义:")]
        [Browsable(true)]
        public string ValueMember
        {
            set;
            get;
        }

        bool _CanResize = true;
        /// <summary>
        /// 可以改变Popup面板的大小
        /// </summary>
        [Description("设置能否改变Popup面板大小")]
        [Category("自定义:")]
        [Browsable(true)]
        public bool CanResizePopupPanel
        {
            get
            {
                return _CanResize;
            }
            set
            {
                _CanResize = value;
            }
        }

        double _Opacity = 1;
        /// <summary>
        /// 设置Popup面板的透明度
        /// </summary>
        [Description("设置Popup面板透明度")]
        [Category("自定义:")]
        [Browsable(true)]
        public double Opacity
        {
            get
            {
                return _Opacity;
            }
            set
            {
                _Opacity = value;
            }
        }
        string _bindingMember = "";
        /// <summary>
        /// 绑名称
        /// </summary>
        [Description("绑定名称")]
        [Category("自定义:")]
        [Browsable(true)]
        public string BindingName
        {
            set
            {
                _bindingMember = value;
                // Refresh repaints the control, which lets the Paint handler show or clear the
                // design-time placeholder at once.
                this.Refresh();
            }
            get { return _bindingMember; }
        }
        /// <summary>
        /// 目标查询过滤类
        /// </summary>
        [Description("数据过滤类型")]
        [Category("自定义:")]
        [Browsable(true)]
        public string DataFilterClass { get; set; }
        IDataFilter _dataFilter;

        /// <summary>
        /// 数据过滤器
        /// </summary>
        [Browsable(false)]
        public IDataFilter Filter
        {
            get 
            {
                // The filter is created on first use by finding a class named DataFilterClass,
                // ignoring case. Activator needs a public parameterless constructor. If the name
                // is blank, no type is found, or the type does not implement IDataFilter, null is
                // returned and lookup is tried again on the next access.
                if (this._dataFilter == null)
                {
                    if (string.IsNullOrWhiteSpace(DataFilterClass))
                    {
                        return null;
                    }
                    ITypeFinder typeFinder = new AppDomainTypeFinder();
                    Type type = typeFinder.FindClassOfType(DataFilterClass, StringComparison.CurrentCultureIgnoreCase);
                    if (type == null)
                    {
                        return null;
                    }
                    this._dataFilter = Activator.CreateInstance(type) as IDataFilter;
                }
                return this._dataFilter;
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        [Description("标题")]
        [Category("自定义:")]
        [Browsable(true)]
        public string Caption
        {
            get
            {
                return lblCaption.Text;
            }
            set
            {
                lblCaption.Text = value;
                // The text box is re-fitted to the caption's new width.
                this.AdjustmentSize();
            }
        }

        /// <summary>
        /// 值
        /// </summary>
        [Browsable(false)]
        public object Value
        {
            get
            {
                // Value is null whenever BindingName is empty, even with a Target set.
                if (this.Target == null || string.IsNullOrEmpty(this.BindingName))
                {
                    return null;
                }
                // ValueMember is matched ignoring case, unlike the case-sensitive lookup in the
                // Target setter. SingleOrDefault throws if two public properties differ only by
                // case.
                PropertyInfo p = Target.GetType().GetProperties().Where(pp => pp.Name.Equals(ValueMember, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
                if (p == null)
                {
                    return null;
                }

                object v = p.GetValue(Target, null);
                return v;
            }
            set
            {
                if (value == null)
                {
                    this.Target = null;
                    return;
                }

                if (value.GetType() == typeof(string))
                {
                    // Trailing whitespace is cut from string keys before lookup, so "A01   " is
                    // looked up as "A01".
                    value = value.ToString().TrimEnd();
                }


                if (this.Filter == null)
                {
                    return;
                }
                // The result goes through the Target setter, so a key the filter cannot resolve
                // clears the selection. With no Filter, the current Target is left as it was.
                this.Target = this.Filter.FindTargetByKey(value);
            }
        }
        /// <summary>
        /// 弹出面板位置
        /// </summary>
        [Description("是否居中显示弹出面板")]
        [Category("自定义:")]
        [Browsable(true)]
        public bool IsCenterPopupPanel
        {
            get;
            set;
        }


        /// <summary>
        /// 文本背景色
        /// </summary>
        [Description("设置文本颜色")]
        [Category("自定义:")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "WhiteSmoke")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [NotifyParentProperty(true)]
        public Color TextColor
        {
            get
            {
                return txtEdit.BackColor;
            }
            set
            {
                // Despite its name, TextColor sets the text box background, and only assigns it
                // when the colour actually changes.
                if (!value.Equals(txtEdit.BackColor))
                {
                    txtEdit.BackColor = value;
                }
            }
        }

        /// <summary>
        /// 只读
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return txtEdit.ReadOnly;
            }
            set
            {
                // The button is disabled together with the text box, so a read-only box cannot
                // open the popup from either the button or typing.
                btnShow.Enabled = !value;
                txtEdit.ReadOnly = value;
            }
        }

        /// <summary>
        /// This flag stays false until DataBinding has loaded the first value, so that initial load
        /// is never marked as a modification.
        /// </summary>
        bool _listenModify = false;

        #region IBindingControl 成员

        public void DataBinding(object model)
        {
            if (model == null)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(BindingName))
            {
                return;
            }
            // The model property is found by BindingName, ignoring case. Value is set before
            // _listenModify is switched on, so only later Target changes are tracked.
            PropertyInfo p = model.GetType().GetProperties().Where(pp => pp.Name.Equals(BindingName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
            Value = p.GetValue(model, null);
            this._listenModify = true;
        }

        #endregion
    }
}
