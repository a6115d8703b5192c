/*
 * A report query form lists processing sheets together with their BOM component lines.
 * InitializeComponent places six condition controls on the condition panel, each with a
 * BindingName that matches a MftRptQueryModel property: BeginDate, EndDate, ItemNo, ClassNo,
 * BranchNo and SheetStatus. The constructor must run InitializeComponent first, then seed the
 * query model with paging and date defaults and add label-to-field mappings to the three lookup
 * combos. InitGridViewColumns builds the grid column list, including a lookup table for the
 * approval flag, and sets sheet-number grouping and merging before passing the list to
 * SetDataGridViewColumns.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Filter;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Win.Controls;
using EVMETOR.Renbenor.Client.Modules.Rpt;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    /// <summary>
    /// 加工单一览表
    /// </summary>
    [ModelBind(typeof(MftRptQueryModel))]
    public class FrmMftMC_SheetDetails : FrmRptQuery
    {

        /// <summary>
        /// Stays null unless a designer component is added to it; Dispose checks for null before
        /// disposing it.
        /// </summary>
        private IContainer components = null;
 /// <summary>
 /// Condition control bound to SheetStatus; the constructor sets the model's starting status to
 /// "%".
 /// </summary>
 private ComboxEdit comboxEdit1;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxClass;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxBranch;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxItemNo;
        private DateEdit dateEdit2;
        private DateEdit dateEdit1;

        /// <summary>
        /// Disposes the container only on an explicit dispose with a non-null container, and always
        /// calls the base so the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Calls to SetChildIndex with index 0 each move a control to the front of the z-order, so
        /// comboxEdit1, which is set last, ends up frontmost. Each Mapping dictionary is loaded
        /// from the form's resources here, before the constructor adds its entries.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMftMC_SheetDetails));
            this.comboxEdit1 = new EVMETOR.Win.Controls.ComboxEdit();
            this.cbxClass = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.cbxBranch = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.cbxItemNo = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.dateEdit2 = new EVMETOR.Win.Controls.DateEdit();
            this.dateEdit1 = new EVMETOR.Win.Controls.DateEdit();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.comboxEdit1);
            this.pnlCondition.Controls.Add(this.cbxClass);
            this.pnlCondition.Controls.Add(this.cbxBranch);
            this.pnlCondition.Controls.Add(this.cbxItemNo);
            this.pnlCondition.Controls.Add(this.dateEdit2);
            this.pnlCondition.Controls.Add(this.dateEdit1);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dateEdit1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dateEdit2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbxItemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbxBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbxClass, 0);
            this.pnlCondition.Controls.SetChildIndex(this.comboxEdit1, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(734, 52);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(816, 52);
            // 
            // comboxEdit1
            // 
            this.comboxEdit1.BackColor = System.Drawing.Color.Transparent;
            this.comboxEdit1.BindingName = "SheetStatus";
            this.comboxEdit1.Caption = "绑定到#SheetStatus#";
            this.comboxEdit1.Location = new System.Drawing.Point(509, 71);
            this.comboxEdit1.Name = "comboxEdit1";
            this.comboxEdit1.Size = new System.Drawing.Size(200, 25);
            this.comboxEdit1.TabIndex = 116;
            this.comboxEdit1.Value = null;
            // 
            // cbxClass
            // 
            this.cbxClass.BackColor = System.Drawing.Color.Transparent;
            this.cbxClass.BindingName = "ClassNo";
            this.cbxClass.CanOpenPopupPanel = true;
            this.cbxClass.CanResizePopupPanel = true;
            this.cbxClass.Caption = "Caption：";
            this.cbxClass.ChangeRegion = false;
            this.cbxClass.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.ItemClassFilter";
            this.cbxClass.DataSource = null;
            this.cbxClass.DisplayMember = "item_clsname";
            this.cbxClass.IsCenterPopupPanel = false;
            this.cbxClass.Location = new System.Drawing.Point(282, 71);
            this.cbxClass.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxClass.Mapping")));
            this.cbxClass.Name = "cbxClass";
            this.cbxClass.Opacity = 1D;
            this.cbxClass.OpenFocused = false;
            this.cbxClass.ReadOnly = false;
            this.cbxClass.Size = new System.Drawing.Size(200, 21);
            this.cbxClass.TabIndex = 114;
            this.cbxClass.Target = null;
            this.cbxClass.TextColor = System.Drawing.SystemColors.Window;
            this.cbxClass.Value = null;
            this.cbxClass.ValueMember = "item_clsno";
            // 
            // cbxBranch
            // 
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
            this.cbxBranch.Location = new System.Drawing.Point(509, 36);
            this.cbxBranch.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxBranch.Mapping")));
            this.cbxBranch.Name = "cbxBranch";
            this.cbxBranch.Opacity = 1D;
            this.cbxBranch.OpenFocused = false;
            this.cbxBranch.ReadOnly = false;
            this.cbxBranch.Size = new System.Drawing.Size(200, 21);
            this.cbxBranch.TabIndex = 115;
            this.cbxBranch.Target = null;
            this.cbxBranch.TextColor = System.Drawing.SystemColors.Window;
            this.cbxBranch.Value = null;
            this.cbxBranch.ValueMember = "branch_no";
            // 
            // cbxItemNo
            // 
            this.cbxItemNo.BackColor = System.Drawing.Color.Transparent;
            this.cbxItemNo.BindingName = "ItemNo";
            this.cbxItemNo.CanOpenPopupPanel = true;
            this.cbxItemNo.CanResizePopupPanel = true;
            this.cbxItemNo.Caption = "加工货号：";
            this.cbxItemNo.ChangeRegion = false;
            this.cbxItemNo.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.ItemFilter";
            this.cbxItemNo.DataSource = null;
            this.cbxItemNo.DisplayMember = "item_no";
            this.cbxItemNo.IsCenterPopupPanel = false;
            this.cbxItemNo.Location = new System.Drawing.Point(282, 36);
            this.cbxItemNo.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxItemNo.Mapping")));
            this.cbxItemNo.Name = "cbxItemNo";
            this.cbxItemNo.Opacity = 1D;
            this.cbxItemNo.OpenFocused = false;
            this.cbxItemNo.ReadOnly = false;
            this.cbxItemNo.Size = new System.Drawing.Size(200, 21);
            this.cbxItemNo.TabIndex = 113;
            this.cbxItemNo.Target = null;
            this.cbxItemNo.TextColor = System.Drawing.SystemColors.Window;
            this.cbxItemNo.Value = null;
            this.cbxItemNo.ValueMember = "item_no";
            // 
            // dateEdit2
            // 
            this.dateEdit2.BackColor = System.Drawing.Color.Transparent;
            this.dateEdit2.BindingName = "EndDate";
            this.dateEdit2.Caption = "绑定到#EndDate#";
            this.dateEdit2.DateTimeFormat = null;
            this.dateEdit2.Location = new System.Drawing.Point(62, 67);
            this.dateEdit2.Name = "dateEdit2";
            this.dateEdit2.Size = new System.Drawing.Size(200, 25);
            this.dateEdit2.TabIndex = 111;
            this.dateEdit2.Value = new System.DateTime(2015, 1, 6, 15, 34, 52, 0);
            // 
            // dateEdit1
            // 
            this.dateEdit1.BackColor = System.Drawing.Color.Transparent;
            this.dateEdit1.BindingName = "BeginDate";
            this.dateEdit1.Caption = "绑定到#BeginDate#";
            this.dateEdit1.DateTimeFormat = null;
            this.dateEdit1.Location = new System.Drawing.Point(62, 36);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Size = new System.Drawing.Size(200, 25);
            this.dateEdit1.TabIndex = 112;
            this.dateEdit1.Value = new System.DateTime(2015, 1, 6, 15, 34, 52, 0);
            // 
            // FrmMftMC_SheetDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMftMC_SheetDetails";
            this.Text = "FrmMftMC_SheetDetails";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Calling InitializeComponent first is required because the combos do not exist until
        /// then, and the Mapping.Add calls below would fail on them.
        /// </summary>
        public FrmMftMC_SheetDetails()
        {
            InitializeComponent();
            // The day count comes from system parameter Report_Query_day, with "30" passed as the
            // third argument. With a count of 30, BeginDate is midnight 30 days before today.
            // EndDate formats today as 23:59:59 and parses it back, so rows from the whole current
            // day fall inside the range.
            _queryModel = new MftRptQueryModel()
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Today.AddDays(-SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59")),
                SheetStatus = "%",
            };

            // Each entry pairs a label with a data field of the branch list. Dictionary.Add throws
            // ArgumentException if the resource-loaded mapping already holds the same key, so the
            // resource entries and these keys must not overlap.
            cbxBranch.Mapping.Add("编码", "branch_no");
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");

            // Item lookup mappings: item number, sub-number and name.
            cbxItemNo.Mapping.Add("货号", "item_no");
            cbxItemNo.Mapping.Add("自编码", "item_subno");
            cbxItemNo.Mapping.Add("名称", "item_name");

            // Class lookup mappings: class code and class name.
            cbxClass.Mapping.Add("编码", "item_clsno");
            cbxClass.Mapping.Add("名称", "item_clsname");
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity queryWherEntity = new SheetQueryParamsEntity();

            return queryWherEntity;
        }

        protected override void InitGridViewColumns()
        {
            // Lookup table for the approve_flag dropdown column: column approve_flag holds the
            // stored value and Text holds what is shown.
            DataTable dt = new DataTable();
            dt.Columns.AddRange(new DataColumn[] 
                                {
                                    new DataColumn("approve_flag"),
                                    new DataColumn("Text")
                                });

            DataRow dr;
            dr = dt.NewRow();
            DataRow approvedRow = dt.NewRow();
            DataRow emptyRow = dt.NewRow();

            dr.ItemArray = new object[] { "0", "未审核" };
            approvedRow.ItemArray = new object[] { "1", "已审核" };
            // The DBNull row with empty text gives rows whose approve_flag is null a blank display
            // instead of no match.
            emptyRow.ItemArray = new object[] { DBNull.Value, "" };
            dt.Rows.Add(dr);
            dt.Rows.Add(approvedRow);
            dt.Rows.Add(emptyRow);

            dgvSearch.RowNoVisible = true;
            List<DataColumnParm> list = new List<DataColumnParm>();
            // Each result row is one BOM component of a sheet, so the sheet-level fields (branch,
            // flag, sheet number, processed item, class, quantity) repeat on every component row
            // of the same sheet.
            list.Add(new DataColumnParm() { ColumnName = "branch_no", HeadText = "仓库编码", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });
            list.Add(new DataColumnParm() { ColumnName = "branch_name", HeadText = "仓库名称", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });
            list.Add(new DataColumnParm() { ColumnName = "approve_flag", HeadText = "审批标志", ColumnType = ColumnType.下拉菜单, DisplayName = "Text", DtData = dt, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });
            list.Add(new DataColumnParm() { ColumnName = "sheet_no", HeadText = "单号", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });
            list.Add(new DataColumnParm() { ColumnName = "comb_item_no", HeadText = "加工商品编码", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });
            list.Add(new DataColumnParm() { ColumnName = "comb_item_name", HeadText = "加工商品名称", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });
            list.Add(new DataColumnParm() { ColumnName = "item_clsno", HeadText = "加工商品类别编码", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });
            list.Add(new DataColumnParm() { ColumnName = "item_clsname", HeadText = "加工商品类别名称", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });
            // IsSum marks this column for totalling, as it also does for the component quantity,
            // price and amount columns.
            list.Add(new DataColumnParm() { ColumnName = "com_item_qty", HeadText = "加工数量", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左, GlobalFormat = GlobalFormatType.数, GlobalFormatString = Global.GVar.NumberFormat, IsSum = true });
            list.Add(new DataColumnParm() { ColumnName = "item_no", HeadText = "BOM成份编码", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });
            list.Add(new DataColumnParm() { ColumnName = "item_name", HeadText = "BOM成份品名", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });
            list.Add(new DataColumnParm() { ColumnName = "real_qty", HeadText = "BOM成份数量", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左, GlobalFormat = GlobalFormatType.数, GlobalFormatString = Global.GVar.NumberFormat, IsSum = true });
            // The price and amount columns carry PriceGrant 进价, which links their display to the
            // purchase-price permission type.
            list.Add(new DataColumnParm() { ColumnName = "valid_price", HeadText = "BOM成份单价", ColumnType = ColumnType.文本, PriceGrant = PriceGrantType.进价, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左, GlobalFormat = GlobalFormatType.金, GlobalFormatString = Global.GVar.AmountFormat, IsSum = true });
            list.Add(new DataColumnParm() { ColumnName = "sub_amt", HeadText = "BOM成份金额", ColumnType = ColumnType.文本, PriceGrant = PriceGrantType.进价, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左, GlobalFormat = GlobalFormatType.金, GlobalFormatString = Global.GVar.AmountFormat, IsSum = true });
            list.Add(new DataColumnParm() { ColumnName = "tax", HeadText = "BOM成份税率", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左, GlobalFormat = GlobalFormatType.率, GlobalFormatString = Global.GVar.RateFormat });
            list.Add(new DataColumnParm() { ColumnName = "oper_date", HeadText = "制单日期", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左, GlobalFormat = GlobalFormatType.日期, GlobalFormatString = Global.GVar.DateFormat });
            list.Add(new DataColumnParm() { ColumnName = "confirm_man", HeadText = "审核人", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });
            list.Add(new DataColumnParm() { ColumnName = "work_date", HeadText = "审核日期", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左, GlobalFormat = GlobalFormatType.日期, GlobalFormatString = Global.GVar.DateFormat });
            list.Add(new DataColumnParm() { ColumnName = "memo", HeadText = "备注", ColumnType = ColumnType.文本, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.左 });

            // Rows are grouped by sheet_no. The merge list covers exactly the repeated sheet-level
            // columns, so each value appears once per sheet, while the component columns stay on
            // separate lines.
            GroupColumns = new string[] { "sheet_no" };
            MergeColumns = new string[] { "branch_no", "branch_name", "approve_flag", "sheet_no", "comb_item_no", "item_clsno", "item_clsname", "comb_item_name", "com_item_qty" };
            dgvSearch.ListColumn = list;
            // The column list must be assigned to ListColumn before this call, which receives the
            // grid, the form name and the value 1.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
    }

}
