/*
 * Builds a report query form that lists, per item category, sales, return and giveaway quantities
 * and amounts with subtotals, on top of the panels, grid and search button it inherits from
 * FrmRptQuery. InitGridViewColumns defines the result columns, InitControls presets the date range
 * from a system parameter, and GetSqlWhereCondtions packs the current filter values into a
 * SheetQueryParamsEntity. All three are overrides of base hooks, so FrmRptQuery decides when they
 * run. The filter controls they read are only created in InitializeComponent, which the
 * constructor runs first.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util;
using ReportDesigner;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 大类别汇总表
    /// </summary>
    public class FrmMivotorBigClsSummary : FrmRptQuery
    {
        #region 引用控件
        /// <summary>
        /// Designer container; Dispose releases it only when it was created and disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UCDateTime ucdtStart;
        private UCSearchCode ucscClsNo;
        private UCSearchCode ucscitemNo;
        private UCSearchCode ucscPPNo;
        private UCSearchCode ucscSupcustNo;
        private UCSearchCode ucBranchNo;
        private UCDateTime ucdtEnd;
        #endregion

        #region 清理资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为真；否则为假。</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMivotorBigClsSummary));
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscClsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscPPNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 109);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 423);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(654, 66);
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
            // ucscClsNo
            // 
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(391, 37);
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.smallclassno;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.CtlWidth = 90;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(192, 38);
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.itemno;
            this.ucscitemNo.Size = new System.Drawing.Size(188, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.Value = "";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.CtlWidth = 80;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(391, 64);
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.brandno;
            this.ucscPPNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPPNo.TabIndex = 98;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.CtlWidth = 80;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(578, 37);
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.mainsupcust;
            this.ucscSupcustNo.Size = new System.Drawing.Size(178, 23);
            this.ucscSupcustNo.TabIndex = 99;
            this.ucscSupcustNo.Title = "主供应商:";
            this.ucscSupcustNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.CtlWidth = 90;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(192, 64);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.branchno;
            this.ucBranchNo.Size = new System.Drawing.Size(188, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 12, 14, 51, 9, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(15, 63);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmMivotorBigClsSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorBigClsSummary";
            this.Text = "大类汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        public FrmMivotorBigClsSummary()
        {
            // Must run before any override reads the filter controls, since those fields stay null
            // until here.
            InitializeComponent();
        }
        #region 重载方法
        /// <summary>
        /// 初始化列表并设置查询结果数据显示列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps columns from piling up if the grid is initialised more than
            // once.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            // Numeric columns are right-aligned and summed per page; quantity columns use the Qty
            // grant type and money columns the Amount type.
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.AmountSumEveryPage, PriceGrantType.Qty);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.PriceSumEveryPage, PriceGrantType.Amount);
            dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.AmountSumEveryPage, PriceGrantType.Qty);
            dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.PriceSumEveryPage, PriceGrantType.Amount);
            dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.AmountSumEveryPage, PriceGrantType.Qty);
            dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.PriceSumEveryPage, PriceGrantType.Amount);
            dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.AmountSumEveryPage, PriceGrantType.Qty);
            dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.PriceSumEveryPage, PriceGrantType.Amount);
            dgvSearch.Add("sale_amt_notax", "不含税金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.PriceSumEveryPage, PriceGrantType.Amount);

            SetDataGridViewColumns(dgvSearch, Name, 1);
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // The parameter lookup is given "30" as its fallback, and TryInt turns the text into a
            // day count; with 30 the range below runs from thirty days before today up to today.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-days);
            this.ucdtEnd.DateValue = System.DateTime.Today;


        }
        /// <summary>
        /// 设置传入报表实体的查询条件引用
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates go out through the default DateTime.ToString, so their text follows the
            // current culture and includes the time part; every code filter is trimmed.
            return new SheetQueryParamsEntity
            {

                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate =  this.ucdtEnd.DateValue.ToString(),
                ItemNo = this.ucscitemNo.Value.Trim(),
                ItemClsNo = this.ucscClsNo.Value.Trim(),
                BrandNo = this.ucscPPNo.Value.Trim(),
                SupcustNo = this.ucscSupcustNo.Value.Trim() ,
                BranchNo = this.ucBranchNo.Value.Trim()
            };

        }
        #endregion
       



    }
}
