using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// How a TabControlNav draws its tabs: Default and TabControl leave them to the system, the
    /// others draw them with the colours of DisplayStyleProvider.
    /// </summary>
    public enum TabStyle
    {
        Default,
        TabControl,
        VisualStudio,
        VS2005,
        Chrome
    }

    /// <summary>
    /// The colours and measures a TabControlNav draws its tabs with (the settings the designers set).
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TabStyleProvider
    {
        public Color BorderColor { get; set; } = SystemColors.ControlDark;
        public Color BorderColorHot { get; set; } = SystemColors.ControlDark;
        public Color BorderColorSelected { get; set; } = SystemColors.ControlDark;
        public Color CloserColor { get; set; } = Color.DarkGray;
        public Color CloserColorActive { get; set; } = Color.White;
        public bool FocusTrack { get; set; }
        public bool HotTrack { get; set; } = true;
        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleLeft;
        public float Opacity { get; set; } = 1F;
        public int Overlap { get; set; }
        public Point Padding { get; set; } = new Point(6, 3);
        public int Radius { get; set; } = 1;
        public bool ShowTabCloser { get; set; }
        public Color TextColor { get; set; } = SystemColors.ControlText;
        public Color TextColorDisabled { get; set; } = SystemColors.ControlDark;
        public Color TextColorSelected { get; set; } = SystemColors.ControlText;
    }

    /// <summary>
    /// Tab control of the settings and report forms: with a DisplayStyle other than Default or
    /// TabControl it draws each tab's text and border in the provider's colours (selected, under
    /// the mouse when HotTrack, disabled).
    /// </summary>
    public class TabControlNav : TabControl
    {
        private TabStyle _displayStyle = TabStyle.Default;
        private int _hotIndex = -1;

        public TabControlNav()
        {
            DisplayStyleProvider = new TabStyleProvider();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TabStyleProvider DisplayStyleProvider { get; private set; }

        public TabStyle DisplayStyle
        {
            get { return _displayStyle; }
            set
            {
                _displayStyle = value;
                DrawMode = value == TabStyle.Default || value == TabStyle.TabControl
                    ? TabDrawMode.Normal : TabDrawMode.OwnerDrawFixed;
                Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int hot = -1;
            for (int i = 0; i < TabCount; i++)
                if (GetTabRect(i).Contains(e.Location))
                    hot = i;
            if (hot != _hotIndex)
            {
                _hotIndex = hot;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hotIndex = -1;
            Invalidate();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= TabCount)
                return;
            TabStyleProvider p = DisplayStyleProvider;
            bool selected = e.Index == SelectedIndex;
            bool hot = p.HotTrack && e.Index == _hotIndex;
            Rectangle r = e.Bounds;
            using (Brush back = new SolidBrush(selected ? SystemColors.Window : BackColor))
                e.Graphics.FillRectangle(back, r);
            using (Pen border = new Pen(selected ? p.BorderColorSelected : hot ? p.BorderColorHot : p.BorderColor))
                e.Graphics.DrawRectangle(border, r.X, r.Y, r.Width - 1, r.Height - 1);
            Color text = !Enabled || !TabPages[e.Index].Enabled ? p.TextColorDisabled
                : selected ? p.TextColorSelected : p.TextColor;
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, r, text,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
