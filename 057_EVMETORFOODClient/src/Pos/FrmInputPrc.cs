/*
 * Shows a negotiated-price dialog where the user picks a mode with two radio buttons (F1/F2),
 * types a number into a numeric text box with an on-screen keypad aimed at it, and confirms with
 * Enter or cancels with Escape. GetDiscount checks the text, stores the mode and value in two
 * fields and closes the form. The caller then reads IsRetType and IsRetValue, where -1 means
 * nothing was accepted.
 */
#region NameSpaceReference

using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using System.ComponentModel;
using System.Drawing;
using EVMETOR.FOOD.Model;

#endregion
namespace EVMETOR.FOOD.Client.Pos
{
    public class FrmInputPrc : FrmChild
    {
        /// <summary>
        /// 折扣类别,0务打折,1金额折扣
        /// </summary>
        public int IsRetType
        {
            get { return _isRetType; }
        }

        /// <summary>
        /// 折扣值
        /// </summary>
        public decimal IsRetValue
        {
            get { return _isRetValue; }
        }

        /// <summary>
        /// Starts at -1, and Escape or the over-99999 check put it back to -1, so the caller can
        /// tell a cancel from an accepted value.
        /// </summary>
        int _isRetType = -1;

        decimal _isRetValue = decimal.Zero;

        public FrmInputPrc()
        {
            InitializeComponent();

            NKey.ControlFocus = txtInput;
        }

        private void FrmInputPrc_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                // The bool from GetDiscount is ignored; on failed checks the form stays open for
                // another try. KeyPreview is set in InitializeComponent so the form gets these
                // keys before txtInput.
                case Keys.Return:   GetDiscount(); break;
                case Keys.Escape:   _isRetType = -1; Close(); break;
                case Keys.F1:       this.rdoDiscount.Checked = true; break;
                case Keys.F2:       this.rdoAmt.Checked = true; break;
                default: break;
            }
        }

        bool GetDiscount()
        {
            if (txtInput.Text.Trim() == string.Empty)
            {
                MsgBox.Show("请输入折扣！");
                return false;
            }

            #region 判断输入内容是否正确

            decimal discount = txtInput.Text.TryDec();

            // Zero and negatives are rejected; for input "0" the message shows and focus returns
            // to the box.
            if (discount <= 0)
            {
                MsgBox.Show(string.Format("议价不能小于零，请输入议价！"));
                txtInput.Focus();
                return false;
            }

            #endregion

            // rdoDiscount is checked by default and gives 0; rdoAmt gives 1.
            _isRetType = rdoDiscount.Checked ? 0 : 1;
            _isRetValue = discount;

            // Runs after both result fields are assigned, so a value over 99999 resets IsRetType
            // to -1 to mark it as not accepted.
            if (Math.Abs(_isRetValue) > 99999)
            {
                _isRetType = -1;
                MsgBox.Show("数值不能大于99999！");
                return false;
            }            

            // The form closes only after all checks pass, so both fields hold the accepted values
            // when the caller reads them.
            this.Close();

            return true;
        }

        #region 界面代码

        /// <summary>
        /// Holds the panels and button built with it, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemSelect;
        private RadioButton rdoAmt;
        private RadioButton rdoDiscount;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pnlSearch;
        private EVMETOR.Win.Controls.NumKeyBoard NKey;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtInput;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputPrc));
            this.pnlItemSelect = new EVMETOR.Renbenor.ExControls.PanelFrameEx(components);
            this.rdoAmt = new System.Windows.Forms.RadioButton();
            this.rdoDiscount = new System.Windows.Forms.RadioButton();
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(components);
            this.pnlSearch = new EVMETOR.Win.Controls.PanelFrameTitleEx(components);
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtInput = new EVMETOR.Renbenor.ExControls.TextBoxEx(components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.pnlItemSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(341, 35);
            this.lbTitle.Text = "议价";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pnlItemSelect);
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtInput);
            this.plMain.Size = new System.Drawing.Size(341, 297);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 332);
            this.plBottom.Size = new System.Drawing.Size(341, 0);
            // 
            // pnlItemSelect
            // 
            this.pnlItemSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlItemSelect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItemSelect.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlItemSelect.Controls.Add(this.rdoAmt);
            this.pnlItemSelect.Controls.Add(this.rdoDiscount);
            this.pnlItemSelect.Controls.Add(this.btnQuery);
            this.pnlItemSelect.Controls.Add(this.pnlSearch);
            this.pnlItemSelect.Location = new System.Drawing.Point(19, 19);
            this.pnlItemSelect.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.Name = "pnlItemSelect";
            this.pnlItemSelect.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.ShowBorder = true;
            this.pnlItemSelect.Size = new System.Drawing.Size(305, 52);
            this.pnlItemSelect.TabIndex = 9;
            // 
            // rdoAmt
            // 
            this.rdoAmt.AutoSize = true;
            this.rdoAmt.Location = new System.Drawing.Point(147, 29);
            this.rdoAmt.Name = "rdoAmt";
            this.rdoAmt.Size = new System.Drawing.Size(71, 16);
            this.rdoAmt.TabIndex = 18;
            this.rdoAmt.Text = "小计(F2)";
            this.rdoAmt.UseVisualStyleBackColor = true;
            // 
            // rdoDiscount
            // 
            this.rdoDiscount.AutoSize = true;
            this.rdoDiscount.Checked = true;
            this.rdoDiscount.Location = new System.Drawing.Point(13, 29);
            this.rdoDiscount.Name = "rdoDiscount";
            this.rdoDiscount.Size = new System.Drawing.Size(71, 16);
            this.rdoDiscount.TabIndex = 17;
            this.rdoDiscount.TabStop = true;
            this.rdoDiscount.Text = "议价(F1)";
            this.rdoDiscount.UseVisualStyleBackColor = true;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(622, 26);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pnlSearch.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(1, 1);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlSearch.Size = new System.Drawing.Size(303, 20);
            this.pnlSearch.TabIndex = 13;
            this.pnlSearch.Text = "折扣方式";
            this.pnlSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(19, 113);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 8;
            // 
            // txtInput
            // 
            this.txtInput.Font = new System.Drawing.Font("宋体", 16F);
            this.txtInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtInput.Location = new System.Drawing.Point(19, 77);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(305, 32);
            this.txtInput.TabIndex = 7;
            this.txtInput.TextType = EVMETOR.Renbenor.ExControls.TextBoxEx.InputType.NumberType;
            // 
            // FrmInputPrc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 332);
            this.KeyPreview = true;
            this.Name = "FrmInputPrc";
            this.Text = "FrmInputPrc";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInputPrc_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.pnlItemSelect.ResumeLayout(false);
            this.pnlItemSelect.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
