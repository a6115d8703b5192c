/*
 * Query form for a promotion-listing report by item class and branch, derived from FrmRptQuery
 * through the same hooks. InitGridViewColumns sets a grid of promotion columns, InitControls
 * presets a date window, and GetSqlWhereCondtions fills a SheetQueryParamsEntity from the pickers.
 * The dates are passed without being widened to whole days.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmMivotorSpecClsPp : Client.FormBase.FrmRptQuery
    {
        private System.ComponentModel.IContainer components;
        private UControls.UCDateTime ucdtStart;
        private UControls.UCSearchCode ucscClsNo;
        private UControls.UCSearchCode ucBranchNo;
        private UControls.UCDateTime ucdtEnd;
        public FrmMivotorSpecClsPp()
        {
            InitializeComponent();
            // This replaces the designer caption because it runs after InitializeComponent.
            this.Text = "类别品牌促销";
        }

        #region 调用基础方法
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("code_name", "名称", 120);
            dgvSearch.Add("branch_no", "分店编码", 80);
            dgvSearch.Add("branch_name", "分店名称", 80);
            dgvSearch.Add("special_type", "折扣类型", 100);
            dgvSearch.Add("vip_type", "会员类型", 100);
            dgvSearch.Add("reach_val", "买满(个)", 100);
            dgvSearch.Add("add_val", "增加(元)", 100);
            // The discount column is shown with percent formatting and right alignment, while the
            // other columns use the default layout.
            dgvSearch.Add("discount", "折扣", 100, EVMETOR.ExControls.AlignmentMethod.MiddleRight, false, EVMETOR.ExControls.GlobalFormatType.Percent, EVMETOR.ExControls.PriceGrantType.Property_qty_1);
            dgvSearch.Add("start_date", "起始日期", 120);
            dgvSearch.Add("end_date", "结束日期", 120);
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The number of days to look back comes from a system parameter parsed to an int, and
            // the end picker is set to today's date.
            int searchDay = Util.SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-searchDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates go through the default, culture-dependent DateTime.ToString, so the time part
            // held by each picker is sent as it is rather than set to the day's start or end.
            return new Model.SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
            };
        }
        #endregion

        #region 窗体设计部分
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMivotorSpecClsPp));
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscClsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 78);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 454);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // pnlContent
            // 
            // 
            // dgvSearch
            // 
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(742, 37);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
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
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(369, 37);
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Item_Cls4;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.CtlWidth = 85;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(553, 37);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch_AllEnableBranch;
            this.ucBranchNo.Size = new System.Drawing.Size(183, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 18, 23, 59, 54, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(191, 37);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmMivotorSpecClsPp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorSpecClsPp";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
