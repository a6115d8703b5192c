/*
 * Builds a report query form whose grid lists, per shipping branch, requesting branch and item
 * class, the requested and shipped quantities and amounts. The constructor creates the condition
 * controls. InitGridViewColumns declares the columns, and InitControls presets the date range from
 * the Report_Query_day system parameter. GetSqlWhereCondtions packs the dates and three picker
 * codes into a SheetQueryParamsEntity. These overrides rely on controls that exist only after
 * InitializeComponent has run in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmDcmClsAnalyse : FrmRptQuery
    {
        private System.ComponentModel.IContainer components;
        private UCSearchCode ucClsNO;
        private UCSearchCode ucDBranchNO;
        private UCSearchCode ucBranchNO;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;

        public FrmDcmClsAnalyse()
        {
            InitializeComponent();
        }
                /// <summary>
        /// 初始化列表列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding every column twice.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "发货仓库编码", 120);
            this.dgvSearch.Add("branch_name", "发货仓库名称", 140);
            this.dgvSearch.Add("d_branch_no", "要货仓库编码", 120);
            this.dgvSearch.Add("d_branch_name", "要货仓库名称", 140);
            this.dgvSearch.Add("item_clsno", "类别编号", 80);
            this.dgvSearch.Add("item_clsname", "类别名称", 120);
            // Here the requested amount carries Cost_Price and the shipped amount Retail_Price as
            // its price grant type, while quantity columns use None.
            this.dgvSearch.Add("dy_qty", "要货数量", 80,
                EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Quentity, EVMETOR.ExControls.PriceGrantType.None);
            this.dgvSearch.Add("dy_amt", "要货金额", 80,
 EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Quentity, EVMETOR.ExControls.PriceGrantType.Cost_Price);

            this.dgvSearch.Add("do_qty", "发货数量", 80,
 EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Quentity, EVMETOR.ExControls.PriceGrantType.None);
            this.dgvSearch.Add("do_amt", "发货金额", 80,
 EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Quentity, EVMETOR.ExControls.PriceGrantType.Retail_Price);

            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// 初始化时间时间和文本框
        /// </summary>
        protected override void InitControls()
        {
            // A parameter value of 7 sets the start to seven days before today and the end to
            // today.
            int intDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-intDay);
            ucdtEnd.DateValue = DateTime.Today;
        }
        /// <summary>
        /// 构建SQL查询语句条件
        /// </summary>
        /// <returns>  </returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();

            entity.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
            // Picker times are replaced by fixed start-of-day and end-of-day text, so a one-day
            // range still spans that full day.
            entity.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");
            entity.BranchNo = ucBranchNO.Value.Trim();
            entity.D_branchNo = ucDBranchNO.Value.Trim();
            // Trim strips surrounding spaces, so a blank picker yields an empty code.
            entity.ItemClsNo = ucClsNO.Value.Trim();

            return entity;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The shipping-branch picker uses the HaveAll search flag, while the requesting-branch
        /// picker uses BranchNO. The fixed dates set here are replaced whenever InitControls runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucClsNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucDBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(538, 67);
            this.btnSearch.Size = new System.Drawing.Size(66, 23);
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 113);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucClsNO, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 419);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // ucClsNO
            // 
            this.ucClsNO.BackValue = null;
            this.ucClsNO.CtlWidth = 100;
            this.ucClsNO.isButtonEnable = true;
            this.ucClsNO.isEnable = true;
            this.ucClsNO.Location = new System.Drawing.Point(406, 39);
            this.ucClsNO.MuteChoose = false;
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.CalssNO;
            this.ucClsNO.Size = new System.Drawing.Size(200, 23);
            this.ucClsNO.TabIndex = 131;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.TitleIsVisble = true;
            this.ucClsNO.Value = "";
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.BackValue = null;
            this.ucDBranchNO.CtlWidth = 100;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(197, 65);
            this.ucDBranchNO.MuteChoose = false;
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchNO;
            this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucDBranchNO.TabIndex = 129;
            this.ucDBranchNO.Title = "要货分店:";
            this.ucDBranchNO.TitleIsVisble = true;
            this.ucDBranchNO.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.BackValue = null;
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(196, 37);
            this.ucBranchNO.MuteChoose = false;
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.HaveAll;
            this.ucBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNO.TabIndex = 128;
            this.ucBranchNO.Title = "发货分店:";
            this.ucBranchNO.TitleIsVisble = true;
            this.ucBranchNO.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 28, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(19, 65);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 127;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(20, 38);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 126;
            this.ucdtStart.Title = "开始日期:";
            // 
            // FrmDcmClsAnalyse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmDcmClsAnalyse";
            this.Text = "类别汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
