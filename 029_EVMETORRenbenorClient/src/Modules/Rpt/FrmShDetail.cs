/*
 * Report query form that lists delivery order lines per customer. InitializeComponent places a
 * start date, an end date and a customer picker on the base form's condition panel.
 * InitGridViewColumns defines the result grid, InitControls resets the date range from a system
 * parameter, and GetSqlWhereCondtions packs the pickers and the global branch number into a
 * SheetQueryParamsEntity. These are overrides, so the base FrmRptQuery decides when they run, but
 * the pickers must already exist.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.ExControls;
using System.Data;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 送货查询
    /// </summary>
    public class FrmShDetail : Client.FormBase.FrmRptQuery
    {
        #region 设计器代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The three condition pickers are created in InitializeComponent and read by InitControls
        /// and GetSqlWhereCondtions, so both methods depend on the constructor having run.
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
            // Owned components are released only on an explicit dispose, not when disposing is
            // false; base.Dispose runs in both cases.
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
        /// 送货查询
        /// </summary>
        public FrmShDetail()
        {
            // Must run before any override below, since every picker and its placement on
            // pnlCondition comes from here; without it the pickers would be null.
            InitializeComponent();
        }

        #endregion

        #region override 函数

        /// <summary>
        /// 初始化DATAGRIDVIEW表头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Start from an empty column list so a repeated call rebuilds the grid instead of
            // appending a second copy of every column.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("supcust_no", "客户编码", 100);
            dgvSearch.Add("sup_name", "客户名称", 120);
            dgvSearch.Add("sheet_no", "订单号", 140);

            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_name", "品名", 120);

            // Numeric columns are right-aligned; the fifth argument is true for quantity and
            // amount columns and false for the unit price.
            dgvSearch.Add("valid_price", "单价", 100, AlignmentMethod.Right, false, GlobalFormatType.Money, PriceGrantType.None);
            dgvSearch.Add("real_qty", "数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Int, PriceGrantType.None);
            dgvSearch.Add("sub_amt", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.None);

            dgvSearch.Add("del_day_num", "每天配送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Int, PriceGrantType.None);
            // Each combo column gets its lookup table from GetComboTableData with "about_sh" and
            // the column's own field name.
            dgvSearch.Add("del_time", "上户时间", 100, ColumnType.CMB, GPubClass.GetComboTableData("about_sh", "del_time"));
            dgvSearch.Add("del_startdate", "开始日期", 100, AlignmentMethod.Right, false, GlobalFormatType.NotTime, PriceGrantType.None);
            dgvSearch.Add("del_enddate", "结束日期", 100, AlignmentMethod.Right, false, GlobalFormatType.NotTime, PriceGrantType.None);
            dgvSearch.Add("del_flag", "配送周期", 100, ColumnType.CMB, GPubClass.GetComboTableData("about_sh", "del_flag"));

            // The cast gives null a type so the call binds to the same DataTable overload the
            // combo columns use; checkbox columns need no lookup table.
            dgvSearch.Add("week1", "星期一", 100, ColumnType.Chk, (DataTable)null);
            dgvSearch.Add("week2", "星期二", 100, ColumnType.Chk, (DataTable)null);
            dgvSearch.Add("week3", "星期三", 100, ColumnType.Chk, (DataTable)null);
            dgvSearch.Add("week4", "星期四", 100, ColumnType.Chk, (DataTable)null);
            dgvSearch.Add("week5", "星期五", 100, ColumnType.Chk, (DataTable)null);
            dgvSearch.Add("week6", "星期六", 100, ColumnType.Chk, (DataTable)null);
            dgvSearch.Add("week7", "星期日", 100, ColumnType.Chk, (DataTable)null);

            dgvSearch.Add("del_day_one", "单双日配送", 100, ColumnType.CMB, GPubClass.GetComboTableData("about_sh", "del_day_one"));
            dgvSearch.Add("del_subno_flag", "是否瓶奶", 100, ColumnType.CMB, GPubClass.GetComboTableData("about_sh", "del_subno_flag"));
            dgvSearch.Add("del_sum_num", "已配送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Int, PriceGrantType.None);
            dgvSearch.Add("no_del_qty", "未配送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Int, PriceGrantType.None);

            // Runs after all columns are added and passes the form's Name, which
            // InitializeComponent sets.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 控件初始化方法，主要用填充COMBOBOX控件，附加权限方法，初化字段属性方法
        /// </summary>
        protected override void InitControls()
        {
            // The look-back span comes from system parameter Report_Query_day with "30" passed as
            // the fallback; with 30 the start is today minus 30 days, and a negative value would
            // put the start after today.
            int DateDiff = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays((-DateDiff));
            // DateTime.Today has a midnight time, so the end value is today at 00:00 whatever the
            // designer assigned.
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 数据查询条件加载方法
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            SheetQueryParamsEntity parms = new SheetQueryParamsEntity();
            // DateTime.ToString() without a format uses the current culture, so the text sent for
            // both dates depends on the machine's regional settings.
            parms.BeginDate = ucdtStart.DateValue.ToString();
            parms.EndDate = ucdtEnd.DateValue.ToString();
            // The branch comes from the shared GVar.BranchNo, not from a control on this form.
            parms.BranchNo = GVar.BranchNo;
            // An empty string until a customer is chosen, as the designer initialises it.
            parms.CustomerNo = ucscCus.Value;

            return parms;
        }
        #endregion


    }
}
