/*
 * Shows a report query form that sums sales by brand, with one row per brand giving sales, return,
 * gift and subtotal quantities and amounts, plus tax and pre-tax sales. The user filters by date
 * range, warehouse, customer, document type, brand and item category. The three overrides plug
 * into FrmRptQuery: one defines the grid columns, one sets default filter values, and one turns
 * the filters into a SheetQueryParamsEntity. A blank filter is sent as '%' so that it puts no
 * limit on the results.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    using EVMETOR.FOOD.BLL;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using LabelEx = EVMETOR.Win.Controls.LabelEx;
    using EVMETOR.FOOD.Client.FormBase;
    using EVMETOR.FOOD.Client.UControls;
    using EVMETOR.FOOD.Common;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.FOOD.Model;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmWsmCusPpSumary : FrmRptQuery
    {
        /// <summary>
        /// Owns the label and combo box, which are built with it, so disposing the container
        /// releases them.
        /// </summary>
        private IContainer components;
        private UCSearchCode ucscSupcustNo;
        private UCDateTime ucdtStart;
        private UCSearchCode ucscbranch;
        private ComboBoxEx cbbTransNo;
        private LabelEx lbtrans;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscPPNo;
        private UCSearchCode ucscclsNo;

        /// <summary>
        /// Disposes the container only when called through Dispose() (disposing true), then lets
        /// the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the filter controls and adds them to pnlCondition, then sets each one's
        /// position, size, search category and caption. SuspendLayout and ResumeLayout wrap the
        /// changes so the panels lay out once at the end. Each SetChildIndex(…, 0) moves a control
        /// to the front, so the control set last ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucscSupcustNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscbranch = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbbTransNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscPPNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscclsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            base.SuspendLayout();
            this.pnlCondition.Controls.Add(this.ucscclsNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.cbbTransNo);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Controls.Add(this.ucscbranch);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new Size(0x3fb, 0x75);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscbranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscclsNo, 0);
            this.pnlQuerry.Size = new Size(0x3fb, 0x19f);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new Point(1, 0x1a);
            this.btnSearch.Location = new Point(0x1f8, 0x54);
            this.btnSearch.Size = new Size(0x51, 0x17);
            this.btnExtQuery.Location = new Point(0x2e8, 0x34);
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 100;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new Point(0xb8, 0x1c);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = SearchCodeFlag.客户;
            this.ucscSupcustNo.Size = new Size(200, 0x17);
            this.ucscSupcustNo.TabIndex = 0x59;
            this.ucscSupcustNo.Title = "客    户:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new DateTime(0x7db, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new Point(0x10, 0x1d);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new Size(180, 0x15);
            this.ucdtStart.TabIndex = 0x56;
            this.ucdtStart.Title = "开始日期:";
            this.ucscbranch.BackValue = null;
            this.ucscbranch.CtlWidth = 100;
            this.ucscbranch.isButtonEnable = true;
            this.ucscbranch.isEnable = true;
            this.ucscbranch.Location = new Point(0x181, 30);
            this.ucscbranch.MuteChoose = false;
            this.ucscbranch.Name = "ucscbranch";
            this.ucscbranch.SearchFlag = SearchCodeFlag.库房档案;
            this.ucscbranch.Size = new Size(200, 0x17);
            this.ucscbranch.TabIndex = 0x5b;
            this.ucscbranch.Title = "仓    库:";
            this.ucscbranch.TitleIsVisble = true;
            this.ucscbranch.Value = "";
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = Color.Transparent;
            this.lbtrans.Location = new Point(0x15, 90);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new Size(0x3b, 12);
            this.lbtrans.TabIndex = 0x5c;
            this.lbtrans.Text = "单据类型:";
            this.lbtrans.UserProperty = "";
            this.cbbTransNo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbTransNo.FormattingEnabled = true;
            this.cbbTransNo.Items.AddRange(new object[] { "全部", "销售", "退货" });
            this.cbbTransNo.Location = new Point(0x51, 0x56);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new Size(0x61, 20);
            this.cbbTransNo.TabIndex = 0x5d;
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new DateTime(0x7db, 11, 30, 0x17, 0x3b, 40, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new Point(0x10, 0x37);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new Size(200, 0x16);
            this.ucdtEnd.TabIndex = 0x5e;
            this.ucdtEnd.Title = "结束日期:";
            this.ucscPPNo.BackValue = null;
            this.ucscPPNo.CtlWidth = 100;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new Point(0x181, 0x37);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = SearchCodeFlag.品牌;
            this.ucscPPNo.Size = new Size(200, 0x17);
            this.ucscPPNo.TabIndex = 0x61;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.TitleIsVisble = true;
            this.ucscPPNo.Value = "";
            this.ucscclsNo.BackValue = null;
            this.ucscclsNo.CtlWidth = 100;
            this.ucscclsNo.isButtonEnable = true;
            this.ucscclsNo.isEnable = true;
            this.ucscclsNo.Location = new Point(0xb8, 0x37);
            this.ucscclsNo.MuteChoose = false;
            this.ucscclsNo.Name = "ucscclsNo";
            this.ucscclsNo.SearchFlag = SearchCodeFlag.类别档案;
            this.ucscclsNo.Size = new Size(200, 0x17);
            this.ucscclsNo.TabIndex = 0x62;
            this.ucscclsNo.Title = "类    别:";
            this.ucscclsNo.TitleIsVisble = true;
            this.ucscclsNo.Value = "";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x3fd, 0x219);
            base.Name = "FrmWsmCusPpSumary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public FrmWsmCusPpSumary()
        {
            this.InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clears the column list first so that running this again does not add duplicate
            // columns.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("item_brand", "品牌编码", 80);
            this.dgvSearch.Add("item_brandname", "品牌名称", 100);
            // The numeric columns are centred, passed true, and given the quantity or amount
            // display format that matches their data field.
            this.dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.数量显示, PriceGrantType.None);
            this.dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            this.dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.数量显示, PriceGrantType.None);
            this.dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            this.dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.数量显示, PriceGrantType.None);
            this.dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            this.dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.数量显示, PriceGrantType.None);
            this.dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            this.dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            this.dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.centerAlignment, true, GlobalFormatType.金额显示, PriceGrantType.None);
            base.SetDataGridViewColumns(this.dgvSearch, base.Name, 1);
        }

        protected override void InitControls()
        {
            // Reads the look-back window from system parameter Report_Query_day, with "30" as the
            // fallback. For example, 30 sets the start to 30 days before today and the end to
            // today.
            int num = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays((double) -num);
            this.ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is the first item, which GetSqlWhereCondtions maps to '%', meaning every
            // document type.
            this.cbbTransNo.SelectedIndex = 0;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            // DateTime.ToString() formats with the current culture, so these strings follow the
            // machine's regional settings.
            entity.BeginDate = this.ucdtStart.DateValue.ToString();
            entity.EndDate = this.ucdtEnd.DateValue.ToString();
            // A blank, trimmed value becomes '%', the SQL LIKE pattern that matches anything. Any
            // other value is sent trimmed.
            if (this.ucscbranch.Value.Trim() == "")
            {
                entity.BranchNo = "%";
            }
            else
            {
                entity.BranchNo = this.ucscbranch.Value.Trim();
            }
            if (this.ucscSupcustNo.Value.Trim() == string.Empty)
            {
                entity.CustomerNo = "%";
            }
            else
            {
                entity.CustomerNo = this.ucscSupcustNo.Value.Trim();
            }
            // The match is on the visible item text. The first item gives '%', the second gives
            // "SO", and any other text gives "RI", whether that is the third item or empty text.
            // Renaming the items would break this mapping.
            if (this.cbbTransNo.Text.Trim() == "全部")
            {
                entity.TransNo = "%";
            }
            else if (this.cbbTransNo.Text.Trim() == "销售")
            {
                entity.TransNo = "SO";
            }
            else
            {
                entity.TransNo = "RI";
            }
            if (this.ucscPPNo.Value.Trim() == string.Empty)
            {
                entity.BrandNo = "%";
            }
            else
            {
                entity.BrandNo = this.ucscPPNo.Value.Trim();
            }
            if (this.ucscclsNo.Value.Trim() == string.Empty)
            {
                entity.ItemClsNo = "%";
            }
            else
            {
                entity.ItemClsNo = this.ucscclsNo.Value.Trim();
            }
            return entity;
        }
    }
}
