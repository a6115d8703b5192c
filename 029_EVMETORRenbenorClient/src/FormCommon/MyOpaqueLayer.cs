/*
 * A see-through overlay control that paints its whole area in its BackColor, faded by an alpha
 * value, so controls behind it show through dimmed. It can also host a loading picture. The
 * constructor turns off background erasing through the Opaque style. CreateParams adds the
 * extended window style 0x20 (WS_EX_TRANSPARENT in Win32) so windows underneath are drawn first.
 * OnPaint then lays the tinted fill over them. Changing either property calls Invalidate, so the
 * overlay repaints with the new setting.
 */
using System.ComponentModel;
using EVMETOR.Renbenor.Client.Properties;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    [ToolboxBitmap(typeof(MyOpaqueLayer))]
    public class MyOpaqueLayer : Control
    {
        
        #region 变量定义
        private bool _transparentBG = true;
        /// <summary>
        /// Passed to Color.FromArgb as the alpha byte, so it must be between 0 and 255 or painting
        /// throws; 0 gives an invisible fill and 255 a solid one.
        /// </summary>
        private int _alpha = 125;
        /// <summary>
        /// Disposed in Dispose along with the control.
        /// </summary>
        private System.ComponentModel.Container components = new System.ComponentModel.Container();
        

        #endregion

        #region 公共属性

        /// <summary>
        /// 是否使用透明
        /// </summary>
        [Category("MyOpaqueLayer"), Description("是否使用透明,默认为True")]
        public bool TransparentBG
        {
            get { return _transparentBG; }
            set 
            { 
                _transparentBG = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 设置透明度,默认为125
        /// </summary>
        [Description("设置透明度")]
        [Category("MyOpaqueLayer")]
        public int Alpha
        {
            get { return _alpha; }
            set
            {
                _alpha = value;
                Invalidate();
            }
        }
        #endregion

        #region 构造函数

        public MyOpaqueLayer()
            : this(125, true)
        {
        }

        /// <summary>
        /// The Alpha parameter is written straight to the field, so setting it here does not
        /// trigger the property's Invalidate.
        /// </summary>
        public MyOpaqueLayer(int Alpha,bool IsShowLoadingImage)
        {
            // With Opaque set, the control skips painting its own background, so only the alpha
            // fill in OnPaint covers what lies beneath.
            SetStyle(ControlStyles.Opaque, true);
            CreateControl();
            
            _alpha = Alpha;


            if (IsShowLoadingImage)
            {
                PictureBox pictureBox_Loading = new PictureBox();
                pictureBox_Loading.BackColor = Color.White;
                pictureBox_Loading.Image = Resources.Loading2;
                pictureBox_Loading.Name = "pictureBox_Loading";
                pictureBox_Loading.Size = new Size(48, 48);
                pictureBox_Loading.SizeMode = PictureBoxSizeMode.AutoSize;
                // Centering uses this control's size at construction time, before any parent has
                // sized it; with Anchor set to None the picture then keeps its relative position
                // as the overlay is resized.
                pictureBox_Loading.Location = new Point(this.Location.X + (this.Width - pictureBox_Loading.Width) / 2, this.Location.Y + (this.Height - pictureBox_Loading.Height) / 2);
                pictureBox_Loading.Anchor = AnchorStyles.None;
                this.Controls.Add(pictureBox_Loading);

            }
        }

        #endregion

        #region 公共方法和事件

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Pen pen;
            SolidBrush brush;
            // When transparency is off, the BackColor is used with its own alpha, which normally
            // gives a solid cover.
            if (_transparentBG)
            {
                Color color = Color.FromArgb(_alpha, this.BackColor);
                pen = new Pen(color, 0);
                brush = new SolidBrush(color);
            }
            else
            {
                pen = new Pen(this.BackColor, 0);
                brush = new SolidBrush(this.BackColor);
            }
            // The base Paint event fires before the fill, so anything drawn by Paint handlers ends
            // up under the tint.
            base.OnPaint(e);
            Size size = this.Size;
            float width = size.Width;
            float height = size.Height;
            e.Graphics.DrawRectangle(pen, 0, 0, width, height);
            e.Graphics.FillRectangle(brush, 0, 0, width, height);
            pen.Dispose();
            brush.Dispose();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                param.ExStyle |= 0x20;
                return param;
            }
        }

        #endregion
    }
}
