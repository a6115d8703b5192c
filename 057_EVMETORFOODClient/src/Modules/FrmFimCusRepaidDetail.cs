/*
 * A report query form for customer advance-receipt details, built on FrmRptQuery. It supplies the
 * form's base-class hooks: one defines the result grid columns, one presets the date range from a
 * system parameter, and one packs the on-screen filters into a SheetQueryParamsEntity. That entity
 * holds the start and end dates, customer code, customer area and the current branch. The filter
 * controls are created in InitializeComponent, which the constructor must run before anything
 * reads them.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using DateTimePickerFormat = System.Windows.Forms.DateTimePickerFormat;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.UControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmFimCusRepaidDetail : FrmRptQuery
    {

        /// <summary>
        /// Designer container for components; released in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Customer-area search box, configured with SearchFlag B01; its trimmed Value becomes
        /// CustomerArea.
        /// </summary>
        private UCSearchCode ucscCustomerArea;
        /// <summary>
        /// Customer search box; its trimmed Value becomes CustomerNo.
        /// </summary>
        private UCSearchCode ucscSupcustNo;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        /// <summary>
        /// InitializeComponent sets Text to another caption, so the assignment after it is what the
        /// window finally shows.
        /// </summary>
        public FrmFimCusRepaidDetail()
        {
            InitializeComponent();
            Text = "客户预收款明细";
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first stops repeated calls from stacking duplicate columns.
            this.dgvSearch.ListColumn.Clear();
            // Each Add maps a data field name to a caption and width; money columns are
            // right-aligned, formatted with two decimals and pass true, while date and text
            // columns pass false.
            dgvSearch.Add("ralvibex_date", "结算日期", 120, AlignmentMethod.Center, false,GlobalFormatType.Date,PriceGrantType.None);
            dgvSearch.Add("supcust_no", "客户编码", 80);
            dgvSearch.Add("sup_name", "客户名称", 100);
            dgvSearch.Add("voucher_no", "单号", 120);
            dgvSearch.Add("oper_date", "操作日期", 120, AlignmentMethod.Center, false, GlobalFormatType.Date, PriceGrantType.None);
            dgvSearch.Add("should_amt", "应收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Double_2, PriceGrantType.None);
            dgvSearch.Add("already_amt", "已收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Double_2, PriceGrantType.None);
            dgvSearch.Add("other_amt", "优惠金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Double_2, PriceGrantType.None);
            dgvSearch.Add("remain_amt", "未收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Double_2, PriceGrantType.None);
            dgvSearch.Add("pay_date", "最近收款日期", 120, AlignmentMethod.Center, false, GlobalFormatType.Date, PriceGrantType.None);
            dgvSearch.Add("charge_no", "费用代码", 100);
            dgvSearch.Add("charge_name", "费用名称", 100);
            dgvSearch.Add("sub_amt", "费用金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Double_2, PriceGrantType.None);
            // Applies the built column list to the grid under this form's Name.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back length comes from system parameter Report_Query_day, with "30" as the
            // fallback text; with 30 the range starts 30 days before today.
            int days = EVMETOR.Renbenor.Util.SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-days);
            this.ucdtEnd.DateValue = System.DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start is padded to 00:00:00 and the end to 23:59:59.997, so a range from day A
            // to day B covers all of day B rather than stopping at its midnight.
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                CustomerNo = this.ucscSupcustNo.Value.Trim(),
                CustomerArea = this.ucscCustomerArea.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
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
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 99);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCustomerArea, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 433);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(227, 69);
            this.btnSearch.Size = new System.Drawing.Size(64, 23);
            // 
            // ucscCustomerArea
            // 
            this.ucscCustomerArea.BackValue = null;
            this.ucscCustomerArea.CtlWidth = 80;
            this.ucscCustomerArea.isButtonEnable = true;
            this.ucscCustomerArea.isEnable = true;
            this.ucscCustomerArea.Location = new System.Drawing.Point(16, 72);
            this.ucscCustomerArea.MuteChoose = false;
            this.ucscCustomerArea.Name = "ucscCustomerArea";
            this.ucscCustomerArea.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.B01;
            this.ucscCustomerArea.Size = new System.Drawing.Size(177, 23);
            this.ucscCustomerArea.TabIndex = 90;
            this.ucscCustomerArea.Title = "客户区域:";
            this.ucscCustomerArea.TitleIsVisble = true;
            this.ucscCustomerArea.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 80;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(359, 40);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.WholeSaleSupplier;
            this.ucscSupcustNo.Size = new System.Drawing.Size(178, 23);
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
            this.ucdtStart.Location = new System.Drawing.Point(16, 42);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 11, 28, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(190, 41);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(173, 22);
            this.ucdtEnd.TabIndex = 94;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // FrmFimCusRepaidDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmFimCusRepaidDetail";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }


}
