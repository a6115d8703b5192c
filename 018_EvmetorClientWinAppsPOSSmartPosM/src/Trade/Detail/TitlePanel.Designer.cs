using System.Windows.Forms;
using Microsoft.WinControls.Default;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail
{
    partial class TitlePanel
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PanelEx bannerTop;
        private Label lblQuantity;
        private Label lblOriginalPrice;
        private Label lbSalePrice;
        private Label lblSaleAmount;
        private Label lblItemName;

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
            this.bannerTop = new Microsoft.WinControls.Default.PanelEx();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.lblOriginalPrice = new System.Windows.Forms.Label();
            this.lbSalePrice = new System.Windows.Forms.Label();
            this.lblSaleAmount = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.bannerTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bannerTop.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerTop.ArrowHeight = 0;
            this.bannerTop.ArrowOffset = 50;
            this.bannerTop.ArrowWidth = 0;
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.bannerTop.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.bannerTop.BottomBorderIndent = 0;
            this.bannerTop.Controls.Add(this.lblQuantity);
            this.bannerTop.Controls.Add(this.lblOriginalPrice);
            this.bannerTop.Controls.Add(this.lbSalePrice);
            this.bannerTop.Controls.Add(this.lblSaleAmount);
            this.bannerTop.Controls.Add(this.lblItemName);
            this.bannerTop.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.BottomLine;
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerTop.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerTop.HeaderBottomLineOffsetY = 0;
            this.bannerTop.HeaderHeight = 0;
            this.bannerTop.HeaderWidth = 0;
            this.bannerTop.IsHideBottomBorder = false;
            this.bannerTop.IsHideLeftBorder = false;
            this.bannerTop.IsHideRightBorder = false;
            this.bannerTop.IsHideTopBorder = false;
            this.bannerTop.IsIgnoreBorder = false;
            this.bannerTop.LeftBorderIndent = 0;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Margin = new System.Windows.Forms.Padding(0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.bannerTop.Radius = 8;
            this.bannerTop.RightBorderIndent = 0;
            this.bannerTop.ShadowColor = System.Drawing.Color.Empty;
            this.bannerTop.ShadowWidth = 0;
            this.bannerTop.Size = new System.Drawing.Size(586, 40);
            this.bannerTop.TabIndex = 171;
            // 
            // lblQuantity
            // 
            this.lblQuantity.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblQuantity.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQuantity.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblQuantity.Location = new System.Drawing.Point(174, 3);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(169, 34);
            this.lblQuantity.TabIndex = 169;
            this.lblQuantity.Text = "数量       ";
            this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOriginalPrice
            // 
            this.lblOriginalPrice.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblOriginalPrice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOriginalPrice.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblOriginalPrice.Location = new System.Drawing.Point(343, 3);
            this.lblOriginalPrice.Name = "lblOriginalPrice";
            this.lblOriginalPrice.Size = new System.Drawing.Size(75, 34);
            this.lblOriginalPrice.TabIndex = 168;
            this.lblOriginalPrice.Text = "原价";
            this.lblOriginalPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOriginalPrice.Visible = false;
            // 
            // lbSalePrice
            // 
            this.lbSalePrice.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbSalePrice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSalePrice.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lbSalePrice.Location = new System.Drawing.Point(418, 3);
            this.lbSalePrice.Name = "lbSalePrice";
            this.lbSalePrice.Size = new System.Drawing.Size(75, 34);
            this.lbSalePrice.TabIndex = 167;
            this.lbSalePrice.Text = "售价 ";
            this.lbSalePrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSaleAmount
            // 
            this.lblSaleAmount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSaleAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaleAmount.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblSaleAmount.Location = new System.Drawing.Point(493, 3);
            this.lblSaleAmount.Name = "lblSaleAmount";
            this.lblSaleAmount.Size = new System.Drawing.Size(85, 34);
            this.lblSaleAmount.TabIndex = 166;
            this.lblSaleAmount.Text = "金额";
            this.lblSaleAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblItemName
            // 
            this.lblItemName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblItemName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemName.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblItemName.Location = new System.Drawing.Point(8, 3);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblItemName.Size = new System.Drawing.Size(91, 34);
            this.lblItemName.TabIndex = 165;
            this.lblItemName.Text = "结算菜品";
            this.lblItemName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TitlePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerTop);
            this.Name = "TitlePanel";
            this.Size = new System.Drawing.Size(586, 40);
            this.bannerTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
