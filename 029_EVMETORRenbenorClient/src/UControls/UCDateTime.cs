/*
 * Pairs a caption label with a date picker and exposes the picker's value, minimum, width and
 * enabled state as properties. Format and CustomFormat are only kept in fields and reach the
 * picker when Load fires, so changes made after loading do not show. When EndDate is set,
 * DateValue moves any assigned date to the last second of its day.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.UControls
{
    public partial class UCDateTime : UserControl
    {
        #region 私有字段

        /// <summary>
        /// 自定义时间格式
        /// </summary>
        private string _customFormat = "yyyy-MM-dd";

        /// <summary>
        /// 时间格式（枚举类型）
        /// </summary>
        private DateTimePickerFormat _format = DateTimePickerFormat.Custom;

        /// <summary>
        /// 是否结束时间
        /// </summary>
        private bool _endDate = false;

        #endregion

        #region 公共属性

        public UCDateTime()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            set
            {
                this.lbText.Text = value;
            }
            get
            {
                return lbText.Text;
            }
        }

        /// <summary>
        /// 是否结束时间
        /// </summary>
        public bool EndDate
        {
            set
            {
                _endDate = value;
            }
            get
            {
                return _endDate;
            }
        }

        /// <summary>
        /// 时间最小值
        /// </summary>
        public DateTime MinDate
        {
            set
            {
                dtpDateTime.MinDate = value;
            }
            get
            {
                return dtpDateTime.MinDate;
            }
        }

        /// <summary>
        /// 自定义时间格式
        /// </summary>
        public string CustomFormat
        {
            set
            {
                _customFormat = value;
            }
            get
            {
                return _customFormat;
            }
        }

        /// <summary>
        /// 格式化类型
        /// </summary>
        public DateTimePickerFormat Format
        {
            set
            {
                _format = value;
            }
            get
            {
                return _format;
            }
        }

        /// <summary>
        /// DateTimePicker当前值
        /// </summary>
        public DateTime DateValue
        {
            set
            {
                if (_endDate)
                {
                    // Drops the time of day by writing the date as a short date string and parsing
                    // it back under the current culture, which gives midnight of the same day.
                    DateTime nDateNext = DateTime.Parse(value.ToShortDateString());
                    // Adding 59 seconds, 59 minutes and 23 hours turns midnight into 23:59:59, so
                    // 14:10 on a day becomes 23:59:59 on that same day.
                    nDateNext = nDateNext.AddSeconds(59);
                    nDateNext = nDateNext.AddMinutes(59);
                    nDateNext = nDateNext.AddHours(23);

                    // The picker throws ArgumentOutOfRangeException if the adjusted value falls
                    // outside its MinDate to MaxDate range.
                    this.dtpDateTime.Value = nDateNext;
                }
                else
                {
                    // Without EndDate the assigned value keeps its own time of day.
                    this.dtpDateTime.Value = value;
                }
            }
            get
            {
                // EndDate is applied only in the setter, so a date the user picks in the picker is
                // returned without that adjustment.
                return dtpDateTime.Value;
            }
        }

        /// <summary>
        /// 是否启用控件
        /// </summary>
        public bool IsEnable
        {
            set
            {
                dtpDateTime.Enabled = value;
            }
            get
            {
                return dtpDateTime.Enabled;
            }
        }
        
        /// <summary>
        /// 控件宽度
        /// </summary>
        public int CtlWidth
        {
            set
            {
                dtpDateTime.Width = value;
            }
            get
            {
                return dtpDateTime.Width;
            }
        }

        #endregion

        #region 初始化设置

        /// <summary>
        /// 加载
        /// </summary>
        private void UCDateTime_Load(object sender, EventArgs e)
        {
            // Copies the stored settings into the picker once on load. With the default fields the
            // picker shows the Custom format yyyy-MM-dd and not the designer's Short format.
            dtpDateTime.Format = this.Format;
            dtpDateTime.CustomFormat = CustomFormat;
        }

        #endregion
    }
}
