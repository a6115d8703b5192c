/*
 * An owner-drawn combo box that paints its own drop-down arrow and its own list items. WndProc
 * keeps several window messages from the native control and, after message 0xF has been handled,
 * paints a background strip and an arrow bitmap over the right edge through DrawIcon or ClearIcon.
 * OnDrawItem gets each item's text and value from GetOptionSummary, which reads DataRowView rows,
 * plain strings and other objects by member name. OptionSummaryData carries that pair, and
 * GridParameterData groups a grid, row and column for callers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default {
    public class ComboBoxEx : System.Windows.Forms.ComboBox {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern IntPtr GetWindowDC(IntPtr hWnd);// HWND hWnd    // handle to window

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);// HWND hWnd,  // handle to window; HDC hDC    // handle to DC

        private System.ComponentModel.IContainer components = null;
        private Color m_borderColor = Color.Silver;
        /// <summary>
        /// Read on every repaint; the setter does not invalidate, so a new style shows at the next
        /// 0xF message.
        /// </summary>
        ArrowStyle m_arrowStyle;
        public ComboBoxEx() {
            InitializeComponent();
            // ResizeRedraw repaints the whole control on resize, so the arrow is drawn again at
            // the new right edge.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public GridParameterData GridParameter { get; set; }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        /// <summary>
        /// 箭头样式
        /// </summary>
        public ArrowStyle ArrowStyle {
            get { return this.m_arrowStyle; }
            set {
                this.m_arrowStyle = value;
            }
        }

        /// <summary>
        /// 获取列表项
        /// </summary>
        /// <param name="_optionData">列表项数据</param>
        public OptionSummaryData GetOptionSummary(object _optionData) {
            // For a DataRowView, DisplayMember and ValueMember are used as column names of the
            // row. Example: the plain string item "324" gives Text "324" and Value "324".
            string text, val;
            ComboBoxEx ctl = this;
            if (_optionData is DataRowView) {
                DataRowView dr = _optionData as DataRowView;
                text = dr[ctl.DisplayMember].ToString();
                val = dr[ctl.ValueMember].ToString();
            } else if (_optionData is string) {
                text = _optionData.ToString();
                val = _optionData.ToString();
            } else {
                // Any other item type is read by property name through Entity.GetProperty, and
                // ToString is applied to each result.
                text = Microsoft.Common.Entity.GetProperty(_optionData, ctl.DisplayMember).ToString();
                val = Microsoft.Common.Entity.GetProperty(_optionData, ctl.ValueMember).ToString();
            }

            return new OptionSummaryData { Text = text, Value = val };
        }
        protected override void OnNotifyMessage(Message m) {
            //Filter out the WM_ERASEBKGND message
            if (m.Msg != 0x14) {
                base.OnNotifyMessage(m);
            }
        }

        protected override void WndProc(ref Message m) {
            // These four messages never reach the base window procedure, so the native combo box
            // does not handle them; every other message goes through it first.
            if (m.Msg != 0x14 && m.Msg != 0x200 && m.Msg != 0x2A3 && m.Msg != 0x2A1) {
                base.WndProc(ref m);
            }

            if (m.Msg == 0xF) {
                // The DC is only tested and released. DrawIcon draws through its own Graphics
                // after the base handler has painted, so the custom arrow ends up on top.
                IntPtr hDC = GetWindowDC(m.HWnd);
                if (hDC.ToInt32() != 0) {
                    //处理下拉框按钮
                    this.DrawIcon();
                    m.Result = IntPtr.Zero;
                    ReleaseDC(m.HWnd, hDC);
                }
            }


        }


        /// <summary>
        /// 处理下拉列表数据
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e) {
            // The background is filled before the index test, so an index of -1 still gets its
            // area cleared but no text and no focus rectangle.
            e.DrawBackground();
            if (e.Index < 0) {
                return;
            }

            ComboBoxEx ctl = this;
            OptionSummaryData opt = this.GetOptionSummary(ctl.Items[e.Index]);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            //无
            Color fontColor = opt.Value == "-999999" ? Color.Blue : e.ForeColor;
            //无效的
            if (!this.Enabled) {
                // Disabled overrides every colour, including the blue used for an item whose value
                // string is exactly "-999999".
                fontColor = Color.Silver;
            }
            using (sf)
            using (SolidBrush fontBrush = new SolidBrush(fontColor)) {
                e.Graphics.DrawString(opt.Text, e.Font, fontBrush, e.Bounds,
                    sf);
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// 绘制图标
        /// </summary>
        private void DrawIcon() {
            // No arrow: the native button is painted over with the back colour.
            if (m_arrowStyle == ArrowStyle.None) {
                ClearIcon();
                return;
            }
            // Any style other than the two text arrows, the default included, uses this bitmap
            // unprocessed; the text arrows go through GetTransparentBackgroundImage.
            Bitmap icon = Resources.arrow_s4_down;

            switch (m_arrowStyle) {
                case ArrowStyle.TextArrow_Left:
                    icon = GraphicsTool.GetTransparentBackgroundImage(Resources.arrow_s1_left);
                    break;
                case ArrowStyle.TextArrow_Down:
                    icon = GraphicsTool.GetTransparentBackgroundImage(Resources.arrow_s1_down);
                    break;
            }

            // The strip is at least 20 px wide and sits against the right edge. The icon is
            // centred vertically, but its top becomes 1 when the icon is taller than the control.
            // Example: a 255×22 control with a 12×8 icon gives a 20 px strip from x=235 and an
            // icon top of (22-8)/2=7.
            int iconWidth = icon.Width;
            if (iconWidth < 20)
                iconWidth = 20;
            int iconLeft = this.Width - iconWidth,
                iconTop = (this.Height - icon.Height) / 2;
            if (iconTop < 0) {
                iconTop = 1;
            }
            int iconHeight = this.Height;
            Graphics g = this.CreateGraphics();
            // The fill covers the native button before the icon is drawn. It starts one pixel left
            // of the icon and leaves a one-pixel margin at top and bottom, using the system
            // control colour when disabled.
            using (SolidBrush backBrush = new SolidBrush(this.Enabled ? this.BackColor : SystemColors.Control)) {
                g.FillRectangle(backBrush, iconLeft - 1, 1, iconWidth, iconHeight - 2);
            }
            g.DrawImage(icon, iconLeft, iconTop);
            g.Dispose();
        }

        /// <summary>
        /// 清除图标
        /// </summary>
        private void ClearIcon() {
            // The same fill as DrawIcon's strip, with a fixed 20 px width and no image.
            int iconWidth = 20,
             iconHeight = this.Height;
            using (Graphics g = this.CreateGraphics())
            using (SolidBrush backBrush = new SolidBrush(this.Enabled ? this.BackColor : SystemColors.Control)) {
                g.FillRectangle(backBrush, this.Width - iconWidth, 1, iconWidth, iconHeight - 2);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OwnerDrawFixed makes the list call OnDrawItem for every item.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ResumeLayout(false);
        }
    }


    /// <summary>
    /// 下拉列表摘要
    /// </summary>
    public class OptionSummaryData {
        /// <summary>
        /// 显示的文本
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// 网格控件的参数
    /// </summary>
    public class GridParameterData {
        /// <summary>
        /// 网格
        /// </summary>
        public DataGridView Grid { get; set; }
        /// <summary>
        /// 行
        /// </summary>
        public DataGridViewRow Row { get; set; }
        /// <summary>
        /// 列
        /// </summary>
        public DataGridViewColumn Column { get; set; }
        /// <summary>
        /// 是否处理值事件
        /// </summary>
        public bool IsProcessing { get; set; }
    }
}
