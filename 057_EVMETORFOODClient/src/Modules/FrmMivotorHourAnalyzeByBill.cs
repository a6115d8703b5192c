/*
 * Defines a report query form that shows, for each time slot, the customer count, sales amount and
 * amount per bill over a date range for one branch. The constructor builds the controls.
 * InitControls moves the date pickers to a window that ends today, and InitGridViewColumns defines
 * the grid. GetSqlWhereCondtions packs the two dates and the branch box into a
 * SheetQueryParamsEntity. The values held in those three controls are the only state these
 * overrides of FrmRptQuery share.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 链_报表中心_客单─时段分析
    /// </summary>
    public class FrmMivotorHourAnalyzeByBill : FrmRptQuery
    {
        /// <summary>
        /// ■ 构造函数
        /// </summary>
        public FrmMivotorHourAnalyzeByBill()
        {
            InitializeComponent();

            // This assignment comes after InitializeComponent, which sets a different caption, so
            // this title is the one that shows.
            this.Text = "客单─时段分析";
        }
        /// <summary>
        /// ■ 绑定Grid列头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from stacking duplicate columns.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("hour_leve", "时段", 100 );

            dgvSearch.Add("count", "客流量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NUMBER_BLANK, PriceGrantType.NONE);
            dgvSearch.Add("sale_amt", "销售额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.SALEMONEY);
            dgvSearch.Add("bill_price", "客单价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.MONEY, PriceGrantType.SALEMONEY);
            // The saved layout is keyed by this.Name, which InitializeComponent sets to the class
            // name, so renaming the form changes which saved settings apply.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);//加载用户上次保存的自定义列设置
        }
        /// <summary>
        /// ■ 初始化UI控件
        /// </summary>
        protected override void InitControls()
        {
            // The look-back length in days comes from the system parameter Report_Query_day under
            // code 000, with "30" passed as the fallback text. With 30, a run on the 31st of a
            // 31-day month starts the window on the 1st and ends it today.
            int intEasyDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-intEasyDay);
            ucdtEnd.DateValue = System.DateTime.Today;
        }

         /// <summary>
         /// ■ 查询参数对象实体类初始化
         /// </summary>
         protected override SheetQueryParamsEntity GetSqlWhereCondtions()
         {
             // The branch code is read from ucBranchNo, which the designer disables and presets to
             // "000", with surrounding spaces trimmed.
             var querParEntity = new SheetQueryParamsEntity
             {
                 BeginDate = ucdtStart.DateValue.ToString(),
                 EndDate = ucdtEnd.DateValue.ToString(),
                 BranchNo = ucBranchNo.Value.Trim()
             };
             return querParEntity;
         }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 自动生成码
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private UCDateTime ucdtStart;
        private UCSearchCode ucBranchNo;
        private UCDateTime ucdtEnd;



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 96);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 436);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(547, 43);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 45);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(173, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(364, 45);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BRANCH;
            this.ucBranchNo.Size = new System.Drawing.Size(177, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 14, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(195, 45);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmMivotorHourAnalyzeByBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorHourAnalyzeByBill";
            this.Text = "收银员对帐";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
