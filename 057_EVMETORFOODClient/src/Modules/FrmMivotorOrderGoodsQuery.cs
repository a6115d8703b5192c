/*
 * Report query form on FrmRptQuery whose conditions are a date range, a brand picker, a cashier
 * picker and a disabled branch picker. InitControls sets both dates to today and the branch to
 * GVar.BranchNo and leaves brand and cashier unchanged. GetSqlWhereCondtions packs all five values
 * into a SheetQueryParamsEntity. InitGridViewColumns defines a grid with one row per item,
 * including customer and settlement fields. Unlike FrmMivotorOrderBack, it also positions the
 * inherited btnExtQuery.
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

    public class FrmMivotorOrderGoodsQuery : FrmRptQuery
    {
        private IContainer components = null;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private UCSearchCode ucscOperId;
        private UCSearchCode ucscPPNo;
        private UCSearchCode ucBranchNo;

        /// <summary>
        /// Creates the five condition controls. The SetChildIndex(x, 0) calls run in reverse of the
        /// Add order, so among these controls btnExtQuery ends at the back and ucscOperId at the
        /// front. The brand and cashier pickers start enabled with empty values, while ucBranchNo
        /// is disabled and its button is off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ucdtStart = new UCDateTime();
            this.ucscPPNo = new UCSearchCode();
            this.ucBranchNo = new UCSearchCode();
            this.ucdtEnd = new UCDateTime();
            this.ucscOperId = new UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            base.SuspendLayout();
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(0x3fb, 0x5b);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            this.pnlQuerry.Size = new System.Drawing.Size(0x3fb, 0x1b9);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 0x1a);
            this.btnSearch.Location = new System.Drawing.Point(0x209, 0x38);
            this.btnSearch.Size = new System.Drawing.Size(0x3e, 0x17);
            this.btnExtQuery.Location = new System.Drawing.Point(0x2e8, 0x34);
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtStart.DateValue = new DateTime(0x7dc, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(0x10, 0x1d);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 0x15);
            this.ucdtStart.TabIndex = 0x56;
            this.ucdtStart.Title = "开始日期:";
            this.ucscPPNo.BackValue = null;
            this.ucscPPNo.CtlWidth = 80;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(0xd7, 0x38);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = SearchCodeFlag.Brand;
            this.ucscPPNo.Size = new System.Drawing.Size(0xb2, 0x17);
            this.ucscPPNo.TabIndex = 0x62;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.TitleIsVisble = true;
            this.ucscPPNo.Value = "";
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(0x198, 0x1d);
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
            this.ucdtEnd.DateValue = new DateTime(0x7dc, 12, 11, 14, 0x33, 10, 0x7c);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(15, 0x38);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(0xc4, 0x16);
            this.ucdtEnd.TabIndex = 0x6c;
            this.ucdtEnd.Title = "结束时间:";
            this.ucscOperId.BackValue = null;
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(0xd8, 0x1c);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = SearchCodeFlag.Employee;
            this.ucscOperId.Size = new System.Drawing.Size(0xb2, 0x17);
            this.ucscOperId.TabIndex = 0x6d;
            this.ucscOperId.Title = "收 银 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x3fd, 0x219);
            base.Name = "FrmMivotorOrderGoodsQuery";
            this.Text = "订货查询";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public FrmMivotorOrderGoodsQuery()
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
            // An empty brand or cashier is passed as an empty string rather than left unset. Each
            // Trim throws on a null Value, and the dates use the culture-dependent default
            // ToString format.
            return new SheetQueryParamsEntity { 
                BeginDate = this.ucdtStart.DateValue.ToString(), EndDate = this.ucdtEnd.DateValue.ToString(), 
                OperID = this.ucscOperId.Value.Trim(), BrandNo = this.ucscPPNo.Value.Trim(), BranchNo = this.ucBranchNo.Value.Trim()
            };
        }

        protected override void InitControls()
        {
            // Both dates become midnight today because DateTime.Today has no time part. ucscOperId
            // and ucscPPNo are not reset here.
            this.ucdtStart.DateValue = DateTime.Today.Date;
            this.ucdtEnd.DateValue = DateTime.Today;
            ucBranchNo.Value = GVar.BranchNo;            
        }

        protected override void InitGridViewColumns()
        {
            // Clearing before adding means repeated calls rebuild the column list instead of
            // appending to it.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 0x46);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("flow_no", "订金单号", 120);
            this.dgvSearch.Add("oper_date", "销售时间", 100);
            this.dgvSearch.Add("item_no", "货号", 130);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("sale_qnty", "数量", 80, AlignmentMethod.CENTRE, true, GlobalFormatType.QUANTITY, PriceGrantType.NULL);
            // sale_price and sale_money pass PriceGrantType.Price, unlike the other numeric
            // columns. sale_price and order_amt pass false for the flag that sale_qnty and
            // sale_money set to true.
            this.dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.CENTRE, false, GlobalFormatType.SALEPRICE, PriceGrantType.Price);
            this.dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.CENTRE, true, GlobalFormatType.AMOUNT, PriceGrantType.Price);
            this.dgvSearch.Add("cust_no", "客户编号", 100);
            this.dgvSearch.Add("cust_name", "客户名称", 100);
            this.dgvSearch.Add("cust_tel", "客户电话", 100);
            this.dgvSearch.Add("order_amt", "单据订金", 100, AlignmentMethod.CENTRE, false, GlobalFormatType.AMOUNT, PriceGrantType.NULL);
            this.dgvSearch.Add("cust_addr", "客户地址", 100);
            this.dgvSearch.Add("oper_id", "收银员", 100);
            this.dgvSearch.Add("other1", "结算标志", 100);
            this.dgvSearch.Add("out_date", "结算日期", 100);
            this.dgvSearch.Add("other2", "小票单号", 100);
            this.dgvSearch.Add("memo", "备注", 100);
            // this.Name was set to the class name in InitializeComponent and is passed with the
            // grid to the base form's SetDataGridViewColumns.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
    }
}
