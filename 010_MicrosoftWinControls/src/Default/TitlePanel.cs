/*
 * Lets a panel drag its top-level form and close it through an image drawn in the panel's
 * top-right corner. OnPaintBackground picks the image from CloseButtonStyle and caches it in
 * m_closeImage, and the mouse handlers test against that cache, so the close area and hand cursor
 * only work after the first paint. OnMouseDown stores the press point, OnMouseMove moves the form
 * by the offset from it, and OnMouseUp ends the drag and closes the form when the button is
 * released over the image.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Design;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Microsoft.WinControls.Properties;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default
{
    public class TitlePanel : System.Windows.Forms.Panel
    {
        IContainer components = null;
        public TitlePanel()
        {
            this.InitializeComponent();
            this.SetStyle(
                ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer,
                true);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Press point in panel coordinates; Point.Empty means no drag is running, so a press
        /// exactly at (0,0) does not start one.
        /// </summary>
        Point m_initPoint;
        protected Form ParentForm
        {
            get { return UIAssistor.GetTopForm(this); }
        }

        CloseButtonStyle m_closeButtonStyle = CloseButtonStyle.Default;

        /// <summary>
        /// 关闭按钮的样式
        /// </summary>
        public CloseButtonStyle CloseButtonStyle
        {
            get { return m_closeButtonStyle; }
            set { m_closeButtonStyle = value; }
        }

        Image m_closeImage = null;//关闭按钮图片

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_initPoint = new Point(e.X, e.Y);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_initPoint = Point.Empty;
            // The release must fall strictly right of Width minus the image width and strictly
            // above the image height.
            if (m_closeImage != null && e.X > (this.Width - m_closeImage.Width) && e.Y < m_closeImage.Height)
            {
                ParentForm.Close();
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_initPoint != Point.Empty)
            {
                // The panel moves with the form, so the press point stays under the pointer:
                // pressing at (10,5) and moving to (14,7) shifts the form 4 right and 2 down,
                // after which the pointer is again at (10,5).
                int x = e.X - m_initPoint.X;
                int y = e.Y - m_initPoint.Y;
                ParentForm.Top += y;
                ParentForm.Left += x;
            }
            // Once the close image is known, the inner test shows the Hand cursor over it and
            // the default cursor elsewhere on the panel.
            if (m_closeImage != null)
            {
                Size size = m_closeImage.Size;
                if (e.X >= (this.Width - size.Width) && e.X <= (this.Width) && e.Y >= 0 && e.Y <= (size.Height))
                {
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }

            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            Image img = null;
            // Only the Default style yields an image; for any other style nothing is drawn and
            // m_closeImage keeps whatever an earlier paint stored.
            switch (CloseButtonStyle)
            {
                case CloseButtonStyle.Default:
                    img = Resources.close;
                    break;
            }

            if (img != null)
            {
                m_closeImage = img;
                int x = this.Width - img.Width;
                int y = 0;
                g.DrawImage(img, x, y);
            }
        }

        bool IsInCloseButton(MouseEventArgs e)
        {
            if (m_closeImage != null)
            {
                Size size = m_closeImage.Size;
                if (e.X >= (this.Width - size.Width) && e.X <= (this.Width) && e.Y >= 0 && e.Y <= (size.Height))
                {
                    return true;
                }

            }
            return false;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WindowTitle
            // 
            this.Name = "WindowTitle";
            this.Size = new System.Drawing.Size(726, 81);
            this.ResumeLayout(false);

        }

    }
}
