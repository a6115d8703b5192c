/*
 * Turns a borderless form into one with a self-drawn title strip and its own minimize, maximize,
 * restore and close labels, held in a panel at the top right. The constructor builds the child
 * controls, loads the box images and reserves the title area through the top Padding. ResetBoxes
 * then decides which boxes show, based on the current WindowState and the MinimizeBox and
 * MaximizeBox flags. Clicks on any box go through one handler that switches on the label's Name,
 * and each resize moves the panel back to the top-right corner and runs ResetBoxes again. OnPaint
 * fills with TitleBackColor and draws the optional 16x16 icon and the Text, centred vertically in
 * the title height.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Base
{
    public class FlatFormBase:FlatBase
    {
        private Color m_titleForeColor = Color.Black;
        private Color m_titleBackColor = SystemColors.Control;
        /// <summary>
        /// Title strip height in pixels; it is also written into Padding.Top so that docked
        /// children start below the strip.
        /// </summary>
        private int m_titleHeight = 35;
        private Bitmap m_icon = null;
        /// <summary>
        /// When true, the close box sets DialogResult to Cancel instead of calling Close.
        /// </summary>
        private bool m_isDialog = true;
        private bool m_isHideStausButtons = false;
        public FlatFormBase()
        {
            // InitializeComponent must run first, since it creates the labels whose images are set
            // next.
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // With the system border removed, the title comes only from OnPaint and the window
            // buttons only from pnlboxs.
            this.FormBorderStyle = FormBorderStyle.None;
            maxBox.Image = (Image)GraphicsTool.GetTransparentBackgroundImage(Resources.maxbox1);
            returnBox.Image = (Image)GraphicsTool.GetTransparentBackgroundImage(Resources.returnbox1);
            closeBox.Image = (Image)GraphicsTool.GetTransparentBackgroundImage(Resources.closeBox1);
            minBox.Image = (Image)GraphicsTool.GetTransparentBackgroundImage(Resources.minbox1);
            this.IsShowShadow = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            // Only the top padding changes; with the default 35, a control docked Top sits at y =
            // 35.
            this.Padding = new Padding(this.Padding.Left, m_titleHeight, this.Padding.Right, this.Padding.Bottom);
            ResetBoxes();
        }
        [Browsable(true)]
        public Bitmap Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }
        public Color TitleForeColor
        {
            get { return m_titleForeColor; }
            set { m_titleForeColor = value; }
        }
        public Color TitleBackColor
        {
            get { return m_titleBackColor; }
            set { m_titleBackColor = value; }
        }
        public int TitleHeight
        {
            get { return m_titleHeight; }
            set 
            {
                // Padding.Top follows the new height and Invalidate repaints the title; the
                // TitleForeColor and TitleBackColor setters do not repaint, so a change to them
                // shows at the next paint.
                m_titleHeight = value;
                this.Padding = new Padding(this.Padding.Left, m_titleHeight, this.Padding.Right, this.Padding.Bottom);
                this.Invalidate();
            }
        }
        public bool IsDialog
        {
            get { return m_isDialog; }
            set { m_isDialog = value; }
        }
        public bool IsHideStatusButtons
        {
            get { return m_isHideStausButtons; }
            set 
            {
                if (pnlboxs != null)
                {
                    // True hides the whole panel at once; ResetBoxes also checks the flag and
                    // keeps it hidden.
                    pnlboxs.Visible = !value;
                }
                m_isHideStausButtons = value;
            }
        }
        private void boxs_Click(object sender, EventArgs e)
        {
            // The Name strings set in InitializeComponent select the action, so renaming a label
            // stops its click from doing anything.
            string name = (sender as Control).Name;
            switch (name)
            {
                case "minBox":
                    this.WindowState = FormWindowState.Minimized;
                    ResetBoxes();
                    break;
                case "maxBox":
                    this.WindowState = FormWindowState.Maximized;
                    ResetBoxes();
                    break;
                case "returnBox":
                    this.WindowState = FormWindowState.Normal;
                    ResetBoxes();
                    break;
                case "closeBox":
                    // For a dialog shown with ShowDialog, setting DialogResult closes the form and
                    // returns Cancel to the caller.
                    if (!IsDialog)
                    {
                        this.Close();
                    }
                    else
                    {
                        this.DialogResult = DialogResult.Cancel;
                    }
                    break;
            }
        }
        private void boxs_mouseEnter(object sender, EventArgs e)
        {
            Label item = sender as Label;
            item.BackColor = Color.FromArgb(200, 200, 200);
        }
        private void boxs_mouseLeave(object sender, EventArgs e)
        {
            Label item = sender as Label;
            // Restores the panel colour, which InitializeComponent sets to Transparent.
            item.BackColor = pnlboxs.BackColor;
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (pnlboxs != null)
            {
                // Keeps the panel 2 pixels from the top and right edges; a 567-wide form and the
                // 94-wide panel give x = 471.
                pnlboxs.Location = new Point(this.Width - pnlboxs.Width - 2, 2);
                // Keeps the panel above any other child control that overlaps the title area.
                pnlboxs.BringToFront();
                ResetBoxes();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush bcb = new SolidBrush(TitleBackColor))
            {
                // Fills the whole invalidated region with TitleBackColor, not only the title
                // strip.
                e.Graphics.FillRectangle(bcb, e.ClipRectangle);
            }
            // With empty Text nothing more is drawn, not even the icon.
            if (!String.IsNullOrEmpty(this.Text))
            {
                int x = 5;
                int y = 0;
                Image img = null;
                if (Icon != null)
                {
                    // The icon is scaled to 16x16 and centred in the title height, e.g. (35 - 16)
                    // / 2 = 9; the scaled copy is disposed right after drawing.
                    img = GraphicsTool.Zoom(Icon, 16, 16);
                    y = (m_titleHeight - 16) / 2;
                    e.Graphics.DrawImage(img, x, y);
                    img.Dispose();
                    x += 16;
                }
                SizeF sizeF = e.Graphics.MeasureString(this.Text, this.Font);
                x += 5;
                // The cast applies before the halving: text 17.5 high in a 35 strip gives
                // (int)17.5 = 17, then 8. Text starts at x = 10 without an icon or 26 with one.
                y = (int)(m_titleHeight - sizeF.Height) / 2;
                using (SolidBrush fcb = new SolidBrush(TitleForeColor))
                {
                    e.Graphics.DrawString(this.Text, this.Font, fcb, x, y);
                }
            }
        }
        private void ResetBoxes()
        {
            // When the buttons are hidden, only the panel is hidden and the per-box rules below
            // are skipped.
            if (IsHideStatusButtons)
            {
                pnlboxs.Visible = false;
            }
            else
            {
                switch (this.WindowState)
                {
                    case FormWindowState.Maximized:
                        returnBox.Visible = true;
                        maxBox.Visible = false;
                        break;
                    case FormWindowState.Minimized:
                        // Minimized leaves the visibility of maxBox and returnBox as it was.
                        break;
                    case FormWindowState.Normal:
                        returnBox.Visible = false;
                        maxBox.Visible = true;
                        break;
                }
                // These flags only hide boxes; nothing here makes them visible again.
                if (!this.MinimizeBox)
                {
                    minBox.Visible = false;
                }
                if (!this.MaximizeBox)
                {
                    maxBox.Visible = false;
                }
                // All four labels dock Right, and docking is laid out from the back of the
                // z-order. This order puts closeBox at the far right, with maxBox, returnBox and
                // minBox to its left; the switch above shows only one of maxBox and returnBox for
                // Normal and Maximized.
                closeBox.BringToFront();
                maxBox.BringToFront();
                returnBox.BringToFront();
                minBox.BringToFront();
            }
        }
        #region 自动生成代码
        private System.Windows.Forms.Panel pnlboxs;
        private System.Windows.Forms.Label minBox;
        private System.Windows.Forms.Label maxBox;
        private System.Windows.Forms.Label returnBox;
        private System.Windows.Forms.Label closeBox;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only components is disposed here; the child controls are released through base.Dispose.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Builds pnlboxs anchored top-right with four 24x21 labels docked Right, each wired to the
        /// same click, enter and leave handlers; their Name values are what boxs_Click switches on.
        /// </summary>
        private void InitializeComponent()
        {
			this.pnlboxs = new System.Windows.Forms.Panel();
			this.minBox = new System.Windows.Forms.Label();
			this.maxBox = new System.Windows.Forms.Label();
			this.returnBox = new System.Windows.Forms.Label();
			this.closeBox = new System.Windows.Forms.Label();
			this.pnlboxs.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlboxs
			// 
			this.pnlboxs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.pnlboxs.BackColor = System.Drawing.Color.Transparent;
			this.pnlboxs.Controls.Add(this.minBox);
			this.pnlboxs.Controls.Add(this.maxBox);
			this.pnlboxs.Controls.Add(this.returnBox);
			this.pnlboxs.Controls.Add(this.closeBox);
			this.pnlboxs.Location = new System.Drawing.Point(470, 1);
			this.pnlboxs.Name = "pnlboxs";
			this.pnlboxs.Size = new System.Drawing.Size(94, 21);
			this.pnlboxs.TabIndex = 0;
			// 
			// minBox
			// 
			this.minBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.minBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.minBox.Location = new System.Drawing.Point( -2, 0 );
			this.minBox.Name = "minBox";
			this.minBox.Size = new System.Drawing.Size( 24, 21 );
			this.minBox.TabIndex = 0;
			this.minBox.Text = " ";
			this.minBox.Click += new System.EventHandler(this.boxs_Click);
			this.minBox.MouseEnter += new System.EventHandler(this.boxs_mouseEnter);
			this.minBox.MouseLeave += new System.EventHandler(this.boxs_mouseLeave);
			// 
			// maxBox
			// 
			this.maxBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.maxBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.maxBox.Location = new System.Drawing.Point( 22, 0 );
			this.maxBox.Name = "maxBox";
			this.maxBox.Size = new System.Drawing.Size( 24, 21 );
			this.maxBox.TabIndex = 1;
			this.maxBox.Text = " ";
			this.maxBox.Click += new System.EventHandler(this.boxs_Click);
			this.maxBox.MouseEnter += new System.EventHandler(this.boxs_mouseEnter);
			this.maxBox.MouseLeave += new System.EventHandler(this.boxs_mouseLeave);
			// 
			// returnBox
			// 
			this.returnBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.returnBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.returnBox.Location = new System.Drawing.Point( 46, 0 );
			this.returnBox.Name = "returnBox";
			this.returnBox.Size = new System.Drawing.Size( 24, 21 );
			this.returnBox.TabIndex = 2;
			this.returnBox.Text = " ";
			this.returnBox.Click += new System.EventHandler(this.boxs_Click);
			this.returnBox.MouseEnter += new System.EventHandler(this.boxs_mouseEnter);
			this.returnBox.MouseLeave += new System.EventHandler(this.boxs_mouseLeave);
			// 
			// closeBox
			// 
			this.closeBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.closeBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.closeBox.Location = new System.Drawing.Point( 70, 0 );
			this.closeBox.Name = "closeBox";
			this.closeBox.Size = new System.Drawing.Size( 24, 21 );
			this.closeBox.TabIndex = 3;
			this.closeBox.Text = " ";
			this.closeBox.Click += new System.EventHandler(this.boxs_Click);
			this.closeBox.MouseEnter += new System.EventHandler(this.boxs_mouseEnter);
			this.closeBox.MouseLeave += new System.EventHandler(this.boxs_mouseLeave);
			// 
			// FlatFormBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(567, 361);
			this.Controls.Add(this.pnlboxs);
			this.Name = "FlatFormBase";
			this.Text = "FlatDialogDefault";
			this.pnlboxs.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
    }
}
