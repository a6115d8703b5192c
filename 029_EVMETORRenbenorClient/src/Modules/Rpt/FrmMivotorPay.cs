/*
 * Defines the cashier daily report form on FrmRptQuery, with one row per branch and cashier and
 * one money column for each payment method plus totals. InitControls sets the default time range,
 * either from the OperPay_DefaultDateTime parameter or from a day count, and then fixes the branch
 * to GVar.BranchNo. GetSqlWhereCondtions turns the two date-time pickers, the cashier picker and
 * the branch picker into a SheetQueryParamsEntity. InitGridViewColumns also sets GroupColumns to
 * branch_no and MergeColumns to the branch code and name.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 实时统计-收银日报
    /// </summary>
    public class FrmMivotorPay : FrmRptQuery
    {
        public FrmMivotorPay()
        {
            // Creates the two date-time pickers, the branch and cashier pickers and the note
            // label; the overrides read these fields.
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("oper_id", "收银员", 100);
            this.dgvSearch.Add("oper_name", "收银员姓名", 100);
            // Each money column uses Money format and passes no PriceGrantType, unlike the
            // category summary's columns.
            this.dgvSearch.Add("sale_cash_rmb", "人民币现金", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("sale_cash_hkd", "港币现金", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("sale_cash_usd", "美元现金", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("sale_bill_rmb", "支票", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("sale_card_bank", "信用卡", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("sale_card_sav", "储值卡", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("sale_card_shp", "购物卡", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("trade_cash_gz", "挂账", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("sale_gzh", "挂账回款", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("sale_card_VIP", "积分付款", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);

            this.dgvSearch.Add("trade_cash_djf", "订金付款", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("trade_cash_ord", "订金付款(订货)", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("other_payway", "其它方式", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("give_cash_rmb", "赠送", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("sale_chg", "抹零金额", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("sale_sum", "合计", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("sale_sumNotChG", "不含抹零合计", 100, AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);

            this.dgvSearch.Add("oper_signe", "收款员签名", 100);
            // Runs once the whole list is built, including oper_signe; the group and merge
            // settings are assigned only after it.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
            base.GroupColumns = new string[] { "branch_no" };
            base.MergeColumns = new string[] { "branch_no", "branch_name" };
        }

        protected override void InitControls()
        {
            // A value of "0" selects the day-count default. Any other value needs two parts split
            // by '至', each with a day number at characters 0-1, hours at 3-4, minutes at 6-7 and
            // seconds at 9-10. Without '至', IndexOf returns -1 and Substring throws; a non-digit
            // field makes Convert.ToInt32 throw.
            string sp_val = GCommonBll.GetSysParm("OperPay_DefaultDateTime").Trim();
            if (sp_val != "0")
            {
                // EndDate is turned off only in this branch; the designer sets it true, and the
                // day-count branch leaves it that way.
                this.ucdtEnd.EndDate = false;
                int index = sp_val.IndexOf('至');
                string startPart = sp_val.Substring(0,index).Trim(); //开始时间
                string endPart = sp_val.Substring(index+1,sp_val.Length - index - 1).Trim(); //结束时间
                // The start offset in days is the start day number minus the end day number. For
                // example, start part "00 22:00:00" and end part "01 06:00:00" give days = 0 - 1 =
                // -1, so the range runs from yesterday 22:00:00 to today 06:00:00.
                int days = Convert.ToInt32(startPart.Substring(0,2)) - Convert.ToInt32(endPart.Substring(0,2));
                this.ucdtStart.DateValue  = DateTime.Today.Date.AddDays(days).AddHours(Convert.ToInt32(startPart.Substring(3, 2)))
                        .AddMinutes(Convert.ToInt32(startPart.Substring(6, 2))).AddSeconds(Convert.ToInt32(startPart.Substring(9, 2)));
                // The end part is read at offsets 3, 6 and 9, so its layout must match those
                // positions exactly.
                this.ucdtEnd.DateValue = DateTime.Today.Date.AddHours(Convert.ToInt32(endPart.Substring(3, 2)))
                        .AddMinutes(Convert.ToInt32(endPart.Substring(6, 2))).AddSeconds(Convert.ToInt32(endPart.Substring(9, 2)));
            }
            else
            {
                // Same fallback as the category summary: Report_Query_day, default "30", gives
                // that many days ending at 00:00 today, since DateTime.Today carries no time.
                int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
                this.ucdtStart.DateValue = DateTime.Today.AddDays(-days);
                this.ucdtEnd.DateValue = DateTime.Today;
            }
            // Runs after either branch, so the branch filter always starts as GVar.BranchNo;
            // ucBranchNo has isEnable false, so it keeps that value unless code changes it.
            this.ucBranchNo.Value = GVar.BranchNo;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Each date is written as yyyy-MM-dd, a space, then TimeOfDay in TimeSpan's default
            // text, such as 22:00:00. Any fractional second adds a seven-digit fraction. OperID is
            // the trimmed cashier picker value, empty when none is chosen.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd ") + this.ucdtStart.DateValue.TimeOfDay.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd ") + this.ucdtEnd.DateValue.TimeOfDay.ToString(),
                OperID = this.ucscOperId.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim()
            };
        }

        #region Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscOperId = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.label1);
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
            this.pnlCondition.Controls.SetChildIndex(this.label1, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 436);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(685, 69);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(753, 69);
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
            this.ucdtStart.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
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
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BranchNo|EVMETOR.Renbenor.Model.SearchCodeFlag.Warehouse|EVMETOR.Renbenor.Model.SearchCodeFlag.BranchAndWarehouse;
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
            this.ucdtEnd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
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
            this.ucscOperId.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.OperatorId;
            this.ucscOperId.ShowName = false;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "收 银 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 12);
            this.label1.TabIndex = 110;
            this.label1.Text = "【注明：挂账不会统计到合计当中】";
            // 
            // FrmMivotorPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorPay";
            this.Text = "收银日报";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// ucdtStart and ucdtEnd use the "yyyy-MM-dd HH:mm" format, so users edit hours and
        /// minutes; seconds come only from the parsed parameter.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscOperId;
        private System.Windows.Forms.Label label1;
        #endregion
    }
}
