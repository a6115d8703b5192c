using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls.ComplexCombox
{
    /// <summary>
    /// 下拉查找的弹出面板：无边框的置顶窗体，用表格列出 LookupContext.DataSource
    /// （列取自 Mapping：列标题 -> 属性名）。双击或回车选中一行，“清除”清除目标；
    /// CanResize 时可拖右下角改变大小。Close 只隐藏面板，下次 Show 再用。
    /// </summary>
    public class PopupControlHost : Form
    {
        private readonly LookupContext _context;
        private readonly DataGridView _grid;
        private readonly Label _grip;
        private Point _dragStart;
        private Size _sizeStart;
        private bool _resizing;

        public PopupControlHost(LookupContext context)
        {
            _context = context;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Size = new Size(360, 220);
            BackColor = Color.White;
            AutoClose = true;

            _grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AutoGenerateColumns = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.White,
                BorderStyle = BorderStyle.FixedSingle
            };
            _grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0)
                {
                    _context.Select(_grid.Rows[e.RowIndex].DataBoundItem);
                }
            };
            _grid.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && CurrentItem != null)
                {
                    _context.Select(CurrentItem);
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    Close();
                    e.Handled = true;
                }
            };

            var bar = new Panel { Dock = DockStyle.Bottom, Height = 18 };
            var clear = new LinkLabel { Text = "清除", AutoSize = true, Location = new Point(4, 2) };
            clear.LinkClicked += (s, e) => _context.Clear();
            _grip = new Label { Text = "◢", AutoSize = false, Size = new Size(16, 16), Dock = DockStyle.Right, TextAlign = ContentAlignment.BottomRight };
            _grip.MouseDown += (s, e) =>
            {
                _resizing = CanResize && e.Button == MouseButtons.Left;
                _dragStart = Control.MousePosition;
                _sizeStart = Size;
            };
            _grip.MouseMove += (s, e) =>
            {
                if (_resizing)
                {
                    Point p = Control.MousePosition;
                    Size = new Size(Math.Max(120, _sizeStart.Width + p.X - _dragStart.X), Math.Max(80, _sizeStart.Height + p.Y - _dragStart.Y));
                }
            };
            _grip.MouseUp += (s, e) => _resizing = false;
            bar.Controls.Add(clear);
            bar.Controls.Add(_grip);

            Controls.Add(_grid);
            Controls.Add(bar);
        }

        /// <summary>
        /// 失去激活时自动关闭
        /// </summary>
        public bool AutoClose { get; set; }

        /// <summary>
        /// 可拖动右下角改变大小
        /// </summary>
        public bool CanResize
        {
            get { return _grip.Visible; }
            set { _grip.Visible = value; }
        }

        /// <summary>
        /// 把面板区域改为圆角
        /// </summary>
        public bool ChangeRegion { get; set; }

        /// <summary>
        /// 打开时焦点移到面板上（否则留在输入框）
        /// </summary>
        public bool OpenFocused { get; set; }

        /// <summary>
        /// 焦点在面板或其表格上
        /// </summary>
        public new bool Focused
        {
            get { return ContainsFocus; }
        }

        /// <summary>
        /// 表格的当前行对象
        /// </summary>
        public object CurrentItem
        {
            get { return _grid.CurrentRow == null ? null : _grid.CurrentRow.DataBoundItem; }
        }

        protected override bool ShowWithoutActivation
        {
            get { return !OpenFocused; }
        }

        /// <summary>
        /// 按 Mapping 建列，绑定 DataSource
        /// </summary>
        public void BindData()
        {
            Dictionary<string, string> mapping = _context.Mapping;
            _grid.DataSource = null;
            _grid.Columns.Clear();
            _grid.AutoGenerateColumns = mapping == null || mapping.Count == 0;
            if (!_grid.AutoGenerateColumns)
            {
                foreach (KeyValuePair<string, string> m in mapping)
                {
                    _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = m.Value, DataPropertyName = m.Value, HeaderText = m.Key });
                }
            }
            _grid.DataSource = _context.DataSource;
        }

        /// <summary>
        /// 当前行上下移动
        /// </summary>
        public void MoveCurrentRow(int step)
        {
            if (_grid.Rows.Count == 0)
            {
                return;
            }
            int index = _grid.CurrentRow == null ? 0 : _grid.CurrentRow.Index + step;
            index = Math.Max(0, Math.Min(_grid.Rows.Count - 1, index));
            _grid.CurrentCell = _grid.Rows[index].Cells[0];
        }

        /// <summary>
        /// 在控件下方（不够放时在上方）或所在窗体中央显示面板，返回面板左上角的屏幕坐标
        /// </summary>
        public Point Show(Control control, bool center)
        {
            BindData();
            Rectangle area = Screen.FromControl(control).WorkingArea;
            Point p;
            if (center)
            {
                Form form = control.FindForm();
                Rectangle r = form != null ? form.Bounds : area;
                p = new Point(r.Left + (r.Width - Width) / 2, r.Top + (r.Height - Height) / 2);
            }
            else
            {
                p = control.PointToScreen(new Point(0, control.Height));
                if (p.Y + Height > area.Bottom)
                {
                    p.Y = control.PointToScreen(Point.Empty).Y - Height;
                }
                if (p.X + Width > area.Right)
                {
                    p.X = area.Right - Width;
                }
            }
            Location = p;
            Region = ChangeRegion ? RoundRegion(new Rectangle(Point.Empty, Size), 8) : null;
            if (!Visible)
            {
                Form owner = control.FindForm();
                if (owner != null && Owner != owner)
                {
                    Owner = owner;
                }
                base.Show();
            }
            if (OpenFocused)
            {
                _grid.Focus();
            }
            return p;
        }

        /// <summary>
        /// 隐藏面板并触发 Closed（窗体不释放，下次 Show 再用）
        /// </summary>
        public new void Close()
        {
            if (Visible)
            {
                Hide();
                OnClosed(EventArgs.Empty);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Close();
            }
            base.OnFormClosing(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (AutoClose)
            {
                Close();
            }
        }

        private static Region RoundRegion(Rectangle r, int radius)
        {
            using (var path = new GraphicsPath())
            {
                int d = radius * 2;
                path.AddArc(r.Left, r.Top, d, d, 180, 90);
                path.AddArc(r.Right - d, r.Top, d, d, 270, 90);
                path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
                path.AddArc(r.Left, r.Bottom - d, d, d, 90, 90);
                path.CloseFigure();
                return new Region(path);
            }
        }
    }
}
