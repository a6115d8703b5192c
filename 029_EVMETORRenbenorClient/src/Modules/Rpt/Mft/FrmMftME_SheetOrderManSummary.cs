/*
 * Provides a report query form that lists amount and quantity per order man, store and item, with
 * subtotals grouped by the order_man column. InitializeComponent builds two date editors and four
 * picker controls whose BindingName values match properties of MftRptQueryModel, the model type
 * named in the ModelBind attribute. The constructor then fills each picker's caption-to-column
 * Mapping and seeds the query model with paging values and a date range. InitGridViewColumns
 * defines the result grid and its grouping, while GetSqlWhereCondtions contributes only an empty
 * parameter entity.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Filter;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public class FrmMftME_SheetOrderManSummary : Client.FormBase.FrmRptQuery
    {
        /// <summary>
        /// Never assigned in this form, so Dispose finds it null and only the base disposal runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxClass;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxBranch;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxItemNo;
        private EVMETOR.Win.Controls.DateEdit dateEdit2;
        private EVMETOR.Win.Controls.DateEdit dateEdit1;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxOrderMan;

        public FrmMftME_SheetOrderManSummary()
        {
            InitializeComponent();
            // These entries must come after InitializeComponent, because that method replaces each
            // Mapping with a new empty dictionary and would discard anything added earlier.
            cbxBranch.Mapping.Add("编码", "branch_no");
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");

            cbxItemNo.Mapping.Add("货号", "item_no");
            cbxItemNo.Mapping.Add("自编码", "item_subno");
            cbxItemNo.Mapping.Add("名称", "item_name");

            cbxClass.Mapping.Add("编码", "item_clsno");
            cbxClass.Mapping.Add("名称", "item_clsname");

            cbxOrderMan.Mapping.Add("编码", "oper_id");
            cbxOrderMan.Mapping.Add("名称", "oper_name");

            // The look-back in days comes from a system parameter, with "30" as the default text;
            // with 30, BeginDate lands 30 days before the current time.
            int query_day = BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30").TryInt();
            // Stored in the inherited _queryModel field. It starts on page 1 with 20 rows per
            // page, and its BeginDate and EndDate properties are the ones named by the BindingName
            // values of dateEdit1 and dateEdit2.
            this._queryModel = new MftRptQueryModel()
            {
                CurrentPage = 1, PageRowCount = 20,
                BeginDate = DateTime.Now.AddDays(-query_day),
                EndDate = DateTime.Now
            };
        }
        #region Override Method
        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Returns a new, empty entity, so this form adds no conditions of its own here.
            return new Model.SheetQueryParamsEntity();
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.RowNoVisible = true;

            System.Collections.Generic.List<DataColumnParm> list = new System.Collections.Generic.List<DataColumnParm>();
            list.Add(new DataColumnParm()
            {
                ColumnName = "order_man",
                HeadText = "业务员编码",
                ColumnType = ColumnType.Text,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.MiddleLeft
            });
            list.Add(new DataColumnParm()
            {
                ColumnName = "order_name",
                HeadText = "业务员姓名",
                ColumnType = ColumnType.Text,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.MiddleLeft
            });
            list.Add(new DataColumnParm()
            {
                ColumnName = "branch_no",
                HeadText = "门店编码",
                ColumnType = ColumnType.Text,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.MiddleLeft
            });
            list.Add(new DataColumnParm()
            {
                ColumnName = "branch_name",
                HeadText = "门店名称",
                ColumnType = ColumnType.Text,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.MiddleLeft
            });
            list.Add(new DataColumnParm()
            {
                ColumnName = "item_no",
                HeadText = "货号",
                ColumnType = ColumnType.Text,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.MiddleLeft
            });
            list.Add(new DataColumnParm()
            {
                ColumnName = "item_name",
                HeadText = "商品名称",
                ColumnType = ColumnType.Text,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.MiddleLeft
            });
            
            // real_qty is marked IsSum, so it is summed like the amount column, and it is
            // formatted with the global number format string.
            list.Add(new DataColumnParm()
            {
                ColumnName = "real_qty",
                HeadText = "数量",
                ColumnType = ColumnType.Text,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.MiddleLeft,
                GlobalFormat = GlobalFormatType.币种格式,
                GlobalFormatString = Global.GVar.NumberFormat,
                IsSum = true 
            });
            // Besides being summed and formatted as an amount, sub_amt carries the retail-price
            // permission marker.
            list.Add(new DataColumnParm()
            {
                ColumnName = "sub_amt",
                HeadText = "金额",
                ColumnType = ColumnType.Text,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.MiddleLeft,
                PriceGrant = PriceGrantType.零售价权限,
                GlobalFormat = GlobalFormatType.金额格式,
                GlobalFormatString = Global.GVar.AmountFormat,
                IsSum = true
            });
            // Rows are grouped on the order man code, which the base uses for subtotals.
            this.GroupColumns = new string[] { "order_man" };
            // The name is merged together with the code, so both cells span the same block of rows
            // in each group.
            this.MergeColumns = new string[] { "order_man", "order_name" };
            dgvSearch.ListColumn = list;
            // The column list is assigned to dgvSearch before this call, which applies grid
            // settings keyed by the form's Name.
            SetDataGridViewColumns(dgvSearch, this.Name,1);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(…, 0) call moves its control to the front, so the last one called,
        /// cbxOrderMan, ends up on top. cbxClass is created and mapped but set Visible = false.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxClass = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.cbxBranch = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.cbxItemNo = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.dateEdit2 = new EVMETOR.Win.Controls.DateEdit();
            this.dateEdit1 = new EVMETOR.Win.Controls.DateEdit();
            this.cbxOrderMan = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.cbxOrderMan);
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
            this.pnlCondition.Controls.SetChildIndex(this.cbxOrderMan, 0);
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
            this.btnSearch.Location = new System.Drawing.Point(747, 52);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(829, 52);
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
            this.cbxClass.Location = new System.Drawing.Point(517, 65);
            this.cbxClass.Mapping = new System.Collections.Generic.Dictionary<string, string>();
            this.cbxClass.Name = "cbxClass";
            this.cbxClass.Opacity = 1D;
            this.cbxClass.OpenFocused = false;
            this.cbxClass.ReadOnly = false;
            this.cbxClass.Size = new System.Drawing.Size(200, 21);
            this.cbxClass.TabIndex = 103;
            this.cbxClass.Target = null;
            this.cbxClass.TextColor = System.Drawing.SystemColors.Window;
            this.cbxClass.Value = null;
            this.cbxClass.ValueMember = "item_clsno";
            this.cbxClass.Visible = false;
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
            this.cbxBranch.Location = new System.Drawing.Point(517, 34);
            this.cbxBranch.Mapping = new System.Collections.Generic.Dictionary<string, string>();
            this.cbxBranch.Name = "cbxBranch";
            this.cbxBranch.Opacity = 1D;
            this.cbxBranch.OpenFocused = false;
            this.cbxBranch.ReadOnly = false;
            this.cbxBranch.Size = new System.Drawing.Size(200, 21);
            this.cbxBranch.TabIndex = 104;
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
            this.cbxItemNo.Location = new System.Drawing.Point(290, 34);
            this.cbxItemNo.Mapping = new System.Collections.Generic.Dictionary<string, string>();
            this.cbxItemNo.Name = "cbxItemNo";
            this.cbxItemNo.Opacity = 1D;
            this.cbxItemNo.OpenFocused = false;
            this.cbxItemNo.ReadOnly = false;
            this.cbxItemNo.Size = new System.Drawing.Size(200, 21);
            this.cbxItemNo.TabIndex = 102;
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
            this.dateEdit2.Location = new System.Drawing.Point(70, 65);
            this.dateEdit2.Name = "dateEdit2";
            this.dateEdit2.Size = new System.Drawing.Size(200, 25);
            this.dateEdit2.TabIndex = 100;
            this.dateEdit2.Value = new System.DateTime(2015, 1, 6, 15, 34, 52, 0);
            // 
            // dateEdit1
            // 
            this.dateEdit1.BackColor = System.Drawing.Color.Transparent;
            this.dateEdit1.BindingName = "BeginDate";
            this.dateEdit1.Caption = "绑定到#BeginDate#";
            this.dateEdit1.DateTimeFormat = null;
            this.dateEdit1.Location = new System.Drawing.Point(70, 34);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Size = new System.Drawing.Size(200, 25);
            this.dateEdit1.TabIndex = 101;
            this.dateEdit1.Value = new System.DateTime(2015, 1, 6, 15, 34, 52, 0);
            // 
            // cbxOrderMan
            // 
            this.cbxOrderMan.BackColor = System.Drawing.Color.Transparent;
            this.cbxOrderMan.BindingName = "OrderMan";
            this.cbxOrderMan.CanOpenPopupPanel = true;
            this.cbxOrderMan.CanResizePopupPanel = true;
            this.cbxOrderMan.Caption = "Caption：";
            this.cbxOrderMan.ChangeRegion = false;
            this.cbxOrderMan.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.OperatorFilter";
            this.cbxOrderMan.DataSource = null;
            this.cbxOrderMan.DisplayMember = "oper_name";
            this.cbxOrderMan.IsCenterPopupPanel = false;
            this.cbxOrderMan.Location = new System.Drawing.Point(290, 65);
            this.cbxOrderMan.Mapping = new System.Collections.Generic.Dictionary<string, string>();
            this.cbxOrderMan.Name = "cbxOrderMan";
            this.cbxOrderMan.Opacity = 1D;
            this.cbxOrderMan.OpenFocused = false;
            this.cbxOrderMan.ReadOnly = false;
            this.cbxOrderMan.Size = new System.Drawing.Size(200, 21);
            this.cbxOrderMan.TabIndex = 105;
            this.cbxOrderMan.Target = null;
            this.cbxOrderMan.TextColor = System.Drawing.SystemColors.Window;
            this.cbxOrderMan.Value = null;
            this.cbxOrderMan.ValueMember = "oper_id";
            // 
            // FrmMftME_SheetOrderManSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMftME_SheetOrderManSummary";
            this.Text = "FrmMftME_SheetOrderManSummary";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
