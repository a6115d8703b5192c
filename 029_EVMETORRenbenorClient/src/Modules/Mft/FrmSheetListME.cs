/*
 * Lists the sheets stored in t_ms_sheet_master for one transaction number and lets the user delete
 * an unapproved one. The constructor fixes the transaction number and a default date window.
 * QueryData builds a parameterised SQL query from the filter controls and binds the rows to the
 * master grid. Entering a row records its sheet number and decides whether the delete button is
 * enabled. Deleting reloads the sheet by key, rechecks its approval, removes it and re-runs the
 * query.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Win.Controls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Mft
{
    public class FrmSheetListME : FrmSheetList
    {
        #region Fields

        /// <summary>
        /// Repository over the sheet master table, created once in the constructor and used by both
        /// the query and the delete path.
        /// </summary>
        private IRepository<t_ms_sheet_master> _sheetRepository;

        #endregion

        #region .ctor

        public FrmSheetListME(SheetTransNo trans)
        {
            InitializeComponent();
            _transNo = trans;
            // With single selection there is one current row, so the recorded sheet number, the
            // confirmation text and the deleted sheet all refer to the same row.
            this.dgvMaster.MultiSelect = false;
            _sheetRepository = new EfRepository<t_ms_sheet_master>(EvmetorObjectContext.Instance);
            // The look-back window in days comes from system parameter Query_Day, with "30" as the
            // fallback text; a value of 30 puts the begin date 30 days before today.
            int queryDay = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Query_Day", "30"));
            dtpBeginDate.Value = DateTime.Today.AddDays(-queryDay);
            dtpEndDate.Value = DateTime.Today;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The approval column shows flag codes through a combo lookup table, and the amount column
        /// is formatted as money under the sale-price grant type.
        /// </summary>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            return new List<DataColumnParm>
                       {
                           new DataColumnParm("approve_flag", "审核状态", 100, ColumnType.Combox, GPubClass.GetComboTableData("system", "approve_flag")),
                           new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.LEFT),
                           new DataColumnParm("branch_no", "仓库编码"),
                           new DataColumnParm("branch_name", "仓库名称",150),
                           new DataColumnParm("oper_id", "操作员"),
                           new DataColumnParm("oper_date", "操作日期",120,AlignmentMethod.LEFT) {GlobalFormat = GlobalFormatType.DateTime},
                           new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.RIGHT, GlobalFormatType.Money,PriceGrantType.PriceSale),
                           new DataColumnParm("memo", "备注", 200)
                       };
        }
        protected override void dgvMaster_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index has no data row behind it, so there is nothing to record.
            if (e.RowIndex < 0) { return; }
            var model = dgvMaster.Rows[e.RowIndex].DataBoundItem as MS_SheetListModel;
            if (model == null) return;
            _sheetNo = model.sheet_no;
            // An approved sheet (flag "1") cannot be deleted; the grant check runs second, so a
            // user without delete rights never gets the button, whatever the flag.
            this.tlMain.Items["tliDelete"].Enabled = !model.approve_flag.Equals("1");
            if (!MenuModel.GrantDelete) { this.tlMain.Items["tliDelete"].Enabled = false; }
        }
        protected override void QueryData()
        {
            // Every query filters on transaction number, date range and branch prefix; optional
            // clauses are appended below and the ORDER BY is added last.
            string querySql =
                @"SELECT a.sheet_no,a.branch_no,b.branch_name,a.oper_id,a.oper_date,a.memo,a.approve_flag,a.sheet_amt FROM dbo.t_ms_sheet_master a
                LEFT JOIN dbo.t_bd_branch_info b ON a.branch_no = b.branch_no
                WHERE a.trans_no = @p0 AND a.oper_date BETWEEN @p1 AND @p2 AND a.branch_no LIKE @branch_no ";
            if (!string.IsNullOrWhiteSpace(txtSheetNo.Text))
            {
                querySql += " AND a.sheet_no = @p3";
            }
            // The radio buttons share one panel, so at most one of the two approval clauses is
            // added; the All option adds neither.
            if (rdoChecked.Checked)
            {
                querySql += " AND a.approve_flag = @p4";
            }
            if (rdoUnchecked.Checked)
            {
                querySql += " AND a.approve_flag = @p5";
            }
            if (!string.IsNullOrWhiteSpace(txtOperId.Text))
            {
                querySql += " AND a.oper_id LIKE @p6";
            }
            decimal sheetAmt = 0;
            // The amount clause is added only when the text parses as a decimal; otherwise
            // sheetAmt stays 0 and no amount filter applies.
            if (!string.IsNullOrWhiteSpace(txtSheetAmt.Text) && txtSheetAmt.Text.Is(out sheetAmt))
            {
                querySql += " AND a.sheet_amt > @p7";
            }
            querySql += " ORDER BY a.oper_date DESC";
            // All parameters are bound whichever clauses were appended, so every placeholder the
            // query text can hold has a value.
            IList<DbParameter> dbParams = new List<DbParameter>();
            dbParams.Add(new SqlParameter("@p0", _transNo.ToString()) { SqlDbType = SqlDbType.VarChar, Size = 4 });
            dbParams.Add(new SqlParameter("@p1", dtpBeginDate.DateTimeEditor.Value.Date) { SqlDbType = SqlDbType.DateTime, Size = 8 });
            // The end date is truncated to midnight, so moving it to 23:59:59 lets BETWEEN include
            // the whole last day.
            dbParams.Add(new SqlParameter("@p2", dtpEndDate.DateTimeEditor.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59)) { SqlDbType = SqlDbType.DateTime, Size = 8 });
            dbParams.Add(new SqlParameter("@p3", txtSheetNo.Value) { SqlDbType = SqlDbType.VarChar, Size = 20 });
            dbParams.Add(new SqlParameter("@p4", "1") { SqlDbType = SqlDbType.Char, Size = 1 });
            dbParams.Add(new SqlParameter("@p5", "0") { SqlDbType = SqlDbType.Char, Size = 1 });
            // Wrapping the text in % makes the operator filter a substring match; the size is the
            // trimmed length plus the two wildcards, so "ab" becomes "%ab%" with size 4.
            dbParams.Add(new SqlParameter("@p6", "%" + txtOperId.Text.Trim() + "%") { SqlDbType = SqlDbType.VarChar, Size = txtOperId.Text.Trim().Length + 2 });
            dbParams.Add(new SqlParameter("@p7", sheetAmt) { SqlDbType = SqlDbType.Decimal, Size = 20 });
            // The trailing % keeps only rows whose branch code starts with the current branch
            // number.
            dbParams.Add(new SqlParameter("@branch_no", GVar.BranchNo + "%") { SqlDbType = SqlDbType.VarChar, Size = 10 });
            IList<MS_SheetListModel> dataSource = _sheetRepository.SqlQuery<MS_SheetListModel>(querySql, dbParams.ToArray());
            var bindingDS = new BindingCollection<MS_SheetListModel>(dataSource);
            this.dgvMaster.DataSource = bindingDS;
        }
        protected override void tlMain_DelSheet(object sender, System.EventArgs e)
        {
            try
            {
                if (this.dgvMaster.CurrentRow == null) { return; }
                var sheet = this.dgvMaster.CurrentRow.DataBoundItem as MS_SheetListModel;
                if (sheet == null) return;
                if (MsgBox.ShowYesNo("确认删除所选单据[" + _sheetNo.Trim() + "]？") != DialogResult.Yes)
                {
                    return;
                }

                // Approval is rechecked on the entity loaded by key, because the grid row may have
                // been read before the sheet was approved.
                var entity = _sheetRepository.GetById(sheet.sheet_no);
                if (entity.Approve_flag.Equals("1"))
                {
                    MsgBox.Show("该单据已审核，不能删除！");
                    return;
                }
                int detailCount = entity.Details.Count;
                _sheetRepository.Delete(entity);
                MsgBox.Show("单据删除成功！");
                // Re-running the query removes the deleted sheet from the grid.
                QueryData();
            }
            catch (Exception ex)
            {
                // Any failure in the lookup or the delete is logged and reported, and the grid is
                // not refreshed.
                Logger.Instance.Error(ex);
                MsgBox.Show("单据删除失败！");
            }
        }
        #endregion

        #region Ui
        /// <summary>
        /// Disposes the designer container when it exists, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the filter controls and adds them to the inherited condition panel; the All
        /// radio button starts checked, so no approval filter applies until the user picks another
        /// option.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSheetNo = new TextEdit();
            this.rdoChecked = new RadioButton();
            this.rdoUnchecked = new RadioButton();
            this.rdoAll = new RadioButton();
            this.dtpBeginDate = new DateEdit();
            this.dtpEndDate = new DateEdit();
            this.txtOperId = new TextEdit();
            this.txtSheetAmt = new TextEdit();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.txtSheetAmt);
            this.pnlCondition.Controls.Add(this.txtOperId);
            this.pnlCondition.Controls.Add(this.dtpEndDate);
            this.pnlCondition.Controls.Add(this.dtpBeginDate);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Controls.Add(this.rdoUnchecked);
            this.pnlCondition.Controls.Add(this.rdoChecked);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoChecked, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUnchecked, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dtpBeginDate, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dtpEndDate, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtOperId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetAmt, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(868, 37);
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.txtSheetNo.BindingName = "";
            this.txtSheetNo.Caption = "单号：";
            this.txtSheetNo.IsMultiline = false;
            this.txtSheetNo.Location = new System.Drawing.Point(44, 35);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.ReadOnly = false;
            this.txtSheetNo.Size = new System.Drawing.Size(580, 25);
            this.txtSheetNo.TabIndex = 46;
            this.txtSheetNo.TextFormat = null;
            this.txtSheetNo.Value = "";
            // 
            // rdoChecked
            // 
            this.rdoChecked.AutoSize = true;
            this.rdoChecked.Location = new System.Drawing.Point(44, 76);
            this.rdoChecked.Name = "rdoChecked";
            this.rdoChecked.Size = new System.Drawing.Size(59, 16);
            this.rdoChecked.TabIndex = 47;
            this.rdoChecked.Text = "已审核";
            this.rdoChecked.UseVisualStyleBackColor = true;
            // 
            // rdoUnchecked
            // 
            this.rdoUnchecked.AutoSize = true;
            this.rdoUnchecked.Location = new System.Drawing.Point(120, 76);
            this.rdoUnchecked.Name = "rdoUnchecked";
            this.rdoUnchecked.Size = new System.Drawing.Size(59, 16);
            this.rdoUnchecked.TabIndex = 47;
            this.rdoUnchecked.Text = "未审核";
            this.rdoUnchecked.UseVisualStyleBackColor = true;
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Checked = true;
            this.rdoAll.Location = new System.Drawing.Point(196, 76);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 47;
            this.rdoAll.TabStop = true;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            // 
            // dtpBeginDate
            // 
            this.dtpBeginDate.BackColor = System.Drawing.Color.Transparent;
            this.dtpBeginDate.BindingName = "";
            this.dtpBeginDate.Caption = "日期范围：";
            this.dtpBeginDate.DateTimeFormat = "yyyy-MM-dd";
            this.dtpBeginDate.Location = new System.Drawing.Point(260, 72);
            this.dtpBeginDate.Name = "dtpBeginDate";
            this.dtpBeginDate.Size = new System.Drawing.Size(200, 25);
            this.dtpBeginDate.TabIndex = 48;
            this.dtpBeginDate.Value = new System.DateTime(2014, 12, 23, 11, 11, 55, 0);
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.BackColor = System.Drawing.Color.Transparent;
            this.dtpEndDate.BindingName = "";
            this.dtpEndDate.Caption = "至：";
            this.dtpEndDate.DateTimeFormat = "yyyy-MM-dd";
            this.dtpEndDate.Location = new System.Drawing.Point(466, 72);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(158, 25);
            this.dtpEndDate.TabIndex = 49;
            this.dtpEndDate.Value = new System.DateTime(2014, 12, 23, 11, 12, 22, 0);
            // 
            // txtOperId
            // 
            this.txtOperId.BackColor = System.Drawing.Color.Transparent;
            this.txtOperId.BindingName = "";
            this.txtOperId.Caption = "操作员：";
            this.txtOperId.IsMultiline = false;
            this.txtOperId.Location = new System.Drawing.Point(652, 72);
            this.txtOperId.Name = "txtOperId";
            this.txtOperId.ReadOnly = false;
            this.txtOperId.Size = new System.Drawing.Size(156, 25);
            this.txtOperId.TabIndex = 50;
            this.txtOperId.TextFormat = null;
            this.txtOperId.Value = "";
            // 
            // txtSheetAmt
            // 
            this.txtSheetAmt.BackColor = System.Drawing.Color.Transparent;
            this.txtSheetAmt.BindingName = "";
            this.txtSheetAmt.Caption = "单据金额大于：";
            this.txtSheetAmt.IsMultiline = false;
            this.txtSheetAmt.Location = new System.Drawing.Point(654, 35);
            this.txtSheetAmt.Name = "txtSheetAmt";
            this.txtSheetAmt.ReadOnly = false;
            this.txtSheetAmt.Size = new System.Drawing.Size(156, 25);
            this.txtSheetAmt.TabIndex = 51;
            this.txtSheetAmt.TextFormat = null;
            this.txtSheetAmt.Value = "";
            // 
            // FrmSheetListME
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSheetListME";
            this.Text = "FrmSheetListME";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private TextEdit txtSheetNo;
        private DateEdit dtpBeginDate;
        private RadioButton rdoAll;
        private RadioButton rdoUnchecked;
        private RadioButton rdoChecked;
        private TextEdit txtSheetAmt;
        private TextEdit txtOperId;
        private DateEdit dtpEndDate;
        #endregion
    }
}
