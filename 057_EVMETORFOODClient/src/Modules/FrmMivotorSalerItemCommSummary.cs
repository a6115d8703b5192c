/*
 * Defines a report query form that totals sales amount, gross profit and commission for each
 * branch, salesperson and item over a date range. It takes the same filters as the commission
 * detail form, but its grid has no quantity column. InitControls moves the dates to a window
 * ending today, and InitGridViewColumns builds the grid. GetSqlWhereCondtions returns the dates,
 * the chosen salesperson and the global branch code.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 链_报表中心_营业员商品提成汇总  FrmMivotorSalerItemCommSummary
    /// </summary>
    public class FrmMivotorSalerItemCommSummary : FrmRptQuery
    {
        /// <summary>
        /// ■ 构造函数
        /// </summary>
        public FrmMivotorSalerItemCommSummary()
        {
            InitializeComponent();
            // This overrides the different caption that InitializeComponent assigns, so it must
            // come after that call.
            this.Text = "营业员商品提成汇总";
        }
        /// <summary>
        /// ■ 绑定Grid列头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first prevents duplicate columns if this runs again.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("item_no", "商品编码", 100);
            dgvSearch.Add("item_name", "商品名称", 100);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.SALEMONEY);
            // The profit amount and rate columns use the longer overload, with two extra flags and
            // LOWSALEMONEY, while the other money columns use SALEMONEY.
            dgvSearch.Add("porfit_amt", "毛利", false, true, 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.LOWSALEMONEY);
            dgvSearch.Add("porfit_rate", "毛利率", false, true, 100, AlignmentMethod.RIGHT, false, GlobalFormatType.RATE, PriceGrantType.LOWSALEMONEY);
            dgvSearch.Add("dpfm_amt", "提成金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY, PriceGrantType.SALEMONEY);
            dgvSearch.Add("dpfm_rate", "提成额占销售额的百分比", 150, AlignmentMethod.RIGHT, false, GlobalFormatType.RATE, PriceGrantType.SALEMONEY);
            // The user's stored layout is keyed by this.Name, so the designer-set form name must
            // stay stable.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);//加载用户上次保存的自定义列设置
        }
        
        /// <summary>
        /// ■ 初始化UI控件
        /// </summary>
        protected override void InitControls()
        {
            // With the fallback of 30 days, a run on the 31st of a 31-day month gives a start on
            // the 1st and an end of today, and the designer's fixed dates are replaced.
            int intEasyDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-intEasyDay);
            ucdtEnd.DateValue = System.DateTime.Today;
            
        }
        
        /// <summary>
        /// ■ 查询参数对象实体类初始化
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The salesperson is trimmed text that starts empty. The branch always comes from
            // GVar.BranchNo, because this form has no branch box.
            var querParEntity = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                SaleMan = ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
            return querParEntity;
        }

        #region 自动生成码

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private UCDateTime ucdtStart;

        private UCDateTime ucdtEnd;

        private UCSearchCode ucscOperId;
        /// <summary>
        /// Disposes the container built in InitializeComponent before handing off to the base form.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscOperId = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 100);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 432);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(554, 43);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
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
            this.ucdtStart.Size = new System.Drawing.Size(171, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 13, 14, 51, 8, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(188, 44);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(170, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucscOperId
            // 
            this.ucscOperId.BackValue = null;
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(365, 44);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SALEMAN;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "营 业 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // FrmMivotorSalerItemCommSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorSalerItemCommSummary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
