using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.ExControls;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// Tab control of the main window and the dialogs: with ShowCloser a middle click on a tab
    /// asks ClosingTabPage, and closes the page unless a handler answers false; MyLogoImg is shown
    /// as each tab's image; BaseColor and BorderColor are the colours the tabs are drawn in.
    /// </summary>
    public class TabControlEx : TabControl
    {
        public TabControlEx()
        {
        }

        public TabControlEx(IContainer container)
            : this()
        {
            container.Add(this);
        }

        private Image _myLogoImg;
        public Image MyLogoImg
        {
            get { return _myLogoImg; }
            set
            {
                _myLogoImg = value;
                ImageList = null;
                if (value != null)
                {
                    ImageList = new ImageList();
                    ImageList.Images.Add(value);
                }
            }
        }

        [DefaultValue(false)]
        public bool ShowCloser { get; set; }

        public Color BaseColor { get; set; } = SystemColors.Control;

        public Color BorderColor { get; set; } = SystemColors.ControlDark;

        public event ClosingTabPageEventHandler ClosingTabPage;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (_myLogoImg != null && e.Control is TabPage)
                ((TabPage)e.Control).ImageIndex = 0;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!ShowCloser || e.Button != MouseButtons.Middle)
                return;
            for (int i = 0; i < TabPages.Count; i++)
            {
                if (!GetTabRect(i).Contains(e.Location))
                    continue;
                TabPage page = TabPages[i];
                if (ClosingTabPage == null || ClosingTabPage(page, EventArgs.Empty))
                {
                    TabPages.Remove(page);
                    page.Dispose();
                }
                break;
            }
        }
    }
}
