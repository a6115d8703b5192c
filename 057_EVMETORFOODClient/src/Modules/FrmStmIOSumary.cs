/*
 * Stock in/out summary report form: it lays out the result grid's columns, sets a default date
 * window and turns the search panel into query parameters. All three come as overrides of the base
 * report form FrmRptQuery. The condition controls are created and placed in InitializeComponent.
 * Their values are read only when GetSqlWhereCondtions builds the parameter object.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
	/// 出入库汇总
	/// </summary>
	public class FrmStmIOSumary : FrmRptQuery
	{
		#region 设计控件
		private System.ComponentModel.IContainer components = null;

		private UCSearchCode ucscClsNo;
		private UCSearchCode ucscitemNo;
		private UCSearchCode ucscPPNo;
		private UCSearchCode ucscSupcustNo;
		private UCSearchCode ucBranchNo;
		private UCSearchCode ucscItemSubno;
		private UCSearchCode ucscTransNo;
		private UCDateTime ucdtEnd;
		private UCDateTime ucdtStart;
		#endregion
		public FrmStmIOSumary():base()
		{
			InitializeComponent();
			// Set after InitializeComponent, so it replaces the different title that the designer
			// code assigns.
			this.Text = "出入库汇总";
		}

		#region 初始化控件信息

        /// <summary>
        /// 初始化表头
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
			dgvSearch.Add("in_qty", "进项数量", 100, AlignmentMethod.LeftOrDownAlignment, true, GlobalFormatType.FormatInt, PriceGrantType.OnlyQTY);
            dgvSearch.Add("in_price", "进项均价", 100, AlignmentMethod.LeftOrDownAlignment, false, GlobalFormatType.FormatOther, PriceGrantType.OnlyAmt);
            dgvSearch.Add("in_amt", "进项金额", 100, AlignmentMethod.LeftOrDownAlignment, true, GlobalFormatType.FormatMoney, PriceGrantType.OnlyAmt);
			dgvSearch.Add("out_qty", "出项数量", 100, AlignmentMethod.LeftOrDownAlignment, true, GlobalFormatType.FormatInt, PriceGrantType.OnlyQTY);
            // The outgoing price and amount columns use a different PriceGrantType from the
            // incoming ones.
            dgvSearch.Add("out_price", "出项均价", 100, AlignmentMethod.LeftOrDownAlignment, false, GlobalFormatType.FormatOther, PriceGrantType.OnlyInPriceAMT);
            dgvSearch.Add("out_amt", "出项金额", 100, AlignmentMethod.LeftOrDownAlignment, true, GlobalFormatType.FormatMoney, PriceGrantType.OnlyInPriceAMT);
            dgvSearch.Add("item_size", "规格", 80);
			dgvSearch.Add("item_brand", "品牌编码", 100);
			dgvSearch.Add("brand_name", "品牌名称", 100);
			dgvSearch.Add("trans_name", "摘要", 100);
           
			base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
		}

		protected override void InitControls()
		{
			// Reads the system parameter Report_Query_day and passes "30" as its third argument.
			// If the value is 30, the default window is the last 30 days up to today.
			int value = SIString.TryInt (GCommonBll.GetSysParm("000","Report_Query_day","30")) ;
			ucdtStart.DateValue = DateTime.Today.AddDays(-value);
			ucdtEnd.DateValue = DateTime.Today;
		}

		protected override SheetQueryParamsEntity  GetSqlWhereCondtions()
		{
			SheetQueryParamsEntity param = new SheetQueryParamsEntity ();
			// The start is pinned to midnight and the end to 23:59:59.997, so the whole end day is
			// inside the range.
			param.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
			param.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");
			// Each filter gets a trailing % so it matches as a prefix; an empty field becomes "%"
			// and matches everything.
			param.ItemNo = ucscitemNo.Value.Trim() + "%";
			param.OperID = ucscItemSubno.Value.Trim() + "%";
			param.TransNo = ucscTransNo.Value.Trim() + "%";
			param.ItemClsNo = ucscClsNo.Value.Trim() + "%";
			param.BrandNo = ucscPPNo.Value.Trim() + "%";
			param.SupcustNo = ucscSupcustNo.Value.Trim() + "%";
			// The branch control is disabled in the designer with the value "000", so by default
			// this gives "000%".
			param.BranchNo = ucBranchNo.Value.Trim() + "%";

			return param;
		}

		#endregion

		#region 窗体设计器生成的代码

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.ucscClsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscPPNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscItemSubno = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscTransNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucscTransNo);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscItemSubno);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 111);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscItemSubno, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 421);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(552, 80);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(368, 27);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemClsNo;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CtlWidth = 90;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(178, 27);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemName;
            this.ucscitemNo.Size = new System.Drawing.Size(187, 23);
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
            this.ucscPPNo.Location = new System.Drawing.Point(368, 54);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemBrand;
            this.ucscPPNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPPNo.TabIndex = 98;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.TitleIsVisble = true;
            this.ucscPPNo.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 67;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(11, 80);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SupCust;
            this.ucscSupcustNo.Size = new System.Drawing.Size(165, 23);
            this.ucscSupcustNo.TabIndex = 99;
            this.ucscSupcustNo.Title = "主供应商:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(368, 80);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchNo;
            this.ucBranchNo.Size = new System.Drawing.Size(177, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucscItemSubno
            // 
            this.ucscItemSubno.BackValue = null;
            this.ucscItemSubno.CtlWidth = 90;
            this.ucscItemSubno.isButtonEnable = true;
            this.ucscItemSubno.isEnable = true;
            this.ucscItemSubno.Location = new System.Drawing.Point(178, 54);
            this.ucscItemSubno.MuteChoose = false;
            this.ucscItemSubno.Name = "ucscItemSubno";
            this.ucscItemSubno.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemSubNo;
            this.ucscItemSubno.Size = new System.Drawing.Size(187, 23);
            this.ucscItemSubno.TabIndex = 109;
            this.ucscItemSubno.Title = "自 编 码:";
            this.ucscItemSubno.TitleIsVisble = true;
            this.ucscItemSubno.Value = "";
            // 
            // ucscTransNo
            // 
            this.ucscTransNo.BackValue = null;
            this.ucscTransNo.CtlWidth = 90;
            this.ucscTransNo.isButtonEnable = true;
            this.ucscTransNo.isEnable = true;
            this.ucscTransNo.Location = new System.Drawing.Point(178, 80);
            this.ucscTransNo.MuteChoose = false;
            this.ucscTransNo.Name = "ucscTransNo";
            this.ucscTransNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.TransTypeNoAll;
            this.ucscTransNo.Size = new System.Drawing.Size(187, 23);
            this.ucscTransNo.TabIndex = 110;
            this.ucscTransNo.Title = "单据类型:";
            this.ucscTransNo.TitleIsVisble = true;
            this.ucscTransNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 10, 10, 32, 20, 33);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 27);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(169, 22);
            this.ucdtStart.TabIndex = 111;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 14, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(11, 53);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(169, 22);
            this.ucdtEnd.TabIndex = 112;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmStmIOSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmIOSumary";
            this.Text = "商品销售流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

    }
}
