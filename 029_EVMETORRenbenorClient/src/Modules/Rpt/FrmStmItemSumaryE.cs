/*
 * A Windows Forms stock query form built on FrmRptQuery. It takes item number, self-code,
 * category, brand and branch filters plus a non-zero-stock checkbox, and lists stock rows per
 * warehouse and item. Its overrides give the base form the grid columns, the initial control state
 * and the query parameters.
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
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.UControls;
namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmStmItemSumaryE : FrmRptQuery
    {
        public FrmStmItemSumaryE()
        {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components;
        private UCSearchCode ucscClsNo;
        private UCSearchCode ucscitemNo;
        private UCSearchCode ucscPPNo;
        private UCSearchCode ucBranchNo;
        private UCSearchCode ucscItemSubno;
        private CheckBox chkZero;



        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            // The stock quantity and sale price columns are right-aligned, with their own format
            // and PriceGrantType, unlike the plain text columns.
            dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.ctllRight , true, GlobalFormatType.Statistics_3, PriceGrantType.stock_qty);
            dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.ctllRight, false, GlobalFormatType.Statistics_5, PriceGrantType.sale_amt);
            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            dgvSearch.Add("item_subname", "商品简称", 100);
            //如果设置了MergeColumns属性，必须先GroupColumns属性。且MergeColumns必须包括GroupColumns。
            GroupColumns = new string[] { "branch_no" };
            // branch_no comes first here so this array contains the GroupColumns key.
            MergeColumns = new string[] { "branch_no", "branch_name" };
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            ucBranchNo.isEnable = true;
            ucBranchNo.isButtonEnable = true;
            // Starts checked, so the first query asks for ValidStock true unless the user clears
            // it.
            chkZero.Checked = true;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Each filter is trimmed and ends with the SQL LIKE wildcard '%', so "A1" becomes
            // "A1%" and an empty box becomes "%", which matches everything. The self-code value is
            // sent in OperID.
            SheetQueryParamsEntity param = new SheetQueryParamsEntity
            {
                ItemNo = ucscitemNo.Value.Trim()+'%', //SQL语句中需统一处理，因为要统计必要条件
                OperID = ucscItemSubno.Value.Trim()+'%',
                ItemClsNo = ucscClsNo.Value.Trim()+'%',
                BrandNo  = ucscPPNo.Value.Trim()+'%',
                BranchNo =  ucBranchNo.Value.Trim()+'%' ,
                ValidStock = chkZero.Checked
            };
            return param;
        }
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so the check skips it while it is still
            // null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Layout stays suspended until the end. Each filter control is moved to child index 0 in
        /// turn, so the one moved last ends up in front.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucscClsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscPPNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscItemSubno = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.chkZero = new System.Windows.Forms.CheckBox();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();

            this.SuspendLayout();
            this.pnlCondition.Controls.Add(this.chkZero);
            this.pnlCondition.Controls.Add(this.ucscItemSubno);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 112);
            // 
            // pnlCondition.Controls
            // 
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscItemSubno, 0);
            this.pnlCondition.Controls.SetChildIndex(this.chkZero, 0);
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 420);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(477, 85);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);

            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CodeName = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(215, 35);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ITEMCLS;
            this.ucscClsNo.ShowName = false;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CodeName = null;
            this.ucscitemNo.CtlWidth = 90;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(19, 35);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ITEM;
            this.ucscitemNo.ShowName = false;
            this.ucscitemNo.Size = new System.Drawing.Size(187, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.BackValue = null;
            this.ucscPPNo.CodeName = null;
            this.ucscPPNo.CtlWidth = 80;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(215, 64);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BRAND;
            this.ucscPPNo.ShowName = false;
            this.ucscPPNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPPNo.TabIndex = 98;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.TitleIsVisble = true;
            this.ucscPPNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = true;
            this.ucBranchNo.isEnable = true;
            this.ucBranchNo.Location = new System.Drawing.Point(409, 35);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BRANCH_SHOP_WARE;
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "分店/仓库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // ucscItemSubno
            // 
            this.ucscItemSubno.BackValue = null;
            this.ucscItemSubno.CodeName = null;
            this.ucscItemSubno.CtlWidth = 90;
            this.ucscItemSubno.isButtonEnable = true;
            this.ucscItemSubno.isEnable = true;
            this.ucscItemSubno.Location = new System.Drawing.Point(19, 64);
            this.ucscItemSubno.MuteChoose = false;
            this.ucscItemSubno.Name = "ucscItemSubno";
            this.ucscItemSubno.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ITEMSUBNO;
            this.ucscItemSubno.ShowName = false;
            this.ucscItemSubno.Size = new System.Drawing.Size(187, 23);
            this.ucscItemSubno.TabIndex = 109;
            this.ucscItemSubno.Title = "自 编 码:";
            this.ucscItemSubno.TitleIsVisble = true;
            this.ucscItemSubno.Value = "";
            // 
            // chkZero
            // 
            this.chkZero.AutoSize = true;
            this.chkZero.Location = new System.Drawing.Point(409, 64);
            this.chkZero.Name = "chkZero";
            this.chkZero.Size = new System.Drawing.Size(186, 16);
            this.chkZero.TabIndex = 111;
            this.chkZero.Text = "只查询有效库存商品(非0库存)";
            this.chkZero.UseVisualStyleBackColor = true;

            // 
            // FrmStmItemSumaryE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmItemSumaryE";
            this.Text = "商品销售流水";

            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
