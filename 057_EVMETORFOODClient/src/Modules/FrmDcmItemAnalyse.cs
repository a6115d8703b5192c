/*
 * Builds a query screen for transfer-sheet line items, with columns for the outgoing and incoming
 * branch, sheet, item, quantity, amount and operator. Its overrides of FrmRptQuery hooks each
 * supply one piece: the grid layout, a default date window taken from a system parameter, and a
 * filter entity read from the condition controls. The condition panel holds two date pickers and
 * five code pickers, and their trimmed values become that entity.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmDcmItemAnalyse : FrmRptQuery
    {
        private IContainer components;
        private UCSearchCode ucBrandNO;
        private UCSearchCode ucClsNO;
        private UCSearchCode ucItemNO;
        private UCSearchCode ucDBranchNO;
        private UCSearchCode ucBranchNO;
        /// <summary>
        /// These date pickers bound the query; InitControls resets their values and
        /// GetSqlWhereCondtions formats them.
        /// </summary>
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;

        public FrmDcmItemAnalyse()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from stacking a second set of columns onto the
            // grid.
            dgvSearch.ListColumn.Clear();

            //调拨单明细
            dgvSearch.Add("branch_no", "调出仓库编码", 120);
            dgvSearch.Add("branch_name", "调出仓库名称", 140);
            dgvSearch.Add("d_branch_no", "调入仓库编码", 120);
            dgvSearch.Add("d_branch_name", "调入仓库名称",140);
            dgvSearch.Add("sheet_no", "单号", 100);
            dgvSearch.Add("voucher_no", "原始单号", 120);      
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            dgvSearch.Add("item_brandname", "品牌名称", 120);   
            dgvSearch.Add("do_qty", "调出数量", 80);
            dgvSearch.Add("do_amt", "调出金额", 80);
            dgvSearch.Add("di_qty", "调入数量", 80);
            dgvSearch.Add("di_amt", "调入金额", 80);
            dgvSearch.Add("valid_price", "实价", 80);
            dgvSearch.Add("tax", "税率", 80);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("oper_id", "操作员", 80);
            dgvSearch.Add("oper_name", "操作员名称", 80);
            dgvSearch.Add("oper_date", "操作时间", 120);

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // Looks back a configurable number of days, with "30" passed as the fallback value.
            // With 30 and today on the 31st of a 31-day month, the start becomes the 1st.
            int dayCount = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-dayCount);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are widened to whole days, so a single chosen day runs from 00:00:00 through
            // 23:59:59.997. This covers the whole end day without reaching the following midnight.
            // An untouched code picker keeps its designer value "" and contributes an empty
            // string.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = ucBranchNO.Value.Trim(),
                D_branchNo = ucDBranchNO.Value.Trim(),
                ItemClsNo = ucClsNO.Value.Trim(),
                ItemNo = ucItemNO.Value.Trim(),
                BrandNo = ucBrandNO.Value.Trim(),
            };
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucBrandNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucClsNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucItemNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucDBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Size = new System.Drawing.Size(1019, 125);
            this.pnlCondition.Controls.Add(this.ucBrandNO);
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucClsNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBrandNO, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 407);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(586, 99);
            this.btnSearch.Size = new System.Drawing.Size(73, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucBrandNO
            // 
            this.ucBrandNO.BackValue = null;
            this.ucBrandNO.CtlWidth = 100;
            this.ucBrandNO.isButtonEnable = true;
            this.ucBrandNO.isEnable = true;
            this.ucBrandNO.Location = new System.Drawing.Point(18, 92);
            this.ucBrandNO.MuteChoose = false;
            this.ucBrandNO.Name = "ucBrandNO";
            this.ucBrandNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Brand;
            this.ucBrandNO.Size = new System.Drawing.Size(200, 23);
            this.ucBrandNO.TabIndex = 132;
            this.ucBrandNO.Title = "品    牌:";
            this.ucBrandNO.TitleIsVisble = true;
            this.ucBrandNO.Value = "";
            // 
            // ucClsNO
            // 
            this.ucClsNO.BackValue = null;
            this.ucClsNO.CtlWidth = 100;
            this.ucClsNO.isButtonEnable = true;
            this.ucClsNO.isEnable = true;
            this.ucClsNO.Location = new System.Drawing.Point(459, 64);
            this.ucClsNO.MuteChoose = false;
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemCls;
            this.ucClsNO.Size = new System.Drawing.Size(200, 23);
            this.ucClsNO.TabIndex = 131;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.TitleIsVisble = true;
            this.ucClsNO.Value = "";
            // 
            // ucItemNO
            // 
            this.ucItemNO.BackValue = null;
            this.ucItemNO.CtlWidth = 100;
            this.ucItemNO.isButtonEnable = true;
            this.ucItemNO.isEnable = true;
            this.ucItemNO.Location = new System.Drawing.Point(459, 34);
            this.ucItemNO.MuteChoose = false;
            this.ucItemNO.Name = "ucItemNO";
            this.ucItemNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.NoChoose;
            this.ucItemNO.Size = new System.Drawing.Size(200, 23);
            this.ucItemNO.TabIndex = 130;
            this.ucItemNO.Title = "货    号:";
            this.ucItemNO.TitleIsVisble = true;
            this.ucItemNO.Value = "";
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.BackValue = null;
            this.ucDBranchNO.CtlWidth = 100;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(224, 64);
            this.ucDBranchNO.MuteChoose = false;
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchAndSupcust;
            this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucDBranchNO.TabIndex = 129;
            this.ucDBranchNO.Title = "调入分店:";
            this.ucDBranchNO.TitleIsVisble = true;
            this.ucDBranchNO.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.BackValue = null;
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(224, 34);
            this.ucBranchNO.MuteChoose = false;
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchAndSupcust;
            this.ucBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNO.TabIndex = 128;
            this.ucBranchNO.Title = "调出分店:";
            this.ucBranchNO.TitleIsVisble = true;
            this.ucBranchNO.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 28, 14, 50, 53, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(19, 64);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 127;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(20, 37);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 126;
            this.ucdtStart.Title = "开始日期:";
            // 
            // FrmDcmItemAnalyse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmDcmItemAnalyse";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
