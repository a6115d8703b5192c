using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls.ComplexCombox
{
    public delegate void LookupContextHandler(object sender);

    /// <summary>
    /// What the lookup box's popup shows and picks: the rows of DataSource with the columns of
    /// Mapping (property name -> header; all public properties when empty). Down/Up in the listened
    /// text box move the selection, Enter picks it (ContextValue, CloseHandler), Escape closes,
    /// Delete clears (ClearHandler).
    /// </summary>
    public class LookupContext
    {
        private readonly DataGridView _grid = new DataGridView
        {
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoGenerateColumns = false,
            Size = new Size(360, 200)
        };
        private object _dataSource;

        public LookupContext()
        {
            Mapping = new Dictionary<string, string>();
            _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Pick(); };
        }

        public event LookupContextHandler CloseHandler;

        public event LookupContextHandler ClearHandler;

        public PopupControlHost PopupControlHost { get; set; }

        public Dictionary<string, string> Mapping { get; set; }

        /// <summary>The grid the popup shows.</summary>
        public Control View
        {
            get { return _grid; }
        }

        /// <summary>The row picked last.</summary>
        public object ContextValue { get; private set; }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                _grid.Columns.Clear();
                IList list = value as IList;
                if (list == null)
                {
                    _grid.DataSource = null;
                    return;
                }
                Type itemType = list.Count > 0 ? list[0].GetType() : null;
                if (Mapping != null && Mapping.Count > 0)
                {
                    foreach (KeyValuePair<string, string> map in Mapping)
                        _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = map.Key, Name = map.Key, HeaderText = map.Value });
                }
                else if (itemType != null)
                {
                    foreach (PropertyInfo p in itemType.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                        if (p.PropertyType.IsValueType || p.PropertyType == typeof(string))
                            _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = p.Name, Name = p.Name, HeaderText = p.Name });
                }
                _grid.DataSource = list;
            }
        }

        /// <summary>
        /// The text box whose keys steer the list.
        /// </summary>
        public void AddListen(TextBox box)
        {
            box.KeyDown += (s, e) =>
            {
                if (PopupControlHost == null || !PopupControlHost.Visible)
                    return;
                switch (e.KeyCode)
                {
                    case Keys.Down:
                        Move(1);
                        e.Handled = true;
                        break;
                    case Keys.Up:
                        Move(-1);
                        e.Handled = true;
                        break;
                    case Keys.Enter:
                        Pick();
                        e.Handled = true;
                        break;
                    case Keys.Escape:
                        PopupControlHost.Close();
                        e.Handled = true;
                        break;
                    case Keys.Delete:
                        if (ClearHandler != null)
                            ClearHandler(this);
                        break;
                }
            };
        }

        private void Move(int step)
        {
            if (_grid.Rows.Count == 0)
                return;
            int row = _grid.CurrentRow == null ? 0 : Math.Max(0, Math.Min(_grid.Rows.Count - 1, _grid.CurrentRow.Index + step));
            _grid.CurrentCell = _grid.Rows[row].Cells[0];
        }

        private void Pick()
        {
            if (_grid.CurrentRow == null)
                return;
            ContextValue = _grid.CurrentRow.DataBoundItem;
            if (ContextValue != null && CloseHandler != null)
                CloseHandler(this);
            if (PopupControlHost != null)
                PopupControlHost.Close();
        }
    }

    /// <summary>
    /// The drop-down that shows a lookup context's list under (or centred on) the box.
    /// </summary>
    public class PopupControlHost : ToolStripDropDown
    {
        private readonly ToolStripControlHost _host;

        public PopupControlHost(LookupContext context)
        {
            _host = new ToolStripControlHost(context.View) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = context.View.Size };
            this.Padding = Padding.Empty;
            this.Items.Add(_host);
        }

        /// <summary>Whether the popup takes its shape from its content (kept for the box's settings).</summary>
        public bool ChangeRegion { get; set; }

        /// <summary>Whether the user may resize the list.</summary>
        public bool CanResize { get; set; }

        /// <summary>Whether the list takes the focus when it opens.</summary>
        public bool OpenFocused { get; set; }

        /// <summary>
        /// Opens under the control (or centred on the screen) and returns the popup's top-left
        /// corner in screen coordinates.
        /// </summary>
        public Point Show(Control control, bool center)
        {
            Point at = center
                ? new Point((Screen.FromControl(control).WorkingArea.Width - this.Width) / 2, (Screen.FromControl(control).WorkingArea.Height - this.Height) / 2)
                : control.PointToScreen(new Point(0, control.Height));
            base.Show(at);
            if (OpenFocused)
                _host.Control.Focus();
            return at;
        }
    }

    /// <summary>
    /// Watches the application's mouse clicks (left button down) while a popup is open.
    /// </summary>
    public class MessageFilter : IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_NCLBUTTONDOWN = 0x00A1;

        public EVMETOR.Win.Controls.ComplexCombox.MouseEvent MouseClickEvent;

        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_NCLBUTTONDOWN) && MouseClickEvent != null)
                MouseClickEvent();
            return false;
        }
    }

    /// <summary>
    /// The small drop-down arrow button of the lookup box.
    /// </summary>
    public class ScrollArrowButton : Button
    {
        public ScrollButton ButtonType { get; set; } = ScrollButton.Down;

        protected override void OnPaint(PaintEventArgs e)
        {
            ControlPaint.DrawScrollButton(e.Graphics, this.ClientRectangle, ButtonType, this.Enabled ? ButtonState.Normal : ButtonState.Inactive);
        }
    }
}
