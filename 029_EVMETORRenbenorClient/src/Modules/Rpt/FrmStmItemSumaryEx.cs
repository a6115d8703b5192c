/*
 * Provides a stock summary report form built on the FrmRptQuery query form. InitGridViewColumns
 * defines the result grid: warehouse, category, item and supplier columns, then stock quantity and
 * amount columns tagged with a PriceGrantType. GetSqlWhereCondtions turns the seven search-code
 * controls on the condition panel into one SheetQueryParamsEntity. InitializeComponent places
 * those controls, and Dispose releases the designer container.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmStmItemSumaryEx : FrmRptQuery
    {
        public FrmStmItemSumaryEx()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list rather than appending
            // duplicates.
            this.dgvSearch.ListColumn.Clear();	// 清空表头

            dgvSearch.Add("branch_clsno", "区域", 60);
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            // The boolean is true on the quantity and amount columns and false on the unit price
            // and tax rate columns.
            dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyFormat, PriceGrantType.None);
            dgvSearch.Add("purchase_qty", "箱装数", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyFormat, PriceGrantType.None);
            // PriceGrantType tags each money column: PurchasePrice on the cost columns,
            // ProfitPrice on the margin column, SalePrice on the sale columns, and None on the
            // quantity and tax columns.
            dgvSearch.Add("avg_price", "平均成本价", 100, AlignmentMethod.Right, false, GlobalFormatType.PriceFormat, PriceGrantType.PurchasePrice);
            dgvSearch.Add("stock_amt", "成本金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountFormat, PriceGrantType.PurchasePrice);
            dgvSearch.Add("cost_amt", "不含税成本金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountFormat, PriceGrantType.PurchasePrice);

            dgvSearch.Add("stock_diff", "进销差价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountFormat, PriceGrantType.ProfitPrice);
            dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.Right, false, GlobalFormatType.PriceFormat, PriceGrantType.SalePrice);
            dgvSearch.Add("stock_sale", "库存售价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountFormat, PriceGrantType.SalePrice);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            dgvSearch.Add("place_no", "库位编码", 100);
            dgvSearch.Add("place_name", "库位名称", 100);
            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            dgvSearch.Add("purchase_tax", "进项税率", 100, AlignmentMethod.Right, false, GlobalFormatType.TaxFormat, PriceGrantType.None);
            dgvSearch.Add("item_subname", "商品简称", 100);
            // this.Name is "FrmStmItemSumaryEx", which InitializeComponent assigns, so the column
            // set is registered under that form name.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// Needs no extra setup beyond what InitializeComponent does.
        /// </summary>
        protected override void InitControls()
        {
        }
        /// <summary>
        /// Each filter is trimmed, so a blank control gives an empty string. The self-code value is
        /// carried in OperID and the shelf location in SaleMan, so code reading the entity must
        /// look at those properties for these two filters.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity()
            {
                ItemNo = this.ucscitemNo.Value.Trim(),
                OperID = this.ucscItemSubno.Value.Trim(),
                SaleMan = this.ucscPlaceNo.Value.Trim(),
                ItemClsNo = this.ucscClsNo.Value.Trim(),
                BrandNo = this.ucscPPNo.Value.Trim(),
                SupcustNo = this.ucscSupcustNo.Value.Trim(),
                BranchNo = this.ucBranchNo.Value.Trim(),
               
            };
            return entity;
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, never from the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// SetChildIndex(…, 0) moves each control in turn to the front of the panel's z-order.
        /// SearchFlag selects what each control looks up, and the self-code control combines
        /// SubBranch with ItemInfo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmStmItemSumaryEx));
            this.ucscClsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscPPNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscItemSubno = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscPlaceNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscPlaceNo);
            this.pnlCondition.Controls.Add(this.ucscItemSubno);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 112);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscItemSubno, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPlaceNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 420);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(672, 64);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(215, 35);
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemClass;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.CtlWidth = 90;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(19, 35);
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemInfo;
            this.ucscitemNo.Size = new System.Drawing.Size(187, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.Value = "";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.CtlWidth = 80;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(215, 64);
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemBrand;
            this.ucscPPNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPPNo.TabIndex = 98;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.CtlWidth = 80;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(409, 36);
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SupCust;
            this.ucscSupcustNo.Size = new System.Drawing.Size(178, 23);
            this.ucscSupcustNo.TabIndex = 99;
            this.ucscSupcustNo.Title = "主供应商:";
            this.ucscSupcustNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(597, 36);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.Value = "000";
            // 
            // ucscItemSubno
            // 
            this.ucscItemSubno.CtlWidth = 90;
            this.ucscItemSubno.isButtonEnable = true;
            this.ucscItemSubno.isEnable = true;
            this.ucscItemSubno.Location = new System.Drawing.Point(19, 64);
            this.ucscItemSubno.Name = "ucscItemSubno";
            this.ucscItemSubno.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)((EVMETOR.Renbenor.Model.SearchCodeFlag.SubBranch | EVMETOR.Renbenor.Model.SearchCodeFlag.ItemInfo)));
            this.ucscItemSubno.Size = new System.Drawing.Size(187, 23);
            this.ucscItemSubno.TabIndex = 109;
            this.ucscItemSubno.Title = "自 编 码:";
            this.ucscItemSubno.Value = "";
            // 
            // ucscPlaceNo
            // 
            this.ucscPlaceNo.CtlWidth = 80;
            this.ucscPlaceNo.isButtonEnable = true;
            this.ucscPlaceNo.isEnable = true;
            this.ucscPlaceNo.Location = new System.Drawing.Point(409, 64);
            this.ucscPlaceNo.Name = "ucscPlaceNo";
            this.ucscPlaceNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemPlace;
            this.ucscPlaceNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPlaceNo.TabIndex = 110;
            this.ucscPlaceNo.Title = "货 架 位:";
            this.ucscPlaceNo.Value = "";
            // 
            // FrmStmItemSumaryEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmItemSumaryEx";
            this.Text = "商品销售流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscClsNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscitemNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscPPNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscSupcustNo;
        /// <summary>
        /// Disabled with the value "000", so the warehouse filter stays "000" unless code changes
        /// it.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;
        private UCSearchCode ucscItemSubno;
        private UCSearchCode ucscPlaceNo;
    }
}
