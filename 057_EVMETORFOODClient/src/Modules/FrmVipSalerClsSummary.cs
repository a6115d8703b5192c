/*
 * A report query form that lists salesperson commission totals per item category. It fills the
 * result grid with columns for branch, salesperson, category, recharge count, recharge amount and
 * commission amount. Before a query it defaults the date range from a system parameter. It then
 * packs the two dates, the salesperson code and the current branch into a SheetQueryParamsEntity.
 */
using EVMETOR.FOOD.Client.FormBase;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 营业员类别提成汇总
    /// </summary>
    public class FrmVipSalerClsSummary : FrmRptQuery
    {
        private System.ComponentModel.IContainer components;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscOperId;

        public FrmVipSalerClsSummary()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so this title replaces the designer's "客户销售汇总"
            // text.
            this.Text = "营业员类别提成汇总";
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 120);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            dgvSearch.Add("real_qty", "充值次数", 100, AlignmentMethod.Right, true);
            dgvSearch.Add("real_amt", "充值金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountFormat2, PriceGrantType.None);
            dgvSearch.Add("clss_rate_amt", "提成金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountFormat2, PriceGrantType.None);
            base.SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override void InitControls()    //主要是使这个条件控件初始化，就是设置默认值
        {
            // The look-back in days comes from system parameter Report_Query_day under "000", with
            // a default of "30". For example, 30 gives a range from today minus 30 days to today.
            int ReportDqOrYear = SIString.TryInt(EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "Report_Query_day", defaultValue: "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-ReportDqOrYear);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are passed as DateTime.ToString(), so their format follows the current
            // culture. The salesperson code is trimmed. The branch always comes from GVar.BranchNo
            // and not from a control on the form.
            SheetQueryParamsEntity dEntity = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                SaleMan=ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo
            };

            return dEntity;
        }

        #region 编码

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only during explicit disposal and only if it
            // was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates the three condition controls and adds them to the inherited pnlCondition. Layout
        /// on the inherited panels is suspended while sizes and child order are set.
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
            this.pnlCondition.Size = new System.Drawing.Size(1019, 73);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 459);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(537, 36);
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
            this.ucdtStart.Location = new System.Drawing.Point(16, 36);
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
            this.ucdtEnd.Location = new System.Drawing.Point(187, 36);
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
            this.ucscOperId.Location = new System.Drawing.Point(354, 36);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = ((EVMETOR.FOOD.Common.SearchCodeFlag)((EVMETOR.FOOD.Common.SearchCodeFlag.SALER | EVMETOR.FOOD.Common.SearchCodeFlag.VIP)));
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "营 业 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // FrmVipSalerClsSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipSalerClsSummary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
