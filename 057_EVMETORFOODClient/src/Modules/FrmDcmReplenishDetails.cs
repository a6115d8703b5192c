/*
 * Defines a report query form for replenishment detail rows, built on the FrmRptQuery base. Its
 * overrides give the base three things: the result grid's column layout, default dates, and the
 * query parameters. The parameters are read from seven filter controls: a start and end date, a
 * shipping branch, a requesting branch, an item, a class and a brand. The designer method creates
 * those controls, places them on the inherited condition panel and sets their search kinds and
 * empty starting values.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.Client.Modules
{
	/// <summary>
	/// 要货明细
	/// </summary>
	public class FrmDcmReplenishDetails : FrmRptQuery
	{
		/// <summary>
		/// 设计器变量
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Each of these five pickers supplies one trimmed code to the query parameters, and each
        /// starts as an empty string.
        /// </summary>
        private UCSearchCode ucBrandNO;
        private UCSearchCode ucClsNO;
        private UCSearchCode ucItemNO;
        private UCSearchCode ucDBranchNO;
        private UCSearchCode ucBranchNO;
		/// <summary>
		/// These two pickers bound the date range, so the start and end of each day are added as
		/// text when the parameters are built.
		/// </summary>
		private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public FrmDcmReplenishDetails()
		{
			InitializeComponent();
		}

		#region 初始化界面
		/// <summary>
		/// 初始化 Grid列
		/// </summary>
		protected override void InitGridViewColumns()
		{
            // Clearing the list first means a repeated call replaces the columns instead of
            // appending duplicates.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "发货仓库编码", 120);
            this.dgvSearch.Add("branch_name", "发货仓库名称", 120);
            this.dgvSearch.Add("d_branch_no", "要货仓库编码", 120);
            this.dgvSearch.Add("d_branch_name", "要货仓库名称", 140);
            this.dgvSearch.Add("sheet_no", "单号", 120);
            this.dgvSearch.Add("voucher_no", "原始单号", 120);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_clsname", "类别名称", 120);
            this.dgvSearch.Add("brand_name", "品牌名称", 120);
            // The numeric columns are right-aligned, and each passes a display format type and a
            // PriceGrantType value.
            this.dgvSearch.Add("orgi_price", "原价", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.PRICE, PriceGrantType.INPUT);
            this.dgvSearch.Add("valid_price", "实价", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.PRICE, PriceGrantType.INPUT);
            this.dgvSearch.Add("sale_price", "零售价", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.PRICE, PriceGrantType.INPUT);
            this.dgvSearch.Add("dy_qty", "要货数量", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.PRICE, PriceGrantType.ALLOW);
            this.dgvSearch.Add("dy_amt", "要货金额", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.AMOUNT);
            this.dgvSearch.Add("do_qty", "发货数量", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.PRICE, PriceGrantType.ALLOW);
            this.dgvSearch.Add("do_amt", "发货金额", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.PRICE, PriceGrantType.INPUT);
            this.dgvSearch.Add("real_qty", "单据数量", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.PRICE, PriceGrantType.ALLOW);
            this.dgvSearch.Add("sub_amt", "单据金额", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.INPUT);
            this.dgvSearch.Add("item_size", "规格", 80);
            this.dgvSearch.Add("unit_no", "单位", 80);
            this.dgvSearch.Add("work_date", "审核日期", 80);
            this.dgvSearch.Add("oper_id", "操作员", 80);
            this.dgvSearch.Add("oper_name", "操作员名称", 80);
            this.dgvSearch.Add("oper_date", "操作时间", 120);
			this.SetDataGridViewColumns(this.dgvSearch, Name, 1);
		}

        protected override void InitControls()
        {
            // The look-back length comes from the system parameter Report_Query_day under "000",
            // with "30" as the default. With 30, the start date is thirty days before today and
            // the end date is today.
            int reportDayConfig = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-reportDayConfig);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Each call builds a new parameter object from the current control values. The start
            // date gets 00:00:00 and the end date gets 23:59:59.997, so the whole end day is
            // included. Codes are trimmed, and a picker left blank passes an empty string.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = this.ucBranchNO.Value.Trim(),
                D_branchNo = this.ucDBranchNO.Value.Trim(),
                ItemClsNo = this.ucClsNO.Value.Trim(),
                ItemNo = this.ucItemNO.Value.Trim(),
                BrandNo = this.ucBrandNO.Value.Trim()
            };
        }
		#endregion

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit dispose and not during
			// finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base class releases its own resources on both paths.
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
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
            this.pnlCondition.AutoScroll = true;
            this.pnlCondition.Controls.Add(this.ucBrandNO);
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.ShowBorder = false;
            this.pnlCondition.Size = new System.Drawing.Size(810, 128);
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
            this.pnlQuerry.Size = new System.Drawing.Size(810, 404);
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
            this.btnSearch.Location = new System.Drawing.Point(536, 94);
            this.btnSearch.Size = new System.Drawing.Size(74, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(625, 38);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(812, 537);
            // 
            // ucBrandNO
            // 
            this.ucBrandNO.BackValue = null;
            this.ucBrandNO.CtlWidth = 100;
            this.ucBrandNO.isButtonEnable = true;
            this.ucBrandNO.isEnable = true;
            this.ucBrandNO.Location = new System.Drawing.Point(21, 94);
            this.ucBrandNO.MuteChoose = false;
            this.ucBrandNO.Name = "ucBrandNO";
            this.ucBrandNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BRANDSORT;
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
            this.ucClsNO.Location = new System.Drawing.Point(410, 65);
            this.ucClsNO.MuteChoose = false;
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.CLASSSORT;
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
            this.ucItemNO.Location = new System.Drawing.Point(410, 35);
            this.ucItemNO.MuteChoose = false;
            this.ucItemNO.Name = "ucItemNO";
            this.ucItemNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ITEM;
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
            this.ucDBranchNO.Location = new System.Drawing.Point(195, 65);
            this.ucDBranchNO.MuteChoose = false;
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BRANCH;
            this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucDBranchNO.TabIndex = 129;
            this.ucDBranchNO.Title = "要货分店:";
            this.ucDBranchNO.TitleIsVisble = true;
            this.ucDBranchNO.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.BackValue = null;
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(195, 35);
            this.ucBranchNO.MuteChoose = false;
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ALLBRAND;
            this.ucBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNO.TabIndex = 128;
            this.ucBranchNO.Title = "发货分店:";
            this.ucBranchNO.TitleIsVisble = true;
            this.ucBranchNO.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 27, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(21, 65);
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
            this.ucdtStart.Location = new System.Drawing.Point(22, 38);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 126;
            this.ucdtStart.Title = "开始日期:";
            // 
            // FrmDcmReplenishDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 537);
            this.Name = "FrmDcmReplenishDetails";
            this.Text = "要货明细";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
