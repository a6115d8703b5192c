using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default {
    public partial class DateTimePickerEx {

        /// <summary>
        /// The picker's pop-up month: a header with the month and its previous/next arrows, the
        /// week days and the days of the month; a click on a day returns it to the picker.
        /// </summary>
        class CalendarEx : Form {
            private const int CellWidth = 34;
            private const int CellHeight = 26;
            private const int HeaderHeight = 30;
            private DateTime m_month;
            private DateTime m_selected;
            private static readonly string[] m_weekNames = { "日", "一", "二", "三", "四", "五", "六" };

            public CalendarEx() {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                BackColor = Color.White;
                DoubleBuffered = true;
                ClientSize = new Size(CellWidth * 7, HeaderHeight + CellHeight * 7);
            }

            public DateTimePickerEx DateTimePickerEx { get; set; }
            public Color HeaderBackColor { get; set; } = Color.SteelBlue;
            public Color MonthSelectForeColor { get; set; } = Color.White;
            public Color DaySelectForeColor { get; set; } = Color.White;
            public Color WeekForeColor { get; set; } = Color.Gray;
            public Color DayForeColor { get; set; } = Color.Black;

            /// <summary>Shows the month of the given date with that day selected.</summary>
            public void RefreshFace(DateTime _value) {
                m_selected = _value.Date;
                m_month = new DateTime(_value.Year, _value.Month, 1);
                Invalidate();
            }

            private DateTime FirstCellDate() {
                return m_month.AddDays(-(int)m_month.DayOfWeek);
            }

            private Rectangle DayBounds(int _index) {
                return new Rectangle((_index % 7) * CellWidth, HeaderHeight + CellHeight * (1 + _index / 7), CellWidth, CellHeight);
            }

            protected override void OnPaint(PaintEventArgs e) {
                Graphics g = e.Graphics;
                using (SolidBrush header = new SolidBrush(HeaderBackColor)) {
                    g.FillRectangle(header, 0, 0, ClientSize.Width, HeaderHeight);
                }
                Rectangle title = new Rectangle(0, 0, ClientSize.Width, HeaderHeight);
                TextRenderer.DrawText(g, "<", Font, new Rectangle(0, 0, CellWidth, HeaderHeight), MonthSelectForeColor);
                TextRenderer.DrawText(g, m_month.ToString("yyyy-MM"), Font, title, MonthSelectForeColor);
                TextRenderer.DrawText(g, ">", Font, new Rectangle(ClientSize.Width - CellWidth, 0, CellWidth, HeaderHeight), MonthSelectForeColor);
                for (int i = 0; i < 7; i++) {
                    TextRenderer.DrawText(g, m_weekNames[i], Font, new Rectangle(i * CellWidth, HeaderHeight, CellWidth, CellHeight), WeekForeColor);
                }
                DateTime day = FirstCellDate();
                for (int i = 0; i < 42; i++, day = day.AddDays(1)) {
                    Rectangle r = DayBounds(i);
                    Color fore = day.Month == m_month.Month ? DayForeColor : Color.LightGray;
                    if (day == m_selected) {
                        using (SolidBrush b = new SolidBrush(HeaderBackColor)) g.FillRectangle(b, r);
                        fore = DaySelectForeColor;
                    }
                    TextRenderer.DrawText(g, day.Day.ToString(), Font, r, fore);
                }
                using (Pen border = new Pen(HeaderBackColor)) {
                    g.DrawRectangle(border, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
                }
            }

            protected override void OnMouseDown(MouseEventArgs e) {
                base.OnMouseDown(e);
                if (e.Y < HeaderHeight) {
                    if (e.X < CellWidth) RefreshFace(m_month.AddMonths(-1));
                    else if (e.X >= ClientSize.Width - CellWidth) RefreshFace(m_month.AddMonths(1));
                    return;
                }
                int row = (e.Y - HeaderHeight) / CellHeight - 1;
                if (row < 0) return;
                DateTime day = FirstCellDate().AddDays(row * 7 + e.X / CellWidth);
                // The picked day keeps the picker's time of day.
                DateTimePickerEx.SetReturnValue(day.Date + DateTimePickerEx.Value.TimeOfDay);
            }

            protected override void OnDeactivate(EventArgs e) {
                base.OnDeactivate(e);
                Visible = false;
            }
        }
    }
}
