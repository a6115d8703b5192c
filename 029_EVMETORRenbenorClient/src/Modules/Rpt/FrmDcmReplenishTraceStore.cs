/*
 * A report query form lets the user filter by a date range, a requesting branch, a category, an
 * item and a brand, and lists each item's requested quantity and amount alongside store stock. Its
 * overrides set up the grid columns, seed the default dates, and package the filter values into a
 * SheetQueryParamsEntity. The designer method creates and places the filter controls.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmDcmReplenishTraceStore : FrmRptQuery
	{
		private System.ComponentModel.IContainer  components;

		private UCSearchCode ucBrandNO;
		private UCSearchCode ucClsNO;
		private UCSearchCode ucItemNO;
        private UCSearchCode ucDBranchNO;
        private UCDateTime ucdtEnd;
		private UCDateTime ucdtStart;

		public FrmDcmReplenishTraceStore()
		{
			this.InitializeComponent();
		}
		protected override void InitGridViewColumns()
		{
			this.dgvSearch.ListColumn.Clear();
			
			this.dgvSearch.Add("branch_no", "要货仓库编码", 120);
			this.dgvSearch.Add("branch_name", "要货仓库名称", 140);
			this.dgvSearch.Add("item_no", "货号", 120);
			this.dgvSearch.Add("item_name", "品名",120);
			this.dgvSearch.Add("item_clsname", "类别名称",120);
			this.dgvSearch.Add("brand_name", "品牌名称", 120);
			this.dgvSearch.Add("item_size", "规格", 80);
			this.dgvSearch.Add("sale_price", "零售价", 80, AlignmentMethod.right, true, GlobalFormatType.ProPrice, PriceGrantType.types);
			this.dgvSearch.Add("real_qty", "要货数量", 80, AlignmentMethod.right, true, GlobalFormatType.ProPrice, PriceGrantType.qty);
            this.dgvSearch.Add("sub_amt", "要货金额", 80, AlignmentMethod.right, true, GlobalFormatType.ProPrice, PriceGrantType.types);
            this.dgvSearch.Add("stock_qty", "本店库存", 80, AlignmentMethod.right, true, GlobalFormatType.ProPrice, PriceGrantType.qty);

            // Grouping and merging both key on "item_clsname", so that column must stay among
            // those added above.
            GroupColumns = new[] { "item_clsname" };
            MergeColumns = new[] { "item_clsname" };

            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
		}

		protected override void InitControls()
		{
			// The default look-back comes from the Report_Query_day system parameter, with "30" as
			// its fallback; with 30, the start date becomes 30 days before today.
			int days=SIString.TryInt(GCommonBll.GetSysParm("000","Report_Query_day","30"));
			this.ucdtStart.DateValue=DateTime.Today.AddDays(-days);
			this.ucdtEnd.DateValue=DateTime.Today;
		}

		protected override SheetQueryParamsEntity GetSqlWhereCondtions()
		{
			// The dates are widened to whole days, from midnight on the start date to 23:59:59.997
			// on the end date, so picking the same day for both covers that whole day; every code
			// filter is trimmed first.
			return new SheetQueryParamsEntity(){
				BeginDate=this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
				EndDate=this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
				BranchNo=this.ucDBranchNO.Value.Trim(),
                ItemClsNo = this.ucClsNO.Value.Trim(),
				ItemNo=this.ucItemNO.Value.Trim(),
				BrandNo=this.ucBrandNO.Value.Trim()				
			};
		}

		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit dispose, and only when one
			// was created.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		private void InitializeComponent()
		{
			this.ucBrandNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
			this.ucClsNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
			this.ucItemNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucDBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
			this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
			this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
			this.pnlCondition.SuspendLayout();
			this.pnlQuerry.SuspendLayout();
			this.pnlContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlCondition
			// 
			this.pnlCondition.Controls.Add(this.ucBrandNO);
			this.pnlCondition.Controls.Add(this.ucClsNO);
			this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
			this.pnlCondition.Controls.Add(this.ucdtEnd);
			this.pnlCondition.Controls.Add(this.ucdtStart);
			this.pnlCondition.Size = new System.Drawing.Size(1019, 125);
			this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
			this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
			this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDBranchNO, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucItemNO, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucClsNO, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucBrandNO, 0);
			// 
			// pnlQuerry
			// 
			this.pnlQuerry.Size = new System.Drawing.Size(1019, 407);
			this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
			// 
			// lblListTitle
			// 
			this.lblListTitle.Location = new System.Drawing.Point(1, 26);
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(664, 36);
			this.btnSearch.Size = new System.Drawing.Size(70, 23);
			// 
			// btnExtQuery
			// 
			this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
			// 
			// ucBrandNO
			// 
			this.ucBrandNO.BackValue = null;
			this.ucBrandNO.CodeName = null;
			this.ucBrandNO.CtlWidth = 100;
			this.ucBrandNO.isButtonEnable = true;
			this.ucBrandNO.isEnable = true;
			this.ucBrandNO.Location = new System.Drawing.Point(438, 66);
			this.ucBrandNO.MuteChoose = false;
			this.ucBrandNO.Name = "ucBrandNO";
			this.ucBrandNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Brand;
			this.ucBrandNO.ShowName = false;
			this.ucBrandNO.Size = new System.Drawing.Size(200, 23);
			this.ucBrandNO.TabIndex = 132;
			this.ucBrandNO.Title = "品    牌:";
			this.ucBrandNO.TitleIsVisble = true;
			this.ucBrandNO.Value = "";
			// 
			// ucClsNO
			// 
			this.ucClsNO.BackValue = null;
			this.ucClsNO.CodeName = null;
			this.ucClsNO.CtlWidth = 100;
			this.ucClsNO.isButtonEnable = true;
			this.ucClsNO.isEnable = true;
			this.ucClsNO.Location = new System.Drawing.Point(212, 66);
			this.ucClsNO.MuteChoose = false;
			this.ucClsNO.Name = "ucClsNO";
			this.ucClsNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Cls;
			this.ucClsNO.ShowName = false;
			this.ucClsNO.Size = new System.Drawing.Size(200, 23);
			this.ucClsNO.TabIndex = 131;
			this.ucClsNO.Title = "类    别:";
			this.ucClsNO.TitleIsVisble = true;
			this.ucClsNO.Value = "";
			// 
			// ucItemNO
			// 
			this.ucItemNO.BackValue = null;
			this.ucItemNO.CodeName = null;
			this.ucItemNO.CtlWidth = 100;
			this.ucItemNO.isButtonEnable = true;
			this.ucItemNO.isEnable = true;
			this.ucItemNO.Location = new System.Drawing.Point(438, 36);
			this.ucItemNO.MuteChoose = false;
			this.ucItemNO.Name = "ucItemNO";
			this.ucItemNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Item;
			this.ucItemNO.ShowName = false;
			this.ucItemNO.Size = new System.Drawing.Size(200, 23);
			this.ucItemNO.TabIndex = 130;
			this.ucItemNO.Title = "货    号:";
			this.ucItemNO.TitleIsVisble = true;
			this.ucItemNO.Value = "";
			// 
			// ucDBranchNO
			// 
			this.ucDBranchNO.BackValue = null;
			this.ucDBranchNO.CodeName = null;
			this.ucDBranchNO.CtlWidth = 100;
			this.ucDBranchNO.isButtonEnable = true;
			this.ucDBranchNO.isEnable = true;
			this.ucDBranchNO.Location = new System.Drawing.Point(212, 39);
			this.ucDBranchNO.MuteChoose = false;
			this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.MindBranch;
			this.ucDBranchNO.ShowName = false;
			this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
			this.ucDBranchNO.TabIndex = 129;
			this.ucDBranchNO.Title = "要货分店:";
			this.ucDBranchNO.TitleIsVisble = true;
			this.ucDBranchNO.Value = "";
			// 
			// ucdtEnd
			// 
			this.ucdtEnd.CtlWidth = 100;
			this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
			this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 29, 23, 59, 59, 0);
			this.ucdtEnd.EndDate = true;
			this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ucdtEnd.IsEnable = true;
			this.ucdtEnd.Location = new System.Drawing.Point(21, 66);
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
			this.ucdtStart.Location = new System.Drawing.Point(22, 39);
			this.ucdtStart.Name = "ucdtStart";
			this.ucdtStart.Size = new System.Drawing.Size(170, 21);
			this.ucdtStart.TabIndex = 126;
			this.ucdtStart.Title = "开始日期:";
			// 
			// FrmDcmReplenishTraceStore
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1021, 537);
			this.Name = "FrmDcmReplenishTraceStore";
			this.Text = "要货及库存";
			this.pnlCondition.ResumeLayout(false);
			this.pnlQuerry.ResumeLayout(false);
			this.pnlContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
