/*
 * Header row for the order list, showing three captions on a rounded panel: the item name docked
 * left, and the quantity and sale price docked right.
 */
using Microsoft.WinControls;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Windows;
using WCT3.PBWebBrowser;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct
{
    public class TitlePanel : System.Windows.Forms.UserControl
    {
        #region variant

        private FrmMain mainForm;        

        #endregion
        #region Designer generated

        #region constructor

        public TitlePanel(FrmMain _mainForm)
            : base()
        {
            InitializeComponent();
            mainForm = _mainForm;
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        { ;
            base.OnLoad(e);
            InitFace();
        }

        #endregion

        #region Actions

         

        #endregion

        #region Public

        //重置表头文字
        public void ResetFace()
        {
            // PadRight(7) on an empty string yields seven spaces; lblQuantity is right-aligned, so
            // they move the visible 数量 left from the label's right edge.
            lblQuantity.Text ="数量" + "".PadRight(7);
            // Replaces the designer text, which carries a trailing space.
            lbSalePrice.Text = "售价";
        }

        #endregion

        #region Private

        //初始化界面
        private void InitFace()
        {
        }

        #endregion

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Microsoft.WinControls.Default.PanelEx bannerTop;
        private System.Windows.Forms.Label lblQuantity;
        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.Label lbSalePrice;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both right-docked labels stack against the padded right edge at 578. lbSalePrice (75
        /// wide) sits at 503, and lblQuantity (169 wide) sits to its left at 334.
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerTop = new Microsoft.WinControls.Default.PanelEx();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.lbSalePrice = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.bannerTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerTop.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerTop.ArrowHeight = 0;
            this.bannerTop.ArrowOffset = 50;
            this.bannerTop.ArrowWidth = 0;
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
            this.bannerTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.bannerTop.BottomBorderIndent = 0;
            this.bannerTop.Controls.Add(this.lblQuantity);
            this.bannerTop.Controls.Add(this.lbSalePrice);
            this.bannerTop.Controls.Add(this.lblItemName);
            this.bannerTop.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.RoundRectangle;
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerTop.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerTop.HeaderBottomLineOffsetWidth = 0;
            this.bannerTop.HeaderBottomLineOffsetX = 0;
            this.bannerTop.HeaderBottomLineOffsetY = 0;
            this.bannerTop.HeaderBottomLineVisible = false;
            this.bannerTop.HeaderHeight = 0;
            this.bannerTop.HeaderWidth = 0;
            this.bannerTop.IsHideBottomBorder = false;
            this.bannerTop.IsHideLeftBorder = false;
            this.bannerTop.IsHideRightBorder = false;
            this.bannerTop.IsHideTopBorder = false;
            this.bannerTop.IsIgnoreBorder = false;
            this.bannerTop.IsIgnoreFillHeaderBackColor = false;
            this.bannerTop.LeftBorderIndent = 0;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Margin = new System.Windows.Forms.Padding(0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.bannerTop.Radius = 8;
            this.bannerTop.RightBorderIndent = 0;
            this.bannerTop.ShadowColor = System.Drawing.Color.Empty;
            this.bannerTop.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerTop.ShadowWidth = 0;
            this.bannerTop.Size = new System.Drawing.Size(586, 39);
            this.bannerTop.TabIndex = 171;
            // 
            // lblQuantity
            // 
            this.lblQuantity.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblQuantity.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQuantity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblQuantity.Location = new System.Drawing.Point(334, 3);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(169, 33);
            this.lblQuantity.TabIndex = 169;
            this.lblQuantity.Text = "数量       ";
            this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSalePrice
            // 
            this.lbSalePrice.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbSalePrice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSalePrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lbSalePrice.Location = new System.Drawing.Point(503, 3);
            this.lbSalePrice.Name = "lbSalePrice";
            this.lbSalePrice.Size = new System.Drawing.Size(75, 33);
            this.lbSalePrice.TabIndex = 167;
            this.lbSalePrice.Text = "售价 ";
            this.lbSalePrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblItemName
            // 
            this.lblItemName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblItemName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblItemName.Location = new System.Drawing.Point(8, 3);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblItemName.Size = new System.Drawing.Size(91, 33);
            this.lblItemName.TabIndex = 165;
            this.lblItemName.Text = "菜品名称";
            this.lblItemName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TitlePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerTop);
            this.Name = "TitlePanel";
            this.Size = new System.Drawing.Size(586, 41);
            this.bannerTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
