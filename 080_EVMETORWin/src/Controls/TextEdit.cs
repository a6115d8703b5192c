/*
 * A composite edit control that pairs a caption label with an inner TextBoxEx and forwards most of
 * its properties to that inner box. Caption and CaptionWidth changes go through AdjustmentSize,
 * which moves and widens the box to fit beside the label. TextChanged on the box is re-raised as
 * ValueChanged, and the box's Enter, Leave, Click, KeyDown and DoubleClick are raised again as
 * this control's own events. DataBinding looks up a model property by reflection, binds the box's
 * Text to it, and on each Leave writes the text back, calling SetModified when the stored value
 * changed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;

namespace EVMETOR.Win.Controls
{
    /// <summary>
    /// 编辑框
    /// </summary>
    [DefaultProperty("Caption")]
    public partial class TextEdit : UserControl, IBindingControl
    {
        /// <summary>
        /// Zero means no width has been set, and the CaptionWidth getter then falls back to the
        /// label's current width.
        /// </summary>
        private int _captionWidth = 0;
        /// <summary>
        /// Kept so that a later DataBinding call can detach the previous Leave handler; without
        /// this, each rebinding would add one more write-back on every Leave.
        /// </summary>
        private EventHandler _bindingLeaveHandler;
        /// <summary>
        /// 获得或设置控件的边框颜色
        /// </summary>
        [Category("EVMETOR:"), Description("获得或设置控件的边框颜色")]
        [DefaultValue(typeof(Color), "#A7A6AA")]
        public Color BorderColor { get { return txtEdit.BorderColor; } set { txtEdit.BorderColor = value; } }
        /// <summary>
        /// Same colour as the "#A7A6AA" default on BorderColor: hex A7, A6 and AA are 167, 166 and
        /// 170.
        /// </summary>
        public readonly Color _defaultBorderColor = Color.FromArgb(167, 166, 170);//控件默认的边框色

        [DefaultValue(TextBoxEx.RegexType.Custom)]
        [Description("文本框类型"), Category("EVMETOR:")]
        public TextBoxEx.RegexType ControlType { get { return this.txtEdit.ControlType; } set { this.txtEdit.ControlType = value; } }

        [DefaultValue(TextBoxEx.RegexType.Custom)]
        [Description("控件验证描述"), Category("EVMETOR:")]
        public string ControlTypeText { get { return this.txtEdit.ControlTypeText; } }

        [Browsable(true)]
        [DefaultValue("")]
        [Description("绑定名称"), Category("EVMETOR:")]
        public string BindingName
        {
            get { return _bindingMember; }
            set
            {
                _bindingMember = value;
                // Repaints the control so the design-time "绑定到#name#" placeholder drawn in
                // TextEdit_Paint reflects the new name.
                this.Refresh();
            }
        }
        private string _bindingMember = "";//绑定名称

        /// <summary>
        /// 最大长度
        /// </summary>
        [Browsable(true)]
        [DefaultValue(100)]
        [Description("最大长度"), Category("EVMETOR:")]
        public int MaxLength
        {
            get { return this.txtEdit.MaxLength; }
            set { this.txtEdit.MaxLength = value; }
        }

        /// <summary>
        /// 对齐方式
        /// </summary>
        [Browsable(true)]
        [DefaultValue(100)]
        [Description("对齐方式"), Category("EVMETOR:")]
        public HorizontalAlignment TextAlign { get { return this.txtEdit.TextAlign; } set { this.txtEdit.TextAlign = value; } }

        /// <summary>
        /// 标题
        /// </summary>
        [Browsable(true)]
        [Description("标题"), Category("EVMETOR:")]
        public string Caption
        {
            get { return this.lblCaption.Text; }
            set
            {
                this.lblCaption.Text = value;
                // The label is AutoSize, so new text can change its width, and the text box has to
                // be placed again.
                AdjustmentSize();
            }
        }
        /// <summary>
        /// 文本格式
        /// </summary>
        [Browsable(true)]
        [Description("文本格式"), Category("EVMETOR:")]
        public string TextFormat { get; set; }
        /// <summary>
        /// 是否只读
        /// </summary>
        [Browsable(true)]
        [Description("是否只读"), Category("EVMETOR:")]
        public bool ReadOnly { get { return this.txtEdit.ReadOnly; } set { this.txtEdit.ReadOnly = value; } }

        /// <summary>
        /// 标题宽度
        /// </summary>
        [Browsable(true)]
        [Description("标题宽度"), Category("EVMETOR:")]
        public int CaptionWidth
        {
            get
            {
                // The label width is cached on the first read, so later caption changes don't
                // update this value unless the setter is used.
                if (_captionWidth == 0)
                    _captionWidth = this.lblCaption.Width;
                return _captionWidth;
            }
            set
            {
                // Values narrower than the label are ignored without error, which keeps the text
                // box from covering the caption.
                if (value < this.lblCaption.Width) return;
                _captionWidth = value;
                AdjustmentSize();
            }
        }

        /// <summary>
        /// 是否禁用
        /// </summary>
        [Browsable(true)]
        [Description("是否禁用"), Category("EVMETOR:")]
        public new bool Enabled
        {
            get { return this.txtEdit.Enabled; }
            set { this.txtEdit.Enabled = value; }
        }
        /// <summary>
        /// 是否显示为多行
        /// </summary>
        [Browsable(true)]
        [Description("是否显示为多行"), Category("EVMETOR:")]
        public bool IsMultiline
        {
            get { return this.txtEdit.Multiline; }
            set
            {
                this.txtEdit.Multiline = value;
                // Only switching to multiline resizes the control to 75 and adds a vertical scroll
                // bar; setting false changes neither back.
                if (value == true)
                {
                    this.Height = 75;
                    this.txtEdit.Height = 75;
                    this.txtEdit.ScrollBars = ScrollBars.Vertical;
                }
            }
        }

        /// <summary>
        /// 文本内容改变事件声明
        /// </summary>
        public event ValueChanged ValueChanged;

        /// <summary>
        /// 文本内容
        /// </summary>
        [Browsable(false)]
        [DefaultValue("")]
        public object Value
        {
            get { return Text; }
            // Null becomes an empty string, and anything else is stored through ToString, so the
            // getter always returns a string, not the object that was assigned.
            set { Text = value == null ? string.Empty : value.ToString(); }
        }

        /// <summary>
        /// 是否获得焦点
        /// </summary>
        public bool IsFocused { get { return txtEdit.Focused; } }


        /// <summary>
        /// 文本框内容
        /// </summary>
        public override string Text
        {
            get
            {
                return txtEdit.Text;
            }
            set
            {
                txtEdit.Text = value;
                // The binding is created with OnValidation update mode, so text set from code
                // would not reach the model until validation; WriteValue pushes it to the first
                // binding straight away.
                if (this.txtEdit.DataBindings.Count > 0)
                {
                    this.txtEdit.DataBindings[0].WriteValue();
                }
            }
        }

        /// <summary>
        /// 获取内置的文本框控件
        /// </summary>
        [Browsable(false)]
        public TextBox TextBox
        {
            get
            {
                return this.txtEdit;
            }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public TextEdit()
        {
            InitializeComponent();
            // NoControl leaves the input method state as the user set it, and the MaxLength set
            // here matches the 100 declared in its DefaultValue attribute.
            this.txtEdit.ImeMode = ImeMode.NoControl;
            this.MaxLength = 100;
            this.txtEdit.BorderStyle = BorderStyle.FixedSingle;
            // Each lambda raises the event on this control, so handlers attached to the TextEdit
            // see the UserControl as the sender, not the inner box.
            this.txtEdit.Enter += (s, e) => OnEnter(e);
            this.txtEdit.Leave += (s, e) => OnLeave(e);
            this.txtEdit.Click += (s, e) => OnClick(e);
            this.txtEdit.KeyDown += (s, e) => OnKeyDown(e);
            this.txtEdit.DoubleClick += (s, e) => OnDoubleClick(e);
            this.txtEdit.TextChanged += txtEdit_TextChanged;
            this.Paint += TextEdit_Paint;
            
        }

        private void txtEdit_TextChanged(object sender, EventArgs e)
        {
            // Fires for every change of the box's text, including writes from code, binding
            // updates and the design-time placeholder.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }

        private void TextEdit_Paint(object sender, PaintEventArgs e)
        {
            // At design time a bound control shows its binding name in blue; at run time any text
            // that still begins with the placeholder prefix is cleared on paint.
            if (this.IsInDesignMode())
            {
                if (!string.IsNullOrEmpty(BindingName))
                {
                    this.txtEdit.Text = "绑定到#" + BindingName + "#";
                    this.txtEdit.ForeColor = Color.Blue;
                }
            }
            else
            {
                if (this.txtEdit.Text.StartsWith("绑定到#"))
                {
                    this.txtEdit.Text = string.Empty;
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }
        private void txtEdit_Enter(object sender, EventArgs e)
        {
            this.txtEdit.SelectAll();
        }
        /// <summary>
        /// 调整大小
        /// </summary>
        public void AdjustmentSize()
        {
            // For example, label at X 3 with width 59 and _captionWidth 0 gives captionWidth 59,
            // box X 3 + 59 + 5 = 67 and width 195 − 59 − 10 = 126, the designer's size.
            var captionWidth = Math.Max(_captionWidth, this.lblCaption.Width);
            this.txtEdit.Location = new Point(this.lblCaption.Location.X + captionWidth + 5, this.txtEdit.Location.Y);
            this.txtEdit.Width = this.Width - captionWidth - 10;
        }

        public void DataBinding(object model)
        {
            // With no name or no model the method returns early and leaves any existing binding in
            // place.
            if (string.IsNullOrEmpty(this.BindingName) || model == null)
            {
                return;
            }
            var modelType = model.GetType();
            // Removing the old binding and Leave handler first lets DataBinding be called again
            // with a new model without doubling either.
            this.txtEdit.DataBindings.Clear();
            if (_bindingLeaveHandler != null)
            {
                this.txtEdit.Leave -= _bindingLeaveHandler;
                _bindingLeaveHandler = null;
            }
            // The name match ignores case and requires a getter and setter; SingleOrDefault throws
            // InvalidOperationException if two properties match, such as Name and NAME.
            var bindingProperty = modelType.GetProperties().Where(prop => prop.Name.Equals(this.BindingName, StringComparison.CurrentCultureIgnoreCase)
                && prop.CanRead && prop.CanWrite).SingleOrDefault();
            if (bindingProperty == null)
            {
                throw new ModelBindingException(string.Format("在模型[{0}]上找不到可操作的属性:{1}", modelType.FullName, this.BindingName));
            }
            // NullValue shows a null model value as empty text, and DataSourceNullValue writes
            // empty text back to the model as null.
            var dataBinding = new Binding("Text", model, this.BindingName)
            {
                NullValue = string.Empty,
                DataSourceNullValue = null,
                DataSourceUpdateMode = DataSourceUpdateMode.OnValidation
            };
            // TextFormat is read only here, so it must be set before DataBinding is called to take
            // effect.
            if (!string.IsNullOrWhiteSpace(this.TextFormat))
            {
                dataBinding.FormattingEnabled = true;
                dataBinding.FormatString = this.TextFormat;
            }
            this.txtEdit.DataBindings.Add(dataBinding
            );
            _bindingLeaveHandler = (s, e) =>
            {
                // The model is read before and after the write; SetModified runs only when both
                // values are non-null, differ, and the box is editable, so a change from or to
                // null never marks the control modified.
                var oldVal = bindingProperty.GetValue(dataBinding.DataSource, null);
                dataBinding.WriteValue();
                var newVal = bindingProperty.GetValue(dataBinding.DataSource, null);
                if (oldVal != null && newVal != null && !object.Equals(oldVal, newVal) && !this.txtEdit.ReadOnly)
                {
                    this.SetModified(true);
                }
            };
            this.txtEdit.Leave += _bindingLeaveHandler;
        }
    }
}
