/*
 * Builds a cashier payment report form on top of FrmRptQuery. InitGridViewColumns lays out branch,
 * date and cashier columns, followed by one amount column per payment way. InitControls fills the
 * start and end pickers from the OperPay_DefaultDateTime system parameter and sets the branch box
 * from GVar.BranchNo. GetSqlWhereCondtions turns the pickers and code boxes into a
 * SheetQueryParamsEntity. The pickers are the state the overrides share, so the query uses the
 * dates InitControls set unless the user edits them.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 按日统计收款员交易总汇
    /// </summary>
    public class FrmMivotorDayPay : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {

        #region 属性
        private IContainer components;
        /// <summary>
        /// Start of the query range; GetSqlWhereCondtions sends both its date and its time of day.
        /// </summary>
        private UCDateTime ucdtStart;
        /// <summary>
        /// Branch filter; InitControls loads it from GVar.BranchNo.
        /// </summary>
        private UCSearchCode ucBranchNo;
        private UCDateTime ucdtEnd;
        /// <summary>
        /// Cashier filter; its trimmed Value is sent as OperID.
        /// </summary>
        private UCSearchCode ucscOperId;

        #endregion

        #region 初始化
        /// <summary>
        /// Releases the component container only on an explicit dispose, then always lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the form and its three panels while controls are added and sized,
        /// then resumed at the end so positions are computed once. Each SetChildIndex(…, 0) call
        /// moves a control to the front of the z-order, so the last control named ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscOperId = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 96);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 436);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(687, 69);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 41);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = true;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(612, 41);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(37));
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "分店仓库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 12, 14, 51, 9, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(217, 41);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(196, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucscOperId
            // 
            this.ucscOperId.BackValue = null;
            this.ucscOperId.CodeName = null;
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(419, 41);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(4));
            this.ucscOperId.ShowName = false;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "收 银 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // FrmMivotorDayPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorDayPay";
            this.Text = "收银日报(日期)";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public FrmMivotorDayPay()
            : base()
        {
            // The overrides below read the pickers and code boxes, which stay null until this call
            // creates them.
            InitializeComponent();
        }

        #endregion

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeat call from adding every column a second time.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("oper_date", "操作日期", 100);
            this.dgvSearch.Add("oper_id", "收银员", 100);
            this.dgvSearch.Add("oper_name", "收银员姓名", 100);
            // From here on the money columns are right-aligned and formatted as AmtIn; the text
            // columns above keep the default alignment.
            this.dgvSearch.Add("sale_cash_rmb", "人民币现金", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_cash_hkd", "港币现金", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_cash_usd", "美元现金", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_bill_rmb", "支票", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_card_bank", "信用卡", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_card_sav", "储值卡", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_card_sax", "项目储值付款", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_card_shp", "购物卡", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("trade_cash_gz", "挂账", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_gzh", "挂账回款", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_card_VIP", "积分付款", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("trade_cash_djf", "订金付款", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("trade_cash_ord", "订金付款(订货)", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("other_payway", "其它方式", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("give_cash_rmb", "赠送", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_chg", "抹零金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_sum", "合计", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("sale_sumNotChG", "不含抹零合计", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.None);
            this.dgvSearch.Add("oper_signe", "收款员签名", 100);

            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);

            // Rows are grouped by branch code, and the branch code and name cells are merged,
            // through the inherited GroupColumns and MergeColumns settings.
            this.GroupColumns = new String[] { "branch_no" };
            this.MergeColumns = new string[] { "branch_no", "branch_name" };
        }

        protected override void InitControls()
        {
            string dts = GCommonBll.GetSysParm("OperPay_DefaultDateTime").Trim();
            if (dts != "0")
            {
                // When a preset range is used, the end picker's EndDate flag, which is true from
                // the designer, is cleared.
                this.ucdtEnd.EndDate = false;
                // Without a '至', IndexOf returns -1 and the Substring call below throws
                // ArgumentOutOfRangeException.
                int idx = dts.IndexOf('至');
                string BeginTime = dts.Substring(0, idx).Trim();
                string EndTime = (dts.Substring(idx + 1, dts.Length - (idx + 1))).Trim();

                // Only the difference of the two day numbers is used, as a day offset for the
                // start. For example, with "01 08:00:00至02 08:00:00", daySE is 1 − 2 = −1, so the
                // start becomes yesterday 08:00:00 and the end today 08:00:00.
                var daySE = Convert.ToInt32(BeginTime.Substring(0, 2)) - Convert.ToInt32(EndTime.Substring(0, 2));

                // Starts from midnight today, then adds the day offset and the hour, minute and
                // second fields. A part shorter than 11 characters makes Substring throw, and a
                // non-numeric field makes Convert.ToInt32 throw FormatException.
                ucdtStart.DateValue = DateTime.Today.Date.AddDays(daySE)
                    .AddHours(Convert.ToInt32(BeginTime.Substring(3, 2)))
                    .AddMinutes(Convert.ToInt32(BeginTime.Substring(6, 2)))
                    .AddSeconds(Convert.ToInt32(BeginTime.Substring(9, 2)));

                // End time fields are read at positions 3, 6 and 9, the same as the start, so
                // EndTime follows the same "dd HH:mm:ss" layout as BeginTime.
                ucdtEnd.DateValue = DateTime.Today.Date

                    .AddHours(Convert.ToInt32(EndTime.Substring(3, 2)))
                    .AddMinutes(Convert.ToInt32(EndTime.Substring(6, 2)))
                    .AddSeconds(Convert.ToInt32(EndTime.Substring(9, 2)));
            }
            else
            {
                // DateTime.Today has no time of day, so both pickers start at midnight of the
                // current day.
                this.ucdtStart.DateValue = DateTime.Today.Date;
                this.ucdtEnd.DateValue = DateTime.Today;
            }

            this.ucBranchNo.Value = GVar.BranchNo;

        }

        /// <summary>
        /// Each date is sent as yyyy-MM-dd followed by TimeOfDay.ToString(), which gives hh:mm:ss
        /// and adds seven fraction digits only when there are sub-second ticks. Blank code boxes
        /// are sent as empty strings; this form does no wildcard substitution.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd ") + this.ucdtStart.DateValue.TimeOfDay.ToString()
                , EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd ") + this.ucdtEnd.DateValue.TimeOfDay.ToString()
                , OperID = this.ucscOperId.Value.Trim()
                , BranchNo = this.ucBranchNo.Value.Trim()
            };
        }
    }
}
