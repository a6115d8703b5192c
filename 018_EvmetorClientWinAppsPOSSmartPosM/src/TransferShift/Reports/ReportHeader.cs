/*
 * Shows a horizontal strip of report choices and tells listeners when the chosen report changes.
 * The host constructs it, then calls InitFace, which binds the item list, hooks the check handler,
 * creates the strip and sets the status of item 0. On each check, the handler reads the selected
 * value, ignores it if unchanged, stores it as the current report code and raises
 * AfterItemChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.Reports
{
    public class ReportHeader : UserControl
    {
        FrmMain mainForm;
        /// <summary>
        /// Starts empty, so the first check of any item with a non-empty value counts as a change.
        /// </summary>
        string m_reportCode = "";

        /// <summary>
        /// 报表项更改后发生，sender 为新的报表编码
        /// </summary>
        public EventHandler AfterItemChanged;

        private IContainer components = null;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_mainForm"></param>
        public ReportHeader(FrmMain _mainForm)
        {
            this.InitializeComponent();
            this.mainForm = _mainForm;
        }

        public string ReportCode
        {
            get { return this.m_reportCode; }
        }

        void chks_afterChecked(object sender, EventArgs e)
        {
            string reportCode = this.tabsReport.GetValue();
            // Re-checking the report that is already selected raises no event.
            if (reportCode == this.m_reportCode)
            {
                return;
            }
            this.m_reportCode = reportCode;
            if (this.AfterItemChanged != null)
            {
                // The new code is passed as sender instead of this control, so handlers must cast
                // sender to string.
                this.AfterItemChanged(reportCode, e);
            }
        }

        public void InitFace()
        {
            this.tabsReport.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.Default;
            // These member names must match the Text and Value properties filled in by
            // GetReportItems.
            this.tabsReport.DisplayMember = "Text";
            this.tabsReport.ValueMember = "Value";
            this.tabsReport.AfterChecked = new EventHandler(this.chks_afterChecked);
            this.tabsReport.DataSource = this.GetReportItems();
            this.tabsReport.Create();
            this.tabsReport.SetStauts(0, true, true);
            this.SetEnabled();
        }

        public void RefreshData()
        {
        }

        public void SetEnabled()
        {
        }

        /// <summary>
        /// Each Value becomes a report code passed to listeners, and list order decides which
        /// report sits at index 0.
        /// </summary>
        private List<SelectItemData> GetReportItems()
        {
            List<SelectItemData> items = new List<SelectItemData>();

            SelectItemData item = new SelectItemData
            {
                Text = "交班汇总",
                Value = "report-transfer"
            };
            items.Add(item);

            item = new SelectItemData
            {
                Text = "菜品销量汇总",
                Value = "report-item"
            };
            items.Add(item);

            item = new SelectItemData
            {
                Text = "菜品类别销量汇总",
                Value = "report-category"
            };
            items.Add(item);
            return items;
        }

        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabsReport = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx();
            this.SuspendLayout();

            // 
            // tabsReport
            // 
            this.tabsReport.Align = System.Windows.Forms.HorizontalAlignment.Left;
            this.tabsReport.ArrangeMode = Microsoft.WinControls.Default.CheckBoxList.ArrangeMode.Horizontal;
            this.tabsReport.BackColor = System.Drawing.Color.Transparent;
            this.tabsReport.DataSource = null;
            this.tabsReport.DisabledMember = null;
            this.tabsReport.DisabledValue = null;
            this.tabsReport.DisplayMember = null;
            this.tabsReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabsReport.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabsReport.GetItemContentHandler = null;
            this.tabsReport.GridParameter = null;
            this.tabsReport.IsAllowEmpty = false;
            this.tabsReport.IsCanMoveParent = false;
            this.tabsReport.IsFullBounds = true;
            this.tabsReport.IsIgnoreChecked = false;
            this.tabsReport.IsOnlySelectOne = true;
            this.tabsReport.IsProcessing = false;
            this.tabsReport.ItemArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabsReport.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.tabsReport.ItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.tabsReport.ItemCheckBoxBackColorMember = null;
            this.tabsReport.ItemCursor = System.Windows.Forms.Cursors.Default;
            this.tabsReport.ItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabsReport.ItemHeight = 44;
            this.tabsReport.ItemMargin = new System.Windows.Forms.Padding(5, 8, 3, 0);
            this.tabsReport.ItemPadding = new System.Windows.Forms.Padding(12, 2, 12, 0);
            this.tabsReport.ItemRadius = 12;
            this.tabsReport.ItemStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.MaxiFill;
            this.tabsReport.ItemWidth = 0;
            this.tabsReport.Location = new System.Drawing.Point(0, 0);
            this.tabsReport.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.tabsReport.MouseOverForeColor = System.Drawing.Color.Black;
            this.tabsReport.Name = "tabsReport";
            this.tabsReport.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tabsReport.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.tabsReport.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.tabsReport.SelectedBottomLineOffsetY = 0;
            this.tabsReport.SelectedBottomLineWidth = 4;
            this.tabsReport.SelectedFont = null;
            this.tabsReport.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabsReport.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.Default;
            this.tabsReport.Size = new System.Drawing.Size(547, 51);
            this.tabsReport.StatusFalseValue = null;
            this.tabsReport.StatusMember = null;
            this.tabsReport.StatusTrueValue = null;
            this.tabsReport.TabIndex = 22;
            this.tabsReport.TextOffsetY = -1;
            this.tabsReport.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.tabsReport.ValueMember = null;
            // 
            // ReportHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabsReport);
            this.Margin = new System.Windows.Forms.Padding(12, 10, 3, 3);
            this.Name = "ReportHeader";
            this.Size = new System.Drawing.Size(547, 51);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Configured in InitializeComponent as a single-select list that does not allow an empty
        /// selection.
        /// </summary>
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx tabsReport;
    }
}
