/*
 * Builds a query form for volume-price promotions that shows sheet, item, branch, price,
 * validity-date and supplier columns. The base report form calls InitGridViewColumns to build the
 * grid, InitControls to set a default date window from a system parameter, and
 * GetSqlWhereCondtions to turn the condition pickers into a SheetQueryParamsEntity. The branch
 * filter is read from a picker that the designer creates disabled and gives a preset value, so the
 * user cannot change it through that control.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    #region 引用命名空间
    using System;
    using Base;
    using UControls;
    using Common;
    using BLL;
    using Model;
    using Util;
    using SIString = EVMETOR.Renbenor.Util.SIString;
    #endregion

    /// <summary>
    /// 功能描述:量贩价促销查询
    /// </summary>
    public class FrmMivotorSpecPm : FormBase.FrmRptQuery
    {
        #region 构造函数
        public FrmMivotorSpecPm()
        {
            Text = "量贩价促销查询";
            // InitializeComponent assigns the same title again, so setting Text before it does not
            // change the result.
            InitializeComponent();
        }
        #endregion

        #region 加载表格列
        /// <summary>
        /// 加载表格列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing before adding stops a repeated call from duplicating the columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("branch_no", "分店编码", 80);
            dgvSearch.Add("branch_name", "分店名称", 80);
            dgvSearch.Add("special_type", "促销类型", 100);
            dgvSearch.Add("sort_no", "组号", 60);
            dgvSearch.Add("vip_type", "会员类型", 100);
            dgvSearch.Add("spe_price", "促销价", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, false, EVMETOR.ExControls.GlobalFormatType.PRICE);
            dgvSearch.Add("discount", "扣率", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, false, EVMETOR.ExControls.GlobalFormatType.DISCOUNT);
            dgvSearch.Add("sale_price", "零售价", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, false, EVMETOR.ExControls.GlobalFormatType.PRICE);
            dgvSearch.Add("start_date", "起始日期", 120);
            dgvSearch.Add("end_date", "结束日期", 120);
            dgvSearch.Add("c_week", "生效星期", 80);
            dgvSearch.Add("sold_qty", "全场已售", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.QTY_DECIMAL);
            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("sup_name", "主供应商名称", 100);
            dgvSearch.Add("reach_val", "买满", 100);
            dgvSearch.Add("add_val", "增加", 100);

            // Applies the column layout stored under this form's Name once all columns exist.
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }
        #endregion 加载表格列

        #region 功能实现


        #region 初始化加载条件
        /// <summary>
        /// 初始化条件
        /// </summary>
        protected override void InitControls()
        {
            // With the parameter at 30, its fallback, the default window runs from 30 days before
            // today to today.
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
            // BeginDate and EndDate use DateTime's parameterless ToString, which follows the
            // current culture and includes the time of day rather than a fixed pattern; pickers
            // left empty contribute empty strings.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                ItemNo = ucItemNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
                SupcustNo = ucSupcustNo.Value.Trim(),
            };

            return entity;
        }
        #endregion
        #endregion

        #region Designer generated code 用户非手工添加
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 非手工添加
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent; the managed cleanup runs only when
            // disposing is true.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// 非手工添加
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscClsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new UCDateTime();
            this.ucItemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucSupcustNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucSupcustNo);
            this.pnlCondition.Controls.Add(this.ucItemNo);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 112);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSupcustNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 420);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(564, 68);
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
            this.ucdtStart.Location = new System.Drawing.Point(16, 40);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(169, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(186, 69);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = SearchCodeFlag.ItemClass;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 85;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(374, 42);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = SearchCodeFlag.Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(183, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 19, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(16, 68);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucItemNo
            // 
            this.ucItemNo.BackValue = null;
            this.ucItemNo.CtlWidth = 80;
            this.ucItemNo.isButtonEnable = true;
            this.ucItemNo.isEnable = true;
            this.ucItemNo.Location = new System.Drawing.Point(186, 42);
            this.ucItemNo.MuteChoose = false;
            this.ucItemNo.Name = "ucItemNo";
            this.ucItemNo.SearchFlag = SearchCodeFlag.Item;
            this.ucItemNo.Size = new System.Drawing.Size(178, 23);
            this.ucItemNo.TabIndex = 109;
            this.ucItemNo.TabStop = false;
            this.ucItemNo.Title = "货    号:";
            this.ucItemNo.TitleIsVisble = true;
            this.ucItemNo.Value = "";
            // 
            // ucSupcustNo
            // 
            this.ucSupcustNo.BackValue = null;
            this.ucSupcustNo.CtlWidth = 85;
            this.ucSupcustNo.isButtonEnable = true;
            this.ucSupcustNo.isEnable = true;
            this.ucSupcustNo.Location = new System.Drawing.Point(372, 69);
            this.ucSupcustNo.MuteChoose = false;
            this.ucSupcustNo.Name = "ucSupcustNo";
            this.ucSupcustNo.SearchFlag = SearchCodeFlag.Supply;
            this.ucSupcustNo.Size = new System.Drawing.Size(183, 23);
            this.ucSupcustNo.TabIndex = 110;
            this.ucSupcustNo.Title = "供 应 商:";
            this.ucSupcustNo.TitleIsVisble = true;
            this.ucSupcustNo.Value = "";
            // 
            // FrmMivotorSpecPm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorSpecPm";
            this.Text = "量贩价促销查询";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Condition controls read by GetSqlWhereCondtions; ucBranchNo is disabled in the designer,
        /// so its preset value is what fills BranchNo.
        /// </summary>
        private UCDateTime ucdtStart;
        private UCSearchCode ucscClsNo;
        private UCSearchCode ucBranchNo;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucItemNo;
        private UCSearchCode ucSupcustNo;
        #endregion
    }
}
