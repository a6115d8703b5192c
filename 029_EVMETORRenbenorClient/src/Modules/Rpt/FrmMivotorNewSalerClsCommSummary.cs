/*
 * Summarises salesperson commission by item category on top of FrmRptQuery. InitGridViewColumns
 * defines the result grid, adding a reference-profit column only when a system parameter enables
 * it, and passes the grid to the base form. InitControls sets the default date range.
 * GetSqlWhereCondtions packs the picker values, plus the session's branch and operator, into a
 * SheetQueryParamsEntity.
 */
namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    using EVMETOR.Renbenor.BLL;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using EVMETOR.Renbenor.Client.Common;
    using EVMETOR.Renbenor.Client.FormBase;
    using EVMETOR.Renbenor.Client.UControls;
    using EVMETOR.Renbenor.Common.Global;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.Renbenor.Model;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 营业员提成查询
    /// </summary>
    public class FrmMivotorNewSalerClsCommSummary : FrmRptQuery
    {
        /// <summary>
        /// Condition pickers: each UCSearchCode is bound by SearchFlag to salesmen, brands, item
        /// classes or items, and its Value is read as a code.
        /// </summary>
        private IContainer components = null;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscSaleMan;
        private UCSearchCode ucscBrand;
        private UCSearchCode ucscCls;
        private UCSearchCode ucscItem;

        /// <summary>
        /// 清除在使用的资源
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscSaleMan = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscBrand = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscCls = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscItem = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscItem);
            this.pnlCondition.Controls.Add(this.ucscCls);
            this.pnlCondition.Controls.Add(this.ucscBrand);
            this.pnlCondition.Controls.Add(this.ucscSaleMan);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 89);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSaleMan, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscBrand, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCls, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscItem, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 443);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(584, 26);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 26);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(178, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 13, 14, 51, 8, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(194, 26);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(178, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucscSaleMan
            // 
            this.ucscSaleMan.BackValue = null;
            this.ucscSaleMan.CtlWidth = 80;
            this.ucscSaleMan.isButtonEnable = true;
            this.ucscSaleMan.isEnable = true;
            this.ucscSaleMan.Location = new System.Drawing.Point(381, 26);
            this.ucscSaleMan.MuteChoose = false;
            this.ucscSaleMan.Name = "ucscSaleMan";
            this.ucscSaleMan.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Salesman;
            this.ucscSaleMan.Size = new System.Drawing.Size(178, 23);
            this.ucscSaleMan.TabIndex = 109;
            this.ucscSaleMan.Title = "营 业 员:";
            this.ucscSaleMan.TitleIsVisble = true;
            this.ucscSaleMan.Value = "";
            // 
            // ucscBrand
            // 
            this.ucscBrand.BackValue = null;
            this.ucscBrand.CtlWidth = 80;
            this.ucscBrand.isButtonEnable = true;
            this.ucscBrand.isEnable = true;
            this.ucscBrand.Location = new System.Drawing.Point(11, 54);
            this.ucscBrand.MuteChoose = false;
            this.ucscBrand.Name = "ucscBrand";
            this.ucscBrand.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Brand;
            this.ucscBrand.Size = new System.Drawing.Size(178, 23);
            this.ucscBrand.TabIndex = 110;
            this.ucscBrand.Title = "品    牌:";
            this.ucscBrand.TitleIsVisble = true;
            this.ucscBrand.Value = "";
            // 
            // ucscCls
            // 
            this.ucscCls.BackValue = null;
            this.ucscCls.CtlWidth = 80;
            this.ucscCls.isButtonEnable = true;
            this.ucscCls.isEnable = true;
            this.ucscCls.Location = new System.Drawing.Point(194, 55);
            this.ucscCls.MuteChoose = false;
            this.ucscCls.Name = "ucscCls";
            this.ucscCls.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemCls;
            this.ucscCls.Size = new System.Drawing.Size(178, 23);
            this.ucscCls.TabIndex = 111;
            this.ucscCls.Title = "类    别:";
            this.ucscCls.TitleIsVisble = true;
            this.ucscCls.Value = "";
            // 
            // ucscItem
            // 
            this.ucscItem.BackValue = null;
            this.ucscItem.CtlWidth = 80;
            this.ucscItem.isButtonEnable = true;
            this.ucscItem.isEnable = true;
            this.ucscItem.Location = new System.Drawing.Point(381, 56);
            this.ucscItem.MuteChoose = false;
            this.ucscItem.Name = "ucscItem";
            this.ucscItem.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Item;
            this.ucscItem.Size = new System.Drawing.Size(178, 23);
            this.ucscItem.TabIndex = 112;
            this.ucscItem.Title = "货    号:";
            this.ucscItem.TitleIsVisble = true;
            this.ucscItem.Value = "";
            // 
            // FrmMivotorNewSalerClsCommSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorNewSalerClsCommSummary";
            this.Text = "营业员类别提成汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        public FrmMivotorNewSalerClsCommSummary()
        {
            InitializeComponent();

            this.Text = "营业员类别提成汇总";
        }
        /// <summary>
        /// 设置DataGridView数据表格列头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the columns from doubling if this method runs again.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Qty, PriceGrantType.LargePurchase);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Amt, PriceGrantType.LargePurchase);
            dgvSearch.Add("deduct_amt", "提成金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Amt, PriceGrantType.LargePurchase);
            dgvSearch.Add("deduct_rate", "提成比率", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Rate, PriceGrantType.LargePurchase);
            // profit_amt is appended only when parameter saleman_deduct_profit equals "1"; with
            // the default "0" the grid has ten columns.
            if (GCommonBll.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
            {
                dgvSearch.Add("profit_amt", "参考毛利", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Amt, PriceGrantType.LargePurchase);
            }

            // Hands the finished column list to the base form keyed by this.Name, so renaming the
            // form changes that key.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// 初始化控件信息
        /// </summary>
        protected override void InitControls()
        {
            // Reads Report_Query_day, not the Query_Day parameter that the document list uses;
            // with the default "30" the range runs from midnight 30 days ago to today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        /// <summary>
        /// 构造查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are cut to yyyy-MM-dd, so the time parts the pickers hold are not sent; branch
            // and operator come from the logged-in session (GVar, GOper) rather than from the
            // form, so the user cannot choose them here.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                SaleMan = this.ucscSaleMan.Value.Trim(),
                BranchNo = GVar.BranchNo,
                OperIDEqual = GOper.OperId,
                BrandNo = ucscBrand.Value.Trim(),
                ItemClsNo = ucscCls.Value.Trim(),
                ItemNo = ucscItem.Value.Trim(),

            };
        }
    }
}
