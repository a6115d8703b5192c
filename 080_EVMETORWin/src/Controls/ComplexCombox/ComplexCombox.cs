/*
 * A WinForms user control that combines a caption label, a text box and a drop-down button, and
 * shows a lookup popup hosted by PopupControlHost through a shared LookupContext. Typing in the
 * text box, clicking the button or pressing Down calls ShowPopup. ShowPopup either raises
 * OnQueryData or filters Source through an IDataFilter into DataSource, then shows the popup and
 * registers a message filter whose click callback is CloseHost. When the lookup context reports a
 * pick through its close handler, the picked object is assigned to Target. The Target setter
 * writes the DisplayMember value into the text box and raises TargetChanging, whose handlers can
 * cancel the selection. Target accepts either DataRowView items from a DataTable source or plain
 * objects read by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Core;


namespace EVMETOR.Win.Controls.ComplexCombox
{
    /// <summary>
    /// Whether the popup is open is tracked by _isPopupOpened. ShowPopup sets it, and both
    /// CloseHost and the host's Closed event clear it, so a new popup opens only after the previous
    /// one has closed.
    /// </summary>
    public class ComplexCombox : UserControl
    {


        #region 重写的方法

        /// <summary>
        /// 窗体大小发生改变后重绘布局
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // The text box width is recomputed from the new control width before the base handler
            // runs and raises Resize to subscribers.
            this.AdjustmentSize();
            base.OnResize(e);
        }

        #endregion


        #region  公共变量
        /// <summary>
        /// This context is shared with the popup host created in the constructor. Mapping and
        /// DataSource read and write straight through to it, so it holds the state the popup
        /// displays.
        /// </summary>
        public LookupContext _lookupContext = new LookupContext();//弹出窗体的LookupContext
        #endregion

        #region 公共事件
        /// <summary>
        /// When any handler is attached, ShowPopup raises this instead of filtering Source and
        /// leaves DataSource untouched, so the handler has to supply the data itself.
        /// </summary>
        public event QueryDataHandler OnQueryData;
        /// <summary>
        /// Raised after Target is assigned, with the new target. In the DataRowView and reflection
        /// paths, setting Cancel on the arguments clears the target and the text again.
        /// </summary>
        public event TargetChangingHandler TargetChanging;
        #endregion

        #region 公共属性
        /// <summary>
        /// 指示图形窗体是否已经弹出
        /// </summary>
        public bool IsPopupOpened
        {
            get { return _isPopupOpened; }
            set { _isPopupOpened = value; }
        }
        private object _target;
        /// <summary>
        /// 目标对象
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
                // A null value or an empty DisplayMember clears the text and the target. The event
                // is raised with null, and its Cancel flag is not consulted on this path.
                if (value == null || string.IsNullOrWhiteSpace(DisplayMember))
                {
                    txtEdit.Text = string.Empty;
                    _target = null;
                    if (TargetChanging != null)
                    {
                        TargetChanging.Invoke(this, new TargetChangingEventArgs(_target));
                    }
                    return;
                }

                // Only a DataRowView whose table has both the DisplayMember and the ValueMember
                // columns takes this branch. Any other value falls through to reflection on its
                // own public properties.
                if (DataSource is DataTable)
                {
                    DataRowView vm = value as DataRowView;
                    if (vm != null && vm.Row.Table.Columns.Contains(DisplayMember) && vm.Row.Table.Columns.Contains(ValueMember))
                    {
                        // The underlying DataRow is stored, so Target afterwards returns the row
                        // rather than the DataRowView that was passed in.
                        _target = vm.Row;
                        // TrimEnd drops trailing padding, so "abc   " is shown as "abc". Writing
                        // Text raises the text box's TextChanged and so runs txtValue_TextChanged.
                        Text = vm[DisplayMember] == null ? string.Empty : vm[DisplayMember].ToString().TrimEnd();
                        var ev = new TargetChangingEventArgs(_target);
                        if (TargetChanging != null)
                        {
                            TargetChanging.Invoke(this, ev);
                        }
                        if (ev.Cancel)
                        {
                            _target = null;
                            Text = string.Empty;
                        }

                        return;
                    }
                }

                //获取对象的属性
                PropertyInfo displayMemberPropertyInfo = value.GetType().GetProperty(DisplayMember);
                // ValueMember may be null, and in that case no modification check takes place.
                PropertyInfo valueMemberPropertyInfo = ValueMember == null ? null : value.GetType().GetProperty(ValueMember);
                // A value whose type has no DisplayMember property is ignored: the target, the
                // text and Value stay as they were, and no event is raised.
                if (displayMemberPropertyInfo == null)
                {
                    return;
                }
                //获取属性值
                object propertyValue = displayMemberPropertyInfo.GetValue(value, null);
                // Modification is checked only when _listenModify is set and the new value's type
                // has the ValueMember property. The old target's ValueMember is compared with
                // Value, and replacing a null target always counts as a modification.
                if (_listenModify && valueMemberPropertyInfo != null)
                {
                    if (_target != null)
                    {
                        object valueMember = valueMemberPropertyInfo.GetValue(_target, null);
                        if (!this.Value.Equals(valueMember)) this.SetModified(true);
                    }
                    else
                        this.SetModified(true);
                }
                //赋值Target
                _target = value;
                //显示属性值
                Text = propertyValue == null ? string.Empty : propertyValue.ToString().TrimEnd();
                //触发对象改变时间
                TargetChangingEventArgs cargs = new TargetChangingEventArgs(_target);
                // By this point _target already holds the new value. The TextChanged handler run
                // by the Text assignment above therefore finds that the text matches this object's
                // DisplayMember and returns without opening the popup.
                if (TargetChanging != null)
                {
                    TargetChanging.Invoke(this, cargs);
                }
                if (cargs.Cancel)
                {
                    _target = null;
                    Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// 字段或者属性名 与数据源成对象映射绑定集合
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, string> Mapping
        {
            // Reset clears this collection in place.
            get { return _lookupContext.Mapping; }
            set { _lookupContext.Mapping = value; }
        }

        /// <summary>
        /// 数据源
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
                // Source keeps the first non-null data source as the unfiltered original. For
                // example, if list A is assigned and then a filtered list B, Source stays A, and
                // later searches filter from A. If the first assignment is null, the next non-null
                // one becomes Source.
                if (Source == null)
                {
                    Source = value;
                }
                _lookupContext.DataSource = value;
            }
        }

        /// <summary>
        /// 数据源原型
        /// </summary>
        public object Source { get; set; }
        /// <summary>
        /// 绑定类型
        /// </summary>
        public Type ValueType { get; set; }//绑定类型的原型

        /// <summary>
        /// 数据过滤器
        /// </summary>
        [Browsable(false)]
        public IDataFilter Filter
        {
            get
            {
                if (_dataFilter == null)
                {
                    // The filter is created lazily and cached. It needs ValueType, and the first
                    // type found that implements IDataFilter is instantiated. When none is found,
                    // null is returned and the search is repeated on the next read.
                    if (this.ValueType == null) return null;

                    IEnumerable<Type> source = new AppDomainTypeFinder().FindClassesOfType<IDataFilter>(true);
                    if (source == null || source.Count() == 0)
                    {
                        return null;
                    }
                    _dataFilter = Activator.CreateInstance(source.First()) as IDataFilter;//创建一个实例对象
                }
                return _dataFilter;
            }
        }

        /// <summary>
        /// /文本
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
                // This raises txtEdit.TextChanged, so assigning Text from code can start a search
                // unless NoSelect was set first.
                txtEdit.Text = value;
            }
        }

        /// <summary>
        /// /读写
        /// </summary>
        [Browsable(true), Description("设置焦点是否设置到弹出窗体上"), Category("自定义:")]
        public bool OpenFocused
        {
            get { return _OpenFocused; }
            set { _OpenFocused = value; }
        }

        /// <summary>
        /// 设置指示区域是否改变
        /// </summary>
        [Browsable(false), Description("设置区域"), Category("自定义:")]
        public bool ChangeRegion
        {
            get { return _ChangeRegion; }
            set { _ChangeRegion = value; }
        }

        /// <summary>
        /// 是否允许打开Popup面板，可以用来阻止面板打开
        /// </summary>
        [Browsable(true), Description("是否可以打开Popup面板"), Category("自定义:")]
        public bool CanOpenPopupPanel { get; set; }

        /// <summary>
        /// 显示文本成员
        /// </summary>
        [Browsable(true), Description("显示目标对象的文本成员"), Category("自定义:")]
        public string DisplayMember { get; set; }

        /// <summary>
        /// 值成员
        /// </summary>
        [Browsable(true), Description("绑定目标对象的值成员"), Category("自定义:")]
        public string ValueMember { get; set; }

        /// <summary>
        ///是否查询渲染数据
        /// </summary>
        [Browsable(true), Description("修改文本不检索"), Category("自定义:")]
        public bool NoSelect
        {
            get
            {
                return _noSelect;
            }
            set
            {
                _noSelect = value;
            }
        }

        /// <summary>
        ///是否可以改变Popup面板大小
        /// </summary>
        [Browsable(true), Description("设置能否改变Popup面板大小"), Category("自定义:")]
        public bool CanResizePopupPanel
        {
            get { return _CanResize; }
            set { _CanResize = value; }
        }


        /// <summary>
        /// 设置Popup面板对RelativeControl(该Popup控件绑定的控件)的透明度,0.0-1.0(完全不透明),默认为1.0
        /// </summary>
        [Browsable(true), Description("设置Popup面板透明度"), Category("自定义:")]
        public double Opacity
        {
            get { return _Opacity; }
            set { _Opacity = value; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        [Browsable(true), Category("自定义:"), Description("标题")]
        public string Caption
        {
            get
            {
                return lblCaption.Text;
            }
            set
            {
                lblCaption.Text = value;
                // A caption change can resize the auto-sized label, so the text box takes up the
                // rest. For example, 200 - 59 (label) - 21 (button) = 120 pixels.
                this.AdjustmentSize();
            }
        }

        /// <summary>
        /// Holds the raw picked object from the close handler. It is cleared by the clear handler
        /// and by emptying the text, and the Target setter compares it with the old target's
        /// ValueMember.
        /// </summary>
        [Browsable(false)]
        public object Value { get; set; }

        /// <summary>
        /// 设置是否指定在RelativeControl控件中间弹出
        /// </summary>
        [Browsable(true), Description("是否居中显示弹出面板"), Category("自定义:")]
        public bool IsCenterPopupPanel
        {
            get;
            set;
        }

        /// <summary>
        /// Top-left point returned by the host's Show. CloseHost compares it with the screen mouse
        /// position to decide whether a click landed outside the popup.
        /// </summary>
        private Point hostPoint = Point.Empty;

        private PopupControlHost _normoalHost;
        private bool _isPopupOpened;
        /// <summary>
        /// Created each time the popup opens and removed when it closes, whether by CloseHost or by
        /// the host's Closed event.
        /// </summary>
        MessageFilter mf;
        /// <summary>
        /// A one-shot flag: the next text change skips the search and resets the flag to false.
        /// </summary>
        public bool _noSelect;
        private bool _ChangeRegion;
        private double _Opacity = 1.0;
        private bool _OpenFocused;
        private bool _CanResize = true;
        private IDataFilter _dataFilter;
        private bool _listenModify;

        /// <summary>
        /// WhiteSmoke
        /// </summary>
        [DefaultValue(typeof(Color), "WhiteSmoke")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)] //指示 PropertyGrid 控件检查属性网格项并基于属性网格项中的更改来重绘网格项
        [Browsable(true), Description("设置文本颜色"), Category("自定义:")]
        public Color TextColor
        {
            // Reads and writes the text box's BackColor.
            get { return this.txtEdit.BackColor; }
            set
            {
                if (!value.Equals(this.txtEdit.BackColor))
                {
                    this.txtEdit.BackColor = value;
                }
            }
        }
        #endregion

        #region 公共方法
        public ComplexCombox()
        {
            InitializeComponent();
            Width = 200;
            // The text box's Enter, Leave, Click, KeyDown and DoubleClick are re-raised as this
            // control's own events, so subscribers to the control see input made in the inner text
            // box.
            this.txtEdit.Enter += (s, e) => { this.OnEnter(e); };
            this.txtEdit.Leave += (s, e) => { this.OnLeave(e); };
            this.txtEdit.Click += (s, e) => { this.OnClick(e); };
            this.txtEdit.KeyDown += (s, e) => { this.OnKeyDown(e); };
            this.txtEdit.DoubleClick += (s, e) => { this.OnDoubleClick(e); };
            // The host and the context hold references to each other, and the host is created
            // before the context's handlers are attached below.
            _normoalHost = new PopupControlHost(_lookupContext);
            _lookupContext.PopupControlHost = _normoalHost;
            txtEdit.TextChanged += txtValue_TextChanged;
            this.Leave += this_Leave;//注册文本编辑框的失去焦点的方法
            // However the host closes, this resets the open flag and removes the click filter, so
            // the next ShowPopup can open it again.
            _normoalHost.Closed += (s, e) => { _isPopupOpened = false; if (mf != null) Application.RemoveMessageFilter(mf); };
            btnShow.Click += btnShow_Click;
            _lookupContext.CloseHandler += lookupContext_CloseHandler;
            _lookupContext.ClearHandler += lookupContext_ClearHandler;
            _lookupContext.AddListen(txtEdit);
            txtEdit.LostFocus += txtValue_LostFocus;
           // The KeyDown forwarded from the text box raises this event, so pressing Down while
           // typing reaches the handler below.
           this.KeyDown+=ComplexCombox_KeyDown;
        }

        void ComplexCombox_KeyDown(object sender, KeyEventArgs e)
        {
            //如果已经获取到焦点且输入的为方向下键，则显示面板
            if (this.txtEdit.Focus()&&e.KeyCode == Keys.Down)
            {
                // Focus() moves focus to the text box and reports whether that succeeded. Pressing
                // Down then opens the popup through the same path as the button.
                btnShow_Click(btnShow, null);
            }
        }
        /// <summary>
        /// 失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtValue_LostFocus(object sender, EventArgs e)
        {
            // The popup stays open when focus has moved into the popup host itself.
            if (!_normoalHost.Focused)
            {
                _normoalHost.Close();
            }
        }
        /// <summary>
        /// 消息过滤器添加完成后监听事件
        /// </summary>
        private void CloseHost()
        {

            // Runs on each click the message filter reports. The popup closes when the mouse lies
            // outside hostPoint plus the host's size, with the edges counting as inside. For
            // example, with hostPoint (100,200) and a 300x150 host, a click at (410,250) closes it
            // but one at (400,250) does not.
            int x = Control.MousePosition.X;
            int y = Control.MousePosition.Y;
            if ((x < hostPoint.X || x > hostPoint.X + _normoalHost.Width) || (y < hostPoint.Y || y > hostPoint.Y + _normoalHost.Height))
            {
                _normoalHost.Close();
                _isPopupOpened = false;
                if (mf != null) Application.RemoveMessageFilter(mf);
            }
        }

        /// <summary>
        /// 执行清空操作
        /// </summary>
        /// <param name="sender"></param>
        void lookupContext_ClearHandler(object sender)
        {
            // TargetChanging is raised with null here, and then again by the Target setter below,
            // so handlers see the clear twice.
            if (TargetChanging != null)
            {
                TargetChanging.Invoke(this, new TargetChangingEventArgs(null));
            }
            _normoalHost.Close();
            this.Target = null;
            this.Value = null;
            this.Text = string.Empty;
        }

        /// <summary>
        /// 激活关闭操作
        /// </summary>
        /// <param name="sender"></param>
        void lookupContext_CloseHandler(object sender)
        {
            // The picked value is read from the context that raised the close. A DataRowView with
            // the DisplayMember column goes straight to Target, and Value is not set on this path.
            object value = (sender as LookupContext).ContextValue;//获取到数据
            if (this.DataSource is DataTable)
            {
                DataRowView vm = value as DataRowView;
                if (vm != null)
                {
                    if (vm.Row.Table.Columns.Contains(DisplayMember))
                    {
                        this.Target = value;
                        _normoalHost.Close();
                        return;
                    }
                }
            }

            // The picked object is searched for a public instance property whose name equals
            // DisplayMember exactly, with case counting.
            PropertyInfo[] infos = value.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            int result = 0;
            foreach (PropertyInfo info in infos)
            {
                if (!info.Name.Equals(DisplayMember))
                {
                    continue;
                }
                result = 1;
                break;
            }

            // Value always receives the picked object, but Target is assigned only when the
            // DisplayMember property was found.
            this.Value = value;
            if (result > 0)
            {
                //触发事件
                this.Target = value;
            }
            _normoalHost.Close();
        }

        /// <summary>
        /// 按钮单击时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShow_Click(object sender, EventArgs e)
        {
            // An empty condition gives the filter an empty string, and ShowPopup leaves the text
            // unchanged.
            this.ShowPopup("");
            // Focus is returned to the text box after the button takes it.
            txtEdit.Focus();
        }

        /// <summary>
        /// 失焦事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void this_Leave(object sender, EventArgs e)
        {

            // On leaving the control, the text is restored from the target's DisplayMember,
            // discarding typed text that was not picked. The popup is closed only when a target
            // exists.
            if (Target != null)
            {

                //获取到该对象的公共属性
                PropertyInfo[] infos = Target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (PropertyInfo info in infos)
                {
                    //获取到属性值
                    if (info.Name.Equals(DisplayMember))
                    {
                        object value = info.GetValue(Target, null);
                        Text = value == null ? string.Empty : value.ToString();
                    }
                }

                if (_normoalHost != null)
                {
                    _normoalHost.Close();
                }
            }
        }
        /// <summary>
        /// 执行刷新,使用弹出框展示出数据
        /// </summary>
        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            //初始化
            if (txtEdit.Text.Trim().StartsWith("绑定到#")) return;
            //拒绝搜索
            if (_noSelect)
            {
                // Consumes the one-shot NoSelect flag, so only this single change is skipped.
                _noSelect = false;
                return;
            }
            //限定输入框
            if (string.IsNullOrWhiteSpace(txtEdit.Text))
            {
                // Clearing the text clears Value, restores DataSource to the unfiltered Source and
                // clears Target, which raises TargetChanging with null.
                this.Value = null;
                this.DataSource = Source;
                this.Target = null;
                return;
            }

            //此处进行解析方法 处理编辑文本框的文本发生变化的事件
            object from = Target;

            // With a target, a search starts only when the trimmed text differs from the target's
            // trimmed DisplayMember. For example, "Apple " against "Apple" does nothing, while
            // "Appl" calls ShowPopup("Appl"). Without a target, any non-empty change starts a
            // search.
            if (from != null)
            {
                object dataFrom = from;
                Type type = dataFrom.GetType();
                //获取数据源的所有属性集合
                PropertyInfo[] infos = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                //遍历属性集合判断编辑文本是否发生变化
                foreach (PropertyInfo info in infos)
                {
                    //发现目标成员属性,进行渲染
                    if (!info.Name.Equals(DisplayMember))
                    {
                        continue;
                    }
                    //获取属性对象
                    object value = info.GetValue(from, null);
                    //查看属性是否发生变化
                    if (this.Text.Trim().Equals(value == null ? string.Empty : value.ToString().Trim())) return;
                    ShowPopup(this.Text.Trim());
                }
            }
            else
            {
                ShowPopup(this.Text.Trim());
            }
        }
        /// <summary>
        /// 调整宽度
        /// </summary>
        public void AdjustmentSize()
        {
            //绘制文本框的大小位置
            this.txtEdit.Width = this.Width - this.lblCaption.Width - this.btnShow.Width;
        }

        /// <summary>
        /// 显示弹出面板
        /// </summary>
        /// <param name="condition"></param>
        public void ShowPopup(string condition)
        {
            //如果设置的不是弹窗查询
            object source = null;
            // The query handler path bypasses both Filter and Source.
            if (this.OnQueryData != null)
            {
                //设置初始值
                OnQueryData(this, EventArgs.Empty);
            }
            else
            {
                //否则初始化参数
                source = this.Source;
                // Filtering happens only when both a filter and a Source exist. Otherwise
                // DataSource is reset to Source as it is, which may be null.
                if (this.Filter != null && this.Source != null)
                {
                    source = this.Filter.FilterData(condition, this.Source, this.ValueType);
                }
                // Once Source is set, writing DataSource does not change it, so repeated searches
                // always start from the original data.
                this.DataSource = source;
            }

            // The data is refreshed even when this is false, but the popup is not shown. The
            // auto-property starts false and the constructor does not set it, so it stays false
            // until a caller or Reset sets it.
            if (CanOpenPopupPanel)
            {
                // Writing Text raises TextChanged, which can call ShowPopup again with the new
                // text.
                if (!string.IsNullOrEmpty(condition) && condition != Text.Trim())
                {
                    Text = condition;
                }
                // The host is configured and shown only once per opening. AutoClose is turned off,
                // and closing is driven by CloseHost, the lost-focus handler and the pick and
                // clear handlers.
                if (!_isPopupOpened)///isPopupOpened是一个指示是否被实例化过的属性
                {
                    _normoalHost.ChangeRegion = ChangeRegion;
                    _normoalHost.Opacity = Opacity;
                    _normoalHost.CanResize = CanResizePopupPanel;
                    _normoalHost.OpenFocused = false;
                    _normoalHost.AutoClose = false;
                    //监听鼠标单击操作
                    mf = new MessageFilter();
                    mf.MouseClickEvent = this.CloseHost;
                    Application.AddMessageFilter(mf);
                    // The returned point is kept for the bounds test in CloseHost.
                    hostPoint = _normoalHost.Show(txtEdit, this.IsCenterPopupPanel);
                    _isPopupOpened = true;
                }
            }
        }
        /// <summary>
        /// 设置编辑文本框获取焦点
        /// </summary>
        public void SetTxtEditFocus()
        {
            this.txtEdit.Focus();
            // Select is called after Focus to activate the text box.
            this.txtEdit.Select();
        }
        public void Reset()
        {
            // Turning popups off first means the empty text set below refreshes the data without
            // opening the popup.
            CanOpenPopupPanel = false;
            // Emptying the text raises TextChanged, which clears Value and Target and restores
            // DataSource from Source.
            Text = string.Empty;
            Target = null;
            // DataSource is cleared before Source. At this point Source is still set, so the
            // DataSource setter keeps it, and the next line clears it.
            DataSource = null;
            Source = null;
            Mapping.Clear();
            // After Reset the popup can open whatever this property was set to before.
            CanOpenPopupPanel = true;
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // The state is derived from the button alone. TextEnable can re-enable the text
                // box while this still reports read-only.
                return !btnShow.Enabled;
            }
            set
            {
                btnShow.Enabled = !value;
                txtEdit.Enabled = !value;
            }
        }

        /// <summary>
        /// 文本属性值
        /// </summary>
        public bool TextEnable
        {
            get
            {

                return txtEdit.Enabled;
            }
            set
            {
                txtEdit.Enabled = value;

            }
        }

        /// <summary>
        /// 设置
        /// </summary>
        public void SetColumns()
        {
            // Delegates to the lookup context.
            _lookupContext.SetColumns();
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        private TextBox txtEdit;
        private ScrollArrowButton btnShow;
        private Label lblCaption;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.txtEdit = new TextBox();
            this.btnShow = new ScrollArrowButton();
            this.lblCaption = new Label();
            this.SuspendLayout();
            // 
            // txtEdit
            // 
            this.txtEdit.Dock = DockStyle.Right;
            this.txtEdit.Location = new Point(68, 0);
            this.txtEdit.Name = "txtEdit";
            this.txtEdit.Size = new Size(111, 21);
            this.txtEdit.TabIndex = 106;
            // 
            // btnShow
            // 
            this.btnShow.ButtonType = ScrollButton.Down;
            this.btnShow.Dock = DockStyle.Right;
            this.btnShow.Location = new Point(179, 0);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new Size(21, 21);
            this.btnShow.TabIndex = 105;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new Point(2, 6);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(59, 12);
            this.lblCaption.TabIndex = 104;
            this.lblCaption.Text = "Caption：";
            this.lblCaption.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ComplexCombox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.txtEdit);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.lblCaption);
            this.Name = "ComplexCombox";
            this.Size = new Size(200, 21);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
