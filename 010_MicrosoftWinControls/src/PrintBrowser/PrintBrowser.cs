/*
 * Work area where a dark, scrollable panel occ fills the control and holds panel icc, into which
 * InitFace places a new PrintPaper beside a Ruler drawn for this control. OnLoad sets the base
 * padding to the ruler width on the top and left, so occ is laid out 22 pixels in from those
 * edges. The ruler exists only after InitFace and is redrawn on each later size or enabled change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.Common;

namespace Microsoft.WinControls.PrintBrowser
{
    /// <summary>
    /// 设计器工作区－－纸张控件值呈现区
    /// </summary>
    public class PrintBrowser : UserControl
    {
        Designers.Common.Ruler ruler;
        public PrintPaper paper;
        private Panel occ;
        Button assistorButton;
        private Panel icc;//纸张外围（间距，标签尺，纸张）
        Button button1;
        /// <summary>
        /// Ruler thickness in pixels, used as the top and left padding in OnLoad.
        /// </summary>
        const int m_ruleWidth = 22;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PrintBrowser()
        {
            InitializeComponent();

            occ.AllowDrop = true;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// This Padding hides the inherited one and only stores a value; layout uses base.Padding,
        /// which OnLoad sets.
        /// </summary>
        private Padding m_padding;
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public Padding Padding
        {
            get { return m_padding; }
            set { m_padding = value; }
        }


 

        private void workcc_paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// 绘制工作区投影
        /// </summary>
        /// <param name="e"></param>
        private void DrawShadow(PaintEventArgs e)
        {
            // Fills all of occ with its back colour, draws black lines along its right and bottom
            // edges, then draws two 4-wide shadow lines along the paper's right and bottom edges;
            // it reads paper.Bounds, so paper must already be set by InitFace.
            Graphics g = occ.CreateGraphics();
            Pen shandowPen = new Pen(Color.FromArgb(000, 000, 000));
            Rectangle r = new Rectangle(0, 0, occ.Bounds.Width, occ.Bounds.Height);

            g.FillRectangle(new SolidBrush(occ.BackColor), r);

            //绘制重叠线
            int nx1 = r.Width - 1;
            int ny1 = r.Height - 1;

            g.DrawLine(shandowPen, nx1, 0, nx1, ny1);
            g.DrawLine(shandowPen, 0, ny1, nx1, ny1);
            //绘制投影线
            int x = paper.Bounds.Left;
            int y = paper.Bounds.Top;
            int w = paper.Bounds.Width;
            int h = paper.Bounds.Height;

            // The right shadow starts one pixel below the paper's top, and the bottom one runs
            // from one pixel right of its left edge to one pixel past its right edge.
            Point p1 = new Point(x + w, y + 1);
            Point p2 = new Point(x + w, y + h);
            BorderTool.DrawShadowLine(g, p1, p2, Color.Empty, Color.Black, 4, SplitShadowType.Line_Shadow, 1);

            p1 = new Point(x + 1, y + h);
            p2 = new Point(x + w + 1, y + h);

            BorderTool.DrawShadowLine(g, p1, p2, Color.Empty, Color.Black, 4, SplitShadowType.Line_Shadow, 1);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.Padding = new Padding(m_ruleWidth, m_ruleWidth, 0, 0);
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // ruler stays null until InitFace runs, so earlier size and enabled changes only do
            // the base work.
            if (this.ruler != null)
            {
                this.ruler.DrawFace();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (this.ruler != null)
            {
                this.ruler.DrawFace();
            }
        }

        //绘制工作区面(纸张及标尺)
        public void InitFace()
        {
            // Each call builds a new Ruler and adds another PrintPaper to icc, and the paper field
            // then refers to the newest one.
            icc.Top = 0;
            icc.Left = 0;

            //绘制标尺
            this.ruler = new Ruler(this);
            this.ruler.Offset = PrintBrowserEnvironment.PaperOfffset;
            ruler.DrawFace();

            //绘制纸张
            PrintPaper pp = paper = new PrintPaper();
            this.icc.Controls.Add(pp);
            pp.InitFace(null);
        }


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.occ = new System.Windows.Forms.Panel();
            this.assistorButton = new System.Windows.Forms.Button();
            this.icc = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.occ.SuspendLayout();
            this.icc.SuspendLayout();
            this.SuspendLayout();
            // 
            // occ
            // 
            this.occ.AllowDrop = true;
            this.occ.AutoScroll = true;
            this.occ.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.occ.Controls.Add(this.icc);
            this.occ.Controls.Add(this.assistorButton);
            this.occ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occ.Location = new System.Drawing.Point(0, 0);
            this.occ.Name = "occ";
            this.occ.Size = new System.Drawing.Size(942, 690);
            this.occ.TabIndex = 1;
            this.occ.Paint += new System.Windows.Forms.PaintEventHandler(this.workcc_paint);
            // 
            // assistorButton
            // 
            this.assistorButton.FlatAppearance.BorderSize = 0;
            this.assistorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.assistorButton.Location = new System.Drawing.Point(0, 0);
            this.assistorButton.Name = "assistorButton";
            this.assistorButton.Size = new System.Drawing.Size(1, 1);
            this.assistorButton.TabIndex = 1;
            this.assistorButton.UseVisualStyleBackColor = true;
            // 
            // icc
            // 
            this.icc.AllowDrop = true;
            this.icc.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.icc.Controls.Add(this.button1);
            this.icc.Location = new System.Drawing.Point(3, 3);
            this.icc.Name = "icc";
            this.icc.Padding = new System.Windows.Forms.Padding(10);
            this.icc.Size = new System.Drawing.Size(844, 595);
            this.icc.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(1, 1);
            this.button1.TabIndex = 1;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // PrintBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.occ);
            this.Name = "PrintBrowser";
            this.Size = new System.Drawing.Size(942, 690);
            this.occ.ResumeLayout(false);
            this.icc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
