/*
 * Shows a number stepper: a minus label, a plus label and a text label holding the current number.
 * A mouse press on minus or plus steps the number by one through SetValue and then raises
 * ItemClick; releasing the mouse restores the button colour. SetValue clamps the number to the
 * NumFrom to numTo range and rewrites the text only when the value changes. The Num, NumFrom and
 * numTo setters all go through SetValue, so changing either bound re-clamps the current number.
 */
using Evmetor.Client.WinApps.POS.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.PrintPreView
{
    /// <summary>
    /// 选择数量
    /// </summary>
    public partial class SelectNum : UserControl
    {
        /// <summary>
        /// 当前显示
        /// </summary>
        private int m_num;

        /// <summary>
        /// 数量开始(1)
        /// </summary>
        private int m_numFrom;

        /// <summary>
        /// 数量截止
        /// </summary>
        private int m_numTo = 999;

        /// <summary>
        /// 选择项点击事件
        /// </summary>
        private EventHandler m_itemClick;

        /// <summary>
        /// 当前选择项
        /// </summary>
        private Label m_curSelectLable;

        public SelectNum()
        {
            InitializeComponent();
            // Only minus and plus get the custom border painting; the text label keeps its
            // FixedSingle border from the designer.
            lblAdd.Paint += new PaintEventHandler(Label_Paint);
            lblSub.Paint += new PaintEventHandler(Label_Paint);

            SysTool.SetFontStyle(this);
        }

        #region 属性

        /// <summary>
        /// 当前数量 (1)
        /// </summary>
        public int Num
        {
            get { return m_num; }
            set
            {
                // Out-of-range values are clamped, not rejected: with the default range of 0 to
                // 999, setting 1200 shows 999.
                SetValue(value);
            }
        }

        /// <summary>
        /// 数量开始(1)
        /// </summary>
        public int NumFrom
        {
            get { return m_numFrom; }
            // Changing the lower bound pulls the current number inside it. If NumFrom is set above
            // numTo, SetValue first raises to NumFrom and then lowers to numTo, so numTo wins: a
            // range of 5..3 with Num at 0 ends at 3.
            set { m_numFrom = value; SetValue(m_num); }
        }

        /// <summary>
        /// 数量截止
        /// </summary>
        public int numTo
        {
            get { return m_numTo; }
            // Also re-clamps: lowering numTo from 999 to 10 while 25 is showing sets the number to
            // 10.
            set { m_numTo = value; SetValue(m_num); }
        }

        /// <summary>
        /// 边框的颜色
        /// </summary>
        public Color borderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        /// <summary>
        /// Item 的 背景色
        /// </summary>
        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
            set { m_itemBackColor = value; }
        }

        /// <summary>
        /// Item 选择时背景色
        /// </summary>
        public Color ItemSelectBackColor
        {
            get { return m_itemSelectBackColor; }
            set { m_itemSelectBackColor = value; }
        }

        /// <summary>
        /// 选择项点击事件
        /// </summary>
        public EventHandler ItemClick
        {
            get { return m_itemClick; }
            set { m_itemClick = value; }
        }
        #endregion

        #region 事件

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitFace()
        {
            // Runs on load and replaces the designer's Control colour with ItemBackColor. After
            // load, a new ItemBackColor reaches a button only on that button's next mouse up.
            lblSub.BackColor = lblAdd.BackColor = m_itemBackColor;
        }

        /// <summary>
        /// 展示label边框
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">参数</param>
        private void Label_Paint(object sender, PaintEventArgs e)
        {
            Label label1 = (Label)sender;
            if (label1 != null)
            {
                DrawBorder(label1, e.Graphics, Color.Transparent, label1.Width, label1.Height);
            }
        }


        /// <summary>
        /// 选中鼠标时标签的背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Label_MouseDown(object sender, MouseEventArgs e)
        {
            Label label = (Label)sender;
            if (label != null)
            {
                // The step happens on mouse down, so each press changes the value once and holding
                // the button does not repeat it.
                label.BackColor = m_itemSelectBackColor;
                Label_Click(label, e);
            }
        }

        /// <summary>
        /// 鼠标抬起标签的背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Label_MouseUp(object sender, MouseEventArgs e)
        {
            Label label = (Label)sender;
            if (label != null)
            {
                // Undoes the highlight set on mouse down.
                label.BackColor = m_itemBackColor;
            }
        }

        /// <summary>
        /// 标签点击时触发
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">参数</param>
        private void Label_Click(Label _label, EventArgs e)
        {
            // Dispatch is by control Name, so renaming lblSub or lblAdd stops the step, while
            // ItemClick still fires.
            switch (_label.Name)
            {
                case "lblSub":
                    SetValue(m_num - 1);
                    break;
                case "lblAdd":
                    SetValue(m_num + 1);
                    break;
            }
            // Raised on every press, even when the number is already at a bound and does not
            // change.
            ClickItem(_label, e);
        }
        #endregion

        #region private

        /// <summary>
        /// 边框的颜色
        /// </summary>
        private Color m_borderColor = Color.Black;

        /// <summary>
        /// Item 的 背景色
        /// </summary>
        private Color m_itemBackColor = Color.Transparent;

        /// <summary>
        /// Item 选择时背景色
        /// </summary>
        private Color m_itemSelectBackColor = Color.FromArgb(255, 195, 0);

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="label1">标记</param>
        /// <param name="g">背景色</param>
        /// <param name="color"></param>
        /// <param name="x">x坐标</param>
        /// <param name="y">y坐标</param>
        private void DrawBorder(Label label1, Graphics g, Color color, int x, int y)
        {
            Rectangle borderRectangle = new Rectangle(0, 0, x, y);
            ControlPaint.DrawBorder(g, borderRectangle, m_borderColor, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 选项执行方法
        /// </summary>
        /// <param name="obtener">事件源</param>
        /// <param name="e">参数</param>
        private void ClickItem(Label sender, EventArgs e)
        {
            if (m_itemClick != null)
            {
                m_itemClick.Invoke(sender, e);
            }
        }

        /// <summary>
        /// 根据传入的值显示
        /// </summary>
        /// <param name="num"></param>
        private void SetValue(int num)
        {
            if (num < m_numFrom)
            {
                num = m_numFrom;
            }

            if (num > m_numTo)
            {
                num = m_numTo;
            }

            // The text changes only on a real change. Because m_num starts at 0 and the designer
            // text is " 0", an early SetValue(0) leaves that text untouched.
            if (m_num != num)
            {
                m_num = num;
                lblText.Text = m_num.ToString();
            }
        }
        #endregion
    }
}
