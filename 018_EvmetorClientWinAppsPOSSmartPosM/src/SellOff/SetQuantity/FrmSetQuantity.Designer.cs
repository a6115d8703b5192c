using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.SetQuantity
{
    partial class FrmSetQuantity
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerRemain = new Microsoft.WinControls.Default.PanelEx();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblRemainQuantity = new System.Windows.Forms.Label();
            this.txtRemainQuantity = new Microsoft.WinControls.Default.TextBoxUC();
            this.lblSplit = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.keyBoard = new Microsoft.WinControls.Default.KeyBoard.KeyBoardNumeric();
            this.contentPanel.SuspendLayout();
            this.bannerRemain.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.contentPanel.BorderColor = System.Drawing.Color.Empty;
            this.contentPanel.Controls.Add(this.keyBoard);
            this.contentPanel.Controls.Add(this.bannerRemain);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Controls.Add(this.lblItemName);
            this.contentPanel.Size = new System.Drawing.Size(380, 475);
            this.contentPanel.Controls.SetChildIndex(this.lblItemName, 0);
            this.contentPanel.Controls.SetChildIndex(this.lblTitle, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerRemain, 0);
            this.contentPanel.Controls.SetChildIndex(this.keyBoard, 0);
            // 
            // bannerRemain
            // 
            this.bannerRemain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerRemain.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerRemain.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerRemain.ArrowHeight = 0;
            this.bannerRemain.ArrowOffset = 50;
            this.bannerRemain.ArrowWidth = 0;
            this.bannerRemain.BackColor = System.Drawing.Color.White;
            this.bannerRemain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.bannerRemain.BottomBorderIndent = 0;
            this.bannerRemain.Controls.Add(this.lblUnit);
            this.bannerRemain.Controls.Add(this.lblRemainQuantity);
            this.bannerRemain.Controls.Add(this.txtRemainQuantity);
            this.bannerRemain.Controls.Add(this.lblSplit);
            this.bannerRemain.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.TopLeftRight;
            this.bannerRemain.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerRemain.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerRemain.HeaderBottomLineOffsetWidth = 0;
            this.bannerRemain.HeaderBottomLineOffsetX = 0;
            this.bannerRemain.HeaderBottomLineOffsetY = 0;
            this.bannerRemain.HeaderBottomLineVisible = false;
            this.bannerRemain.HeaderHeight = 0;
            this.bannerRemain.HeaderWidth = 0;
            this.bannerRemain.IsHideBottomBorder = false;
            this.bannerRemain.IsHideLeftBorder = false;
            this.bannerRemain.IsHideRightBorder = false;
            this.bannerRemain.IsHideTopBorder = false;
            this.bannerRemain.IsIgnoreBorder = false;
            this.bannerRemain.IsIgnoreFillHeaderBackColor = false;
            this.bannerRemain.LeftBorderIndent = 0;
            this.bannerRemain.Location = new System.Drawing.Point(10, 91);
            this.bannerRemain.Margin = new System.Windows.Forms.Padding(0);
            this.bannerRemain.Name = "bannerRemain";
            this.bannerRemain.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.bannerRemain.Radius = 8;
            this.bannerRemain.RightBorderIndent = 0;
            this.bannerRemain.ShadowColor = System.Drawing.Color.Empty;
            this.bannerRemain.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.Left;
            this.bannerRemain.ShadowWidth = 0;
            this.bannerRemain.Size = new System.Drawing.Size(361, 64);
            this.bannerRemain.TabIndex = 193;
            // 
            // lblUnit
            // 
            this.lblUnit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblUnit.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lblUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.lblUnit.Location = new System.Drawing.Point(178, 8);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(42, 43);
            this.lblUnit.TabIndex = 12;
            this.lblUnit.Text = "份";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRemainQuantity
            // 
            this.lblRemainQuantity.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRemainQuantity.AutoSize = true;
            this.lblRemainQuantity.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lblRemainQuantity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.lblRemainQuantity.Location = new System.Drawing.Point(77, 12);
            this.lblRemainQuantity.Name = "lblRemainQuantity";
            this.lblRemainQuantity.Size = new System.Drawing.Size(69, 35);
            this.lblRemainQuantity.TabIndex = 3;
            this.lblRemainQuantity.Text = "剩余";
            this.lblRemainQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRemainQuantity
            // 
            this.txtRemainQuantity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(244)))));
            this.txtRemainQuantity.BorderColor = System.Drawing.Color.Transparent;
            this.txtRemainQuantity.ClearButtonClickWidth = 40;
            this.txtRemainQuantity.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtRemainQuantity.ClearButtonOffsetX = -12;
            this.txtRemainQuantity.ClearButtonOffsetY = -1;
            this.txtRemainQuantity.ClearButtonSize = 12;
            this.txtRemainQuantity.CustomPadding = new System.Windows.Forms.Padding(0);
            this.txtRemainQuantity.DecimalPlaces = 0;
            this.txtRemainQuantity.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRemainQuantity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.txtRemainQuantity.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRemainQuantity.IsAutoModifyEmptyToZero = true;
            this.txtRemainQuantity.IsInputOnlyInputChinese = false;
            this.txtRemainQuantity.IsOnlyInputNumeric = true;
            this.txtRemainQuantity.IsSelectTextWhenEnter = true;
            this.txtRemainQuantity.IsShowClearButton = false;
            this.txtRemainQuantity.IsShowZero = true;
            this.txtRemainQuantity.IsTrimTailZero = false;
            this.txtRemainQuantity.KeyBoardIcon = null;
            this.txtRemainQuantity.Location = new System.Drawing.Point(167, 13);
            this.txtRemainQuantity.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.txtRemainQuantity.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtRemainQuantity.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRemainQuantity.Name = "txtRemainQuantity";
            this.txtRemainQuantity.Padding = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.txtRemainQuantity.Radius = 0;
            this.txtRemainQuantity.Size = new System.Drawing.Size(20, 38);
            this.txtRemainQuantity.TabIndex = 11;
            this.txtRemainQuantity.Tail = "";
            this.txtRemainQuantity.TailOffsetX = 0;
            this.txtRemainQuantity.TailOffsetY = 0;
            this.txtRemainQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblSplit
            // 
            this.lblSplit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSplit.AutoSize = true;
            this.lblSplit.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lblSplit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.lblSplit.Location = new System.Drawing.Point(128, 13);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(42, 35);
            this.lblSplit.TabIndex = 13;
            this.lblSplit.Text = "：";
            this.lblSplit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(172, 21);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(54, 28);
            this.lblTitle.TabIndex = 192;
            this.lblTitle.Text = "沽清";
            // 
            // lblItemName
            // 
            this.lblItemName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblItemName.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblItemName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblItemName.Location = new System.Drawing.Point(36, 60);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(311, 20);
            this.lblItemName.TabIndex = 191;
            this.lblItemName.Text = "菜品名称";
            this.lblItemName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // keyBoard
            // 
            this.keyBoard.BackColor = System.Drawing.Color.White;
            this.keyBoard.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.keyBoard.IsDisabledHideKey = false;
            this.keyBoard.IsEnterAsTab = false;
            this.keyBoard.KeyBackColor = System.Drawing.Color.White;
            this.keyBoard.KeyBoardIcon = null;
            this.keyBoard.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoard.KeyBorderIndent = 2;
            this.keyBoard.KeyBorderRadius = 16;
            this.keyBoard.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoard.KeyClickForeColor = System.Drawing.Color.Red;
            this.keyBoard.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoard.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoard.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.RoundRect;
            this.keyBoard.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoard.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoard.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.RoundRect;
            this.keyBoard.KeySpace = 0;
            this.keyBoard.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Rect;
            this.keyBoard.LinkControl = null;
            this.keyBoard.LinkForm = null;
            this.keyBoard.Location = new System.Drawing.Point(7, 163);
            this.keyBoard.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.keyBoard.Name = "keyBoard";
            this.keyBoard.Padding = new System.Windows.Forms.Padding(5);
            this.keyBoard.Size = new System.Drawing.Size(379, 321);
            this.keyBoard.TabIndex = 194;
            // 
            // FrmSetQuantity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(400, 495);
            this.Name = "FrmSetQuantity";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmNumKey";
            this.Shown += new System.EventHandler(this.FrmSetQuantity_Shown);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.bannerRemain.ResumeLayout(false);
            this.bannerRemain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblItemName;
        private Microsoft.WinControls.Default.PanelEx bannerRemain;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblRemainQuantity;
        private System.Windows.Forms.Label lblSplit;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardNumeric keyBoard;
        public Microsoft.WinControls.Default.TextBoxUC txtRemainQuantity;
    }
}
