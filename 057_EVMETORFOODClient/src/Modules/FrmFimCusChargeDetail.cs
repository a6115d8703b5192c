/*
 * Customer charge detail report form built on FrmRptQuery, which overrides three of its hooks.
 * InitControls seeds the date range from a system parameter. GetSqlWhereCondtions packs that
 * range, the chosen customer, the customer area and the current branch into a
 * SheetQueryParamsEntity. InitGridViewColumns defines the grid columns that show the result rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;

using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmFimCusChargeDetail : FrmRptQuery
    {
        private System.ComponentModel.IContainer components = null;
        private UControls.UCSearchCode ucscCustomerArea;
        private UControls.UCSearchCode ucscSupcustNo;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not during finalization,
            // and the base form is then disposed in both cases.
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
            this.pnlCondition.Size = new System.Drawing.Size(1019, 92);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCustomerArea, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 440);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(274, 65);
            this.btnSearch.Size = new System.Drawing.Size(64, 23);
            // 
            // ucscCustomerArea
            // 
            this.ucscCustomerArea.BackValue = null;
            this.ucscCustomerArea.CtlWidth = 80;
            this.ucscCustomerArea.isButtonEnable = true;
            this.ucscCustomerArea.isEnable = true;
            this.ucscCustomerArea.Location = new System.Drawing.Point(16, 65);
            this.ucscCustomerArea.MuteChoose = false;
            this.ucscCustomerArea.Name = "ucscCustomerArea";
            this.ucscCustomerArea.SearchFlag = ((EVMETOR.FOOD.Common.SearchCodeFlag)(8));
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
            this.ucscSupcustNo.SearchFlag = ((EVMETOR.FOOD.Common.SearchCodeFlag)(2));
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
            // FrmFimCusChargeDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmFimCusChargeDetail";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public FrmFimCusChargeDetail()
        {
            InitializeComponent();

            // This must run after InitializeComponent, because the designer sets Text to a
            // different title and this assignment overwrites it.
            this.Text = "客户费用明细";
        }

        protected override void InitGridViewColumns()
        {
            // The column list is cleared first so that repeated initialization does not add
            // duplicate columns.
            dgvSearch.ListColumn.Clear();            
            dgvSearch.Add("ralvibex_date", "结算日期", 120, EVMETOR.ExControls.AlignmentMethod.center, false, EVMETOR.ExControls.GlobalFormatType.Date, EVMETOR.ExControls.PriceGrantType.Null);
            dgvSearch.Add("supcust_no", "客户编码", 80);            
            dgvSearch.Add("sup_name", "客户名称", 100);
            dgvSearch.Add("voucher_no", "单号", 120);
            dgvSearch.Add("oper_date", "操作日期", 120, EVMETOR.ExControls.AlignmentMethod.center, false, EVMETOR.ExControls.GlobalFormatType.Date, EVMETOR.ExControls.PriceGrantType.Null);
            dgvSearch.Add("charge_no", "费用代码", 100);
            dgvSearch.Add("charge_name", "费用名称", 100);
            dgvSearch.Add("sub_amt", "费用金额", 100, EVMETOR.ExControls.AlignmentMethod.right, true, EVMETOR.ExControls.GlobalFormatType.AmtNo4, EVMETOR.ExControls.PriceGrantType.Null);
            
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            //默认30天
            int defaultDay = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            // The designer's fixed dates are replaced here, so with the default parameter of 30
            // the range runs from 30 days before today up to today.
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-defaultDay);
            this.ucdtEnd.DateValue = System.DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The time parts are written as literal text rather than taken from the pickers, so
            // the range starts at midnight on the start day and includes every time on the end day
            // up to 23:59:59.997.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                CustomerNo = ucscSupcustNo.Value.Trim(),
                CustomerArea = ucscCustomerArea.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
        }
    }
}
