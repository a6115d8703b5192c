/*
 * Shows a query form for a summary report with one row per item: category, item, unit, quantity,
 * tax rate, amount and tax. The constructor builds the query model with a default date window and
 * paging, then adds the header-to-field mappings for the branch, item and category pickers.
 * InitGridViewColumns defines the result grid's ten read-only columns and passes them to the base
 * form. InitializeComponent places the filter controls, whose BindingName values include the
 * model's BeginDate and EndDate.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;

using System.Windows.Forms;

using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public class FrmMftRE_ItemSummary : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        /// <summary>
        /// Designer container released in Dispose; nothing in this class assigns it, so it can stay
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hidden text filter bound to SheetNo; it is added to the condition panel but has Visible
        /// set to false.
        /// </summary>
        private EVMETOR.Win.Controls.TextEdit textEdit1;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxClass;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxBranch;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxItemNo;
        private EVMETOR.Win.Controls.DateEdit dateEdit2;
        private EVMETOR.Win.Controls.DateEdit dateEdit1;
        public FrmMftRE_ItemSummary()
        {
            InitializeComponent();
            // The system parameter gives how many days back the default range starts, with "30" as
            // the fallback, so BeginDate becomes now minus 30 days. A negative value would place
            // BeginDate after EndDate.
            int BeginDaysOffset = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));//开始时间
            // Paging starts on page 1 with 20 rows per page. Both range ends come from the same
            // DateTime.Now reading time, so an offset of 0 gives an empty window.
            _queryModel = new MftRptQueryModel()
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = System.DateTime.Now.AddDays(-BeginDaysOffset),
                EndDate = System.DateTime.Now,
            };

            // Each pair maps a popup column header to a data field of the branch picker; the
            // picker's value and display both come from branch_no.
            cbxBranch.Mapping.Add("编码", "branch_no");
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");

            // Item picker columns; the selected value is item_no.
            cbxItemNo.Mapping.Add("货号", "item_no");
            cbxItemNo.Mapping.Add("自编码", "item_subno");
            cbxItemNo.Mapping.Add("名称", "item_name");

            //商品分类
            cbxClass.Mapping.Add("编码", "item_clsno");
            cbxClass.Mapping.Add("名称", "item_clsname");
        }

        /// <summary>
        /// Returns a new parameter entity with no fields set here, so this override adds no
        /// conditions of its own.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return new SheetQueryParamsEntity();
        }

        /// <summary>
        /// Builds the column list in display order. The ColumnName values are the result fields
        /// each column shows.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Shows a row-number column in front of the data columns.
            dgvSearch.RowNoVisible = true;
            List<DataColumnParm> Columns = new List<DataColumnParm>();
            Columns.Add(new DataColumnParm()
            {
                ColumnName = "item_clsno",
                HeadText = "类别编码",
                ColumnType = ColumnType.TextBoxColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Vertical,
            });
            Columns.Add(new DataColumnParm()
            {
                ColumnName = "item_clsname",
                HeadText = "类别名称",
                ColumnType = ColumnType.TextBoxColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Vertical,
            });
            Columns.Add(new DataColumnParm()
            {
                ColumnName = "item_no",
                HeadText = "商品编码",
                ColumnType = ColumnType.TextBoxColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Vertical,
            });
            Columns.Add(new DataColumnParm()
            {
                ColumnName = "item_subno",
                HeadText = "自编码",
                ColumnType = ColumnType.TextBoxColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Vertical,
            });

            Columns.Add(new DataColumnParm()
            {
                ColumnName = "item_name",
                HeadText = "品名",
                ColumnType = ColumnType.TextBoxColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Vertical,
            });
            Columns.Add(new DataColumnParm()
            {
                ColumnName = "unit_no",
                HeadText = "单位",
                ColumnType = ColumnType.TextBoxColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Vertical,
            });
            // Quantity is formatted with the shared number format, and IsSum marks it for
            // totalling, as with amount and tax amount.
            Columns.Add(new DataColumnParm()
            {
                ColumnName = "real_qty",
                HeadText = "数量",
                ColumnType = ColumnType.TextBoxColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Vertical,
                GlobalFormat = GlobalFormatType.Qty,
                GlobalFormatString = GVar.NumberFormat,
                IsSum = true,
            });
            // Tax rate uses the rate format and has no sum, since adding rates across rows would
            // give no meaningful total.
            Columns.Add(new DataColumnParm()
            {
                ColumnName = "tax",
                HeadText = "税率",
                ColumnType = ColumnType.TextBoxColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Vertical,
                GlobalFormat = GlobalFormatType.Rate,
                GlobalFormatString = GVar.RateFormat
            });
            // Amount also carries the Cost price grant, unlike the tax amount column below.
            Columns.Add(new DataColumnParm()
            {
                ColumnName = "mrin_money",
                HeadText = "金额",
                ColumnType = ColumnType.TextBoxColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Vertical,
                GlobalFormat = GlobalFormatType.Money,
                PriceGrant = PriceGrantType.Cost,
                GlobalFormatString = GVar.AmountFormat,
                IsSum = true,
            });
            Columns.Add(new DataColumnParm()
            {
                ColumnName = "tax_money",
                HeadText = "税额",
                ColumnType = ColumnType.TextBoxColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Vertical,
                GlobalFormat = GlobalFormatType.Money,
                GlobalFormatString = GVar.AmountFormat,
                IsSum = true,
            });

            // The list must be assigned before SetDataGridViewColumns, which receives the grid
            // with its columns already set.
            dgvSearch.ListColumn = Columns;

            // The form's Name is passed together with the literal 1.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// 
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is true only on an explicit Dispose call, so owned components are
            // released then and not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form then disposes its own panels and grid.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EVMETOR.Renbenor.Client.Modules.Rpt.Mft.FrmMftME_ItemSummary));
            this.textEdit1 = new EVMETOR.Win.Controls.TextEdit();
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
            this.pnlCondition.Controls.Add(this.textEdit1);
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
            this.pnlCondition.Controls.SetChildIndex(this.textEdit1, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(733, 52);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(815, 52);
            // 
            // textEdit1
            // 
            this.textEdit1.BackColor = System.Drawing.Color.Transparent;
            this.textEdit1.BindingName = "SheetNo";
            this.textEdit1.Caption = "Caption：";
            this.textEdit1.IsMultiline = false;
            this.textEdit1.Location = new System.Drawing.Point(506, 65);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.ReadOnly = false;
            this.textEdit1.Size = new System.Drawing.Size(200, 25);
            this.textEdit1.TabIndex = 100;
            this.textEdit1.TextFormat = null;
            this.textEdit1.Value = "绑定到#SheetNo#";
            this.textEdit1.Visible = false;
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
            this.cbxClass.Location = new System.Drawing.Point(279, 70);
            this.cbxClass.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxClass.Mapping")));
            this.cbxClass.Name = "cbxClass";
            this.cbxClass.Opacity = 1;
            this.cbxClass.OpenFocused = false;
            this.cbxClass.ReadOnly = false;
            this.cbxClass.Size = new System.Drawing.Size(200, 21);
            this.cbxClass.TabIndex = 98;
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
            this.cbxBranch.Location = new System.Drawing.Point(506, 35);
            this.cbxBranch.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxBranch.Mapping")));
            this.cbxBranch.Name = "cbxBranch";
            this.cbxBranch.Opacity = 1;
            this.cbxBranch.OpenFocused = false;
            this.cbxBranch.ReadOnly = false;
            this.cbxBranch.Size = new System.Drawing.Size(200, 21);
            this.cbxBranch.TabIndex = 99;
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
            this.cbxItemNo.Caption = "Caption：";
            this.cbxItemNo.ChangeRegion = false;
            this.cbxItemNo.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.ItemFilter";
            this.cbxItemNo.DataSource = null;
            this.cbxItemNo.DisplayMember = "item_no";
            this.cbxItemNo.IsCenterPopupPanel = false;
            this.cbxItemNo.Location = new System.Drawing.Point(279, 35);
            this.cbxItemNo.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxItemNo.Mapping")));
            this.cbxItemNo.Name = "cbxItemNo";
            this.cbxItemNo.Opacity = 1;
            this.cbxItemNo.OpenFocused = false;
            this.cbxItemNo.ReadOnly = false;
            this.cbxItemNo.Size = new System.Drawing.Size(200, 21);
            this.cbxItemNo.TabIndex = 97;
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
            this.dateEdit2.Location = new System.Drawing.Point(59, 66);
            this.dateEdit2.Name = "dateEdit2";
            this.dateEdit2.Size = new System.Drawing.Size(200, 25);
            this.dateEdit2.TabIndex = 95;
            this.dateEdit2.Value = new System.DateTime(2015, 1, 6, 15, 34, 52, 0);
            // 
            // dateEdit1
            // 
            this.dateEdit1.BackColor = System.Drawing.Color.Transparent;
            this.dateEdit1.BindingName = "BeginDate";
            this.dateEdit1.Caption = "绑定到#BeginDate#";
            this.dateEdit1.DateTimeFormat = null;
            this.dateEdit1.Location = new System.Drawing.Point(59, 35);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Size = new System.Drawing.Size(200, 25);
            this.dateEdit1.TabIndex = 96;
            this.dateEdit1.Value = new System.DateTime(2015, 1, 6, 15, 34, 52, 0);
            // 
            // FrmMftME_ItemSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMftRE_ItemSummary";
            this.Text = "FrmMftRE_ItemSummary";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
