/*
 * Shows a sheet total in a popup and lets the user either accept the whole amount or type a
 * partial one, then checks the entry before storing it in RetAmt and closing. The constructor
 * formats the total into lbSheetAmt. The radio handlers copy that text into lbInputAmt and lock or
 * unlock the box. The OK click parses both texts, checks zero, sign and size, then stores the
 * amount and calls the inherited close handler. The label text is the shared state: the checks
 * read the total from it, not from the constructor argument.
 */
using System;
using FrmPopup = EVMETOR.Renbenor.Client.FormBase.FrmPopup;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmAtoncePay : FrmPopup
    {
        private IContainer components;
        private LabelEx labelEx1;
        private LabelEx lbSheetAmt;
        private ButtonEx buttonEx1;
        private GroupBoxEx groupBoxEx1;
        private RadioButtonEx rbPart;
        private RadioButtonEx rbAll;
        private TextBoxEx lbInputAmt;
        /// <summary>
        /// Stays 0 unless the OK click passes every check or a caller sets RetAmt.
        /// </summary>
        private decimal _retAmt = 0;
        public decimal RetAmt
        {
            set { _retAmt = value; }
            get { return _retAmt; }
        }

        /// <summary>
        /// 销售单收款界面
        /// </summary>
        public FrmAtoncePay()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 销售单收款界面
        /// </summary>
        /// <param name="sheetAmt">单据金额</param>
        public FrmAtoncePay(decimal sheetAmt)
        {
            InitializeComponent();
            btnClose.Location = new Point(185, 15);
            // Shows two decimals without grouping, so 1234.5 becomes 1234.50. The checks parse
            // this text back.
            lbSheetAmt.Text = sheetAmt.ToString("####0.00");
            // rbAll is checked before its handler is attached, so the handler never ran. Calling
            // it copies the total into the input and locks it.
            rbAll_CheckedChanged(null, null);
        }
        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            lbInputAmt.Text = this.lbSheetAmt.Text;
            lbInputAmt.Enabled = false;
        }
        /// <summary>
        /// The box starts from the full total, ready for editing. Switching back to rbAll
        /// overwrites whatever was typed.
        /// </summary>
        private void rbPart_CheckedChanged(object sender, EventArgs e)
        {
            lbInputAmt.Text = this.lbSheetAmt.Text;
            lbInputAmt.Enabled = true;
            lbInputAmt.Focus();
        }
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            if (lbInputAmt.Text.TryDec() == 0)
            {
                lbInputAmt.Focus();
                MsgBox.Show("付款金额不能为0!");
                return;
            }
            // Negative entries are refused only for a positive total. For a zero or negative total
            // they pass this check.
            if (lbSheetAmt.Text.TryDec() > 0 && lbInputAmt.Text.TryDec() < 0)
            {
                lbInputAmt.Focus();
                MsgBox.Show("付款金额不能小于0!");
                return;
            }
            // Magnitudes are compared so negative totals work too. With a total of -50.00, an
            // entry of -30.00 is accepted, while -60.00 is reset to the total.
            if (Math.Abs(lbInputAmt.Text.TryDec()) > Math.Abs(lbSheetAmt.Text.TryDec()))
            {
                lbInputAmt.Focus();
                lbInputAmt.Text = lbSheetAmt.Text;
                MsgBox.Show("付款金额不能超过单据金额!");
                return;
            }

            // Stored only after every check passes, so this click never stores 0.
            _retAmt = lbInputAmt.Text.TryDec();
            // The inherited handler closes the popup, and callers read the result from RetAmt.
            this.btnClose_Click(null, null);
        }

        #region Windows 窗体设计器生成的代码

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

        /// <summary>
        /// Each control is created with components as its container, so Dispose releases them. The
        /// OK button goes into the inherited footer beside btnClose.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbSheetAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.groupBoxEx1 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.lbInputAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.rbPart = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rbAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.buttonEx1);
            this.pnlFooter.Location = new System.Drawing.Point(0, 183);
            this.pnlFooter.Size = new System.Drawing.Size(259, 54);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.buttonEx1, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.groupBoxEx1);
            this.pnlMain.Location = new System.Drawing.Point(0, 46);
            this.pnlMain.Size = new System.Drawing.Size(259, 137);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(183, 15);
            this.btnClose.Size = new System.Drawing.Size(62, 23);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lbSheetAmt);
            this.pnlTitle.Controls.Add(this.labelEx1);
            this.pnlTitle.Size = new System.Drawing.Size(259, 46);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(26, 16);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(77, 14);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "单据金额：";
            this.labelEx1.UserProperty = "";
            // 
            // lbSheetAmt
            // 
            this.lbSheetAmt.AutoSize = true;
            this.lbSheetAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetAmt.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetAmt.ForeColor = System.Drawing.Color.Blue;
            this.lbSheetAmt.Location = new System.Drawing.Point(180, 16);
            this.lbSheetAmt.Name = "lbSheetAmt";
            this.lbSheetAmt.Size = new System.Drawing.Size(39, 14);
            this.lbSheetAmt.TabIndex = 1;
            this.lbSheetAmt.Text = "0.00";
            this.lbSheetAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbSheetAmt.UserProperty = "";
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(115, 15);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(62, 23);
            this.buttonEx1.TabIndex = 1;
            this.buttonEx1.Text = "确定(&O)";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.BackColor = System.Drawing.Color.Gainsboro;
            this.groupBoxEx1.Controls.Add(this.lbInputAmt);
            this.groupBoxEx1.Controls.Add(this.rbPart);
            this.groupBoxEx1.Controls.Add(this.rbAll);
            this.groupBoxEx1.Location = new System.Drawing.Point(26, 13);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(198, 100);
            this.groupBoxEx1.TabIndex = 0;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "收款类型";
            // 
            // lbInputAmt
            // 
            this.lbInputAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbInputAmt.Location = new System.Drawing.Point(28, 59);
            this.lbInputAmt.Name = "lbInputAmt";
            this.lbInputAmt.Size = new System.Drawing.Size(140, 21);
            this.lbInputAmt.TabIndex = 2;
            this.lbInputAmt.Text = "0.00";
            this.lbInputAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rbPart
            // 
            this.rbPart.AutoSize = true;
            this.rbPart.Location = new System.Drawing.Point(107, 27);
            this.rbPart.Name = "rbPart";
            this.rbPart.Size = new System.Drawing.Size(47, 16);
            this.rbPart.TabIndex = 1;
            this.rbPart.Text = "部分";
            this.rbPart.UseVisualStyleBackColor = true;
            this.rbPart.CheckedChanged += new System.EventHandler(this.rbPart_CheckedChanged);
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(30, 27);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(47, 16);
            this.rbAll.TabIndex = 0;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "全部";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // FrmAtoncePay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 237);
            this.Name = "FrmAtoncePay";
            this.Text = "销售单收款界面";
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
