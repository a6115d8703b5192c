/*
 * Combines a caption label and a DateTimePicker into one bindable date field. DataBinding ties the
 * picker's Value to a named read-write property of a model and marks the control modified whenever
 * the picker changes. Setting Caption re-lays out the picker beside the label, and Value accepts
 * any object by parsing its string form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Newtonsoft.Json.Linq;

namespace EVMETOR.Win.Controls
{
    public partial class DateEdit : UserControl, IBindingControl
    {
        private string _bindingMember = "";

        [Description("绑定名称")]
        [Category("EVMETOR:")]
        public string BindingName
        {
            get
            {
                return _bindingMember;
            }

            // Refresh repaints the control so the design-time caption colour follows whether a
            // binding name is set.
            set
            {
                _bindingMember = value;
                this.Refresh();
            }
        }

        [Category("EVMETOR:")]
        [Description("标题")]
        public string Caption
        {
            get
            {
                return this.lblCaption.Text;
            }
            set
            {
                this.lblCaption.Text = value;
                AdjustmentSize();
            }
        }

        [Category("EVMETOR:")]
        [Description("日期格式")]
        public string DateTimeFormat
        {
            get
            {
                return this.dtpEdit.CustomFormat;
            }
            set
            {
                this.dtpEdit.CustomFormat = value;
            }
        }

        /// <summary>
        /// Hides the inherited Enabled so that only the picker is toggled; the caption label keeps
        /// its own state.
        /// </summary>
        [Browsable(false)]
        public new bool Enabled
        {
            get
            {
                return dtpEdit.Enabled;
            }
            set
            {
                dtpEdit.Enabled = value;
            }
        }

        [Browsable(false)]
        public DateTimePicker DateTimeEditor
        {
            get
            {
                return this.dtpEdit;
            }
        }

        [Browsable(false)]
        public object Value
        {
            get
            {
                // Reads made from another thread are marshalled to the UI thread through Invoke.
                if (InvokeRequired)
                {
                    return Invoke(new Func<object>(() => { return dtpEdit.Value; }));
                }
                else
                {
                    return dtpEdit.Value;
                }
            }
            set
            {
                // A null value falls back to MinDate. A failed TryParse sets dateValue to
                // DateTime.MinValue, which is below the picker's 1900-01-01 MinDate, so the
                // assignment throws and the catch reports the date and shows 2000-01-01; for
                // example, "abc" ends up as 2000-01-01.
                DateTime dateValue = dtpEdit.MinDate;
                if (value != null)
                {
                    DateTime.TryParse(value.ToString(), out dateValue);
                }
                try
                {
                    dtpEdit.Value = dateValue;
                }
                catch
                {
                    MsgBox.Information("日期:" + dateValue.ToString() + ",设置有误，默认显示为2000-01-01", "");
                    dtpEdit.Value = DateTime.Parse("2000-01-01");
                }
            }
        }

        /// <summary>
        /// The setter ignores its input, so the text comes from the picker's value formatted with
        /// DateTimeFormat.
        /// </summary>
        [Browsable(false)]
        public override string Text
        {
            get
            {
                return dtpEdit.Value.ToString(this.DateTimeFormat);
            }
            set
            {

            }
        }

        public DateEdit()
        {
            InitializeComponent();
            // Format must be Custom for CustomFormat, and therefore DateTimeFormat, to take
            // effect.
            this.dtpEdit.Format = DateTimePickerFormat.Custom;
            this.dtpEdit.CustomFormat = "yyyy-MM-dd";
            this.Paint += DateEdit_Paint;
        }

        private void DateEdit_Paint(object sender, PaintEventArgs e)
        {
            if (this.IsInDesignMode() && !string.IsNullOrEmpty(this.BindingName))
            {
                this.lblCaption.ForeColor = Color.Blue;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        /// <summary>
        /// Places the picker 5 px right of the caption and gives it the remaining width minus 10
        /// px. With the designer values (caption at X 3, width 59, control width 195) the picker
        /// lands at X 67 with width 126.
        /// </summary>
        public void AdjustmentSize()
        {
            dtpEdit.Location = new Point(lblCaption.Location.X + lblCaption.Width + 5, dtpEdit.Location.Y);
            dtpEdit.Width = this.Width - (lblCaption.Width) - 10;
        }

        public void DataBinding(object model)
        {
            if (string.IsNullOrEmpty(this.BindingName) || model == null)
            {
                return;
            }

            Type mType = model.GetType();

            // Clearing first keeps repeated calls from adding a second binding on Value.
            this.dtpEdit.DataBindings.Clear();

            // The name match ignores case. SingleOrDefault throws if two properties differ only by
            // case, and it yields null when no readable and writable property matches.
            var item = mType.GetProperties().Where(prop => prop.Name.Equals(BindingName, StringComparison.CurrentCultureIgnoreCase) && prop.CanRead && prop.CanWrite).SingleOrDefault();
            if (item == null)
            {
                throw new ModelBindingException(string.Format("在类型[{0}]上找不到可读写的属性:{1}", mType.FullName, BindingName));
            }

            dtpEdit.DataBindings.Add("Value", model, BindingName);

            // Removing before adding keeps a single handler however often DataBinding runs.
            this.dtpEdit.ValueChanged -= dtpEdit_ValueChanged;
            this.dtpEdit.ValueChanged += dtpEdit_ValueChanged;
        }

        void dtpEdit_ValueChanged(object sender, EventArgs e)
        {
            this.SetModified(true);
        }
    }
}
