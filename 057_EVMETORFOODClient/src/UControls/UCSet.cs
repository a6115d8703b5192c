/*
 * Shows one editable row of a column-settings list: a position number, select and print check
 * boxes, the original header, an editable header and width, hidden code and format values, and
 * up/down arrows. The properties read and write straight through to the child controls. The arrow
 * handlers swap this row with a sibling in the parent's collection and renumber both, assuming
 * every sibling is a UCSet whose title equals its index plus one.
 */
using System.Drawing;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Windows.Forms;
using System.ComponentModel;
using System;

using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.UControls
{
    /// <summary>
    /// 列设置行控件
    /// </summary>
    public class UCSet : UserControl
    {
        private IContainer components = null;
        /// <summary>
        /// Holds the row's 1-based position; the move handlers parse it to find this row's index in
        /// the parent.
        /// </summary>
        private LabelEx lblText;
        private CheckBoxEx cboSelect;
        private LabelEx lblContext;
        private LabelEx lblCode;
        private LabelEx lblFormat;
        /// <summary>
        /// Public so a neighbouring row can show or hide this row's arrows when the two swap.
        /// </summary>
        public PictureBoxEx picBox_MoveUp;
        public PictureBoxEx picBox_MoveDown;
        private CheckBoxEx cboPrint;
        public TextBoxEx txtHeader;
        public TextBoxEx txtWidth;

        /// <summary>
        /// 标题
        /// </summary>
        public string title
        {
            get { return this.lblText.Text; }
            set { this.lblText.Text = value; }
        }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool isSelect
        {
            get { return this.cboSelect.Checked; }
            set { this.cboSelect.Checked = value; }
        }
        /// <summary>
        /// 是否打印标题
        /// </summary>
        public bool isPrint
        {
            get { return this.cboPrint.Checked; }
            set { this.cboPrint.Checked = value; }
        }
        /// <summary>
        /// 原标题
        /// </summary>
        public string defaultHeader
        {
            get { return this.lblContext.Text; }
            set { this.lblContext.Text = value; }
        }
        /// <summary>
        /// 修改标题
        /// </summary>
        public string modHeader
        {
            get { return this.txtHeader.Text; }
            set { this.txtHeader.Text = value; }
        }
        /// <summary>
        /// 修改宽度
        /// </summary>
        public string modWidth
        {
            get { return this.txtWidth.Text; }
            set { this.txtWidth.Text = value; }
        }
        /// <summary>
        /// Code值
        /// </summary>
        public string colCode
        {
            get { return this.lblCode.Text; }
            set { this.lblCode.Text = value; }
        }
        /// <summary>
        /// Format值
        /// </summary>
        public string colFormat
        {
            get { return this.lblFormat.Text; }
            set { this.lblFormat.Text = value; }
        }

        // 构造函数
        public UCSet(string titleparam, bool isSelectparam, string defaultHeaderparam, string modHeaderparam, string modWidthparam, string oldCode, string format, bool isPrint)
        {
            // Must run first: every property below writes into a child control that is null until
            // this creates it.
            this.InitializeComponent();
            this.title = titleparam;
            this.isSelect = isSelectparam;
            this.isPrint = isPrint;
            this.defaultHeader = defaultHeaderparam;
            this.modHeader = modHeaderparam;
            this.modWidth = modWidthparam;
            this.colCode = oldCode;
            this.colFormat = format;
        }

        /// <summary>
        /// 顺序上移
        /// </summary>
        private void picBox_MoveUp_Click(object sender, EventArgs e)
        {
            // Title n means index n-1, so the row above is at index i-2; for i=3 this row is at
            // index 2 and its neighbour at 1.
            int i = SIString.TryInt(this.title);

            // The second row moving up becomes first, so it loses its up arrow and the old first
            // row gains one.
            if (i == 2)
            {
                this.picBox_MoveUp.Visible = false;
                ((UCSet)this.Parent.Controls[i - 2]).picBox_MoveUp.Visible = true;
            }
            // The last row moving up gains a down arrow, and the row above it, which becomes last,
            // loses its own.
            if (i == this.Parent.Controls.Count)
            {
                picBox_MoveDown.Visible = true;    // 显示
                ((UCSet)this.Parent.Controls[i - 2]).picBox_MoveDown.Visible = false;
            }

            ((UCSet)this.Parent.Controls[i - 2]).title = i.ToString();
            // The neighbour is renumbered before this call because afterwards index i-2 holds this
            // row instead.
            this.Parent.Controls.SetChildIndex(this, i - 2);
            this.title = (i - 1).ToString();
        }

        /// <summary>
        /// 顺序下移
        /// </summary>
        private void picBox_MoveDown_Click(object sender, EventArgs e)
        {
            // Title i puts this row at index i-1, so Controls[i] is the row just below.
            int i = SIString.TryInt(this.title);

            if (i == 1)
            {
                this.picBox_MoveUp.Visible = true;
                UCSet uCSet = (UCSet)Parent.Controls[i];
                uCSet.picBox_MoveUp.Visible = false;
            }
            // Count-1 is the second-to-last row; after the move it is last and hands its down
            // arrow to the row it passes.
            if (i == this.Parent.Controls.Count - 1)
            {
                this.picBox_MoveDown.Visible = false;
                UCSet uCSet = (UCSet)Parent.Controls[i];
                uCSet.picBox_MoveDown.Visible = true;
            }

            ((UCSet)this.Parent.Controls[i]).title = i.ToString();
            // As when moving up, the neighbour is renumbered while Controls[i] still points at it.
            this.Parent.Controls.SetChildIndex(this, i);
            this.title = (i + 1).ToString();
        }

        private void txtWidth_TextChanged(object sender, EventArgs e)
        {
            // Zero or negative widths become "0".
            if (SIString.TryDec(this.txtWidth.Text) <= 0)
            {
                this.txtWidth.Text = "0";
            }
            // Values over 1000, or text longer than four characters such as "12345", become
            // "1000".
            if (SIString.TryDec(this.txtWidth.Text) > 1000 || this.txtWidth.Text.Length > 4)
            {
                this.txtWidth.Text = "1000";
            }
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
        /// lblCode and lblFormat are hidden, so colCode and colFormat carry data without being
        /// shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCSet));
            this.lblFormat = new LabelEx(this.components);
            this.lblCode = new LabelEx(this.components);
            this.txtWidth = new TextBoxEx(this.components);
            this.txtHeader = new TextBoxEx(this.components);
            this.lblContext = new LabelEx(this.components);
            this.cboSelect = new CheckBoxEx(this.components);
            this.lblText = new LabelEx(this.components);
            this.picBox_MoveUp = new PictureBoxEx(this.components);
            this.picBox_MoveDown = new PictureBoxEx(this.components);
            this.cboPrint = new CheckBoxEx(this.components);
            ((ISupportInitialize)this.picBox_MoveUp).BeginInit();
            ((ISupportInitialize)this.picBox_MoveDown).BeginInit();
            this.SuspendLayout();
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.BackColor = Color.Transparent;
            this.lblFormat.Location = new Point(528, 7);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new Size(0, 12);
            this.lblFormat.TabIndex = 7;
            this.lblFormat.UserProperty = "";
            this.lblFormat.Visible = false;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.BackColor = Color.Transparent;
            this.lblCode.Location = new Point(528, 5);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new Size(0, 12);
            this.lblCode.TabIndex = 6;
            this.lblCode.UserProperty = "";
            this.lblCode.Visible = false;
            // 
            // txtWidth
            // 
            this.txtWidth.Anchor = AnchorStyles.Right;
            this.txtWidth.ImeMode = ImeMode.NoControl;
            this.txtWidth.Location = new Point(406, 0);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new Size(72, 21);
            this.txtWidth.TabIndex = 5;
            this.txtWidth.TextType = 1;
            this.txtWidth.TextChanged += new EventHandler(this.txtWidth_TextChanged);
            // 
            // txtHeader
            // 
            this.txtHeader.Anchor = AnchorStyles.Right;
            this.txtHeader.ImeMode = ImeMode.NoControl;
            this.txtHeader.Location = new Point(204, 0);
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.Size = new Size(187, 21);
            this.txtHeader.TabIndex = 3;
            // 
            // lblContext
            // 
            this.lblContext.AutoSize = true;
            this.lblContext.BackColor = Color.Transparent;
            this.lblContext.Location = new Point(107, 5);
            this.lblContext.Name = "lblContext";
            this.lblContext.Size = new Size(53, 12);
            this.lblContext.TabIndex = 2;
            this.lblContext.Text = "labelEx2";
            this.lblContext.UserProperty = "";
            // 
            // cboSelect
            // 
            this.cboSelect.AutoSize = true;
            this.cboSelect.BackColor = Color.Transparent;
            this.cboSelect.Location = new Point(61, 4);
            this.cboSelect.Name = "cboSelect";
            this.cboSelect.Size = new Size(15, 14);
            this.cboSelect.TabIndex = 1;
            this.cboSelect.UseVisualStyleBackColor = true;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.BackColor = Color.Transparent;
            this.lblText.Location = new Point(16, 5);
            this.lblText.Name = "lblText";
            this.lblText.Size = new Size(53, 12);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "labelEx1";
            this.lblText.UserProperty = "";
            // 
            // picBox_MoveUp
            // 
            this.picBox_MoveUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picBox_MoveUp.Cursor = Cursors.Hand;
            this.picBox_MoveUp.Image = (Image)resources.GetObject("picBox_MoveUp.Image");
            this.picBox_MoveUp.Location = new Point(493, 1);
            this.picBox_MoveUp.Name = "picBox_MoveUp";
            this.picBox_MoveUp.Size = new Size(32, 19);
            this.picBox_MoveUp.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picBox_MoveUp.TabIndex = 8;
            this.picBox_MoveUp.TabStop = false;
            this.picBox_MoveUp.Click += new EventHandler(this.picBox_MoveUp_Click);
            // 
            // picBox_MoveDown
            // 
            this.picBox_MoveDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picBox_MoveDown.Cursor = Cursors.Hand;
            this.picBox_MoveDown.Image = (Image)resources.GetObject("picBox_MoveDown.Image");
            this.picBox_MoveDown.Location = new Point(526, 1);
            this.picBox_MoveDown.Name = "picBox_MoveDown";
            this.picBox_MoveDown.Size = new Size(32, 19);
            this.picBox_MoveDown.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picBox_MoveDown.TabIndex = 9;
            this.picBox_MoveDown.TabStop = false;
            this.picBox_MoveDown.Click += new EventHandler(this.picBox_MoveDown_Click);
            // 
            // cboPrint
            // 
            this.cboPrint.AutoSize = true;
            this.cboPrint.BackColor = Color.Transparent;
            this.cboPrint.Location = new Point(84, 4);
            this.cboPrint.Name = "cboPrint";
            this.cboPrint.Size = new Size(15, 14);
            this.cboPrint.TabIndex = 10;
            this.cboPrint.UseVisualStyleBackColor = true;
            // 
            // UCSet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cboPrint);
            this.Controls.Add(this.picBox_MoveDown);
            this.Controls.Add(this.picBox_MoveUp);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.txtHeader);
            this.Controls.Add(this.lblContext);
            this.Controls.Add(this.cboSelect);
            this.Controls.Add(this.lblText);
            this.Name = "UCSet";
            this.Size = new Size(561, 22);
            ((ISupportInitialize)this.picBox_MoveUp).EndInit();
            ((ISupportInitialize)this.picBox_MoveDown).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
