using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules {
    /// <summary>
    /// Report form that lists direct inter-branch transfers line by line, with outgoing and
    /// incoming quantities and amounts.
    /// </summary>
    public class FrmDcmReplenishTraceState : FrmRptQuery {
        private IContainer components;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucBranchNO;
        private UCSearchCode ucDBranchNO;
        private UCSearchCode ucItemNO;
        private UCSearchCode ucBrandNO;
        private UCSearchCode ucClsNO;

        public FrmDcmReplenishTraceState() {
            this.InitializeComponent();
            // This is set after InitializeComponent because the designer code sets Text to the
            // class name, which would otherwise replace this title.
            Text = "直调明细";
        }

        protected override void InitGridViewColumns() {
            // The column list is cleared first so that calling this method again does not add the
            // columns twice.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "调出分店编码", 120);
            this.dgvSearch.Add("branch_name", "调出分店名称", 140);
            this.dgvSearch.Add("d_branch_no", "调入分店编码", 120);
            this.dgvSearch.Add("d_branch_name", "调入分店名称", 140);
            this.dgvSearch.Add("sheet_no", "单号", 120);
            this.dgvSearch.Add("voucher_no", "原始单号", 120);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_clsname", "类别名称", 120);
            this.dgvSearch.Add("item_brandname", "品牌名称", 120);
            this.dgvSearch.Add("do_qty", "调出数量", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.INT, PriceGrantType.NULL);
            this.dgvSearch.Add("do_amt", "调出金额", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.INT, PriceGrantType.BALPRICE);
            this.dgvSearch.Add("di_qty", "调入数量", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.INT, PriceGrantType.NULL);
            this.dgvSearch.Add("di_amt", "调入金额", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.INT, PriceGrantType.RETAILPRICE);
            this.dgvSearch.Add("valid_price", "实价", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.INT, PriceGrantType.BALPRICE);
            this.dgvSearch.Add("tax", "税率", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.INT, PriceGrantType.NULL);
            this.dgvSearch.Add("item_size", "规格", 80);
            this.dgvSearch.Add("unit_no", "单位", 80);
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls() {
            // The default range length comes from a system setting and falls back to "30" when the
            // setting is absent. With 30, the start date is today minus 30 days, so the range
            // covers 31 calendar days.
            int displaydate = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-displaydate);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// Only the dates, the two branch codes and the category code go into the query parameters.
        /// Branch and category values are trimmed, so input that is only spaces becomes an empty
        /// string.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions() {
            // The start date begins at midnight and the end date stops at .997 so the whole end
            // day is included. SQL Server datetime rounds .999 up to the next day.
            return new SheetQueryParamsEntity {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = ucBranchNO.Value.Trim(),
                D_branchNo = ucDBranchNO.Value.Trim(),
                ItemNo = ucItemNO.Value.Trim(),
                ItemClsNo = ucClsNO.Value.Trim(),
                BrandNo = ucBrandNO.Value.Trim(),
            };
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.components = new System.ComponentModel.Container();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucDBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucItemNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBrandNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucClsNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.AutoScroll = true;
            this.pnlCondition.Controls.Add(this.ucBrandNO);
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.ShowBorder = false;
            this.pnlCondition.Size = new System.Drawing.Size(810, 122);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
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
            this.pnlQuerry.Size = new System.Drawing.Size(810, 410);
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
            this.btnSearch.Location = new System.Drawing.Point(529, 92);
            this.btnSearch.Size = new System.Drawing.Size(65, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(651, 52);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(812, 537);
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 24, 14, 50, 57, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(14, 64);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 115;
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
            this.ucdtStart.Location = new System.Drawing.Point(15, 37);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 109;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.BackValue = null;
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(190, 34);
            this.ucBranchNO.MuteChoose = false;
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.NotContainDirect;
            this.ucBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNO.TabIndex = 116;
            this.ucBranchNO.Title = "调出分店:";
            this.ucBranchNO.TitleIsVisble = true;
            this.ucBranchNO.Value = "";
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.BackValue = null;
            this.ucDBranchNO.CtlWidth = 100;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(190, 64);
            this.ucDBranchNO.MuteChoose = false;
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.NotContainDirect;
            this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucDBranchNO.TabIndex = 117;
            this.ucDBranchNO.Title = "调入分店:";
            this.ucDBranchNO.TitleIsVisble = true;
            this.ucDBranchNO.Value = "";
            // 
            // ucItemNO
            // 
            this.ucItemNO.BackValue = null;
            this.ucItemNO.CtlWidth = 100;
            this.ucItemNO.isButtonEnable = true;
            this.ucItemNO.isEnable = true;
            this.ucItemNO.Location = new System.Drawing.Point(394, 34);
            this.ucItemNO.MuteChoose = false;
            this.ucItemNO.Name = "ucItemNO";
            this.ucItemNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ALL;
            this.ucItemNO.Size = new System.Drawing.Size(200, 23);
            this.ucItemNO.TabIndex = 118;
            this.ucItemNO.Title = "货    号:";
            this.ucItemNO.TitleIsVisble = true;
            this.ucItemNO.Value = "";
            // 
            // ucBrandNO
            // 
            this.ucBrandNO.BackValue = null;
            this.ucBrandNO.CtlWidth = 100;
            this.ucBrandNO.isButtonEnable = true;
            this.ucBrandNO.isEnable = true;
            this.ucBrandNO.Location = new System.Drawing.Point(13, 92);
            this.ucBrandNO.MuteChoose = false;
            this.ucBrandNO.Name = "ucBrandNO";
            this.ucBrandNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemBrandList;
            this.ucBrandNO.Size = new System.Drawing.Size(200, 23);
            this.ucBrandNO.TabIndex = 118;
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
            this.ucClsNO.Location = new System.Drawing.Point(394, 63);
            this.ucClsNO.MuteChoose = false;
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemClsList;
            this.ucClsNO.Size = new System.Drawing.Size(200, 23);
            this.ucClsNO.TabIndex = 118;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.TitleIsVisble = true;
            this.ucClsNO.Value = "";
            // 
            // FrmDcmReplenishTraceState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 537);
            this.Name = "FrmDcmReplenishTraceState";
            this.Text = "FrmDcmReplenishTraceState";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
