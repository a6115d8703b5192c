/*
 * Shows a per-customer receivables summary as a report query form built on FrmRptQuery.
 * InitializeComponent places a customer picker, a customer-area picker and start and end date
 * pickers on the inherited condition panel. InitGridViewColumns defines the code, name and three
 * money columns. InitControls sets the date range from a system parameter, and
 * GetSqlWhereCondtions packs the current picker values and the global branch number into a
 * SheetQueryParamsEntity.
 */
#region Using Directives

using System;

using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;

using PriceGrantType = EVMETOR.ExControls.PriceGrantType;

using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

#endregion
namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// FrmFimCusPayableSummary 的摘要说明。
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class FrmFimCusPayableSummary : FrmRptQuery
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UCSearchCode ucscCustomerArea;
        private UCSearchCode ucscSupcustNo;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;

        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is created in InitializeComponent, and its parts are released only on
            // an explicit Dispose call, where disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// The fixed DateValue defaults assigned here are replaced whenever InitControls runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucscCustomerArea = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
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
            this.pnlCondition.Size = new System.Drawing.Size(1019, 84);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCustomerArea, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 448);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(729, 41);
            this.btnSearch.Size = new System.Drawing.Size(64, 23);
            // 
            // ucscCustomerArea
            // 
            this.ucscCustomerArea.CtlWidth = 80;
            this.ucscCustomerArea.isButtonEnable = true;
            this.ucscCustomerArea.isEnable = true;
            this.ucscCustomerArea.Location = new System.Drawing.Point(544, 41);
            this.ucscCustomerArea.Name = "ucscCustomerArea";
            this.ucscCustomerArea.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.CustomerArea;
            this.ucscCustomerArea.Size = new System.Drawing.Size(177, 23);
            this.ucscCustomerArea.TabIndex = 90;
            this.ucscCustomerArea.Title = "客户区域:";
            this.ucscCustomerArea.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.CtlWidth = 80;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(359, 40);
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.CUSTOMER;
            this.ucscSupcustNo.Size = new System.Drawing.Size(178, 23);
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
            this.ucdtEnd.DateValue = new System.DateTime(2011, 11, 28, 23, 59, 42, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(190, 41);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(173, 22);
            this.ucdtEnd.TabIndex = 94;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // FrmFimCusPayableSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmFimCusPayableSummary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion 

        public FrmFimCusPayableSummary()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // This replaces the caption assigned in InitializeComponent, so the designer's Text
            // never stays visible once construction finishes.
            Text = "应收帐款(汇总)";
        }

        /// <summary>
        /// 初始化GridView 数据列
        /// </summary>
        protected override void InitGridViewColumns()
        {
             // Clearing first makes a repeated call rebuild the column list instead of appending
             // duplicates.
             dgvSearch.ListColumn.Clear();

            dgvSearch.Add("supcust_no", "客户编码", 80);
            dgvSearch.Add("sup_name", "客户名称", 100);
            // The three amount columns share right alignment and money formatting, and they use
            // PriceGrantType.None.
            dgvSearch.Add("should_amt", "应收金额", 100,
                         AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.None);
            dgvSearch.Add("already_amt", "已收金额", 100,
                         AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.None);
            dgvSearch.Add("remain_amt", "未收金额", 100,
                         AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.None);

            // This runs after every Add call, so it receives the complete column list.
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back length comes from the "Report_Query_day" system parameter, with "30"
            // as the fallback. For example, with 30 and today 2024-03-31, the start becomes
            // 2024-03-01 and the end today.
            int interval = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-interval);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The date part is kept, but the time is written as a literal, so the range covers
            // whole days whatever time DateValue holds. For example, an end of 2011-11-28 becomes
            // "2011-11-28 23:59:59.997". Picker codes are trimmed, and the branch comes from GVar
            // rather than from a control.
            return new SheetQueryParamsEntity
                        {
                            BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                            EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                            CustomerNo = ucscSupcustNo.Value.Trim(),
                            CustomerArea = ucscCustomerArea.Value.Trim(),
                            BranchNo = GVar.BranchNo
                        };;
        }
    }
}
