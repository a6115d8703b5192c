/*
 * Defines a report query form for items counted in stock checks, built on FrmRptQuery.
 * InitGridViewColumns lays out the result grid and registers it with the base form.
 * GetSqlWhereCondtions turns the four search pickers and the logged-in branch into a
 * SheetQueryParamsEntity, while the base form decides when each override runs.
 */
using EVMETOR.Renbenor.BLL;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmStmPDItemMore : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each picker's lookup kind comes from the SearchFlag set in InitializeComponent, and
        /// GetSqlWhereCondtions reads its Value.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscClsNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscitemNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscCheckNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;

        public FrmStmPDItemMore()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it replaces the caption the designer assigns
            // there.
            this.Text = "多盘商品表";
        }

        /// <summary>
        /// 表格列初始化
        /// </summary>
        protected override void InitGridViewColumns()
        {
            //生成动态表头
            dgvSearch.ListColumn.Clear();
            #region
            //表头
            this.dgvSearch.Add("sheet_no", "盘点批号", 120);
            this.dgvSearch.Add("branch_no", "分店编码", 120);
            this.dgvSearch.Add("branch_name", "分店名称", 120);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_subno", "自编码", 120);
            this.dgvSearch.Add("item_size", "商品规格", 120);
            // The three quantity columns are right-aligned, use the quantity digit format and pass
            // true. The two price columns pass false and are tagged with the purchase or the sale
            // price grant.
            this.dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyDigits, PriceGrantType.Null);
            this.dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyDigits, PriceGrantType.Null);
            this.dgvSearch.Add("balance_qty", "盈亏数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyDigits, PriceGrantType.Null);
            this.dgvSearch.Add("in_price", "进价", 100, AlignmentMethod.Right, false, GlobalFormatType.PriceDigits, PriceGrantType.Pur);
            this.dgvSearch.Add("sale_price", "零售价", 100, AlignmentMethod.Right, false, GlobalFormatType.PriceDigits, PriceGrantType.Sale);
            this.dgvSearch.Add("memo", "备注", 150);
            #endregion

            // Registers the rebuilt column list with the base form under this form's Name; the
            // list was cleared first, so a repeat call starts from an empty set.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 清空
        /// </summary>
        protected override void InitControls()
        {

        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Every value is trimmed and given a trailing %, so it reads as a prefix pattern: item
            // code 100 becomes 100%, and an empty box gives just %. SubbranchNo comes from the
            // global branch number rather than a control, and SupcustNo is fed from ucscCheckNo.
            SheetQueryParamsEntity queryParam = new SheetQueryParamsEntity()
            {
                ItemNo = this.ucscitemNo.Value.Trim() + "%",
                ItemClsNo = this.ucscClsNo.Value.Trim() + "%",
                SubbranchNo = EVMETOR.Renbenor.Common.Global.GVar.BranchNo + "%",
                SupcustNo = this.ucscCheckNo.Value.Trim() + "%",
                BranchNo = ucBranchNo.Value.Trim() + "%",
            };
            return queryParam;
        }


        #region 自动生成代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        ///<param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when disposing and the container exists, then
            // lets the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucscClsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscCheckNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscCheckNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 91);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCheckNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 441);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(734, 41);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            this.btnExtQuery.Location = new System.Drawing.Point(697, 65);
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CodeName = null;
            this.ucscClsNo.CtlWidth = 70;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(199, 41);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Class;
            this.ucscClsNo.ShowName = false;
            this.ucscClsNo.Size = new System.Drawing.Size(168, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CodeName = null;
            this.ucscitemNo.CtlWidth = 85;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(14, 41);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Goods;
            this.ucscitemNo.ShowName = false;
            this.ucscitemNo.Size = new System.Drawing.Size(182, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscCheckNo
            // 
            this.ucscCheckNo.BackValue = null;
            this.ucscCheckNo.CodeName = null;
            this.ucscCheckNo.CtlWidth = 85;
            this.ucscCheckNo.isButtonEnable = true;
            this.ucscCheckNo.isEnable = true;
            this.ucscCheckNo.Location = new System.Drawing.Point(372, 41);
            this.ucscCheckNo.MuteChoose = false;
            this.ucscCheckNo.Name = "ucscCheckNo";
            this.ucscCheckNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ReportStockCheckChoose;
            this.ucscCheckNo.ShowName = false;
            this.ucscCheckNo.Size = new System.Drawing.Size(183, 23);
            this.ucscCheckNo.TabIndex = 99;
            this.ucscCheckNo.Title = "盘点批号:";
            this.ucscCheckNo.TitleIsVisble = true;
            this.ucscCheckNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.CtlWidth = 75;
            this.ucBranchNo.isButtonEnable = true;
            this.ucBranchNo.isEnable = true;
            this.ucBranchNo.Location = new System.Drawing.Point(560, 41);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.AreaAndBranch;
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(172, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // FrmStmPDItemMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmPDItemMore";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
