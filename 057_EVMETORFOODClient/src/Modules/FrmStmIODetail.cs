/*
 * Builds a report query form for stock in/out detail rows: item, warehouse, in and out quantities,
 * prices, amounts, taxes and price differences per document. The form overrides hooks of the
 * FrmRptQuery base form. InitGridViewColumns defines the columns, InitControls sets the default
 * date range, and CheckCondictions blocks a query unless brand, class or main supplier is filled
 * in. GetSqlWhereCondtions turns the pickers into a SheetQueryParamsEntity whose code fields are
 * all "%"-suffixed patterns. The warehouse is not chosen on this form; it comes from the global
 * GVar.StockNo.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 出入库明细单
    /// </summary>
    public class FrmStmIODetail : FrmRptQuery
    {
		#region 字段 构造函数

		private FOOD.Client.UControls.UCSearchCode ucscClsNo;
		private FOOD.Client.UControls.UCSearchCode ucscitemNo;
		private FOOD.Client.UControls.UCSearchCode ucscPPNo;
		private FOOD.Client.UControls.UCSearchCode ucscSupcustNo;
		private FOOD.Client.UControls.UCSearchCode ucscItemSubno;
		private FOOD.Client.UControls.UCSearchCode ucscTransNo;
		private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
		private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
		/// <summary>
		/// Blue hint label that shows the same rule CheckCondictions enforces, so the user sees it
		/// before searching.
		/// </summary>
		private EVMETOR.Win.Controls.LabelEx labelEx1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The title set here replaces the caption that InitializeComponent assigns.
        /// </summary>
        public FrmStmIODetail()
        {
            InitializeComponent();
            this.Text = "出入库明细";
        }

		#endregion

		#region 重写基类方法

		/// <summary>
		/// 初始化Grid栏位
		/// </summary>
		protected override void InitGridViewColumns()
		{
			dgvSearch.ListColumn.Clear();
			dgvSearch.Add("branch_clsno", "区域", 60);
			dgvSearch.Add("branch_no", "仓库编码", 100);
			dgvSearch.Add("branch_name", "仓库名称", 100);
			dgvSearch.Add("item_no", "货号", 120);
			dgvSearch.Add("item_name", "品名", 120);
			dgvSearch.Add("item_subno", "自编码", 120);
			// Each price or amount column carries a PriceGrantType (COST_PRICE, SALE_PRICE or
			// AVG_COST), while quantity and tax-rate columns pass NULL. Unit prices and rates pass
			// false where the summed amounts pass true.
			dgvSearch.Add("cost_price", "成本价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.PRICEFORMAT, PriceGrantType.COST_PRICE);
			dgvSearch.Add("in_qty", "进项数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.QTYFORMAT, PriceGrantType.NULL);
			dgvSearch.Add("in_price", "进项均价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.PRICEFORMAT, PriceGrantType.SALE_PRICE);
			dgvSearch.Add("in_cost_amt", "进项成本金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.SALE_PRICE);
			dgvSearch.Add("in_amt", "进项金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.SALE_PRICE);
			dgvSearch.Add("in_tax_amt", "不含税进价金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.SALE_PRICE);
			dgvSearch.Add("purchase_tax", "进项税率", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.RATIOFORMAT, PriceGrantType.NULL);
			dgvSearch.Add("purchase_tax_amt", "进项税额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.SALE_PRICE);
			dgvSearch.Add("out_qty", "出项数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.QTYFORMAT, PriceGrantType.NULL);
			dgvSearch.Add("out_price", "出项均价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.PRICEFORMAT, PriceGrantType.AVG_COST);
			dgvSearch.Add("out_amt", "出项金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.AVG_COST);
			dgvSearch.Add("out_cost_amt", "出项成本金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.SALE_PRICE);
			dgvSearch.Add("sale_tax", "销项税率", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.RATIOFORMAT, PriceGrantType.NULL);
			dgvSearch.Add("out_tax_amt", "销项税额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.AVG_COST);
			dgvSearch.Add("in_amt_sale_prc", "进项金额(售价)", 150, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.AVG_COST);
			dgvSearch.Add("differ_amt", "进销差价", 150, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEYFORMAT, PriceGrantType.SALE_PRICE);
			dgvSearch.Add("item_size", "规格", 80);
			dgvSearch.Add("item_brand", "品牌编码", 100);
			dgvSearch.Add("brand_name", "品牌名称", 100);
			dgvSearch.Add("oper_date", "日期", 150);
			dgvSearch.Add("trans_name", "摘要", 100);
			dgvSearch.Add("sheet_no", "单号", 150);
			SetDataGridViewColumns(dgvSearch, Name, 1);
		}

		/// <summary>
		/// 初始化控件
		/// </summary>
		protected override void InitControls()
		{
			// The default range is today minus the "Report_Query_day" parameter (fallback "30")
			// through today, the same rule as the cashier summary form.
			int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
			ucdtStart.DateValue = DateTime.Today.AddDays(-day);
			ucdtEnd.DateValue = DateTime.Today;
		}

		/// <summary>
		/// 访问前检查条件
		/// </summary>
		protected override bool CheckCondictions()
		{
			// The query is rejected only when all three of supplier, class and brand are blank.
			// For example, entering just an item number still shows the message and returns false.
			if (ucscSupcustNo.Value.Trim() == string.Empty && ucscClsNo.Value.Trim() == string.Empty && ucscPPNo.Value.Trim() == string.Empty)
			{
				MsgBox.Show("品牌、类别和主供应商至少需要输入其中一个!");
				return false;
			}
			return true;
		}

		/// <summary>
		/// 生成查询sql条件
		/// </summary>
		protected override SheetQueryParamsEntity GetSqlWhereCondtions()
		{
			SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
			// The start date is forced to midnight and the end date to 23:59:59.997, so the range
			// covers every whole selected day whatever time the pickers hold. Stopping at .997
			// keeps the bound from being rounded into the next day by a datetime column with
			// roughly 3 ms precision.
			entity.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
			entity.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");
			// Appending "%" turns each code into a prefix pattern, so "A01" becomes "A01%", and an
			// empty box becomes "%", which matches every value under a LIKE comparison.
			entity.ItemNo = ucscitemNo.Value.Trim() + "%";
			// The self-code picker's value is carried in the entity's OperID field.
			entity.OperID = ucscItemSubno.Value.Trim() + "%";
			entity.TransNo = ucscTransNo.Value.Trim() + "%";
			entity.ItemClsNo = ucscClsNo.Value.Trim() + "%";
			entity.BrandNo = ucscPPNo.Value.Trim() + "%";
			entity.SupcustNo = ucscSupcustNo.Value.Trim() + "%";
			// The warehouse filter is the global stock number plus "%", independent of any control
			// on this form.
			entity.BranchNo = GVar.StockNo + "%";
			return entity;
		}

        /// <summary>
        /// Disposes the designer's component container before the base form releases the rest.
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
            this.ucscClsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscPPNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscItemSubno = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscTransNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucscTransNo);
            this.pnlCondition.Controls.Add(this.ucscItemSubno);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 128);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscItemSubno, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 404);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(495, 79);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(381, 27);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ClassCode;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CtlWidth = 80;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(189, 54);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemNo;
            this.ucscitemNo.Size = new System.Drawing.Size(178, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.BackValue = null;
            this.ucscPPNo.CtlWidth = 80;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(188, 27);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BrandNo;
            this.ucscPPNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPPNo.TabIndex = 98;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.TitleIsVisble = true;
            this.ucscPPNo.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 80;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(11, 79);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SupCustCode;
            this.ucscSupcustNo.Size = new System.Drawing.Size(178, 23);
            this.ucscSupcustNo.TabIndex = 99;
            this.ucscSupcustNo.Title = "主供应商:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            // 
            // ucscItemSubno
            // 
            this.ucscItemSubno.BackValue = null;
            this.ucscItemSubno.CtlWidth = 80;
            this.ucscItemSubno.isButtonEnable = true;
            this.ucscItemSubno.isEnable = true;
            this.ucscItemSubno.Location = new System.Drawing.Point(382, 54);
            this.ucscItemSubno.MuteChoose = false;
            this.ucscItemSubno.Name = "ucscItemSubno";
            this.ucscItemSubno.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemSubNo;
            this.ucscItemSubno.Size = new System.Drawing.Size(178, 23);
            this.ucscItemSubno.TabIndex = 109;
            this.ucscItemSubno.Title = "自 编 码:";
            this.ucscItemSubno.TitleIsVisble = true;
            this.ucscItemSubno.Value = "";
            // 
            // ucscTransNo
            // 
            this.ucscTransNo.BackValue = null;
            this.ucscTransNo.CtlWidth = 80;
            this.ucscTransNo.isButtonEnable = true;
            this.ucscTransNo.isEnable = true;
            this.ucscTransNo.Location = new System.Drawing.Point(221, 79);
            this.ucscTransNo.MuteChoose = false;
            this.ucscTransNo.Name = "ucscTransNo";
            this.ucscTransNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.TransNo;
            this.ucscTransNo.Size = new System.Drawing.Size(178, 23);
            this.ucscTransNo.TabIndex = 110;
            this.ucscTransNo.Title = "单据类型:";
            this.ucscTransNo.TitleIsVisble = true;
            this.ucscTransNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 10, 11, 47, 28, 356);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 27);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 22);
            this.ucdtStart.TabIndex = 111;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 12, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(11, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(170, 22);
            this.ucdtEnd.TabIndex = 112;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.ForeColor = System.Drawing.Color.Blue;
            this.labelEx1.Location = new System.Drawing.Point(9, 106);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(293, 12);
            this.labelEx1.TabIndex = 113;
            this.labelEx1.Text = "注意: 品牌、类别和主供应商至少需要输入其中一个。";
            this.labelEx1.UserProperty = "";
            // 
            // FrmStmIODetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmIODetail";
            this.Text = "商品销售流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion

		#endregion
    }
}
