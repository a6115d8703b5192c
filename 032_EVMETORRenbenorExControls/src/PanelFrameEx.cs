/*
 * A panel that paints a one-pixel frame on top of its normal drawing. The constructors set
 * ResizeRedraw so the whole surface is repainted on every resize and the frame follows the new
 * edges. InitializeComponent gives a light background and one pixel of padding so docked children
 * stay inside the frame. ShowBorder, BorderColor and BorderColorAss only store values, and OnPaint
 * reads them on the next paint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// PanelFrame 带边框的容器
    /// </summary>
    public class PanelFrameEx : System.Windows.Forms.Panel
    {

        #region 构造函数 析构函数

        public PanelFrameEx()
        {
            InitializeComponent();
            this.ResizeRedraw = true;
        }
        public PanelFrameEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.ResizeRedraw = true;
        }

        #endregion


        #region 属性
        [Description("显示边框"),
        Browsable(true)]
        public bool ShowBorder
        {
            get
            {
                return _showBorder;

            }
            set
            {
                _showBorder = value;

            }
        }
        [Description("边框颜色"),
        Browsable(true)]
        public Color BorderColor
        {
            get
            {
                return _borderColor;

            }
            set
            {
                _borderColor = value;

            }
        }
        [Description("边框辅助颜色"),
        Browsable(true)]
        public Color BorderColorAss
        {
            get
            {
                return _borderColorAss;

            }
            set
            {
                _borderColorAss = value;

            }
        }
        #endregion

        #region 变量、成员
        private bool _showBorder = true;

        /// <summary>
        /// The main color draws the outer rectangle; the second color is used only for the corner
        /// marks.
        /// </summary>
        private Color _borderColor = Color.FromArgb(165, 172, 181);
        private Color _borderColorAss = Color.FromArgb(225, 229, 233);

        #endregion

        #region 方法
        /// <summary>
        /// When the border is shown, this draws a one-pixel frame in BorderColor and marks each
        /// corner in BorderColorAss, after base.OnPaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (!_showBorder)
            {
                base.OnPaint(pe); return;
            }

            // The base paint runs first, so the frame is drawn over the background and not covered
            // by it.
            base.OnPaint(pe);

            //声明一个pen对象
            Pen p = new Pen(_borderColor, 1);
            Pen p2 = new Pen(_borderColorAss, 1);

            //画外边框，起点和终点相同时，画一个点
            pe.Graphics.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
            // The rectangle above spans Width-1 by Height-1 because a one-pixel pen covers both
            // end coordinates: for a 100 by 50 panel the edges land on x 0 and 99 and on y 0 and
            // 49. These lines then draw a short diagonal over each corner in the second color.
            pe.Graphics.DrawLine(p2, 0, 0, 1, 1);
            pe.Graphics.DrawLine(p2, 0, this.Height - 1, 1, this.Height - 2);
            pe.Graphics.DrawLine(p2, this.Width - 1, 0, this.Width - 2, 1);
            pe.Graphics.DrawLine(p2, this.Width - 2, this.Height - 2, this.Width, this.Height);

            // Both pens are created anew on every paint, so they are disposed here.
            p.Dispose();
            p2.Dispose();
        }


        #endregion


        #region 析构

        /// <summary>
        /// 析构
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 控件自动生成代码


        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PanelFrame
            // 
            this.BackColor = Color.FromArgb(233, 237, 241);//给出背景色
            this.Margin = new Padding(1);
            this.Padding = new Padding(1);

            this.ResumeLayout(false);

        }




        #endregion

    }
}
