/*
 * Report query form that lists delivery-pause records per customer, with pause length, resume
 * date, operator, memo and branch. It uses the same start-date, end-date and customer pickers, the
 * same date defaulting and the same parameter building as the delivery detail form; only the grid
 * columns differ. The base FrmRptQuery invokes the overrides, and InitializeComponent must have
 * run first so the pickers exist.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 送货查询暂停详细
    /// </summary>
    public class FrmShPauseSendDetail : Client.FormBase.FrmRptQuery
    {
        #region 设计器代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created in InitializeComponent and read by InitControls and GetSqlWhereCondtions.
        /// </summary>
        UControls.UCDateTime ucdtStart;
        UControls.UCDateTime ucdtEnd;
        UControls.UCSearchCodeName ucscCus;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only when disposing is true; base.Dispose always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscCus = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscCus);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 79);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCus, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 453);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(697, 35);
            this.btnExtQuery.Location = new System.Drawing.Point(819, 35);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 37);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 135;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2013, 1, 2, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(187, 36);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 136;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucscCus
            // 
            this.ucscCus.Ctl1Width = 100;
            this.ucscCus.Ctl2Width = 113;
            this.ucscCus.isButtonEnable = true;
            this.ucscCus.IsCancelTxtValueLeave = false;
            this.ucscCus.isEnable = true;
            this.ucscCus.IsValidate = false;
            this.ucscCus.Location = new System.Drawing.Point(364, 35);
            this.ucscCus.Name = "ucscCus";
            this.ucscCus.ObjName = "";
            this.ucscCus.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.byCode;
            this.ucscCus.Size = new System.Drawing.Size(321, 23);
            this.ucscCus.TabIndex = 137;
            this.ucscCus.Title = "客户:";
            this.ucscCus.Value = "";
            // 
            // FrmBacthStockSum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmShDetail";
            this.Text = "FrmBacthStockSum";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion


        #region 构造函数
        /// <summary>
        /// 送货查询暂停详细
        /// </summary>
        public FrmShPauseSendDetail()
        {
            // Creates the pickers that every override below reads, so it has to come first.
            InitializeComponent();
        }

        #endregion

        #region override 函数

        /// <summary>
        /// 初始化DATAGRIDVIEW表头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Cleared first so a repeated call does not duplicate columns.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("supcust_no", "客户编码", 100);
            dgvSearch.Add("sup_name", "客户名称", 120);
            dgvSearch.Add("voucher_no", "订单号", 140);

            // Numeric and date columns are right-aligned, and the fifth argument is false for
            // every one of them here.
            dgvSearch.Add("stop_day", "暂停天数", 100, AlignmentMethod.Right, false, GlobalFormatType.Int, PriceGrantType.None);
            dgvSearch.Add("stop_date", "暂停后开始日期", 120, AlignmentMethod.Right, false, GlobalFormatType.NotTime, PriceGrantType.None);
            dgvSearch.Add("oper_id", "暂停人", 100);
            dgvSearch.Add("oper_name", "操作员姓名", 120);

            dgvSearch.Add("oper_date", "操作日期", 120, AlignmentMethod.Right, false, GlobalFormatType.DateTime, PriceGrantType.None);
            dgvSearch.Add("memo", "备注", 130);

            dgvSearch.Add("branch_no", "暂停分店", 100);
            dgvSearch.Add("branch_name", "分店名称", 120);

            // Called only after every column has been added.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 控件初始化方法，主要用填充COMBOBOX控件，附加权限方法，初化字段属性方法
        /// </summary>
        protected override void InitControls()
        {
            // The start date is today minus Report_Query_day days, with "30" passed as the
            // fallback; 30 gives a window that ends today at midnight.
            int DateDiff = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays((-DateDiff));
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 数据查询条件加载方法
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            SheetQueryParamsEntity parms = new SheetQueryParamsEntity();
            // Formatted with the current culture, because ToString() is called without a format
            // argument.
            parms.BeginDate = ucdtStart.DateValue.ToString();
            parms.EndDate = ucdtEnd.DateValue.ToString();
            // The branch comes from the shared GVar.BranchNo; the customer is an empty string
            // until one is picked.
            parms.BranchNo = GVar.BranchNo;
            parms.CustomerNo = ucscCus.Value;

            return parms;
        }
        #endregion
    }
}
