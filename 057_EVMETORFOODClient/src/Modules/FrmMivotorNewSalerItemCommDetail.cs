/*
 * Builds a report form listing each salesperson's commission per item for the current branch. The
 * base report form drives the flow: InitGridViewColumns defines the grid, InitControls seeds a
 * date range from a system parameter, and GetSqlWhereCondtions packs the picker values, the
 * session branch and the session operator into a SheetQueryParamsEntity for the query. One grid
 * column appears only when a system parameter turns on profit-based commission.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    #region 引用命名空间
    using System;
    using Base;
    using UControls;
    using Common;
    using BLL;
    using Model;
    using Util;
    using SIString = EVMETOR.Renbenor.Util.SIString;
    #endregion

    /// <summary>
    /// 营业员商品提成明细
    /// </summary>
    public class FrmMivotorNewSalerItemCommDetail : FormBase.FrmRptQuery
    {
        #region 构造函数
        public FrmMivotorNewSalerItemCommDetail()
        {
            // InitializeComponent creates the date and code pickers, so it must run before
            // anything reads them; the title set after it repeats the one the designer already
            // assigns.
            InitializeComponent();

            Text = "营业员商品提成明细";
        }
        #endregion

        #region 加载表格列
        /// <summary>
        /// 加载表格列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from appending the same columns a second time.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_name", "品名", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.QTY_DECIMAL, EVMETOR.ExControls.PriceGrantType.SALE);
            dgvSearch.Add("sale_money", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.AMOUNT, EVMETOR.ExControls.PriceGrantType.SALE);
            dgvSearch.Add("deduct_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.AMOUNT, EVMETOR.ExControls.PriceGrantType.SALE);
            dgvSearch.Add("deduct_rate", "提成比率", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, false, EVMETOR.ExControls.GlobalFormatType.RATE_PRICE, EVMETOR.ExControls.PriceGrantType.SALE);

            // 营业员提成是否参考毛利计算
            if (GCommonBll.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
            {
                // Added only when parameter saleman_deduct_profit of branch 000 reads exactly "1";
                // its fallback "0" and any other value leave the column out.
                dgvSearch.Add("profit_amt", "参考毛利", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.AMOUNT, EVMETOR.ExControls.PriceGrantType.SALE);
            }

            // Runs after the conditional add so that the optional column is part of the layout
            // applied under this form's Name.
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }
        #endregion


        #region 功能实现

        #region 初始化加载条件
        /// <summary>
        /// 初始化加载条件
        /// </summary>
        protected override void InitControls()
        {
            // With the parameter at 30, which is also its fallback, the start picker lands 30 days
            // before today and the end picker on today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = DateTime.Today;
        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        ///<returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates go out as yyyy-MM-dd, so any time of day is dropped; branch and operator come
            // from session globals rather than pickers, so the query is always tied to the
            // logged-in branch and operator, while empty pickers give empty strings.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity
                                                {
                                                    BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                                                    EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                                                    SaleMan =ucscSaleMan.Value.Trim(), 
                                                    BranchNo = GVar.BranchNo,
                                                    OperIDEqual = GOper.OperId,
                                                    BrandNo = ucscBrand.Value.Trim(),
                                                    ItemClsNo = ucscCls.Value.Trim(),
                                                    ItemNo = ucscItem.Value.Trim()
                                                };
            return entity;
        }
        #endregion
        #endregion

        #region Designer generated code 用户非手工添加
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent; when disposing is false only the base
            // cleanup runs.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// 非手工添加
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new UCDateTime();
            this.ucdtEnd = new UCDateTime();
            this.ucscSaleMan = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscBrand = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscCls = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscItem = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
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
            this.ucscSaleMan.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SaleMan;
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
            this.ucscBrand.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemBrand;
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
            this.ucscCls.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemClass;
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
            this.ucscItem.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Item;
            this.ucscItem.Size = new System.Drawing.Size(178, 23);
            this.ucscItem.TabIndex = 112;
            this.ucscItem.Title = "货    号:";
            this.ucscItem.TitleIsVisble = true;
            this.ucscItem.Value = "";
            // 
            // FrmMivotorNewSalerItemCommDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorNewSalerItemCommDetail";
            this.Text = "营业员商品提成明细";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The six condition controls, each read once in GetSqlWhereCondtions: the two dates, then
        /// the salesperson, brand, class and item codes.
        /// </summary>
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscSaleMan;
        private UCSearchCode ucscBrand;
        private UCSearchCode ucscCls;
        private UCSearchCode ucscItem;

        #endregion
    }
}
