/*
 * A report query form on top of FrmRptQuery that lists amounts per branch and fee code.
 * InitControls sets the default date range, InitGridViewColumns defines the result grid, and
 * GetSqlWhereCondtions packs the dates, the current branch and the fee code into a
 * SheetQueryParamsEntity. The fee code picker is created hidden, with its value starting as an
 * empty string.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmMivotorAoAnalysis : FrmRptQuery
    {
        public FrmMivotorAoAnalysis()
        {
            InitializeComponent();
        }
        #region 系统内部变量
        private System.ComponentModel.IContainer components;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucFeeCode;
        #endregion

        #region 系统方法
        protected override void InitGridViewColumns()
        {

            // Clearing first keeps the columns from being added twice if the grid is set up again.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 120);
            this.dgvSearch.Add("branch_name", "分店名称", 80);
            this.dgvSearch.Add("fee_code", "费用编码", 60);
            this.dgvSearch.Add("fee_name", "费用名称", 100);
            this.dgvSearch.Add("sheet_amount_out", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.GridMoney, PriceGrantType.None);
         
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
           // The look-back span comes from the system parameter Report_Query_day, with "30" as its
           // default; with 30, a start date of today minus 30 days is shown.
           int svalue= SIString.TryInt((Object)GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays((-1 * svalue));
            this.ucdtEnd.DateValue = System.DateTime.Today;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqlparams = new SheetQueryParamsEntity();
            // Both dates are passed as plain DateTime.ToString text, so their format follows the
            // current culture.
            sqlparams.BeginDate = this.ucdtStart.DateValue.ToString();
            sqlparams.EndDate = this.ucdtEnd.DateValue.ToString();
            // The branch comes from the global GVar, not from any control on this form.
            sqlparams.BranchNo = GVar.BranchNo;
            sqlparams.FeeCode = this.ucFeeCode.Value.Trim();
            return sqlparams;
        }
        #endregion

        #region 系统构成

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not during finalization.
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
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucFeeCode = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucFeeCode);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 80);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucFeeCode, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 452);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(364, 35);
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
            this.ucdtStart.Location = new System.Drawing.Point(20, 37);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 134;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2013, 1, 2, 14, 50, 48, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(190, 37);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(168, 22);
            this.ucdtEnd.TabIndex = 135;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucFeeCode
            // 
            this.ucFeeCode.BackValue = null;
            this.ucFeeCode.CtlWidth = 100;
            this.ucFeeCode.isButtonEnable = true;
            this.ucFeeCode.isEnable = true;
            this.ucFeeCode.Location = new System.Drawing.Point(448, 35);
            this.ucFeeCode.MuteChoose = false;
            this.ucFeeCode.Name = "ucFeeCode";
            this.ucFeeCode.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.FEE_TYPE;
            this.ucFeeCode.Size = new System.Drawing.Size(200, 23);
            this.ucFeeCode.TabIndex = 137;
            this.ucFeeCode.Title = "收支类别:";
            this.ucFeeCode.TitleIsVisble = true;
            this.ucFeeCode.Value = "";
            this.ucFeeCode.Visible = false;
            // 
            // FrmMivotorAoAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorAoAnalysis";
            this.Text = "FrmMivotorAoAnalysis";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
