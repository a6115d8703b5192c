/*
 * Pairs a caption label with a combo box whose SelectedValue is two-way bound to a named property
 * of a model object. DataBinding(model) checks that the property exists and is writable, loads the
 * item list through BindingDataSource if none is set yet, and then adds the binding. The list
 * comes from a class named in DataSourceProviderClass, which is found by name, created with
 * Activator and cached as an IDataSourceProvider. AdjustmentSize keeps the combo to the right of
 * the caption, and SelectedValueChanged is re-raised only for new non-null values.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using EVMETOR.Core;

namespace EVMETOR.Win.Controls {
    public class ComboxEdit : UserControl, IBindingControl {
        #region

        // 数据源主要通过DataSourceProviderClass 进行提供。
        // 绑定的数据源必须IDataSourceProvider，同时为public 类。
        private IDataSourceProvider _dataSourceProvider;

        /// <summary>
        /// 绑定名称
        /// </summary>
        [Description("绑定名称"), Category("EVMETOR:")]
        public string BindingName {
            get { return _bindingMember; }
            set {
                _bindingMember = value;
                Refresh();
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        [Description("标题"), Category("EVMETOR:")]
        public string Caption {
            get { return lblCaption.Text; }
            set {
                lblCaption.Text = value;
                AdjustmentSize();
            }
        }

        /// <summary>
        /// 数据源提供类
        /// </summary>
        [Description("数据源提供类"), Category("EVMETOR:")]
        public string DataSourceProviderClass { get; set; }

        /// <summary>
        /// 数据源显示的成员
        /// </summary>
        [Description("数据源显示的成员"), Category("EVMETOR:")]
        public string DisplayMember {
            get { return cboEdit.DisplayMember; }
            set { cboEdit.DisplayMember = value; }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public new bool Enabled {
            get { return cboEdit.Enabled; }
            set { cboEdit.Enabled = value; }
        }

        /// <summary>
        /// 数据源绑定值成员
        /// </summary>
        [Description("数据源绑定值成员"), Category("EVMETOR:")]
        public string ValueMember {
            get { return cboEdit.ValueMember; }
            set { cboEdit.ValueMember = value; }
        }

        /// <summary>
        /// 默认加载第一项
        /// </summary>
        [Description("默认加载第一项"), Category("EVMETOR:")]
        public bool ShowFirst { get; set; }

        /// <summary>
        /// 数据发生变化事件
        /// </summary>
        public event EventHandler SelectedValueChanged;

        /// <summary>
        /// 值
        /// </summary>
        [Browsable(false)]
        public object Value {
            // SelectedValue is read through Invoke when called off the UI thread, so callers on
            // worker threads get the value from the control's own thread.
            get { return this.InvokeRequired ? this.Invoke(new Func<object>(() => cboEdit.SelectedValue)) : cboEdit.SelectedValue; }
            set {
                if (value == null) {
                    cboEdit.SelectedIndex = -1;
                } else {
                    cboEdit.SelectedValue = value;
                }
            }
        }

        /// <summary>
        /// ComboxBox
        /// </summary>
        [Browsable(false)]
        public ComboBox ComboBox { get { return cboEdit; } }

        #endregion

        public ComboxEdit() {
            InitializeComponent();

            Paint += ComboxEdit_Paint;
            cboEdit.SelectedValueChanged += cboEdit_SelectedValueChanged;
        }

        void cboEdit_SelectedValueChanged(object sender, EventArgs e) {
            // Null values, such as those from clearing the selection, are not passed on, and
            // _selectedValue keeps the last value raised.
            if (cboEdit.SelectedValue == null) return;
            // Both sides are object, so != compares references; a boxed value equal to the last
            // one but in a new box still raises the event.
            if (cboEdit.SelectedValue != _selectedValue) {
                _selectedValue = cboEdit.SelectedValue;
                if (SelectedValueChanged != null) SelectedValueChanged(sender, e);
            }
        }

        #region 自适应大小

        void ComboxEdit_Paint(object sender, PaintEventArgs e) {
            if (this.IsInDesignMode() && !string.IsNullOrEmpty(BindingName)) {
                lblCaption.ForeColor = Color.Blue;
                cboEdit.Text = "绑定到#" + BindingName + "#";
                e.Graphics.DrawString("绑定到#" + BindingName + "#", Font, Brushes.Blue, Location);
                AdjustmentSize();
            }
        }

        protected override void OnResize(EventArgs e) {
            AdjustmentSize();
            base.OnResize(e);
        }

        public void AdjustmentSize() {
            cboEdit.Location = new Point(lblCaption.Location.X + lblCaption.Width + 5, cboEdit.Location.Y);
            // With the designer sizes, a caption at X=3 that is 59 wide gives combo X=67 and, for
            // a 195-wide control, a width of 195-59-10=126.
            cboEdit.Width = (Width - lblCaption.Width) - 10;
        }

        #endregion

        #region DataBinding

        /// 默认的绑定属性
        private string _bindingMember = "";

        private object _selectedValue;

        /// <summary>
        /// 绑定对象
        /// </summary>
        /// <param name="model"></param>
        public void DataBinding(object model) {
            if (string.IsNullOrEmpty(BindingName) || model == null) return;
            var type = model.GetType();
            // Clearing first lets a later call with another model replace the previous binding
            // rather than add a second one.
            cboEdit.DataBindings.Clear();

            // The match ignores case and needs both a getter and a setter; SingleOrDefault throws
            // InvalidOperationException if two properties match, for example names differing only
            // by case.
            if ((from prop in type.GetProperties()
                 where prop.Name.Equals(BindingName, StringComparison.CurrentCultureIgnoreCase) && prop.CanRead && prop.CanWrite
                 select prop).SingleOrDefault() == null)
                throw new ModelBindingException(string.Format("在类型[{0}]上找不到可读写的属性:{1}", type.FullName, BindingName));

            // The item list is loaded once; later calls keep the existing DataSource.
            if (cboEdit.DataSource == null) {
                BindingDataSource();
            }

            try// 绑定数据可能会失败，原因是没有对应的属性。
            {
                // OnPropertyChanged writes each selection back to the model property immediately
                // rather than on validation.
                var binding = new Binding(
                    "SelectedValue", // propertyName 控件属性名称
                    model, // dataSource 数据源对象实例
                    BindingName // dataMember 对象属性
                    ) {
                    DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged,
                    DataSourceNullValue = null// 默认值
                };
                cboEdit.DataBindings.Add(binding);
            } catch (Exception) {

            }

            // Removing before adding keeps exactly one handler attached however often DataBinding
            // is called.
            cboEdit.SelectedIndexChanged -= cboEdit_SelectedIndexChanged;
            cboEdit.SelectedIndexChanged += cboEdit_SelectedIndexChanged;
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        public void BindingDataSource() {
            //绑定数据源
            if (_dataSourceProvider == null) {
                // Each early return leaves the combo without a data source: a blank class name, a
                // type that is not found, or a type that is not an IDataSourceProvider.
                if (string.IsNullOrWhiteSpace(DataSourceProviderClass)) {
                    return;
                }
                var providerType = ((EVMETOR.Core.ITypeFinder)new EVMETOR.Core.AppDomainTypeFinder()).FindClassOfType(DataSourceProviderClass, StringComparison.CurrentCulture);
                if (providerType == null) {
                    return;
                }
                // Activator.CreateInstance needs a public parameterless constructor; the instance
                // is kept, so later calls only ask it for fresh data.
                _dataSourceProvider = Activator.CreateInstance(providerType) as IDataSourceProvider;
                if (_dataSourceProvider == null) {
                    return;
                }
            }
            var dataSource = _dataSourceProvider.GetDataSource(this);
            // DisplayMember and ValueMember read back from cboEdit, so these lines reapply the
            // current values before DataSource is set.
            cboEdit.DisplayMember = DisplayMember;
            cboEdit.ValueMember = ValueMember;
            cboEdit.DataSource = dataSource;
        }

        void cboEdit_SelectedIndexChanged(object sender, EventArgs e) {
            cboEdit.SetModified(true);

        }

        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private Label lblCaption;
        private ComboBox cboEdit;

        private void InitializeComponent() {
            this.lblCaption = new System.Windows.Forms.Label();
            this.cboEdit = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(3, 6);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(59, 12);
            this.lblCaption.TabIndex = 2;
            this.lblCaption.Text = "Caption：";
            // 
            // cboEdit
            // 
            this.cboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEdit.BackColor = System.Drawing.Color.White;
            this.cboEdit.FormattingEnabled = true;
            this.cboEdit.Location = new System.Drawing.Point(65, 2);
            this.cboEdit.Name = "cboEdit";
            this.cboEdit.Size = new System.Drawing.Size(126, 20);
            this.cboEdit.TabIndex = 1;
            // 
            // ComboxEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.cboEdit);
            this.Name = "ComboxEdit";
            this.Size = new System.Drawing.Size(195, 27);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
