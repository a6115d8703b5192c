/*
 * Stock-count detail query form: it defines the result grid's columns, fills in a default date
 * range and turns the condition controls into a SheetQueryParamsEntity, through three overrides of
 * FrmRptQuery hooks. Every text filter it produces is a prefix pattern ending in "%". The designer
 * code places two date pickers and four search-code controls on the condition panel. The warehouse
 * control starts at "000" with its field and button disabled, so that value reaches the query
 * unless other code changes it.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    using System;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using EVMETOR.FOOD.BLL;
    using EVMETOR.FOOD.Client.UControls;
    using EVMETOR.FOOD.Client;
    using EVMETOR.FOOD.Client.FormBase;
    using EVMETOR.Renbenor.ExControls;
    using System.Windows.Forms;
    using EVMETOR.FOOD.Common;
    using EVMETOR.Renbenor.Util;
    using System.Drawing;
    using Microsoft.Reporting.WinForms;
    using System.Drawing.Imaging;
    using EVMETOR.FOOD.Model;

    /// <summary>
    ///  盘点查询
    /// </summary>
    public class FrmStmPDItemDetail : FrmRptQuery
    {
        private System.ComponentModel.IContainer components = null;
        private UCDateTime ucdtStart;
        private UCSearchCode ucscClsNo;
        private UCSearchCode ucscitemNo;
        private UCSearchCode ucscCheckNo;
        private UCSearchCode ucBranchNo;
        private UCDateTime ucdtEnd;

         public FrmStmPDItemDetail()
        {
            InitializeComponent();
            // Set after InitializeComponent so that this caption replaces the one the designer
            // assigns.
            this.Text = "盘点明细";
        }

        /// <summary>
        /// 初始化datagridview字段
        /// </summary>
        override protected void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list instead of appending
            // duplicate columns.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 120);
            this.dgvSearch.Add("branch_name", "分店名称", 120);
            this.dgvSearch.Add("check_no", "盘点批次", 120);
            this.dgvSearch.Add("sheet_no", "盘点单号", 120);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            // Money columns carry a price-grant type (SELECT for sale-price figures, COST for the
            // cost-price loss column), while the quantity columns use NONE.
            this.dgvSearch.Add("sale_price", "售价", 100, AlignmentMethod.CENTER, false, GlobalFormatType.MONEY_4, PriceGrantType.SELECT);
            this.dgvSearch.Add("stock_qty", "系统库存", 100, AlignmentMethod.CENTER, true, GlobalFormatType.NUM_2, PriceGrantType.NONE);
            this.dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.CENTER, true, GlobalFormatType.NUM_2, PriceGrantType.NONE);
            this.dgvSearch.Add("item_unit_no", "单位", 60);
            this.dgvSearch.Add("sheet_amt", "盘点金额", 100, AlignmentMethod.CENTER, true, GlobalFormatType.MONEY_2, PriceGrantType.SELECT);
            this.dgvSearch.Add("pricemoney", "盈亏金额(成本价)", 100, AlignmentMethod.CENTER, true, GlobalFormatType.MONEY_2, PriceGrantType.COST);
            this.dgvSearch.Add("salemoney", "盈亏金额(售价)", 100, AlignmentMethod.CENTER, true, GlobalFormatType.MONEY_2, PriceGrantType.SELECT);

            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 控件默认值
        /// </summary>
        override protected void InitControls()
        {
            // The look-back span comes from system parameter "Report_Query_day" under code "000",
            // with "30" as the default text.
            Int32 day = EVMETOR.Renbenor.Util.SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // With 30, the range runs from 30 days before today up to today; with 0, both ends are
            // today.
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        /// <summary>
        /// 获取SqlWhereCondtions
        /// </summary>
        override protected SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start date is pinned to 00:00:00 and the end date to 23:59:59.997, so the range
            // covers whole days. Each text value is trimmed before "%" is appended, so an empty
            // box becomes "%" and matches everything, and "01" becomes "01%". The stock-count
            // batch number is carried in SupcustNo.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                ItemNo = this.ucscitemNo.Value.Trim() + "%",
                ItemClsNo = this.ucscClsNo.Value.Trim() + "%",
                SupcustNo = this.ucscCheckNo.Value.Trim() + "%",
                BranchNo = this.ucBranchNo.Value.Trim() + "%"
            };
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscClsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscCheckNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.AutoScroll = true;
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscCheckNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.ShowBorder = false;
            this.pnlCondition.Size = new System.Drawing.Size(810, 109);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCheckNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(810, 423);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(808, 20);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 42);
            this.lblListTitle.Size = new System.Drawing.Size(808, 20);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(569, 66);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(665, 38);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(812, 537);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 36);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(169, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CtlWidth = 85;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(186, 66);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ITEMCLASS;
            this.ucscClsNo.Size = new System.Drawing.Size(182, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CtlWidth = 85;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(186, 38);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ITEM;
            this.ucscitemNo.Size = new System.Drawing.Size(182, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscCheckNo
            // 
            this.ucscCheckNo.BackValue = null;
            this.ucscCheckNo.CtlWidth = 85;
            this.ucscCheckNo.isButtonEnable = true;
            this.ucscCheckNo.isEnable = true;
            this.ucscCheckNo.Location = new System.Drawing.Point(372, 38);
            this.ucscCheckNo.MuteChoose = false;
            this.ucscCheckNo.Name = "ucscCheckNo";
            this.ucscCheckNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.STM_PD_BATCH;
            this.ucscCheckNo.Size = new System.Drawing.Size(183, 23);
            this.ucscCheckNo.TabIndex = 99;
            this.ucscCheckNo.Title = "盘点批号:";
            this.ucscCheckNo.TitleIsVisble = true;
            this.ucscCheckNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 85;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(372, 66);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BRANCHINFO;
            this.ucBranchNo.Size = new System.Drawing.Size(183, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 17, 23, 59, 55, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(15, 63);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmStmPDItemDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 537);
            this.Name = "FrmStmPDItemDetail";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
