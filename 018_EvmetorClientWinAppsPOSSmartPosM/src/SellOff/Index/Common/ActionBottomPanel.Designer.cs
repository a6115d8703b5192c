using Microsoft.WinControls;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.Common
{
    partial class ActionBottomPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 取消 按钮
        /// </summary>
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;

        private void InitializeComponent()
        {
            btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancel.FocusBorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancel.FocusForeColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,(byte)(134));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.IgnoreFocused = false;
            this.btnCancel.IgnoreMouseOver = true;
            this.btnCancel.IgnoreMouseOverOffset = false;
            this.btnCancel.Image = null;
            this.btnCancel.ImageGrayLevelWhenDisable = 60;
            this.btnCancel.ImageOffsetX = 0;
            this.btnCancel.ImageOffsetY = 0;
            this.btnCancel.IsAloneLayoutImage = false;
            this.btnCancel.IsCallMouseDownWhenEnter = true;
            this.btnCancel.IsHideVriticalBorder = false;
            this.btnCancel.IsIgnoreBrushBorder = false;
            this.btnCancel.IsIgnoreEnter = false;
            this.btnCancel.IsProcessImageWhenDisable = true;
            this.btnCancel.IsProcessTransparentBackground = true;
            this.btnCancel.Location = new System.Drawing.Point(5, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 10;
            this.btnCancel.Size =new System.Drawing.Size(341, 61);
            this.btnCancel.TabIndex = 32;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消全部沽清";
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 0;
            this.btnCancel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancel.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.buttons_click);
            // 
            // ActionBottomPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(btnCancel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ActionBottomPanel";
            this.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.Size = new System.Drawing.Size(351, 61);
            this.ResumeLayout(false);
        }
    }
}
