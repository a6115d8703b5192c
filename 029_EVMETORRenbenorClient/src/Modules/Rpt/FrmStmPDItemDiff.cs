/*
 * An item-level stocktake difference report form that shows each item's counted and system
 * quantity, the gap, its cost and sale value, the stated reason and the main supplier, grouped per
 * warehouse. It shares its condition panel, default date logic and query parameters with the
 * class-level summary form. Only the grid columns and the caption differ.
 */
namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    using EVMETOR.Renbenor.Common.Global;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using EVMETOR.Renbenor.ExControls;
    using System;

    public class FrmStmPDItemDiff : Client.FormBase.FrmRptQuery
    {
        private System.ComponentModel.IContainer components = null;
        private UControls.UCDateTime ucdtStart;
        private UControls.UCSearchCode ucscClsNo;
        private UControls.UCSearchCode ucscitemNo;
        private UControls.UCSearchCode ucscCheckNo;
        private UControls.UCSearchCode ucBranchNo;
        private UControls.UCDateTime ucdtEnd;

        /// <summary>
        /// Disposes the container when present, then always runs the base form's disposal.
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
        /// Designer layout of the date pair and four code pickers; its start and end dates are
        /// replaced at runtime by InitControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucdtStart = new UControls.UCDateTime();
            this.ucscClsNo = new UControls.UCSearchCode();
            this.ucscitemNo = new UControls.UCSearchCode();
            this.ucscCheckNo = new UControls.UCSearchCode();
            this.ucBranchNo = new UControls.UCSearchCode();
            this.ucdtEnd = new UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            base.SuspendLayout();
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscCheckNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(0x3fb, 0x6d);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCheckNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlQuerry.Size = new System.Drawing.Size(0x3fb, 0x1a7);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 0x1a);
            this.btnSearch.Location = new System.Drawing.Point(0x252, 0x42);
            this.btnSearch.Size = new System.Drawing.Size(0x3e, 0x17);
            this.btnExtQuery.Location = new System.Drawing.Point(0x2e8, 0x34);
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new DateTime(0x7dc, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(0x10, 0x24);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(0xa9, 0x15);
            this.ucdtStart.TabIndex = 0x56;
            this.ucdtStart.Title = "开始日期:";
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CodeName = null;
            this.ucscClsNo.CtlWidth = 0x55;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(0xc3, 0x42);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = Model.SearchCodeFlag.ItemCls;
            this.ucscClsNo.ShowName = false;
            this.ucscClsNo.Size = new System.Drawing.Size(0xb6, 0x17);
            this.ucscClsNo.TabIndex = 0x5b;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CodeName = null;
            this.ucscitemNo.CtlWidth = 0x55;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(0xc3, 0x26);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = Model.SearchCodeFlag.Item;
            this.ucscitemNo.ShowName = false;
            this.ucscitemNo.Size = new System.Drawing.Size(0xb6, 0x17);
            this.ucscitemNo.TabIndex = 0x61;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            this.ucscCheckNo.BackValue = null;
            this.ucscCheckNo.CodeName = null;
            this.ucscCheckNo.CtlWidth = 0x55;
            this.ucscCheckNo.isButtonEnable = true;
            this.ucscCheckNo.isEnable = true;
            this.ucscCheckNo.Location = new System.Drawing.Point(0x18a, 0x26);
            this.ucscCheckNo.MuteChoose = false;
            this.ucscCheckNo.Name = "ucscCheckNo";
            this.ucscCheckNo.SearchFlag = Model.SearchCodeFlag.CheckNo;
            this.ucscCheckNo.ShowName = false;
            this.ucscCheckNo.Size = new System.Drawing.Size(0xb7, 0x17);
            this.ucscCheckNo.TabIndex = 0x63;
            this.ucscCheckNo.Title = "盘点批号:";
            this.ucscCheckNo.TitleIsVisble = true;
            this.ucscCheckNo.Value = "";
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.CtlWidth = 0x55;
            this.ucBranchNo.isButtonEnable = true;
            this.ucBranchNo.isEnable = true;
            this.ucBranchNo.Location = new System.Drawing.Point(0x18a, 0x42);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = Model.SearchCodeFlag.Branch;
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(0xb7, 0x17);
            this.ucBranchNo.TabIndex = 0x67;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new DateTime(0x7dc, 12, 0x11, 0x17, 0x3b, 0x37, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(15, 0x3f);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(0xac, 0x16);
            this.ucdtEnd.TabIndex = 0x6c;
            this.ucdtEnd.Title = "结束时间:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x3fd, 0x219);
            base.Name = "FrmStmPDItemDiff";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        protected override void InitControls()
        {
            // The start date is today minus the Report_Query_day parameter (fallback "30"), so a
            // value of 7 gives a one-week range ending today.
            int num = EVMETOR.Renbenor.Util.SIString.TryInt(EVMETOR.Renbenor.BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays((double) -num);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "仓库编码", 120);
            this.dgvSearch.Add("branch_name", "仓库名称", 120);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_subno", "自编码", 120);
            // Unit price columns such as sale_price and in_price pass false for the flag that the
            // quantity and amount columns set to true.
            this.dgvSearch.Add("sale_price", "售价", 100, AlignmentMethod.Right, false, GlobalFormatType.PriceFormat, PriceGrantType.终);
            this.dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.Right, true, GlobalFormatType.NumFormat, PriceGrantType.起);
            this.dgvSearch.Add("stock_qty", "系统原存量", 100, AlignmentMethod.Right, true, GlobalFormatType.NumFormat, PriceGrantType.起);
            this.dgvSearch.Add("balance_qty", "盈亏数量", 100, AlignmentMethod.Right, true, GlobalFormatType.NumFormat, PriceGrantType.起);
            this.dgvSearch.Add("in_price", "加权成本价", 100, AlignmentMethod.Right, false, GlobalFormatType.PriceFormat, PriceGrantType.中);
            this.dgvSearch.Add("bal_in_amt", "盈亏金额(成本价)", 100, AlignmentMethod.Right, true, GlobalFormatType.MoneyFormat, PriceGrantType.中);
            this.dgvSearch.Add("bal_sale_amt", "盈亏金额(售价)", 100, AlignmentMethod.Right, true, GlobalFormatType.MoneyFormat, PriceGrantType.终);
            // The text columns memo, main_supcust and sup_name take only a width and no format or
            // grant type.
            this.dgvSearch.Add("memo", "差异原因", 150);
            this.dgvSearch.Add("main_supcust", "主供应商", 120);
            this.dgvSearch.Add("sup_name", "主供应商名称", 120);
            // Grouping on branch_no with merged warehouse cells keeps one warehouse heading over
            // its item rows.
            base.GroupColumns = new string[] { "branch_no" };
            base.MergeColumns = new string[] { "branch_no", "branch_name" };
            base.SetDataGridViewColumns(this.dgvSearch, base.Name, 1);
        }

        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The date bounds span from midnight of the start day to the last moment of the end
            // day. A blank picker turns into a bare "%" pattern, and the batch number is sent as
            // SupcustNo.
            return new Model.SheetQueryParamsEntity { BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"), EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"), ItemNo = this.ucscitemNo.Value.Trim() + "%", ItemClsNo = this.ucscClsNo.Value.Trim() + "%", SubbranchNo = GVar.BranchNo + "%", SupcustNo = this.ucscCheckNo.Value.Trim() + "%", BranchNo = this.ucBranchNo.Value.Trim() + "%" };
        }

        public FrmStmPDItemDiff()
        {
            this.InitializeComponent();
            // Changes the title from the designer's "商品汇总" to this form's own caption.
            this.Text = "盘点差异";
        }
    }
}
