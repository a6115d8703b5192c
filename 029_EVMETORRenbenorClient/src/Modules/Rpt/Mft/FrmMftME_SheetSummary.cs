/*
 * Shows a paged summary of sheets in a grid, filtered by a date range, a branch and a sheet
 * status. The constructor builds the condition controls, adds the branch picker's column captions,
 * and seeds the query model with paging and a default date window read from a system parameter.
 * Each condition control's BindingName matches a query-model property name such as BeginDate,
 * EndDate or SheetStatus. InitGridViewColumns describes each result column and hands the list to
 * the inherited grid setup.
 */
using ColumnType = EVMETOR.ExControls.ColumnControl;
namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    using EVMETOR.Renbenor.Client.FormBase;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
    using EVMETOR.Renbenor.Common.Global;
    using EVMETOR.Renbenor.Common.Report;
    using EVMETOR.Renbenor.Common.UI;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.Renbenor.Model;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using EVMETOR.Renbenor.ExControls.ComplexCombox;
    using EVMETOR.Renbenor.BLL;

    /// <summary>
    /// The attribute names MftRptQueryModel, and the constructor assigns an instance of that same
    /// type to _queryModel.
    /// </summary>
    [ModelBind(typeof(MftRptQueryModel))]
    public class FrmMftME_SheetSummary : FrmRptQuery
    {
        private IContainer components;
        /// <summary>
        /// Branch picker bound to "BranchNo", using branch_no as both shown text and value; its
        /// Mapping dictionary is loaded from form resources.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxBranch;
        private EVMETOR.Win.Controls.DateEdit dateEdit2;
        private EVMETOR.Win.Controls.DateEdit dateEdit1;
        private EVMETOR.Win.Controls.ComboxEdit comboxEdit1;

        /// <summary>
        /// Disposes the container only on an explicit dispose and only if it was created, then
        /// always lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the inherited panels and the form so the many property writes
        /// below cause one layout pass at the final ResumeLayout calls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMftME_SheetSummary));
            this.cbxBranch = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.dateEdit2 = new EVMETOR.Win.Controls.DateEdit();
            this.dateEdit1 = new EVMETOR.Win.Controls.DateEdit();
            this.comboxEdit1 = new EVMETOR.Win.Controls.ComboxEdit();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            base.SuspendLayout();
            this.pnlCondition.Controls.Add(this.comboxEdit1);
            this.pnlCondition.Controls.Add(this.cbxBranch);
            this.pnlCondition.Controls.Add(this.dateEdit2);
            this.pnlCondition.Controls.Add(this.dateEdit1);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dateEdit1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dateEdit2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbxBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.comboxEdit1, 0);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 0x1a);
            this.btnExtQuery.Location = new System.Drawing.Point(0x2e8, 0x34);
            this.cbxBranch.BackColor = System.Drawing.Color.Transparent;
            this.cbxBranch.BindingName = "BranchNo";
            this.cbxBranch.CanOpenPopupPanel = true;
            this.cbxBranch.CanResizePopupPanel = true;
            this.cbxBranch.Caption = "Caption：";
            this.cbxBranch.ChangeRegion = false;
            this.cbxBranch.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.BranchFilter";
            this.cbxBranch.DataSource = null;
            this.cbxBranch.DisplayMember = "branch_no";
            this.cbxBranch.IsCenterPopupPanel = false;
            this.cbxBranch.Location = new System.Drawing.Point(0x12d, 0x22);
            this.cbxBranch.Mapping = (Dictionary<string, string>)resources.GetObject("cbxBranch.Mapping");
            this.cbxBranch.Name = "cbxBranch";
            this.cbxBranch.Opacity = 1.0;
            this.cbxBranch.OpenFocused = false;
            this.cbxBranch.ReadOnly = false;
            this.cbxBranch.Size = new System.Drawing.Size(200, 0x15);
            this.cbxBranch.TabIndex = 0x6c;
            this.cbxBranch.Target = null;
            this.cbxBranch.TextColor = SystemColors.Window;
            this.cbxBranch.Value = null;
            this.cbxBranch.ValueMember = "branch_no";
            this.dateEdit2.BackColor = System.Drawing.Color.Transparent;
            this.dateEdit2.BindingName = "EndDate";
            this.dateEdit2.Caption = "绑定到#EndDate#";
            this.dateEdit2.DateTimeFormat = null;
            this.dateEdit2.Location = new System.Drawing.Point(0x2d, 0x41);
            this.dateEdit2.Name = "dateEdit2";
            this.dateEdit2.Size = new System.Drawing.Size(200, 0x19);
            this.dateEdit2.TabIndex = 0x6a;
            this.dateEdit2.Value = new DateTime(0x7df, 1, 6, 15, 0x22, 0x34, 0);
            this.dateEdit1.BackColor = System.Drawing.Color.Transparent;
            this.dateEdit1.BindingName = "BeginDate";
            this.dateEdit1.Caption = "绑定到#BeginDate#";
            this.dateEdit1.DateTimeFormat = null;
            this.dateEdit1.Location = new System.Drawing.Point(0x2d, 0x22);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Size = new System.Drawing.Size(200, 0x19);
            this.dateEdit1.TabIndex = 0x6b;
            this.dateEdit1.Value = new DateTime(0x7df, 1, 6, 15, 0x22, 0x34, 0);
            this.comboxEdit1.BackColor = System.Drawing.Color.Transparent;
            this.comboxEdit1.BindingName = "SheetStatus";
            this.comboxEdit1.Caption = "绑定到#SheetStatus#";
            this.comboxEdit1.Location = new System.Drawing.Point(0x12d, 0x40);
            this.comboxEdit1.Name = "comboxEdit1";
            this.comboxEdit1.Size = new System.Drawing.Size(200, 0x19);
            this.comboxEdit1.TabIndex = 0x6d;
            this.comboxEdit1.Value = null;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x3f5, 0x219);
            base.Name = "FrmMftME_SheetSummary";
            this.Text = "FrmMftME_SheetSummary";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent must run first, because cbxBranch and its Mapping dictionary only
        /// exist after it; adding entries earlier would fail on a null field.
        /// </summary>
        public FrmMftME_SheetSummary()
        {
            this.InitializeComponent();
            // Each Mapping entry pairs a popup column caption (code, name, address) with the data
            // column it shows.
            this.cbxBranch.Mapping.Add("编码", "branch_no");
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");
            // Looks up the "Report_Query_day" parameter in group "000" with "30" as fallback; for
            // example, 30 yields a BeginDate 30 days before now.
            int num = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // Starts on page 1 with 20 rows per page and an end date of now, so the first search
            // covers the last num days.
            this._queryModel = new MftRptQueryModel
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Now.AddDays((double)-num),
                EndDate = DateTime.Now,
                SheetStatus = "%"
            };
        }


        /// <summary>
        /// Returns a new entity with no properties set.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return new SheetQueryParamsEntity();
        }

        protected override void InitGridViewColumns()
        {
            // Lookup table pairing approve_flag codes with display text: "0" is unapproved and "1"
            // approved.
            DataTable dtData = new DataTable();
            dtData.Columns.AddRange(new DataColumn[] { new DataColumn("approve_flag"), new DataColumn("Text") });
            DataRow row = dtData.NewRow();
            DataRow row2 = dtData.NewRow();
            row.ItemArray = new object[] { "0", "未审核" };
            row2.ItemArray = new object[] { "1", "已审核" };
            dtData.Rows.Add(row);
            dtData.Rows.Add(row2);
            // Turns on row numbering in the result grid.
            this.dgvSearch.RowNoVisible = true;
            List<DataColumnParm> list = new List<DataColumnParm>();
            list.Add(new DataColumnParm
            {
                ColumnName = "branch_no",
                HeadText = "分店编码",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter
            });
            list.Add(new DataColumnParm
            {
                ColumnName = "branch_name",
                HeadText = "分店名称",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter
            });
            // Combo-box column: the stored approve_flag code is looked up in dtData and the "Text"
            // column is shown, so users see a label instead of 0 or 1.
            list.Add(new DataColumnParm
            {
                ColumnName = "approve_flag",
                HeadText = "审批标志",
                ColumnType = ColumnType.ComboBox,
                DisplayName = "Text",
                DtData = dtData,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter
            });
            list.Add(new DataColumnParm
            {
                ColumnName = "sheet_no",
                HeadText = "单号",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter
            });
            list.Add(new DataColumnParm
            {
                ColumnName = "dept_name",
                HeadText = "领料部门",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter
            });
            // Creation date is formatted with the shared date format; the review date below uses
            // the same one.
            list.Add(new DataColumnParm
            {
                ColumnName = "oper_date",
                HeadText = "制单日期",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter,
                GlobalFormat = GlobalFormatType.DateFormat,
                GlobalFormatString = GVar.DateFormat
            });
            list.Add(new DataColumnParm
            {
                ColumnName = "work_date",
                HeadText = "审核日期",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter,
                GlobalFormat = GlobalFormatType.DateFormat,
                GlobalFormatString = GVar.DateFormat
            });
            // IsSum marks quantity, and amount below, for totalling; both use shared number or
            // amount formats.
            list.Add(new DataColumnParm
            {
                ColumnName = "sheet_qty",
                HeadText = "数量",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter,
                GlobalFormat = GlobalFormatType.NumberFormat,
                GlobalFormatString = GVar.NumberFormat,
                IsSum = true
            });
            // Amount carries a purchase price grant type alongside its amount format.
            list.Add(new DataColumnParm
            {
                ColumnName = "sheet_amt",
                HeadText = "金额",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                PriceGrant = PriceGrantType.Purchase,
                Direction = AlignmentMethod.LeftCenter,
                GlobalFormat = GlobalFormatType.AmountFormat,
                GlobalFormatString = GVar.AmountFormat,
                IsSum = true
            });
            list.Add(new DataColumnParm
            {
                ColumnName = "order_name",
                HeadText = "业务员",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter
            });
            list.Add(new DataColumnParm
            {
                ColumnName = "oper_id",
                HeadText = "操作员编码",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter
            });
            list.Add(new DataColumnParm
            {
                ColumnName = "oper_name",
                HeadText = "操作员名称",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter
            });
            list.Add(new DataColumnParm
            {
                ColumnName = "confirm_man",
                HeadText = "审核人编码",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter
            });
            list.Add(new DataColumnParm
            {
                ColumnName = "confirm_name",
                HeadText = "审核人姓名",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter
            });
            list.Add(new DataColumnParm
            {
                ColumnName = "memo",
                HeadText = "备注",
                ColumnType = ColumnType.NotSet,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftCenter
            });
            // ListColumn must be filled before SetDataGridViewColumns, which receives the grid,
            // this form's Name and the value 1.
            this.dgvSearch.ListColumn = list;
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
    }
}
