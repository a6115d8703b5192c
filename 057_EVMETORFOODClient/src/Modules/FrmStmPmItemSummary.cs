/*
 * Defines a product summary report form built on FrmRptQuery. Its overrides set up the result grid
 * columns, default the date range from a system parameter, and turn the filter controls into a
 * SheetQueryParamsEntity. InitializeComponent creates the date pickers and code search boxes that
 * GetSqlWhereCondtions reads back. The store box is created disabled with a preset value, so the
 * user can change only the date, item, category, brand and supplier filters.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.DalHelper;
namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmStmPmItemSummary : FrmRptQuery
    {

        public FrmStmPmItemSummary()
        {
            InitializeComponent();

            this.Text = "商品汇总";
        } 

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding every column twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("unit_no", "单位", 60);
            dgvSearch.Add("item_size", "规格", 100);
            // Quantity columns use the quantity decimal format and the Qty grant, and amount
            // columns use the amount format and the CostPrice grant; sale_amt alone uses
            // RetailPrice, and plus_amt uses the local currency amount format.
            dgvSearch.Add("pi_qty", "进货数量", 100, AlignmentMethod.right, true, GlobalFormatType.GTQtyDecimalCount, PriceGrantType.Qty);
            dgvSearch.Add("pi_amt", "进货金额", 100, AlignmentMethod.right, true, GlobalFormatType.GTAmtDecimalCount, PriceGrantType.CostPrice);
            dgvSearch.Add("ro_qty", "退货数量", 100, AlignmentMethod.right, true, GlobalFormatType.GTQtyDecimalCount, PriceGrantType.Qty);
            dgvSearch.Add("ro_amt", "退货金额", 100, AlignmentMethod.right, true, GlobalFormatType.GTAmtDecimalCount, PriceGrantType.CostPrice);
            dgvSearch.Add("give_qty", "赠送数量", 100, AlignmentMethod.right, true, GlobalFormatType.GTQtyDecimalCount, PriceGrantType.Qty);
            dgvSearch.Add("sub_qty", "实采数量", 100, AlignmentMethod.right, true, GlobalFormatType.GTQtyDecimalCount, PriceGrantType.Qty);
            dgvSearch.Add("sub_amt", "实采金额", 100, AlignmentMethod.right, true, GlobalFormatType.GTAmtDecimalCount, PriceGrantType.CostPrice);
            dgvSearch.Add("sale_amt", "销价金额", 100, AlignmentMethod.right, true, GlobalFormatType.GTAmtDecimalCount, PriceGrantType.RetailPrice);
            dgvSearch.Add("plus_amt", "进销差价", 100, AlignmentMethod.right, true, GlobalFormatType.GTLocCurAmtDecimalCount, PriceGrantType.CostPrice);
            // Tax is the only numeric column passed false for the flag that every other quantity
            // and amount column passes as true.
            dgvSearch.Add("tax", "税率", 80, AlignmentMethod.right, false, GlobalFormatType.GTLocCurRateDecimalCount, PriceGrantType.CostPrice);
            dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.right, true, GlobalFormatType.GTAmtDecimalCount, PriceGrantType.CostPrice);
            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("supcust_name", "供应商名称", 100);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("item_brandname", "品牌名称", 100);

            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // The parameter is read as a whole number of days, with "30" as the default, so a
            // value of 30 gives a start date 30 days before today and an end date of today.
            int lMinuteCount = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-lMinuteCount);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // 查询
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            // The range runs from midnight of the start day to the last moment of the end day, so
            // a one-day range still covers the whole day; ending at .997 rather than .999 matters
            // for a datetime column with 3-millisecond steps, which would round .999 up to the
            // next midnight.
            entity.BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
            entity.EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");
            // Appending % turns each code into a prefix pattern: "123" matches any code starting
            // with 123, and an empty box becomes "%" and does not narrow the result.
            entity.ItemNo = this.ucscitemNo.Value.Trim() + "%";
            entity.ItemClsNo = this.ucscClsNo.Value.Trim() + "%";
            entity.BrandNo = this.ucscPPNo.Value.Trim() + "%";
            // The store box is disabled; InitBranchNo sets it to the login's store.
            entity.BranchNo = this.ucBranchNo.Value.Trim() + "%";
            entity.SupcustNo = this.ucscSupcustNo.Value.Trim() + "%";
            return entity;
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscClsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscPPNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 109);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 423);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 42);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(572, 66);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(909, 66);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 36);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(169, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CtlWidth = 85;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(189, 66);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchCodeName = null;
            this.ucscClsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemCls;
            this.ucscClsNo.Size = new System.Drawing.Size(182, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CtlWidth = 85;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(189, 38);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchCodeName = null;
            this.ucscitemNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Item;
            this.ucscitemNo.Size = new System.Drawing.Size(182, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 85;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(377, 38);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchCodeName = null;
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchItem;
            this.ucBranchNo.Size = new System.Drawing.Size(183, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 17, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(16, 63);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.BackValue = null;
            this.ucscPPNo.CtlWidth = 85;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(378, 66);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchCodeName = null;
            this.ucscPPNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemBrand;
            this.ucscPPNo.Size = new System.Drawing.Size(182, 23);
            this.ucscPPNo.TabIndex = 110;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.TitleIsVisble = true;
            this.ucscPPNo.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 85;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(566, 38);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchCodeName = null;
            this.ucscSupcustNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SupCust;
            this.ucscSupcustNo.Size = new System.Drawing.Size(183, 23);
            this.ucscSupcustNo.TabIndex = 111;
            this.ucscSupcustNo.Title = "主供应商:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            // 
            // FrmStmPmItemSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmPmItemSummary";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private IContainer components;

        /// <summary>
        /// InitControls overwrites the fixed designer dates on both pickers with the range driven
        /// by the parameter.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscClsNo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscitemNo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucBranchNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscPPNo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscSupcustNo;
    }
}
