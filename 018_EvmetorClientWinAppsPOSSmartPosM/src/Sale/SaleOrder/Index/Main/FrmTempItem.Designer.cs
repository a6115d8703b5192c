using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Microsoft.WinControls.Default;
using System.Windows.Forms;
using System;
using System.Linq;
using System.Drawing;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using KeyBoard = Microsoft.WinControls.Default.KeyBoard;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main
{
    public class FrmTempItem : FlatDialogBase
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTempItem));
            this.lblItemPrice = new System.Windows.Forms.Label();
            this.lblItemPrint = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtItemName = new Microsoft.WinControls.Default.TextBoxUC();
            this.txtItemPrice = new Microsoft.WinControls.Default.TextBoxUC();
            this.cmbItemPrint = new Microsoft.WinControls.Default.ComboBoxUC();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.keyBoardItemName = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.keyBoardItemPrice = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.contentPanel.Controls.Add(this.keyBoardItemPrice);
            this.contentPanel.Controls.Add(this.keyBoardItemName);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnConfirm);
            this.contentPanel.Controls.Add(this.cmbItemPrint);
            this.contentPanel.Controls.Add(this.txtItemPrice);
            this.contentPanel.Controls.Add(this.txtItemName);
            this.contentPanel.Controls.Add(this.lblItemPrice);
            this.contentPanel.Controls.Add(this.lblItemPrint);
            this.contentPanel.Controls.Add(this.lblItemName);
            this.contentPanel.Controls.Add(this.pictureBox1);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Location = new System.Drawing.Point(10, 10);
            this.contentPanel.Size = new System.Drawing.Size(409, 334);
            this.contentPanel.Controls.SetChildIndex(this.lblTitle, 0);
            this.contentPanel.Controls.SetChildIndex(this.pictureBox1, 0);
            this.contentPanel.Controls.SetChildIndex(this.lblItemName, 0);
            this.contentPanel.Controls.SetChildIndex(this.lblItemPrint, 0);
            this.contentPanel.Controls.SetChildIndex(this.lblItemPrice, 0);
            this.contentPanel.Controls.SetChildIndex(this.txtItemName, 0);
            this.contentPanel.Controls.SetChildIndex(this.txtItemPrice, 0);
            this.contentPanel.Controls.SetChildIndex(this.cmbItemPrint, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnConfirm, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnCancel, 0);
            this.contentPanel.Controls.SetChildIndex(this.keyBoardItemName, 0);
            this.contentPanel.Controls.SetChildIndex(this.keyBoardItemPrice, 0);
            // 
            // lblItemPrice
            // 
            this.lblItemPrice.AutoSize = true;
            this.lblItemPrice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemPrice.Location = new System.Drawing.Point(15, 152);
            this.lblItemPrice.Name = "lblItemPrice";
            this.lblItemPrice.Size = new System.Drawing.Size(78, 21);
            this.lblItemPrice.TabIndex = 11;
            this.lblItemPrice.Text = "菜品价格:";
            // 
            // lblItemPrint
            // 
            this.lblItemPrint.AutoSize = true;
            this.lblItemPrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemPrint.Location = new System.Drawing.Point(15, 211);
            this.lblItemPrint.Name = "lblItemPrint";
            this.lblItemPrint.Size = new System.Drawing.Size(78, 21);
            this.lblItemPrint.TabIndex = 9;
            this.lblItemPrint.Text = "厨打设置:";
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemName.Location = new System.Drawing.Point(15, 93);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(78, 21);
            this.lblItemName.TabIndex = 8;
            this.lblItemName.Text = "菜品名称:";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(186, 21);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(58, 21);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "临时菜";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.hline;
            this.pictureBox1.Location = new System.Drawing.Point(4, 51);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(400, 1);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // txtItemName
            // 
            this.txtItemName.BackColor = System.Drawing.Color.White;
            this.txtItemName.BorderColor = System.Drawing.Color.Silver;
            this.txtItemName.ClearButtonClickWidth = 40;
            this.txtItemName.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtItemName.ClearButtonOffsetX = -12;
            this.txtItemName.ClearButtonOffsetY = -1;
            this.txtItemName.ClearButtonSize = 12;
            this.txtItemName.CustomPadding = new Padding(2);
            this.txtItemName.DecimalPlaces = 0;
            this.txtItemName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtItemName.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtItemName.IsAutoModifyEmptyToZero = true;
            this.txtItemName.IsInputOnlyInputChinese = false;
            this.txtItemName.IsOnlyInputNumeric = false;
            this.txtItemName.IsSelectTextWhenEnter = true;
            this.txtItemName.IsShowClearButton = false;
            this.txtItemName.IsShowZero = false;
            this.txtItemName.IsTrimTailZero = false;
            this.txtItemName.KeyBoardIcon = null;
            this.txtItemName.Location = new System.Drawing.Point(94, 84);
            this.txtItemName.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txtItemName.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.txtItemName.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Padding = new Padding(2, 12, 3, 12);
            this.txtItemName.Radius = 16;
            this.txtItemName.Size = new System.Drawing.Size(244, 44);
            this.txtItemName.TabIndex = 96;
            this.txtItemName.Tail = null;
            this.txtItemName.TailOffsetX = 0;
            this.txtItemName.TailOffsetY = 0;
            this.txtItemName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // txtItemPrice
            // 
            this.txtItemPrice.BackColor = System.Drawing.Color.White;
            this.txtItemPrice.BorderColor = System.Drawing.Color.Silver;
            this.txtItemPrice.ClearButtonClickWidth = 40;
            this.txtItemPrice.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtItemPrice.ClearButtonOffsetX = -12;
            this.txtItemPrice.ClearButtonOffsetY = -1;
            this.txtItemPrice.ClearButtonSize = 12;
            this.txtItemPrice.CustomPadding = new Padding(2);
            this.txtItemPrice.DecimalPlaces = 2;
            this.txtItemPrice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtItemPrice.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtItemPrice.IsAutoModifyEmptyToZero = true;
            this.txtItemPrice.IsInputOnlyInputChinese = false;
            this.txtItemPrice.IsOnlyInputNumeric = true;
            this.txtItemPrice.IsSelectTextWhenEnter = true;
            this.txtItemPrice.IsShowClearButton = false;
            this.txtItemPrice.IsShowZero = true;
            this.txtItemPrice.IsTrimTailZero = false;
            this.txtItemPrice.KeyBoardIcon = null;
            this.txtItemPrice.Location = new System.Drawing.Point(94, 144);
            this.txtItemPrice.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txtItemPrice.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.txtItemPrice.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtItemPrice.Name = "txtItemPrice";
            this.txtItemPrice.Padding = new Padding(2, 12, 3, 12);
            this.txtItemPrice.Radius = 16;
            this.txtItemPrice.Size = new System.Drawing.Size(244, 44);
            this.txtItemPrice.TabIndex = 97;
            this.txtItemPrice.Tail = null;
            this.txtItemPrice.TailOffsetX = 0;
            this.txtItemPrice.TailOffsetY = 0;
            this.txtItemPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // cmbItemPrint
            // 
            this.cmbItemPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbItemPrint.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.ArrowStyleMoreCricle;
            this.cmbItemPrint.BackColor = System.Drawing.Color.White;
            this.cmbItemPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmbItemPrint.BorderColor = System.Drawing.Color.Silver;
            this.cmbItemPrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cmbItemPrint.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cmbItemPrint.Location = new System.Drawing.Point(94, 204);
            this.cmbItemPrint.Margin = new System.Windows.Forms.Padding(4);
            this.cmbItemPrint.Name = "cmbItemPrint";
            this.cmbItemPrint.OffsetY = 0;
            this.cmbItemPrint.Radius = 12;
            this.cmbItemPrint.Size = new System.Drawing.Size(300, 44);
            this.cmbItemPrint.TabIndex = 109;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.CornerTip.Height = 20;
            this.btnCancel.CornerTip.MinValue = 99;
            this.btnCancel.CornerTip.OffsetY = 0;
            this.btnCancel.CornerTip.OffseX = 0;
            this.btnCancel.CornerTip.Value = 0;
            this.btnCancel.CornerTip.Width = 25;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.IgnoreFocused = false;
            this.btnCancel.IgnoreMouseOver = true;
            this.btnCancel.IgnoreMouseOverOffset = false;
            this.btnCancel.Image = null;
            this.btnCancel.ImageGrayLevelWhenDisable = 60;
            this.btnCancel.ImageOffsetX = 6;
            this.btnCancel.ImageOffsetY = 3;
            this.btnCancel.IsAloneLayoutImage = false;
            this.btnCancel.IsCallMouseDownWhenEnter = false;
            this.btnCancel.IsHideVriticalBorder = false;
            this.btnCancel.IsIgnoreBrushBorder = false;
            this.btnCancel.IsIgnoreEnter = false;
            this.btnCancel.IsProcessImageWhenDisable = true;
            this.btnCancel.IsProcessTransparentBackground = true;
            this.btnCancel.IsShowTip = false;
            this.btnCancel.Location = new System.Drawing.Point(15, 264);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(184, 55);
            this.btnCancel.TabIndex = 111;
            this.btnCancel.Text = "取消Esc";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 1;
            this.btnCancel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancel.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.CornerTip.Height = 20;
            this.btnConfirm.CornerTip.MinValue = 99;
            this.btnConfirm.CornerTip.OffsetY = 0;
            this.btnConfirm.CornerTip.OffseX = 0;
            this.btnConfirm.CornerTip.Value = 0;
            this.btnConfirm.CornerTip.Width = 25;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnConfirm.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnConfirm.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnConfirm.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.IgnoreFocused = false;
            this.btnConfirm.IgnoreMouseOver = true;
            this.btnConfirm.IgnoreMouseOverOffset = false;
            this.btnConfirm.Image = null;
            this.btnConfirm.ImageGrayLevelWhenDisable = 60;
            this.btnConfirm.ImageOffsetX = 6;
            this.btnConfirm.ImageOffsetY = 3;
            this.btnConfirm.IsAloneLayoutImage = false;
            this.btnConfirm.IsCallMouseDownWhenEnter = true;
            this.btnConfirm.IsHideVriticalBorder = false;
            this.btnConfirm.IsIgnoreBrushBorder = false;
            this.btnConfirm.IsIgnoreEnter = false;
            this.btnConfirm.IsProcessImageWhenDisable = true;
            this.btnConfirm.IsProcessTransparentBackground = true;
            this.btnConfirm.IsShowTip = false;
            this.btnConfirm.Location = new System.Drawing.Point(210, 264);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnConfirm.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 8;
            this.btnConfirm.Size = new System.Drawing.Size(184, 55);
            this.btnConfirm.TabIndex = 110;
            this.btnConfirm.Text = "确定F5";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnConfirm.TextOffsetX = 0;
            this.btnConfirm.TextOffsetY = 1;
            this.btnConfirm.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnConfirm.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.Tip.Count = 0;
            this.btnConfirm.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnConfirm.Tip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Tip.OffsetY = 0;
            this.btnConfirm.Tip.OffseX = 0;
            this.btnConfirm.Tip.Radius = 8;
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.buttons_click);
            // 
            // keyBoardItemName
            // 
            this.keyBoardItemName.BackColor = System.Drawing.Color.White;
            this.keyBoardItemName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardItemName.BackgroundImage")));
            this.keyBoardItemName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardItemName.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardItemName.IsDisabledHideKey = false;
            this.keyBoardItemName.IsEnterAsTab = false;
            this.keyBoardItemName.IsFocused = false;
            this.keyBoardItemName.IsSelectTextWhenEnter = false;
            this.keyBoardItemName.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardItemName.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardItemName.KeyboardOffsetX = -400;
            this.keyBoardItemName.KeyboardOffsetY = 10;
            this.keyBoardItemName.KeyboardPadding = new Padding(2);
            this.keyBoardItemName.KeyBoardSize = new System.Drawing.Size(1000, 250);
            this.keyBoardItemName.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.JKeyBoarType;
            this.keyBoardItemName.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardItemName.KeyBorderIndent = 2;
            this.keyBoardItemName.KeyBorderRadius = 16;
            this.keyBoardItemName.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardItemName.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardItemName.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardItemName.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardItemName.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardItemName.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardItemName.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Delete;
            this.keyBoardItemName.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardItemName.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardItemName.KeyMoneyBackColor = System.Drawing.Color.Empty;
            this.keyBoardItemName.KeyMoneyForeColor = System.Drawing.Color.White;
            this.keyBoardItemName.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardItemName.KeySpace = 2;
            this.keyBoardItemName.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardItemName.LinkControl = null;
            this.keyBoardItemName.Location = new System.Drawing.Point(339, 84);
            this.keyBoardItemName.LocationReferForm = null;
            this.keyBoardItemName.Margin = new Padding(103, 150, 103, 150);
            this.keyBoardItemName.Name = "keyBoardItemName";
            this.keyBoardItemName.Radius = 8;
            this.keyBoardItemName.Size = new System.Drawing.Size(55, 43);
            this.keyBoardItemName.TabIndex = 222;
            // 
            // keyBoardItemPrice
            // 
            this.keyBoardItemPrice.BackColor = System.Drawing.Color.White;
            this.keyBoardItemPrice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardItemPrice.BackgroundImage")));
            this.keyBoardItemPrice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardItemPrice.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardItemPrice.IsDisabledHideKey = false;
            this.keyBoardItemPrice.IsEnterAsTab = false;
            this.keyBoardItemPrice.IsFocused = false;
            this.keyBoardItemPrice.IsSelectTextWhenEnter = false;
            this.keyBoardItemPrice.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardItemPrice.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardItemPrice.KeyboardOffsetX = -400;
            this.keyBoardItemPrice.KeyboardOffsetY = 10;
            this.keyBoardItemPrice.KeyboardPadding = new Padding(2);
            this.keyBoardItemPrice.KeyBoardSize = new System.Drawing.Size(1000, 250);
            this.keyBoardItemPrice.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.JKeyBoarType;
            this.keyBoardItemPrice.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardItemPrice.KeyBorderIndent = 2;
            this.keyBoardItemPrice.KeyBorderRadius = 16;
            this.keyBoardItemPrice.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardItemPrice.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardItemPrice.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardItemPrice.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardItemPrice.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardItemPrice.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardItemPrice.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Delete;
            this.keyBoardItemPrice.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardItemPrice.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardItemPrice.KeyMoneyBackColor = System.Drawing.Color.Empty;
            this.keyBoardItemPrice.KeyMoneyForeColor = System.Drawing.Color.White;
            this.keyBoardItemPrice.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardItemPrice.KeySpace = 2;
            this.keyBoardItemPrice.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardItemPrice.LinkControl = null;
            this.keyBoardItemPrice.Location = new System.Drawing.Point(339, 144);
            this.keyBoardItemPrice.LocationReferForm = null;
            this.keyBoardItemPrice.Margin = new Padding(103, 150, 103, 150);
            this.keyBoardItemPrice.Name = "keyBoardItemPrice";
            this.keyBoardItemPrice.Radius = 8;
            this.keyBoardItemPrice.Size = new System.Drawing.Size(55, 43);
            this.keyBoardItemPrice.TabIndex = 223;
            // 
            // FrmTempItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(429, 354);
            this.Name = "FrmTempItem";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmAccountSummary";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TempItemKeyDown);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Label lblItemPrice;
        private Label lblItemPrint;
        private Label lblItemName;
        private PictureBox pictureBox1;
        private Label lblTitle;
        private TextBoxUC txtItemPrice;
        private TextBoxUC txtItemName;
        public ComboBoxUC cmbItemPrint;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private KeyBoard.KeyBoardIcon keyBoardItemName;
        private ItemData m_itemdata = new ItemData();
        private KeyBoard.KeyBoardIcon keyBoardItemPrice;
        public FrmIndex FrmIndex { get; set; }
        public FrmTempItem(ItemData _item)
        {
            InitializeComponent();
            m_itemdata = _item;
        }
        /// <summary>
        /// 重载装载方法
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", this.Name, ((Control)sender).Name, ((Control)sender).Text), GLogEnum.UserOperationTrack);
            switch ((sender as Control).Name)
            {
                case "btnCancel":
                    btnCancelClick();
                    break;
                case "btnConfirm":
                    btnConfirmClick();
                    break;
                default: break;
            }
        }
        private void TempItemKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (txtItemName.Focused)
                {
                    ItemPriceFocus(sender, e);
                }
                else if (txtItemPrice.Focused)
                {
                    ItemPrintFocus(sender, e);
                }
                else
                {
                    btnConfirmClick();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancelClick();
            }
        }
        #region 界面初始化
        private void ItemNameFocus(object sender, EventArgs e)
        {
            txtItemName.Focus();
        }
        private void ItemPriceFocus(object sender, EventArgs e)
        {
            txtItemPrice.Focus();
        }
        private void ItemPrintFocus(object sender, EventArgs e)
        {
            cmbItemPrint.comboBox.DroppedDown = true;
            cmbItemPrint.Focus();
        }
        #endregion
        #region 编辑框改变时
        private void txtItemNameChanged(object sender, EventArgs e)
        {
            if (txtItemName.Text.Length > 20)
            {
                Tip(txtItemName, "菜品名称长度应小于等于20！");
            }
        }
        private void txtItemPticeChanged(object sender, EventArgs e)
        {

        }
        private void txtItemPticeLeave(object sender, EventArgs e)
        {
            if (txtItemPrice.Text.Length > 0)
            {
                if (txtItemPrice.Text.Length > 7 && txtItemPrice.Text.Length <= 8)
                {
                    txtItemPrice.Text = double.Parse(txtItemPrice.Text).ToString("#0.0");
                }
                else if (txtItemPrice.Text.Length <= 7)
                {
                    txtItemPrice.Text = double.Parse(txtItemPrice.Text).ToString("#0.00");
                }
            }
        }
        #endregion
        #region 方法
        private void InitFace()
        {
            InitcmbItemPrint();
            keyBoardItemName.LinkControl = txtItemName;
            keyBoardItemName.LocationReferForm = this;
            keyBoardItemName.SetKeyboardStyleHandler = new KeyBoard.SetKeyBoardStyleHandler(SetKeyBoardStyleHandler);
            keyBoardItemName.BeforeKeyPress = keyBoard_keyPress;
            keyBoardItemPrice.LinkControl = txtItemPrice;
            keyBoardItemPrice.LocationReferForm = this;
            keyBoardItemPrice.SetKeyboardStyleHandler = new KeyBoard.SetKeyBoardStyleHandler(SetKeyBoardStyleHandler);
            keyBoardItemPrice.BeforeKeyPress = keyBoard_keyPress;
        }
        /// <summary>
        /// 初始化厨打打印机
        /// </summary>
        private void InitcmbItemPrint()
        {
            var item = new SmartPosPro.Proxy.Setting.KitchenPrint.KitchenPrintProxy().GetKitchenPrintSchemes();
            if (item != null)
            {
                item.Add(new SmartPosPro.LocalMode.PrintKitchen.KitPrintSchemesData() { KitPrintSchemeNo = "0", KitPrintSchemeName = "不打印" });
            }
            cmbItemPrint.comboBox.ValueMember = "KitPrintSchemeNo";
            cmbItemPrint.comboBox.DisplayMember = "KitPrintSchemeName";
            cmbItemPrint.comboBox.DataSource = item;
        }

        private void btnConfirmClick()
        {
            try
            {
                if (ValidateItem())
                {
                    m_itemdata.ItemCode = "-1";
                    m_itemdata.ItemId = -1;
                    m_itemdata.IsTempItem = "1";
                    m_itemdata.CategoryId = -1;
                    m_itemdata.CategoryName = "临时菜";
                    m_itemdata.ItemName = txtItemName.Text + "[临]";
                    m_itemdata.PriceData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemPriceData() { RetailPrice = decimal.Parse(txtItemPrice.Text) };
                    m_itemdata.PrintOptionData = new ItemOptionPrintData() { PrinterNo = cmbItemPrint.comboBox.SelectedValue.ToString() };
                    m_itemdata.VipPrice = decimal.Parse(txtItemPrice.Text);
                    m_itemdata.LimitQuantity = decimal.Parse("-1");

                    var attachs = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy().SelectPublicAttach();
                    if (string.IsNullOrEmpty(attachs.ErrMessage))
                    {
                        m_itemdata.AttachPropertyList = attachs.Data;
                    }
                    GLog.Instance.WriteLog("[临时菜]菜名：" + m_itemdata.ItemName + ";价格：" + m_itemdata.PriceData.RetailPrice + ";打印编号：" + m_itemdata.PrintOptionData.PrinterNo, GLogEnum.UserOperationTrack);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage("临时菜窗体出错:" + ex.Message);
                GLog.Instance.WriteLog("临时菜窗体出错:" + ex.Message, GLogEnum.Exception);
                this.DialogResult = DialogResult.Cancel;
            }
        }
        private void btnCancelClick()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 设置键盘样式委托
        /// </summary>
        /// <param name="_keyBoardIcon">使用键盘的键盘图标对象</param>
        /// <param name="_keyBoard">将要打开的键盘</param>
        public void SetKeyBoardStyleHandler(KeyBoard.KeyBoardIcon _keyBoardIcon, KeyBoard.KeyBoardBase _keyBoard)
        {
            SysBase.Com.SysUIAssistor.SetDefaultKeyboardStyle((_keyBoard as KeyBoard.KeyBoardDefault), true);
        }
        /// <summary>
        ///  赋值键盘中按键点击方法
        /// </summary>
        /// <param name="_key">键盘格子对应的数据对象 可转化为KeyBoardCell对象 其中有标记区分是哪种按键所属格子</param>
        /// <param name="_keyCode">键编码 是第几个点击按键  可转换为枚举KeyCode进行判断点击的是哪种按键</param>
        /// <returns>true-拦截后续操作不向输入框继续传输键盘数据 false-继续向输入框传输键盘数据</returns>
        private bool keyBoard_keyPress(KeyBoard.KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            bool result = false;
            if (_keyCode == "enter")
            {
                switch (_keyboard.LinkControl.Name)
                {
                    case "txtItemName":
                        break;

                }
            }
            return result;
        }

        /// <summary>
        ///  验证时间
        /// </summary>
        /// <param name="_timeString">时间string[] 有4个值。例：09:30:16:30</param>
        /// <returns>true 成功</returns>
        private bool ValidateTime(string[] _timeString)
        {
            try
            {
                if (_timeString.Count() < 4)
                {
                    MessageBox.Show("时间有误，原因：元素个数为" + _timeString.Count());
                    return false;
                }
                var beginH = int.Parse(_timeString[0]);
                var beginM = int.Parse(_timeString[1]);
                var endH = int.Parse(_timeString[2]);
                var endM = int.Parse(_timeString[3]);

                if (beginH > endH || (beginH == endH && beginM > endM))
                {
                    MessageBox.Show(string.Format("开始时间[{0}:{1}]需小于结束时间[{2}:{3}]", _timeString[0], _timeString[1], _timeString[2], _timeString[3]));
                    return false;
                }
                else if (beginH > 23 || beginH < 0 || beginM > 59 || beginM < 0 || endH > 23 || endH < 0 || endM > 59 || endM < 0)
                {
                    MessageBox.Show(string.Format("开始时间[{0}:{1}]-[{2}:{3}]", _timeString[0], _timeString[1], _timeString[2], _timeString[3]));
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("时间有误，原因：" + ex.Message);
                GLog.Instance.WriteLog("时间有误，原因：" + ex.Message, GLogEnum.Exception);
                return false;
            }
            return true;
        }
        private string strRight(string _str, int _length)
        {
            if (_str.Length > _length)
            {
                _str = _str.Substring(_str.Length - _length, _length);
            }
            return _str;
        }
        /// <summary>
        /// 验证菜品信息
        /// </summary>
        /// <returns></returns>
        private bool ValidateItem()
        {
            var itemname = txtItemName.Text;
            var itemprice = txtItemPrice.Text;

            var itemprint = cmbItemPrint.Text;
            if (string.IsNullOrEmpty(itemname))
            {
                this.Tip(txtItemName, "请输入菜品名称");
                return false;
            }
            if (itemname.Length > 20)
            {
                this.Tip(txtItemName, "菜品名称长度应小于等于20！");
                return false;
            }
            if (string.IsNullOrEmpty(itemprice))
            {
                this.Tip(txtItemPrice, "请输入菜品价格！");
                return false;
            }
            double itemdouble = 0;
            if (!double.TryParse(itemprice, out itemdouble))
            {
                this.Tip(txtItemPrice, "请输入菜品价格应是数字！");
                return false;
            }
            if (string.IsNullOrEmpty(itemprice))
            {
                this.Tip(txtItemPrice, "请输入菜品价格！");
                return false;
            }
            if (itemdouble == 0)
            {
                if (SysUIAssistor.ShowConfirm("确认菜品价格为0？") != DialogResult.OK)
                {
                    txtItemPrice.Focus();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 提示方法
        /// </summary>
        /// <param name="text"></param>
        /// <param name="messgae"></param>
        private void Tip(TextBoxUC text, string messgae)
        {
            SysUIAssistor.ShowErrorMessage(messgae);
            text.Focus();
            if (text.Text.Length > 20)
            {
                text.Text = text.Text.Substring(0, 20);
            }
        }

        /// <summary>
        /// 获取厨打打印机
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string GetcmbItemPrintValue(string text)
        {
            switch (text)
            {
                case "打印机一":
                    {
                        return "1";
                    }
                case "打印机二":
                    {
                        return "2";
                    }
                case "打印机三":
                    {
                        return "3";
                    }
                case "打印机四":
                    {
                        return "4";
                    }
                case "打印机五":
                    {
                        return "5";
                    }
                case "打印机六":
                    {
                        return "6";
                    }
                case "打印机七":
                    {
                        return "7";
                    }
                case "打印机八":
                    {
                        return "8";
                    }
                case "打印机九":
                    {
                        return "9";
                    }
                case "不打印":
                default: return "0";
            }
        }

        #endregion
    }
}
