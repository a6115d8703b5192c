/*
 * Builds a monitoring form for outgoing transfer sheets on top of FrmRptQuery. The user picks an
 * out-date range plus an outgoing and an incoming branch, and both branch pickers search with
 * BranchStore. GetSqlWhereCondtions turns these choices into a SheetQueryParamsEntity.
 * InitGridViewColumns lays out one row per sheet with its status, its out-approval and
 * receipt-approval details and three amounts. InitControls presets the date range so that it ends
 * today.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 直调出库状态监控
    /// </summary>
    public class FrmDcmOutState : FrmRptQuery
    {
        #region 成员变量
        private UCSearchCode ucDBranchNO;
        private UCSearchCode ucBranchNO;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        #endregion

       

        #region IDisposable Support
        /// <summary>
        /// Frees the designer container only when disposing is true, then always calls the base
        /// form's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        private IContainer components = null;
        /// <summary>
        /// Each SetChildIndex(…, 0) call brings a control to the front, so the order of these calls
        /// leaves ucDBranchNO topmost. Layout is suspended for the whole setup and resumed without
        /// an immediate relayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucDBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDBranchNO, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(512, 65);
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.BackValue = null;
            this.ucDBranchNO.CtlWidth = 100;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(257, 65);
            this.ucDBranchNO.MuteChoose = false;
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchStore;
            this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucDBranchNO.TabIndex = 132;
            this.ucDBranchNO.Title = "调入分店:";
            this.ucDBranchNO.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.BackValue = null;
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(20, 65);
            this.ucBranchNO.MuteChoose = false;
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchStore;
            this.ucBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNO.TabIndex = 131;
            this.ucBranchNO.Title = "调出分店:";
            this.ucBranchNO.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 134;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 27, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(257, 38);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 130;
            this.ucdtEnd.Title = "至";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 134;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(20, 38);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 21);
            this.ucdtStart.TabIndex = 129;
            this.ucdtStart.Title = "调出日期:";
            // 
            // FrmDcmOutState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmDcmOutState";
            this.Text = "直调出库状态监控";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmDcmOutState()
        {
            InitializeComponent();
        }

        #region 重载方法
        /// <summary>
        /// 初始化列信息
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first leaves exactly the sixteen columns added below.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("branch_no", "调出分店编码", 120);
            dgvSearch.Add("branch_name", "调出分店名称", 140);
            dgvSearch.Add("d_branch_no", "调入分店编码", 120);
            dgvSearch.Add("d_branch_name", "调入分店名称", 140);
            dgvSearch.Add("in_flag", "调出单状态", 80);
            dgvSearch.Add("work_date", "出库审核时间", 120);
            dgvSearch.Add("confirm_man", "出库审核人", 120);
            dgvSearch.Add("confirm_manname", "出库审核人姓名", 120);
            dgvSearch.Add("di_sheet_no", "收货单号", 120);
            dgvSearch.Add("di_work_date", "收货审核时间", 120);
            dgvSearch.Add("di_confirm_man", "收货审核人", 120);
            dgvSearch.Add("di_confirm_manname", "收货审核人姓名", 120);
            // Only the three amount columns use the long overload: right-aligned, NOSSNOPPPrice
            // format and PriceGrantType.DcmIn. Codes, names, status and times use the plain
            // overload.
            dgvSearch.Add("sheet_amt", "出库单金额", 80, AlignmentMethod.Right, true, GlobalFormatType.NOSSNOPPPrice, PriceGrantType.DcmIn);
            dgvSearch.Add("di_sheet_amt", "收货单金额", 80, AlignmentMethod.Right, true, GlobalFormatType.NOSSNOPPPrice, PriceGrantType.DcmIn);
            dgvSearch.Add("di_sum_amt", "收货总金额", 80, AlignmentMethod.Right, true, GlobalFormatType.NOSSNOPPPrice, PriceGrantType.DcmIn);

            // this.Name comes from InitializeComponent, so the constructor must have run before
            // this call.
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);//设置DataGridView移动列
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // Reads Report_Query_day with a default text of "30". With 30, the range runs from 30
            // days before today up to today, replacing the dates set in the designer.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            ucdtEnd.DateValue = DateTime.Today;

        }


        /// <summary>
        /// 获取查询条件[服务器查询]
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The begin bound is the start day at 00:00:00 and the end bound is the end day at
            // 23:59:59.997, so picking the same day for both covers that full day. The branch
            // codes are passed trimmed.
            SheetQueryParamsEntity param = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = ucBranchNO.Value.Trim(),
                D_branchNo = ucDBranchNO.Value.Trim()
            };
            return param;
        }
        #endregion
    }
}
