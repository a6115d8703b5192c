/*
 * Builds the query screen for a per-day over/short cash summary on top of FrmRptQuery, using three
 * overrides. InitControls presets the date range from a system parameter. InitGridViewColumns lays
 * out branch, date, payment type and three amount columns. GetSqlWhereCondtions copies the date,
 * cashier, payment type and branch filters into a SheetQueryParamsEntity. The designer disables
 * the branch picker and sets it to "000", and nothing here changes that.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    using EVMETOR.FOOD.Client.FormBase;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using EVMETOR.FOOD.Client.UControls;
    using EVMETOR.FOOD.Common;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.FOOD.Model;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for FrmMivotorCDKDaySummary.
    /// </summary>
    public class FrmMivotorCDKDaySummary : FrmRptQuery
    {
        #region Private Members

        private System.ComponentModel.IContainer components;
        private UCDateTime ucdtStart;
        private UCSearchCode ucBranchNo;
        
        /// <summary>
        /// 结束日期
        /// </summary>
        private UCDateTime ucdtEnd;
        /// <summary>
        /// 收银员
        /// </summary>
        private UCSearchCode ucscOperId;
        /// <summary>
        /// 付款方式
        /// </summary>
        private UCSearchCode ucPayWay;
        #endregion

        #region Public-Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmMivotorCDKDaySummary"/> class.
        /// </summary>
        public FrmMivotorCDKDaySummary()
        {
            this.InitializeComponent();

            // This is set after InitializeComponent because the designer assigns a different
            // caption; moving it earlier would let the designer's title win.
            this.Text = "长短款日汇总报表";
        }

        #endregion

        #region Protected-Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> The disposing. </param>
        protected override void Dispose(bool disposing)
        {
            // components is created only inside InitializeComponent, so the null check covers a
            // form whose designer setup never got that far.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private-Methods

        /// <summary>
        /// 得到查询参数
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity info = new SheetQueryParamsEntity();

            // ToString() with no format follows the current culture's default date and time
            // pattern, so the text passed on depends on the machine's regional settings.
            info.BeginDate = this.ucdtStart.DateValue.ToString();
            info.EndDate = this.ucdtEnd.DateValue.ToString();
            // Trimming keeps stray leading or trailing spaces out of the filter; a blank box
            // passes an empty string.
            info.OperID = this.ucscOperId.Value.Trim();
            info.PayWay = this.ucPayWay.Value.Trim ();
            // The picker is disabled and preset to "000", so this normally passes "000".
            info.BranchNo = this.ucBranchNo.Value.Trim();
            return info;
        }

        /// <summary>
        /// 初始化dataGridView的列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the list instead of appending
            // duplicate columns.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("branch_no", "机构编码编码", 100);
            this.dgvSearch.Add("oper_date", "销售日期", 120);
            this.dgvSearch.Add("pay_name", "付款方式", 100);
            // The three amount columns are right-aligned and use the two-decimal money format.
            this.dgvSearch.Add("sale_amount", "应缴金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Sheet_Money_2);
            this.dgvSearch.Add("payin_amount", "缴款金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Sheet_Money_2);
            this.dgvSearch.Add("c_diff", "长短款金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Sheet_Money_2);
            // This runs only after every column has been added, and the form's Name is passed
            // along with the grid.
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // Report_Query_day is read under "000", with the text "30" as the fallback, and then
            // converted to an int.
            int reportday = SIString.TryInt(EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // Negating the day count moves the start date back; with 30, the range runs from 30
            // days before today up to today.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-reportday);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMivotorCDKDaySummary));
            this.ucdtStart = new UCDateTime();
            this.ucBranchNo = new UCSearchCode();
            this.ucdtEnd = new UCDateTime();
            this.ucscOperId = new UCSearchCode();
            this.ucPayWay = new UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucPayWay);
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 121);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucPayWay, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 411);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(488, 79);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 45);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(169, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(412, 47);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = SearchCodeFlag.Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 16, 14, 51, 5, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(16, 78);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(170, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucscOperId
            // 
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(209, 47);
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = SearchCodeFlag.Cashier;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "收 银 员:";
            this.ucscOperId.Value = "";
            // 
            // ucPayWay
            // 
            this.ucPayWay.CtlWidth = 80;
            this.ucPayWay.isButtonEnable = true;
            this.ucPayWay.isEnable = true;
            this.ucPayWay.Location = new System.Drawing.Point(209, 79);
            this.ucPayWay.Name = "ucPayWay";
            this.ucPayWay.SearchFlag = SearchCodeFlag.PayWay;
            this.ucPayWay.Size = new System.Drawing.Size(178, 23);
            this.ucPayWay.TabIndex = 110;
            this.ucPayWay.Title = "付款方式:";
            this.ucPayWay.Value = "";
            // 
            // FrmMivotorCDKDaySummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorCDKDaySummary";
            this.Text = "收银流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
