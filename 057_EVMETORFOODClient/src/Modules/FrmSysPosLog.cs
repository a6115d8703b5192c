/*
 * Shows the front-end operation log, listing cashier, time, sheet number, operation description,
 * amount and note. InitControls seeds a default date window from a system parameter, and
 * GetSqlWhereCondtions sends both dates with their time of day, plus the chosen cashier code, as
 * the query conditions.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    #region 命名空间引用
    using System;
    using Base;
    using Common;
    using UControls;
    using BLL;
    using Model;
    using Util;
    using SIString = EVMETOR.Renbenor.Util.SIString;
    #endregion

    /// <summary>
    /// FrmSysPosLog 的摘要说明。
    /// </summary>
    public class FrmSysPosLog : FormBase.FrmRptQuery
    {
        #region 构造函数
        public FrmSysPosLog()
        {
            Text = "前台操作日志";
            // InitializeComponent sets the same title, so this order does not change the caption.
            InitializeComponent();
        }
        #endregion

        #region 加载列表列
        /// <summary>
        /// 加载列表列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("cashier_no", "收银员", 60);
            dgvSearch.Add("cashier_name", "收银员名称", 120);
            dgvSearch.Add("oper_date", "时间", 120);
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("oper_type", "操作描述", 120);
            dgvSearch.Add("money", "金额", 60, EVMETOR.ExControls.AlignmentMethod.RIGHT, false, EVMETOR.ExControls.GlobalFormatType.DISCOUNT);
            dgvSearch.Add("memo", "备注", 300);

            // Applies the saved column layout for this form's Name after the columns are defined.
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化条件
        /// </summary>
        protected override void InitControls()
        {
            // With the parameter at 30, its fallback, the window starts 30 days before today and
            // ends today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = DateTime.Today;
        }
        #endregion

        #region 获取查询条件
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates keep their time through the HH:mm:ss pattern; because InitControls uses
            // DateTime.Today, the default end value is today at 00:00:00, and an empty cashier
            // picker yields an empty OperID.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                OperID = ucOper.Value.Trim()
            };

            return entity;
        }
        #endregion

        #region Designer generated code 非手工添加
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 非手工添加
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This form's InitializeComponent never creates components, so it stays null and the
            // check skips it.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// 非手工添加
        /// </summary>
        private void InitializeComponent()
        {
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucOper = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucOper);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 72);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucOper, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 460);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 42);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(554, 34);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(766, 36);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2013, 1, 9, 10, 58, 55, 26);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 36);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(189, 22);
            this.ucdtStart.TabIndex = 90;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2013, 1, 12, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(199, 36);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(190, 22);
            this.ucdtEnd.TabIndex = 91;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucOper
            // 
            this.ucOper.BackValue = null;
            this.ucOper.CtlWidth = 60;
            this.ucOper.isButtonEnable = true;
            this.ucOper.isEnable = true;
            this.ucOper.Location = new System.Drawing.Point(391, 34);
            this.ucOper.MuteChoose = false;
            this.ucOper.Name = "ucOper";
            this.ucOper.SearchCodeName = null;
            this.ucOper.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Oper;
            this.ucOper.Size = new System.Drawing.Size(158, 23);
            this.ucOper.TabIndex = 92;
            this.ucOper.Title = "收 银 员:";
            this.ucOper.TitleIsVisble = true;
            this.ucOper.Value = "";
            // 
            // FrmSysPosLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmSysPosLog";
            this.Text = "前台操作日志";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The date range and cashier picker read by GetSqlWhereCondtions.
        /// </summary>
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucOper;
        #endregion
        
    }
}
