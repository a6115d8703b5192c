/*
 * A date box made of a masked text field, a painted combo button at its right edge, and a month
 * calendar that pops up in a drop-down below the control. The chosen value lives in _pickedDate.
 * SetDateTime and calendar clicks write the value and the text together. Typed text is parsed into
 * it when the text field loses focus, or when GetDateTime or the popup needs it. ShowDatetime
 * toggles the popup using canDropDown, which the focus handlers reset so the next click opens it
 * again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace EVMETOR.ExControls
{
    public class DatePickerEx : UserControl
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.MaskedTextBox mtxtdate;
        private MonthCalendar calendar;
        private bool canDropDown;
        /// <summary>
        /// Null means no date, and the text field is then blank.
        /// </summary>
        private Nullable<DateTime> _pickedDate { get; set; }
        private ToolStripDropDown tsddate;
        private Rectangle dropdownrect;
        private bool _ismousedown=false;
        public void SetDateTime(Nullable<DateTime> date)
        {
             _pickedDate = date;
             if (!date.HasValue)
             {
                 this.mtxtdate.Text = "";
             }
             else
             {
                 // The eight yyyyMMdd digits fill the mask's four year, two month and two day
                 // slots in order.
                 this.mtxtdate.Text = _pickedDate.Value.ToString("yyyyMMdd");
             }
        }
        public Nullable<DateTime> GetDateTime()
        {
            // While the text field still has focus, its Leave event has not run yet, so typed text
            // is parsed here first. Otherwise the caller would get the value from before the edit.
            if (this.mtxtdate.Focused)
            {
                this.mtxtdate_Leave(null, null);
            }
            return _pickedDate;
        }
        public DatePickerEx()
        {
           
            Init();
        }
        private bool _isHasDropDown = true;
        /// <summary>
        /// Passing false makes a click in the text field itself open the calendar. new
        /// DatePickerEx() binds to the parameterless constructor and keeps the field initializer's
        /// true.
        /// </summary>
        public DatePickerEx(bool isHasDropDown=true)
        {
           
            Init();
            this._isHasDropDown = isHasDropDown;
        }
        private void Init()
        {
            InitializeComponent();
            this.canDropDown = true;
            this.mtxtdate.Width = this.Width - 25;
            this.Height = 29;
            // InitializeComponent has already attached this handler, so removing one before adding
            // keeps exactly one subscription.
            this.mtxtdate.MouseDown -= new MouseEventHandler(mtxtdate_MouseDown);
            this.mtxtdate.MouseDown += new MouseEventHandler(mtxtdate_MouseDown);
            // With the designer width of 220, the text field is 195 wide, so the button area spans
            // x 195 to 213 over the full height. Mouse hits and painting both use this rectangle.
            dropdownrect = new Rectangle(mtxtdate.Width, 0, 18, 29);

            calendar = new MonthCalendar();
            calendar.DateChanged += new DateRangeEventHandler(calendar_DateChanged);
            tsddate = new ToolStripDropDown();
            // Zero margins and padding on the drop-down and on the host leave no extra space
            // around the calendar.
            tsddate.Margin = Padding.Empty;
            tsddate.Padding = Padding.Empty;

            var host = new ToolStripControlHost(calendar);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            tsddate.Items.Add(host);
            // Both lost-focus events re-arm canDropDown. After the popup closes by losing focus,
            // the next button click opens it instead of trying to hide it.
            host.LostFocus += new EventHandler(host_LostFocus);
            tsddate.LostFocus += new EventHandler(tsddate_LostFocus);
        }
        private void calendar_DateChanged(object sender, DateRangeEventArgs e)
        {

            this._pickedDate = this.calendar.SelectionStart;
            mtxtdate.Text = calendar.SelectionStart.ToString("yyyyMMdd");
        }
        private void tsddate_LostFocus(object sender, System.EventArgs e)
        {
            this.canDropDown = true;
        }

        private void host_LostFocus(object sender, System.EventArgs e)
        {
            this.canDropDown = true;
        }
        private void mtxtdate_MouseDown(object sender, MouseEventArgs e)
        {
            canDropDown = true;
            if (!this._isHasDropDown)
            {
                this.Invalidate(dropdownrect);
                ShowDatetime();
            }

        }
        protected override void OnResize(System.EventArgs e)
        {

            this.mtxtdate.Width = this.Width - 25;
            this.dropdownrect = new Rectangle(mtxtdate.Width, 0, 18, 29);
            // Keeps the control's height equal to the text field's height.
            this.Height = mtxtdate.Height;
            base.OnResize(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (this._ismousedown)
            {
                ControlPaint.DrawComboButton(g, dropdownrect, ButtonState.Pushed);
            }
            else
            {
                ControlPaint.DrawComboButton(g, dropdownrect, ButtonState.Normal);
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Point pstart = new Point(e.X, e.Y);
            // Only clicks on the control's own surface arrive here; the text field covering the
            // left part handles its own clicks.
            if (dropdownrect.Contains(pstart))
            {
                this._ismousedown = true;
                this.Invalidate(dropdownrect);
                ShowDatetime();
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Point pstart = new Point(e.X, e.Y);
            if (dropdownrect.Contains(pstart) && _ismousedown)
            {
                this._ismousedown = false;
                this.Invalidate(dropdownrect);

            }
        }
        private void ShowDatetime()
        {
            if (this.canDropDown)
            {
                // Parses any typed text first, so the calendar opens on that date.
                this.mtxtdate_Leave(null,null);
                if (this._pickedDate.HasValue)
                {
                    this.calendar.SetDate(this._pickedDate.Value);
                }
               
                // Location is relative to the parent, so it is converted to screen coordinates and
                // then to the form's client coordinates, the frame Show uses for the form passed
                // as owner. The popup is then moved down one control height, so it sits right
                // under the box.
                System.Drawing.Point popupLocation = this.Parent.PointToScreen(this.Location);
                popupLocation = this.FindForm().PointToClient(popupLocation);
                popupLocation.Y = popupLocation.Y + this.Height;
                this.tsddate.Show(this.FindForm(), popupLocation);
                this.calendar.Focus();
            }
            else if (!this.canDropDown && this.tsddate.Visible)
            {
                this.tsddate.Hide();
                this.Focus();
            }
            // Flipping after either branch means consecutive calls alternate between opening and
            // closing.
            canDropDown = !canDropDown;
        }
        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus given to the user control is forwarded to the text field, its only focusable
            // child.
            this.mtxtdate.Focus();
            this.canDropDown = true;
        }
        private void mtxtdate_Leave(object sender, System.EventArgs e)
        {
            string str = this.mtxtdate.Text;
            // The second string is how the mask reads with no digits entered, so an untouched
            // field also clears the value.
            if (string.IsNullOrEmpty(str) || str.Equals("    年  月  日"))
            {
                this._pickedDate = null;
            }
            else
            {
                // The initial value is never used, because TryParse always assigns its out
                // argument.
                System.DateTime date = System.DateTime.Now;
                if (System.DateTime.TryParse(str, out date))
                {
                    this._pickedDate = date;
                }
                else
                {
                    // Text that cannot be parsed is replaced by the last good value, or cleared
                    // when there is none, so the text and _pickedDate stay in step.
                    this.mtxtdate.Text = this._pickedDate.HasValue ? this._pickedDate.Value.ToString("yyyyMMdd") : "";
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The drop-down is not in components, so it is disposed here; it holds the calendar's
            // host.
            if (disposing && (tsddate != null))
            {
                tsddate.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mtxtdate = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // mtxtdate
            // 
            this.mtxtdate.Dock = System.Windows.Forms.DockStyle.Left;
            this.mtxtdate.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mtxtdate.Location = new System.Drawing.Point(0, 0);
            this.mtxtdate.Mask = "0000年00月00日";
            this.mtxtdate.Name = "mtxtdate";
            this.mtxtdate.Size = new System.Drawing.Size(195, 29);
            this.mtxtdate.TabIndex = 0;
            this.mtxtdate.ValidatingType = typeof(System.DateTime);
            this.mtxtdate.Leave += new System.EventHandler(this.mtxtdate_Leave);
            this.mtxtdate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mtxtdate_MouseDown);
            // 
            // DatePickerEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mtxtdate);
            this.Name = "DatePickerEx";
            this.Size = new System.Drawing.Size(220, 29);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
