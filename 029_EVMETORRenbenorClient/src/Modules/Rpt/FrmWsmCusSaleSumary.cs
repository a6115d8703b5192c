/*
 * Builds a customer sales summary query form with date, customer, area and warehouse pickers plus
 * a document-type list. InitGridViewColumns lays out the quantity and amount columns.
 * GetSqlWhereCondtions turns the inputs into a SheetQueryParamsEntity, where a blank picker or the
 * first document type becomes "%", so each optional filter is either a code or that value.
 * InitControls sets the dates and the selection that GetSqlWhereCondtions then reads.
 */
using EVMETOR.Renbenor.Client.FormBase;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 客户销售汇总
    /// </summary>
    public class FrmWsmCusSaleSumary : FrmRptQuery
    {
        /// <summary>
        /// Owns the label and drop-down that are built with it, and is disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscCustomerArea;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscSupcustNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscbranch;
        private ComboBoxEx cbbTransNo;
        private LabelEx lbtrans;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWsmCusSaleSumary));
            this.ucscCustomerArea = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscbranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbbTransNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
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
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 448);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(627, 54);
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
            this.ucscSupcustNo.Location = new System.Drawing.Point(184, 29);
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
            this.lbtrans.Location = new System.Drawing.Point(390, 59);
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
            this.cbbTransNo.Location = new System.Drawing.Point(452, 56);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new System.Drawing.Size(135, 20);
            this.cbbTransNo.TabIndex = 93;
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 11, 25, 23, 59, 45, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(16, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 94;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // FrmWsmCusSaleSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmWsmCusSaleSumary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public  FrmWsmCusSaleSumary()
        {
            this.InitializeComponent();
        }

        protected  override void InitGridViewColumns()
        {
            // The column list is rebuilt from scratch. Every column after the two name columns is
            // right-aligned and uses quantity or amount formatting, ending with the tax and
            // untaxed sales amounts.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("supcust_no", "客户编码", 80);
            this.dgvSearch.Add("sup_name", "客户名称", 100);
            this.dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.qty);
            this.dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt, PriceGrantType.amt);
            this.dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.qty);
            this.dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt, PriceGrantType.amt);
            this.dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.qty);
            this.dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt, PriceGrantType.amt);
            this.dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.qty);
            this.dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt, PriceGrantType.amt);

            this.dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt, PriceGrantType.amt);
            this.dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt, PriceGrantType.amt);

            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected  override void InitControls()
        {
            // Uses the same look-back rule as the promotion report: Report_Query_day, with a
            // default of "30". With 30, a run today starts 30 days back and ends today.
            int t = EVMETOR.Renbenor.Util.SIString.TryInt(EVMETOR.Renbenor.BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-t);
            this.ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is the 全部 caption, which GetSqlWhereCondtions maps to "%".
            this.cbbTransNo.SelectedIndex = 0;
            // Moves the search button at run time from the designer position (627, 54) to (593,
            // 53).
            this.btnSearch.Location = new System.Drawing.Point(593, 53);
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            var queryParams = new SheetQueryParamsEntity();
            queryParams.BeginDate = this.ucdtStart.DateValue.ToString();
            queryParams.EndDate = this.ucdtEnd.DateValue.ToString();
            // A blank or whitespace warehouse code becomes "%"; otherwise the trimmed code is
            // sent, so " 01 " gives "01".
            if (this.ucscbranch.Value.Trim() == "")
            {
                queryParams.BranchNo = "%";
            }
            else
            {
                queryParams.BranchNo = this.ucscbranch.Value.Trim();
            }
            // The customer follows the same rule: blank gives "%", otherwise the trimmed code is
            // sent.
            if (this.ucscSupcustNo.Value.Trim() == string.Empty)
            {
                queryParams.CustomerNo = "%";
            }
            else
            {
                queryParams.CustomerNo = this.ucscSupcustNo.Value.Trim();
            }

            // Matching uses the visible caption, not the index. 全部 gives "%", 销售 gives "SO", and
            // any other text, including 退货, gives "RI". Renaming a caption in the designer
            // therefore changes which branch is taken.
            if (this.cbbTransNo.Text.Trim() == "全部")
            {
                queryParams.TransNo = "%";
            }
            else if (this.cbbTransNo.Text.Trim() == "销售")
            {
                queryParams.TransNo = "SO";
            }
            else
            {
                queryParams.TransNo = "RI";
            }

            // The area follows the same blank-to-"%" rule as the warehouse and customer.
            if (this.ucscCustomerArea.Value.Trim() == string.Empty)
            {
                queryParams.CustomerArea = "%";
            }
            else
            {
                queryParams.CustomerArea = this.ucscCustomerArea.Value.Trim();
            }
            return queryParams;
        }
    }
}
