/*
 * Collects a price typed on the on-screen number pad. Enter checks the text, stores the parsed
 * value in RetPrice and hands off to the base OK handler. Escape sets RetPrice to zero and hands
 * off to the base cancel handler. KeyPreview lets the form see these keys before the focused text
 * box does.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    public class FrmInputPrice : FrmChild
    {
        private System.ComponentModel.IContainer components = null;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputPrice));
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtInput = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(332, 35);
            this.lbTitle.Text = "价格输入";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtInput);
            this.plMain.Size = new System.Drawing.Size(332, 238);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 273);
            this.plBottom.Size = new System.Drawing.Size(332, 0);
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(12, 58);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 5;
            // 
            // txtInput
            // 
            this.txtInput.Font = new System.Drawing.Font("宋体", 16F);
            this.txtInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtInput.Location = new System.Drawing.Point(12, 15);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(305, 32);
            this.txtInput.TabIndex = 4;
            this.txtInput.TextType = 2;
            // 
            // FrmInputPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 273);
            this.KeyPreview = true;
            this.Name = "FrmInputPrice";
            this.Text = "FrmInputPrice";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInputPrice_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private decimal _retPrice;

        /// <summary>
        /// 是否可以小于0
        /// </summary>
        public bool CanLessThanZero { get; set; }

        /// <summary>
        /// 获取要输入的价格
        /// </summary>
        public decimal RetPrice
        {
            get
            {
                return _retPrice;
            }
        }

        public FrmInputPrice()
        {
            InitializeComponent();
            // The number pad writes into whatever control it is pointed at, so this can only run
            // after InitializeComponent has created both controls.
            NKey.ControlFocus = txtInput;
            txtInput.Focus();
        }

        private void FrmInputPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Whitespace-only text counts as empty here and is rejected before any parsing.
                if (string.IsNullOrEmpty(txtInput.Text.Trim()))
                {
                    MsgBox.Show("价格不能为空！");
                    return; 
                }
                else if (!CanLessThanZero && txtInput.Text.TryDec() < 0)
                {
                    MsgBox.Show("价格必须大于等于零！");
                    return;
                }

                // The value is parsed again and stored before the range check. The limit applies
                // to the magnitude, so with CanLessThanZero set, -99999 passes and -100000 is
                // rejected.
                _retPrice = txtInput.Text.TryDec();
                if (Math.Abs(_retPrice) > 99999)
                {
                    MsgBox.Show("数值不能大于99999！");
                    return;
                }
                this.btnOK_Click(null, null);
            }

            else if (e.KeyCode == Keys.Escape)
            {
                // Escape resets the result, so a caller reading RetPrice after cancelling sees 0.
                _retPrice = 0;
                this.btnEsc_Click(null, null);
            }
        }

        /// <summary>
        /// 设置输入文本的类型
        /// </summary>
        /// <param name="type">输入文本的类型</param>
        public void SetInputTextType(int type)
        {
            // Lets a caller change the text box's input mode after construction; the designer sets
            // it to 2.
            txtInput.TextType = type;
        }

    }
}
