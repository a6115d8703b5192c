/*
 * Report query form built on FrmRptQuery, with a start date, an end date and a disabled branch
 * picker as its conditions. InitControls sets both dates to today and the branch to GVar.BranchNo.
 * GetSqlWhereCondtions copies those three control values into a SheetQueryParamsEntity.
 * InitGridViewColumns defines the result grid's columns by field key. The form holds no query or
 * data-loading code of its own.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    using EVMETOR.FOOD.Client.FormBase;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using EVMETOR.FOOD.Client.UControls;
    using EVMETOR.FOOD.Common;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.FOOD.Model;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class FrmMivotorOrderBack : FrmRptQuery
    {
        private IContainer components = null;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private UCSearchCode ucBranchNo;

        /// <summary>
        /// Adds the condition controls to the inherited panels while layout is suspended on all
        /// four containers, so the size and child changes apply in one pass at ResumeLayout. Each
        /// SetChildIndex(x, 0) moves x to the front, so ucdtEnd, moved last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ucdtStart = new UCDateTime();
            this.ucBranchNo = new UCSearchCode();
            this.ucdtEnd = new UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            base.SuspendLayout();
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(0x3fb, 80);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlQuerry.Size = new System.Drawing.Size(0x3fb, 0x1c4);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 0x1a);
            this.btnSearch.Location = new System.Drawing.Point(0x23e, 0x27);
            this.btnSearch.Size = new System.Drawing.Size(0x3e, 0x17);
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtStart.DateValue = new DateTime(0x7dc, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(0x10, 0x27);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(0xbc, 0x15);
            this.ucdtStart.TabIndex = 0x56;
            this.ucdtStart.Title = "开始日期:";
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(0x187, 40);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = SearchCodeFlag.Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(0xb2, 0x17);
            this.ucBranchNo.TabIndex = 0x67;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtEnd.DateValue = new DateTime(0x7dc, 12, 11, 0x17, 0x3b, 0x3b, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(0xcb, 40);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(0xbc, 0x16);
            this.ucdtEnd.TabIndex = 0x6c;
            this.ucdtEnd.Title = "结束时间:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x3fd, 0x219);
            base.Name = "FrmMivotorOrderBack";
            this.Text = "订金和挂账回款";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public FrmMivotorOrderBack()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // DateValue.ToString() uses the current culture's default format, so the BeginDate and
            // EndDate text depends on the machine's culture settings. Trim throws if the branch
            // Value is null.
            return new SheetQueryParamsEntity { 
                BeginDate = this.ucdtStart.DateValue.ToString(), EndDate = this.ucdtEnd.DateValue.ToString(), BranchNo = ucBranchNo.Value.Trim()
            };
        }

        protected override void InitControls()
        {
            // DateTime.Today already has a zero time part, so both dates are set to midnight today
            // and the designer values are overwritten.
            this.ucdtStart.DateValue = DateTime.Today.Date;
            this.ucdtEnd.DateValue = DateTime.Today;
            // Replaces the designer's "000" with GVar.BranchNo, which GetSqlWhereCondtions later
            // reads, since the picker itself is disabled.
            ucBranchNo.Value = GVar.BranchNo;
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the columns instead of appending
            // duplicates.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("flow_no", "单号", 150);
            this.dgvSearch.Add("oper_date", "销售时间", 100);
            this.dgvSearch.Add("temp_cust_no", "临时客户编码", 100);
            this.dgvSearch.Add("temp_cust_name", "临时客户名称", 100);
            this.dgvSearch.Add("pay_name", "付款名称", 120);
            this.dgvSearch.Add("sale_amount", "销售金额", 100, AlignmentMethod.CENTRE, true, GlobalFormatType.AMOUNT, PriceGrantType.NULL);
            this.dgvSearch.Add("sell_way", "销售方式", 100);
            this.dgvSearch.Add("pay_amount", "付款金额", 100, AlignmentMethod.CENTRE, true, GlobalFormatType.AMOUNT, PriceGrantType.NULL);
            this.dgvSearch.Add("oper_id", "收银员编码", 100);
            this.dgvSearch.Add("oper_name", "收银员名称", 100);
            this.dgvSearch.Add("memo", "备注", 100);
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
    }
}
