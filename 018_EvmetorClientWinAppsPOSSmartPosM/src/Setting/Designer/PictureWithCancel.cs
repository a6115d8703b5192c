/*
 * A user control that shows an image stretched on a white background, with a small close mark in
 * its top-right corner. Clicking the image raises AddPictureEvent, and clicking the close mark
 * raises RemovePictureEvent, with the control itself as sender. The child controls are built in
 * the Load handler rather than the constructor. Mouse enter and leave on either picture box toggle
 * isActive and repaint the mark, which is drawn only while that flag is set and an image exists.
 * With no image, the main box paints a gray plus sign instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    /// <summary>
    /// 选择图形加叉号，图形显示背景白色
    /// </summary>
    public partial class PictureWithCancel : UserControl
    {
        PictureBox picMian = new PictureBox();

        PictureBox picCancel = new PictureBox();

        Panel mainPain = new Panel();

        /// <summary>
        /// True while the pointer is over either picture box. picCancel_Paint reads it to decide
        /// whether to draw the close mark.
        /// </summary>
        bool isActive = false;
        public PictureWithCancel()
        {
            InitializeComponent();
            this.BorderStyle = BorderStyle.FixedSingle;
        }

        [Browsable(true)]
        [Category("图像")]
        [Description("显示图像")]
        public System.Drawing.Image Image
        {
            get {  return this.picMian.Image; }

            set {  this.picMian.Image = value; }
        }

        public event EventHandler RemovePictureEvent;

        public event EventHandler AddPictureEvent;

        private void PictureWithCancel_Load(object sender, EventArgs e)
        {
            ///主界面显示img
            mainPain.Dock = DockStyle.Fill;
            mainPain.Controls.Add(picCancel);
            mainPain.Controls.Add(picMian);
            this.Controls.Add(mainPain);


            picMian.Dock = DockStyle.Fill;
            picMian.BackColor = Color.White;
            picMian.Paint += new System.Windows.Forms.PaintEventHandler(this.picMian_Paint);
            picMian.MouseEnter += new EventHandler(this.picMian_MouseEnter);
            picMian.MouseLeave += new EventHandler(this.picMian_MouseLeave);
            picMian.Click += new EventHandler(this.picMian_Click);


            ///删除图标位置
            picCancel.Width = 15;
            picCancel.Height = 15;
            // The position is computed once from the width at load time. With the designer size of
            // 216 and a 15-pixel mark, x is 200.
            int x = this.Width - picCancel.Width - 1;
            int y = 0;

            picCancel.Paint += new System.Windows.Forms.PaintEventHandler(this.picCancel_Paint);
            picCancel.Location = new Point(x,y);
            picCancel.Visible = true;
            picCancel.BackColor = Color.Transparent;
            // 设置父控件为picMian
            picCancel.Parent = picMian;
            picCancel.MouseEnter += new EventHandler(this.picCancel_MouseEnter);
            // Leaving the mark reuses the main leave handler, which clears isActive and repaints
            // the mark.
            picCancel.MouseLeave += new EventHandler(this.picMian_MouseLeave);
            picCancel.Click += new EventHandler(this.picCancel_Click);
        }

        private void picCancel_MouseEnter(object sender, EventArgs e)
        {
            this.isActive = true;
        }
        private void picMian_Click(object sender, EventArgs e)
        {
            if (this.AddPictureEvent != null)
            {
                this.AddPictureEvent(this, e);
            }
        }

        /// <summary>
        /// picCancel stays visible and clickable even when nothing is painted on it, so a click in
        /// that corner raises this event whatever isActive holds.
        /// </summary>
        private void picCancel_Click(object sender, EventArgs e)
        {
            if (this.RemovePictureEvent != null)
            {
                this.RemovePictureEvent(this, e);
            }
        }
        private void picMian_MouseLeave(object sender, EventArgs e)
        {
            this.isActive = false;
            this.picCancel.Invalidate();
        }

        private void picMian_MouseEnter(object sender, EventArgs e)
        {
            this.isActive = true;
            this.picCancel.Invalidate();

        }

        /// <summary>
        /// 鼠标移动到该控件上才会显示删除图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picCancel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // When there is no image, the mark is left blank, so an empty slot shows only the plus
            // sign.
            if (isActive && Image != null)
            {
                Rectangle rangle = new Rectangle(0, 0, picCancel.Width, picCancel.Height);
                g.FillRectangle(Brushes.DimGray, rangle);
                // For the 15-pixel mark, lineDistance is 3, so the cross runs from (3,3) to
                // (12,12) and from (12,3) to (3,12).
                int lineDistance = picCancel.Width / 4;
                using (Pen pen = new Pen(Brushes.White, 2f))
                {
                    g.DrawLine(pen, new Point(lineDistance, lineDistance), new Point(picCancel.Width - lineDistance, picCancel.Height - lineDistance));
                    g.DrawLine(pen, new Point(picCancel.Width - lineDistance, lineDistance), new Point(lineDistance, picCancel.Height - lineDistance));
                }

            }
        }

        private void picMian_Paint(object sender, PaintEventArgs e)
        {
            if (picMian.Image != null)
            {
                // The rectangle uses the UserControl's size, so the image is stretched to fill the
                // whole control and drawn over the PictureBox's own rendering.
                Rectangle rectangle = new Rectangle(0, 0, this.Width, this.Height);
                e.Graphics.DrawImage(this.picMian.Image, rectangle);
            }
            else
            {
                // The plus sign is sized at a quarter of the shorter side. At 216x199 that gives
                // 49 with the centre at (108,99), so the horizontal bar runs from (84,99) to
                // (133,99) and the vertical one from (108,75) to (108,124).
                int lineLength = (this.Width > this.Height ? this.Height / 4 : this.Width / 4);
                int panelCenterX = this.Width / 2;
                int panelCenterY = this.Height / 2;


                int startPointX = panelCenterX - lineLength / 2;
                int startPointY = panelCenterY;
                int endPointX = panelCenterX ;
                int endPointY = panelCenterY - lineLength / 2;
                Point firstLineStart = new Point(startPointX, startPointY);
                Point firstLineEnd = new Point(startPointX + lineLength, startPointY);

                Point secondLineStart = new Point(endPointX, endPointY);
                Point secondLineEnd = new Point(endPointX, endPointY+lineLength);
                using (Pen pen = new Pen(Brushes.LightGray, 10f))
                {
                    e.Graphics.DrawLine(pen, firstLineStart, firstLineEnd);
                    e.Graphics.DrawLine(pen, secondLineStart, secondLineEnd);
                }
            }

        }
    }

}
