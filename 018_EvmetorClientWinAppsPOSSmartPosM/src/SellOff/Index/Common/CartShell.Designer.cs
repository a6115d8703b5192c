using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.Common
{
    partial class CartShell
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.bannerWork = new Microsoft.WinControls.Default.PanelEx();
            this.spLine = new Microsoft.WinControls.LineSpeator();
            this.bd = new System.Windows.Forms.Panel();
            this.hd = new System.Windows.Forms.Panel();
            this.bannerWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerFooter
            // 
            this.bannerFooter.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bannerFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerFooter.Location = new System.Drawing.Point(5, 644);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Size = new System.Drawing.Size(401, 65);
            this.bannerFooter.TabIndex = 4;
            // 
            // bannerWork
            // 
            this.bannerWork.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerWork.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerWork.ArrowHeight = 0;
            this.bannerWork.ArrowOffset = 50;
            this.bannerWork.ArrowWidth = 0;
            this.bannerWork.BackColor = System.Drawing.Color.White;
            this.bannerWork.BorderColor = System.Drawing.Color.Silver;
            this.bannerWork.BottomBorderIndent = 0;
            this.bannerWork.Controls.Add(this.spLine);
            this.bannerWork.Controls.Add(this.bd);
            this.bannerWork.Controls.Add(this.hd);
            this.bannerWork.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.BottomLeftRightDash;
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerWork.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerWork.HeaderBottomLineOffsetWidth = 0;
            this.bannerWork.HeaderBottomLineOffsetX = 0;
            this.bannerWork.HeaderBottomLineOffsetY = 0;
            this.bannerWork.HeaderBottomLineVisible = false;
            this.bannerWork.HeaderHeight = 0;
            this.bannerWork.HeaderWidth = 0;
            this.bannerWork.IsHideBottomBorder = false;
            this.bannerWork.IsHideLeftBorder = false;
            this.bannerWork.IsHideRightBorder = false;
            this.bannerWork.IsHideTopBorder = false;
            this.bannerWork.IsIgnoreBorder = false;
            this.bannerWork.LeftBorderIndent = 0;
            this.bannerWork.Location = new System.Drawing.Point(5, 1);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.bannerWork.Radius = 12;
            this.bannerWork.RightBorderIndent = 0;
            this.bannerWork.ShadowColor = System.Drawing.Color.Empty;
            this.bannerWork.ShadowWidth = 0;
            this.bannerWork.Size = new System.Drawing.Size(401, 643);
            this.bannerWork.TabIndex = 5;
            // 
            // spLine
            // 
            this.spLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.spLine.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.spLine.LineColorA = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.spLine.LineColorB = System.Drawing.Color.WhiteSmoke;
            this.spLine.Location = new System.Drawing.Point(1, 112);
            this.spLine.Name = "spLine";
            this.spLine.ShadowColor = System.Drawing.Color.Empty;
            this.spLine.ShadowType = Microsoft.WinControls.SplitShadowType.LineAndSplit;
            this.spLine.ShadowWidth = 0;
            this.spLine.Size = new System.Drawing.Size(397, 2);
            this.spLine.TabIndex = 21;
            // 
            // bd
            // 
            this.bd.BackColor = System.Drawing.Color.White;
            this.bd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bd.Location = new System.Drawing.Point(5, 112);
            this.bd.Name = "bd";
            this.bd.Size = new System.Drawing.Size(391, 529);
            this.bd.TabIndex = 5;
            // 
            // hd
            // 
            this.hd.BackColor = System.Drawing.Color.White;
            this.hd.Dock = System.Windows.Forms.DockStyle.Top;
            this.hd.Location = new System.Drawing.Point(5, 1);
            this.hd.Margin = new System.Windows.Forms.Padding(0);
            this.hd.Name = "hd";
            this.hd.Size = new System.Drawing.Size(391, 111);
            this.hd.TabIndex = 4;
            // 
            // CartShell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerFooter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CartShell";
            this.Padding = new System.Windows.Forms.Padding(5, 1, 5, 5);
            this.Size = new System.Drawing.Size(411, 714);
            this.bannerWork.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Panel bannerFooter;
        private Microsoft.WinControls.Default.PanelEx bannerWork;
        private Panel bd;
        private FrmMain mainForm;
        private Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.ViewChoose.ChooseView view;
        private CartHeader header = null;
        public CartList cartList = null;
        public ActionBottomPanel bottomPanel = null;
        public Panel hd;
        private bool m_isCanChoose = true;
        private bool m_isReturnStatus;
        private Microsoft.WinControls.LineSpeator spLine;
    }
}
