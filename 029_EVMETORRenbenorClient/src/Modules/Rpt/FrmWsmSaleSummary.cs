/*
 * Builds a customer sales summary query form on FrmRptQuery. InitGridViewColumns lays out item and
 * class columns, followed by quantity and amount columns for sales, returns, gifts, subtotals and
 * tax. InitControls presets a date range from the Report_Query_day system parameter and selects
 * the first transaction type. GetSqlWhereCondtions reads every filter into a
 * SheetQueryParamsEntity, sending blank filters as "%". The transaction type combo box is mapped
 * by its displayed text to "%", "SO" or "RI".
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
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 按客户统计单品总汇
    /// </summary>
    public class FrmWsmSaleSummary : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        #region 属性

        /// <summary>
        /// Created in InitializeComponent and passed to the label and combo box constructed with
        /// it; Dispose releases it.
        /// </summary>
        private IContainer components;
        private UCSearchCode ucscCustomerArea;
        private UCSearchCode ucscSupcustNo;
        private UCDateTime ucdtStart;
        private UCSearchCode ucscbranch;
        /// <summary>
        /// The designer fixes its items as 全部, 销售 and 退货. GetSqlWhereCondtions matches on this
        /// text, so rewording an item changes which code it maps to.
        /// </summary>
        private ComboBoxEx cbbTransNo;
        private LabelEx lbtrans;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscitemNo;
        private UCSearchCode ucscclsNo;

        #endregion

        #region 初始化
        public FrmWsmSaleSummary()
            : base()
        {
            // The overrides below read these controls, which stay null until this call creates
            // them.
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeat call from adding every column a second time.
            this.dgvSearch.ListColumn.Clear();


            this.dgvSearch.Add("item_clsno", "类别编码", 80);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            this.dgvSearch.Add("item_no", "货号", 80);
            this.dgvSearch.Add("item_subno", "自编码", 80);
            this.dgvSearch.Add("item_name", "商品名称", 100);
            this.dgvSearch.Add("item_size", "规格", 80);
            // The cost price column is the only one set to PriceGrantType.Amt, and the only
            // numeric column that passes false where the others pass true.
            this.dgvSearch.Add("price", "进价", 100, AlignmentMethod.Right, false, GlobalFormatType.AmtOut, PriceGrantType.Amt);
            this.dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyOut, PriceGrantType.None);
            this.dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.SaleAmt);
            this.dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyOut, PriceGrantType.None);
            this.dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.SaleAmt);
            this.dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyOut, PriceGrantType.None);
            this.dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.SaleAmt);
            this.dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyOut, PriceGrantType.None);
            this.dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.SaleAmt);
            this.dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.SaleAmt);
            this.dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtIn, PriceGrantType.SaleAmt);

            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // "30" is passed as the default value. With a value of 30, the start becomes midnight
            // 30 days before today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            // DateTime.Today has no time part, so the end is midnight of the current day.
            this.ucdtEnd.DateValue = DateTime.Today;

            // Index 0 is 全部, so an untouched form sends TransNo "%".
            this.cbbTransNo.SelectedIndex = 0;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity param = new SheetQueryParamsEntity();

            // DateValue.ToString() uses the current culture's default date and time pattern, so
            // the text sent depends on the machine's regional settings.
            param.BeginDate = this.ucdtStart.DateValue.ToString();
            param.EndDate = this.ucdtEnd.DateValue.ToString();

            // Each blank filter below is replaced by "%", the SQL LIKE match-anything pattern, and
            // a filled one is sent trimmed.
            if (this.ucscbranch.Value.Trim() == "")
            {
                param.BranchNo = "%";
            }
            else
            {
                param.BranchNo = this.ucscbranch.Value.Trim();
            }

            if (this.ucscSupcustNo.Value.Trim() == string.Empty)
            {
                param.CustomerNo = "%";
            }
            else
            {
                param.CustomerNo = this.ucscSupcustNo.Value.Trim();
            }
            // Any text other than 全部 or 销售, including 退货, maps to "RI".
            if (this.cbbTransNo.Text.Trim() == "全部")
            {
                param.TransNo = "%";
            }
            else if (this.cbbTransNo.Text.Trim() == "销售")
            {
                param.TransNo = "SO";
            }
            else
            {
                param.TransNo = "RI";
            }

            if (this.ucscCustomerArea.Value.Trim() == string.Empty)
            {
                param.CustomerArea = "%";
            }
            else
            {
                param.CustomerArea = this.ucscCustomerArea.Value.Trim();
            }

            if (this.ucscitemNo.Value.Trim() == string.Empty)
            {
                param.ItemNo = "%";
            }
            else
            {
                param.ItemNo = this.ucscitemNo.Value.Trim();
            }

            if (this.ucscclsNo.Value.Trim() == string.Empty)
            {
                param.ItemClsNo = "%";
            }
            else
            {
                param.ItemClsNo = this.ucscclsNo.Value.Trim();
            }

            return param;
        }
        #endregion

        #region 初始化

        /// <summary>
        /// Releases the container, and with it the label and combo box built on it, only on an
        /// explicit dispose, then lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the form and its panels while controls are added, then resumed
        /// once at the end. Each SetChildIndex(…, 0) call brings a condition control to the front
        /// in turn, so the last one named is topmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWsmSaleSummary));
            this.ucscCustomerArea = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscbranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbbTransNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscitemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscclsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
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
            this.pnlCondition.Size = new System.Drawing.Size(1019, 84);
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
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 448);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(743, 55);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucscCustomerArea
            // 
            this.ucscCustomerArea.CtlWidth = 100;
            this.ucscCustomerArea.isButtonEnable = true;
            this.ucscCustomerArea.isEnable = true;
            this.ucscCustomerArea.Location = new System.Drawing.Point(184, 55);
            this.ucscCustomerArea.Name = "ucscCustomerArea";
            this.ucscCustomerArea.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(8));
            this.ucscCustomerArea.Size = new System.Drawing.Size(200, 23);
            this.ucscCustomerArea.TabIndex = 90;
            this.ucscCustomerArea.Title = "区    域:";
            this.ucscCustomerArea.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.CtlWidth = 100;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(184, 28);
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(2));
            this.ucscSupcustNo.Size = new System.Drawing.Size(200, 23);
            this.ucscSupcustNo.TabIndex = 89;
            this.ucscSupcustNo.Title = "客    户:";
            this.ucscSupcustNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscbranch
            // 
            this.ucscbranch.CtlWidth = 100;
            this.ucscbranch.isButtonEnable = true;
            this.ucscbranch.isEnable = true;
            this.ucscbranch.Location = new System.Drawing.Point(385, 30);
            this.ucscbranch.Name = "ucscbranch";
            this.ucscbranch.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(1));
            this.ucscbranch.Size = new System.Drawing.Size(200, 23);
            this.ucscbranch.TabIndex = 91;
            this.ucscbranch.Title = "仓    库:";
            this.ucscbranch.Value = "";
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(591, 62);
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
            this.cbbTransNo.Location = new System.Drawing.Point(653, 58);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new System.Drawing.Size(84, 20);
            this.cbbTransNo.TabIndex = 93;
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.DateValue = new System.DateTime(2011, 11, 28, 23, 59, 42, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(16, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 94;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.CtlWidth = 100;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(587, 31);
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(0));
            this.ucscitemNo.Size = new System.Drawing.Size(200, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.Value = "";
            // 
            // ucscclsNo
            // 
            this.ucscclsNo.CtlWidth = 100;
            this.ucscclsNo.isButtonEnable = true;
            this.ucscclsNo.isEnable = true;
            this.ucscclsNo.Location = new System.Drawing.Point(385, 57);
            this.ucscclsNo.Name = "ucscclsNo";
            this.ucscclsNo.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(5));
            this.ucscclsNo.Size = new System.Drawing.Size(200, 23);
            this.ucscclsNo.TabIndex = 98;
            this.ucscclsNo.Title = "类    别:";
            this.ucscclsNo.Value = "";
            // 
            // FrmWsmSaleSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmWsmSaleSummary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
