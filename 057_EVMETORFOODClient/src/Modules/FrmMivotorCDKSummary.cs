/*
 * Builds a report query form for per-cashier sales, amount due, amount paid and difference,
 * summarised by branch, date and payment method. It supplies its grid columns, default date range
 * and query parameters through overrides of the FrmRptQuery base form. InitControls reads the
 * look-back day count from the system parameters. GetSqlWhereCondtions then packs the two dates,
 * the cashier code and the branch code into a SheetQueryParamsEntity. The branch picker is created
 * disabled with value "000", so the user can choose only the cashier.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 零售长短款汇总表报表
    /// </summary>
    public class FrmMivotorCDKSummary : FormBase.FrmRptQuery
    {
        #region 字段

        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private FOOD.Client.UControls.UCSearchCode ucBranchNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private FOOD.Client.UControls.UCSearchCode ucscOperId;

        #endregion


		/// <summary>
		/// Disposes the designer's component container before letting the base form release the
		/// rest.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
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
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscOperId = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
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
            this.pnlCondition.Size = new System.Drawing.Size(1019, 101);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 431);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(271, 72);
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
            this.ucdtStart.Location = new System.Drawing.Point(16, 45);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(169, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(16, 72);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 15, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(188, 45);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(170, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucscOperId
            // 
            this.ucscOperId.BackValue = null;
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(358, 45);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Opers;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "收 银 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // FrmMivotorCDKSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorCDKSummary";
            this.Text = "收银流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

		#region 构造函数

        public FrmMivotorCDKSummary()
        {
            // InitializeComponent sets Text to the designer's caption, so the title assignment
            // must come after it to replace that caption.
            InitializeComponent();
            this.Text = "长短款汇总报表";
        }

		#endregion

		#region 重写基类方法

		/// <summary>
		/// 初始化Grid栏位
		/// </summary>
		protected override void InitGridViewColumns()
		{
			// Clearing first means that a repeated call rebuilds the column list instead of
			// appending duplicate columns.
			dgvSearch.ListColumn.Clear();
			dgvSearch.Add("branch_no", "分店编码", 100);
			dgvSearch.Add("branch_name", "分店名称", 100);
			dgvSearch.Add("cashier_id", "收银员编码", 100);
			dgvSearch.Add("oper_name", "收银员姓名", 120);
			dgvSearch.Add("oper_date", "操作日期", 120);
            dgvSearch.Add("pay_way", "付款方式", 120);
            dgvSearch.Add("pay_name", "付款名称", 120);
			// All four money columns share the same arguments: right alignment, the true flag,
			// money formatting and no price grant.
			dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.NULL);
            dgvSearch.Add("should_payamt", "应缴金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.NULL);
			dgvSearch.Add("pay_amt", "已缴金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.NULL);
			dgvSearch.Add("diff_amt", "长短款金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.NULL);
			SetDataGridViewColumns(dgvSearch, Name, 1);
		}

		/// <summary>
		/// 初始化控件
		/// </summary>
		protected override void InitControls()
		{
			// Reads the "Report_Query_day" parameter for branch "000", falling back to "30". A
			// value of 30 makes the default range run from 30 days before today up to today.
			int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
			ucdtStart.DateValue = DateTime.Today.AddDays(-day);
			ucdtEnd.DateValue = DateTime.Today;
		}

		/// <summary>
		/// 生成查询sql条件
		/// </summary>
		protected override SheetQueryParamsEntity GetSqlWhereCondtions()
		{
			SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
			// The dates go out through plain ToString(), so they carry the current culture's
			// default date-and-time format rather than a fixed pattern.
			entity.BeginDate = ucdtStart.DateValue.ToString();
			entity.EndDate = ucdtEnd.DateValue.ToString();
			// Both codes are passed trimmed and without wildcards, so a blank cashier box sends an
			// empty string.
			entity.OperID = ucscOperId.Value.Trim();
            entity.BranchNo = ucBranchNo.Value.Trim();
			return entity;
		}

		#endregion
    }
}
