/*
 * Defines a report query form that sums direct transfers between branches by item category. It
 * fills the base query form's hooks: grid columns for the transfer-out branch, the transfer-in
 * branch, the category, and the quantities and amounts moved each way. It also sets a default date
 * range and builds the filter entity from five picker controls.
 */
using EVMETOR.FOOD.Client.UControls;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 直调类别汇总
    /// </summary>
    public class FrmDcmClsHZ : FrmRptQuery
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The transfer-in branch picker, read into D_branchNo.
        /// </summary>
        private UCSearchCode ucDBranchNO;
        /// <summary>
        /// The transfer-out branch picker, read into BranchNo.
        /// </summary>
        private UCSearchCode ucBranchNO;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private UCSearchCode ucClsNO;
        public FrmDcmClsHZ()
        {
            InitializeComponent();
            
        }

        #region 窗体事件

        protected override void InitGridViewColumns()
        {
            // The list is cleared before adding, so a second call does not stack duplicate
            // columns.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "调出分店编码", 120);
            this.dgvSearch.Add("branch_name", "调出分店名称", 140);
            this.dgvSearch.Add("d_branch_no", "调入分店编码", 120);
            this.dgvSearch.Add("d_branch_name", "调入分店名称", 140);
            this.dgvSearch.Add("item_clsno", "类别编码", 120);
            this.dgvSearch.Add("item_clsname", "类别名称", 120);            
            // Each numeric column is right-aligned, number-formatted and tagged with a price grant
            // type; the flag after the alignment is set to true for all four.
            this.dgvSearch.Add("mo_qty", "调出数量", 80, EVMETOR.ExControls.AlignmentMethod.右对齐, true, EVMETOR.ExControls.GlobalFormatType.数字, PriceGrantType.数量);
            this.dgvSearch.Add("mo_amt", "调出金额", 80, EVMETOR.ExControls.AlignmentMethod.右对齐, true, EVMETOR.ExControls.GlobalFormatType.数字, PriceGrantType.进价);
            this.dgvSearch.Add("mi_qty", "调入数量", 80, EVMETOR.ExControls.AlignmentMethod.右对齐, true, EVMETOR.ExControls.GlobalFormatType.数字, PriceGrantType.数量);            
            this.dgvSearch.Add("mi_amt", "调入金额", 80, EVMETOR.ExControls.AlignmentMethod.右对齐, true, EVMETOR.ExControls.GlobalFormatType.数字, PriceGrantType.金额);
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back span in days comes from system parameter "Report_Query_day" under
            // "000", with "30" passed as the default.
            int ReportDay = SIString.TryInt(EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // With a span of 30, the start date is today minus 30 days.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-ReportDay);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 返回查询参数
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start is fixed at midnight and the end at 23:59:59.997 of the chosen days, so
            // both whole days fall inside the range.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = this.ucBranchNO.Value.Trim(),
                D_branchNo = this.ucDBranchNO.Value.Trim(),
                ItemClsNo = this.ucClsNO.Value.Trim()
            };
            return entity;
        }

        #endregion
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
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
            this.ucDBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucClsNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.AutoScroll = true;
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.ShowBorder = false;
            this.pnlCondition.Size = new System.Drawing.Size(810, 108);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucClsNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            //
            // pnlQuerry
            //
            this.pnlQuerry.Size = new System.Drawing.Size(810, 424);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(841, 20);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 42);
            this.lblListTitle.Size = new System.Drawing.Size(808, 20);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(526, 65);
            this.btnSearch.Size = new System.Drawing.Size(71, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(812, 537);
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.BackValue = null;
            this.ucDBranchNO.CtlWidth = 100;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(193, 65);
            this.ucDBranchNO.MuteChoose = false;
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ClearSelect | EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucDBranchNO.TabIndex = 132;
            this.ucDBranchNO.Title = "调入分店:";
            this.ucDBranchNO.TitleIsVisble = true;
            this.ucDBranchNO.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.BackValue = null;
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(193, 35);
            this.ucBranchNO.MuteChoose = false;
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ClearSelect | EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNO.TabIndex = 131;
            this.ucBranchNO.Title = "调出分店:";
            this.ucBranchNO.TitleIsVisble = true;
            this.ucBranchNO.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 31, 14, 50, 50, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(16, 65);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 130;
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
            this.ucdtStart.Location = new System.Drawing.Point(17, 38);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 129;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucClsNO
            // 
            this.ucClsNO.BackValue = null;
            this.ucClsNO.CtlWidth = 100;
            this.ucClsNO.isButtonEnable = true;
            this.ucClsNO.isEnable = true;
            this.ucClsNO.Location = new System.Drawing.Point(401, 35);
            this.ucClsNO.MuteChoose = false;
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Cls;
            this.ucClsNO.Size = new System.Drawing.Size(197, 23);
            this.ucClsNO.TabIndex = 133;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.TitleIsVisble = true;
            this.ucClsNO.Value = "";
            // 
            // FrmDcmClsHZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 537);
            this.Name = "FrmDcmClsHZ";
            this.Text = "直调类别汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
