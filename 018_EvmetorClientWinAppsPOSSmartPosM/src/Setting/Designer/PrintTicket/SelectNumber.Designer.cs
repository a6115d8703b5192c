using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket
{
    public class SelectNumber : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private int maximum;
        private int minimum;

        public SelectNumber()
        {
            InitializeComponent();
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

        private void btnMinus_Click(object sender, EventArgs e)
        {
            if (Value <= Minimum) return;
            Value--;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (Maximum != 0 && Value >= Maximum) return;
            Value++;
        }

        public int Value
        {
            get { return int.Parse(this.value.Text); }
            set { this.value.Text = value.ToString(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
            }
        }

        public int Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
            }
        }
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAdd = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnMinus = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.value = new System.Windows.Forms.Label();
            this.SuspendLayout();// 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.BorderColor = System.Drawing.Color.Silver;
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.DisabledBackColor = System.Drawing.Color.White;
            this.btnAdd.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnAdd.DisableForeColor = System.Drawing.Color.Silver;
            this.btnAdd.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.FocusBackColor = System.Drawing.Color.White;
            this.btnAdd.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnAdd.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnAdd.IgnoreFocused = false;
            this.btnAdd.IgnoreMouseOver = true;
            this.btnAdd.IgnoreMouseOverOffset = false;
            this.btnAdd.Image = null;
            this.btnAdd.ImageGrayLevelWhenDisable = 60;
            this.btnAdd.ImageOffsetX = 6;
            this.btnAdd.ImageOffsetY = 3;
            this.btnAdd.IsAloneLayoutImage = false;
            this.btnAdd.IsCallMouseDownWhenEnter = true;
            this.btnAdd.IsHideVriticalBorder = false;
            this.btnAdd.IsIgnoreBrushBorder = false;
            this.btnAdd.IsIgnoreEnter = true;
            this.btnAdd.IsProcessImageWhenDisable = true;
            this.btnAdd.IsProcessTransparentBackground = true;
            this.btnAdd.Location = new System.Drawing.Point(85, 5);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnAdd.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnAdd.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnAdd.MouseOverForeColor = System.Drawing.Color.White;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Radius = 8;
            this.btnAdd.Size = new System.Drawing.Size(35, 35);
            this.btnAdd.TabIndex = 83;
            this.btnAdd.Text = "+";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAdd.TextOffsetX = 0;
            this.btnAdd.TextOffsetY = 2;
            this.btnAdd.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnAdd.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnAdd.Tip.Count = 0;
            this.btnAdd.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnAdd.Tip.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Tip.OffsetY = 0;
            this.btnAdd.Tip.OffseX = 0;
            this.btnAdd.Tip.Radius = 8;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnMinus
            // 
            this.btnMinus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMinus.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMinus.BackColor = System.Drawing.Color.White;
            this.btnMinus.BorderColor = System.Drawing.Color.Silver;
            this.btnMinus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMinus.DisabledBackColor = System.Drawing.Color.White;
            this.btnMinus.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnMinus.DisableForeColor = System.Drawing.Color.Silver;
            this.btnMinus.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMinus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMinus.FocusBackColor = System.Drawing.Color.White;
            this.btnMinus.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnMinus.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnMinus.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.btnMinus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnMinus.IgnoreFocused = false;
            this.btnMinus.IgnoreMouseOver = true;
            this.btnMinus.IgnoreMouseOverOffset = false;
            this.btnMinus.Image = null;
            this.btnMinus.ImageGrayLevelWhenDisable = 60;
            this.btnMinus.ImageOffsetX = 6;
            this.btnMinus.ImageOffsetY = 3;
            this.btnMinus.IsAloneLayoutImage = false;
            this.btnMinus.IsCallMouseDownWhenEnter = true;
            this.btnMinus.IsHideVriticalBorder = false;
            this.btnMinus.IsIgnoreBrushBorder = false;
            this.btnMinus.IsIgnoreEnter = false;
            this.btnMinus.IsProcessImageWhenDisable = true;
            this.btnMinus.IsProcessTransparentBackground = true;
            this.btnMinus.Location = new System.Drawing.Point(0, 5);
            this.btnMinus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnMinus.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnMinus.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnMinus.MouseOverForeColor = System.Drawing.Color.White;
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Radius = 8;
            this.btnMinus.Size = new System.Drawing.Size(35, 35);
            this.btnMinus.TabIndex = 82;
            this.btnMinus.Text = "-";
            this.btnMinus.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnMinus.TextOffsetX = 0;
            this.btnMinus.TextOffsetY = 2;
            this.btnMinus.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnMinus.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnMinus.Tip.Count = 0;
            this.btnMinus.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnMinus.Tip.ForeColor = System.Drawing.Color.White;
            this.btnMinus.Tip.OffsetY = 0;
            this.btnMinus.Tip.OffseX = 0;
            this.btnMinus.Tip.Radius = 8;
            this.btnMinus.UseVisualStyleBackColor = false;
            this.btnMinus.Click += new System.EventHandler(this.btnMinus_Click);
            // 
            // value
            // 
            this.value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.value.AutoSize = true;
            this.value.Font = new System.Drawing.Font("微软雅黑", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.value.Location = new System.Drawing.Point(48, 10);
            this.value.Name = "value";
            this.value.Size = new System.Drawing.Size(23, 25);
            this.value.TabIndex = 81;
            this.value.Text = "1";
            // 
            // SelectNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnMinus);
            this.Controls.Add(this.value);
            this.Name = "SelectNumber";
            this.Size = new System.Drawing.Size(120, 45);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAdd;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnMinus;
        private System.Windows.Forms.Label value;
    }
}
