/*
 * Single tab item: a UserControl holding one Label docked to fill it, whose Paint handler draws
 * the whole item. The handler fills the background in the selected or normal colour and gives the
 * first and last items special outer ends. It then draws the top and bottom lines and a left
 * divider, lets the owning TabHeaderControl's ItemPainting delegate draw, adds an optional corner
 * badge from MarkTip, and centres the text last. SetStatus switches the colours and the selection
 * flag and repaints. TabHeaderControl must be assigned before the first paint, because the handler
 * reads it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.TabHeader
{
    [Browsable(false)]
    public class TabHeaderBar : UserControl
    {        
        #region UI组件定义

        #region IDE常规生成
        
        /// <summary>
        /// IDE常规定义
        /// </summary>
        private System.Windows.Forms.Label lblText;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Location = new System.Drawing.Point(0, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(282, 21);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "tabName";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblText.Click += new System.EventHandler(this.lblText_click);
            this.lblText.Paint += new System.Windows.Forms.PaintEventHandler(this.lblText_Paint);
            this.lblText.MouseEnter += new System.EventHandler(this.lblText_MouseEnter);
            this.lblText.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            // 
            // TabHeaderBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.Name = "TabHeaderBar";
            this.Size = new System.Drawing.Size(282, 21);
            this.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        #region 字段属性定义

        private TabHeaderData m_data;
        //本身前景色
        private Color m_itemForeColor = Color.White;
        
        public Color ItemForeColor
        {
            get { return m_itemForeColor; }
            set 
            { 
                m_itemForeColor = value;
                // Applied to the label at once; SetStatus applies it again whenever the item is
                // deselected.
                this.lblText.ForeColor = value;
            }
        }

        //本身背景色
        private Color m_itemBackColor = Color.FromArgb(108,139,211);        

        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
            set 
            { 
                m_itemBackColor = value;
                // Sets the control's BackColor immediately, and the paint handler uses that colour
                // to fill an unselected item.
                this.BackColor = value;
            }
        }

        //选定的前景色
        private Color m_selectedForeColor = Color.White;

        public Color SelectedForeColor
        {
            get { return m_selectedForeColor; }
            // Takes effect only through SetStatus and the paint handler; setting it alone does not
            // repaint.
            set { m_selectedForeColor = value; }
        }

        //选定时的背景色
        private Color m_selectedBackColor = Color.FromArgb(108, 139, 211);

        public Color SelectedBackColor
        {
            get { return m_selectedBackColor; }
            set { m_selectedBackColor = value; }
        }

        //当前选定状态
        private bool m_status = false;

        //是否第一个
        private bool m_isFirst = false;
        /// <summary>
        /// 是否为第一个控件
        /// </summary>
        public bool IsFirst
        {
            get { return m_isFirst; }
            set 
            { 
                m_isFirst = value;
            }
        }
        
        //是否最后一个
        private bool m_isEnd = false;
        /// <summary>
        /// 是否为最后一个控件
        /// </summary>
        public bool IsEnd
        {
            get { return m_isEnd; }
            set { m_isEnd = value; }
        }

        //布尔标记角标
        private string m_markTip = "";
        public string MarkTip
        {
            get { return m_markTip; }
            set { m_markTip = value; }
        }

        /// <summary>
        /// Declared without override, so it hides the inherited Text: code that holds this item as
        /// a Control reads and writes the control's own Text, not the label's.
        /// </summary>
        public string Text
        {
            get { return this.lblText.Text; }
            set { this.lblText.Text = value; }
        }

        public bool Status
        {
            get { return m_status; }
            // Changes only the flag; the colour change and repaint come from SetStatus.
            set { m_status = value; }
        }

        public TabHeaderData Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        private TabHeaderControl _tabHeaderControl;

        public TabHeaderControl TabHeaderControl
        {
            get { return _tabHeaderControl; }
            set { _tabHeaderControl = value; }
        }

        #endregion

        #region 构造函数

        public TabHeaderBar()
        {
            InitializeComponent();
        }

        #endregion

        #region 方法定义

        /// <summary>
        /// 根据控件的点击状态转换外观显示效果
        /// </summary>
        /// <param name="_isClick">是否点击了</param>
        public void SetStatus(bool _isClick)
        {
            // Colours change before the flag, and Refresh then repaints at once, so the paint
            // handler sees both the new colours and the new Status.
            if (!_isClick)
            {
                lblText.ForeColor = ItemForeColor;
                this.BackColor = ItemBackColor;
            }
            else
            {
                lblText.ForeColor = SelectedForeColor;
                this.BackColor = SelectedBackColor;
            }
            m_status = _isClick;
            this.Refresh();
        }

        #endregion

        #region 交互事件处理

        private void lblText_MouseEnter(object sender, EventArgs e)
        {
        }

        private void lblText_MouseLeave(object sender, EventArgs e)
        {
        }

        private void lblText_click(object sender, EventArgs e)
        {
            // Passes the label click on to UIAssistor.CallEvent, with this item as sender and the
            // name EventClick.
            UIAssistor.CallEvent(this, e, "EventClick");
        }

        /// <summary>
        /// 自定义绘制
        /// </summary>
        private void lblText_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int y = this.Bounds.Bottom;
            int width = this.Bounds.Width;
            int height = this.Bounds.Height;

            // A selected item fills with SelectedBackColor; other items use the control's
            // BackColor, which ItemBackColor and SetStatus keep set.
            Color color = Status ? this.SelectedBackColor : this.BackColor;       

            SolidBrush brush = new SolidBrush(color);      

            //这行必须在填充四周前执行
            g.FillRectangle(brush, e.ClipRectangle);

            //绘制左边和右边角
            if (IsEnd || IsFirst)
            {
                //先刷一下父对象的背景色
                using (SolidBrush parentBrush = new SolidBrush(this.Parent.BackColor))
                g.FillRectangle(
                    parentBrush,
                    e.ClipRectangle);        


                // The clip area has just been repainted in the parent's colour. The label
                // rectangle is now outlined through BorderTool with 8 as the arc argument, and
                // only a selected item is also filled inside that outline.
                if (Status)//选中高亮
                {
                    GraphicsPath path = BorderTool.GetArcBorderPath(this.lblText.ClientRectangle, 8);
                    using (SolidBrush selectedBrush = new SolidBrush(SelectedBackColor))
                        g.FillPath(selectedBrush, path);
                    path.Dispose();

                    BorderTool.DrawArcBorder(e.Graphics, this.lblText.ClientRectangle, SelectedBackColor, 8, 1);
                }
                else
                {
                    BorderTool.DrawArcBorder(g, this.lblText.ClientRectangle, SelectedBackColor, 8, 1);
                }

                // The inner side is filled over square, so only the outer end keeps the arc
                // drawing: the first item keeps its leftmost 4 pixels and the last item its
                // rightmost 8. An item that is both first and last is treated as first.
                if (IsFirst)
                {
                    //再填充内部背景色
                    g.FillRectangle(brush, 4, 0, width - 4, height);
                }
                else
                {
                    g.FillRectangle(brush, 0, 0, width - 8, height);
                }

            }
            
            //画上下边
            Pen pen = new Pen(SelectedBackColor);            

            // The lines run from x1 to x2 and are trimmed at the outer ends. Example: width 100 as
            // the last item gives x2 = 99 - 8 = 91.
            int x1 = 0, y1 = 0  , x2 = width - 1, y2 = height - 1;
            if (IsFirst) x1 = 4;
            if (IsEnd) x2 -= 8;
            g.DrawLine(pen, x1, y1, x2, y1);     
            g.DrawLine(pen, x1, y2, x2, y2);

            // Every item except the first draws its left edge, which serves as the divider from
            // its left neighbour.
            if (!IsFirst) g.DrawLine(pen, x1, y1, x1, y2);

            //通知外部自定义绘制
            if (this.TabHeaderControl.ItemPainting != null)
            {
                // Owner drawing runs after the background and lines but before the badge and text,
                // so both of those end up on top. The delegate receives the item and MarkData, not
                // the Graphics.
                this.TabHeaderControl.ItemPainting.Invoke(this, this.TabHeaderControl.MarkData);
            }

            //绘制标记            
            if (!String.IsNullOrEmpty(MarkTip) )
            {
                DrawMark(g, e,color);
            }


            //再绘制文本，防止被标记角标覆盖
            SolidBrush whiteBrush = new SolidBrush(Status ? this.SelectedForeColor : this.ItemForeColor);
            
            StringFormat stringFormat = new StringFormat();         

            SizeF textSize = g.MeasureString(this.Text, this.Font);


            // The cast applies before the integer division: width 282 and text width 60.5 give
            // (int)221.5 / 2 = 110. The y position gets one extra pixel of downward offset.
            x1 = (int)(this.Width - textSize.Width) / 2;
            y1 = (int)(this.Height - textSize.Height) / 2 + 1;

             
            g.DrawString(this.lblText.Text, this.Font, whiteBrush, x1, y1);

            whiteBrush.Dispose();
            stringFormat.Dispose();
            pen.Dispose();
            brush.Dispose();
        }

        /// <summary>绘制标签角标
        /// 
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_e"></param>
        /// <param name="_bgColor"></param>
        private void DrawMark(Graphics _g, PaintEventArgs _e, Color _bgColor)
        {
            // Badge is a box IndentX by IndentY at the top right of the item area, so it
            // stays in the corner for any item width.
            TabHeaderControl tabControl = TabHeaderControl;
            TabHeaderMarkData markData = TabHeaderControl.MarkData;

            // Example: label width 282 and IndentX 20 put the badge at x 262, flush with the right
            // edge.
            int indentX = this.lblText.ClientRectangle.Width - markData.IndentX;
            int indentY = this.lblText.ClientRectangle.Top;
            int areaWidth = this.lblText.ClientRectangle.Width;
            int areaHeight = indentY + markData.IndentY;

            Rectangle markRect = new Rectangle(indentX, indentY,markData.IndentX, markData.IndentY);

            ArcArgsData arcArgs = new ArcArgsData();
            arcArgs.Shape = "triangle";
            // Only the last item sets RightTop, to 8, the same value passed to BorderTool for the
            // item's own outer end.
            if (IsEnd) 
            {
                arcArgs.RightTop = 8;
            }
            BorderTool.FillArcArea(_g,markRect, markData.BackColor, _bgColor, arcArgs, true);
            BorderTool.DrawArcBorder(_g,markRect, markData.BackColor, arcArgs, true);

            // The badge text starts at the box corner plus TextOffsetX and TextOffsetY from
            // MarkData.
            using (SolidBrush markBrush = new SolidBrush(markData.ForeColor))
            _g.DrawString(
                this.MarkTip,
                markData.Font,
                markBrush,
                new Point(indentX + markData.TextOffsetX, indentY + markData.TextOffsetY)
                );

            return;


        }

        #endregion



    }
}
