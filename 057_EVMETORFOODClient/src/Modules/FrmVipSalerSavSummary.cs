/*
 * Salesperson top-up commission summary form: it lists each branch's salespeople with their top-up
 * count, top-up amount and commission amount. The grid columns, the default date range and the
 * query parameters come from overrides of FrmRptQuery hooks. The filter takes a start date, an end
 * date and a salesperson code, and the branch is always taken from GVar.BranchNo. No control on
 * this form selects the branch.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    using System;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using EVMETOR.FOOD.BLL;
    using EVMETOR.FOOD.Client.UControls;
    using EVMETOR.FOOD.Client;
    using EVMETOR.FOOD.Client.FormBase;
    using EVMETOR.Renbenor.ExControls;
    using System.Windows.Forms;
    using EVMETOR.FOOD.Common;
    using EVMETOR.Renbenor.Util;
    using System.Drawing;
    using Microsoft.Reporting.WinForms;
    using System.Drawing.Imaging;
    using EVMETOR.FOOD.Model;

    /// <summary>
    /// 营业员充值提成汇总
    /// </summary>
    public class FrmVipSalerSavSummary : FrmRptQuery
    {
        private System.ComponentModel.IContainer components = null;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscOperId;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true, then the base form
            // releases the rest.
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
            this.pnlCondition.Size = new System.Drawing.Size(1019, 68);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 464);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(551, 35);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(773, 34);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 35);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(171, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 13, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(186, 35);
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
            this.ucscOperId.Location = new System.Drawing.Point(363, 35);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.OPERATOR;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "营 业 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // FrmVipSalerSavSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipSalerSavSummary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #region 构造函数
        
        public FrmVipSalerSavSummary()
{
    InitializeComponent();
    // This caption overrides the "客户销售汇总" text that InitializeComponent assigns.
    this.Text = "营业员充值提成汇总";
}

        #endregion
        /// <summary>
        /// 初始化datagridview字段
        /// </summary>
        override protected void InitGridViewColumns()
        {
            // Count and amount columns are formatted as numbers or money with grant type NONE, so
            // no price permission applies to them.
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 120);
            this.dgvSearch.Add("sale_id", "营业员编号", 100);
            this.dgvSearch.Add("sale_name", "营业员名称", 120);
            this.dgvSearch.Add("real_qty", "充值次数", 100, AlignmentMethod.CENTER, true, GlobalFormatType.NUM_2, PriceGrantType.NONE);
            this.dgvSearch.Add("real_amt", "充值金额", 100, AlignmentMethod.CENTER, true, GlobalFormatType.MONEY_2, PriceGrantType.NONE);
            this.dgvSearch.Add("return_rate_amt", "提成金额", 100, AlignmentMethod.CENTER, true, GlobalFormatType.MONEY_2, PriceGrantType.NONE);
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

       /// <summary>
        /// 控件默认值
       /// </summary>
        override protected void InitControls()
        {
            // The start date goes back by the "Report_Query_day" system parameter ("30" if unset).
            // For example, with 30 the range starts 30 days before today.
            Int32 day = EVMETOR.Renbenor.Util.SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = System.DateTime.Today; 
        }

        /// <summary>
        /// 获取SqlWhereCondtions
        /// </summary>
        override protected SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are passed with DateTime.ToString(), so their text follows the current
            // culture and carries no explicit day-boundary times. The salesperson code is only
            // trimmed and gets no "%" wildcard, so it is passed exactly as entered, and an empty
            // box passes an empty string.
            return new SheetQueryParamsEntity()
            {
                BeginDate=this.ucdtStart.DateValue.ToString(), EndDate=this.ucdtEnd.DateValue.ToString(),
                SaleMan = this.ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
        }

    }
}
