/*
 * Defines a report query form that lists cashier payment totals per branch, cashier, payment type
 * and payment method. It overrides FrmRptQuery hooks: InitGridViewColumns builds the result grid,
 * InitControls fills the default date range and branch, and GetSqlWhereCondtions packs the
 * condition controls into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmMivotorOperPay : FrmRptQuery
    {
        public FrmMivotorOperPay()
        {
            InitializeComponent();
        }
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("oper_name", "收银员名称", 100);
            dgvSearch.Add("pay_flag", "收款类型", 100);
            dgvSearch.Add("sell_way", "销售方式", 100);
            dgvSearch.Add("pay_way", "付款方式", 100);
            // The two amount columns are right-aligned and formatted as money.
            dgvSearch.Add("real_amt", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, 0);
            dgvSearch.Add("amt_exchange", "折合人民币", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, 0);

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
            // Rows are grouped on branch_no, and the branch code and name cells are merged so each
            // branch shows once.
            this.GroupColumns = new string[] { "branch_no" };
            this.MergeColumns = new string[] { "branch_no", "branch_name" };
        }

        protected override void InitControls()
        {
          // A value of "0" selects the day-count default below. Any other value must read like "00
          // 08:00:00至01 08:00:00": two-digit day, then hour, minute and second at offsets 3, 6 and
          // 9. Without '至', IndexOf gives -1 and Substring throws.
          string regtime = GCommonBll.GetSysParm("OperPay_DefaultDateTime").Trim();
          if (regtime != "0")
          {
              this.ucdtEnd.EndDate = false;
              int T = regtime.IndexOf('至');
              var dt1 = regtime.Substring(0, T).Trim();
              var dt2 = regtime.Substring((T + 1), (regtime.Length - T - 1)).Trim();
              // Start is offset by the difference of the two day numbers; in the example, 0 - 1 =
              // -1, giving yesterday 08:00:00 to today 08:00:00.
              int day = System.Convert.ToInt32(dt1.Substring(0, 2)) - System.Convert.ToInt32(dt2.Substring(0, 2));
              this.ucdtStart.DateValue = DateTime.Today.Date.AddDays(day).AddHours(Convert.ToInt32(dt1.Substring(3, 2))).AddMinutes(Convert.ToInt32(dt1.Substring(6, 2))).AddSeconds(Convert.ToInt32(dt1.Substring(9, 2)));
              // In the end part, the hour is read from index 3, the same position as in the start
              // part.
              this.ucdtEnd.DateValue = DateTime.Today.Date.AddHours(Convert.ToInt32(dt2.Substring(3, 2))).AddMinutes(Convert.ToInt32(dt2.Substring(6, 2))).AddSeconds(Convert.ToInt32(dt2.Substring(9, 2)));
          }
          else
          {
            // The range runs from midnight "Report_Query_day" days ago (30 if unset) to today's
            // midnight.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = System.DateTime.Today;
          }
          // The branch starts as the logged-in branch, and the designer disables editing of this
          // control.
          ucBranchNo.Value=GVar.BranchNo;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            // TimeOfDay.ToString() yields "hh:mm:ss" and appends seven fractional digits only when
            // the time has a sub-second part.
            entity.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd ") + ucdtStart.DateValue.TimeOfDay.ToString();
            entity.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd ") + ucdtEnd.DateValue.TimeOfDay.ToString();
            entity.OperID = ucscOperId.Value.Trim();
            entity.BranchNo = ucBranchNo.Value.Trim();

            return entity;
        }
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscOperId;

        /// <summary>
        /// Disposes the designer container before the base form.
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
        /// Designer layout places the four condition controls in pnlCondition and brings them to
        /// the front.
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
            this.btnSearch.Location = new System.Drawing.Point(686, 69);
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
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BranchProp;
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
            this.ucscOperId.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Oper;
            this.ucscOperId.ShowName = false;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "收 银 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // FrmMivotorOperPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorOperPay";
            this.Text = "收银员对账";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
