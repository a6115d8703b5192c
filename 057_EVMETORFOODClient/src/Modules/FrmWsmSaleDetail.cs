/*
 * Defines a report query form for customer sale details: the designer code lays out filter
 * controls (dates, customer, area, warehouse, class, item, bill type) above a result grid. The
 * override methods fill that grid's column list, set the default date range and bill type, and
 * turn the filter values into a SheetQueryParamsEntity. Each blank text filter becomes "%" and the
 * bill type choice becomes a code, so the entity always has every field set.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmWsmSaleDetail : FrmRptQuery
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not from a finalizer.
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
            this.ucscCustomerArea = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscbranch = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbbTransNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscitemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscclsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscclsNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscCustomerArea);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.cbbTransNo);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Controls.Add(this.ucscbranch);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 109);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscbranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCustomerArea, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscclsNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 423);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(449, 83);
            this.btnSearch.Size = new System.Drawing.Size(70, 23);
            // 
            // ucscCustomerArea
            // 
            this.ucscCustomerArea.BackValue = null;
            this.ucscCustomerArea.CtlWidth = 100;
            this.ucscCustomerArea.isButtonEnable = true;
            this.ucscCustomerArea.isEnable = true;
            this.ucscCustomerArea.Location = new System.Drawing.Point(184, 55);
            this.ucscCustomerArea.MuteChoose = false;
            this.ucscCustomerArea.Name = "ucscCustomerArea";
            this.ucscCustomerArea.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SEARCH_AREA;
            this.ucscCustomerArea.Size = new System.Drawing.Size(200, 23);
            this.ucscCustomerArea.TabIndex = 90;
            this.ucscCustomerArea.Title = "区    域:";
            this.ucscCustomerArea.TitleIsVisble = true;
            this.ucscCustomerArea.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 100;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(184, 28);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SEARCH_SUPCUST;
            this.ucscSupcustNo.Size = new System.Drawing.Size(200, 23);
            this.ucscSupcustNo.TabIndex = 89;
            this.ucscSupcustNo.Title = "客    户:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscbranch
            // 
            this.ucscbranch.BackValue = null;
            this.ucscbranch.CtlWidth = 100;
            this.ucscbranch.isButtonEnable = true;
            this.ucscbranch.isEnable = true;
            this.ucscbranch.Location = new System.Drawing.Point(385, 30);
            this.ucscbranch.MuteChoose = false;
            this.ucscbranch.Name = "ucscbranch";
            this.ucscbranch.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SEARCH_BRANCH;
            this.ucscbranch.Size = new System.Drawing.Size(200, 23);
            this.ucscbranch.TabIndex = 91;
            this.ucscbranch.Title = "仓    库:";
            this.ucscbranch.TitleIsVisble = true;
            this.ucscbranch.Value = "";
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(21, 86);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new System.Drawing.Size(59, 12);
            this.lbtrans.TabIndex = 92;
            this.lbtrans.Text = "单据类型:";
            this.lbtrans.UserProperty = "";
            // 
            // cbbTransNo
            // 
            this.cbbTransNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTransNo.FormattingEnabled = true;
            this.cbbTransNo.Items.AddRange(new object[] {
            "全部",
            "销售",
            "退货"});
            this.cbbTransNo.Location = new System.Drawing.Point(80, 82);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new System.Drawing.Size(100, 20);
            this.cbbTransNo.TabIndex = 93;
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 11, 28, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(16, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 94;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CtlWidth = 100;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(184, 83);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SEARCH_ITEM;
            this.ucscitemNo.Size = new System.Drawing.Size(199, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscclsNo
            // 
            this.ucscclsNo.BackValue = null;
            this.ucscclsNo.CtlWidth = 100;
            this.ucscclsNo.isButtonEnable = true;
            this.ucscclsNo.isEnable = true;
            this.ucscclsNo.Location = new System.Drawing.Point(385, 57);
            this.ucscclsNo.MuteChoose = false;
            this.ucscclsNo.Name = "ucscclsNo";
            this.ucscclsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SEARCH_ITEM_CLASS;
            this.ucscclsNo.Size = new System.Drawing.Size(200, 23);
            this.ucscclsNo.TabIndex = 98;
            this.ucscclsNo.Title = "类    别:";
            this.ucscclsNo.TitleIsVisble = true;
            this.ucscclsNo.Value = "";
            // 
            // FrmWsmSaleDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmWsmSaleDetail";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Filter controls created and placed by InitializeComponent; GetSqlWhereCondtions reads
        /// their values.
        /// </summary>
        UCSearchCode ucscCustomerArea;
        UCSearchCode ucscSupcustNo;
        UCDateTime ucdtStart;
        UCSearchCode ucscbranch;
        private ComboBoxEx cbbTransNo;
        private LabelEx lbtrans;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscitemNo;
        private UCSearchCode ucscclsNo;
        public FrmWsmSaleDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing first means a repeated call rebuilds the column list instead of appending
        /// duplicates; each Add gives the data field name, the header text and the width.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("trans_no", "单据类型", 60);
            this.dgvSearch.Add("sheet_no", "单据号", 100);
            this.dgvSearch.Add("pay_way", "付款方式", 100);
            this.dgvSearch.Add("pay_name", "付款名称", 100);
            this.dgvSearch.Add("supcust_no", "客户编码", 100);
            this.dgvSearch.Add("sup_name", "客户名称", 100);
            this.dgvSearch.Add("item_clsno", "类别编码", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "商品名称", 100);
            this.dgvSearch.Add("item_subno", "自定义码", 100);
            this.dgvSearch.Add("oper_date", "操作日期", 100);
            this.dgvSearch.Add("branch_no", "仓库", 100);
            this.dgvSearch.Add("approve_flag", "审核标志", 100);
            // Money and price columns are right-aligned and carry a PriceGrantType (sale price or
            // cost) alongside their format type.
            this.dgvSearch.Add("valid_price", "售价", 100, AlignmentMethod.FarRight, false, GlobalFormatType.Price, PriceGrantType.SalePrice);
            this.dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.FarRight, true, GlobalFormatType.Number, PriceGrantType.None);
            this.dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.FarRight, true, GlobalFormatType.Money, PriceGrantType.SalePrice);
            this.dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.FarRight, true, GlobalFormatType.Number, PriceGrantType.None);
            this.dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.FarRight, true, GlobalFormatType.Money, PriceGrantType.None);
            this.dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.FarRight, true, GlobalFormatType.Number, PriceGrantType.None);
            this.dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.FarRight, true, GlobalFormatType.Money, PriceGrantType.SalePrice);
            this.dgvSearch.Add("price", "成本价", 100, AlignmentMethod.FarRight, false, GlobalFormatType.Price, PriceGrantType.Cost);
            this.dgvSearch.Add("cost_amt", "成本金额", 100, AlignmentMethod.FarRight, true, GlobalFormatType.Money, PriceGrantType.Cost);
            // The base class gets the grid, this form's Name and the value 1 to finish setting up
            // the columns.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// 初始化按键等控件
        /// </summary>
        protected override void InitControls()
        {
            // The look-back span comes from a system parameter, with "30" as the default text, so
            // with the default the start date is 30 days before today.
            int iRptQueryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-iRptQueryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is "全部", which GetSqlWhereCondtions maps to "%", so all bill types are
            // included by default.
            this.cbbTransNo.SelectedIndex = 0;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
        SheetQueryParamsEntity parameter = new SheetQueryParamsEntity();

        // Both dates are passed as strings from DateTime.ToString, so their format follows the
        // current culture.
        parameter.BeginDate = this.ucdtStart.DateValue.ToString();
        parameter.EndDate = this.ucdtEnd.DateValue.ToString();

        // A blank or whitespace-only value becomes "%", which matches any value in a LIKE pattern;
        // otherwise the trimmed code is used.
        if (ucscbranch.Value.Trim() == "")
        parameter.BranchNo = "%";
        else
        parameter.BranchNo = ucscbranch.Value.Trim();

        if (ucscSupcustNo.Value.Trim() == string.Empty)
        parameter.CustomerNo = "%";
        else
        parameter.CustomerNo = ucscSupcustNo.Value.Trim();

        // "全部" maps to "%" and "销售" maps to "SO"; any other text, including "退货", maps to "RI".
        if (this.cbbTransNo.Text.Trim() == "全部")
        parameter.TransNo = "%";
        else if (this.cbbTransNo.Text.Trim() == "销售")
        parameter.TransNo = "SO";
        else
        parameter.TransNo = "RI";

        if (ucscCustomerArea.Value.Trim() == string.Empty)
        parameter.CustomerArea = "%";
        else
        parameter.CustomerArea = ucscCustomerArea.Value.Trim();

        // The item and class filters follow the same rule: blank gives "%", otherwise the trimmed
        // code.
        if (ucscitemNo.Value.Trim() == string.Empty)
            parameter.ItemNo = "%";
            else
            parameter.ItemNo = ucscitemNo.Value.Trim();

        if (ucscclsNo.Value.Trim() == string.Empty)
        parameter.ItemClsNo = "%";
        else
        parameter.ItemClsNo = ucscclsNo.Value.Trim();

        // Every field of the entity has been assigned at this point, so the caller never receives
        // an unset filter.
        return parameter;
        }
    }
}
