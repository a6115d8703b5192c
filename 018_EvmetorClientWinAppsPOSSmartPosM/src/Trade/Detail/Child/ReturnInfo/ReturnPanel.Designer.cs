using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.Child.ReturnInfo
{
    partial class ReturnPanel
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters listViewItemContent3 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig treeConfig3 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign3 = new Microsoft.WinControls.Common.MarkSign();
            this.spLine = new Microsoft.WinControls.LineSpeator();
            this.bannerWork = new Microsoft.WinControls.Default.PanelEx();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerBottom = new Microsoft.WinControls.Default.PanelEx();
            this.bannerTop = new Microsoft.WinControls.Default.PanelEx();
            this.label1 = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.lbSalePrice = new System.Windows.Forms.Label();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.lblSaleAmount = new System.Windows.Forms.Label();
            this.bannerWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // spLine
            // 
            this.spLine.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.spLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.spLine.LineColorA = System.Drawing.Color.Silver;
            this.spLine.LineColorB = System.Drawing.Color.White;
            this.spLine.LinePattern = null;
            this.spLine.Location = new System.Drawing.Point(0, 408);
            this.spLine.Name = "spLine";
            this.spLine.Padding = new System.Windows.Forms.Padding(15, 0, 10, 0);
            this.spLine.ShadowColor = System.Drawing.Color.Empty;
            this.spLine.ShadowType = Microsoft.WinControls.SplitShadowType.RightBottom;
            this.spLine.ShadowWidth = 0;
            this.spLine.Size = new System.Drawing.Size(522, 2);
            this.spLine.TabIndex = 175;
            // 
            // bannerWork
            // 
            this.bannerWork.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.bannerWork.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerWork.ArrowHeight = 0;
            this.bannerWork.ArrowOffset = 50;
            this.bannerWork.ArrowWidth = 0;
            this.bannerWork.BackColor = System.Drawing.Color.White;
            this.bannerWork.BorderColor = System.Drawing.Color.White;
            this.bannerWork.BottomBorderIndent = 0;
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.BottomLine;
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerWork.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerWork.HeaderHeight = 0;
            this.bannerWork.HeaderWidth = 0;
            this.bannerWork.IsIgnoreBorder = false;
            this.bannerWork.LeftBorderIndent = 0;
            this.bannerWork.Location = new System.Drawing.Point(0, 40);
            this.bannerWork.Margin = new System.Windows.Forms.Padding(0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.bannerWork.Radius = 8;
            this.bannerWork.RightBorderIndent = 0;
            this.bannerWork.ShadowColor = System.Drawing.Color.Empty;
            this.bannerWork.ShadowWidth = 0;
            this.bannerWork.Size = new System.Drawing.Size(522, 370);
            this.bannerWork.TabIndex = 172;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dg.CellBorderColor = System.Drawing.Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 25;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.White;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.Center;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.GridColor = System.Drawing.Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            listViewItemContent3.Height = 143;
            listViewItemContent3.Radius = 0;
            listViewItemContent3.Space = 0;
            listViewItemContent3.Width = 125;
            this.dg.ListViewItemParameters = listViewItemContent3;
            this.dg.Location = new System.Drawing.Point(8, 3);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(506, 364);
            this.dg.SuppressKeyPress = false;
            this.dg.TabIndex = 3;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            treeConfig3.ChildListName = null;
            treeConfig3.CollapsedValue = null;
            treeConfig3.EcIconPropertyName = null;
            treeConfig3.ExpandedValue = null;
            treeConfig3.Indent = 12;
            markSign3.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign3.OffstX = 14;
            markSign3.OffstY = 3;
            markSign3.Size = new System.Drawing.Size(9, 9);
            markSign3.Type = Microsoft.WinControls.Common.MarkSignType.Arrow;
            treeConfig3.MarkSign = markSign3;
            treeConfig3.ParentPropertyName = null;
            treeConfig3.RowSpanPropertyName = null;
            treeConfig3.StatusPropertyName = null;
            this.dg.TreeConfig = treeConfig3;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.List;
            this.dg.VirtualMode = true;
            this.dg.RowHeightChanged += new System.Windows.Forms.DataGridViewRowEventHandler(this.dg_rowHeightChanged);
            // 
            // bannerBottom
            // 
            this.bannerBottom.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.bannerBottom.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerBottom.ArrowHeight = 0;
            this.bannerBottom.ArrowOffset = 50;
            this.bannerBottom.ArrowWidth = 0;
            this.bannerBottom.BackColor = System.Drawing.Color.White;
            this.bannerBottom.BorderColor = System.Drawing.Color.White;
            this.bannerBottom.BottomBorderIndent = 0;
            this.bannerBottom.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.BottomLine;
            this.bannerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerBottom.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerBottom.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerBottom.HeaderHeight = 0;
            this.bannerBottom.HeaderWidth = 0;
            this.bannerBottom.IsIgnoreBorder = false;
            this.bannerBottom.LeftBorderIndent = 0;
            this.bannerBottom.Location = new System.Drawing.Point(0, 410);
            this.bannerBottom.Margin = new System.Windows.Forms.Padding(0);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.bannerBottom.Radius = 8;
            this.bannerBottom.RightBorderIndent = 0;
            this.bannerBottom.ShadowColor = System.Drawing.Color.Empty;
            this.bannerBottom.ShadowWidth = 0;
            this.bannerBottom.Size = new System.Drawing.Size(522, 30);
            this.bannerBottom.TabIndex = 171;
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
            this.bannerTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bannerTop.BorderColor = System.Drawing.Color.Gainsboro;
            this.bannerTop.BottomBorderIndent = 0;
            this.bannerTop.Controls.Add(this.label1);
            this.bannerTop.Controls.Add(this.lblItemName);
            this.bannerTop.Controls.Add(this.lbSalePrice);
            this.bannerTop.Controls.Add(this.lblQuantity);
            this.bannerTop.Controls.Add(this.lblSaleAmount);
            this.bannerTop.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.BottomLine;
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerTop.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerTop.HeaderHeight = 0;
            this.bannerTop.HeaderWidth = 0;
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
            this.bannerTop.Size = new System.Drawing.Size(522, 40);
            this.bannerTop.TabIndex = 170;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label1.Location = new System.Drawing.Point(169, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 34);
            this.label1.TabIndex = 169;
            this.label1.Text = "时间";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblItemName
            // 
            this.lblItemName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblItemName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblItemName.Location = new System.Drawing.Point(8, 3);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(74, 34);
            this.lblItemName.TabIndex = 165;
            this.lblItemName.Text = "退掉菜品";
            this.lblItemName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSalePrice
            // 
            this.lbSalePrice.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbSalePrice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSalePrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lbSalePrice.Location = new System.Drawing.Point(316, 3);
            this.lbSalePrice.Name = "lbSalePrice";
            this.lbSalePrice.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lbSalePrice.Size = new System.Drawing.Size(63, 34);
            this.lbSalePrice.TabIndex = 167;
            this.lbSalePrice.Text = "操作人";
            this.lbSalePrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQuantity
            // 
            this.lblQuantity.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblQuantity.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQuantity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblQuantity.Location = new System.Drawing.Point(379, 3);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(50, 34);
            this.lblQuantity.TabIndex = 168;
            this.lblQuantity.Text = "数量";
            this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSaleAmount
            // 
            this.lblSaleAmount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSaleAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaleAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSaleAmount.Location = new System.Drawing.Point(429, 3);
            this.lblSaleAmount.Name = "lblSaleAmount";
            this.lblSaleAmount.Size = new System.Drawing.Size(85, 34);
            this.lblSaleAmount.TabIndex = 166;
            this.lblSaleAmount.Text = "金额";
            this.lblSaleAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ReturnPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spLine);
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerBottom);
            this.Controls.Add(this.bannerTop);
            this.Name = "ReturnPanel";
            this.Size = new System.Drawing.Size(522, 440);
            this.bannerWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Microsoft.WinControls.LineSpeator spLine;
        private PanelEx bannerWork;
        public DataGridViewEx dg;
        private PanelEx bannerBottom;
        private PanelEx bannerTop;
        private Label label1;
        private Label lblItemName;
        private Label lbSalePrice;
        private Label lblQuantity;
        private Label lblSaleAmount;
    }
}
