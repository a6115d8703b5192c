/*
 * Provides the custom-amount entry panel. It pairs a numeric text box with an on-screen money
 * keyboard, and the Recharge property reads the box as a decimal. The constructor links the
 * keyboard to the text box and installs two callbacks: one styles the keyboard and refocuses the
 * box, the other points the keyboard at the rule-selection form on each key press. A TextChanged
 * handler on the inner text box strips stray minus signs and pulls entries back within six digits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge;
using Evmetor.Client.WinApps.POS.SysBase.Com;


namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge.Child
{
    /// <summary>
    /// 充值自定义界面
    /// </summary>
    public class PanelRechargeCustomize : UserControl
    {
        /// <summary>
        /// Rule-selection form passed to the constructor; it is handed to the keyboard as its
        /// LinkForm on every key press.
        /// </summary>
        private FrmRechargeSelectRule m_frmRechargeSelectRule = null;
        /// <summary>
        /// 选中的充值数据
        /// </summary>
        public decimal Recharge
        {
            get
            {
                decimal recharge;
                // TryParse leaves recharge at 0 when the text is empty or not a number, so callers
                // get 0 rather than an exception.
                decimal.TryParse(this.txtRecharge.Text, out recharge);
                return recharge;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="frmRechargeSelectRule">充值规则选择窗体</param>
        public PanelRechargeCustomize(FrmRechargeSelectRule frmRechargeSelectRule)
        {
            this.InitializeComponent();
           

            this.m_frmRechargeSelectRule = frmRechargeSelectRule;
            // Subscribes on the inner TextBox, so the handler receives that inner box as sender
            // and reads its Owner.
            this.txtRecharge.TextBox.TextChanged += new EventHandler(txtRecharge_textChanged);
          
            this.keyBoardRechargea.LinkControl = this.txtRecharge;
            this.keyBoardRechargea.SetKeyboardStyleHandler = new Microsoft.WinControls.Default.KeyBoard.SetKeyBoardStyleHandler(this.SetKeyBoardStyleHandler);
            this.keyBoardRechargea.BeforeKeyPress = new Microsoft.WinControls.Default.KeyBoard.BeforeBoardKeyPress(this.keyBoard_keyPress);
        }
        public void SetKeyBoardStyleHandler(Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon _keyBoardIcon, Microsoft.WinControls.Default.KeyBoard.KeyBoardBase _keyBoard)
        {
            SysUIAssistor.SetMoneyKeyboardStyle(_keyBoard as Microsoft.WinControls.Default.KeyBoard.KeyBoardMoney, true, true);
            // Refocuses the amount box after the money keyboard style is applied.
            this.txtRecharge.Focus();
        }
        private bool keyBoard_keyPress(Microsoft.WinControls.Default.KeyBoard.KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            // Returns false in every case; the only effect of this callback is setting LinkForm.
            bool result = false;
            _keyboard.LinkForm = m_frmRechargeSelectRule;
            return result;
        }

        /// <summary>
        /// 自定义充值文本变化
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        /// <lastmodifytime>2015-12-30</lastmodifytime>
        private void txtRecharge_textChanged(Object sender, EventArgs e)
        {
            TextBoxEx txt = sender as TextBoxEx;
            // Ignores events whose sender is not a TextBoxEx with an owner.
            if (txt == null || txt.Owner == null) { return; }
            decimal d = 0M;
            // d is parsed before the minus signs are stripped, so after a failed parse it stays 0
            // for the checks below. For example, a lone "-" fails to parse, becomes empty text,
            // and leaves d at 0.
            if (!decimal.TryParse(this.txtRecharge.Text, out d) && this.txtRecharge.Text.Contains("-"))
            {
                this.txtRecharge.Text = this.txtRecharge.Text.Replace("-", "");
            }
            if (this.txtRecharge.Text.Length > 6)
            {
                // Keeps only the last six characters. For example, "1234567" parses above 999999
                // and becomes "234567".
                if (d > 999999 || d < -999999 || d == 0)
                {
                    this.txtRecharge.Text = this.txtRecharge.Text.Substring(this.txtRecharge.Text.Length - 6, 6);
                }
            }
            if (txt.Owner.Name == "txtRecharge")
            {
                // Uses d from the original text. For "1234567" this runs after the trim above and
                // overwrites "234567" with "999999".
                if (d > 999999)
                {
                    this.txtRecharge.Text = "999999";
                }
                if (d < -999999)
                {
                    this.txtRecharge.Text = "-999999";
                }
            }
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelRechargeCustomize));
            this.lblRechargeAmount = new System.Windows.Forms.Label();
            this.txtRecharge = new Microsoft.WinControls.Default.TextBoxUC();
            this.keyBoardRechargea = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.SuspendLayout();
            // 
            // lblRechargeAmount
            // 
            this.lblRechargeAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblRechargeAmount.AutoSize = true;
            this.lblRechargeAmount.BackColor = System.Drawing.Color.White;
            this.lblRechargeAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRechargeAmount.Location = new System.Drawing.Point(37, 40);
            this.lblRechargeAmount.Name = "lblRechargeAmount";
            this.lblRechargeAmount.Size = new System.Drawing.Size(90, 21);
            this.lblRechargeAmount.TabIndex = 241;
            this.lblRechargeAmount.Text = "赠送金额：";
            // 
            // txtRecharge
            // 
            this.txtRecharge.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtRecharge.BackColor = System.Drawing.Color.White;
            this.txtRecharge.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.txtRecharge.ClearButtonClickWidth = 40;
            this.txtRecharge.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtRecharge.ClearButtonOffsetX = -12;
            this.txtRecharge.ClearButtonOffsetY = -1;
            this.txtRecharge.ClearButtonSize = 12;
            this.txtRecharge.CustomPadding = new System.Windows.Forms.Padding(135, 2, 2, 2);
            this.txtRecharge.DecimalPlaces = 2;
            this.txtRecharge.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRecharge.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtRecharge.IsAutoModifyEmptyToZero = true;
            this.txtRecharge.IsInputOnlyInputChinese = false;
            this.txtRecharge.IsOnlyInputNumeric = true;
            this.txtRecharge.IsSelectTextWhenEnter = true;
            this.txtRecharge.IsShowClearButton = true;
            this.txtRecharge.IsShowZero = true;
            this.txtRecharge.IsTrimTailZero = false;
            this.txtRecharge.KeyBoardIcon = null;
            this.txtRecharge.Location = new System.Drawing.Point(23, 27);
            this.txtRecharge.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.txtRecharge.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.txtRecharge.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.txtRecharge.Name = "txtRecharge";
            this.txtRecharge.Padding = new System.Windows.Forms.Padding(135, 13, 45, 13);
            this.txtRecharge.Radius = 8;
            this.txtRecharge.Size = new System.Drawing.Size(277, 50);
            this.txtRecharge.TabIndex = 240;
            this.txtRecharge.Tail = null;
            this.txtRecharge.TailOffsetX = 0;
            this.txtRecharge.TailOffsetY = 0;
            this.txtRecharge.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // keyBoardRechargea
            // 
            this.keyBoardRechargea.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.keyBoardRechargea.BackColor = System.Drawing.Color.Gainsboro;
            this.keyBoardRechargea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardRechargea.BackgroundImage")));
            this.keyBoardRechargea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardRechargea.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardRechargea.IsDisabledHideKey = false;
            this.keyBoardRechargea.IsEnterAsTab = true;
            this.keyBoardRechargea.IsFocused = false;
            this.keyBoardRechargea.IsSelectTextWhenEnter = false;
            this.keyBoardRechargea.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardRechargea.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardRechargea.KeyboardOffsetX = 5;
            this.keyBoardRechargea.KeyboardOffsetY = 0;
            this.keyBoardRechargea.KeyboardPadding = new System.Windows.Forms.Padding(10);
            this.keyBoardRechargea.KeyBoardSize = new System.Drawing.Size(480, 380);
            this.keyBoardRechargea.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.KeyBoardMoney;
            this.keyBoardRechargea.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardRechargea.KeyBorderIndent = 0;
            this.keyBoardRechargea.KeyBorderRadius = 16;
            this.keyBoardRechargea.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardRechargea.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardRechargea.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardRechargea.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Green;
            this.keyBoardRechargea.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardRechargea.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardRechargea.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Orange;
            this.keyBoardRechargea.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardRechargea.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardRechargea.KeyMoneyBackColor = System.Drawing.Color.Linen;
            this.keyBoardRechargea.KeyMoneyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.keyBoardRechargea.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Default;
            this.keyBoardRechargea.KeySpace = 3;
            this.keyBoardRechargea.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Default;
            this.keyBoardRechargea.LinkControl = null;
            this.keyBoardRechargea.Location = new System.Drawing.Point(310, 28);
            this.keyBoardRechargea.LocationReferForm = null;
            this.keyBoardRechargea.Margin = new System.Windows.Forms.Padding(4);
            this.keyBoardRechargea.Name = "keyBoardRechargea";
            this.keyBoardRechargea.Radius = 8;
            this.keyBoardRechargea.Size = new System.Drawing.Size(59, 49);
            this.keyBoardRechargea.TabIndex = 242;
            this.keyBoardRechargea.TabStop = false;
            // 
            // PanelRechargeCustomize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.keyBoardRechargea);
            this.Controls.Add(this.lblRechargeAmount);
            this.Controls.Add(this.txtRecharge);
            this.Name = "PanelRechargeCustomize";
            this.Size = new System.Drawing.Size(406, 288);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRechargeAmount;
        private Microsoft.WinControls.Default.TextBoxUC txtRecharge;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardRechargea;


    }
}
