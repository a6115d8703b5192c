using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift
{
    /// <summary>
    /// 交班界面顶部：查询的起止时间与“查询”按钮（btnSearch，单击交给 ButtonSearchClick）
    /// </summary>
    public class HeaderUC : UserControl
    {
        private Form mainForm;

        public DateTimePicker dtpFrom = new DateTimePicker();
        public DateTimePicker dtpTo = new DateTimePicker();
        public Button btnSearch = new Button();
        private Label lblFrom = new Label();
        private Label lblTo = new Label();

        /// <summary>
        /// 查询按钮单击
        /// </summary>
        public EventHandler ButtonSearchClick;

        public HeaderUC(Form _mainForm)
        {
            mainForm = _mainForm;
            // 默认从今天零点到现在
            dtpFrom.Format = dtpTo.Format = DateTimePickerFormat.Custom;
            dtpFrom.CustomFormat = dtpTo.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dtpFrom.Value = DateTime.Today;
            dtpTo.Value = DateTime.Now;
            btnSearch.Name = "btnSearch";
            btnSearch.Click += (s, e) => ButtonSearchClick?.Invoke(btnSearch, e);
            this.Controls.Add(lblFrom);
            this.Controls.Add(dtpFrom);
            this.Controls.Add(lblTo);
            this.Controls.Add(dtpTo);
            this.Controls.Add(btnSearch);
            this.InitFace();
        }

        /// <summary>
        /// 开始时间（到秒）
        /// </summary>
        public DateTime FromDate
        {
            get { return TrimMilliseconds(dtpFrom.Value); }
        }

        /// <summary>
        /// 结束时间（到秒）
        /// </summary>
        public DateTime ToDate
        {
            get { return TrimMilliseconds(dtpTo.Value); }
        }

        private static DateTime TrimMilliseconds(DateTime _value)
        {
            return new DateTime(_value.Year, _value.Month, _value.Day, _value.Hour, _value.Minute, _value.Second);
        }

        /// <summary>
        /// 界面布局
        /// </summary>
        public void InitFace()
        {
            var font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BackColor = Color.White;
            lblFrom.Font = lblTo.Font = dtpFrom.Font = dtpTo.Font = btnSearch.Font = font;
            lblFrom.Text = "开始时间";
            lblTo.Text = "结束时间";
            lblFrom.TextAlign = lblTo.TextAlign = ContentAlignment.MiddleRight;
            lblFrom.SetBounds(10, 14, 90, 30);
            dtpFrom.SetBounds(105, 14, 210, 30);
            lblTo.SetBounds(330, 14, 90, 30);
            dtpTo.SetBounds(425, 14, 210, 30);
            btnSearch.Text = "查询";
            btnSearch.FlatStyle = FlatStyle.Flat;
            btnSearch.SetBounds(655, 8, 100, 42);
        }
    }
}
