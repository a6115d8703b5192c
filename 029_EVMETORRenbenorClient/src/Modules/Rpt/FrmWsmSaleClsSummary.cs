/*
 * Builds a report query form that gathers date, warehouse, customer, document type, area, item and
 * class filters, and lists sales totals for each item class. InitializeComponent creates the
 * filter controls and places them on the inherited condition panel. InitControls gives the
 * controls their starting values, and InitGridViewColumns defines the result grid.
 * GetSqlWhereCondtions reads the controls back into a SheetQueryParamsEntity and puts "%" in place
 * of each filter left empty. A query run before the user changes anything therefore uses the dates
 * and document type that InitControls set.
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
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.UControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmWsmSaleClsSummary : FrmRptQuery
    {
        /// <summary>
        /// Container that owns the LabelEx and ComboBoxEx created in InitializeComponent; Dispose
        /// releases it, and them with it.
        /// </summary>
        private IContainer components;
        private UCSearchCode ucscCustomerArea;
        private UCSearchCode ucscSupcustNo;
        private UCDateTime ucdtStart;
        private UCSearchCode ucscbranch;
        private ComboBoxEx cbbTransNo;
        private LabelEx lbtrans;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscitemNo;
        private UCSearchCode ucscclsNo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null if InitializeComponent never ran, and disposing is false on
            // the finalizer path, where managed objects must not be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows FormDesigns generated code

        /// <summary>
        /// Required methods for FormDesigns support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmWsmSaleClsSummary));
            ucscCustomerArea = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            ucscbranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            lbtrans = new LabelEx(components);
            cbbTransNo = new ComboBoxEx(components);
            ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            ucscitemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            ucscclsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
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
            this.ucscCustomerArea.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Customer_Area;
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
            this.ucscSupcustNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Supcust;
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
            this.ucscbranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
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
            this.ucscitemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemNo;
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
            this.ucscclsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Class_No;
            this.ucscclsNo.Size = new System.Drawing.Size(200, 23);
            this.ucscclsNo.TabIndex = 98;
            this.ucscclsNo.Title = "类    别:";
            this.ucscclsNo.Value = "";
            // 
            // FrmWsmSaleClsSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmWsmSaleClsSummary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public FrmWsmSaleClsSummary()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Starts from an empty column list, so the columns added below are the only ones the
            // grid defines.
            base.dgvSearch.ListColumn.Clear();

            //类别信息
            base.dgvSearch.Add("item_clsno", "类别编码", 80);
            base.dgvSearch.Add("item_clsname", "类别名称", 100);
            //数量合计
            base.dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NONE,PriceGrantType.QTY);
            base.dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.AMT);
            base.dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NONE, PriceGrantType.QTY);
            base.dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.AMT);
            base.dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NONE, PriceGrantType.QTY);
            base.dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.AMT);
            base.dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NONE, PriceGrantType.QTY);
            base.dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.AMT);
            base.dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.AMT);
            base.dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.AMT);

            // Applies the column list to dgvSearch, passing the form's Name,
            // "FrmWsmSaleClsSummary", and the value 1.
            base.SetDataGridViewColumns(base.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            //业务日期范围
            int ptm_nrange;
            // Reads the Report_Query_day system parameter, with "30" passed as its third argument,
            // and converts the result to int. With a value of 30 and today being the 31st of a
            // 31-day month, the start date becomes the 1st of that month.
            ptm_nrange =SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // These runtime values replace the fixed dates set in InitializeComponent.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-ptm_nrange);
            this.ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is "全部", so by default GetSqlWhereCondtions sets TransNo to "%".
            this.cbbTransNo.SelectedIndex = 0;            

        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            //业务日期范围
            entity.BeginDate = this.ucdtStart.DateValue.ToString();
            entity.EndDate = this.ucdtEnd.DateValue.ToString();
            // Trim makes input that holds only whitespace count as empty; every search-code filter
            // below follows the same rule.
            if (this.ucscbranch.Value.Trim() == "")
            {
                entity.BranchNo = "%";
            }
            else
            {
                entity.BranchNo = this.ucscbranch.Value.Trim();
            }
            //客户
            if (this.ucscSupcustNo.Value.Trim() == string.Empty)
            {
                entity.CustomerNo = "%";
            }
            else
            {
                entity.CustomerNo = this.ucscSupcustNo.Value.Trim();
            }
            //单据类型
            if (this.cbbTransNo.Text.Trim() == "全部")
            {
                entity.TransNo = "%";
            }
            else
            {
                // Any text other than "全部" or "销售", including the third item "退货", yields "RI".
                if (this.cbbTransNo.Text.Trim() == "销售")
                {
                    entity.TransNo = "SO";
                }
                else entity.TransNo = "RI";
            }

            //区域
            if (this.ucscCustomerArea.Value.Trim() == string.Empty)
            {
                entity.CustomerArea = "%";
            }
            else
            {
                entity.CustomerArea = this.ucscCustomerArea.Value.Trim();
            }
            //货号
            if (this.ucscitemNo.Value.Trim() == string.Empty)
            {
                entity.ItemNo = "%";
            }
            else
            {
                entity.ItemNo = this.ucscitemNo.Value.Trim();
            }
            //类别
            if (this.ucscclsNo.Value.Trim() == string.Empty)
            {
                entity.ItemClsNo = "%";
            }
            else
            {
                entity.ItemClsNo = this.ucscclsNo.Value.Trim();
            }

            // Every filter field is filled in, either with a trimmed value or with "%".
            return entity;
        }
    }
}
