#region Using Directives

using System;

using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;

using PriceGrantType = EVMETOR.ExControls.PriceGrantType;

using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;

using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

using EVMETOR.Renbenor.BLL;
#endregion

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 直调明细查询
    /// </summary>
    public class FrmDcmReplenishTraceState : FrmRptQuery
    {
        private System.ComponentModel.IContainer components;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucBranchNO;
        private UCSearchCode ucDBranchNO;
        private UCSearchCode ucItemNO;
        private UCSearchCode ucBrandNO;
        private UCSearchCode ucClsNO;
        private ComboBoxEx cbxTransNo;
        private LabelEx labelEx1;

        public FrmDcmReplenishTraceState()
        {
            InitializeComponent();
            
            this.Text = "直调明细";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtEnd = new UCDateTime();
            this.ucdtStart = new UCDateTime();
            this.ucBranchNO = new UCSearchCode();
            this.ucDBranchNO = new UCSearchCode();
            this.ucItemNO = new UCSearchCode();
            this.ucBrandNO = new UCSearchCode();
            this.ucClsNO = new UCSearchCode();
            this.labelEx1 = new LabelEx(this.components);
            this.cbxTransNo = new ComboBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.cbxTransNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucBrandNO);
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new Size(1019, 134);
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
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbxTransNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new Size(1019, 398);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new Point(697, 34);
            this.btnSearch.Size = new Size(65, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new Point(744, 52);
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new DateTime(2012, 12, 24, 14, 50, 57, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new Point(14, 64);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new Size(171, 22);
            this.ucdtEnd.TabIndex = 115;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new Point(15, 37);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new Size(170, 21);
            this.ucdtStart.TabIndex = 109;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.BackValue = null;
            this.ucBranchNO.CodeName = null;
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new Point(227, 34);
            this.ucBranchNO.MuteChoose = false;
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = SearchCodeFlag.Branch;
            this.ucBranchNO.ShowName = false;
            this.ucBranchNO.Size = new Size(200, 23);
            this.ucBranchNO.TabIndex = 116;
            this.ucBranchNO.Title = "调出分店:";
            this.ucBranchNO.TitleIsVisble = true;
            this.ucBranchNO.Value = "";
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.BackValue = null;
            this.ucDBranchNO.CodeName = null;
            this.ucDBranchNO.CtlWidth = 100;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new Point(227, 64);
            this.ucDBranchNO.MuteChoose = false;
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = SearchCodeFlag.Branch;
            this.ucDBranchNO.ShowName = false;
            this.ucDBranchNO.Size = new Size(200, 23);
            this.ucDBranchNO.TabIndex = 117;
            this.ucDBranchNO.Title = "调入分店:";
            this.ucDBranchNO.TitleIsVisble = true;
            this.ucDBranchNO.Value = "";
            // 
            // ucItemNO
            // 
            this.ucItemNO.BackValue = null;
            this.ucItemNO.CodeName = null;
            this.ucItemNO.CtlWidth = 100;
            this.ucItemNO.isButtonEnable = true;
            this.ucItemNO.isEnable = true;
            this.ucItemNO.Location = new Point(466, 34);
            this.ucItemNO.MuteChoose = false;
            this.ucItemNO.Name = "ucItemNO";
            this.ucItemNO.SearchFlag = SearchCodeFlag.Item;
            this.ucItemNO.ShowName = false;
            this.ucItemNO.Size = new Size(200, 23);
            this.ucItemNO.TabIndex = 118;
            this.ucItemNO.Title = "货    号:";
            this.ucItemNO.TitleIsVisble = true;
            this.ucItemNO.Value = "";
            // 
            // ucBrandNO
            // 
            this.ucBrandNO.BackValue = null;
            this.ucBrandNO.CodeName = null;
            this.ucBrandNO.CtlWidth = 100;
            this.ucBrandNO.isButtonEnable = true;
            this.ucBrandNO.isEnable = true;
            this.ucBrandNO.Location = new Point(13, 92);
            this.ucBrandNO.MuteChoose = false;
            this.ucBrandNO.Name = "ucBrandNO";
            this.ucBrandNO.SearchFlag = SearchCodeFlag.Brand;
            this.ucBrandNO.ShowName = false;
            this.ucBrandNO.Size = new Size(200, 23);
            this.ucBrandNO.TabIndex = 118;
            this.ucBrandNO.Title = "品    牌:";
            this.ucBrandNO.TitleIsVisble = true;
            this.ucBrandNO.Value = "";
            // 
            // ucClsNO
            // 
            this.ucClsNO.BackValue = null;
            this.ucClsNO.CodeName = null;
            this.ucClsNO.CtlWidth = 100;
            this.ucClsNO.isButtonEnable = true;
            this.ucClsNO.isEnable = true;
            this.ucClsNO.Location = new Point(466, 63);
            this.ucClsNO.MuteChoose = false;
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.SearchFlag = SearchCodeFlag.ItemCls;
            this.ucClsNO.ShowName = false;
            this.ucClsNO.Size = new Size(200, 23);
            this.ucClsNO.TabIndex = 118;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.TitleIsVisble = true;
            this.ucClsNO.Value = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = Color.Transparent;
            this.labelEx1.Location = new Point(231, 95);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new Size(59, 12);
            this.labelEx1.TabIndex = 119;
            this.labelEx1.Text = "单据类型:";
            this.labelEx1.UserProperty = "";
            // 
            // cbxTransNo
            // 
            this.cbxTransNo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxTransNo.FormattingEnabled = true;
            this.cbxTransNo.Items.AddRange(new object[] {
            "全部",
            "调出",
            "调入"});
            this.cbxTransNo.Location = new Point(293, 92);
            this.cbxTransNo.Name = "cbxTransNo";
            this.cbxTransNo.Size = new Size(134, 20);
            this.cbxTransNo.TabIndex = 120;
            // 
            // FrmDcmReplenishTraceState
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1021, 537);
            this.Name = "FrmDcmReplenishTraceState";
            this.Text = "FrmDcmReplenishTraceState";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Protect Methods

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "调出分店编码", 120);
            dgvSearch.Add("branch_name", "调出分店名称", 140);
            dgvSearch.Add("d_branch_no", "调入分店编码", 120);
            dgvSearch.Add("d_branch_name", "调入分店名称", 140);
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("voucher_no", "原始单号", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            dgvSearch.Add("item_brandname", "品牌名称", 120);
            dgvSearch.Add("do_qty", "调出数量", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.Qty, PriceGrantType.Null);
            // Amount columns use a price-permission type, unlike the quantity columns.
            dgvSearch.Add("do_amt", "调出金额", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.Cost_Price, PriceGrantType.None_Cost);
            dgvSearch.Add("di_qty", "调入数量", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.Qty, PriceGrantType.Null);
            dgvSearch.Add("di_amt", "调入金额", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.Cost_Price, PriceGrantType.None_Cost);
            dgvSearch.Add("valid_price", "实价", 80, AlignmentMethod.RIGHT, false, GlobalFormatType.Cost_Price, PriceGrantType.None_Cost);
            dgvSearch.Add("tax", "税率", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.Qty, PriceGrantType.Null);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            // Must run after all columns are added, since it applies the saved layout for this
            // form's name.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// 日期初始化
        /// </summary>
        protected override void InitControls()
        {
            // Default look-back window comes from a system parameter, falling back to "30" days
            // when absent; e.g. 30 gives today minus 30 days to today.
            int ndays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-ndays);
            ucdtEnd.DateValue = DateTime.Today;
            
            // Selects "全部" so the first query is unfiltered by direction; without it the combo
            // text is empty and no TransNo is set either.
            cbxTransNo.SelectedIndex = 0;
        }
        /// <summary>
        /// 获取Sql条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqlParams = new SheetQueryParamsEntity();
            // Start is truncated to midnight so the whole first day is included regardless of the
            // picker's time part.
            sqlParams.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
            // End bound is the last representable instant of the day in SQL Server datetime (3 ms
            // resolution), so rows stamped late on the end date are included; 23:59:59.999 would
            // round up to the next midnight.
            sqlParams.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");
            // Empty code values are passed through as empty strings rather than null.
            sqlParams.BranchNo = ucBranchNO.Value.Trim();
            sqlParams.D_branchNo = ucDBranchNO.Value.Trim();
            sqlParams.ItemNo = ucItemNO.Value.Trim();
            sqlParams.ItemClsNo = ucClsNO.Value.Trim();
            sqlParams.BrandNo = ucBrandNO.Value.Trim();
            // Direction is matched on the displayed item text, so these literals must stay
            // identical to the combo items; "全部" leaves TransNo unset, meaning no direction
            // filter.
            if (cbxTransNo.Text == "调出")
            {
                sqlParams.TransNo = "DO";
            }
            else if (cbxTransNo.Text == "调入")
            {
                sqlParams.TransNo = "DI";
            }

            return sqlParams;
        }

        #endregion
    }
}
