/*
 * A lookup box made of a caption label, a text box and a drop-down arrow button that opens a popup
 * host driven by a shared LookupContext. Picking an item in the popup fires the context's close
 * callback, which sets Target. The Target setter reads DisplayMember from the chosen object by
 * reflection to fill the text, then raises TargetChanging, which handlers can cancel. Value turns
 * a key into a Target through an IDataFilter built on demand from the DataFilterClass name, and
 * DataBinding reads that key from a model property named BindingName. While the popup is open, a
 * global message filter watches mouse clicks and closes it when a click lands outside the host's
 * bounds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Core;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace EVMETOR.Win.Controls.ComplexCombox
{
    public partial class ComplexCombox_EF : UserControl, IBindingControl
    {
        /// <summary>
        /// 查询数据事件
        /// </summary>
        public event QueryDataHandler OnQueryData;
        /// <summary>
        /// 目标对象改变事件
        /// </summary>
        public event TargetChangingHandler TargetChanging;
        /// <summary>
        /// 存储当前对象
        /// </summary>
        private object _target;
        /// <summary>
        /// 绑定上下文关系
        /// </summary>
        private LookupContext _lookupContext = new LookupContext();
        /// <summary>
        /// 弹出框体
        /// </summary>
        private PopupControlHost _normoalHost;
        /// <summary>
        /// 是否为弹出状态
        /// </summary>
        private bool _isPopupOpened;
        /// <summary>
        /// 框体位置
        /// </summary>
        private Point hostPoint = System.Drawing.Point.Empty;
        /// <summary>
        /// 是否监控对象改变
        /// </summary>
        private bool _listenModify;

        /// <summary>
        /// Registered with the application only while a popup is open; CloseHost removes it, and
        /// ShowPopup removes any earlier instance before adding a new one, so this control keeps at
        /// most one filter registered.
        /// </summary>
        private MessageFilter mf = null;//一个事件过滤器
        /// <summary>
        /// 存储当前对象
        /// </summary>
        [Browsable(false)]
        public object Target { get { return this._target; }
            set
            {
                // Clearing path: a null value or a missing DisplayMember empties the text and
                // target and raises TargetChanging with null; a Cancel set by handlers is not
                // checked on this path.
                if (value == null||string.IsNullOrWhiteSpace(this.DisplayMember))
                {
                    this.txtEdit.Text = string.Empty;
                    this._target = null;
                    if (TargetChanging != null)
                        TargetChanging(this, new TargetChangingEventArgs(_target));
                    return;
                }
                //非空情况下
                PropertyInfo display = value.GetType().GetProperty(this.DisplayMember);  //显示的属性
                // The value property is used only for change tracking below; the display property
                // decides whether the assignment happens at all.
                PropertyInfo values = this.ValueMember == null ? null : value.GetType().GetProperty(this.ValueMember);    //要显示的值属性
                
                // If the new object has no DisplayMember property, the assignment is ignored and
                // the previous target stays in place.
                if (display == null) return;
                object theValue = display.GetValue(value, null);
                // Tracking is on only after DataBinding has run. Old and new keys are compared
                // with object.Equals, so replacing one object with another that has the same key
                // (for example ID 5 and ID 5) does not mark the control modified, while any target
                // set over a null target does.
                if (this._listenModify && values!=null)//需要监控对象是否发生改变
                {
                    if (this._target != null)
                    {
                        object oldValue = values.GetValue(this._target, null);
                        if (!object.Equals(values.GetValue(value, null), oldValue))
                        {
                            this.SetModified(true);
                        }
                    }
                    else
                    {
                        this.SetModified(true);
                    }
                }

                // The target is stored before the event, so handlers already see the new object;
                // if they cancel, it is rolled back below.
                this._target = value;
                // Writing Text goes to the text box and raises its TextChanged handler. Trailing
                // spaces are trimmed, so a value like "ABC  " displays as "ABC".
                this.Text = theValue == null ? string.Empty : theValue.ToString().TrimEnd();
                TargetChangingEventArgs arg = new TargetChangingEventArgs(_target);
                if (TargetChanging != null)
                    TargetChanging(this, arg);
                // A cancel clears both target and text rather than restoring the previous target.
                if (arg.Cancel)
                {
                    this._target = null;
                    this.Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// 设置对照关系
        /// 例如：{CompanyID:Target.CompanyID,CompanyName:Target.CompanyName}
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, string> Mapping { get { return this._lookupContext.Mapping; } set { this._lookupContext.Mapping = value; } }
        /// <summary>
        /// 设置菜单数据源
        /// </summary>
        [Browsable(false)]
        public object DataSource { get { return this._lookupContext.DataSource; } set { this._lookupContext.DataSource = value; } }
        /// <summary>
        /// 文本内容
        /// </summary>
        [Browsable(false)]
        public override string Text { get { return this.txtEdit.Text; } set { this.txtEdit.Text = value; } }
        /// <summary>
        /// 设置焦点是否设置到弹出窗体上
        /// </summary>
        private bool _OpenFocused = false;
        [Browsable(true), Description("设置焦点是否设置到弹出窗体上"), Category("自定义:")]
        public bool OpenFocused
        {
            get { return _OpenFocused; }
            set {
                _OpenFocused = value;
            }
        }

        /// <summary>
        /// 设置区域
        /// </summary>
        private bool _ChangeRegion = false;
        /// <summary>
        /// Copied onto the popup host each time ShowPopup opens it.
        /// </summary>
        [Browsable(false), Description("设置区域"), Category("自定义:")]
        public bool ChangeRegion
        {
            get { return this._ChangeRegion; }
            set { this._ChangeRegion = value; }
        }
        /// <summary>
        /// 是否可以打开Popup面板
        /// </summary>
        [Browsable(true), Description("是否可以打开Popup面板"), Category("自定义:")]
        public bool CanOpenPopupPanel { get; set; }
        /// <summary>
        /// 设置弹出框显示的值成员
        /// </summary>
        [Browsable(true), Description("显示目标对象的文本成员"), Category("自定义:")]
        public string DisplayMember { get; set; }
        /// <summary>
        /// 设置数据库真正连接的值成员
        /// </summary>
        [Browsable(true), Description("绑定目标对象的值成员"), Category("自定义:")]
        public string ValueMember { get; set; }

        /// <summary>
        /// 设置能否改变Popup面板大小
        /// </summary>
        private bool _CanResize = true;
        /// <summary>
        /// Copied to the host's CanResize each time the popup is opened.
        /// </summary>
        [Browsable(true), Description("设置能否改变Popup面板大小"), Category("自定义:")]
        public bool CanResizePopupPanel
        {
            get { return this._CanResize; }
            set { this._CanResize = value; }
        }

        /// <summary>
        /// 设置Popup面板透明度
        /// </summary>
        private double _Opacity = 1.0;
        /// <summary>
        /// Passed to the host's Opacity when the popup opens; no range check is made here, and 1.0
        /// means fully opaque.
        /// </summary>
        [Browsable(true), Description("设置Popup面板透明度"), Category("自定义:")]
        public double Opacity
        {
            get { return this._Opacity; }
            set
            {
                this._Opacity = value;
            }
        }
        /// <summary>
        /// 绑定成员名称
        /// </summary>
        private string _bindingMember = "";
        [Browsable(true), Description("绑定名称"), Category("自定义:")]
        public string BindingName
        {
            get { return this._bindingMember; }
            set
            {
                this._bindingMember = value;
                // Refresh repaints the control, so the design-time paint handler shows the new
                // binding placeholder at once.
                this.Refresh();
            }
        }

        /// <summary>
        /// 获取过滤器类型字符串
        /// </summary>
        [Browsable(true), Description("数据过滤类型"), Category("自定义:")]
        public string DataFilterClass { get; set; }
        private IDataFilter _dataFilter = null;
        [Browsable(false)]
        public IDataFilter Filter
        {
            get
            {
                // The filter is resolved once and cached. Changing DataFilterClass after a
                // successful resolve does not replace it, while a failed resolve returns null and
                // is retried on the next access.
                if (this._dataFilter == null)
                {
                    if (string.IsNullOrWhiteSpace(this.DataFilterClass))
                        return null;
                    //根据类名查找程序集中的类型
                    Type type = ((ITypeFinder)new AppDomainTypeFinder()).FindClassOfType(this.DataFilterClass, StringComparison.CurrentCultureIgnoreCase);
                    if (type == null)
                        return null;
                    _dataFilter = Activator.CreateInstance(type) as IDataFilter;
                }
                return this._dataFilter;
            }
        }

        /// <summary>
        /// 弹出框的标题
        /// </summary>
        [Browsable(true), Category("自定义:"), Description("标题")]
        public string Caption
        {
            get { return lblCaption.Text; }
            set
            {
                this.lblCaption.Text = value;
                // The label auto-sizes to the new caption, so the text box width is recalculated
                // to fill what remains.
                this.AdjustmentSize();
            }
        }
        /// <summary>
        /// 实际数据库中绑定的值
        /// </summary>
        [Browsable(false)]
        public object Value
        {
            get
            {
                // Returns null unless a target exists and BindingName is set, even though the key
                // itself is read from ValueMember.
                if (this.Target == null||string.IsNullOrEmpty(this.BindingName))
                    return null;
                // The property name is matched ignoring case; SingleOrDefault throws if two
                // properties differ only by case, such as "Id" and "ID".
                PropertyInfo theProperty = this.Target.GetType().GetProperties().Where(p => p.Name.Equals(this.ValueMember,StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
                if (theProperty == null)
                    return null;
                return theProperty.GetValue(this.Target, null);
            }
            set
            {
                // Assigning null goes through the Target setter, which clears the text and raises
                // TargetChanging.
                if(value==null)
                    this.Target = null;
                else
                {
                    // String keys lose trailing spaces before lookup, so "A01  " is looked up as
                    // "A01".
                    if(value.GetType()==typeof(string))
                        value = value.ToString().TrimEnd();
                    // Without a filter, a non-null key is ignored and the current target is kept.
                    if (this.Filter == null)
                        return;
                    // Whatever the filter returns, including null, is passed through the Target
                    // setter, so display text and events follow from that result.
                    this.Target = this.Filter.FindTargetByKey(value);
                }
            }
        }

        /// <summary>
        /// 是否居中显示弹出面板
        /// </summary>
        [Browsable(true), Description("是否居中显示弹出面板"), Category("自定义:")]
        public bool IsCenterPopupPanel { get; set; }

        public bool ReadOnly
        {
            get
            {
                return this.txtEdit.ReadOnly;
            }
            set
            {
                // Disabling the arrow button as well keeps the popup from being opened by mouse
                // while the text is read-only.
                this.btnShow.Enabled = !value;
                this.txtEdit.ReadOnly = value;
            }
        }
        /// <summary>
        /// 文本框背景色
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [System.ComponentModel.DefaultValue(typeof(Color), "WhiteSmoke")]
        [NotifyParentProperty(true)]
        [Browsable(true), Category("自定义:"), Description("设置文本颜色")]
        public Color TextColor
        {
            get
            {
                return this.txtEdit.BackColor;
            }
            set
            {
                // The value is applied to the text box's background, not its text; an equal color
                // is skipped to avoid a redundant assignment.
                if (value.Equals(this.txtEdit.BackColor))
                    return;
                this.txtEdit.BackColor = value;
            }
        }


        #region 构造函数
        public ComplexCombox_EF()
        {
            InitializeComponent();
            this.Width = 200;
            // The text box's own events are re-raised as this control's events, so code that
            // subscribes to the control sees input made inside the text box.
            txtEdit.Enter += (s, e) => { this.OnEnter(e); };
            txtEdit.Leave += (s, e) => { this.OnLeave(e); };
            txtEdit.Click += (s, e) => { this.OnClick(e); };
            txtEdit.KeyDown += (s, e) => { this.OnKeyDown((KeyEventArgs)e); };
            txtEdit.DoubleClick += (s, e) => { this.OnDoubleClick(e); };

            // The host and the context reference each other: the host is built on the context, and
            // the context is given the host back.
            this._normoalHost = new PopupControlHost(this._lookupContext);
            _lookupContext.PopupControlHost = _normoalHost;
 
           

            txtEdit.TextChanged += new EventHandler(txtValue_TextChanged);
            this.Leave += new EventHandler(this_Leave);

            this.Paint += new PaintEventHandler(ComplexCombox_Paint);
            // Resetting the flag when the host closes lets the next ShowPopup configure and show
            // it again.
            this._normoalHost.Closed += (s, e) => { _isPopupOpened = false; };
            btnShow.Click += new EventHandler(btnShow_Click);
            this._lookupContext.CloseHandler += new PopCloseHandler(lookupContext_CloseHandler);
            this._lookupContext.ClearHandler += new PopCloseHandler(lookupContext_ClearHandler);
            //enter按下showpop弹出框 和 弹出框打开情况下用上下键、和enter按下果
            this._lookupContext.AddListen(txtEdit);


            // Closing on focus loss is handled here, alongside the Leave handler and the mouse
            // filter.
            txtEdit.LostFocus += new EventHandler(txtValue_LostFocus);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 组件绘制事件
        /// </summary>
        private void ComplexCombox_Paint(object sender, PaintEventArgs e)
        {
            // In the designer a bound control shows a "绑定到#name#" placeholder in blue; at run time
            // any leftover placeholder text is cleared instead.
            if (this.IsInDesignMode())
            {
                if (!string.IsNullOrEmpty(this.BindingName))
                {
                    this.txtEdit.Text = "绑定到#" + this.BindingName + "#";
                    this.txtEdit.ForeColor = Color.Blue;
                    this.AdjustmentSize();
                    return;
                }
            }
            else if (this.txtEdit.Text.StartsWith("绑定到#"))
            {
                this.Text = string.Empty;
            }
        }
        /// <summary>
        /// 文本框失去焦点
        /// </summary>
        private void txtValue_LostFocus(object sender, EventArgs e)
        {
            // The popup stays open if focus moved into it; text typed without a selected target is
            // discarded.
            if (!_normoalHost.Focused)
                _normoalHost.Close();//关闭菜单
            if (this._target == null)
                this.txtEdit.Text = string.Empty;
        }

        /// <summary>
        /// 关闭host
        /// </summary>
        private void CloseHost()
        {
            // Called by the message filter on mouse clicks. The edges are inclusive: with the host
            // at (100,200) and sized 300x150, clicks with x in 100..400 and y in 200..350 leave it
            // open.
            int x = Control.MousePosition.X;
            int y = Control.MousePosition.Y;
            if (x < hostPoint.X || x > hostPoint.X + _normoalHost.Width ||
                y < hostPoint.Y || y > hostPoint.Y + _normoalHost.Height)
            {
                _normoalHost.Close();
                _isPopupOpened = false;
                // Removing the filter after closing stops later clicks from calling back here.
                if (mf != null)
                    Application.RemoveMessageFilter(mf);
            }
        }


        /// <summary>
        /// 菜单清除事件
        /// </summary>
        private void lookupContext_ClearHandler(object sender)
        {
            // Handlers are notified of null before the popup closes; setting Target to null below
            // raises TargetChanging a second time.
            if (TargetChanging != null)
                TargetChanging(this, new TargetChangingEventArgs(null));
            //先关闭
            _normoalHost.Close();
            this.Target = null;
            this.Text = string.Empty;
        }
        /// <summary>
        /// 设置菜单选择并关闭回调
        /// </summary>
        private void lookupContext_CloseHandler(object sender)
        {
            // The selected object becomes the target only if it has a property named exactly
            // DisplayMember (case-sensitive here, unlike the Value lookup); otherwise the popup
            // just closes.
            foreach (PropertyInfo info in (sender as LookupContext).ContextValue.GetType().GetProperties())
            {
                if (info.Name.Equals(this.DisplayMember))
                    this.Target = (sender as LookupContext).ContextValue;
            }
            //最后关闭
            _normoalHost.Close();
        }


        /// <summary>
        /// 大小改变事件
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // The width is adjusted before the base call, so Resize subscribers see the text box
            // already resized.
            this.AdjustmentSize();
            base.OnResize(e);
        }
        /// <summary>
        /// 显示焦点显示弹出窗体
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            // An empty condition keeps the current text as the search text; focus returns to the
            // text box so typing and the focus-loss handling keep working.
            this.ShowPopup("");
            this.txtEdit.Focus();
        }
        /// <summary>
        /// 控件失去焦点
        /// </summary>
        private void this_Leave(object sender, EventArgs e)
        {
            // When focus leaves, partly typed text is replaced by the target's display text
            // (untrimmed here) and the popup is closed; with no target, nothing is done.
            if (Target != null)
            {
                foreach (PropertyInfo info in Target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (info.Name.Equals(DisplayMember))
                    {
                        object displayValue = info.GetValue(Target, null);
                        Text = displayValue == null ? string.Empty : displayValue.ToString();
                    }
                }
                if (_normoalHost != null)
                {
                    _normoalHost.Close();
                }
            }
        }
        /// <summary>
        /// 文本内容改变时触发事件
        /// </summary>
        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            // The design-time placeholder must not trigger lookups or popups.
            if (txtEdit.Text.Trim().StartsWith("绑定到#"))//数据绑定完毕后，菜单内容当然不变
            {
                return;
            }
            //文本清空后
            if (string.IsNullOrWhiteSpace(this.txtEdit.Text))
            {
                // Clearing the text clears the target through the Value setter and raises
                // TargetChanging.
                this.Value = null;
                return;
            }
            object theValue = null;
            // The current key is re-resolved through the filter; if it gives an object equal to
            // Target, the text change does not mean a new selection.
            if (this.Filter != null)
                theValue = this.Filter.FindTargetByKey(this.Value);//绑定的真实值改变后

            if (theValue != null && theValue.Equals(Target)) //如果值没有发生改变
                return;
            if (Target != null)
            {
                foreach (PropertyInfo info in Target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (info.Name.Equals(DisplayMember))
                    {
                        object displayValue = info.GetValue(Target, null);
                        // The popup opens only when the typed text, trimmed, differs from the
                        // target's display text; for example, display "Beijing" and typed "Bei"
                        // call ShowPopup("Bei").
                        if (!Text.Trim().Equals((displayValue == null ? string.Empty : displayValue.ToString()).Trim()))
                        {
                            ShowPopup(Text.Trim());
                        }
                    }

                }
            }
            else
            {
                // With no target, any non-blank text opens the popup as a search.
                ShowPopup(Text.Trim());
            }
        }
        /// <summary>
        /// 当大小改变时调整
        /// </summary>
        public void AdjustmentSize()
        {
            // The text box takes the width left over: with the default width of 200, a 21-wide
            // button and a 59-wide label, it gets 120.
            this.txtEdit.Width = this.Width - this.lblCaption.Width - this.btnShow.Width;
        }
        /// <summary>
        /// 显示Popup面板
        /// </summary>
        public void ShowPopup(string condition)
        {
            // No popup is shown while the placeholder text is displayed.
            if (Text.Equals("绑定到#" + this.BindingName + "#")) return;
            
            // Without a resolvable filter the popup never opens.
            if (this.Filter == null) return;
            //关联条件发生改变后,改变搜索条件
            object data = null;
            // Subscribers get a chance to refresh DataSource before the popup shows; with no
            // subscriber, DataSource is set to null.
            if (this.OnQueryData != null)
                this.OnQueryData(this, EventArgs.Empty);
            else
                this.DataSource = data;
            if (this.CanOpenPopupPanel)
            {
                // A non-empty condition that differs from the trimmed text replaces the text,
                // which raises TextChanged again.
                this.Text = string.IsNullOrEmpty(condition) || condition == this.Text.Trim() ? this.Text : condition;
                // Host settings and the mouse filter are set up only on the first open; while it
                // is open, later calls only update the text.
                if (!_isPopupOpened)
                {
                    this._normoalHost.ChangeRegion = this.ChangeRegion;
                    this._normoalHost.Opacity = this.Opacity;//设置透明度
                    this._normoalHost.CanResize = this.CanResizePopupPanel;//设置可否改变面板大小

                    #region 展示的功能
                    this._normoalHost.OpenFocused = false;
                    // With AutoClose off, the host does not close itself; closing relies on the
                    // mouse filter, focus loss, Leave and the context callbacks.
                    this._normoalHost.AutoClose = false;
                    //注册全局鼠标事件
                    if (mf != null)
                        Application.RemoveMessageFilter(mf);
                    mf = new MessageFilter();
                    mf.MouseClickEvent = new MouseEvent(CloseHost);
                    Application.AddMessageFilter(mf);
                    #endregion

                    //弹出窗体
                    hostPoint = this._normoalHost.Show(this.txtEdit, this.IsCenterPopupPanel);
                    // The returned screen position is what CloseHost uses for its hit test.
                    _isPopupOpened = true;
                }
            }
        }
        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Turning popups off while clearing keeps the text change from opening the popup;
            // afterwards the flag is set to true whatever it was before.
            this.CanOpenPopupPanel = false;
            this.Text = string.Empty;
            this.Target = null;
            this.CanOpenPopupPanel = true;
        }
        /// <summary>
        /// 将控件绑定到集合中
        /// </summary>
        public void DataBinding(object model)
        {

            if (model == null)
                return;
            if (string.IsNullOrWhiteSpace(this.BindingName))
                return;
            // The model property is matched to BindingName ignoring case, and its value is
            // resolved to a target through the Value setter.
            PropertyInfo modelPop=model.GetType().GetProperties().Where(p=>p.Name.Equals(this.BindingName,StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
            this.Value = modelPop.GetValue(model,null);
            // Tracking is enabled only after the initial load, so loading the bound value does not
            // mark the control modified, while later target changes do.
            this._listenModify = true;
        }
        #endregion
    }
}
