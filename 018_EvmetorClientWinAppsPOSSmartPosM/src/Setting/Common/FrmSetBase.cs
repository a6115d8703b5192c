/*
 * Base settings form meant to be placed inside another control: it is not top-level, has no border
 * and is maximized. A top banner holds a back button and a caption label; Caption reads and writes
 * the label text. Clicking back closes and disposes the form. IsDataChanged is a flag that callers
 * set and read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common
{
    public class FrmSetBase: Form
    {        
        private IContainer components = null;
        private Panel bannerTop;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReturn;
        private Panel line;
        private LineSpeator lineTop;
        private Label lblCaption;
        public FrmSetBase(): base()
        {            
            // With TopLevel false the form can be added to a parent control's Controls collection.
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            InitializeComponent();
        }

        //是否更改数据
        public bool IsDataChanged { get; set; }

        //标题
        public string Caption
        {
            // Safe to use right after construction, because the constructor runs
            // InitializeComponent, which creates lblCaption.
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        private void btnBack_click(object sender, EventArgs e)
        {
            // After Dispose the form and its controls are released, so the caller must create a
            // new instance to show it again.
            this.Close();
            this.Dispose();
        }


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
            this.bannerTop = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.btnReturn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.line = new System.Windows.Forms.Panel();
            this.lineTop = new Microsoft.WinControls.LineSpeator();
            this.bannerTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
            this.bannerTop.Controls.Add(this.btnReturn);
            this.bannerTop.Controls.Add(this.lineTop);
            this.bannerTop.Controls.Add(this.line);
            this.bannerTop.Controls.Add(this.lblCaption);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(922, 53);
            this.bannerTop.TabIndex = 63;
            // 
            // lblCaption
            // 
            this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblCaption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCaption.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.ForeColor = System.Drawing.Color.Black;
            this.lblCaption.Location = new System.Drawing.Point(96, 0);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(684, 52);
            this.lblCaption.TabIndex = 66;
            this.lblCaption.Text = "标题";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReturn
            // 
            this.btnReturn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReturn.BackColor = System.Drawing.Color.Transparent;
            this.btnReturn.BorderColor = System.Drawing.Color.Transparent;
            this.btnReturn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnReturn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnReturn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnReturn.CornerTip.Height = 20;
            this.btnReturn.CornerTip.MinValue = 99;
            this.btnReturn.CornerTip.OffsetY = 0;
            this.btnReturn.CornerTip.OffseX = 0;
            this.btnReturn.CornerTip.Value = 0;
            this.btnReturn.CornerTip.Width = 25;
            this.btnReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReturn.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnReturn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnReturn.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnReturn.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReturn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturn.FocusBackColor = System.Drawing.Color.Transparent;
            this.btnReturn.FocusBorderColor = System.Drawing.Color.Transparent;
            this.btnReturn.FocusForeColor = System.Drawing.Color.Black;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturn.ForeColor = System.Drawing.Color.Black;
            this.btnReturn.IgnoreFocused = false;
            this.btnReturn.IgnoreMouseOver = true;
            this.btnReturn.IgnoreMouseOverOffset = false;
            this.btnReturn.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrowBack;
            this.btnReturn.ImageGrayLevelWhenDisable = 60;
            this.btnReturn.ImageOffsetX = 6;
            this.btnReturn.ImageOffsetY = 0;
            this.btnReturn.IsAloneLayoutImage = false;
            this.btnReturn.IsCallMouseDownWhenEnter = true;
            this.btnReturn.IsHideVriticalBorder = false;
            this.btnReturn.IsIgnoreBrushBorder = false;
            this.btnReturn.IsIgnoreEnter = false;
            this.btnReturn.IsProcessImageWhenDisable = true;
            this.btnReturn.IsProcessTransparentBackground = true;
            this.btnReturn.IsShowTip = false;
            this.btnReturn.Location = new System.Drawing.Point(0, 0);
            this.btnReturn.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnReturn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnReturn.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnReturn.MouseOverForeColor = System.Drawing.Color.White;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Radius = 0;
            this.btnReturn.Size = new System.Drawing.Size(88, 52);
            this.btnReturn.TabIndex = 65;
            this.btnReturn.Text = "  返回";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReturn.TextOffsetX = 0;
            this.btnReturn.TextOffsetY = 0;
            this.btnReturn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnReturn.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnReturn.Tip.Count = 0;
            this.btnReturn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnReturn.Tip.ForeColor = System.Drawing.Color.White;
            this.btnReturn.Tip.OffsetY = 0;
            this.btnReturn.Tip.OffseX = 0;
            this.btnReturn.Tip.Radius = 8;
            this.btnReturn.UseVisualStyleBackColor = false;
            this.btnReturn.Click += new System.EventHandler(this.btnBack_click);
            // 
            // line
            // 
            this.line.BackColor = System.Drawing.Color.Silver;
            this.line.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.line.Location = new System.Drawing.Point(0, 52);
            this.line.Name = "line";
            this.line.Size = new System.Drawing.Size(922, 1);
            this.line.TabIndex = 64;
            // 
            // lineTop
            // 
            this.lineTop.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.lineTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineTop.LineColorA = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.lineTop.LineColorB = System.Drawing.Color.White;
            this.lineTop.LinePattern = null;
            this.lineTop.Location = new System.Drawing.Point(0, 53);
            this.lineTop.Name = "lineTop";
            this.lineTop.OffsetLength = 0;
            this.lineTop.ShadowColor = System.Drawing.Color.Empty;
            this.lineTop.ShadowType = Microsoft.WinControls.SplitShadowType.Shadow_Line;
            this.lineTop.ShadowWidth = 1;
            this.lineTop.Size = new System.Drawing.Size(922, 2);
            this.lineTop.TabIndex = 13;
            // 
            // FrmSetBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(922, 595);
            this.Controls.Add(this.bannerTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmSetBase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmSetBase";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.bannerTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }


    }
}
